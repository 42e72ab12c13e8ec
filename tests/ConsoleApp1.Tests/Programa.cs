/*
 * Besides running the program, writes byte blocks to fresh temp files so a test can pass their
 * paths as arguments; these files are not deleted afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace ConsoleApp1.Tests
{
    // Runs the built program as a user does: dotnet ConsoleApp1.dll <args>, with its own ConsoleApp1.dll.config; returns its output, then its errors.
    static class Programa
    {
        public static string Ejecutar(string directorio, params string[] args)
        {
            ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = directorio };
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "ConsoleApp1.dll"));
            foreach (string arg in args)
                info.ArgumentList.Add(arg);
            using (Process proceso = Process.Start(info))
            {
                // Errors come after all standard output, so a run that prints only an error starts
                // with "error: ", as the tests check.
                string salida = proceso.StandardOutput.ReadToEnd() + proceso.StandardError.ReadToEnd();
                proceso.WaitForExit();
                return salida;
            }
        }

        public static string Bloque(byte[] buf)
        {
            string archivo = Path.GetTempFileName();
            File.WriteAllBytes(archivo, buf);
            return archivo;
        }
    }
}
