// STAND-IN for Microsoft SQL Server, used only to run and test this project on a machine without
// it. It speaks the TDS protocol on 127.0.0.1 (PRELOGIN with encryption not supported, LOGIN7,
// SQL batches and sp_executesql RPC calls) and runs every statement on one SQLite file per
// database, translating the few T-SQL forms that the DAL sends. A database's tables come from
// <schema dir>/<database>.sql, run when its file is first created.
// Usage: TdsServer <port> <data dir> <schema dir>
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
string dataDir = Path.GetFullPath(args.Length > 1 ? args[1] : "tds-data");
string schemaDir = args.Length > 2 ? Path.GetFullPath(args[2]) : null;
Directory.CreateDirectory(dataDir);
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"TDS stand-in listening on 127.0.0.1:{port}, data in {dataDir}");
while (true)
{
    TcpClient client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => new TdsSession(client, dataDir, schemaDir).Run());
}

/// <summary>One client connection: reads TDS messages and answers them.</summary>
class TdsSession
{
    static readonly object SchemaLock = new object();
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    const int PacketSize = 4096;

    readonly TcpClient client;
    readonly NetworkStream stream;
    readonly string dataDir, schemaDir;
    SqliteConnection db;

    public TdsSession(TcpClient client, string dataDir, string schemaDir)
    {
        this.client = client;
        stream = client.GetStream();
        this.dataDir = dataDir;
        this.schemaDir = schemaDir;
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                (byte type, byte[] data) = ReadMessage();
                if (data == null) break;
                switch (type)
                {
                    case 0x12: SendPreLoginResponse(); break;
                    case 0x10: Login(data); break;
                    case 0x01: RunBatch(Encoding.Unicode.GetString(data, SkipHeaders(data), data.Length - SkipHeaders(data))); break;
                    case 0x03: RunRpc(data); break;
                    case 0x06: Send(0x04, Done(0xFD, 0x20, 0, 0)); break;
                    default: Send(0x04, Error("Unsupported request type " + type), Done(0xFD, 0x02, 0, 0)); break;
                }
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine("session: " + e); }
        finally
        {
            db?.Dispose();
            client.Dispose();
        }
    }

    // ---- packets ----

    (byte, byte[]) ReadMessage()
    {
        var message = new MemoryStream();
        byte type = 0;
        while (true)
        {
            byte[] header = ReadExactly(8);
            if (header == null) return (0, null);
            type = header[0];
            int length = (header[2] << 8) | header[3];
            message.Write(ReadExactly(length - 8));
            if ((header[1] & 0x01) != 0) return (type, message.ToArray());
        }
    }

    byte[] ReadExactly(int count)
    {
        byte[] buffer = new byte[count];
        int read = 0;
        while (read < count)
        {
            int n = stream.Read(buffer, read, count - read);
            if (n == 0) return null;
            read += n;
        }
        return buffer;
    }

    void Send(byte type, params byte[][] parts)
    {
        byte[] payload = parts.SelectMany(p => p).ToArray();
        int offset = 0;
        byte packetId = 1;
        do
        {
            int chunk = Math.Min(PacketSize - 8, payload.Length - offset);
            bool last = offset + chunk >= payload.Length;
            int length = chunk + 8;
            stream.Write(new byte[] { type, (byte)(last ? 1 : 0), (byte)(length >> 8), (byte)length, 0, 0, packetId++, 0 });
            stream.Write(payload, offset, chunk);
            offset += chunk;
        } while (offset < payload.Length);
        stream.Flush();
    }

    static int SkipHeaders(byte[] data) => data.Length >= 4 ? BitConverter.ToInt32(data, 0) : 0;

    // ---- login ----

    void SendPreLoginResponse()
    {
        // VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS, terminator.
        var w = new Writer();
        int dataOffset = 5 * 5 + 1;
        (byte token, byte[] value)[] options =
        {
            (0, new byte[] { 16, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }),
            (3, new byte[4]), (4, new byte[] { 0 }),
        };
        foreach (var (token, value) in options)
        {
            w.Byte(token).UShortBE(dataOffset).UShortBE(value.Length);
            dataOffset += value.Length;
        }
        w.Byte(0xFF);
        foreach (var (_, value) in options) w.Bytes(value);
        Send(0x04, w.ToArray());
    }

    void Login(byte[] data)
    {
        int offset = BitConverter.ToUInt16(data, 68), length = BitConverter.ToUInt16(data, 70);
        string database = length > 0 ? Encoding.Unicode.GetString(data, offset, length * 2) : "master";
        OpenDatabase(database);
        var w = new Writer();
        EnvChange(w, 1, database, "master");
        var collation = new Writer().Byte(0xE3).UShort(1 + 1 + Collation.Length + 1).Byte(7).Byte(Collation.Length).Bytes(Collation).Byte(0);
        w.Bytes(collation.ToArray());
        EnvChange(w, 4, PacketSize.ToString(), PacketSize.ToString());
        string program = "TDS stand-in";
        w.Byte(0xAD).UShort(1 + 4 + 1 + program.Length * 2 + 4).Byte(1).Bytes(new byte[] { 0x74, 0, 0, 4 })
            .BVarChar(program).Bytes(new byte[] { 16, 0, 0, 0 });
        Send(0x04, w.ToArray(), Done(0xFD, 0, 0, 0));
    }

    static void EnvChange(Writer w, byte type, string newValue, string oldValue)
    {
        w.Byte(0xE3).UShort(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2).Byte(type).BVarChar(newValue).BVarChar(oldValue);
    }

    void OpenDatabase(string name)
    {
        string file = Path.Combine(dataDir, Regex.Replace(name, @"[^\w\-]", "_") + ".db");
        lock (SchemaLock)
        {
            bool isNew = !File.Exists(file);
            db = new SqliteConnection("Data Source=" + file);
            db.Open();
            string script = schemaDir == null ? null : Path.Combine(schemaDir, name + ".sql");
            if (isNew && script != null && File.Exists(script))
            {
                using var command = db.CreateCommand();
                command.CommandText = Translate(File.ReadAllText(script));
                command.ExecuteNonQuery();
            }
        }
    }

    // ---- requests ----

    void RunBatch(string sql) => Execute(sql, new Dictionary<string, object>(), false);

    void RunRpc(byte[] data)
    {
        var r = new Reader(data, SkipHeaders(data));
        int nameLength = r.UShort();
        string procedure = nameLength == 0xFFFF ? (r.UShort() == 10 ? "sp_executesql" : "?") : r.UnicodeString(nameLength);
        r.UShort(); // option flags
        var parameters = new List<(string, object)>();
        while (r.Position < data.Length && data[r.Position] != 0x80 && data[r.Position] != 0xFF)
        {
            string name = r.UnicodeString(r.Byte());
            r.Byte(); // status flags
            parameters.Add((name, r.TypedValue()));
        }
        if (!procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || parameters.Count == 0)
        {
            Send(0x04, Error("Only sp_executesql is supported, not " + procedure), Done(0xFE, 0x02, 0, 0));
            return;
        }
        var values = new Dictionary<string, object>();
        foreach (var (name, value) in parameters.Skip(2)) values[name] = value;
        Execute((string)parameters[0].Item2, values, true);
    }

    void Execute(string sql, Dictionary<string, object> parameters, bool rpc)
    {
        var w = new Writer();
        try
        {
            using var command = db.CreateCommand();
            command.CommandText = Translate(sql);
            foreach (var (name, value) in parameters)
                command.Parameters.AddWithValue(name.StartsWith('@') ? name : "@" + name, value ?? DBNull.Value);
            using var reader = command.ExecuteReader();
            if (reader.FieldCount > 0)
            {
                var rows = new List<object[]>();
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
                WriteResult(w, reader, rows);
                w.Bytes(Done(rpc ? (byte)0xFF : (byte)0xFD, (ushort)(rpc ? 0x11 : 0x10), 0xC1, rows.Count));
            }
            else
            {
                while (reader.Read()) { }
                int count = Math.Max(reader.RecordsAffected, 0);
                bool isDml = Regex.IsMatch(sql, @"^\s*(insert|update|delete)\b", RegexOptions.IgnoreCase);
                w.Bytes(Done(rpc ? (byte)0xFF : (byte)0xFD, (ushort)((isDml ? 0x10 : 0) | (rpc ? 0x01 : 0)), 0, count));
            }
            if (rpc) w.Byte(0x79).Int(0).Bytes(Done(0xFE, 0, 0, 0));
            Send(0x04, w.ToArray());
        }
        catch (SqliteException e)
        {
            Send(0x04, Error(e.Message), Done(rpc ? (byte)0xFE : (byte)0xFD, 0x02, 0, 0));
        }
    }

    /// <summary>Rewrites the T-SQL forms that the DAL uses into SQLite.</summary>
    public static string Translate(string sql)
    {
        // select top N ... -> select ... limit N
        var top = Regex.Match(sql, @"^\s*select\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);
        if (top.Success)
            sql = "select " + sql.Substring(top.Length).TrimEnd().TrimEnd(';') + " limit " + top.Groups[1].Value;
        // CONVERT(varchar(10), col, 120) -> the date as yyyy-mm-dd
        sql = Regex.Replace(sql, @"convert\s*\(\s*n?varchar\s*\(\s*10\s*\)\s*,\s*([\w\.\[\]]+)\s*,\s*120\s*\)", "strftime('%Y-%m-%d', $1)", RegexOptions.IgnoreCase);
        // schema scripts: identity columns and getdate() defaults
        sql = Regex.Replace(sql, @"\bint\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)\s+primary\s+key", "integer primary key autoincrement", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"default\s+getdate\s*\(\s*\)", "default (datetime('now','localtime'))", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"^\s*go\s*$", ";", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        return sql;
    }

    static void WriteResult(Writer w, SqliteDataReader reader, List<object[]> rows)
    {
        int columns = reader.FieldCount;
        var kinds = new char[columns]; // i = int, b = bigint, f = float, s = string
        for (int c = 0; c < columns; c++)
        {
            var values = rows.Select(r => r[c]).Where(v => v is not DBNull).ToList();
            if (values.Count == 0)
                kinds[c] = reader.GetDataTypeName(c).Contains("INT", StringComparison.OrdinalIgnoreCase) ? 'i' : 's';
            else if (values.All(v => v is long l && l >= int.MinValue && l <= int.MaxValue)) kinds[c] = 'i';
            else if (values.All(v => v is long)) kinds[c] = 'b';
            else if (values.All(v => v is long || v is double)) kinds[c] = 'f';
            else kinds[c] = 's';
        }
        w.Byte(0x81).UShort(columns);
        for (int c = 0; c < columns; c++)
        {
            w.Int(0).UShort(0x0001);
            switch (kinds[c])
            {
                case 'i': w.Byte(0x26).Byte(4); break;
                case 'b': w.Byte(0x26).Byte(8); break;
                case 'f': w.Byte(0x6D).Byte(8); break;
                default: w.Byte(0xE7).UShort(0xFFFF).Bytes(Collation); break;
            }
            w.BVarChar(reader.GetName(c));
        }
        foreach (object[] row in rows)
        {
            w.Byte(0xD1);
            for (int c = 0; c < columns; c++)
            {
                object v = row[c];
                if (kinds[c] == 's')
                {
                    if (v is DBNull) { w.Bytes(BitConverter.GetBytes(ulong.MaxValue)); continue; }
                    byte[] text = Encoding.Unicode.GetBytes(v is byte[] bytes ? Convert.ToBase64String(bytes) : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                    w.Bytes(BitConverter.GetBytes((ulong)text.Length));
                    if (text.Length > 0) w.Int(text.Length).Bytes(text);
                    w.Int(0);
                }
                else if (v is DBNull) w.Byte(0);
                else if (kinds[c] == 'i') w.Byte(4).Int((int)(long)v);
                else if (kinds[c] == 'b') w.Byte(8).Bytes(BitConverter.GetBytes((long)v));
                else w.Byte(8).Bytes(BitConverter.GetBytes(Convert.ToDouble(v)));
            }
        }
    }

    static byte[] Done(byte token, ushort status, ushort command, long count) =>
        new Writer().Byte(token).UShort(status).UShort(command).Bytes(BitConverter.GetBytes(count)).ToArray();

    static byte[] Error(string message)
    {
        var body = new Writer().Int(50000).Byte(1).Byte(16).UShort(message.Length).Bytes(Encoding.Unicode.GetBytes(message))
            .BVarChar("stand-in").BVarChar("").Int(1).ToArray();
        return new Writer().Byte(0xAA).UShort(body.Length).Bytes(body).ToArray();
    }
}

/// <summary>Little-endian writer for TDS tokens.</summary>
class Writer
{
    readonly MemoryStream ms = new MemoryStream();
    public Writer Byte(int b) { ms.WriteByte((byte)b); return this; }
    public Writer Bytes(byte[] b) { ms.Write(b); return this; }
    public Writer UShort(int v) => Bytes(BitConverter.GetBytes((ushort)v));
    public Writer UShortBE(int v) => Byte(v >> 8).Byte(v);
    public Writer Int(int v) => Bytes(BitConverter.GetBytes(v));
    public Writer BVarChar(string s) => Byte(s.Length).Bytes(Encoding.Unicode.GetBytes(s));
    public byte[] ToArray() => ms.ToArray();
}

/// <summary>Reads RPC parameters: their TYPE_INFO and value.</summary>
class Reader
{
    readonly byte[] data;
    public int Position;
    public Reader(byte[] data, int position) { this.data = data; Position = position; }

    public byte Byte() => data[Position++];
    public int UShort() { int v = BitConverter.ToUInt16(data, Position); Position += 2; return v; }
    public int Int() { int v = BitConverter.ToInt32(data, Position); Position += 4; return v; }
    public byte[] Take(int n) { byte[] b = data.Skip(Position).Take(n).ToArray(); Position += n; return b; }
    public string UnicodeString(int chars) => Encoding.Unicode.GetString(Take(chars * 2));

    public object TypedValue()
    {
        byte type = Byte();
        switch (type)
        {
            case 0x30: return (long)Byte();
            case 0x32: return (long)Byte();
            case 0x34: return (long)BitConverter.ToInt16(Take(2));
            case 0x38: return (long)Int();
            case 0x7F: return BitConverter.ToInt64(Take(8));
            case 0x3E: return BitConverter.ToDouble(Take(8));
            case 0x3B: return (double)BitConverter.ToSingle(Take(4));
            case 0x3D: return DateTimeValue(Take(8));
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24: case 0x6E:
            {
                Byte(); // max length
                int length = Byte();
                if (length == 0) return null;
                byte[] b = Take(length);
                return type switch
                {
                    0x26 or 0x68 => length switch { 1 => (long)b[0], 2 => (long)BitConverter.ToInt16(b), 4 => (long)BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) },
                    0x6D => length == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b),
                    0x6F => DateTimeValue(b),
                    0x24 => new Guid(b).ToString(),
                    _ => (length == 4 ? BitConverter.ToInt32(b) : ((long)BitConverter.ToInt32(b) << 32 | BitConverter.ToUInt32(b, 4))) / 10000.0,
                };
            }
            case 0x6A: case 0x6C:
            {
                Byte(); Byte(); int scale = Byte();
                int length = Byte();
                if (length == 0) return null;
                bool positive = Byte() == 1;
                byte[] b = Take(length - 1);
                decimal value = (decimal)new System.Numerics.BigInteger(b.Concat(new byte[] { 0 }).ToArray());
                for (int i = 0; i < scale; i++) value /= 10;
                return (double)(positive ? value : -value);
            }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
            {
                int max = UShort();
                bool text = type is 0xE7 or 0xEF or 0xA7 or 0xAF;
                if (text) Take(5);
                byte[] b;
                if (max == 0xFFFF)
                {
                    ulong total = BitConverter.ToUInt64(Take(8));
                    if (total == ulong.MaxValue) return null;
                    var ms = new MemoryStream();
                    for (int chunk = Int(); chunk != 0; chunk = Int()) ms.Write(Take(chunk));
                    b = ms.ToArray();
                }
                else
                {
                    int length = UShort();
                    if (length == 0xFFFF) return null;
                    b = Take(length);
                }
                if (!text) return b;
                return type is 0xE7 or 0xEF ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
            }
            default:
                throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
        }
    }

    static string DateTimeValue(byte[] b)
    {
        var value = new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(BitConverter.ToUInt32(b, 4) * 10 / 3.0);
        return value.ToString("yyyy-MM-dd HH:mm:ss");
    }
}
