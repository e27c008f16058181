// A stand-in for SQL Server, used for running and testing here: this file speaks TDS 7.4 as the
// client's SqlClient does (no encryption), reads batches, RPCs and transaction requests, and
// writes the results.
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Text;

namespace SqlStandIn;

/// <summary>
/// Serves one TCP client over TDS. It rebuilds each message from its packets, then acts on the
/// message type: prelogin, login, SQL batch, RPC, attention or transaction request. Replies are
/// split into packets of the size agreed at login. Result items from Database are written as TDS
/// tokens by Col and W, and R decodes RPC parameters. A login must succeed before any batch, RPC or
/// transaction request, because those use the database that login opens.
/// </summary>
sealed class TdsSession
{
    // SQL_Latin1_General_CP1_CI_AS
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    readonly TcpClient client;
    readonly NetworkStream net;
    readonly string scriptsDir, dataDir;
    Database db;
    int packetSize = 4096;

    public TdsSession(TcpClient client, string scriptsDir, string dataDir)
    {
        this.client = client;
        net = client.GetStream();
        this.scriptsDir = scriptsDir;
        this.dataDir = dataDir;
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, msg) = ReadMessage();
                if (msg == null) break;
                switch (type)
                {
                    case 0x12: Send(PreLoginReply()); break;
                    case 0x10: if (!Login(msg)) return; break;
                    case 0x01: Send(Results(db.RunBatch(Encoding.Unicode.GetString(msg, Headers(msg), msg.Length - Headers(msg))))); break;
                    case 0x03:
                        List<Item> items;
                        try { items = Rpc(msg); }
                        catch (Exception e) { items = new() { new ErrorItem(8009, e.Message), new DoneItem(0xFE, 0x02, 0, 0) }; }
                        Send(Results(items));
                        break;
                    case 0x06: Send(Done(0xFD, 0x20, 0, 0)); break;   // attention: acknowledged
                    case 0x0E: Send(Transaction(msg)); break;
                    default: Send(Done(0xFD, 0, 0, 0)); break;
                }
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { db?.Dispose(); client.Close(); }
    }

    // ---- packets ----

    (byte, byte[]) ReadMessage()
    {
        var body = new MemoryStream();
        byte type = 0;
        var head = new byte[8];
        while (true)
        {
            if (!ReadFull(head)) return (0, null);
            type = head[0];
            int len = BinaryPrimitives.ReadUInt16BigEndian(head.AsSpan(2));
            var data = new byte[len - 8];
            if (!ReadFull(data)) return (0, null);
            body.Write(data);
            if ((head[1] & 0x01) != 0) return (type, body.ToArray());
        }
    }

    bool ReadFull(byte[] buf)
    {
        int got = 0;
        while (got < buf.Length)
        {
            int n = net.Read(buf, got, buf.Length - got);
            if (n <= 0) return false;
            got += n;
        }
        return true;
    }

    void Send(byte[] payload)
    {
        int max = packetSize - 8, off = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(max, payload.Length - off);
            var p = new byte[n + 8];
            p[0] = 0x04;
            p[1] = (byte)(off + n >= payload.Length ? 0x01 : 0x00);
            BinaryPrimitives.WriteUInt16BigEndian(p.AsSpan(2), (ushort)(n + 8));
            p[6] = id++;
            Array.Copy(payload, off, p, 8, n);
            net.Write(p);
            off += n;
        } while (off < payload.Length);
    }

    static int Headers(byte[] msg) => msg.Length >= 4 ? (int)BinaryPrimitives.ReadUInt32LittleEndian(msg) : 0;

    // ---- PRELOGIN and LOGIN7 ----

    static byte[] PreLoginReply()
    {
        // options: VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS
        var data = new byte[] { 16, 0, 0, 0, 0, 0, 0x02, 0x00, 0, 0, 0, 0, 0x00 };
        int[] lens = { 6, 1, 1, 4, 1 };
        var w = new MemoryStream();
        int off = lens.Length * 5 + 1, at = 0;
        for (int i = 0; i < lens.Length; i++)
        {
            w.WriteByte((byte)i);
            w.WriteByte((byte)((off + at) >> 8)); w.WriteByte((byte)(off + at));
            w.WriteByte((byte)(lens[i] >> 8)); w.WriteByte((byte)lens[i]);
            at += lens[i];
        }
        w.WriteByte(0xFF);
        w.Write(data);
        return w.ToArray();
    }

    bool Login(byte[] m)
    {
        // Only the packet size and database name are read from the login record, and the user name
        // and password are never checked. SQL Server, by contrast, rejects a login it cannot
        // authenticate.
        int size = (int)BinaryPrimitives.ReadUInt32LittleEndian(m.AsSpan(8));
        if (size >= 512 && size <= 32767) packetSize = size;
        int ib = BinaryPrimitives.ReadUInt16LittleEndian(m.AsSpan(68)), cch = BinaryPrimitives.ReadUInt16LittleEndian(m.AsSpan(70));
        string dbName = cch > 0 ? Encoding.Unicode.GetString(m, ib, cch * 2) : "";
        var w = new W();
        try
        {
            db = Database.Open(dbName, scriptsDir, dataDir);
        }
        catch (Exception e)
        {
            var err = e as SqlError ?? new SqlError(4060, e.Message);
            w.Error(err.Number, err.Message, 14);
            w.Raw(Done(0xFD, 0x02, 0, 0));
            Send(w.ToArray());
            return false;
        }
        // ENVCHANGE: database, collation, packet size
        EnvChange(w, 1, Encoding.Unicode.GetBytes(db.Name), Encoding.Unicode.GetBytes("master"), db.Name.Length, 6);
        w.B(0xE3); w.U16(1 + 1 + 5 + 1); w.B(7); w.B(5); w.Raw(Collation); w.B(0);
        // LOGINACK: interface SQL, TDS 7.4, program name, version 16.0
        string prog = "SQL stand-in";
        w.B(0xAD); w.U16(1 + 4 + 1 + prog.Length * 2 + 4); w.B(1);
        w.Raw(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        w.BVarChar(prog);
        w.Raw(new byte[] { 16, 0, 0x0F, 0xA0 });
        string ps = packetSize.ToString();
        EnvChange(w, 4, Encoding.Unicode.GetBytes(ps), Encoding.Unicode.GetBytes("4096"), ps.Length, 4);
        w.Raw(Done(0xFD, 0, 0, 0));
        Send(w.ToArray());
        return true;
    }

    static void EnvChange(W w, byte type, byte[] nv, byte[] ov, int nchars, int ochars)
    {
        w.B(0xE3); w.U16(1 + 1 + nv.Length + 1 + ov.Length); w.B(type);
        w.B((byte)nchars); w.Raw(nv); w.B((byte)ochars); w.Raw(ov);
    }

    // ---- transactions ----

    long tranId;

    /// <summary>A transaction manager request (SqlConnection.BeginTransaction, Commit, Rollback),
    /// run as BEGIN, COMMIT or ROLLBACK on this session's database.</summary>
    byte[] Transaction(byte[] m)
    {
        // Only the request type is read here. SQL Server also applies the isolation level and
        // transaction name carried by a begin request, and accepts further request types, which in
        // this stub give error 8009.
        int request = BinaryPrimitives.ReadUInt16LittleEndian(m.AsSpan(Headers(m)));
        var w = new W();
        try
        {
            if (request is not (5 or 7 or 8)) throw new SqlError(8009, $"Transaction request {request} is not supported here.");
            db.Exec(request == 5 ? "BEGIN" : request == 7 ? "COMMIT" : "ROLLBACK");
            // ENVCHANGE 8 (begun: the new descriptor), 9 (committed) or 10 (rolled back: the old one)
            var id = BitConverter.GetBytes(request == 5 ? ++tranId : tranId);
            w.B(0xE3); w.U16(11); w.B((byte)(request == 5 ? 8 : request == 7 ? 9 : 10));
            if (request == 5) { w.B(8); w.Raw(id); w.B(0); } else { w.B(0); w.B(8); w.Raw(id); }
            w.Raw(Done(0xFD, 0, 0, 0));
        }
        catch (Exception e)
        {
            w.Error(e is SqlError se ? se.Number : 3902, e.Message, 16);
            w.Raw(Done(0xFD, 0x02, 0, 0));
        }
        return w.ToArray();
    }

    // ---- RPC ----

    List<Item> Rpc(byte[] m)
    {
        var r = new R(m) { Pos = Headers(m) };
        var items = new List<Item>();
        while (r.Pos < m.Length)
        {
            int nameLen = r.U16();
            string proc = null;
            if (nameLen == 0xFFFF)
            {
                int id = r.U16();
                // Only one numbered system procedure is accepted here, whereas SQL Server accepts
                // several procedures by number.
                if (id != 10) throw new Exception($"RPC proc id {id} is not supported");
            }
            else proc = r.Str(nameLen);
            r.U16(); // option flags
            var args = new List<(string, object)>();
            while (r.Pos < m.Length && m[r.Pos] != 0xFF && m[r.Pos] != 0x80 && m[r.Pos] != 0xFE)
            {
                string name = r.Str(r.U8());
                // The status byte is skipped, so output parameters are never sent back. SQL Server
                // returns their values in RETURNVALUE tokens.
                r.U8(); // status
                args.Add((name.Length == 0 ? null : name, r.Value()));
            }
            if (r.Pos < m.Length) r.Pos++; // batch separator
            var result = db.RunRpc(proc, args);
            items.AddRange(result);
            if (result.Any(i => i is ErrorItem)) break;
        }
        return items;
    }

    // ---- results ----

    static byte[] Done(byte token, ushort status, ushort cmd, long count)
    {
        var w = new W();
        w.B(token); w.U16(status); w.U16(cmd); w.Raw(BitConverter.GetBytes(count));
        return w.ToArray();
    }

    static byte[] Results(List<Item> items)
    {
        var w = new W();
        if (!items.Any(i => i is DoneItem)) items.Add(new DoneItem(0xFD, 0, 0, 0));
        int last = items.FindLastIndex(i => i is DoneItem);
        bool error = items.Any(i => i is ErrorItem);
        for (int n = 0; n < items.Count; n++)
        {
            switch (items[n])
            {
                case RowsItem r: WriteRows(w, r.Rs); break;
                case ReturnItem ret: w.B(0x79); w.Raw(BitConverter.GetBytes(ret.Value)); break;
                case ErrorItem e: w.Error(e.Number, e.Message, 16); break;
                case DoneItem d:
                    ushort status = (ushort)(d.Status | (n < last ? 0x01 : 0) | (n == last && error ? 0x02 : 0));
                    w.Raw(Done(d.Token, status, d.Cmd, d.Count));
                    break;
            }
        }
        return w.ToArray();
    }

    static void WriteRows(W w, ResultSet rs)
    {
        var cols = rs.Types.Select(Col.Of).ToArray();
        w.B(0x81); w.U16(cols.Length);
        for (int c = 0; c < cols.Length; c++)
        {
            // Every column is marked nullable, whereas SQL Server reports each column's own
            // nullability.
            w.U32(0); w.U16(0x0001); // user type, flags: nullable
            cols[c].TypeInfo(w);
            w.BVarChar(rs.Names[c]);
        }
        foreach (var row in rs.Rows)
        {
            w.B(0xD1);
            for (int c = 0; c < cols.Length; c++) cols[c].Value(w, row[c]);
        }
    }
}

