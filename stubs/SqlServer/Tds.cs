// Stands in for Microsoft SQL Server: TDS token writing (COLMETADATA, ROW, DONE, ERROR, ENVCHANGE)
// and reading of RPC parameter values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    enum Kind { Int, BigInt, SmallInt, TinyInt, Bit, DateTime, Decimal, Float, Real, NVarChar, Guid, VarBinary }

    class Column
    {
        public string Name;
        public Kind Kind;
        public byte Precision = 38, Scale = 0;
    }

    class StatementResult
    {
        public List<Column> Columns;
        public List<object[]> Rows;
        public long RowCount = -1;
    }

    class TokenWriter
    {
        readonly MemoryStream _ms = new MemoryStream();
        public byte[] ToArray() { return _ms.ToArray(); }
        public void Byte(byte b) { _ms.WriteByte(b); }
        public void Bytes(byte[] b) { _ms.Write(b, 0, b.Length); }
        public void UShort(int v) { Byte((byte)v); Byte((byte)(v >> 8)); }
        public void Int(int v) { Bytes(BitConverter.GetBytes(v)); }
        public void Long(long v) { Bytes(BitConverter.GetBytes(v)); }
        public void BVarChar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            Byte(0xE3); UShort(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2);
            Byte(type); BVarChar(newValue); BVarChar(oldValue);
        }

        public void TranEnv(byte type, long id)
        {
            bool begin = type == 8;
            Byte(0xE3); UShort(1 + 1 + (begin ? 8 : 0) + 1 + (begin ? 0 : 8));
            Byte(type);
            if (begin) { Byte(8); Long(id); Byte(0); }
            else { Byte(0); Byte(8); Long(id); }
        }

        public void Done(byte token, ushort status, long count, bool select = false)
        {
            Byte(token); UShort(status); UShort(select ? 0xC1 : 0xC5); Long(count);
        }

        public void Error(int number, string message, byte severity)
        {
            if (message.Length > 2000) message = message.Substring(0, 2000);
            string server = "127.0.0.1";
            Byte(0xAA); UShort(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4);
            Int(number); Byte(1); Byte(severity); UsVarChar(message); BVarChar(server); Byte(0); Int(1);
        }

        public void ColMetadata(List<Column> cols)
        {
            Byte(0x81); UShort(cols.Count);
            foreach (Column c in cols)
            {
                // Every column goes out with user type 0 and the same flags, so each is described
                // as nullable whatever the table declares. SQL Server sends each column's own
                // nullability.
                Int(0); UShort(0x0009);
                switch (c.Kind)
                {
                    case Kind.Int: Byte(0x26); Byte(4); break;
                    case Kind.BigInt: Byte(0x26); Byte(8); break;
                    case Kind.SmallInt: Byte(0x26); Byte(2); break;
                    case Kind.TinyInt: Byte(0x26); Byte(1); break;
                    case Kind.Bit: Byte(0x68); Byte(1); break;
                    case Kind.DateTime: Byte(0x6F); Byte(8); break;
                    case Kind.Decimal: Byte(0x6A); Byte(17); Byte(c.Precision); Byte(c.Scale); break;
                    case Kind.Float: Byte(0x6D); Byte(8); break;
                    case Kind.Real: Byte(0x6D); Byte(4); break;
                    // Text columns are always declared as nvarchar(max) and sent as PLP chunks.
                    // Binary columns are likewise always declared as varbinary(max). SQL Server
                    // declares each column with its own maximum length.
                    case Kind.NVarChar: Byte(0xE7); UShort(0xFFFF); Bytes(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }); break;
                    case Kind.Guid: Byte(0x24); Byte(16); break;
                    case Kind.VarBinary: Byte(0xA5); UShort(0xFFFF); break;
                }
                BVarChar(c.Name ?? "");
            }
        }

        void Plp(byte[] data)
        {
            if (data == null) { Long(-1); return; }
            Long(data.Length);
            if (data.Length > 0) { Int(data.Length); Bytes(data); }
            Int(0);
        }

        public void Row(List<Column> cols, object[] row)
        {
            Byte(0xD1);
            for (int i = 0; i < cols.Count; i++)
            {
                object v = row[i];
                bool isNull = v == null || v is DBNull;
                switch (cols[i].Kind)
                {
                    case Kind.NVarChar: Plp(isNull ? null : Encoding.Unicode.GetBytes((string)v)); continue;
                    case Kind.VarBinary: Plp(isNull ? null : (byte[])v); continue;
                }
                if (isNull) { Byte(0); continue; }
                switch (cols[i].Kind)
                {
                    case Kind.Int: Byte(4); Int((int)v); break;
                    case Kind.BigInt: Byte(8); Long((long)v); break;
                    case Kind.SmallInt: Byte(2); UShort((short)v); break;
                    case Kind.TinyInt: Byte(1); Byte((byte)v); break;
                    case Kind.Bit: Byte(1); Byte((byte)((bool)v ? 1 : 0)); break;
                    case Kind.Float: Byte(8); Bytes(BitConverter.GetBytes((double)v)); break;
                    case Kind.Real: Byte(4); Bytes(BitConverter.GetBytes((float)v)); break;
                    case Kind.Guid: Byte(16); Bytes(((Guid)v).ToByteArray()); break;
                    case Kind.DateTime:
                        {
                            DateTime d = (DateTime)v;
                            int days = (int)(d.Date - new DateTime(1900, 1, 1)).TotalDays;
                            uint ticks = (uint)Math.Round(d.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0));
                            if (ticks >= 25920000) ticks = 25919999;
                            Byte(8); Int(days); Bytes(BitConverter.GetBytes(ticks));
                            break;
                        }
                    case Kind.Decimal:
                        {
                            decimal m = Math.Round((decimal)v, cols[i].Scale);
                            for (int s = 0; s < cols[i].Scale; s++) m *= 10;
                            m = decimal.Truncate(m);
                            int[] bits = decimal.GetBits(m);
                            Byte(17); Byte((byte)(m < 0 ? 0 : 1));
                            Int(bits[0]); Int(bits[1]); Int(bits[2]); Int(0);
                            break;
                        }
                }
            }
        }
    }

    class TdsReader
    {
        readonly byte[] _b;
        public int Pos;
        public TdsReader(byte[] b, int pos) { _b = b; Pos = pos; }
        public byte Byte() { return _b[Pos++]; }
        public int UShort() { int v = BitConverter.ToUInt16(_b, Pos); Pos += 2; return v; }
        public int Int() { int v = BitConverter.ToInt32(_b, Pos); Pos += 4; return v; }
        public long Long() { long v = BitConverter.ToInt64(_b, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var r = new byte[n]; Buffer.BlockCopy(_b, Pos, r, 0, n); Pos += n; return r; }
        public string Chars(int n) { string s = Encoding.Unicode.GetString(_b, Pos, n * 2); Pos += n * 2; return s; }

        byte[] PlpBytes()
        {
            long total = Long();
            if (total == -1) return null;
            var ms = new MemoryStream();
            while (true) { int n = Int(); if (n == 0) break; ms.Write(Bytes(n), 0, n); }
            return ms.ToArray();
        }

        static readonly Encoding Ansi = Encoding.GetEncoding(1252);

        // Reads TYPE_INFO and the value that follows, giving a value SQLite can bind.
        public object TypedValue()
        {
            byte type = Byte();
            int len;
            switch (type)
            {
                case 0x1F: return DBNull.Value;
                case 0x30: return (long)Byte();
                case 0x32: return (long)Byte();
                case 0x34: return (long)(short)UShort();
                case 0x38: return (long)Int();
                case 0x7F: return Long();
                case 0x3E: return BitConverter.ToDouble(Bytes(8), 0);
                case 0x3B: return (double)BitConverter.ToSingle(Bytes(4), 0);
                case 0x3D: return DateTimeValue(8);
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24: case 0x6E:
                    {
                        Byte();
                        len = Byte();
                        if (len == 0) return DBNull.Value;
                        byte[] v = Bytes(len);
                        switch (type)
                        {
                            case 0x26: return len == 1 ? v[0] : len == 2 ? BitConverter.ToInt16(v, 0) : len == 4 ? BitConverter.ToInt32(v, 0) : BitConverter.ToInt64(v, 0);
                            case 0x68: return v[0] != 0 ? 1L : 0L;
                            case 0x6D: return len == 4 ? BitConverter.ToSingle(v, 0) : BitConverter.ToDouble(v, 0);
                            case 0x24: return new Guid(v).ToString();
                            case 0x6E:
                                long money = len == 4 ? BitConverter.ToInt32(v, 0) : ((long)BitConverter.ToInt32(v, 0) << 32) | BitConverter.ToUInt32(v, 4);
                                return (double)(money / 10000m);
                            default: Pos -= len; return DateTimeValue(len);
                        }
                    }
                // Decimal and numeric parameters are passed on as double, so digits beyond double
                // precision are lost. SQL Server keeps the exact decimal value.
                case 0x6A: case 0x6C:
                    {
                        Byte(); Byte(); int scale = Byte();
                        len = Byte();
                        if (len == 0) return DBNull.Value;
                        int sign = Byte();
                        byte[] mag = Bytes(len - 1);
                        var all = new byte[16];
                        Buffer.BlockCopy(mag, 0, all, 0, Math.Min(12, mag.Length));
                        var d = new decimal(BitConverter.ToInt32(all, 0), BitConverter.ToInt32(all, 4), BitConverter.ToInt32(all, 8), sign == 0, (byte)scale);
                        return (double)d;
                    }
                case 0x28: case 0x29: case 0x2A: case 0x2B:
                    {
                        int scale = type == 0x28 ? 0 : Byte();
                        len = Byte();
                        if (len == 0) return DBNull.Value;
                        long time = 0;
                        int timeLen = type == 0x28 ? 0 : (scale <= 2 ? 3 : scale <= 4 ? 4 : 5);
                        for (int i = 0; i < timeLen; i++) time |= (long)Byte() << (8 * i);
                        DateTime date = new DateTime(1, 1, 1);
                        if (type != 0x29) { int days = Byte() | (Byte() << 8) | (Byte() << 16); date = date.AddDays(days); }
                        // The datetimeoffset offset minutes are read and dropped, so only the
                        // stored UTC date and time remain. SQL Server keeps the offset with the
                        // value.
                        if (type == 0x2B) UShort();
                        long ticks = time;
                        for (int i = scale; i < 7; i++) ticks *= 10;
                        return Database.FormatDate(date.AddTicks(ticks));
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                    {
                        int max = UShort();
                        Bytes(5);
                        Encoding enc = type == 0xE7 || type == 0xEF ? Encoding.Unicode : Ansi;
                        if (max == 0xFFFF) { byte[] p = PlpBytes(); return p == null ? (object)DBNull.Value : enc.GetString(p); }
                        len = UShort();
                        if (len == 0xFFFF) return DBNull.Value;
                        return enc.GetString(Bytes(len));
                    }
                case 0xA5: case 0xAD:
                    {
                        int max = UShort();
                        if (max == 0xFFFF) { byte[] p = PlpBytes(); return p == null ? (object)DBNull.Value : p; }
                        len = UShort();
                        if (len == 0xFFFF) return DBNull.Value;
                        return Bytes(len);
                    }
                case 0x63: case 0x23: case 0x22:
                    {
                        Int();
                        if (type != 0x22) Bytes(5);
                        len = Int();
                        if (len == -1) return DBNull.Value;
                        byte[] v = Bytes(len);
                        if (type == 0x22) return v;
                        return (type == 0x63 ? Encoding.Unicode : Ansi).GetString(v);
                    }
                case 0xF1:
                    {
                        if (Byte() != 0) { Chars(Byte()); Chars(Byte()); Chars(UShort()); }
                        byte[] p = PlpBytes();
                        return p == null ? (object)DBNull.Value : Encoding.Unicode.GetString(p);
                    }
                default: throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
            }
        }

        object DateTimeValue(int len)
        {
            int days = len == 4 ? UShort() : Int();
            long t = len == 4 ? UShort() * 60L * TimeSpan.TicksPerSecond : (long)Math.Round((uint)Int() * (TimeSpan.TicksPerSecond / 300.0));
            return Database.FormatDate(new DateTime(1900, 1, 1).AddDays(days).AddTicks(t));
        }
    }
}
