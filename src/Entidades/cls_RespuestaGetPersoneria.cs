/*
 * Flattens one registry record into a single reply object: string fields for the record itself,
 * typed lists for powers, capital, mergers and appointments, and untyped object lists for the
 * remaining collections. Error fields sit in the same object as the data, so one instance can
 * carry a result, a failure, or both.
 */
using System.Collections.Generic;
using System.ServiceModel;


namespace Micro.servicios.Entidades
{
    public class cls_RespuestaGetPersoneria
    {

        /// <summary>
        /// Every scalar field is a string, dates included, so any parsing or formatting falls to
        /// the code that fills or reads this object.
        /// </summary>
        public string CITAS_ANTECEDENTE { get; set; }
        public string DIRECCION_ELECTRONICA { get; set; }
        public string DOCUMENTO_ORIGEN { get; set; }
        public string DOMICILIO { get; set; }
        public string ESTADO_ACTUAL { get; set; }
        public string ESTADO_LEY9428 { get; set; }
        public string FACULTADES { get; set; }
        public string FECHA_LEGALIZACION { get; set; }
        public string FECHA_PUBLICACION { get; set; }
        public string NORMA_CREACION { get; set; }
        public string NUMERO_EXPEDIENTE { get; set; }
        public string OBJETO_FINES_SINTESIS { get; set; }
        public string PERSONA_JURIDICA { get; set; }
        public string PLAZO_DIRECTORES_PRORROGAS { get; set; }
        public string PLAZO_ENTIDAD_JURIDICA { get; set; }
        public string PRORROGAS_PLAZO_ENTIDAD_JURIDICA { get; set; }
        public string RAZON_SOCIAL { get; set; }
        public string REPRESENTACION { get; set; }
        public List<Poder> Poderes { get; set; }
        /// <summary>
        /// Afectaciones, Movimientos and Observaciones hold plain objects, so their items have no
        /// fixed shape here and must be inspected or cast by whoever reads them.
        /// </summary>
        public List<object> Afectaciones { get; set; }
        public List<Capital> Capitales { get; set; }
        public List<Fusion> Fusiones { get; set; }
        public List<object> Movimientos { get; set; }
        /// <summary>
        /// Directive and non-directive appointments share the Nombramiento type and differ only by
        /// which list holds them.
        /// </summary>
        public List<Nombramiento> NombramientosDirectiva { get; set; }
        public List<Nombramiento> NombramientosNoDirectiva { get; set; }
        public List<object> Observaciones { get; set; }
        public string NumeroCertificacion { get; set; }
        public string FechaCertificacionTexto { get; set; }
        /// <summary>
        /// Error and ErrorDescripcion travel beside the data rather than in a separate reply type,
        /// so a caller cannot tell success from failure by the object's type alone.
        /// </summary>
        public string Error { get; set; }
        public string ErrorDescripcion { get; set; }
    }
    /// <summary>
    /// Amounts, counts and dates here are strings too, so monto_Total is never computed from
    /// cantidad_Titulos and monto_X_Titulo in this class.
    /// </summary>
    public class Capital
    {
        public string cantidad_Titulos { get; set; }
        public string clase_Accion_Titulo { get; set; }
        public string detalle_Privilegios_Titulo_Capital { get; set; }
        public string fecha_Inscripcion { get; set; }
        public string monto_X_Titulo { get; set; }
        public string tipo_Capital { get; set; }
        public string tipo_Moneda { get; set; }
        public string monto_Total { get; set; }
    }
    public class Nombramiento
    {
        public string cargo { get; set; }
        public string direccion { get; set; }
        public string fecha_Inscripcion { get; set; }
        public string ocupado_Por { get; set; }
        public string porcentaje_Tenencia_Cuotas { get; set; }
        public string representacion { get; set; }
        public string vigencia_Inicio { get; set; }
        public string vigencia_Vencimiento { get; set; }

    }
    public class Fusion
    {
        public string cedula_Juridica { get; set; }
        public string citas_Movimiento { get; set; }
        public string fecha { get; set; }

    }
    public class Poder
    {
        public string citas_Inscripcion_Poder { get; set; }
        public string estado_Actual_Poder { get; set; }
        public string fecha { get; set; }
        public string tipo_Poder { get; set; }

    }
}
