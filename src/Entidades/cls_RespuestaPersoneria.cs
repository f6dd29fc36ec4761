using System.Web;

namespace Micro.servicios.Entidades
{
    /// <summary>
    /// Carries only a return code and an error message.
    /// </summary>
    public class cls_RespuestaPersoneria
    {

        public string CodigoDevolucion { get; set; }
        public string MensajeError { get; set; }
    }

}
