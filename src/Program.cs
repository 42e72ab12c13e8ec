/*
 * Command-line tool that picks an action from its first argument. It can print the decoded
 * contents of a counters block or a document-variables block read from a file, or print one
 * invoice's detail rows from the database. It can also take the last number of a document type
 * from a counters block, store it for an invoice through the database and record the pair.
 */
using System;
using System.Data;
using System.IO;
using ConsoleApp1.Utils;

namespace ConsoleApp1
{
    class Program
    {
        static void Main(string[] args)
        {
            // Fewer than two arguments leaves comando empty, so even a lone "contadores" falls to
            // the usage text.
            string comando = args.Length > 1 ? args[0] : "";
            // tipo matters only to secuencia and is factura unless a fourth argument is given.
            string tipo = args.Length > 3 ? args[3] : "factura";
            if (comando == "contadores")
            {
                ContadoresFiscales contadores = new ContadoresFiscales();
                contadores.LoadArray(File.ReadAllBytes(args[1]));
                Console.Write(contadores.ToString());
            }
            else if (comando == "docvars")
            {
                DocVars docVars = new DocVars();
                docVars.LoadArray(File.ReadAllBytes(args[1]), 0);
                Console.Write(docVars.ToString());
            }
            else if (comando == "detalle")
            {
                // Only detalle catches failures, so a database that can't be reached prints one
                // error line and sets exit code 1 instead of printing nothing.
                try
                {
                    foreach (DataRow fila in new data().get_invoices_detail(args[1]).Rows)
                        Console.WriteLine(string.Join("\t", fila.ItemArray));
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("error: " + ex.Message);
                    Environment.ExitCode = 1;
                }
            }
            else if (comando == "secuencia" && args.Length > 2 && (tipo == "factura" || tipo == "notacredito" || tipo == "notadebito"))
            {
                byte[] buf = File.ReadAllBytes(args[2]);
                ContadoresFiscales contadores = new ContadoresFiscales();
                int secuencia = tipo == "notacredito" ? contadores.LoadArrayNotaCreditoFinal(buf)
                    : tipo == "notadebito" ? contadores.LoadArrayNotaDebitoFinal(buf)
                    : contadores.LoadArrayFacturaFinal(buf);
                int respuesta = 0;
                new data().set_secuencia_fiscal(args[1], secuencia, ref respuesta);
                // The pair is recorded whatever respuesta comes back, so an invoice the database
                // does not know still gets a line.
                Utils.Utils.SecuenciaFactura(args[1] + " " + secuencia);
                Console.WriteLine("respuesta=" + respuesta);
            }
            else
            {
                Console.WriteLine("uso: ConsoleApp1 contadores <archivo> | docvars <archivo> | secuencia <n_factura> <archivo> [factura|notacredito|notadebito] | detalle <n_factura>");
            }
        }
    }
}
