using System.Web;

namespace Micro.servicios.Entidades
{
    /// <summary>
    /// Holds only a record count and return code, with no list of contacts.
    /// </summary>
    public class cls_RespuestaEmailContacto
    {
        

        public int TotalRegistros { get; set; }
        public string CodigoDevolucion { get; set; }
    }

}
