using System;
using System.IO;
using System.Linq;
using System.Text;
using Micro.servicios.Entidades;
using Xunit;

namespace Micro.servicios.Tests
{
    /// <summary>
    /// Los trabajos que usan el API REST, AuraPortal y SINPE, contra los stand-ins de stubs/ (bash servicio.sh test
    /// los arranca); AuraPortal guarda cada documento en /tmp/micro-servicios-aura/ambiente/proceso/término.
    /// </summary>
    public class ServiciosExternosTests
    {
        public ServiciosExternosTests()
        {
            Hospedaje.Preparar();
        }

        private const string Usuario = "integracion", Clave = "Integracion.2026", Almacen = "/tmp/micro-servicios-aura";

        private static string Guardado(string ruta)
        {
            string archivo = Path.Combine(Almacen, ruta);
            return File.Exists(archivo) ? File.ReadAllText(archivo) : null;
        }

        private static void Borrar(string ruta)
        {
            File.Delete(Path.Combine(Almacen, ruta));
        }

        [Theory]
        [InlineData("DES")]
        [InlineData("TEST")]
        [InlineData("PROD")]
        public void IntegrarDocumentoEnCadaAmbiente(string ambiente)
        {
            Borrar(ambiente + "/101/2088/prueba.txt");
            Assert.Equal("Actualizado", new Micro_servicios().m_IntegrarDocumentos(101, ambiente, Encoding.UTF8.GetBytes("documento de " + ambiente), "prueba.txt", 2088));
            Assert.Equal("documento de " + ambiente, Guardado(ambiente + "/101/2088/prueba.txt"));
        }

        [Theory]
        [InlineData(101, "QA", 2088, "Ambiente no válido")]
        [InlineData(999, "DES", 2088, "El proceso indicado no existe.")]
        [InlineData(102, "DES", 2088, "El proceso ha terminado. No se pueden vincular documentos.")]
        [InlineData(101, "DES", 77, "El término indicado no existe.")]
        [InlineData(101, "DES", 15, "El término no es de tipo 'Biblioteca'.")]
        [InlineData(0, "DES", 2088, "no hay id proceso")]
        public void IntegrarDocumentoRechazado(int idProceso, string ambiente, int idTermino, string mensaje)
        {
            Assert.Equal(mensaje, new Micro_servicios().m_IntegrarDocumentos(idProceso, ambiente, new byte[] { 1 }, "rechazado.txt", idTermino));
        }

        [Fact]
        public void IntegrarSinDocumento()
        {
            Assert.Equal("Sin documento", new Micro_servicios().m_IntegrarDocumentos(101, "DES", null, "vacio.txt", 2088));
        }

        [Fact]
        public void DocumentoGuardadoLlegaAlProceso()
        {
            Borrar("DES/101/2088/Solicitud-REF-001.txt");
            Assert.Equal("Actualizado", new Micro_servicios().m_Consulta("DES", 2088, 101, "REF-001", Usuario, Clave));
            Assert.Equal("Solicitud de inscripción de Comercial Tica S.A.", Guardado("DES/101/2088/Solicitud-REF-001.txt"));
            Assert.Equal("El archivo no se encontró en la base de datos", new Micro_servicios().m_Consulta("DES", 2088, 102, "REF-002", Usuario, Clave));
        }

        [Fact]
        public void LlamadorRechazadoNoAdjuntaNiDomicilia()
        {
            Borrar("DES/101/2088/Solicitud-REF-001.txt");
            Assert.Equal("Error al validar Token:Usuario o contraseña no válidos", new Micro_servicios().m_Consulta("DES", 2088, 101, "REF-001", Usuario, "otra"));
            Assert.Null(Guardado("DES/101/2088/Solicitud-REF-001.txt"));
            ApiServices.DomiciliacionResponse domiciliacion = new Micro_servicios().m_Domiciliar("3-101-123456", "CR05015202001026284066", "Comercial Tica", Usuario, "otra", "DES");
            Assert.Equal(new[] { "1", "Error al validar Token:Usuario o contraseña no válidos" }, new[] { domiciliacion.ErrorCodigo, domiciliacion.ErrorMensaje });
        }

