// Stand-in for Microsoft SQL Server: the TDS encoding (packets, tokens, data types) that the stand-in speaks.
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>TDS data type of a result column or a parameter, with what its TYPE_INFO carries.</summary>
public sealed class TdsType
{
    public byte Code;          // TDS type token
    public int MaxLength;      // length from TYPE_INFO (bytes); 0xFFFF for PLP
    public byte Precision, Scale;
    public byte[] Collation;   // for character types
    public bool Unicode => Code == 0xE7 || Code == 0xEF || Code == 0x63;
    public bool Plp => (Code == 0xA7 || Code == 0xE7 || Code == 0xA5) && MaxLength == 0xFFFF;

    public static readonly byte[] ServerCollation = { 0x04, 0x08, 0x10, 0x00, 0x00 }; // Chinese_PRC_CI_AS, code page 936

    public static TdsType Int(int size) => new TdsType { Code = 0x26, MaxLength = size };
    public static TdsType Bit() => new TdsType { Code = 0x68, MaxLength = 1 };
    public static TdsType DateTime() => new TdsType { Code = 0x6F, MaxLength = 8 };
    public static TdsType Float() => new TdsType { Code = 0x6D, MaxLength = 8 };
    public static TdsType Decimal(byte scale) => new TdsType { Code = 0x6A, MaxLength = 17, Precision = 38, Scale = scale };
    public static TdsType NVarChar() => new TdsType { Code = 0xE7, MaxLength = 8000, Collation = ServerCollation };

    /// <summary>Maps a T-SQL type name (as declared in a CREATE TABLE) to the TDS type of its values.</summary>
    public static TdsType FromSqlName(string declared)
    {
        string t = (declared ?? "").ToLowerInvariant();
        int p = t.IndexOf('(');
        string name = (p >= 0 ? t[..p] : t).Trim();
        // Unlike SQL Server, real is reported as an 8-byte float, date and smalldatetime as
        // datetime, and money and smallmoney as decimal(38,4). Every decimal has precision 38
        // whatever was declared, and any type not listed, varchar included, becomes nvarchar with
        // an 8000-byte length.
        switch (name)
        {
            case "int": case "integer": return Int(4);
            case "smallint": return Int(2);
            case "tinyint": return Int(1);
            case "bigint": return Int(8);
            case "bit": return Bit();
            case "datetime": case "smalldatetime": case "date": return DateTime();
            case "float": case "real": return Float();
            case "money": case "smallmoney": return Decimal(4);
            case "decimal": case "numeric":
                byte scale = 0;
                if (p >= 0)
                {
                    string[] parts = t[(p + 1)..].TrimEnd(')', ' ').Split(',');
                    if (parts.Length > 1) scale = byte.Parse(parts[1].Trim());
                }
                return Decimal(scale);
            default: return NVarChar();
        }
    }

    public static Encoding EncodingOf(byte[] collation)
    {
        int lcid = collation == null ? 0 : collation[0] | collation[1] << 8 | (collation[2] & 0x0F) << 16;
        // SQL Server knows code pages for many more locales; here every LCID other than these four
        // groups, and a null collation, falls back to code page 1252.
        int codePage = lcid switch { 0x0804 or 0x1004 => 936, 0x0404 or 0x0C04 => 950, 0x0411 => 932, 0x0412 => 949, _ => 1252 };
        return Encoding.GetEncoding(codePage);
    }
}

/// <summary>Reads values out of a client message.</summary>
public sealed class TdsReader
{
    readonly byte[] buf;
    public int Pos;
    public TdsReader(byte[] data, int pos = 0) { buf = data; Pos = pos; }
    public bool AtEnd => Pos >= buf.Length;
    public byte Byte() => buf[Pos++];
    public ushort UShort() { ushort v = BitConverter.ToUInt16(buf, Pos); Pos += 2; return v; }
    public int Int() { int v = BitConverter.ToInt32(buf, Pos); Pos += 4; return v; }
    public long Long() { long v = BitConverter.ToInt64(buf, Pos); Pos += 8; return v; }
    public byte[] Bytes(int n) { byte[] b = new byte[n]; Array.Copy(buf, Pos, b, 0, n); Pos += n; return b; }
    public string Unicode(int chars) { string s = Encoding.Unicode.GetString(buf, Pos, chars * 2); Pos += chars * 2; return s; }
    public string BVarChar() => Unicode(Byte());
    public string UsVarChar() => Unicode(UShort());

