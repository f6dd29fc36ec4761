/*
 * Plain data holder for a week number and a month, both as text.
 */
namespace Micro.servicios.Entidades
{
    public class cls_NumeroSemana
    {
        public string NumeroSemana { get; set; }
        public string Mes { get; set; }
    }
}