        [Fact]
        public void RepresentantesLegales()
        {
            cls_RepresentanteLegal respuesta = new Micro_servicios().m_RepresentatesLegales("3-101-123456", Usuario, Clave, "DES");
            Assert.Equal("Consulta realizada", respuesta.CodigoDevolucion);
            Assert.Equal(new[] { "114250987:132", "PA1234567:4" }, respuesta.Representantes.Select(r => r.Identificacion + ":" + r.TipoIdentificacion));
            cls_RepresentanteLegal desconocida = new Micro_servicios().m_RepresentatesLegales("3101999999", Usuario, Clave, "DES");
            Assert.Equal("La cédula jurídica 3101999999 no existe", desconocida.errorDescripcion);
            Assert.Empty(desconocida.Representantes);
        }

        [Fact]
        public void PersoneriaVerificadaYAdjunta()
        {
            Borrar("DES/103/2088/PersoneriaJuridica.pdf");
            cls_RespuestaPersoneria respuesta = new Micro_servicios().m_ObtenerPersoneria("3101123456", 2088, "DES", "REF-003", Usuario, Clave);
            Assert.Equal("Actualizado", respuesta.CodigoDevolucion);
            Assert.Contains("3101123456: COMERCIAL TICA SOCIEDAD ANONIMA, INSCRITA", Guardado("DES/103/2088/PersoneriaJuridica.pdf"));
            cls_RespuestaPersoneria desconocida = new Micro_servicios().m_ObtenerPersoneria("3101999999", 2088, "DES", "REF-003", Usuario, Clave);
            Assert.Equal("MensajeGetPersoneria: La cédula jurídica 3101999999 no existe", desconocida.CodigoDevolucion);
        }

        [Fact]
        public void DocumentoPersoneria()
        {
            Borrar("TEST/102/2088/PersoneriaJuridica.pdf");
            Assert.Equal("Actualizado", new Micro_servicios().m_DocumentoPersoneria("3101123456", 2088, "TEST", "REF-002", Usuario, Clave).CodigoDevolucion);
            Assert.StartsWith("%PDF", Guardado("TEST/102/2088/PersoneriaJuridica.pdf"));
            Assert.Equal("No hay certificación para la cédula jurídica 3101999999", new Micro_servicios().m_DocumentoPersoneria("3101999999", 2088, "TEST", "REF-002", Usuario, Clave).CodigoDevolucion);
        }

        [Fact]
        public void Domiciliar()
        {
            Assert.Equal("0", new Micro_servicios().m_Domiciliar("3-101-123456", "CR05015202001026284066", "Comercial Tica", Usuario, Clave, "DES").ErrorCodigo);
            Assert.Equal("3", new Micro_servicios().m_Domiciliar("3-101-123456", "CR99000000000000000001", "Comercial Tica", Usuario, Clave, "DES").ErrorCodigo);
        }

        [Theory]
        [InlineData(1, 1, 0, "Colones", "11650")]
        [InlineData(2, 2, 0, "20 Dólares Tipo de cambio 505.25", "21220.5")]
        [InlineData(3, 2, 5000, null, "10100")]
        public void Tarifa(int idArticulo, int cantidad, int monto, string moneda, string total)
        {
            cls_RespuestaTarifa tarifa = new Micro_servicios().m_ConsultarTarifa(10, idArticulo, cantidad, monto, Usuario, Clave, "DES");
            Assert.Equal("Monto obtenido", tarifa.CodigoDevolucion);
            Assert.Equal(decimal.Parse(total, System.Globalization.CultureInfo.InvariantCulture), tarifa.MontoTotal);
            if (moneda != null)
            {
                Assert.Equal(moneda, tarifa.moneda);
            }
        }

        [Fact]
        public void TarifaDeArticuloDesconocido()
        {
            cls_RespuestaTarifa tarifa = new Micro_servicios().m_ConsultarTarifa(10, 99, 1, 0, Usuario, Clave, "DES");
            Assert.Equal("No se encontro articulo", tarifa.CodigoDevolucion);
        }

        [Fact]
        public void TokenDelApiRechazadoOVencido()
        {
            ApiServices api = new ApiServices();
            Assert.True(api.ValidarTokenJWTAsync(api.ObtenerTokenDesdeAPI()).Result);
            string vencido = "e30." + Convert.ToBase64String(Encoding.UTF8.GetBytes("{\"exp\":1700000000}")).TrimEnd('=') + ".firma";
            Assert.False(api.ValidarTokenJWTAsync(vencido).Result);
            ApiServices.DataNombramientosRaw rechazado = api.ConsultarNombramientosAsync("3101123456", "a.b.c").Result;
            Assert.Equal("1", rechazado.resultado.error);
            Assert.StartsWith("401", rechazado.resultado.errorDescripcion);
        }
    }
}
