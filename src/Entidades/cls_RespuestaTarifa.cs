/*
 * Holds one reply's description, currency text, decimal total and return code.
 */
namespace Micro.servicios.Entidades
{
    public class cls_RespuestaTarifa
    {
        public string Descripcion { get; set; }
        public string moneda { get; set; }
        public decimal MontoTotal { get; set; }
        public string CodigoDevolucion { get; set; }
    }
}
