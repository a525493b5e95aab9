// Stand-in for SQL Server's answers on the wire: the TDS 7.4 tokens ([MS-TDS] 2.2.7) that SqlClient reads
// (login acknowledgement, environment changes, errors, column metadata, rows, done tokens).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>Type of a result column as it goes to the client.</summary>
    internal enum ColumnKind
    {
        Int,
        BigInt,
        Bit,
        Float,
        NVarChar,
        VarBinary,
    }

    /// <summary>One column of a result set.</summary>
    internal class ResultColumn
    {
        public string Name;
        public ColumnKind Kind;

        public ResultColumn(string inName, ColumnKind inKind)
        {
            Name = inName;
            Kind = inKind;
        }
    }

    /// <summary>Columns and rows of one result set (values: null, long, double, bool, string, byte[]).</summary>
    internal class ResultSet
    {
        public readonly List<ResultColumn> Columns = new List<ResultColumn>();
        public readonly List<object[]> Rows = new List<object[]>();
    }

    /// <summary>
    /// Builds the token stream of one server message. Numbers are little-endian; texts UTF-16.
    /// </summary>
    internal class TdsWriter
    {
        public const byte c_Done = 0xFD;
        public const byte c_DoneProc = 0xFE;
        public const byte c_DoneInProc = 0xFF;
        public const ushort c_DoneMore = 0x01;
        public const ushort c_DoneError = 0x02;
        public const ushort c_DoneCount = 0x10;
        public const ushort c_DoneAttention = 0x20;

        /// <summary>Collation of every text (Latin1 general, case-insensitive): LCID 1033, sort id 52.</summary>
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private readonly MemoryStream m_Stream = new MemoryStream();

        public byte[] ToArray()
        {
            return m_Stream.ToArray();
        }

        public void Byte(int inValue)
        {
            m_Stream.WriteByte((byte)inValue);
        }

        public void Bytes(byte[] inValue)
        {
            m_Stream.Write(inValue, 0, inValue.Length);
        }

        public void UShort(int inValue)
        {
            Bytes(BitConverter.GetBytes((ushort)inValue));
        }

        public void Int(int inValue)
        {
            Bytes(BitConverter.GetBytes(inValue));
        }

        public void Long(long inValue)
        {
            Bytes(BitConverter.GetBytes(inValue));
        }

        /// <summary>B_VARCHAR: a length byte (in characters) and UTF-16 text.</summary>
        public void BText(string inValue)
        {
            Byte(inValue.Length);
            Bytes(Encoding.Unicode.GetBytes(inValue));
        }

        /// <summary>US_VARCHAR: a two-byte length (in characters) and UTF-16 text.</summary>
        public void USText(string inValue)
        {
            UShort(inValue.Length);
            Bytes(Encoding.Unicode.GetBytes(inValue));
        }

        /// <summary>A token whose body is preceded by its two-byte length.</summary>
        private void doToken(byte inToken, Action<TdsWriter> inBody)
        {
            TdsWriter l_Body = new TdsWriter();
            inBody(l_Body);
            byte[] l_Bytes = l_Body.ToArray();
            Byte(inToken);
            UShort(l_Bytes.Length);
            Bytes(l_Bytes);
        }

        /// <summary>ENVCHANGE with text values (database 1, language 2, packet size 4).</summary>
        public void EnvChange(int inType, string inNew, string inOld)
        {
            doToken(0xE3, w => { w.Byte(inType); w.BText(inNew); w.BText(inOld); });
        }

        /// <summary>ENVCHANGE with binary values (collation 7, transactions 8-10, reset acknowledgement 18).</summary>
        public void EnvChange(int inType, byte[] inNew, byte[] inOld)
        {
            doToken(0xE3, w => { w.Byte(inType); w.Byte(inNew.Length); w.Bytes(inNew); w.Byte(inOld.Length); w.Bytes(inOld); });
        }

        /// <summary>LOGINACK: SQL interface, TDS 7.4, the server's name and version.</summary>
        public void LoginAck(string inProgramName, int inMajor, int inMinor, int inBuild)
        {
            doToken(0xAD, w =>
            {
                w.Byte(1);
                w.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                w.BText(inProgramName);
                w.Byte(inMajor);
                w.Byte(inMinor);
                w.Byte(inBuild >> 8);
                w.Byte(inBuild & 0xFF);
            });
        }

        /// <summary>ERROR (or INFO when inClass is 10 or less): what SqlClient turns into a SqlException.</summary>
        public void Error(int inNumber, int inState, int inClass, string inMessage, string inServerName)
        {
            doToken(inClass > 10 ? (byte)0xAA : (byte)0xAB, w =>
            {
                w.Int(inNumber);
                w.Byte(inState);
                w.Byte(inClass);
                w.USText(inMessage);
                w.BText(inServerName);
                w.BText(string.Empty);
                w.Int(1);
            });
        }

        /// <summary>DONE, DONEPROC or DONEINPROC with status, current command and row count.</summary>
        public void Done(byte inToken, int inStatus, int inCurrentCommand, long inCount)
        {
            Byte(inToken);
            UShort(inStatus);
            UShort(inCurrentCommand);
            Long(inCount);
        }

        /// <summary>RETURNSTATUS of a procedure call.</summary>
        public void ReturnStatus(int inValue)
        {
            Byte(0x79);
            Int(inValue);
        }

        /// <summary>COLMETADATA of a result set: every column nullable.</summary>
        public void ColumnMetadata(List<ResultColumn> inColumns)
        {
            Byte(0x81);
            UShort(inColumns.Count);
            foreach (ResultColumn l_Column in inColumns)
            {
                Int(0);
                UShort(0x0001);
                switch (l_Column.Kind)
                {
                    case ColumnKind.Int: Byte(0x26); Byte(4); break;
                    case ColumnKind.BigInt: Byte(0x26); Byte(8); break;
                    case ColumnKind.Bit: Byte(0x68); Byte(1); break;
                    case ColumnKind.Float: Byte(0x6D); Byte(8); break;
                    // nvarchar(max) and varbinary(max): values go as partially length-prefixed chunks.
                    case ColumnKind.NVarChar: Byte(0xE7); UShort(0xFFFF); Bytes(Collation); break;
                    case ColumnKind.VarBinary: Byte(0xA5); UShort(0xFFFF); break;
                }
                BText(l_Column.Name);
            }
        }

        /// <summary>ROW: each value in its column's type, a zero length (or the PLP null) for NULL.</summary>
        public void Row(List<ResultColumn> inColumns, object[] inValues)
        {
            Byte(0xD1);
            for (int i = 0; i < inColumns.Count; i++)
            {
                object l_Value = inValues[i];
                switch (inColumns[i].Kind)
                {
                    case ColumnKind.Int:
                        if (l_Value == null) Byte(0); else { Byte(4); Int((int)Convert.ToInt64(l_Value)); }
                        break;
                    case ColumnKind.BigInt:
                        if (l_Value == null) Byte(0); else { Byte(8); Long(Convert.ToInt64(l_Value)); }
                        break;
                    case ColumnKind.Bit:
                        if (l_Value == null) Byte(0); else { Byte(1); Byte(Convert.ToBoolean(l_Value) ? 1 : 0); }
                        break;
                    case ColumnKind.Float:
                        if (l_Value == null) Byte(0); else { Byte(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(l_Value))); }
                        break;
                    case ColumnKind.NVarChar:
                        doPLP(l_Value == null ? null : Encoding.Unicode.GetBytes(Convert.ToString(l_Value, System.Globalization.CultureInfo.InvariantCulture)));
                        break;
                    case ColumnKind.VarBinary:
                        doPLP(l_Value == null ? null : (l_Value as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(l_Value, System.Globalization.CultureInfo.InvariantCulture))));
                        break;
                }
            }
        }

        /// <summary>A PLP value: total length, one chunk, the terminator; all ones for NULL.</summary>
        private void doPLP(byte[] inValue)
        {
            if (inValue == null)
            {
                Long(-1);
                return;
            }
            Long(inValue.Length);
            if (inValue.Length > 0)
            {
                Int(inValue.Length);
                Bytes(inValue);
            }
            Int(0);
        }
    }
}
