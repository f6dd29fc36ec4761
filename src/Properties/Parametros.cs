/*
 * Nothing is cached: each access reads ConfigurationManager.AppSettings again, and a key missing
 * from the configuration gives null rather than an exception.
 */
using System.Configuration;

namespace Micro.servicios.Properties
{
    /// <summary>
    /// Parámetros del servicio, leídos de las appSettings de Web.config con el mismo nombre.
    /// </summary>
    public static class Parametros
    {
        public static string User { get { return ConfigurationManager.AppSettings["User"]; } }
        public static string Password { get { return ConfigurationManager.AppSettings["Password"]; } }
        public static string Dominio { get { return ConfigurationManager.AppSettings["Dominio"]; } }
        /// <summary>
        /// The API key and the URL each come as one setting per environment, DES, TEST and PROD.
        /// Nothing here chooses among them.
        /// </summary>
        public static string ApiKeyAuraDES { get { return ConfigurationManager.AppSettings["ApiKeyAuraDES"]; } }
        public static string ApiKeyAuraTEST { get { return ConfigurationManager.AppSettings["ApiKeyAuraTEST"]; } }
        public static string ApiKeyAuraPROD { get { return ConfigurationManager.AppSettings["ApiKeyAuraPROD"]; } }
        public static string UserDataAura { get { return ConfigurationManager.AppSettings["UserDataAura"]; } }
        public static string Url_DES { get { return ConfigurationManager.AppSettings["Url_DES"]; } }
        public static string Url_TEST { get { return ConfigurationManager.AppSettings["Url_TEST"]; } }
        public static string Url_PROD { get { return ConfigurationManager.AppSettings["Url_PROD"]; } }
        /// <summary>
        /// Url_Api is the base that ApiServices.EnviarAsync puts before each route after trimming a
        /// trailing slash. UsuarioApi and PasswordApi are the credentials that ObtenerTokenDesdeAPI
        /// posts to /api/token.
        /// </summary>
        public static string Url_Api { get { return ConfigurationManager.AppSettings["Url_Api"]; } }
        public static string UsuarioApi { get { return ConfigurationManager.AppSettings["UsuarioApi"]; } }
        public static string PasswordApi { get { return ConfigurationManager.AppSettings["PasswordApi"]; } }
    }
}
