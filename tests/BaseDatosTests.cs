using System;
using System.Data;
using System.Linq;
using System.Reflection;
using Micro.servicios.Entidades;
using VELMERA.VUI.Conexion;
using Xunit;

namespace Micro.servicios.Tests
{
    /// <summary>
    /// Los trabajos que leen la base de datos, contra el stand-in de SQL Server con stubs/datos.sql
    /// (bash servicio.sh test lo arranca).
    /// </summary>
    public class BaseDatosTests
    {
        public BaseDatosTests()
        {
            Hospedaje.Preparar();
        }

        private const string Usuario = "integracion", Clave = "Integracion.2026";
        private static readonly DateTime Marzo1 = new DateTime(2026, 3, 1), Marzo31 = new DateTime(2026, 3, 31);

        [Fact]
        public void NpsDeUnRango()
        {
            cls_Response_NPS nps = new Micro_servicios().m_Calculo_NPS("DES", "2026-03-01", "2026-03-31", Usuario, Clave);
            Assert.Equal("Realizado", nps.CodigoDevolucion);
            Assert.Equal(new[] { 7, 3, 2, 2 }, new[] { nps.Total, nps.Total_Promoteres, nps.Total_Passives, nps.Total_Detractores });
            Assert.Equal(14, nps.Resultado_NPS);
        }

        [Fact]
        public void NpsClasesEnSusBordes()
        {
            // Permiso sanitario: 7 y 5. Inscripción de empresa: 10, 9, 9, 8 y 6.
            cls_Response_NPS permiso = new Micro_servicios().m_Calculo_NPS_Proceso("Permiso sanitario", "TEST", Marzo1, Marzo31, Usuario, Clave);
            Assert.Equal(new[] { 0, 1, 1 }, new[] { permiso.Total_Promoteres, permiso.Total_Passives, permiso.Total_Detractores });
            Assert.Equal(-50, permiso.Resultado_NPS);
            cls_Response_NPS inscripcion = new Micro_servicios().m_Calculo_NPS_Proceso("Inscripción de empresa", "TEST", Marzo1, Marzo31, Usuario, Clave);
            Assert.Equal(new[] { 3, 1, 1 }, new[] { inscripcion.Total_Promoteres, inscripcion.Total_Passives, inscripcion.Total_Detractores });
            Assert.Equal(40, inscripcion.Resultado_NPS);
        }

        [Fact]
        public void NpsSinRegistros()
        {
            cls_Response_NPS nps = new Micro_servicios().m_Calculo_NPS("DES", "2025-01-01", "2025-12-31", Usuario, Clave);
            Assert.Equal("No hay registros", nps.CodigoDevolucion);
            Assert.Equal(0, nps.Total);
        }

        [Fact]
        public void NpsAutomaticoDelAnnioYDelMesAnterior()
        {
            DateTime hoy = DateTime.Today;
            DateTime mesAnterior = new DateTime(hoy.Year, hoy.Month, 1).AddMonths(-1);
            cls_Response_NPS_automatico nps = new Micro_servicios().m_Calculo_NPS_automatico("Patente comercial", "PROD", Usuario, Clave);
            Assert.Equal("Realizado", nps.CodigoDevolucion);
            Assert.Equal(33, nps.NPS_mes);
            Assert.Equal(new Micro_servicios().m_Calculo_NPS_Proceso("Patente comercial", "PROD", new DateTime(hoy.Year, 1, 1), hoy, Usuario, Clave).Resultado_NPS, nps.NPS_annio);
            Assert.Equal(hoy.Year.ToString(), nps.annio);
            Assert.Equal(mesAnterior.Month.ToString("D2"), nps.mesNumero);
        }

        [Fact]
        public void TokenRechazado()
        {
            Assert.Equal("Error al validar Token:Usuario o contraseña no válidos", new Micro_servicios().m_Calculo_NPS("DES", "2026-03-01", "2026-03-31", Usuario, "otra").CodigoDevolucion);
            Assert.Equal("Error al validar Token:Usuario o contraseña no válidos", new Micro_servicios().m_Nombre_proceso("REF-001", "otro", Clave, "DES").CodigoDevolucion);
            Assert.Equal(0, new Micro_servicios().m_UserId(2, Usuario, "otra", "DES"));
        }

