using System;

namespace ConsoleApp1.Utils
{
  class RenlalorUtiles
  {
    static public DateTime TacoFechaConvert(uint secs)
    {
      DateTime baseDate = new DateTime(2000,1,2);
      return baseDate.AddSeconds(secs);
    }
  }
}
