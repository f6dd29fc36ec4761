/*
 * Plain data carriers: a representative list with a return code and an error description. Each
 * entry has the same four fields as ApiServices.NombramientoFiltrado, under other names.
 */
using System.Collections.Generic;

namespace Micro.servicios.Entidades
{
    public class cls_RepresentanteLegal
    {
        public List<cls_Representante> Representantes { get; set; }
        public string CodigoDevolucion { get; set; }
        public string errorDescripcion { get; set; }
    }
    public class cls_Representante
    {
        public string Identificacion { get; set; }
        public string NombreCompleto { get; set; }
        public string Representacion { get; set; }
        public int TipoIdentificacion { get; set; }
    }
}
