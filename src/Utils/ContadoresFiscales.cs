/*
 * Decodes a fixed-layout binary block of fiscal counters and totals into private fields, and
 * renders them as a tab-aligned text report. LoadArray walks the buffer from the start with a
 * running offset, reading 4-byte unsigned counts and 8-byte doubles in the platform's byte order,
 * and returns the 528 bytes it consumed. The three LoadArray…Final methods jump straight to one
 * counter by adding up the sizes of the fields before it, so their skip sequences must stay in
 * step with the read order in LoadArray. ToString and get_NumeroFacturaFinal read the fields,
 * which stay at zero and the default date until LoadArray has run; NumeroNotasDB can also be set
 * by LoadArrayNotaDebitoFinal.
 */
using System;

namespace ConsoleApp1.Utils
{
  /// <summary>
  /// Holds one decoded snapshot: each LoadArray call overwrites every field it reads, and the
  /// instance keeps no other state between calls.
  /// </summary>
  class ContadoresFiscales
  {
    /// <summary>
    /// Set from the first 4 bytes of the buffer after TacoUtiles.TacoFechaConvert turns the raw
    /// count into a DateTime; holds DateTime.MinValue until LoadArray runs.
    /// </summary>
    DateTime FechaHoraUltimoZ;
    uint numDctosNoFiscales;
    uint NumeroDescuentos;
    /// <summary>
    /// Read from offset 12; LoadArrayFacturaFinal reads the same 4 bytes but does not store them
    /// here.
    /// </summary>
    uint NumeroFacturaFinal;
    uint NumeroFacturaInicial;
    uint NumeroFacturasAnuladas;
    /// <summary>
    /// The credit and debit note counts sit at offsets 240 and 244, after both note blocks, not
    /// next to their totals.
    /// </summary>
    uint NumeroNotasCR;
    uint NumeroNotasDB;
    uint NumeroUltimoX;
    uint NumeroUltimoZ;
    uint NumPagosBonos;
    uint NumPagosCertificados;
    uint NumPagosCheque;
    uint NumPagosClubes;
    uint NumPagosCredito;
    uint NumPagosEfectivo;
    uint NumPagosNCredito;
    uint NumPagosOtros3;
    uint NumPagosTCredito;
    uint NumPagosTDebito;
    /// <summary>
    /// reservado is read at offset 232 and reservado1 at offset 248; reading each advances the
    /// offset past its 8 bytes so later fields stay aligned, and ToString prints neither.
    /// </summary>
    double reservado;
    double reservado1;
    double Total10PorCientoFactura;
    /// <summary>
    /// Each *Calculado field comes from the block that starts at offset 368, apart from its plain
    /// counterpart in the first part of the buffer.
    /// </summary>
    double Total10PorCientoFacturaCalculado;
    double Total10PorCientoNotasCR;
    double Total10PorCientoNotasCRCalculado;
    double Total10PorCientoNotasDB;
    double Total10PorCientoNotasDBCalculado;
    double Total15PorCientoFactura;
    double Total15PorCientoFacturaCalculado;
    double Total15PorCientoNotasCR;
    double Total15PorCientoNotasCRCalculado;
    double Total15PorCientoNotasDB;
    double Total15PorCientoNotasDBCalculado;
    double Total7PorCientoFactura;
    double Total7PorCientoFacturaCalculado;
    double Total7PorCientoNotasCR;
    double Total7PorCientoNotasCRCalculado;
    double Total7PorCientoNotasDB;
    double Total7PorCientoNotasDBCalculado;
    double TotalDescuentoFacturas;
    double TotalDescuentos;
    double TotalExcentoFactura;
    double TotalExcentoNotasCR;
    double TotalExcentoNotasDB;
    double TotalISC1Factura;
    double TotalISC1FacturaCalculado;
    double TotalISC1NotasCR;
    double TotalISC1NotasCRCalculado;
    double TotalISC1NotasDB;
    double TotalISC1NotasDBCalculado;
    double TotalISC2Factura;
    double TotalISC2FacturaCalculado;
    double TotalISC2NotasCR;
    double TotalISC2NotasCRCalculado;
    double TotalISC2NotasDB;
    double TotalISC2NotasDBCalculado;
    double TotalISC3Factura;
    double TotalISC3FacturaCalculado;
    double TotalISC3NotasCR;
    double TotalISC3NotasCRCalculado;
    double TotalISC3NotasDB;
    double TotalISC3NotasDBCalculado;
    double TotalNotasCR;
    double TotalNotasDB;
    double TotalPagoBonos;
    double TotalPagoCertificados;
    double TotalPagosCheque;
    double TotalPagosClubes;
    double TotalPagosCredito;
    double TotalPagosEfectivo;
    double TotalPagosNCredito;
    double TotalPagosOtros3;
    double TotalPagosTCredito;
    double TotalPagosTDebito;
    double TotalVentasFacturas;

