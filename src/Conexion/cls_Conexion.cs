using System.Configuration;
using System.Data.SqlClient;

namespace VELMERA.VUI.Conexion
{
    /// <summary>
    /// Abre las conexiones a la base de datos de cada ambiente (DES, TEST, PROD) o a la de VUI por defecto.
    /// </summary>
    public class cls_Conexion
    {
        private SqlConnection conexion;

        /// <summary>
        /// Con un ambiente abre una conexión nueva con su cadena; con null devuelve la conexión que guarda,
        /// o abre la de VUI si no guarda ninguna.
        /// </summary>
        public SqlConnection m_ObtenerConexionAmbiente(string pm_Ambiente)
        {
            if (pm_Ambiente == null && conexion != null)
            {
                return conexion;
            }

            conexion = new SqlConnection(ConfigurationManager.ConnectionStrings[pm_Ambiente ?? "VUI"].ConnectionString);
            conexion.Open();
            return conexion;
        }
    }
}
