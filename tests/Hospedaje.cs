using System;
using System.Reflection;
using System.Web.Hosting;

namespace Micro.servicios.Tests
{
    /// <summary>
    /// Marca el dominio de las pruebas como lo marca el host de ASP.NET de Mono, con la carpeta de salida (que tiene
    /// Web.config) como raíz: al crear un proxy de servicio web, System.Web pasa a leer la configuración desde ahí.
    /// </summary>
    public static class Hospedaje
    {
        public static void Preparar()
        {
            string claveHospedado = (string)typeof(ApplicationHost).GetField("MonoHostedDataKey", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            AppDomain.CurrentDomain.SetData(claveHospedado, "yes");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
        }
    }
}