    /// <summary>
    /// Returns the counter at offset 12, reached by skipping three 4-byte fields, which LoadArray
    /// stores as NumeroFacturaFinal; no field is changed. The uint goes through its decimal text
    /// and int.TryParse, so a value above int.MaxValue, for example 3000000000, fails to parse and
    /// 0 is returned. A buffer shorter than 16 bytes makes BitConverter throw.
    /// </summary>
    public int LoadArrayFacturaFinal(byte[] buf)
    {
      uint uintBuf = 0;
      int i = 0;

      i += sizeof(int);
      i += sizeof(int);
      i += sizeof(int);

      uintBuf = BitConverter.ToUInt32(buf,i);
      int result = 0;
      int.TryParse(uintBuf.ToString(),out result);
      return result;
    }

    /// <summary>
    /// Returns the counter at offset 240 without storing it. Six 4-byte fields (24 bytes) plus
    /// twenty-seven doubles (216 bytes) reach the spot where LoadArray reads NumeroNotasCR. A value
    /// above int.MaxValue comes back as 0, as in LoadArrayFacturaFinal.
    /// </summary>
    public int LoadArrayNotaCreditoFinal(byte[] buf)
    {
      uint uintBuf = 0;
      int i = 0;

      i += sizeof(int);
      i += sizeof(int);
      i += sizeof(int);
      i += sizeof(int);
      i += sizeof(int);
      i += sizeof(int);
      // The twenty-seven doubles are the nine invoice totals, the eight debit-note totals, the
      // eight credit-note totals, TotalPagosEfectivo and reservado.
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);

      uintBuf = BitConverter.ToUInt32(buf,i);
      int result = 0;
      int.TryParse(uintBuf.ToString(),out result);
      return result;
    }

    /// <summary>
    /// Takes the same walk as LoadArrayNotaCreditoFinal plus one more 4-byte skip, landing on
    /// offset 244. Unlike the other two readers, it also writes the value into NumeroNotasDB before
    /// returning it, and it returns 0 if the value is above int.MaxValue.
    /// </summary>
    public int LoadArrayNotaDebitoFinal(byte[] buf)
    {
      uint uintBuf = 0;
      int i = 0;

      i += sizeof(int);
      i += sizeof(int);
      i += sizeof(int);
      i += sizeof(int);
      i += sizeof(int);
      i += sizeof(int);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      i += sizeof(double);
      // This extra skip passes NumeroNotasCR at offset 240.
      i += sizeof(int);

      uintBuf = BitConverter.ToUInt32(buf,i);
      NumeroNotasDB = uintBuf;
      int result = 0;
      int.TryParse(uintBuf.ToString(),out result);
      return result;
    }

