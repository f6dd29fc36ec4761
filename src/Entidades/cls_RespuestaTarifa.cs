namespace Micro.servicios.Entidades
{
    public class cls_RespuestaTarifa
    {
        public string Descripcion { get; set; }
        public string moneda { get; set; }
        /// <summary>
        /// MontoTotal is a decimal, while moneda travels separately as a string.
        /// </summary>
        public decimal MontoTotal { get; set; }
        public string CodigoDevolucion { get; set; }
    }
}