    /// <summary>Skips ALL_HEADERS (the transaction descriptor and request count that precede a request).</summary>
    public void SkipAllHeaders()
    {
        int total = BitConverter.ToInt32(buf, Pos);
        Pos += total;
    }

    public TdsType TypeInfo()
    {
        TdsType t = new TdsType { Code = Byte() };
        switch (t.Code)
        {
            case 0x30: t.MaxLength = 1; break;   // INT1
            case 0x32: t.MaxLength = 1; break;   // BIT
            case 0x34: t.MaxLength = 2; break;   // INT2
            case 0x38: t.MaxLength = 4; break;   // INT4
            case 0x7F: t.MaxLength = 8; break;   // INT8
            case 0x3D: t.MaxLength = 8; break;   // DATETIME
            case 0x3E: t.MaxLength = 8; break;   // FLT8
            case 0x3B: t.MaxLength = 4; break;   // FLT4
            case 0x1F: t.MaxLength = 0; break;   // NULL
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E: case 0x24:
                t.MaxLength = Byte(); break;
            case 0x6A: case 0x6C:
                t.MaxLength = Byte(); t.Precision = Byte(); t.Scale = Byte(); break;
            case 0x28: break;                    // DATE
            case 0x29: case 0x2A: case 0x2B: t.Scale = Byte(); break;
            case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                t.MaxLength = UShort(); t.Collation = Bytes(5); break;
            case 0xA5: case 0xAD:
                t.MaxLength = UShort(); break;
            case 0x23: case 0x63:
                t.MaxLength = Int(); t.Collation = Bytes(5); break;
            case 0x22:
                t.MaxLength = Int(); break;
            // Types such as xml, sql_variant and UDTs, which SQL Server accepts as parameters,
            // make this reader throw.
            default: throw new NotSupportedException("data type 0x" + t.Code.ToString("X2"));
        }
        return t;
    }

    /// <summary>Reads one value of the given type, as the CLR value the engine works with.</summary>
    public object Value(TdsType t)
    {
        switch (t.Code)
        {
            case 0x1F: return DBNull.Value;
            case 0x30: return (long)Byte();
            case 0x32: return (long)Byte();
            case 0x34: return (long)(short)UShort();
            case 0x38: return (long)Int();
            case 0x7F: return Long();
            case 0x3D: return DateTimeValue();
            case 0x3E: { double d = BitConverter.ToDouble(buf, Pos); Pos += 8; return d; }
            case 0x3B: { float f = BitConverter.ToSingle(buf, Pos); Pos += 4; return (double)f; }
        }
        if (t.Plp) return PlpValue(t);
        switch (t.Code)
        {
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
                {
                    int len = UShort();
                    if (len == 0xFFFF) return DBNull.Value;
                    return Decode(t, Bytes(len));
                }
            case 0x23: case 0x63: case 0x22:
                {
                    int len = Int();
                    if (len == -1) return DBNull.Value;
                    return Decode(t, Bytes(len));
                }
        }
        int n = Byte();
        if (n == 0) return DBNull.Value;
        switch (t.Code)
        {
            case 0x26:
                return n switch { 1 => (long)Byte(), 2 => (long)(short)UShort(), 4 => (long)Int(), _ => Long() };
            case 0x68: return (long)Byte();
            case 0x6D:
                if (n == 4) { float f = BitConverter.ToSingle(buf, Pos); Pos += 4; return (double)f; }
                { double d = BitConverter.ToDouble(buf, Pos); Pos += 8; return d; }
            case 0x6F:
                if (n == 4) { int days = UShort(); int mins = UShort(); return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }
                return DateTimeValue();
            case 0x6A: case 0x6C:
                {
                    byte sign = Byte();
                    byte[] mag = Bytes(n - 1);
                    BigInteger bi = new BigInteger(mag.Concat(new byte[] { 0 }).ToArray());
                    decimal d = (decimal)bi / (decimal)Math.Pow(10, t.Scale);
                    return sign == 1 ? d : -d;
                }
            // SQL Server converts these values, but here date, time, datetime2, datetimeoffset,
            // uniqueidentifier and money parameters come back as their raw bytes.
            default:
                return Bytes(n);
        }
    }