    /// <summary>
    /// Decodes the whole block in order and returns the offset reached, 528, which is the number of
    /// bytes read. The buffer needs at least 528 bytes from index 0, or BitConverter throws partway
    /// through, leaving the earlier fields already overwritten. This read order sets the layout
    /// that the three single-field readers copy, so inserting, removing or resizing a read shifts
    /// every later offset.
    /// </summary>
    public int LoadArray(byte[] buf)
    {
      uint uintBuf = 0;
      double dblBuf = 0.0;
      int i = 0;

      // Offset 0 holds a raw 4-byte timestamp that TacoUtiles.TacoFechaConvert turns into a
      // DateTime.
      uintBuf = BitConverter.ToUInt32(buf,i);
      FechaHoraUltimoZ = TacoUtiles.TacoFechaConvert(uintBuf);
      i += sizeof(int);
      // Offsets 4 through 20 hold five 4-byte counters, which end at offset 24, where the doubles
      // begin.
      uintBuf = BitConverter.ToUInt32(buf,i);
      NumeroUltimoZ = uintBuf;
      i += sizeof(int);

      uintBuf = BitConverter.ToUInt32(buf,i);
      NumeroFacturaInicial = uintBuf;
      i += sizeof(int);

      uintBuf = BitConverter.ToUInt32(buf,i);
      NumeroFacturaFinal = uintBuf;
      i += sizeof(int);

      uintBuf = BitConverter.ToUInt32(buf,i);
      NumeroFacturasAnuladas = uintBuf;
      i += sizeof(int);

      uintBuf = BitConverter.ToUInt32(buf,i);
      numDctosNoFiscales = uintBuf;
      i += sizeof(int);

      // Offsets 24 to 95 hold nine invoice totals: discount, sales, exempt, the 7%, 10% and 15%
      // totals, and the three ISC totals.
      dblBuf = BitConverter.ToDouble(buf,i);
      TotalDescuentoFacturas = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalVentasFacturas = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalExcentoFactura = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      Total7PorCientoFactura = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      Total10PorCientoFactura = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      Total15PorCientoFactura = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalISC1Factura = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalISC2Factura = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalISC3Factura = dblBuf;
      i += sizeof(double);

      // Offset 96 starts the debit-note block of eight doubles, with the note total first and then
      // the same order as the invoice totals.
      dblBuf = BitConverter.ToDouble(buf,i);
      TotalNotasDB = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalExcentoNotasDB = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      Total7PorCientoNotasDB = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      Total10PorCientoNotasDB = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      Total15PorCientoNotasDB = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalISC1NotasDB = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalISC2NotasDB = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalISC3NotasDB = dblBuf;
      i += sizeof(double);

      // Offset 160 starts the credit-note block, laid out like the debit-note block.
      dblBuf = BitConverter.ToDouble(buf,i);
      TotalNotasCR = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalExcentoNotasCR = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      Total7PorCientoNotasCR = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      Total10PorCientoNotasCR = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      Total15PorCientoNotasCR = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalISC1NotasCR = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalISC2NotasCR = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalISC3NotasCR = dblBuf;
      i += sizeof(double);

      // Offset 224 holds the cash payment total and offset 232 the reserved double, apart from the
      // other payment totals, which begin at 256.
      dblBuf = BitConverter.ToDouble(buf,i);
      TotalPagosEfectivo = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      reservado = dblBuf;
      i += sizeof(double);

      // Offsets 240 and 244 hold the note counts that LoadArrayNotaCreditoFinal and
      // LoadArrayNotaDebitoFinal read directly.
      uintBuf = BitConverter.ToUInt32(buf,i);
      NumeroNotasCR = uintBuf;
      i += sizeof(int);

      uintBuf = BitConverter.ToUInt32(buf,i);
      NumeroNotasDB = uintBuf;
      i += sizeof(int);

      dblBuf = BitConverter.ToDouble(buf,i);
      reservado1 = dblBuf;
      i += sizeof(double);

      // Offsets 256 to 327 hold nine payment totals. The ten counts that start at 328 list cash
      // first, then these payment methods in the same order.
      dblBuf = BitConverter.ToDouble(buf,i);
      TotalPagosTDebito = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalPagosTCredito = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalPagosCheque = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalPagosClubes = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalPagoBonos = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalPagoCertificados = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalPagosNCredito = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalPagosCredito = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalPagosOtros3 = dblBuf;
      i += sizeof(double);

      uintBuf = BitConverter.ToUInt32(buf,i);
      NumPagosEfectivo = uintBuf;
      i += sizeof(int);

      uintBuf = BitConverter.ToUInt32(buf,i);
      NumPagosTDebito = uintBuf;
      i += sizeof(int);

      uintBuf = BitConverter.ToUInt32(buf,i);
      NumPagosTCredito = uintBuf;
      i += sizeof(int);

      uintBuf = BitConverter.ToUInt32(buf,i);
      NumPagosCheque = uintBuf;
      i += sizeof(int);

      uintBuf = BitConverter.ToUInt32(buf,i);
      NumPagosClubes = uintBuf;
      i += sizeof(int);

      uintBuf = BitConverter.ToUInt32(buf,i);
      NumPagosBonos = uintBuf;
      i += sizeof(int);

      uintBuf = BitConverter.ToUInt32(buf,i);
      NumPagosCertificados = uintBuf;
      i += sizeof(int);

      uintBuf = BitConverter.ToUInt32(buf,i);
      NumPagosNCredito = uintBuf;
      i += sizeof(int);

      uintBuf = BitConverter.ToUInt32(buf,i);
      NumPagosCredito = uintBuf;
      i += sizeof(int);

      uintBuf = BitConverter.ToUInt32(buf,i);
      NumPagosOtros3 = uintBuf;
      i += sizeof(int);

      // Offset 368 starts eighteen *Calculado doubles, six each for invoices, debit notes and
      // credit notes, each six being three percentage totals then three ISC totals; they end at
      // 512.
      dblBuf = BitConverter.ToDouble(buf,i);
      Total7PorCientoFacturaCalculado = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      Total10PorCientoFacturaCalculado = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      Total15PorCientoFacturaCalculado = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalISC1FacturaCalculado = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalISC2FacturaCalculado = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalISC3FacturaCalculado = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      Total7PorCientoNotasDBCalculado = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      Total10PorCientoNotasDBCalculado = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      Total15PorCientoNotasDBCalculado = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalISC1NotasDBCalculado = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalISC2NotasDBCalculado = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalISC3NotasDBCalculado = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      Total7PorCientoNotasCRCalculado = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      Total10PorCientoNotasCRCalculado = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      Total15PorCientoNotasCRCalculado = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalISC1NotasCRCalculado = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalISC2NotasCRCalculado = dblBuf;
      i += sizeof(double);

      dblBuf = BitConverter.ToDouble(buf,i);
      TotalISC3NotasCRCalculado = dblBuf;
      i += sizeof(double);

      // Offset 512 holds the discount total, followed by its count at 520 and NumeroUltimoX at
      // 524.
      dblBuf = BitConverter.ToDouble(buf,i);
      TotalDescuentos = dblBuf;
      i += sizeof(double);

      uintBuf = BitConverter.ToUInt32(buf,i);
      NumeroDescuentos = uintBuf;
      i += sizeof(int);

      uintBuf = BitConverter.ToUInt32(buf,i);
      NumeroUltimoX = uintBuf;

      // Advancing past the last field makes the return value the full block size rather than the
      // start of the final counter.
      i += sizeof(int);

      return i;
    }

