// SQL Server stand-in: SQL Server's wire protocol (TDS 7.x) as far as System.Data.SqlClient uses it: packets, the
// PRELOGIN and LOGIN7 records, RPC parameters and the reply tokens, for the column types the project reads.
using System.Buffers.Binary;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>Reads a request's payload.</summary>
sealed class TdsReader
{
    public readonly byte[] B;
    public int Pos;

    public TdsReader(byte[] b) { B = b; }

    public bool More => Pos < B.Length;
    public byte U8() => B[Pos++];
    public ushort U16() { var v = BinaryPrimitives.ReadUInt16LittleEndian(B.AsSpan(Pos)); Pos += 2; return v; }
    public int I32() { var v = BinaryPrimitives.ReadInt32LittleEndian(B.AsSpan(Pos)); Pos += 4; return v; }
    public long I64() { var v = BinaryPrimitives.ReadInt64LittleEndian(B.AsSpan(Pos)); Pos += 8; return v; }
    public byte[] Bytes(int n) { var v = B.AsSpan(Pos, n).ToArray(); Pos += n; return v; }
    public string Ucs2(int chars) { var s = Encoding.Unicode.GetString(B, Pos, chars * 2); Pos += chars * 2; return s; }
    public string BVarChar() => Ucs2(U8());

    /// <summary>Skips ALL_HEADERS (transaction descriptor and the like) at the start of a request.</summary>
    public void SkipAllHeaders() { int start = Pos; Pos = start + I32(); }

    /// <summary>A PLP value (the (max) types): null, or its chunks joined.</summary>
    public byte[] Plp()
    {
        long total = I64();
        if (total == -1) return null;
        var m = new MemoryStream();
        for (int n; (n = I32()) != 0; Pos += n) m.Write(B, Pos, n);
        return m.ToArray();
    }

    /// <summary>A TYPE_INFO followed by its value, as an RPC parameter carries it; DBNull for NULL.</summary>
    public object TypedValue()
    {
        byte t = U8();
        switch (t)
        {
            case 0x1F: return DBNull.Value;
            case 0x30: return (short)U8();
            case 0x32: return U8() != 0;
            case 0x34: return (short)U16();
            case 0x38: return I32();
            case 0x7F: return I64();
            case 0x3B: return BitConverter.Int32BitsToSingle(I32());
            case 0x3E: return BitConverter.Int64BitsToDouble(I64());
            case 0x3D: return DateTimeValue(8);
            case 0x3A: return DateTimeValue(4);
            case 0x3C: return MoneyValue(8);
            case 0x7A: return MoneyValue(4);
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E: case 0x24:
                {
                    U8();
                    int n = U8();
                    if (n == 0) return DBNull.Value;
                    return t switch
                    {
                        0x26 => n switch { 1 => (short)U8(), 2 => (short)U16(), 4 => I32(), _ => I64() },
                        0x68 => U8() != 0,
                        0x6D => n == 4 ? BitConverter.Int32BitsToSingle(I32()) : BitConverter.Int64BitsToDouble(I64()),
                        0x6F => DateTimeValue(n),
                        0x6E => MoneyValue(n),
                        _ => new Guid(Bytes(16)),
                    };
                }
            case 0x6A: case 0x6C:
                {
                    U8(); U8();
                    int scale = U8(), n = U8();
                    if (n == 0) return DBNull.Value;
                    bool positive = U8() == 1;
                    var v = (decimal)new BigInteger(Bytes(n - 1), isUnsigned: true) / (decimal)BigInteger.Pow(10, scale);
                    return positive ? v : -v;
                }
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
                {
                    int max = U16();
                    bool text = t != 0xA5 && t != 0xAD, unicode = t == 0xE7 || t == 0xEF;
                    // Skips the five collation bytes without reading them, so a varchar or char
                    // value is always decoded as Latin-1 here, whatever its collation says, while
                    // SQL Server uses the code page of the collation that was sent.
                    if (text) Pos += 5;
                    byte[] b;
                    if (max == 0xFFFF) b = Plp();
                    else { int n = U16(); b = n == 0xFFFF ? null : Bytes(n); }
                    if (b == null) return DBNull.Value;
                    return !text ? b : unicode ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                }
            case 0x23: case 0x63: case 0x22:
                {
                    I32();
                    if (t != 0x22) Pos += 5;
                    int n = I32();
                    if (n == -1) return DBNull.Value;
                    var b = Bytes(n);
                    return t == 0x22 ? b : t == 0x63 ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                }
            default:
                throw new SqlError(8016, $"The incoming RPC parameter type 0x{t:X2} is not supported by this stand-in.");
        }
    }