    object Decode(TdsType t, byte[] data)
    {
        if (t.Code == 0xA5 || t.Code == 0xAD || t.Code == 0x22) return data;
        if (t.Unicode) return Encoding.Unicode.GetString(data);
        return TdsType.EncodingOf(t.Collation).GetString(data);
    }

    object PlpValue(TdsType t)
    {
        ulong total = (ulong)Long();
        if (total == ulong.MaxValue) return DBNull.Value;
        MemoryStream ms = new MemoryStream();
        while (true)
        {
            int chunk = Int();
            if (chunk == 0) break;
            ms.Write(buf, Pos, chunk);
            Pos += chunk;
        }
        return Decode(t, ms.ToArray());
    }

    DateTime DateTimeValue()
    {
        int days = Int();
        uint ticks = (uint)Int();
        return new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0));
    }
}

/// <summary>Builds the token stream of a server response.</summary>
public sealed class TdsWriter
{
    readonly MemoryStream ms = new MemoryStream();
    public void Byte(byte b) => ms.WriteByte(b);
    public void Bytes(byte[] b) => ms.Write(b, 0, b.Length);
    public void UShort(int v) => Bytes(BitConverter.GetBytes((ushort)v));
    public void Int(int v) => Bytes(BitConverter.GetBytes(v));
    public void Long(long v) => Bytes(BitConverter.GetBytes(v));
    public void BVarChar(string s) { s ??= ""; Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVarChar(string s) { s ??= ""; UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public byte[] ToArray() => ms.ToArray();
    public int Length => (int)ms.Length;

    /// <summary>Sends the response as packets of type 4 (tabular result).</summary>
    public static void Send(Stream s, byte[] data, int packetSize, byte type = 4)
    {
        int max = packetSize - 8, off = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(max, data.Length - off);
            byte[] pkt = new byte[n + 8];
            pkt[0] = type;
            pkt[1] = (byte)(off + n >= data.Length ? 1 : 0);
            pkt[2] = (byte)((n + 8) >> 8);
            pkt[3] = (byte)(n + 8);
            pkt[6] = id++;
            Array.Copy(data, off, pkt, 8, n);
            s.Write(pkt, 0, pkt.Length);
            off += n;
        } while (off < data.Length);
        s.Flush();
    }

    public void EnvChange(byte type, string newValue, string oldValue)
    {
        Byte(0xE3);
        UShort(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2);
        Byte(type); BVarChar(newValue); BVarChar(oldValue);
    }

    public void EnvChangeBytes(byte type, byte[] newValue, byte[] oldValue)
    {
        Byte(0xE3);
        UShort(1 + 1 + newValue.Length + 1 + oldValue.Length);
        Byte(type);
        Byte((byte)newValue.Length); Bytes(newValue);
        Byte((byte)oldValue.Length); Bytes(oldValue);
    }

    public void Done(byte token, int status, int curCmd, long count)
    {
        Byte(token); UShort(status); UShort(curCmd); Long(count);
    }

    public void Error(int number, byte state, byte cls, string message, string procName = "", int line = 1)
    {
        TdsWriter body = new TdsWriter();
        body.Int(number); body.Byte(state); body.Byte(cls);
        // The server name in every error is this fixed string rather than the name of an instance.
        body.UsVarChar(message); body.BVarChar("GENCODE-STANDIN"); body.BVarChar(procName); body.Int(line);
        byte[] b = body.ToArray();
        Byte(0xAA); UShort(b.Length); Bytes(b);
    }

    public void TypeInfo(TdsType t)
    {
        Byte(t.Code);
        switch (t.Code)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E: case 0x24: Byte((byte)t.MaxLength); break;
            case 0x6A: case 0x6C: Byte((byte)t.MaxLength); Byte(t.Precision); Byte(t.Scale); break;
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: UShort(t.MaxLength); Bytes(t.Collation ?? TdsType.ServerCollation); break;
            case 0xA5: case 0xAD: UShort(t.MaxLength); break;
            case 0x29: case 0x2A: case 0x2B: Byte(t.Scale); break;
        }
    }

