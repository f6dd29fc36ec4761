/*
 * Holds a contact lookup reply: a record count, a return code, one string of addresses and a list
 * of name-and-address pairs.
 */
using System.Collections.Generic;

namespace Micro.servicios.Entidades
{
    public class cls_RespuestaContacto
    {
        public int TotalRegistros { get; set; }
        public string Correos { get; set; }
        public string CodigoDevolucion { get; set; }
        public List<Contacto> Lista { get; set; }
    }
    public class Contacto
    {
        public string Nombre { get; set; }
        public string Correo { get; set; }
    }
}
