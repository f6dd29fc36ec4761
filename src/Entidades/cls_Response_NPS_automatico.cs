/*
 * Plain data holder: two integer results, one yearly and one monthly, a return code, and the year
 * plus two month fields as text.
 */
namespace Micro.servicios.Entidades
{
    public class cls_Response_NPS_automatico
    {
        public int NPS_annio { get; set; }
        public int NPS_mes { get; set; }
        public string CodigoDevolucion { get; set; }
        public string annio { get; set; }
        public string mesNumero { get; set; }
        public string mesLetra { get; set; }
    }
}
