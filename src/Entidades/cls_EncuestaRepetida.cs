/*
 * Plain data carriers: a return code and a list of entries, each with a reference, an option and a
 * repetition count held as text.
 */
using System.Collections.Generic;

namespace Micro.servicios.Entidades
{
    public class cls_EncuestaRepetida
    {
        public string CodigoDevolucion { get; set; }
        public List<cls_listaRepetida> Listado { get; set; }
    }
    public class cls_listaRepetida
    {
        public string Referencia { get; set; }
        public string Repeticiones { get; set; }
        public string Opcion { get; set; }
    }
}