    object DateTimeValue(int n)
    {
        if (n == 4) { int d = U16(), min = U16(); return Epoch.AddDays(d).AddMinutes(min); }
        int days = I32(), ticks = I32();
        return Epoch.AddDays(days).AddTicks((long)Math.Round(ticks * (10_000_000m / 300m)));
    }

    object MoneyValue(int n) => n == 4 ? I32() / 10000m : (((long)I32() << 32) | (uint)I32()) / 10000m;

    public static readonly DateTime Epoch = new DateTime(1900, 1, 1);
}

/// <summary>The column types the stand-in answers with.</summary>
enum ColType { Bit, Int1, Int2, Int4, Int8, Flt4, Flt8, DateTime, Decimal, Guid, Binary, NVarChar }

sealed record Column(string Name, ColType Type, int Scale);

/// <summary>Builds a reply's tokens, then sends them as packets.</summary>
sealed class TdsWriter
{
    readonly MemoryStream m = new();

    public int Length => (int)m.Length;
    public void U8(int v) => m.WriteByte((byte)v);
    public void U16(int v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, (ushort)v); m.Write(b); }
    public void I32(int v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, v); m.Write(b); }
    public void I64(long v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, v); m.Write(b); }
    public void Bytes(ReadOnlySpan<byte> b) => m.Write(b);
    public void Ucs2(string s) => Bytes(Encoding.Unicode.GetBytes(s));
    public void BVarChar(string s) { U8(s.Length); Ucs2(s); }
    public void UsVarChar(string s) { U16(s.Length); Ucs2(s); }
    public void BVarByte(byte[] b) { U8(b.Length); Bytes(b); }

    /// <summary>Starts a token with a two-byte length; End fills the length in.</summary>
    int Begin(int token) { U8(token); U16(0); return Length; }
    void End(int start) { int n = Length - start; var b = m.GetBuffer(); b[start - 2] = (byte)n; b[start - 1] = (byte)(n >> 8); }

    // Latin1_General_CI_AS: LCID 1033, case-insensitive, accent-sensitive.
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    public void EnvChange(int type, string newValue, string oldValue)
    {
        int s = Begin(0xE3); U8(type); BVarChar(newValue); BVarChar(oldValue); End(s);
    }

    public void EnvChange(int type, byte[] newValue, byte[] oldValue)
    {
        int s = Begin(0xE3); U8(type); BVarByte(newValue); BVarByte(oldValue); End(s);
    }

    public void LoginAck(uint tdsVersion)
    {
        int s = Begin(0xAD);
        U8(1);
        Span<byte> v = stackalloc byte[4];
        BinaryPrimitives.WriteUInt32BigEndian(v, tdsVersion);
        Bytes(v);
        // Always sends this program name and a fixed version, whatever the client asked for, where
        // SQL Server reports its own product name and version.
        BVarChar("Microsoft SQL Server");
        Bytes(new byte[] { 12, 0, 0x07, 0xD0 });
        End(s);
    }

    /// <summary>An ERROR (class 11 and above) or INFO token.</summary>
    public void Message(int number, int cls, string text, string procedure = "")
    {
        int s = Begin(cls > 10 ? 0xAA : 0xAB);
        I32(number); U8(1); U8(cls); UsVarChar(text); BVarChar("127.0.0.1"); BVarChar(procedure); I32(1);
        End(s);
    }

    public const int More = 0x01, Error = 0x02, Count = 0x10, Attention = 0x20;
    public const int Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;

    public void DoneToken(int token, int status, int curCmd, long rows)
    {
        U8(token); U16(status); U16(curCmd); I64(rows);
    }

    public void ReturnStatus(int value) { U8(0x79); I32(value); }

    public void ColMetadata(IReadOnlyList<Column> cols)
    {
        U8(0x81); U16(cols.Count);
        foreach (var c in cols)
        {
            // Every column goes out with user type 0 and only the nullable flag set, whatever the
            // source column is, where SQL Server reports each column's own user type and flags.
            I32(0); U16(0x0001);
            switch (c.Type)
            {
                case ColType.Bit: U8(0x68); U8(1); break;
                case ColType.Int1: U8(0x26); U8(1); break;
                case ColType.Int2: U8(0x26); U8(2); break;
                case ColType.Int4: U8(0x26); U8(4); break;
                case ColType.Int8: U8(0x26); U8(8); break;
                case ColType.Flt4: U8(0x6D); U8(4); break;
                case ColType.Flt8: U8(0x6D); U8(8); break;
                case ColType.DateTime: U8(0x6F); U8(8); break;
                // Decimal columns always claim precision 38 and a 17-byte value, where SQL Server
                // reports the declared precision of the column and the size that follows from it.
                case ColType.Decimal: U8(0x6A); U8(17); U8(38); U8(c.Scale); break;
                case ColType.Guid: U8(0x24); U8(16); break;
                // Binary and text columns are always described as varbinary(max) and
                // nvarchar(max), and text columns always with the fixed collation, where SQL
                // Server reports each column's declared type, length and collation.
                case ColType.Binary: U8(0xA5); U16(0xFFFF); break;
                default: U8(0xE7); U16(0xFFFF); Bytes(Collation); break;
            }
            BVarChar(c.Name.Length > 128 ? c.Name[..128] : c.Name);
        }
    }

    public void Row(IReadOnlyList<Column> cols, object[] values)
    {
        U8(0xD1);
        for (int i = 0; i < cols.Count; i++)
        {
            object v = values[i];
            var t = cols[i].Type;
            if (v == null || v is DBNull)
            {
                if (t == ColType.Binary || t == ColType.NVarChar) I64(-1); else U8(0);
                continue;
            }
            switch (t)
            {
                case ColType.Bit: U8(1); U8(Convert.ToBoolean(v) ? 1 : 0); break;
                case ColType.Int1: U8(1); U8(Convert.ToByte(v)); break;
                case ColType.Int2: U8(2); U16(Convert.ToInt16(v)); break;
                case ColType.Int4: U8(4); I32(Convert.ToInt32(v)); break;
                case ColType.Int8: U8(8); I64(Convert.ToInt64(v)); break;
                case ColType.Flt4: U8(4); I32(BitConverter.SingleToInt32Bits(Convert.ToSingle(v))); break;
                case ColType.Flt8: U8(8); I64(BitConverter.DoubleToInt64Bits(Convert.ToDouble(v))); break;
                case ColType.DateTime:
                    {
                        var d = (DateTime)v;
                        long ticks = (long)Math.Round(d.TimeOfDay.Ticks * 300m / 10_000_000m);
                        int days = (int)(d.Date - TdsReader.Epoch).TotalDays;
                        if (ticks >= 300L * 86400) { ticks -= 300L * 86400; days++; }
                        U8(8); I32(days); I32((int)ticks);
                        break;
                    }
                case ColType.Decimal:
                    {
                        var d = Math.Round((decimal)v, cols[i].Scale);
                        int[] bits = decimal.GetBits(d);
                        var n = (new BigInteger((uint)bits[2]) << 64 | new BigInteger((uint)bits[1]) << 32 | (uint)bits[0])
                            * BigInteger.Pow(10, cols[i].Scale - ((bits[3] >> 16) & 0xFF));
                        var b = new byte[16];
                        n.TryWriteBytes(b, out _, isUnsigned: true);
                        U8(17); U8(d < 0 ? 0 : 1); Bytes(b);
                        break;
                    }
                case ColType.Guid: U8(16); Bytes(((Guid)v).ToByteArray()); break;
                default:
                    {
                        byte[] b = v as byte[] ?? Encoding.Unicode.GetBytes(v as string ?? Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                        I64(b.Length);
                        if (b.Length > 0) { I32(b.Length); Bytes(b); }
                        I32(0);
                        break;
                    }
            }
        }
    }

    /// <summary>Sends what was written as messages of the given type, cut into packets of packetSize.</summary>
    public void Send(Stream s, int type, int packetSize, int spid)
    {
        var data = m.GetBuffer();
        int len = Length, pos = 0, id = 1, room = packetSize - 8;
        var packet = new byte[packetSize];
        do
        {
            int n = Math.Min(room, len - pos);
            packet[0] = (byte)type;
            packet[1] = (byte)(pos + n == len ? 1 : 0);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)(n + 8));
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(4), (ushort)spid);
            packet[6] = (byte)id++; packet[7] = 0;
            Array.Copy(data, pos, packet, 8, n);
            s.Write(packet, 0, n + 8);
            pos += n;
        } while (pos < len);
        s.Flush();
        m.SetLength(0);
    }
}

/// <summary>An error to report to the client with SQL Server's number and class.</summary>
sealed class SqlError : Exception
{
    public readonly int Number, Class;
    public SqlError(int number, string message, int cls = 16) : base(message) { Number = number; Class = cls; }
}
