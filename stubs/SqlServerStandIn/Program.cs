// Stand-in for SQL Server, for ConsoleApp1 only: it is not SQL Server. It listens on loopback TCP and speaks
// just enough TDS 7.4 for System.Data.SqlClient to log in without TLS and call by RPC the two stored procedures
// of sql/Facturacion.sql, facturas_detalle and P_SET_SECUENCIA_FISCAL. It runs them for real on tables held in
// memory, loaded at start from Facturacion.txt, and prints one line a call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    /// <summary>
    /// Serves each connection on its own background thread, answering PRELOGIN, LOGIN7 and RPC
    /// messages and skipping any other type without reply, over two tables that all threads share.
    /// Unlike SQL Server, which checks the login and refuses a wrong password, Login never reads
    /// the login message, so any credentials are accepted.
    /// </summary>
    class Program
    {
        // facturas: n_factura -> secuencia_fiscal (null hasta que se guarda)
        static readonly Dictionary<string, int?> facturas = new Dictionary<string, int?>();
        // facturas_lineas: n_factura, codigo, descripcion, cantidad, precio, impuesto
        static readonly List<string[]> lineas = new List<string[]>();
        // SQL_Latin1_General_CP1_CI_AS
        static readonly byte[] colacion = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        static void Main(string[] args)
        {
            int puerto = args.Length > 0 ? int.Parse(args[0]) : 1433;
            foreach (string linea in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Facturacion.txt")))
            {
                string[] campos = linea.Split(';');
                if (campos[0] == "factura")
                    facturas[campos[1]] = null;
                else if (campos[0] == "linea")
                    lineas.Add(campos[1..]);
            }
            TcpListener escucha = new TcpListener(IPAddress.Loopback, puerto);
            escucha.Start();
            Console.WriteLine("Sustituto de SQL Server en el puerto " + puerto + ": " + facturas.Count + " facturas, " + lineas.Count + " lineas");
            while (true)
            {
                TcpClient cliente = escucha.AcceptTcpClient();
                new Thread(() => Atender(cliente)) { IsBackground = true }.Start();
            }
        }

        static void Atender(TcpClient cliente)
        {
            using (cliente)
            {
                Stream red = cliente.GetStream();
                try
                {
                    while (true)
                    {
                        (byte tipo, byte[] mensaje) = Leer(red);
                        if (tipo == 0x12)
                            Enviar(red, Prelogin());
                        else if (tipo == 0x10)
                            Enviar(red, Login());
                        else if (tipo == 0x03)
                            Enviar(red, Rpc(mensaje));
                    }
                }
                catch (IOException) { }
            }
        }

        // A message is one or more packets: 8-byte header (type, status, big-endian length, ...), the last with status bit 0x01.
        static (byte, byte[]) Leer(Stream red)
        {
            MemoryStream mensaje = new MemoryStream();
            byte[] cabecera = new byte[8];
            do
            {
                red.ReadExactly(cabecera);
                byte[] datos = new byte[(cabecera[2] << 8 | cabecera[3]) - 8];
                red.ReadExactly(datos);
                mensaje.Write(datos);
            } while ((cabecera[1] & 0x01) == 0);
            return (cabecera[0], mensaje.ToArray());
        }

        static void Enviar(Stream red, byte[] datos)
        {
            int enviados = 0;
            byte numero = 1;
            do
            {
                int parte = Math.Min(4088, datos.Length - enviados);
                byte[] paquete = new byte[8 + parte];
                paquete[0] = 0x04;
                paquete[1] = (byte)(enviados + parte == datos.Length ? 0x01 : 0x00);
                paquete[2] = (byte)((8 + parte) >> 8);
                paquete[3] = (byte)(8 + parte);
                paquete[6] = numero++;
                Array.Copy(datos, enviados, paquete, 8, parte);
                red.Write(paquete);
                enviados += parte;
            } while (enviados < datos.Length);
        }

        // Options VERSION, ENCRYPTION (0x02: not supported), INSTOPT and MARS, then their data.
        static byte[] Prelogin()
        {
            return new byte[] {
                0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF,
                16, 0, 0x03, 0xE8, 0, 0, 0x02, 0x00, 0x00 };
        }

        // ENVCHANGE with the default collation, LOGINACK for TDS 7.4, DONE.
        static byte[] Login()
        {
            MemoryStream datos = new MemoryStream();
            BinaryWriter w = new BinaryWriter(datos);
            w.Write((byte)0xE3);
            w.Write((ushort)8);
            w.Write((byte)7);
            w.Write((byte)5);
            w.Write(colacion);
            w.Write((byte)0);
            string nombre = "SqlServerStandIn";
            w.Write((byte)0xAD);
            w.Write((ushort)(10 + nombre.Length * 2));
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            Nombre(w, nombre);
            w.Write(new byte[] { 16, 0, 0x03, 0xE8 });
            Done(w, 0xFD, 0, 0);
            return datos.ToArray();
        }

        static byte[] Rpc(byte[] mensaje)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(mensaje));
            r.ReadBytes(r.ReadInt32() - 4);
            string procedimiento = Encoding.Unicode.GetString(r.ReadBytes(r.ReadUInt16() * 2));
            r.ReadUInt16();
            Dictionary<string, object> parametros = new Dictionary<string, object>();
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                string nombre = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                r.ReadByte();
                // Only the intn type is told apart; every other parameter is read as a
                // variable-length character value decoded as Latin-1, whereas SQL Server reads
                // each parameter by its declared type.
                if (r.ReadByte() == 0x26)
                {
                    r.ReadByte();
                    parametros[nombre] = r.ReadByte() == 0 ? null : r.ReadInt32();
                }
                else
                {
                    r.ReadBytes(7);
                    int largo = r.ReadUInt16();
                    parametros[nombre] = largo == 0xFFFF ? null : Encoding.Latin1.GetString(r.ReadBytes(largo));
                }
            }

            MemoryStream datos = new MemoryStream();
            BinaryWriter w = new BinaryWriter(datos);
            string factura = parametros.GetValueOrDefault("@n_factura") as string;
            if (procedimiento == "facturas_detalle")
            {
                List<string[]> filas = lineas.FindAll(l => l[0] == factura);
                w.Write((byte)0x81);
                w.Write((ushort)5);
                Columna(w, 0xE7, "codigo");
                Columna(w, 0xE7, "descripcion");
                Columna(w, 0x26, "cantidad");
                Columna(w, 0x6A, "precio");
                Columna(w, 0x6A, "impuesto");
                foreach (string[] fila in filas)
                {
                    w.Write((byte)0xD1);
                    Texto(w, fila[1]);
                    Texto(w, fila[2]);
                    w.Write((byte)4);
                    w.Write(int.Parse(fila[3]));
                    Decimal(w, fila[4]);
                    Decimal(w, fila[5]);
                }
                Done(w, 0xFF, 0x10, filas.Count);
                w.Write((byte)0x79);
                w.Write(0);
                Console.WriteLine("facturas_detalle @n_factura=" + factura + " -> " + filas.Count + " lineas");
            }
            else if (procedimiento == "P_SET_SECUENCIA_FISCAL")
            {
                int respuesta = 0;
                lock (facturas)
                {
                    if (factura != null && facturas.ContainsKey(factura))
                    {
                        facturas[factura] = (int?)parametros.GetValueOrDefault("@secuencia_fiscal");
                        respuesta = 1;
                    }
                }
                w.Write((byte)0x79);
                w.Write(0);
                w.Write((byte)0xAC);
                w.Write((ushort)2);
                Nombre(w, "@respuesta");
                w.Write((byte)0x01);
                w.Write(0u);
                w.Write((ushort)0x0001);
                w.Write(new byte[] { 0x26, 4, 4 });
                w.Write(respuesta);
                Console.WriteLine("P_SET_SECUENCIA_FISCAL @n_factura=" + factura + " @secuencia_fiscal=" + parametros.GetValueOrDefault("@secuencia_fiscal") + " -> @respuesta=" + respuesta);
            }
            else
            {
                // Unlike SQL Server, which answers with an error that the stored procedure cannot
                // be found, an unknown name here gets only the closing DONEPROC, so the client
                // sees success.
                Console.WriteLine(procedimiento + ": no existe en este sustituto");
            }
            Done(w, 0xFE, 0, 0);
            return datos.ToArray();
        }

        // DONE (0xFD), DONEINPROC (0xFF) or DONEPROC (0xFE): status, current command, row count.
        static void Done(BinaryWriter w, byte token, ushort estado, long filas)
        {
            w.Write(token);
            w.Write(estado);
            w.Write((ushort)0);
            w.Write(filas);
        }

        static void Nombre(BinaryWriter w, string nombre)
        {
            w.Write((byte)nombre.Length);
            w.Write(Encoding.Unicode.GetBytes(nombre));
        }

        // Nullable column: nvarchar(100), int or decimal(18,2).
        static void Columna(BinaryWriter w, byte tipo, string nombre)
        {
            w.Write(0u);
            w.Write((ushort)0x0001);
            w.Write(tipo);
            if (tipo == 0xE7)
            {
                w.Write((ushort)200);
                w.Write(colacion);
            }
            else if (tipo == 0x26)
                w.Write((byte)4);
            else
                w.Write(new byte[] { 9, 18, 2 });
            Nombre(w, nombre);
        }

        static void Texto(BinaryWriter w, string texto)
        {
            w.Write((ushort)(texto.Length * 2));
            w.Write(Encoding.Unicode.GetBytes(texto));
        }

        // decimal(18,2): length, sign (1 positive), the value times 100 as an 8-byte integer.
        static void Decimal(BinaryWriter w, string valor)
        {
            decimal numero = decimal.Parse(valor, CultureInfo.InvariantCulture);
            w.Write((byte)9);
            w.Write((byte)(numero < 0 ? 0 : 1));
            w.Write((long)(Math.Abs(numero) * 100));
        }
    }
}
