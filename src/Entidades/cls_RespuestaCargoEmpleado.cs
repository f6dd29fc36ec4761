/*
 * Plain data carriers: a return code with a list of employee records. Each record holds text for
 * Nombre, Correo, UsuarioAura, Institucion, RamaSuperior, RamaSuperior2, Cargo and Location, plus
 * two flags, Inactivo and NoAusente.
 */
using System.Collections.Generic;

namespace Micro.servicios.Entidades
{
    public class cls_RespuestaCargoEmpleado
    {
        public string CodigoDevolucion { get; set; }
        public List<cls_CargoEmpleado> Listado { get; set; }
    }
    public class cls_CargoEmpleado
    {
        public string Nombre { get; set; }
        public string Correo { get; set; }
        public string UsuarioAura { get; set; }
        public bool Inactivo { get; set; }
        public bool NoAusente { get; set; }
        public string Institucion { get; set; }
        public string RamaSuperior { get; set; }
        public string RamaSuperior2 { get; set; }
        public string Cargo { get; set; }
        public string Location { get; set; }
    }
}
