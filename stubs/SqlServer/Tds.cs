// TDS 7.4 wire format for the SQL Server stand-in (see Program.cs): packets, the tokens the
// server sends, and the RPC parameter values the client sends. Only what SqlClient uses.
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

static class Tok_
{
    public const byte ColMetadata = 0x81, Row = 0xD1, Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF,
        EnvChange = 0xE3, LoginAck = 0xAD, Error = 0xAA, ReturnStatus = 0x79;
    public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
}

class PacketIO
{
    readonly Stream s;
    public int PacketSize = 4096;
    public byte LastStatus;
    public PacketIO(Stream s) { this.s = s; }

    /// Reads one whole message; returns its type or -1 at end of stream.
    public int Read(out byte[] data)
    {
        var ms = new MemoryStream();
        int type = -1;
        var hdr = new byte[8];
        while (true)
        {
            if (!ReadFull(hdr, 8)) { data = null; return -1; }
            if (type < 0) { type = hdr[0]; LastStatus = hdr[1]; }
            int len = (hdr[2] << 8) | hdr[3];
            var body = new byte[len - 8];
            if (!ReadFull(body, body.Length)) { data = null; return -1; }
            ms.Write(body);
            if ((hdr[1] & 0x01) != 0) break;
        }
        data = ms.ToArray();
        return type;
    }

    bool ReadFull(byte[] b, int n)
    {
        int o = 0;
        while (o < n) { int r = s.Read(b, o, n - o); if (r <= 0) return false; o += r; }
        return true;
    }

    public void Write(byte type, byte[] data)
    {
        int max = PacketSize - 8, o = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(max, data.Length - o);
            var pk = new byte[n + 8];
            pk[0] = type; pk[1] = (byte)(o + n >= data.Length ? 1 : 0);
            // Header bytes 4 and 5 stay zero, whereas SQL Server puts the session's process id
            // there.
            pk[2] = (byte)((n + 8) >> 8); pk[3] = (byte)(n + 8); pk[6] = id++;
            Buffer.BlockCopy(data, o, pk, 8, n);
            s.Write(pk, 0, pk.Length);
            o += n;
        } while (o < data.Length);
        s.Flush();
    }
}

/// Builds the tokens of one response.
class TokenWriter
{
    public readonly MemoryStream M = new();
    public readonly BinaryWriter W;
    public TokenWriter() { W = new BinaryWriter(M, Encoding.Unicode); }
    public byte[] ToArray() => M.ToArray();

    public void BVarChar(string s) { s ??= ""; W.Write((byte)s.Length); W.Write(Encoding.Unicode.GetBytes(s)); }
    public void USVarChar(string s) { s ??= ""; W.Write((ushort)s.Length); W.Write(Encoding.Unicode.GetBytes(s)); }

    void WithLength(byte token, Action<BinaryWriter> body)
    {
        var m = new MemoryStream(); var w = new BinaryWriter(m, Encoding.Unicode); body(w); w.Flush();
        W.Write(token); W.Write((ushort)m.Length); W.Write(m.ToArray());
    }

    public void EnvString(byte type, string nv, string ov) => WithLength(Tok_.EnvChange, w =>
    {
        w.Write(type);
        w.Write((byte)nv.Length); w.Write(Encoding.Unicode.GetBytes(nv));
        w.Write((byte)ov.Length); w.Write(Encoding.Unicode.GetBytes(ov));
    });

    public void EnvBytes(byte type, byte[] nv, byte[] ov) => WithLength(Tok_.EnvChange, w =>
    {
        w.Write(type);
        w.Write((byte)nv.Length); w.Write(nv);
        w.Write((byte)ov.Length); w.Write(ov);
    });

    public void LoginAck() => WithLength(Tok_.LoginAck, w =>
    {
        w.Write((byte)1);
        w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        var name = "Microsoft SQL Server";
        w.Write((byte)name.Length); w.Write(Encoding.Unicode.GetBytes(name));
        w.Write(new byte[] { 10, 50, 0x06, 0x40 }); // 10.50.1600
    });

    public void Done(byte token, ushort status, ushort curCmd, long count)
    {
        W.Write(token); W.Write(status); W.Write(curCmd); W.Write(count);
    }

    public void ReturnStatus(int v) { W.Write(Tok_.ReturnStatus); W.Write(v); }

    public void Error(int number, byte cls, string msg, string server) => WithLength(Tok_.Error, w =>
    {
        // The state is always 1, the procedure name is empty and the line number written below is
        // always 1. SQL Server reports the real state, procedure and line within the batch.
        w.Write(number); w.Write((byte)1); w.Write(cls);
        w.Write((ushort)msg.Length); w.Write(Encoding.Unicode.GetBytes(msg));
        w.Write((byte)server.Length); w.Write(Encoding.Unicode.GetBytes(server));
        w.Write((byte)0);
        w.Write(1);
    });
}

