/*
 * Converts a DateTime to whole seconds past a fixed base date and appends text lines to a local
 * file.
 */
using System;
using System.IO;
using System.Data.SqlClient;

namespace ConsoleApp1.Utils
{
  class Utils
  {
    static public uint ToTacoDateTime(DateTime datetime)
    {
      DateTime baseDate = new DateTime(2000,1,2);
      DateTime NewDate = new DateTime();

      // One day and 30 seconds after the base gives 86430; an earlier date makes AddTicks throw.
      uint secs = (uint)(NewDate.AddTicks(datetime.Ticks-baseDate.Ticks).Ticks / TimeSpan.TicksPerSecond);
      return secs;
    }
    
    static public void SecuenciaFactura(string Datos)
    {
      try
      {
        using (StreamWriter outputFile = new StreamWriter("SecuenciaFacturas", true))
        {
          outputFile.WriteLine(Datos);
        }
      } catch {}
    }
  }
}
