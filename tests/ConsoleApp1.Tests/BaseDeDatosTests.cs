using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ConsoleApp1.Tests
{
    // Starts the SQL Server stand-in (stubs/SqlServerStandIn, with its Facturacion.txt) on the port of the program's App.config.
    public class SustitutoSqlServer : IDisposable
    {
        readonly Process proceso;

        public SustitutoSqlServer()
        {
            string cadena = ConfigurationManager.OpenExeConfiguration(Path.Combine(AppContext.BaseDirectory, "ConsoleApp1.dll"))
                .ConnectionStrings.ConnectionStrings["FacturacionBD"].ConnectionString;
            ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "SqlServerStandIn.dll"));
            // The data source must have the form host,port; the part after the comma is passed to
            // the server as its only argument, and a data source without a comma throws here.
            info.ArgumentList.Add(new SqlConnectionStringBuilder(cadena).DataSource.Split(',')[1]);
            proceso = Process.Start(info);
            // Waits for the server's first line, which it prints only after it listens, so no test
            // connects too early.
            proceso.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            proceso.Kill();
            proceso.WaitForExit();
        }
    }

    [Collection("Programa")]
    public class BaseDeDatosTests : IClassFixture<SustitutoSqlServer>
    {
        static readonly string NL = Environment.NewLine;

        [Fact]
        public void Detalle_ImprimeCadaLineaDeLaFacturaYNingunaDeUnaDesconocida()
        {
            // The decimal literals are turned into text with the current culture, as the program
            // does when it joins the row values.
            Assert.Equal(
                "A100\tArroz 1 kg\t2\t" + 25.50m + "\t" + 0.00m + NL +
                "B200\tAceite vegetal 1 l\t1\t" + 68.00m + "\t" + 10.20m + NL +
                "C300\tJabón de baño\t3\t" + 22.75m + "\t" + 10.24m + NL,
                Programa.Ejecutar(Path.GetTempPath(), "detalle", "F-0001"));
            Assert.Equal("", Programa.Ejecutar(Path.GetTempPath(), "detalle", "F-9999"));
        }

        [Fact]
        public void Secuencia_GuardaElUltimoNumeroDelTipoYLoAnotaEnSecuenciaFacturas()
        {
            string directorio = Directory.CreateTempSubdirectory().FullName;
            string bloque = Programa.Bloque(ProgramaTests.BloqueContadores());

            Assert.Equal("respuesta=1" + NL, Programa.Ejecutar(directorio, "secuencia", "F-0002", bloque));
            Assert.Equal("respuesta=1" + NL, Programa.Ejecutar(directorio, "secuencia", "F-0003", bloque, "notadebito"));
            Assert.Equal("respuesta=0" + NL, Programa.Ejecutar(directorio, "secuencia", "F-9999", bloque));
            Assert.Equal(new[] { "F-0002 1250", "F-0003 17", "F-9999 1250" }, File.ReadAllLines(Path.Combine(directorio, "SecuenciaFacturas")));
        }
    }
}