/// <summary>How one result column is sent: its TDS type and value encoding.</summary>
sealed class Col
{
    byte type, len, prec, scale;
    int max;

    public static Col Of(string declared)
    {
        string b = Functions.BaseType(declared);
        int[] args = declared.Contains('(')
            ? declared[(declared.IndexOf('(') + 1)..declared.IndexOf(')')].Split(',').Select(x => int.TryParse(x.Trim(), out int v) ? v : 8000).ToArray()
            : Array.Empty<int>();
        // SQL Server sends money, real, date, datetime2, smalldatetime, uniqueidentifier and
        // varchar(max) as their own types. In this stub they go as decimal, 8-byte float,
        // datetime, nvarchar and nvarchar(max), and varbinary(max) goes as varbinary limited to
        // 8000 bytes.
        return b switch
        {
            _ when declared.Contains("(max)") && b.Contains("char") => new Col { type = 0xE7, max = 0xFFFF },
            "int" => new Col { type = 0x26, len = 4 },
            "bigint" => new Col { type = 0x26, len = 8 },
            "smallint" => new Col { type = 0x26, len = 2 },
            "tinyint" => new Col { type = 0x26, len = 1 },
            "bit" => new Col { type = 0x68, len = 1 },
            "float" or "real" => new Col { type = 0x6D, len = 8 },
            "numeric" or "decimal" or "money" => new Col { type = 0x6A, len = 17, prec = (byte)(args.Length > 0 ? args[0] : 18), scale = (byte)(args.Length > 1 ? args[1] : b == "money" ? 4 : 0) },
            "datetime" or "date" or "smalldatetime" or "datetime2" => new Col { type = 0x6F, len = 8 },
            "varbinary" or "binary" => new Col { type = 0xA5, max = 8000 },
            "varchar" or "char" or "text" => new Col { type = 0xA7, max = Math.Min(args.Length > 0 ? args[0] : 8000, 8000) },
            _ => new Col { type = 0xE7, max = Math.Min((args.Length > 0 ? args[0] : 4000) * 2, 8000) },
        };
    }

