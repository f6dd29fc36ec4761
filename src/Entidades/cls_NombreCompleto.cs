/*
 * Plain data holder for a return code, Nombre, Apellido1 and Apellido2.
 */
namespace Micro.servicios.Entidades
{
    public class cls_NombreCompleto
    {
        public string CodigoDevolución { get; set; }
        public string Nombre { get; set; }
        public string Apellido1 { get; set; }
        public string Apellido2 { get; set; }
    }
}
