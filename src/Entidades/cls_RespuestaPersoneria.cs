/*
 * Carries only a return code and an error message.
 */
using System.Web;

namespace Micro.servicios.Entidades
{
    public class cls_RespuestaPersoneria
    {

        public string CodigoDevolucion { get; set; }
        public string MensajeError { get; set; }
    }

}
