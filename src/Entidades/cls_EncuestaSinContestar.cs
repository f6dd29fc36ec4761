/*
 * Plain data carriers: a return code and a list of entries, each with start and end DateTime
 * values, an identification, a reference and a user.
 */
using System;
using System.Collections.Generic;

namespace Micro.servicios.Entidades
{
    public class cls_EncuestaSinContestar
    {
        public string CodigoDevolucion { get; set; }
        public List<cls_listaSincontestar> Listado { get; set; }
    }
    public class cls_listaSincontestar
    {
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }
        public string Identificacion { get; set; }
        public string Referencia { get; set; }
        public string Usuario { get; set; }
    }
}