    public void ColMetadata(IList<string> names, IList<TdsType> types)
    {
        Byte(0x81); UShort(names.Count);
        for (int i = 0; i < names.Count; i++)
        {
            // Every column is reported as nullable with user type 0, whatever the table declares,
            // where SQL Server reports each column's real nullability.
            Int(0); UShort(0x0001 | 0x0008); // nullable, updateable unknown
            TypeInfo(types[i]);
            BVarChar(names[i]);
        }
    }

    /// <summary>Writes one value in the form its TYPE_INFO announces.</summary>
    public void Value(TdsType t, object v)
    {
        bool isNull = v == null || v is DBNull;
        switch (t.Code)
        {
            case 0x26:
                if (isNull) { Byte(0); return; }
                long l = Convert.ToInt64(v);
                Byte((byte)t.MaxLength);
                switch (t.MaxLength)
                {
                    case 1: Byte((byte)l); break;
                    case 2: UShort((short)l); break;
                    case 4: Int((int)l); break;
                    default: Long(l); break;
                }
                return;
            case 0x68:
                if (isNull) { Byte(0); return; }
                Byte(1); Byte((byte)(ToBool(v) ? 1 : 0)); return;
            case 0x6D:
                if (isNull) { Byte(0); return; }
                if (t.MaxLength == 4) { Byte(4); Bytes(BitConverter.GetBytes((float)Convert.ToDouble(v))); }
                else { Byte(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); }
                return;
            case 0x6F:
                if (isNull) { Byte(0); return; }
                DateTime dt = ToDateTime(v);
                TimeSpan since = dt - new DateTime(1900, 1, 1);
                Byte(8); Int((int)Math.Floor(since.TotalDays));
                Int((int)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3));
                return;
            case 0x6A: case 0x6C:
                if (isNull) { Byte(0); return; }
                decimal d = Math.Round(Convert.ToDecimal(v, System.Globalization.CultureInfo.InvariantCulture), t.Scale);
                BigInteger mag = BigInteger.Abs(new BigInteger(d * (decimal)Math.Pow(10, t.Scale)));
                byte[] mb = mag.ToByteArray();
                int size = t.MaxLength - 1;
                byte[] fixedBytes = new byte[size];
                Array.Copy(mb, fixedBytes, Math.Min(mb.Length, size));
                Byte((byte)t.MaxLength); Byte((byte)(d >= 0 ? 1 : 0)); Bytes(fixedBytes);
                return;
        }
        // character and binary types
        byte[] data = null;
        if (!isNull)
        {
            if (v is byte[] raw && !(t.Code == 0xE7 || t.Code == 0xA7 || t.Code == 0xEF || t.Code == 0xAF)) data = raw;
            else
            {
                string s = ToText(v);
                data = t.Unicode ? Encoding.Unicode.GetBytes(s) : TdsType.EncodingOf(t.Collation).GetBytes(s);
            }
        }
        if (t.Plp)
        {
            if (isNull) { Long(-1); return; }
            Long(data.Length);
            if (data.Length > 0) { Int(data.Length); Bytes(data); }
            Int(0);
            return;
        }
        if (isNull) { UShort(0xFFFF); return; }
        UShort(data.Length); Bytes(data);
    }

    public static bool ToBool(object v) => v switch
    {
        bool b => b,
        string s => s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase),
        _ => Convert.ToInt64(v) != 0,
    };

    public static DateTime ToDateTime(object v) => v switch
    {
        DateTime d => d,
        string s => System.DateTime.Parse(s, System.Globalization.CultureInfo.InvariantCulture),
        _ => new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v)),
    };

    public static string ToText(object v) => v switch
    {
        DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff"),
        double f => f.ToString(System.Globalization.CultureInfo.InvariantCulture),
        decimal m => m.ToString(System.Globalization.CultureInfo.InvariantCulture),
        byte[] b => "0x" + Convert.ToHexString(b),
        _ => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture),
    };
}
