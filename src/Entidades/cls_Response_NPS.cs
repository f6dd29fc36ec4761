/*
 * Plain data holder: a total, counts of detractors, passives and promoters, their shares as
 * doubles, an integer result and a return code.
 */
namespace Micro.servicios.Entidades
{
    public class cls_Response_NPS
    {
        public int Total { get; set; }
        public int Total_Detractores { get; set; }
        public int Total_Passives { get; set; }
        public int Total_Promoteres { get; set; }
        public double Promoteres { get; set; }
        public double Detractores { get; set; }
        public double Passives { get; set; }
        public int Resultado_NPS { get; set; }
        public string CodigoDevolucion { get; set; }
    }
}
