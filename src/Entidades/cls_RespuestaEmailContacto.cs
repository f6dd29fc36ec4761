/*
 * Carries only a record count and a return code.
 */
using System.Web;

namespace Micro.servicios.Entidades
{
    public class cls_RespuestaEmailContacto
    {
        

        public int TotalRegistros { get; set; }
        public string CodigoDevolucion { get; set; }
    }

}