    public void TypeInfo(W w)
    {
        w.B(type);
        switch (type)
        {
            case 0x6A: w.B(len); w.B(prec); w.B(scale); break;
            case 0xA5: w.U16(max); break;
            // Every character column carries the same fixed collation, where SQL Server sends each
            // column's own.
            case 0xA7 or 0xE7: w.U16(max); w.Raw(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }); break;
            default: w.B(len); break;
        }
    }

    public void Value(W w, object v)
    {
        var inv = System.Globalization.CultureInfo.InvariantCulture;
        if (type is 0xA5 or 0xA7 or 0xE7)
        {
            byte[] bytes = v == null ? null : v is byte[] b ? b
                : type == 0xA7 ? Encoding.Latin1.GetBytes(Text(v)) : Encoding.Unicode.GetBytes(Text(v));
            if (max == 0xFFFF) // nvarchar(max): total length, one chunk, terminator
            {
                if (bytes == null) { w.Raw(BitConverter.GetBytes(ulong.MaxValue)); return; }
                w.Raw(BitConverter.GetBytes((ulong)bytes.Length));
                if (bytes.Length > 0) { w.U32((uint)bytes.Length); w.Raw(bytes); }
                w.U32(0);
                return;
            }
            if (bytes == null) { w.U16(0xFFFF); return; }
            if (bytes.Length > 8000) bytes = bytes[..8000];
            w.U16(bytes.Length); w.Raw(bytes);
            return;
        }
        if (v == null) { w.B(0); return; }
        switch (type)
        {
            case 0x26:
                long n = Convert.ToInt64(v, inv);
                w.B(len);
                w.Raw(BitConverter.GetBytes(n).AsSpan(0, len).ToArray());
                break;
            case 0x68: w.B(1); w.B((byte)(Convert.ToDouble(v, inv) != 0 ? 1 : 0)); break;
            case 0x6D: w.B(8); w.Raw(BitConverter.GetBytes(Convert.ToDouble(v, inv))); break;
            case 0x6A:
                decimal d = Math.Round(Convert.ToDecimal(v, inv), scale, MidpointRounding.AwayFromZero);
                var mag = new System.Numerics.BigInteger(Math.Abs(d) * (decimal)Math.Pow(10, scale));
                var bytes = new byte[16];
                mag.TryWriteBytes(bytes, out _, isUnsigned: true);
                w.B(17); w.B((byte)(d < 0 ? 0 : 1)); w.Raw(bytes);
                break;
            case 0x6F:
                var t = Functions.Date(v);
                var start = new DateTime(1900, 1, 1);
                w.B(8);
                w.Raw(BitConverter.GetBytes((int)(t.Date - start).TotalDays));
                w.Raw(BitConverter.GetBytes((uint)Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3)));
                break;
        }
    }

    static string Text(object v) => v is double d ? d.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
}

