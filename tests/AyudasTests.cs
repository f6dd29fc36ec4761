using System;
using Micro.servicios.Entidades;
using Xunit;

namespace Micro.servicios.Tests
{
    /// <summary>Las ayudas que no consultan ningún servidor: semanas, caracteres, fechas y montos en letras, nombres.</summary>
    public class AyudasTests
    {
        private readonly Micro_servicios servicio = new Micro_servicios();

        [Fact]
        public void NumeroSemanaYMes()
        {
            cls_NumeroSemana semana = servicio.m_NumeroSemana_Fecha(new DateTime(2026, 12, 14));
            Assert.Equal("50-2026", semana.NumeroSemana);
            Assert.Equal("12-2026", semana.Mes);
            Assert.Equal(DateTime.Now.Month + "-" + DateTime.Now.Year, servicio.m_NumeroSemana().Mes);
        }

        [Fact]
        public void EliminarYReemplazarCaracter()
        {
            Assert.Equal("3101123456", servicio.m_EliminarCaracter("3-101-123456", "-"));
            Assert.Equal("2026-12-14", servicio.m_Reemplazar_Caracter("2026/12/14", "/", "-"));
        }

        [Fact]
        public void FechasEnLetras()
        {
            Assert.Equal("catorce de diciembre del dos mil veintiséis", servicio.m_ObtenerFechaEnLetras(new DateTime(2026, 12, 14)));
            Assert.Equal("a los 14 días de diciembre del 2026", servicio.m_FechaCortaEnLetras(new DateTime(2026, 12, 14)));
            Assert.Equal("a las quince horas y treinta minutos del día primero de diciembre del dos mil veintiséis  ",
                servicio.m_ObtenerFechaHoraEnLetras(new DateTime(2026, 12, 1), "15:30"));
        }

        [Fact]
        public void HoraMalFormada()
        {
            Assert.StartsWith("a las Formato de hora inválido del día", servicio.m_ObtenerFechaHoraEnLetras(new DateTime(2026, 12, 1), "25h"));
        }

        [Theory]
        [InlineData("100", "cien")]
        [InlineData("1000", "mil")]
        [InlineData("21000", "veintiún mil")]
        [InlineData("1000000", "un millón")]
        [InlineData("2501100", "dos millones quinientos un mil cien")]
        [InlineData("1000000000", "mil millones")]
        [InlineData("1234.56", "mil doscientos treinta y cuatro con cincuenta y seis")]
        [InlineData("12.05", "doce con cinco")]
        [InlineData("7.25", "siete con veinticinco")]
        [InlineData("0.5", "cero con cincuenta")]
        [InlineData("-3.99", "menos tres con noventa y nueve")]
        public void CantidadEnLetras(string numero, string letras)
        {
            Assert.Equal(letras, servicio.m_ObtenerCantidadEnLetras(decimal.Parse(numero, System.Globalization.CultureInfo.InvariantCulture)));
        }

        [Fact]
        public void NumerosDeCadena()
        {
            Assert.Equal("31011234562222", servicio.m_ObtenerNumerosDeCadena("Cédula 3-101-123456, tel. 2222"));
        }

        [Fact]
        public void LetraCapital()
        {
            Assert.Equal("María De Los Ángeles O'Neil", servicio.m_LetraCapital("maría DE LOS ángeles o'neil"));
        }

        [Fact]
        public void SepararNombreConParticulas()
        {
            cls_NombreCompleto nombre = servicio.m_SepararNombre("Juan Carlos de la Cruz Pérez");
            Assert.Equal("Exitoso", nombre.CodigoDevolución);
            Assert.Equal("Juan Carlos", nombre.Nombre);
            Assert.Equal("de la Cruz", nombre.Apellido1);
            Assert.Equal("Pérez", nombre.Apellido2);
        }

        [Theory]
        [InlineData("", "El nombre completo no puede estar vacío.")]
        [InlineData("Ana Mora", "El nombre completo debe tener al menos tres partes (nombre, primer apellido y segundo apellido).")]
        public void SepararNombreIncompleto(string nombreCompleto, string mensaje)
        {
            cls_NombreCompleto nombre = servicio.m_SepararNombre(nombreCompleto);
            Assert.Equal(mensaje, nombre.CodigoDevolución);
            Assert.Equal(" ", nombre.Nombre);
        }
    }
}
