// Stand-in for SQL Server: a small TDS 7.4 server on 127.0.0.1 for Mono's SqlClient. It answers the
// pre-login without encryption, checks the SQL login, and runs RPC calls to the stored procedures of the
// schema file (src/Database/VUI.sql) in SQLite: each procedure's SELECT gets the call's parameters and its
// rows go back with their types. An unknown procedure, a missing or extra parameter and a wrong login
// answer with SQL Server's error numbers. It is not SQL Server: plain SQL batches are not run.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace Stubs;

public class ServidorSql
{
    private record Procedimiento(string Nombre, List<string> Parametros, string Consulta);

    private static readonly byte[] Intercalacion = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    private readonly SqliteConnection baseDatos;
    private readonly Dictionary<string, Procedimiento> procedimientos = new(StringComparer.OrdinalIgnoreCase);
    private readonly string usuario, clave;
    private readonly object candado = new();

    public ServidorSql(string esquema, string datos, string usuario, string clave)
    {
        this.usuario = usuario;
        this.clave = clave;
        baseDatos = new SqliteConnection("Data Source=:memory:");
        baseDatos.Open();
        foreach (string lote in Regex.Split(File.ReadAllText(esquema), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
        {
            // Only procedures whose body after AS starts with SELECT become callable, and only
            // parameter names are kept. A parameter with a default is therefore still required
            // here, while SQL Server lets a call leave it out.
            Match proc = Regex.Match(lote, @"^\s*CREATE\s+PROCEDURE\s+\[?(\w+)\]?(.*?)\bAS\s+(SELECT\b.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (proc.Success)
            {
                List<string> parametros = Regex.Matches(proc.Groups[2].Value, @"@\w+").Select(m => m.Value).ToList();
                procedimientos[proc.Groups[1].Value] = new Procedimiento(proc.Groups[1].Value, parametros, proc.Groups[3].Value.Trim().TrimEnd(';'));
            }
            else if (lote.Trim().Length > 0)
            {
                Ejecutar(Regex.Replace(lote, @"\(\s*MAX\s*\)", "", RegexOptions.IgnoreCase));
            }
        }
        if (datos != null)
        {
            Ejecutar(File.ReadAllText(datos));
        }
    }

    private void Ejecutar(string sql)
    {
        using var comando = baseDatos.CreateCommand();
        comando.CommandText = sql;
        comando.ExecuteNonQuery();
    }

    public async Task Escuchar(int puerto)
    {
        var servidor = new TcpListener(IPAddress.Loopback, puerto);
        servidor.Start();
        while (true)
        {
            TcpClient cliente = await servidor.AcceptTcpClientAsync();
            _ = Task.Run(() => Atender(cliente));
        }
    }

    private void Atender(TcpClient cliente)
    {
        using (cliente)
        using (NetworkStream red = cliente.GetStream())
        {
            try
            {
                while (true)
                {
                    var (tipo, mensaje) = LeerMensaje(red);
                    if (mensaje == null)
                    {
                        return;
                    }
                    var respuesta = new Escritor();
                    switch (tipo)
                    {
                        case 0x12:
                            // Always answers ENCRYPTION 2 (not supported), whatever the client
                            // asked for. SQL Server can negotiate TLS.
                            RespuestaPrelogin(respuesta);
                            break;
                        case 0x10:
                            if (!Login(mensaje, respuesta))
                            {
                                Enviar(red, respuesta);
                                return;
                            }
                            break;
                        case 0x03:
                            try
                            {
                                Rpc(mensaje, respuesta);
                            }
                            catch (Exception ex) when (ex is SqliteException || ex is NotSupportedException)
                            {
                                respuesta = new Escritor();
                                // SQLite errors and unsupported parameter types come back as error
                                // 50000 with the exception's text, not with the number SQL Server
                                // would raise.
                                Error(respuesta, 50000, ex.Message);
                                respuesta.Done(0xFE, 0x0002, 0);
                            }
                            break;
                        case 0x06:
                            respuesta.Done(0xFD, 0x0020, 0);
                            break;
                        default:
                            // Transaction manager requests (type 0x0E, sent by BeginTransaction)
                            // also land here and get this error, while SQL Server runs them.
                            Error(respuesta, 40000, "El stand-in solo atiende llamadas RPC a procedimientos almacenados.");
                            respuesta.Done(0xFD, 0x0002, 0);
                            break;
                    }
                    Enviar(red, respuesta);
                }
            }
            catch (Exception ex) when (ex is not IOException)
            {
                Console.Error.WriteLine(ex);
            }
        }
    }

    private static (byte, byte[]) LeerMensaje(Stream red)
    {
        var mensaje = new MemoryStream();
        byte tipo = 0;
        while (true)
        {
            byte[] cabecera = new byte[8];
            if (red.ReadAtLeast(cabecera, cabecera.Length, false) < cabecera.Length)
            {
                return (0, null);
            }
            tipo = cabecera[0];
            byte[] datos = new byte[((cabecera[2] << 8) | cabecera[3]) - 8];
            if (red.ReadAtLeast(datos, datos.Length, false) < datos.Length)
            {
                return (0, null);
            }
            mensaje.Write(datos);
            if ((cabecera[1] & 0x01) != 0)
            {
                return (tipo, mensaje.ToArray());
            }
        }
    }

    private static void Enviar(Stream red, Escritor respuesta)
    {
        byte[] datos = respuesta.ToArray();
        const int maximo = 4096 - 8;
        byte numero = 1;
        for (int inicio = 0; inicio < datos.Length || inicio == 0; inicio += maximo)
        {
            int largo = Math.Min(maximo, datos.Length - inicio);
            bool ultimo = inicio + largo >= datos.Length;
            red.Write(new byte[] { 0x04, (byte)(ultimo ? 1 : 0), (byte)((largo + 8) >> 8), (byte)(largo + 8), 0, 0, numero++, 0 });
            red.Write(datos, inicio, largo);
            if (ultimo)
            {
                break;
            }
        }
        red.Flush();
    }

    private static void RespuestaPrelogin(Escritor r)
    {
        // VERSION, ENCRYPTION (2: no se cifra), INSTOPT, THREADID, MARS; los datos empiezan tras 5*5+1 bytes
        byte[][] opciones = { new byte[] { 16, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
        int desplazamiento = opciones.Length * 5 + 1;
        for (int i = 0; i < opciones.Length; i++)
        {
            r.Bytes(new byte[] { (byte)i, (byte)(desplazamiento >> 8), (byte)desplazamiento, 0, (byte)opciones[i].Length });
            desplazamiento += opciones[i].Length;
        }
        r.Byte(0xFF);
        foreach (byte[] opcion in opciones)
        {
            r.Bytes(opcion);
        }
    }

    private bool Login(byte[] m, Escritor r)
    {
        string Campo(int posicion, bool clave = false)
        {
            int inicio = BitConverter.ToUInt16(m, posicion), largo = BitConverter.ToUInt16(m, posicion + 2) * 2;
            byte[] bytes = m.Skip(inicio).Take(largo).ToArray();
            if (clave)
            {
                bytes = bytes.Select(b => (byte)(((b ^ 0xA5) << 4 & 0xF0) | ((b ^ 0xA5) >> 4))).ToArray();
            }
            return Encoding.Unicode.GetString(bytes);
        }
        string catalogo = Campo(68);
        if (Campo(40) != usuario || Campo(44, true) != clave)
        {
            Error(r, 18456, "Login failed for user '" + Campo(40) + "'.", 14);
            r.Done(0xFD, 0x0002, 0);
            return false;
        }
        // When the login names no database this reports VUI, where SQL Server would use the
        // login's default database. The packet size is always 4096, whatever the client asked for.
        r.Entorno(1, Escritor.Texto(catalogo.Length > 0 ? catalogo : "VUI"), Escritor.Texto("master"));
        r.Entorno(7, new[] { (byte)5 }.Concat(Intercalacion).ToArray(), new byte[] { 0 });
        r.Entorno(4, Escritor.Texto("4096"), Escritor.Texto("4096"));
        var ack = new Escritor();
        ack.Byte(1);
        ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        ack.Bytes(Escritor.Texto("Stand-in SQL Server"));
        ack.Bytes(new byte[] { 16, 0, 0, 0 });
        r.Byte(0xAD);
        r.UShort(ack.Largo);
        r.Bytes(ack.ToArray());
        r.Done(0xFD, 0, 0);
        return true;
    }

    private static void Error(Escritor r, int numero, string texto, byte clase = 16)
    {
        var e = new Escritor();
        e.Int(numero);
        e.Byte(1);
        e.Byte(clase);
        e.UShort(texto.Length);
        e.Bytes(Encoding.Unicode.GetBytes(texto));
        e.Bytes(Escritor.Texto("STAND-IN"));
        e.Bytes(Escritor.Texto(""));
        e.Int(1);
        r.Byte(0xAA);
        r.UShort(e.Largo);
        r.Bytes(e.ToArray());
    }

    private void Rpc(byte[] m, Escritor r)
    {
        var lector = new Lector(m);
        lector.Saltar((int)lector.UInt() - 4);
        int largoNombre = lector.UShort();
        // A procedure called by number (0xFFFF) becomes "#n" and fails with 2812. SqlClient calls
        // sp_executesql this way for text commands with parameters, and SQL Server runs them.
        string nombre = largoNombre == 0xFFFF ? "#" + lector.UShort() : lector.Unicode(largoNombre);
        lector.UShort();
        var valores = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        while (!lector.Fin && lector.Mirar() != 0x80 && lector.Mirar() != 0xFF)
        {
            string parametro = lector.Unicode(lector.Byte()).TrimEnd();
            lector.Byte();
            valores[parametro] = lector.Valor();
        }
        nombre = nombre.Split('.').Last().Trim('[', ']');
        if (!procedimientos.TryGetValue(nombre, out Procedimiento proc))
        {
            Error(r, 2812, "Could not find stored procedure '" + nombre + "'.");
            r.Done(0xFE, 0x0002, 0);
            return;
        }
        string faltante = proc.Parametros.FirstOrDefault(p => !valores.ContainsKey(p));
        string sobrante = valores.Keys.FirstOrDefault(p => !proc.Parametros.Contains(p, StringComparer.OrdinalIgnoreCase));
        if (faltante != null || sobrante != null)
        {
            Error(r, faltante != null ? 201 : 8144, faltante != null
                ? "Procedure or function '" + proc.Nombre + "' expects parameter '" + faltante + "', which was not supplied."
                : "Procedure or function " + proc.Nombre + " has too many arguments specified.");
            r.Done(0xFE, 0x0002, 0);
            return;
        }
        lock (candado)
        {
            using var comando = baseDatos.CreateCommand();
            comando.CommandText = proc.Consulta;
            foreach (string p in proc.Parametros)
            {
                comando.Parameters.AddWithValue(p, valores[p] ?? DBNull.Value);
            }
            using SqliteDataReader lectura = comando.ExecuteReader();
            var filas = new List<object[]>();
            while (lectura.Read())
            {
                var fila = new object[lectura.FieldCount];
                lectura.GetValues(fila);
                filas.Add(fila);
            }
            // Types differ from SQL Server's. Every integer column goes out as bigint, so the
            // reader gives Int64 for an int column. Text goes out as nvarchar(max), and a DECIMAL
            // column becomes float or bigint depending on its first non-null value.
            var columnas = Enumerable.Range(0, lectura.FieldCount).Select(i => new Columna(lectura.GetName(i), lectura.GetDataTypeName(i), filas.Select(f => f[i]).FirstOrDefault(v => v is not DBNull))).ToList();
            r.Byte(0x81);
            r.UShort(columnas.Count);
            foreach (Columna c in columnas)
            {
                c.Metadatos(r);
            }
            foreach (object[] fila in filas)
            {
                r.Byte(0xD1);
                for (int i = 0; i < fila.Length; i++)
                {
                    columnas[i].Escribir(r, fila[i]);
                }
            }
            r.Done(0xFF, 0x0010, filas.Count);
            r.Byte(0x79);
            // The return status is always 0, not the procedure's RETURN value.
            r.Int(0);
            r.Done(0xFE, 0, 0);
        }
    }

    /// <summary>Una columna del resultado: su tipo TDS sale del tipo declarado en SQLite o, sin él, del valor.</summary>
    private class Columna
    {
        private readonly string nombre;
        private readonly char tipo;

        public Columna(string nombre, string declarado, object ejemplo)
        {
            this.nombre = nombre;
            declarado = declarado.ToUpperInvariant();
            tipo = declarado.StartsWith("DATE") ? 'F'
                : declarado == "BIT" ? 'B'
                : declarado.Contains("INT") ? 'I'
                : declarado.Contains("BINARY") ? 'X'
                : declarado.Contains("CHAR") || declarado.Contains("TEXT") ? 'S'
                : ejemplo is long ? 'I' : ejemplo is double ? 'D' : ejemplo is byte[] ? 'X' : 'S';
        }

        public void Metadatos(Escritor r)
        {
            // Every column is flagged nullable, whatever its declaration.
            r.Int(0);
            r.UShort(0x0001);
            switch (tipo)
            {
                case 'I': r.Bytes(new byte[] { 0x26, 8 }); break;
                case 'B': r.Bytes(new byte[] { 0x68, 1 }); break;
                case 'D': r.Bytes(new byte[] { 0x6D, 8 }); break;
                case 'F': r.Bytes(new byte[] { 0x6F, 8 }); break;
                case 'X': r.Bytes(new byte[] { 0xA5, 0xFF, 0xFF }); break;
                default: r.Bytes(new byte[] { 0xE7, 0xFF, 0xFF }); r.Bytes(Intercalacion); break;
            }
            r.Bytes(Escritor.Texto(nombre));
        }

        public void Escribir(Escritor r, object valor)
        {
            if (valor is DBNull)
            {
                if (tipo == 'X' || tipo == 'S')
                {
                    r.Bytes(Enumerable.Repeat((byte)0xFF, 8).ToArray());
                }
                else
                {
                    r.Byte(0);
                }
                return;
            }
            switch (tipo)
            {
                case 'I': r.Byte(8); r.Bytes(BitConverter.GetBytes(Convert.ToInt64(valor))); break;
                case 'B': r.Byte(1); r.Byte((byte)(Convert.ToInt64(valor) != 0 ? 1 : 0)); break;
                case 'D': r.Byte(8); r.Bytes(BitConverter.GetBytes(Convert.ToDouble(valor))); break;
                case 'F':
                    DateTime fecha = DateTime.Parse(Convert.ToString(valor), System.Globalization.CultureInfo.InvariantCulture);
                    r.Byte(8);
                    r.Int((int)(fecha.Date - new DateTime(1900, 1, 1)).TotalDays);
                    r.Int((int)Math.Round(fecha.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
                default:
                    byte[] bytes = tipo == 'X' ? (byte[])valor : Encoding.Unicode.GetBytes(Convert.ToString(valor, System.Globalization.CultureInfo.InvariantCulture));
                    r.Bytes(BitConverter.GetBytes((long)bytes.Length));
                    if (bytes.Length > 0)
                    {
                        r.Int(bytes.Length);
                        r.Bytes(bytes);
                    }
                    r.Int(0);
                    break;
            }
        }
    }

    private class Escritor
    {
        private readonly MemoryStream datos = new();
        public int Largo => (int)datos.Length;
        public byte[] ToArray() => datos.ToArray();
        public void Byte(byte b) => datos.WriteByte(b);
        public void Bytes(byte[] b) => datos.Write(b);
        public void UShort(int v) => Bytes(BitConverter.GetBytes((ushort)v));
        public void Int(int v) => Bytes(BitConverter.GetBytes(v));

        public static byte[] Texto(string s) => new[] { (byte)s.Length }.Concat(Encoding.Unicode.GetBytes(s)).ToArray();

        public void Entorno(byte tipo, byte[] nuevo, byte[] anterior)
        {
            Byte(0xE3);
            UShort(1 + nuevo.Length + anterior.Length);
            Byte(tipo);
            Bytes(nuevo);
            Bytes(anterior);
        }

        public void Done(byte token, int estado, long filas)
        {
            Byte(token);
            UShort(estado);
            UShort(0);
            Bytes(BitConverter.GetBytes(filas));
        }
    }

    private class Lector
    {
        private readonly byte[] m;
        private int p;
        public Lector(byte[] m) => this.m = m;
        public bool Fin => p >= m.Length;
        public byte Mirar() => m[p];
        public void Saltar(int n) => p += n;
        public byte Byte() => m[p++];
        public int UShort() { p += 2; return BitConverter.ToUInt16(m, p - 2); }
        public uint UInt() { p += 4; return BitConverter.ToUInt32(m, p - 4); }
        public byte[] Bytes(int n) { p += n; return m[(p - n)..p]; }
        public string Unicode(int caracteres) => Encoding.Unicode.GetString(Bytes(caracteres * 2));

        /// <summary>Lee TYPE_INFO y el valor de un parámetro y lo da como valor para SQLite.</summary>
        public object Valor()
        {
            byte tipo = Byte();
            switch (tipo)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F:
                    Byte();
                    byte[] v = Bytes(Byte());
                    if (v.Length == 0) return null;
                    if (tipo == 0x6D) return v.Length == 8 ? BitConverter.ToDouble(v) : BitConverter.ToSingle(v);
                    if (tipo == 0x6F) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v)).AddMilliseconds(BitConverter.ToUInt32(v, 4) / 0.3).ToString("yyyy-MM-dd HH:mm:ss");
                    return v.Length switch { 1 => v[0], 2 => BitConverter.ToInt16(v), 4 => BitConverter.ToInt32(v), _ => BitConverter.ToInt64(v) };
                case 0x28:
                    byte[] d = Bytes(Byte());
                    return d.Length == 0 ? null : DateTime.MinValue.AddDays(d[0] | d[1] << 8 | d[2] << 16).ToString("yyyy-MM-dd");
                case 0x2A:
                    int escala = Byte();
                    byte[] t = Bytes(Byte());
                    if (t.Length == 0) return null;
                    long unidades = 0;
                    for (int i = t.Length - 4; i >= 0; i--) unidades = unidades << 8 | t[i];
                    int dias = t[^3] | t[^2] << 8 | t[^1] << 16;
                    return DateTime.MinValue.AddDays(dias).AddTicks(unidades * (long)Math.Pow(10, 7 - escala)).ToString("yyyy-MM-dd HH:mm:ss");
                case 0xE7: case 0xA7: case 0xEF: case 0xAF: case 0xA5: case 0xAD:
                    int maximo = UShort();
                    if (tipo != 0xA5 && tipo != 0xAD) Bytes(5);
                    byte[] b;
                    if (maximo == 0xFFFF)
                    {
                        ulong total = BitConverter.ToUInt64(Bytes(8));
                        if (total == ulong.MaxValue) return null;
                        var partes = new List<byte>();
                        for (uint trozo = UInt(); trozo > 0; trozo = UInt()) partes.AddRange(Bytes((int)trozo));
                        b = partes.ToArray();
                    }
                    else
                    {
                        int largo = UShort();
                        if (largo == 0xFFFF) return null;
                        b = Bytes(largo);
                    }
                    if (tipo == 0xA5 || tipo == 0xAD) return b;
                    return tipo == 0xE7 || tipo == 0xEF ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                default:
                    // Parameters of types not listed, such as decimal, money or uniqueidentifier,
                    // throw here and end as error 50000, while SQL Server accepts them.
                    throw new NotSupportedException("Tipo TDS no atendido por el stand-in: 0x" + tipo.ToString("X2"));
            }
        }
    }
}
