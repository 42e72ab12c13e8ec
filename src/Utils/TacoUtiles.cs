/*
 * Turns a count of seconds after a fixed base date into a DateTime.
 */
using System;

namespace ConsoleApp1.Utils
{
  class TacoUtiles
  {
    static public DateTime TacoFechaConvert(uint secs)
    {
      DateTime baseDate = new DateTime(2000,1,2);
      return baseDate.AddSeconds(secs);
    }
  }
}