/// <summary>Writes little-endian TDS values.</summary>
sealed class W
{
    readonly MemoryStream s = new();
    public void B(byte b) => s.WriteByte(b);
    public void U16(int v) { B((byte)v); B((byte)(v >> 8)); }
    public void U32(uint v) => s.Write(BitConverter.GetBytes(v));
    public void Raw(ReadOnlySpan<byte> b) => s.Write(b);
    public void BVarChar(string t) { B((byte)t.Length); Raw(Encoding.Unicode.GetBytes(t)); }
    public byte[] ToArray() => s.ToArray();

    public void Error(int number, string msg, byte cls)
    {
        var body = new W();
        body.Raw(BitConverter.GetBytes(number)); body.B(1); body.B(cls);
        body.U16(msg.Length); body.Raw(Encoding.Unicode.GetBytes(msg));
        // The server name, procedure name and line number are fixed here. SQL Server fills in its
        // own name and the procedure and line where the error arose.
        body.BVarChar("127.0.0.1"); body.BVarChar(""); body.Raw(BitConverter.GetBytes(1));
        var b = body.ToArray();
        B(0xAA); U16(b.Length); Raw(b);
    }
}

/// <summary>Reads an RPC request: parameter names, type infos and values.</summary>
sealed class R
{
    readonly byte[] m;
    public int Pos;
    public R(byte[] m) { this.m = m; }

