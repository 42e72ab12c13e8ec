/*
 * Checks the commands that need no database by running the built program on byte blocks built in
 * memory, and calls ContadoresFiscales and the date conversion directly. BloqueContadores is
 * shared with BaseDeDatosTests, where its values 1250 and 17 are the factura and notadebito
 * numbers.
 */
using System;
using System.IO;
using System.Text;
using ConsoleApp1.Utils;
using Xunit;

namespace ConsoleApp1.Tests
{
    // One collection with BaseDeDatosTests, so that these run while no database listens.
    [Collection("Programa")]
    public class ProgramaTests
    {
        /// <summary>
        /// Both dates have whole seconds, as TacoFechaConvert takes whole seconds, so they survive
        /// a round trip through the block unchanged.
        /// </summary>
        static readonly DateTime fechaZ = new DateTime(2026, 12, 10, 18, 30, 15);
        static readonly DateTime fechaDoc = new DateTime(2026, 12, 11, 9, 15, 30);

        // Counters block as ContadoresFiscales.LoadArray reads it (528 bytes).
        internal static byte[] BloqueContadores()
        {
            // Bytes left unset stay zero; BitConverter writes in the machine's byte order,
            // little-endian on usual platforms.
            byte[] buf = new byte[528];
            BitConverter.GetBytes(Utils.Utils.ToTacoDateTime(fechaZ)).CopyTo(buf, 0);
            BitConverter.GetBytes(57u).CopyTo(buf, 4);       // NumeroUltimoZ
            BitConverter.GetBytes(1250u).CopyTo(buf, 12);    // NumeroFacturaFinal
            BitConverter.GetBytes(15432.75).CopyTo(buf, 32); // TotalVentasFacturas
            BitConverter.GetBytes(41u).CopyTo(buf, 240);     // NumeroNotasCR
            BitConverter.GetBytes(17u).CopyTo(buf, 244);     // NumeroNotasDB
            BitConverter.GetBytes(88u).CopyTo(buf, 524);     // NumeroUltimoX
            return buf;
        }

        [Fact]
        public void Contadores_ImprimeLosValoresYLaFechaDelUltimoZ()
        {
            string salida = Programa.Ejecutar(Path.GetTempPath(), "contadores", Programa.Bloque(BloqueContadores()));

            // The expected date and double values are formatted with the test's current culture,
            // the same way the program formats them.
            Assert.Contains("Fecha Hora ultimo Z\t\t=" + fechaZ, salida);
            Assert.Contains("Numero ultimo Z\t\t\t=57" + Environment.NewLine, salida);
            Assert.Contains("Numero Factura Final\t\t=1250" + Environment.NewLine, salida);
            Assert.Contains("Total ventas factura\t\t=" + 15432.75 + Environment.NewLine, salida);
            Assert.Contains("Numero Notas Credito\t\t=41" + Environment.NewLine, salida);
            Assert.Contains("Numero de notasDébito\t\t=17" + Environment.NewLine, salida);
            Assert.Contains("Número último X\t\t\t=88" + Environment.NewLine, salida);
        }

        [Fact]
        public void DocVars_ImprimeLosValoresLaRazonSocialYLaFecha()
        {
            // 456 bytes reach offset 448 plus the eight bytes of the last double.
            byte[] buf = new byte[456];
            buf[0] = 1;                                                            // tipo de documento
            Encoding.ASCII.GetBytes("Distribuidora La Esperanza").CopyTo(buf, 1); // razón social
            Encoding.ASCII.GetBytes("J0310000012345").CopyTo(buf, 102);            // RUC
            BitConverter.GetBytes(1249u).CopyTo(buf, 124);                         // factura de referencia
            BitConverter.GetBytes(Utils.Utils.ToTacoDateTime(fechaDoc)).CopyTo(buf, 148);
            BitConverter.GetBytes(1251u).CopyTo(buf, 152);                         // número del documento
            BitConverter.GetBytes(1150.5).CopyTo(buf, 216);                        // total general
            BitConverter.GetBytes(3.25).CopyTo(buf, 448);                          // ISC3 calculado, el último

            string salida = Programa.Ejecutar(Path.GetTempPath(), "docvars", Programa.Bloque(buf));

            Assert.Contains("Tipo Documento\t\t\t=1" + Environment.NewLine, salida);
            Assert.Contains("Razon Social Comprador\t\t=Distribuidora La Esperanza" + Environment.NewLine, salida);
            Assert.Contains("RUC Comprador\t\t\t=J0310000012345" + Environment.NewLine, salida);
            Assert.Contains("Numero Factura Referencia\t=1249" + Environment.NewLine, salida);
            Assert.Contains("OpenDoc Fecha Documento\t\t=" + fechaDoc + Environment.NewLine, salida);
            Assert.Contains("OpenDoc Numero Documento\t=1251" + Environment.NewLine, salida);
            Assert.Contains("Resumen Total General Documento\t=" + 1150.5 + Environment.NewLine, salida);
            Assert.Contains("Total ISC3 Calculado\t\t=" + 3.25 + Environment.NewLine, salida);
        }

        [Fact]
        public void ComandoDesconocidoOIncompleto_ImprimeElUso()
        {
            // An unknown command gives usage, and so does secuencia with a type other than
            // factura, notacredito or notadebito.
            Assert.StartsWith("uso: ", Programa.Ejecutar(Path.GetTempPath(), "imprimir", "x.bin"));
            Assert.StartsWith("uso: ", Programa.Ejecutar(Path.GetTempPath(), "secuencia", "F-0001", "x.bin", "recibo"));
        }

        [Fact]
        public void Detalle_SinBaseDeDatos_ImprimeElErrorYNoUnaFacturaVacia()
        {
            // No server runs during this class, so the connection fails and detalle reports it
            // rather than printing zero rows.
            Assert.StartsWith("error: ", Programa.Ejecutar(Path.GetTempPath(), "detalle", "F-0001"));
        }

        [Fact]
        public void UltimosNumeros_DeFacturaNotaDeCreditoYNotaDeDebito()
        {
            byte[] buf = BloqueContadores();
            ContadoresFiscales contadores = new ContadoresFiscales();

            // Each reader returns its own counter from the same block: 1250 at offset 12, 41 at
            // 240, 17 at 244.
            Assert.Equal(1250, contadores.LoadArrayFacturaFinal(buf));
            Assert.Equal(41, contadores.LoadArrayNotaCreditoFinal(buf));
            Assert.Equal(17, contadores.LoadArrayNotaDebitoFinal(buf));
        }

        [Fact]
        public void FechaTaco_IdaYVuelta()
        {
            Assert.Equal(fechaDoc, TacoUtiles.TacoFechaConvert(Utils.Utils.ToTacoDateTime(fechaDoc)));
        }
    }
}
