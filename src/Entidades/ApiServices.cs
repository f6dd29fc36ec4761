/*
 * Checks service callers against the environment's database and wraps the REST API for registry
 * and payment data. ValidaToken runs sp_ValidaToken and closes its connection before it answers.
 * ObtenerTokenDesdeAPI posts the configured credentials and returns the token, which callers then
 * pass to the async query methods. Every HTTP call goes through EnviarAsync on one static
 * HttpClient. EnviarAsync yields a success flag and the body, or 'status: body' when the call is
 * rejected, and each public method packs that text into its own result type instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Micro.servicios.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VELMERA.VUI.Conexion;

namespace Micro.servicios.Entidades
{
    /// <summary>
    /// Validación de usuarios del servicio y llamadas al API REST de registro y pagos (token, nombramientos,
    /// personería, domiciliación y tarifas). Cada llamada al API lleva el token como Bearer; una llamada
    /// rechazada vuelve con sus campos de error llenos.
    /// </summary>
    public class ApiServices
    {
        /// <summary>
        /// Shared by every instance and call. The token goes on each HttpRequestMessage, never on
        /// DefaultRequestHeaders, so concurrent calls with different tokens do not mix.
        /// </summary>
        private static readonly HttpClient cliente = new HttpClient();

        /// <summary>
        /// Error pair used by the nombramientos query. When the HTTP call is rejected it holds
        /// error "1" and the 'status: body' text.
        /// </summary>
        public class ResultadoApi
        {
            public string error { get; set; }
            public string errorDescripcion { get; set; }
        }

        /// <summary>
        /// Only the resultado node of the body is parsed. The whole body is kept in RawJson for
        /// whoever reads the rest.
        /// </summary>
        public class DataNombramientosRaw
        {
            public ResultadoApi resultado { get; set; }
            public string RawJson { get; set; }
        }

        public class ResultadoNombramientosRoot
        {
            public List<NombramientoFiltrado> nombramientos { get; set; }
        }

        public class NombramientoFiltrado
        {
            public string aNumIdentificac { get; set; }
            public string nombrePersona { get; set; }
            public string representacion { get; set; }
            public int cIdentificacion { get; set; }
        }

        /// <summary>
        /// On a rejected call only ErrorMensaje is set, and PdfBytes stays null.
        /// </summary>
        public class DataPersoneria
        {
            public string PdfBytes { get; set; }
            public string ErrorMensaje { get; set; }
        }

        /// <summary>
        /// Newtonsoft.Json serializes this as it stands, so these property names are the JSON field
        /// names the API receives.
        /// </summary>
        public class DomiciliacionRequest
        {
            public string cuentaCliente { get; set; }
            public string descripcion { get; set; }
            public string identificacion { get; set; }
            public string identificacionOrigen { get; set; }
            public int moneda { get; set; }
            public string nombreOrigen { get; set; }
        }

        public class DomiciliacionResponse
        {
            public string ErrorCodigo { get; set; }
            public string ErrorMensaje { get; set; }
        }

        /// <summary>
        /// On a rejected call estado holds the 'status: body' text and respuesta is null.
        /// </summary>
        public class TarifaResponse
        {
            public string estado { get; set; }
            public List<Articulo> respuesta { get; set; }
        }

        public class Articulo
        {
            public string descripcion { get; set; }
            public int idMoneda { get; set; }
            public decimal impuestoIVA { get; set; }
            public decimal monto { get; set; }
            public decimal porcenAdmin { get; set; }
            public decimal porcenTarjeta { get; set; }
        }

        /// <summary>
        /// Valida el usuario y la contraseña del llamador en la base de datos del ambiente (sp_ValidaToken).
        /// </summary>
        public string ValidaToken(string usuario, string pass, string ambiente)
        {
            // Answers with text: "True" when valid, a fixed message when no row matches, or an
            // exception's message.
            try
            {
                cls_Conexion objConexion = new cls_Conexion();
                // m_ObtenerConexionAmbiente opens a new connection with the environment's
                // connection string. A null ambiente uses the "VUI" one.
                SqlCommand command = new SqlCommand("sp_ValidaToken", objConexion.m_ObtenerConexionAmbiente(ambiente));
                command.CommandType = CommandType.StoredProcedure;
                // SqlClient treats a parameter whose Value is null as not supplied. Null input is
                // therefore turned into DBNull so that SQL NULL is sent instead.
                command.Parameters.Add("@Usuario", SqlDbType.NVarChar).Value = (object)usuario ?? DBNull.Value;
                command.Parameters.Add("@Pass", SqlDbType.NVarChar).Value = (object)pass ?? DBNull.Value;
                bool valido;
                using (SqlDataReader sqlDa = command.ExecuteReader())
                {
                    // Valid means the procedure returned at least one row. The columns themselves
                    // are not read.
                    valido = sqlDa.HasRows;
                }
                // Called with null, the same cls_Conexion hands back the connection it stored in
                // the call above, so this closes the connection opened for this check.
                objConexion.m_ObtenerConexionAmbiente(null).Close();
                return valido ? "True" : "Usuario o contraseña no válidos";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Pide un token al API con el usuario y la contraseña de Parametros.
        /// </summary>
        public string ObtenerTokenDesdeAPI()
        {
            try
            {
                var credenciales = new { usuario = Parametros.UsuarioApi, password = Parametros.PasswordApi };
                // Blocks on the async call without a token. GetResult rethrows the original
                // exception rather than an AggregateException, so the catch below sees that
                // exception's own message.
                var (correcto, cuerpo) = EnviarAsync(HttpMethod.Post, "/api/token", credenciales, null).GetAwaiter().GetResult();
                if (!correcto)
                {
                    // A rejected request gives, for example, "Error 401: " followed by the API's
                    // body.
                    return "Error " + cuerpo;
                }
                // If the body has no token property the result is null. A body that is not JSON
                // throws and ends in the catch.
                return (string)JObject.Parse(cuerpo)["token"];
            }
            catch (Exception ex)
            {
                return "Excepción: " + ex.Message;
            }
        }

        /// <summary>
        /// Un JWT de tres partes cuya fecha exp es posterior a ahora; se decodifica aquí, sin consultar al API.
        /// </summary>
        public Task<bool> ValidarTokenJWTAsync(string token)
        {
            try
            {
                // A null token throws here. Like any parse failure below, it is caught and gives
                // false.
                string[] partes = token.Split('.');
                if (partes.Length != 3)
                {
                    return Task.FromResult(false);
                }
                // The payload is base64url, so '-' and '_' are mapped back and the text is padded
                // to a multiple of four for Convert.FromBase64String. For length 10: 10 % 4 = 2
                // and (4 - 2) % 4 = 2, so two '=' make 12. Length 12 gets none.
                string payload = partes[1].Replace('-', '+').Replace('_', '/');
                payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
                JObject datos = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload)));
                // A missing or non-numeric exp throws and gives false. The answer rests only on
                // exp compared with the current UTC time.
                long exp = (long)datos["exp"];
                return Task.FromResult(DateTimeOffset.FromUnixTimeSeconds(exp) > DateTimeOffset.UtcNow);
            }
            catch (Exception)
            {
                return Task.FromResult(false);
            }
        }

        public async Task<DataNombramientosRaw> ConsultarNombramientosAsync(string identificacion, string token)
        {
            // For example, "1-0234-0567" goes out as /api/nombramientos/102340567. Nothing here
            // catches, so a network failure or a success body that is not JSON throws out of this
            // method.
            var (correcto, cuerpo) = await EnviarAsync(HttpMethod.Get, "/api/nombramientos/" + Uri.EscapeDataString(FormatearIdentificacion(identificacion)), null, token).ConfigureAwait(false);
            if (!correcto)
            {
                return new DataNombramientosRaw { resultado = new ResultadoApi { error = "1", errorDescripcion = cuerpo } };
            }
            return new DataNombramientosRaw { resultado = JObject.Parse(cuerpo)["resultado"]?.ToObject<ResultadoApi>(), RawJson = cuerpo };
        }

        public async Task<cls_RespuestaGetPersoneria> GetPersoneriaAsync(string identificacion, string token)
        {
            var (correcto, cuerpo) = await EnviarAsync(HttpMethod.Get, "/api/personeria/" + Uri.EscapeDataString(FormatearIdentificacion(identificacion)), null, token).ConfigureAwait(false);
            if (!correcto)
            {
                return new cls_RespuestaGetPersoneria { Error = "1", ErrorDescripcion = cuerpo };
            }
            return JsonConvert.DeserializeObject<cls_RespuestaGetPersoneria>(cuerpo);
        }

        public async Task<DataPersoneria> ConsultarPersoneriaAsync(string identificacion, string token)
        {
            var (correcto, cuerpo) = await EnviarAsync(HttpMethod.Get, "/api/personeria/" + Uri.EscapeDataString(FormatearIdentificacion(identificacion)) + "/pdf", null, token).ConfigureAwait(false);
            if (!correcto)
            {
                return new DataPersoneria { ErrorMensaje = cuerpo };
            }
            return JsonConvert.DeserializeObject<DataPersoneria>(cuerpo);
        }

        /// <summary>
        /// Solo los dígitos de la identificación (sin guiones ni espacios).
        /// </summary>
        public string FormatearIdentificacion(string identificacion)
        {
            StringBuilder digitos = new StringBuilder();
            // Null is read as empty and gives "", so the route ends at the slash. char.IsDigit
            // also accepts decimal digits of other scripts, and those are kept as they are.
            foreach (char c in identificacion ?? "")
            {
                if (char.IsDigit(c))
                {
                    digitos.Append(c);
                }
            }
            return digitos.ToString();
        }

        public async Task<DomiciliacionResponse> EnviarDomiciliacionAsync(DomiciliacionRequest request, string token)
        {
            var (correcto, cuerpo) = await EnviarAsync(HttpMethod.Post, "/api/domiciliacion", request, token).ConfigureAwait(false);
            if (!correcto)
            {
                return new DomiciliacionResponse { ErrorCodigo = "1", ErrorMensaje = cuerpo };
            }
            return JsonConvert.DeserializeObject<DomiciliacionResponse>(cuerpo);
        }

        public async Task<TarifaResponse> ConsultarTarifaAsync(int idArticulo, int idInstitucion, string token)
        {
            var (correcto, cuerpo) = await EnviarAsync(HttpMethod.Get, "/api/tarifa?idArticulo=" + idArticulo + "&idInstitucion=" + idInstitucion, null, token).ConfigureAwait(false);
            if (!correcto)
            {
                return new TarifaResponse { estado = cuerpo };
            }
            return JsonConvert.DeserializeObject<TarifaResponse>(cuerpo);
        }

        /// <summary>
        /// Envía la solicitud al API; devuelve si fue aceptada y el cuerpo, o el estado y el cuerpo si no.
        /// </summary>
        private async Task<(bool, string)> EnviarAsync(HttpMethod metodo, string ruta, object datos, string token)
        {
            // Trimming a trailing slash from the configured base leaves one slash before each
            // route, and every route passed here starts with '/'.
            HttpRequestMessage solicitud = new HttpRequestMessage(metodo, Parametros.Url_Api.TrimEnd('/') + ruta);
            // The token request passes null here, so it goes out without an Authorization header.
            if (token != null)
            {
                solicitud.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            // GET calls pass null data and send no body. Any other data becomes a UTF-8 JSON body.
            if (datos != null)
            {
                solicitud.Content = new StringContent(JsonConvert.SerializeObject(datos), Encoding.UTF8, "application/json");
            }
            using (HttpResponseMessage respuesta = await cliente.SendAsync(solicitud).ConfigureAwait(false))
            {
                string cuerpo = await respuesta.Content.ReadAsStringAsync().ConfigureAwait(false);
                // Any 2xx status counts as accepted. Otherwise a 404, for example, gives (false,
                // "404: " + body). Exceptions from the send are not caught here.
                return respuesta.IsSuccessStatusCode ? (true, cuerpo) : (false, (int)respuesta.StatusCode + ": " + cuerpo);
            }
        }
    }
}
