// Stand-in for SQL Server: the TDS token stream it writes and the RPC parameter values it reads.
using System.Buffers.Binary;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>Builds a TDS token stream (little-endian unless the protocol says otherwise).</summary>
internal sealed class TokenWriter
{
    public const byte DoneToken = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    /// <summary>
    /// Every nvarchar column is described with this one fixed collation, whereas SQL Server sends
    /// each column's own collation.
    /// </summary>
    private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    private readonly MemoryStream buffer = new();

    public byte[] ToArray() => buffer.ToArray();

    public void Bytes(ReadOnlySpan<byte> bytes) => buffer.Write(bytes);

    public void Byte(byte value) => buffer.WriteByte(value);

    public void UInt16(int value) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, (ushort)value); Bytes(b); }

    public void Int32(int value) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, value); Bytes(b); }

    public void Int64(long value) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, value); Bytes(b); }

    public void BVarChar(string text) { Byte((byte)text.Length); Bytes(Encoding.Unicode.GetBytes(text)); }

    public void UsVarChar(string text) { UInt16(text.Length); Bytes(Encoding.Unicode.GetBytes(text)); }

    public static byte[] BVarChar(string newValue, string oldValue)
    {
        var writer = new TokenWriter();
        writer.BVarChar(newValue);
        writer.BVarChar(oldValue);
        return writer.ToArray();
    }

    public void EnvChange(byte type, byte[] values)
    {
        Byte(0xE3);
        UInt16(values.Length + 1);
        Byte(type);
        Bytes(values);
    }

    public void LoginAck()
    {
        const string program = "SQL stand-in";
        Byte(0xAD);
        UInt16(1 + 4 + 1 + program.Length * 2 + 4);
        Byte(1);
        Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        BVarChar(program);
        Bytes(new byte[] { 16, 0, 0x03, 0xE8 });
    }

    public void Done(ushort status, ushort command, long rowCount, byte token = DoneToken)
    {
        Byte(token);
        UInt16(status);
        UInt16(command);
        Int64(rowCount);
    }

    public void ReturnStatus(int value)
    {
        Byte(0x79);
        Int32(value);
    }

    public void Error(int number, string message)
    {
        var body = new TokenWriter();
        body.Int32(number);
        // Every error gets state 1 and severity 16, whereas SQL Server reports each error's own
        // state and class.
        body.Byte(1);
        body.Byte(16);
        body.UsVarChar(message);
        // The server name is always this text, the procedure name is empty and the line number is
        // 1, whereas SQL Server names the actual server, procedure and line.
        body.BVarChar("sqlstandin");
        body.BVarChar("");
        body.Int32(1);
        Byte(0xAA);
        UInt16((int)body.buffer.Length);
        Bytes(body.ToArray());
    }

    public void ColumnMetadata(IReadOnlyList<Column> columns)
    {
        Byte(0x81);
        UInt16(columns.Count);
        foreach (Column column in columns)
        {
            Int32(0);
            UInt16(column.Flags);
            Byte(column.Type);
            switch (column.Type)
            {
                case Column.NVarChar:
                    UInt16(column.Length);
                    Bytes(Collation);
                    break;
                case Column.VarBinary:
                    UInt16(column.Length);
                    break;
                case Column.Decimal:
                    // Every decimal column is described with length 17 and precision 38 whatever
                    // its declaration, whereas SQL Server sends the declared precision and the
                    // length that matches it.
                    Byte(17);
                    Byte(38);
                    Byte(column.Scale);
                    break;
                case Column.Date:
                    break;
                default:
                    Byte((byte)column.Length);
                    break;
            }
            BVarChar(column.Name);
        }
    }

    public void Row(IReadOnlyList<Column> columns, object[] values)
    {
        Byte(0xD1);
        for (int i = 0; i < columns.Count; i++)
        {
            Value(columns[i], values[i]);
        }
    }

    private void Value(Column column, object value)
    {
        bool isNull = value is null or DBNull;
        switch (column.Type)
        {
            case Column.NVarChar:
            case Column.VarBinary:
                byte[] bytes = isNull ? null : column.Type == Column.NVarChar ? Encoding.Unicode.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)) : (byte[])value;
                if (column.Length != 0xFFFF)
                {
                    UInt16(bytes?.Length ?? 0xFFFF);
                    if (bytes != null) Bytes(bytes);
                }
                else if (bytes == null)
                {
                    Int64(-1);
                }
                else
                {
                    Int64(bytes.Length);
                    if (bytes.Length > 0) { Int32(bytes.Length); Bytes(bytes); }
                    Int32(0);
                }
                return;
            case Column.Date:
                if (isNull) { Byte(0); return; }
                Byte(3);
                Bytes(BitConverter.GetBytes((int)(((DateTime)value).Date - DateTime.MinValue).TotalDays).AsSpan(0, 3));
                return;
        }
        if (isNull)
        {
            Byte(0);
            return;
        }
        switch (column.Type)
        {
            case Column.Int:
                Byte((byte)column.Length);
                long number = Convert.ToInt64(value);
                Span<byte> b = stackalloc byte[8];
                BinaryPrimitives.WriteInt64LittleEndian(b, number);
                Bytes(b[..column.Length]);
                break;
            case Column.Bit:
                Byte(1);
                Byte(Convert.ToBoolean(value) ? (byte)1 : (byte)0);
                break;
            case Column.Float:
                Byte(8);
                Int64(BitConverter.DoubleToInt64Bits(Convert.ToDouble(value)));
                break;
            case Column.Guid:
                Byte(16);
                Bytes(((Guid)value).ToByteArray());
                break;
            case Column.DateTime:
                var dateTime = (DateTime)value;
                Byte(8);
                Int32((int)(dateTime.Date - new DateTime(1900, 1, 1)).TotalDays);
                Int32((int)Math.Round(dateTime.TimeOfDay.Ticks * 300m / TimeSpan.TicksPerSecond));
                break;
            case Column.Decimal:
                decimal d = Math.Round(Convert.ToDecimal(value), column.Scale);
                var magnitude = BigInteger.Abs(new BigInteger(d * (decimal)Math.Pow(10, column.Scale)));
                Byte(17);
                Byte(d < 0 ? (byte)0 : (byte)1);
                var digits = new byte[16];
                magnitude.TryWriteBytes(digits, out _, isUnsigned: true);
                Bytes(digits);
                break;
        }
    }
}

