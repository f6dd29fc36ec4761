using System;
using Micro.servicios;
using Xunit;

namespace Micro.servicios.Tests
{
    public class AyudasTests
    {
        private readonly Micro_servicios servicio = new Micro_servicios();

        [Fact]
        public void FechaEnLetras()
        {
            Assert.Equal("catorce de diciembre del dos mil veintiséis", servicio.m_ObtenerFechaEnLetras(new DateTime(2026, 12, 14)));
        }
    }
}
