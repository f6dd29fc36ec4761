/*
 * Plain data holder for a return code, a process name, an identifier string and an integer process
 * id.
 */
namespace Micro.servicios.Entidades
{
    public class cls_Nombre_proceso
    {
        public string CodigoDevolucion { get; set; }
        public string Nombre_proceso { get; set; }
        public string Identificador { get; set; }
        public int IdProceso { get; set; }
    }
}