    public byte U8() => m[Pos++];
    public int U16() { int v = BinaryPrimitives.ReadUInt16LittleEndian(m.AsSpan(Pos)); Pos += 2; return v; }
    byte[] Bytes(int n) { var b = m.AsSpan(Pos, n).ToArray(); Pos += n; return b; }
    public string Str(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));

    public object Value()
    {
        byte type = U8();
        int len;
        switch (type)
        {
            case 0x1F: return null;                                              // NULLTYPE
            case 0x30: return (long)U8();                                        // INT1
            case 0x32: return (long)U8();                                        // BIT
            case 0x34: return (long)BitConverter.ToInt16(Bytes(2));              // INT2
            case 0x38: return (long)BitConverter.ToInt32(Bytes(4));              // INT4
            case 0x7F: return BitConverter.ToInt64(Bytes(8));                    // INT8
            case 0x3E: return BitConverter.ToDouble(Bytes(8));                   // FLT8
            case 0x3B: return (double)BitConverter.ToSingle(Bytes(4));           // FLT4
            case 0x3D: return DateTimeOf(Bytes(8));                              // DATETIME
            case 0x26 or 0x68 or 0x6D or 0x6E or 0x6F or 0x24:                   // INTN BITN FLTN MONEYN DATETIMN GUID
                U8();
                len = U8();
                if (len == 0) return null;
                var b = Bytes(len);
                return type switch
                {
                    0x26 => len switch { 1 => (long)b[0], 2 => (long)BitConverter.ToInt16(b), 4 => (long)BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) },
                    0x68 => (long)(b[0] != 0 ? 1 : 0),
                    0x6D => len == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b),
                    0x6E => len == 4 ? BitConverter.ToInt32(b) / 10000m : (((long)BitConverter.ToInt32(b) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m,
                    0x6F => DateTimeOf(b),
                    _ => new Guid(b).ToString(),
                };
            case 0x6A or 0x6C:                                                   // DECIMALN NUMERICN
            {
                U8(); U8(); int scale = U8();
                len = U8();
                if (len == 0) return null;
                bool pos = U8() == 1;
                var mag = new System.Numerics.BigInteger(Bytes(len - 1), isUnsigned: true);
                decimal d = (decimal)mag / (decimal)Math.Pow(10, scale);
                return pos ? d : -d;
            }
            case 0x28:                                                           // DATEN
                len = U8();
                return len == 0 ? null : DateTime.MinValue.AddDays(Days3(Bytes(3)));
            case 0x29 or 0x2A or 0x2B:                                           // TIMEN DATETIME2N DATETIMEOFFSETN
            {
                int scale = U8();
                len = U8();
                if (len == 0) return null;
                var b2 = Bytes(len);
                int tlen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                ulong units = 0;
                for (int i = tlen - 1; i >= 0; i--) units = (units << 8) | b2[i];
                long ticks = (long)units * (long)Math.Pow(10, 7 - scale);
                if (type == 0x29) return new DateTime(1900, 1, 1).AddTicks(ticks);
                return DateTime.MinValue.AddDays(Days3(b2.AsSpan(tlen, 3).ToArray())).AddTicks(ticks);
            }
            case 0xA7 or 0xAF or 0xE7 or 0xEF or 0xA5 or 0xAD:                   // (N)VARCHAR (N)CHAR VARBINARY BINARY
            {
                int max = U16();
                if (type is not (0xA5 or 0xAD)) Pos += 5; // collation
                byte[] data;
                if (max == 0xFFFF)
                {
                    ulong total = BitConverter.ToUInt64(Bytes(8));
                    if (total == ulong.MaxValue) return null;
                    var ms = new MemoryStream();
                    int chunk;
                    while ((chunk = (int)BitConverter.ToUInt32(Bytes(4))) != 0) ms.Write(Bytes(chunk));
                    data = ms.ToArray();
                }
                else
                {
                    len = U16();
                    if (len == 0xFFFF) return null;
                    data = Bytes(len);
                }
                return type switch
                {
                    0xE7 or 0xEF => Encoding.Unicode.GetString(data),
                    0xA7 or 0xAF => Encoding.Latin1.GetString(data),
                    _ => data,
                };
            }
            default: throw new SqlError(8009, $"The parameter type 0x{type:X2} is not supported here.");
        }
    }

    static int Days3(byte[] b) => b[0] | (b[1] << 8) | (b[2] << 16);

    static DateTime DateTimeOf(byte[] b) =>
        new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
}