/// SQL Server column types the stand-in sends.
enum ColType { Int, BigInt, Bit, Float, Real, Decimal, DateTime, Date, Time, NVarChar, VarBinary }

class Column
{
    public string Name;
    public ColType Type;
    public byte Scale; // decimal
}

static class Values
{
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly DateTime Base1900 = new(1900, 1, 1);

    public static void WriteColMetadata(TokenWriter tw, List<Column> cols)
    {
        var w = tw.W;
        w.Write(Tok_.ColMetadata);
        w.Write((ushort)cols.Count);
        foreach (var c in cols)
        {
            w.Write(0); // user type
            w.Write((ushort)0x0009); // nullable, updateable unknown
            switch (c.Type)
            {
                case ColType.Int: w.Write((byte)0x26); w.Write((byte)4); break;
                case ColType.BigInt: w.Write((byte)0x26); w.Write((byte)8); break;
                case ColType.Bit: w.Write((byte)0x68); w.Write((byte)1); break;
                case ColType.Float: w.Write((byte)0x6D); w.Write((byte)8); break;
                case ColType.Real: w.Write((byte)0x6D); w.Write((byte)4); break;
                // Precision is always 38, whatever the source column declares.
                case ColType.Decimal: w.Write((byte)0x6A); w.Write((byte)17); w.Write((byte)38); w.Write(c.Scale); break;
                // Every timestamp column goes out as the 8-byte datetime type, so values lose
                // precision below 1/300 second even where SQL Server would send datetime2.
                case ColType.DateTime: w.Write((byte)0x6F); w.Write((byte)8); break;
                case ColType.Date: w.Write((byte)0x28); break;
                case ColType.Time: w.Write((byte)0x29); w.Write((byte)7); break;
                // Every string goes out as nvarchar(max), and every binary value below as
                // varbinary(max), not with the column's declared length as SQL Server sends it.
                case ColType.NVarChar: w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); break;
                case ColType.VarBinary: w.Write((byte)0xA5); w.Write((ushort)0xFFFF); break;
            }
            tw.BVarChar(c.Name);
        }
    }

    public static void WriteValue(BinaryWriter w, Column c, object v)
    {
        bool isNull = v == null || v is DBNull;
        switch (c.Type)
        {
            case ColType.Int:
                if (isNull) { w.Write((byte)0); break; }
                w.Write((byte)4); w.Write(Convert.ToInt32(v)); break;
            case ColType.BigInt:
                if (isNull) { w.Write((byte)0); break; }
                w.Write((byte)8); w.Write(Convert.ToInt64(v)); break;
            case ColType.Bit:
                if (isNull) { w.Write((byte)0); break; }
                w.Write((byte)1); w.Write((byte)(Convert.ToBoolean(v) ? 1 : 0)); break;
            case ColType.Float:
                if (isNull) { w.Write((byte)0); break; }
                w.Write((byte)8); w.Write(Convert.ToDouble(v)); break;
            case ColType.Real:
                if (isNull) { w.Write((byte)0); break; }
                w.Write((byte)4); w.Write(Convert.ToSingle(v)); break;
            case ColType.Decimal:
                {
                    if (isNull) { w.Write((byte)0); break; }
                    var d = Convert.ToDecimal(v);
                    var bits = decimal.GetBits(d);
                    int scale = (bits[3] >> 16) & 0xFF;
                    var mag = new BigInteger((uint)bits[0]) | (new BigInteger((uint)bits[1]) << 32) | (new BigInteger((uint)bits[2]) << 64);
                    mag *= BigInteger.Pow(10, c.Scale - scale);
                    var b = mag.ToByteArray(isUnsigned: true);
                    var mb = new byte[16]; Array.Copy(b, mb, Math.Min(16, b.Length));
                    w.Write((byte)17); w.Write((byte)(d < 0 ? 0 : 1)); w.Write(mb);
                    break;
                }
            case ColType.DateTime:
                {
                    if (isNull) { w.Write((byte)0); break; }
                    var dt = (DateTime)v;
                    int days = (int)Math.Floor((dt.Date - Base1900).TotalDays);
                    long t300 = (long)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond, MidpointRounding.AwayFromZero);
                    if (t300 >= 300L * 86400) { days++; t300 = 0; }
                    w.Write((byte)8); w.Write(days); w.Write((int)t300);
                    break;
                }
            case ColType.Date:
                {
                    if (isNull) { w.Write((byte)0); break; }
                    DateTime dt = v is DateOnly od ? od.ToDateTime(TimeOnly.MinValue) : (DateTime)v;
                    int days = (int)(dt.Date - DateTime.MinValue).TotalDays;
                    w.Write((byte)3); w.Write((byte)days); w.Write((byte)(days >> 8)); w.Write((byte)(days >> 16));
                    break;
                }
            case ColType.Time:
                {
                    if (isNull) { w.Write((byte)0); break; }
                    long ticks = v is TimeSpan ts ? ts.Ticks : v is TimeOnly to ? to.Ticks : 0;
                    w.Write((byte)5);
                    for (int i = 0; i < 5; i++) w.Write((byte)(ticks >> (8 * i)));
                    break;
                }
            case ColType.NVarChar:
                if (isNull) { w.Write(ulong.MaxValue); break; }
                Plp(w, Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)));
                break;
            case ColType.VarBinary:
                if (isNull) { w.Write(ulong.MaxValue); break; }
                Plp(w, (byte[])v);
                break;
        }
    }

    static void Plp(BinaryWriter w, byte[] b)
    {
        w.Write((ulong)b.Length);
        if (b.Length > 0) { w.Write(b.Length); w.Write(b); }
        w.Write(0);
    }

    // ---- values the client sends (RPC parameters) ----

    public class Param
    {
        public string Name;
        public object Value; // CLR value or DBNull
        public NpgsqlTypes.NpgsqlDbType PgType;
    }

    public static Param ReadParam(BinaryReader r)
    {
        var p = new Param();
        int nlen = r.ReadByte();
        p.Name = Encoding.Unicode.GetString(r.ReadBytes(nlen * 2));
        // The status flags are not read, so output parameters are treated as input and no value is
        // ever sent back. SQL Server returns them to the client.
        r.ReadByte(); // status flags
        byte type = r.ReadByte();
        object v;
        NpgsqlTypes.NpgsqlDbType pt;
        switch (type)
        {
            case 0x26: case 0x30: case 0x34: case 0x38: case 0x7F: // INTN and fixed ints
                {
                    int len = type switch { 0x30 => 1, 0x34 => 2, 0x38 => 4, 0x7F => 8, _ => -1 };
                    if (len < 0) { r.ReadByte(); len = r.ReadByte(); }
                    pt = len == 8 ? NpgsqlTypes.NpgsqlDbType.Bigint : NpgsqlTypes.NpgsqlDbType.Integer;
                    v = len switch { 0 => DBNull.Value, 1 => (int)r.ReadByte(), 2 => (int)r.ReadInt16(), 4 => r.ReadInt32(), _ => r.ReadInt64() };
                    break;
                }
            case 0x68: case 0x32:
                {
                    int len = 1; if (type == 0x68) { r.ReadByte(); len = r.ReadByte(); }
                    pt = NpgsqlTypes.NpgsqlDbType.Boolean;
                    v = len == 0 ? DBNull.Value : r.ReadByte() != 0;
                    break;
                }
            case 0x6D: case 0x3B: case 0x3E:
                {
                    int len = type == 0x3B ? 4 : 8; if (type == 0x6D) { r.ReadByte(); len = r.ReadByte(); }
                    pt = NpgsqlTypes.NpgsqlDbType.Double;
                    v = len == 0 ? DBNull.Value : len == 4 ? (double)r.ReadSingle() : r.ReadDouble();
                    break;
                }
            case 0x6A: case 0x6C:
                {
                    r.ReadByte(); r.ReadByte(); byte scale = r.ReadByte();
                    int len = r.ReadByte();
                    pt = NpgsqlTypes.NpgsqlDbType.Numeric;
                    if (len == 0) { v = DBNull.Value; break; }
                    bool pos = r.ReadByte() == 1;
                    var mag = new BigInteger(r.ReadBytes(len - 1), isUnsigned: true);
                    decimal d = (decimal)mag / (decimal)BigInteger.Pow(10, scale);
                    v = pos ? d : -d;
                    break;
                }
            case 0x6E: case 0x3C: case 0x7A:
                {
                    int len = type == 0x3C ? 8 : type == 0x7A ? 4 : -1; if (len < 0) { r.ReadByte(); len = r.ReadByte(); }
                    pt = NpgsqlTypes.NpgsqlDbType.Numeric;
                    if (len == 0) v = DBNull.Value;
                    else if (len == 4) v = r.ReadInt32() / 10000m;
                    else { long hi = r.ReadInt32(); long lo = r.ReadUInt32(); v = ((hi << 32) | lo) / 10000m; }
                    break;
                }
            case 0x6F: case 0x3D: case 0x3A:
                {
                    int len = type == 0x3D ? 8 : type == 0x3A ? 4 : -1; if (len < 0) { r.ReadByte(); len = r.ReadByte(); }
                    pt = NpgsqlTypes.NpgsqlDbType.Timestamp;
                    if (len == 0) v = DBNull.Value;
                    else if (len == 4) { int days = r.ReadUInt16(); int mins = r.ReadUInt16(); v = Base1900.AddDays(days).AddMinutes(mins); }
                    else
                    {
                        int days = r.ReadInt32(); long t300 = r.ReadUInt32();
                        long micros = (long)Math.Round(t300 * 10000.0 / 3.0, MidpointRounding.AwayFromZero);
                        v = Base1900.AddDays(days).AddTicks(micros * 10);
                    }
                    break;
                }
            case 0x28:
                {
                    int len = r.ReadByte();
                    pt = NpgsqlTypes.NpgsqlDbType.Date;
                    if (len == 0) { v = DBNull.Value; break; }
                    var b = r.ReadBytes(3);
                    v = DateTime.MinValue.AddDays(b[0] | (b[1] << 8) | (b[2] << 16));
                    break;
                }
            case 0x29: case 0x2A: case 0x2B:
                {
                    byte scale = r.ReadByte();
                    int len = r.ReadByte();
                    pt = type == 0x29 ? NpgsqlTypes.NpgsqlDbType.Time : type == 0x2A ? NpgsqlTypes.NpgsqlDbType.Timestamp : NpgsqlTypes.NpgsqlDbType.TimestampTz;
                    if (len == 0) { v = DBNull.Value; break; }
                    int tlen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    long units = 0; var tb = r.ReadBytes(tlen);
                    for (int i = 0; i < tlen; i++) units |= (long)tb[i] << (8 * i);
                    long ticks = units * (long)Math.Pow(10, 7 - scale);
                    if (type == 0x29) { v = new TimeSpan(ticks); break; }
                    var db = r.ReadBytes(3);
                    var dt = DateTime.MinValue.AddDays(db[0] | (db[1] << 8) | (db[2] << 16)).AddTicks(ticks);
                    if (type == 0x2B) { short off = r.ReadInt16(); v = new DateTimeOffset(dt, TimeSpan.Zero).ToOffset(TimeSpan.FromMinutes(off)); }
                    else v = dt;
                    break;
                }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                {
                    int max = r.ReadUInt16(); r.ReadBytes(5);
                    pt = NpgsqlTypes.NpgsqlDbType.Citext;
                    var b = max == 0xFFFF ? ReadPlp(r) : ReadShortLen(r);
                    // Non-Unicode strings are decoded as Latin-1, whatever the collation in the
                    // five skipped bytes says. SQL Server uses the collation's code page.
                    v = b == null ? DBNull.Value : (type == 0xE7 || type == 0xEF) ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                    break;
                }
            case 0xA5: case 0xAD:
                {
                    int max = r.ReadUInt16();
                    pt = NpgsqlTypes.NpgsqlDbType.Bytea;
                    var b = max == 0xFFFF ? ReadPlp(r) : ReadShortLen(r);
                    v = b == null ? DBNull.Value : b;
                    break;
                }
            case 0x63: case 0x23: case 0x22: // NTEXT, TEXT, IMAGE
                {
                    r.ReadInt32(); if (type != 0x22) r.ReadBytes(5);
                    int len = r.ReadInt32();
                    pt = type == 0x22 ? NpgsqlTypes.NpgsqlDbType.Bytea : NpgsqlTypes.NpgsqlDbType.Citext;
                    if (len == -1) { v = DBNull.Value; break; }
                    var b = r.ReadBytes(len);
                    v = type == 0x22 ? b : type == 0x63 ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                    break;
                }
            case 0x24:
                {
                    r.ReadByte(); int len = r.ReadByte();
                    pt = NpgsqlTypes.NpgsqlDbType.Uuid;
                    v = len == 0 ? DBNull.Value : new Guid(r.ReadBytes(16));
                    break;
                }
            default:
                // Any type not handled above is refused with error 8009, where SQL Server accepts
                // it.
                throw new TdsError(8009, $"The stand-in does not support parameter type 0x{type:X2}.");
        }
        p.Value = v; p.PgType = pt;
        return p;
    }

    static byte[] ReadShortLen(BinaryReader r)
    {
        int len = r.ReadUInt16();
        return len == 0xFFFF ? null : r.ReadBytes(len);
    }

    static byte[] ReadPlp(BinaryReader r)
    {
        ulong total = r.ReadUInt64();
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        while (true) { int n = r.ReadInt32(); if (n == 0) break; ms.Write(r.ReadBytes(n)); }
        return ms.ToArray();
    }
}