/// <summary>A result column: name, TDS type and its length, scale and flags.</summary>
internal sealed record Column(string Name, byte Type, int Length, byte Scale, ushort Flags)
{
    public const byte Guid = 0x24, Int = 0x26, Date = 0x28, Bit = 0x68, Decimal = 0x6A, Float = 0x6D, DateTime = 0x6F,
        VarBinary = 0xA5, NVarChar = 0xE7;
}

/// <summary>Reads the values of an RPC request: names, types and typed values as .NET objects.</summary>
internal sealed class TdsValueReader
{
    private readonly byte[] data;
    private int position;

    public TdsValueReader(byte[] data, int position)
    {
        this.data = data;
        this.position = position;
    }

    public bool End => position >= data.Length;

    public byte Byte() => data[position++];

    public ushort UInt16() { ushort v = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(position)); position += 2; return v; }

    private uint UInt32() { uint v = BinaryPrimitives.ReadUInt32LittleEndian(data.AsSpan(position)); position += 4; return v; }

    private ReadOnlySpan<byte> Take(int count) { var span = data.AsSpan(position, count); position += count; return span; }

    public string Unicode(int chars) => Encoding.Unicode.GetString(Take(chars * 2));

    public object TypedValue()
    {
        byte type = Byte();
        switch (type)
        {
            case 0x1F: return null;
            case 0x30: return (long)Byte();
            case 0x32: return Byte() != 0;
            case 0x34: return (long)BinaryPrimitives.ReadInt16LittleEndian(Take(2));
            case 0x38: return (long)BinaryPrimitives.ReadInt32LittleEndian(Take(4));
            case 0x7F: return BinaryPrimitives.ReadInt64LittleEndian(Take(8));
            case 0x3B: return (double)BinaryPrimitives.ReadSingleLittleEndian(Take(4));
            case 0x3E: return BinaryPrimitives.ReadDoubleLittleEndian(Take(8));
            case 0x3D: return DateTimeValue(Take(8));
            case 0x3C: return Money(Take(8));
            case 0x7A: return BinaryPrimitives.ReadInt32LittleEndian(Take(4)) / 10000m;
            case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F:
                Byte();
                return FixedValue(type);
            case 0x6A: case 0x6C:
                Byte();
                Byte();
                byte scale = Byte();
                int length = Byte();
                if (length == 0) return null;
                bool positive = Byte() == 1;
                decimal magnitude = (decimal)new BigInteger(Take(length - 1), isUnsigned: true) / (decimal)Math.Pow(10, scale);
                return positive ? magnitude : -magnitude;
            case 0x28:
                return Byte() == 0 ? null : DateTime.MinValue.AddDays(Day(Take(3)));
            case 0x29: case 0x2A: case 0x2B:
                byte timeScale = Byte();
                int total = Byte();
                if (total == 0) return null;
                int timeLength = timeScale <= 2 ? 3 : timeScale <= 4 ? 4 : 5;
                var timeBytes = new byte[8];
                Take(timeLength).CopyTo(timeBytes);
                var time = TimeSpan.FromTicks((long)(BitConverter.ToUInt64(timeBytes) * Math.Pow(10, 7 - timeScale)));
                if (type == 0x29) return time;
                DateTime dateTime = DateTime.MinValue.AddDays(Day(Take(3))).Add(time);
                if (type == 0x2A) return dateTime;
                short offset = BinaryPrimitives.ReadInt16LittleEndian(Take(2));
                return new DateTimeOffset(dateTime.AddMinutes(offset), TimeSpan.FromMinutes(offset));
            case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                ushort maxLength = UInt16();
                bool text = type is 0xA7 or 0xAF or 0xE7 or 0xEF;
                if (text) Take(5);
                byte[] bytes = maxLength == 0xFFFF ? Plp() : VarBytes();
                if (bytes == null) return null;
                if (!text) return bytes;
                // Varchar and text values are decoded as Latin-1 whatever collation the parameter
                // carries, whereas SQL Server decodes them by that collation.
                return type is 0xE7 or 0xEF ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes);
            case 0x22: case 0x23: case 0x63:
                UInt32();
                if (type != 0x22) Take(5);
                int longLength = (int)UInt32();
                if (longLength == -1) return null;
                byte[] longBytes = Take(longLength).ToArray();
                return type == 0x22 ? longBytes : type == 0x63 ? Encoding.Unicode.GetString(longBytes) : Encoding.Latin1.GetString(longBytes);
            case 0xF1:
                // XML parameters typed by a schema collection are refused here, which SQL Server
                // accepts.
                if (Byte() != 0) throw new NotSupportedException("XML schema collections");
                byte[] xml = Plp();
                return xml == null ? null : Encoding.Unicode.GetString(xml);
            default:
                // Types that are not listed, such as sql_variant or table-valued parameters, throw
                // here; SQL Server accepts both.
                throw new NotSupportedException($"Parameter type 0x{type:X2}");
        }
    }

    private object FixedValue(byte type)
    {
        int length = Byte();
        if (length == 0) return null;
        var bytes = Take(length);
        return type switch
        {
            0x24 => new Guid(bytes).ToString("D").ToUpperInvariant(),
            0x26 => length switch { 1 => (long)bytes[0], 2 => BinaryPrimitives.ReadInt16LittleEndian(bytes), 4 => BinaryPrimitives.ReadInt32LittleEndian(bytes), _ => BinaryPrimitives.ReadInt64LittleEndian(bytes) },
            0x68 => bytes[0] != 0,
            0x6D => length == 4 ? BinaryPrimitives.ReadSingleLittleEndian(bytes) : BinaryPrimitives.ReadDoubleLittleEndian(bytes),
            0x6E => length == 4 ? BinaryPrimitives.ReadInt32LittleEndian(bytes) / 10000m : Money(bytes),
            _ => length == 4
                ? new DateTime(1900, 1, 1).AddDays(BinaryPrimitives.ReadUInt16LittleEndian(bytes)).AddMinutes(BinaryPrimitives.ReadUInt16LittleEndian(bytes[2..]))
                : DateTimeValue(bytes),
        };
    }

    private static int Day(ReadOnlySpan<byte> b) => b[0] | b[1] << 8 | b[2] << 16;

    private static decimal Money(ReadOnlySpan<byte> b) =>
        ((long)BinaryPrimitives.ReadInt32LittleEndian(b) << 32 | BinaryPrimitives.ReadUInt32LittleEndian(b[4..])) / 10000m;

    private static DateTime DateTimeValue(ReadOnlySpan<byte> b) =>
        new DateTime(1900, 1, 1).AddDays(BinaryPrimitives.ReadInt32LittleEndian(b))
            .AddTicks((long)Math.Round(BinaryPrimitives.ReadUInt32LittleEndian(b[4..]) * (decimal)TimeSpan.TicksPerSecond / 300m));

    private byte[] VarBytes()
    {
        ushort length = UInt16();
        return length == 0xFFFF ? null : Take(length).ToArray();
    }

    private byte[] Plp()
    {
        ulong total = BinaryPrimitives.ReadUInt64LittleEndian(Take(8));
        if (total == ulong.MaxValue) return null;
        var result = new MemoryStream();
        for (uint chunk = UInt32(); chunk != 0; chunk = UInt32())
        {
            result.Write(Take((int)chunk));
        }
        return result.ToArray();
    }
}