    /// <summary>
    /// Returns NumeroFacturaFinal as decimal text. It reads the stored field, so it gives "0" until
    /// LoadArray runs, and LoadArrayFacturaFinal does not update it.
    /// </summary>
    public string get_NumeroFacturaFinal()
    {
      return NumeroFacturaFinal.ToString();
    }

    /// <summary>
    /// Builds one line per field: label, tab padding, '=' and the value. The doubles and the date
    /// are formatted with the current culture, so decimal separators and the date layout follow the
    /// machine's settings. The line order puts each count beside its totals, which differs from the
    /// buffer order, and the two reserved doubles are left out.
    /// </summary>
    public override string ToString()
    {
      var stringBuilder = new System.Text.StringBuilder();
      stringBuilder.AppendLine("Fecha Hora ultimo Z\t\t=" + FechaHoraUltimoZ.ToString());
      stringBuilder.AppendLine("Numero ultimo Z\t\t\t=" + NumeroUltimoZ.ToString());
      stringBuilder.AppendLine("Numero Factura Inicial\t\t=" + NumeroFacturaInicial.ToString());
      stringBuilder.AppendLine("Numero Factura Final\t\t=" + NumeroFacturaFinal.ToString());
      stringBuilder.AppendLine("Numero Facturas anuladas\t=" + NumeroFacturasAnuladas.ToString());
      stringBuilder.AppendLine("Numero Documentos No Fiscales\t=" + numDctosNoFiscales.ToString());
      stringBuilder.AppendLine("Total Descuento Factura\t\t=" + TotalDescuentoFacturas.ToString());
      stringBuilder.AppendLine("Total ventas factura\t\t=" + TotalVentasFacturas.ToString());
      stringBuilder.AppendLine("Total exento factura\t\t=" + TotalExcentoFactura.ToString());
      stringBuilder.AppendLine("Total 7% factura\t\t=" + Total7PorCientoFactura.ToString());
      stringBuilder.AppendLine("Total 10% factura\t\t=" + Total10PorCientoFactura.ToString());
      stringBuilder.AppendLine("Total 15% factura\t\t=" + Total15PorCientoFactura.ToString());
      stringBuilder.AppendLine("Total ISC 1 factura\t\t=" + TotalISC1Factura.ToString());
      stringBuilder.AppendLine("Total ISC 2 factura\t\t=" + TotalISC2Factura.ToString());
      stringBuilder.AppendLine("Total ISC 3 factura\t\t=" + TotalISC3Factura.ToString());
      // Each note count prints just before its totals here, although in the buffer both counts
      // follow the credit-note block.
      stringBuilder.AppendLine("Numero de notasDébito\t\t=" + NumeroNotasDB.ToString());
      stringBuilder.AppendLine("Total notasDébito\t\t=" + TotalNotasDB.ToString());
      stringBuilder.AppendLine("Total exento notas DB\t\t=" + TotalExcentoNotasDB.ToString());
      stringBuilder.AppendLine("Total 7% notas DB\t\t=" + Total7PorCientoNotasDB.ToString());
      stringBuilder.AppendLine("Total 10% notas DB\t\t=" + Total10PorCientoNotasDB.ToString());
      stringBuilder.AppendLine("Total 15% notas DB\t\t=" + Total15PorCientoNotasDB.ToString());
      stringBuilder.AppendLine("Total ISC 1 notas DB\t\t=" + TotalISC1NotasDB.ToString());
      stringBuilder.AppendLine("Total ISC 2 notas DB\t\t=" + TotalISC2NotasDB.ToString());
      stringBuilder.AppendLine("Total ISC 3 notas DB\t\t=" + TotalISC3NotasDB.ToString());
      stringBuilder.AppendLine("Numero Notas Credito\t\t=" + NumeroNotasCR.ToString());
      stringBuilder.AppendLine("Total Notas Credito\t\t=" + TotalNotasCR.ToString());
      stringBuilder.AppendLine("Total exento notas credito\t=" + TotalExcentoNotasCR.ToString());
      stringBuilder.AppendLine("Total 7% notas CR\t\t=" + Total7PorCientoNotasCR.ToString());
      stringBuilder.AppendLine("Total 10% notas CR\t\t=" + Total10PorCientoNotasCR.ToString());
      stringBuilder.AppendLine("Total 15% notas CR\t\t=" + Total15PorCientoNotasCR.ToString());
      stringBuilder.AppendLine("Total ISC 1 notas CR\t\t=" + TotalISC1NotasCR.ToString());
      stringBuilder.AppendLine("Total ISC 2 notas CR\t\t=" + TotalISC2NotasCR.ToString());
      stringBuilder.AppendLine("Total ISC 3 notas CR\t\t=" + TotalISC3NotasCR.ToString());

      // Payments print as total and count pairs per method, mixing two separate regions of the
      // buffer.
      stringBuilder.AppendLine("TotalPagosEfectivo\t\t=" + TotalPagosEfectivo.ToString());
      stringBuilder.AppendLine("NumPagosEfectivo\t\t=" + NumPagosEfectivo.ToString());
      stringBuilder.AppendLine("TotalPagosTDebito\t\t=" + TotalPagosTDebito.ToString());
      stringBuilder.AppendLine("NumPagosTDebito\t\t\t=" + NumPagosTDebito.ToString());
      stringBuilder.AppendLine("TotalPagosTCredito\t\t=" + TotalPagosTCredito.ToString());
      stringBuilder.AppendLine("NumPagosTCredito\t\t=" + NumPagosTCredito.ToString());
      stringBuilder.AppendLine("TotalPagosCheque\t\t=" + TotalPagosCheque.ToString());
      stringBuilder.AppendLine("NumPagosCheque\t\t\t=" + NumPagosCheque.ToString());
      stringBuilder.AppendLine("TotalPagosClubes\t\t=" + TotalPagosClubes.ToString());
      stringBuilder.AppendLine("NumPagosClubes\t\t\t=" + NumPagosClubes.ToString());
      stringBuilder.AppendLine("TotalPagoBonos\t\t\t=" + TotalPagoBonos.ToString());
      stringBuilder.AppendLine("NumPagosBonos\t\t\t=" + NumPagosBonos.ToString());
      stringBuilder.AppendLine("TotalPagoCertificados\t\t=" + TotalPagoCertificados.ToString());
      stringBuilder.AppendLine("NumPagosCertificados\t\t=" + NumPagosCertificados.ToString());
      stringBuilder.AppendLine("TotalPagosNCredito\t\t=" + TotalPagosNCredito.ToString());
      stringBuilder.AppendLine("NumPagosNCredito\t\t=" + NumPagosNCredito.ToString());
      stringBuilder.AppendLine("TotalPagosCredito\t\t=" + TotalPagosCredito.ToString());
      stringBuilder.AppendLine("NumPagosCredito\t\t\t=" + NumPagosCredito.ToString());
      stringBuilder.AppendLine("TotalPagosOtros3\t\t=" + TotalPagosOtros3.ToString());
      stringBuilder.AppendLine("NumPagosOtros3\t\t\t=" + NumPagosOtros3.ToString());
      // The computed totals print in buffer order, after all the payment lines.
      stringBuilder.AppendLine("Total 7% facturaCalc\t\t=" + Total7PorCientoFacturaCalculado.ToString());
      stringBuilder.AppendLine("Total 10% facturaCalc\t\t=" + Total10PorCientoFacturaCalculado.ToString());
      stringBuilder.AppendLine("Total 15% facturaCalc\t\t=" + Total15PorCientoFacturaCalculado.ToString());
      stringBuilder.AppendLine("Total ISC 1 facturaCalc\t\t=" + TotalISC1FacturaCalculado.ToString());
      stringBuilder.AppendLine("Total ISC 2 facturaCalc\t\t=" + TotalISC2FacturaCalculado.ToString());
      stringBuilder.AppendLine("Total ISC 3 facturaCalc\t\t=" + TotalISC3FacturaCalculado.ToString());
      stringBuilder.AppendLine("Total 7% notas DBCalc\t\t=" + Total7PorCientoNotasDBCalculado.ToString());
      stringBuilder.AppendLine("Total 10% notas DBCalc\t\t=" + Total10PorCientoNotasDBCalculado.ToString());
      stringBuilder.AppendLine("Total 15% notas DBCalc\t\t=" + Total15PorCientoNotasDBCalculado.ToString());
      stringBuilder.AppendLine("Total ISC 1 notas DBCalc\t=" + TotalISC1NotasDBCalculado.ToString());
      stringBuilder.AppendLine("Total ISC 2 notas DBCalc\t=" + TotalISC2NotasDBCalculado.ToString());
      stringBuilder.AppendLine("Total ISC 3 notas DBCalc\t=" + TotalISC3NotasDBCalculado.ToString());
      stringBuilder.AppendLine("Total 7% notas CRCalc\t\t=" + Total7PorCientoNotasCRCalculado.ToString());
      stringBuilder.AppendLine("Total 10% notas CRCalc\t\t=" + Total10PorCientoNotasCRCalculado.ToString());
      stringBuilder.AppendLine("Total 15% notas CRCalc\t\t=" + Total15PorCientoNotasCRCalculado.ToString());
      stringBuilder.AppendLine("Total ISC 1 notas CRCalc\t=" + TotalISC1NotasCRCalculado.ToString());
      stringBuilder.AppendLine("Total ISC 2 notas CRCalc\t=" + TotalISC2NotasCRCalculado.ToString());
      stringBuilder.AppendLine("Total ISC 3 notas CRCalc\t=" + TotalISC3NotasCRCalculado.ToString());
      stringBuilder.AppendLine("Numero descuentos\t\t=" + NumeroDescuentos.ToString());
      stringBuilder.AppendLine("Total Descuentos\t\t=" + TotalDescuentos.ToString());
      stringBuilder.AppendLine("Número último X\t\t\t=" + NumeroUltimoX.ToString());
      return stringBuilder.ToString();
    }
  }
}
