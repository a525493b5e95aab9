// Stand-in for SQL Server's reading of client requests: the parts of [MS-TDS] 2.2.6 messages that
// SqlClient sends (ALL_HEADERS, procedure names, parameters with their TYPE_INFO and values).
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Reads one client message from its start. Numbers are little-endian.
    /// </summary>
    internal class TdsReader
    {
        private readonly byte[] m_Data;
        private int m_Position;

        public TdsReader(byte[] inData)
        {
            m_Data = inData;
        }

        public int Position
        {
            get { return m_Position; }
            set { m_Position = value; }
        }

        public bool AtEnd
        {
            get { return m_Position >= m_Data.Length; }
        }

        public byte Byte()
        {
            return m_Data[m_Position++];
        }

        public byte[] Bytes(int inCount)
        {
            byte[] l_Bytes = new byte[inCount];
            Array.Copy(m_Data, m_Position, l_Bytes, 0, inCount);
            m_Position += inCount;
            return l_Bytes;
        }

        public int UShort()
        {
            int l_Value = BitConverter.ToUInt16(m_Data, m_Position);
            m_Position += 2;
            return l_Value;
        }

        public int Int()
        {
            int l_Value = BitConverter.ToInt32(m_Data, m_Position);
            m_Position += 4;
            return l_Value;
        }

        public long Long()
        {
            long l_Value = BitConverter.ToInt64(m_Data, m_Position);
            m_Position += 8;
            return l_Value;
        }

        /// <summary>inChars UTF-16 characters.</summary>
        public string Text(int inChars)
        {
            string l_Text = Encoding.Unicode.GetString(m_Data, m_Position, inChars * 2);
            m_Position += inChars * 2;
            return l_Text;
        }

        /// <summary>UTF-16 text at an offset and length (in characters) of the message, as LOGIN7 points at its strings.</summary>
        public string TextAt(int inOffset, int inChars)
        {
            return Encoding.Unicode.GetString(m_Data, inOffset, inChars * 2);
        }

        public byte[] BytesAt(int inOffset, int inCount)
        {
            byte[] l_Bytes = new byte[inCount];
            Array.Copy(m_Data, inOffset, l_Bytes, 0, inCount);
            return l_Bytes;
        }

        /// <summary>ALL_HEADERS (query notification, transaction descriptor, trace): skipped by its total length.</summary>
        public void SkipAllHeaders()
        {
            int l_Total = BitConverter.ToInt32(m_Data, m_Position);
            m_Position += l_Total;
        }

        /// <summary>
        /// One RPC parameter: name, status flags, TYPE_INFO and value, as a .NET value (null for NULL).
        /// Only the types SqlClient picks for the values this code binds.
        /// </summary>
        public object Parameter(out string outName)
        {
            outName = Text(Byte());
            Byte();
            byte l_Type = Byte();
            switch (l_Type)
            {
                case 0x26: // INTN
                case 0x68: // BITN
                case 0x6D: // FLTN
                case 0x6F: // DATETIMN
                case 0x24: // UNIQUEIDENTIFIER
                    {
                        Byte();
                        int l_Length = Byte();
                        if (l_Length == 0) return null;
                        return doFixed(l_Type, Bytes(l_Length));
                    }
                case 0x6A: // DECIMALN
                case 0x6C: // NUMERICN
                    {
                        Byte();
                        Byte();
                        int l_Scale = Byte();
                        int l_Length = Byte();
                        if (l_Length == 0) return null;
                        bool l_Positive = Byte() == 1;
                        byte[] l_Magnitude = Bytes(l_Length - 1);
                        decimal l_Value = 0;
                        for (int i = l_Magnitude.Length - 1; i >= 0; i--) l_Value = l_Value * 256 + l_Magnitude[i];
                        for (int i = 0; i < l_Scale; i++) l_Value /= 10;
                        return (double)(l_Positive ? l_Value : -l_Value);
                    }
                case 0xA5: // BIGVARBINARY
                case 0xAD: // BIGBINARY
                case 0xA7: // BIGVARCHAR
                case 0xAF: // BIGCHAR
                case 0xE7: // NVARCHAR
                case 0xEF: // NCHAR
                    {
                        int l_MaxLength = UShort();
                        bool l_Text = l_Type != 0xA5 && l_Type != 0xAD;
                        if (l_Text) Bytes(5);
                        byte[] l_Bytes;
                        if (l_MaxLength == 0xFFFF)
                        {
                            l_Bytes = doPLP();
                        }
                        else
                        {
                            int l_Length = UShort();
                            l_Bytes = l_Length == 0xFFFF ? null : Bytes(l_Length);
                        }
                        if (l_Bytes == null) return null;
                        if (!l_Text) return l_Bytes;
                        return (l_Type == 0xE7 || l_Type == 0xEF) ? Encoding.Unicode.GetString(l_Bytes) : Encoding.UTF8.GetString(l_Bytes);
                    }
                default:
                    throw new StandInException(8016, string.Format(CultureInfo.InvariantCulture, "The incoming RPC parameter \"{0}\" has data type 0x{1:X2}, which the stand-in does not take.", outName, l_Type));
            }
        }

        /// <summary>A fixed-size value of an INTN/BITN/FLTN/DATETIMN/GUID parameter.</summary>
        private static object doFixed(byte inType, byte[] inBytes)
        {
            switch (inType)
            {
                case 0x26:
                    if (inBytes.Length == 1) return (long)inBytes[0];
                    if (inBytes.Length == 2) return (long)BitConverter.ToInt16(inBytes, 0);
                    if (inBytes.Length == 4) return (long)BitConverter.ToInt32(inBytes, 0);
                    return BitConverter.ToInt64(inBytes, 0);
                case 0x68:
                    return inBytes[0] != 0 ? 1L : 0L;
                case 0x6D:
                    return inBytes.Length == 4 ? BitConverter.ToSingle(inBytes, 0) : BitConverter.ToDouble(inBytes, 0);
                case 0x6F:
                    {
                        // Days since 1900-01-01 and 1/300 seconds (or minutes for the 4-byte form).
                        DateTime l_Base = new DateTime(1900, 1, 1);
                        DateTime l_Value = inBytes.Length == 8
                            ? l_Base.AddDays(BitConverter.ToInt32(inBytes, 0)).AddMilliseconds(BitConverter.ToInt32(inBytes, 4) * 10 / 3.0)
                            : l_Base.AddDays(BitConverter.ToUInt16(inBytes, 0)).AddMinutes(BitConverter.ToUInt16(inBytes, 2));
                        return l_Value.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                    }
                default:
                    return new Guid(inBytes).ToString();
            }
        }

        /// <summary>A partially length-prefixed value: total length (all ones for NULL), chunks, a zero chunk.</summary>
        private byte[] doPLP()
        {
            long l_Total = Long();
            if (l_Total == -1) return null;
            MemoryStream l_Value = new MemoryStream();
            while (true)
            {
                int l_Chunk = Int();
                if (l_Chunk == 0) break;
                l_Value.Write(Bytes(l_Chunk), 0, l_Chunk);
            }
            return l_Value.ToArray();
        }
    }

    /// <summary>An error the stand-in reports to the client as SQL Server would (number, class, text).</summary>
    internal class StandInException : Exception
    {
        public readonly int Number;
        public readonly int Class;

        public StandInException(int inNumber, string inMessage) : this(inNumber, 16, inMessage)
        {
        }

        public StandInException(int inNumber, int inClass, string inMessage) : base(inMessage)
        {
            Number = inNumber;
            Class = inClass;
        }
    }
}