        [Fact]
        public void EncuestasSinContestar()
        {
            cls_EncuestaSinContestar respuesta = new Micro_servicios().m_EncuestaSinConstestar(Marzo1, Marzo31, "CL01");
            Assert.Equal("Consulta Realizada", respuesta.CodigoDevolucion);
            Assert.Equal(new[] { "REF-001", "REF-003" }, respuesta.Listado.Select(e => e.Referencia));
            Assert.Equal(new DateTime(2026, 3, 12, 16, 40, 0), respuesta.Listado[0].FechaFin);
            Assert.Equal("No hay registros", new Micro_servicios().m_EncuestaSinConstestar(Marzo1, Marzo31, "CL09").CodigoDevolucion);
        }

        [Fact]
        public void EncuestasRepetidas()
        {
            cls_EncuestaRepetida respuesta = new Micro_servicios().m_EncuestaRepetida(Marzo1, Marzo31);
            cls_listaRepetida repetida = Assert.Single(respuesta.Listado);
            Assert.Equal(new[] { "REF-001", "3", "Muy satisfecho" }, new[] { repetida.Referencia, repetida.Repeticiones, repetida.Opcion });
        }

        [Fact]
        public void CargoEmpleado()
        {
            cls_RespuestaCargoEmpleado respuesta = new Micro_servicios().m_CargoEmpleado(501, "DES", Usuario, Clave);
            Assert.Equal("Realizado", respuesta.CodigoDevolucion);
            Assert.Equal(new[] { "Analista de Trámites", "Encargada de Encuestas" }, respuesta.Listado.Select(c => c.Cargo));
            Assert.Equal("Ventanilla Única", respuesta.Listado[0].Institucion);
            Assert.True(respuesta.Listado[0].NoAusente);
            Assert.True(new Micro_servicios().m_CargoEmpleado(502, "DES", Usuario, Clave).Listado[0].Inactivo);
            Assert.Equal("No hay registros", new Micro_servicios().m_CargoEmpleado(999, "DES", Usuario, Clave).CodigoDevolucion);
        }

        [Fact]
        public void SinRegistrosCierraLaConexion()
        {
            Micro_servicios servicio = new Micro_servicios();
            Assert.Equal("No hay registros", servicio.m_CargoEmpleado(999, "DES", Usuario, Clave).CodigoDevolucion);
            cls_Conexion conexion = (cls_Conexion)typeof(Micro_servicios).GetField("objConexion", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(servicio);
            Assert.Equal(ConnectionState.Closed, conexion.m_ObtenerConexionAmbiente(null).State);
        }

        [Fact]
        public void NombreEIdDeProceso()
        {
            cls_Nombre_proceso proceso = new Micro_servicios().m_Nombre_proceso("REF-002", Usuario, Clave, "DES");
            Assert.Equal(new[] { "Encontrado", "Permiso sanitario", "PER-2026-002" }, new[] { proceso.CodigoDevolucion, proceso.Nombre_proceso, proceso.Identificador });
            Assert.Equal(102, proceso.IdProceso);
            Assert.Equal(103, new Micro_servicios().m_Id_Proceso("REF-003", Usuario, Clave, "DES").IdProceso);
            Assert.Equal("No encontrado", new Micro_servicios().m_Id_Proceso("REF-999", Usuario, Clave, "DES").CodigoDevolucion);
        }

        [Fact]
        public void UserIdDeContacto()
        {
            Assert.Equal(9002, new Micro_servicios().m_UserId(2, Usuario, Clave, "DES"));
        }

        [Fact]
        public void CorreosDeIdentificacionYCuentasDeCorreo()
        {
            cls_RespuestaContacto contacto = new Micro_servicios().m_EmailContacto("3101123456", Usuario, Clave, "DES");
            Assert.Equal(2, contacto.TotalRegistros);
            Assert.Equal(new[] { "info@comercialtica.cr", "pagos@comercialtica.cr" }, contacto.Lista.Select(c => c.Correo));
            Assert.Equal(2, new Micro_servicios().m_EmailRegistrado("maria.rodriguez@correo.cr", Usuario, Clave, "DES").TotalRegistros);
            Assert.Equal("No se encontró datos", new Micro_servicios().m_EmailRegistrado("nadie@correo.cr", Usuario, Clave, "DES").CodigoDevolucion);
        }
    }
}
