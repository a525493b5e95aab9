// Stand-in for SQL Server's side of one client connection ([MS-TDS] 2.2.1-2.2.6): packets, PRELOGIN (no
// encryption offered), LOGIN7 with the passwords the stand-in accepts, SQL batches, RPC sp_executesql, transaction
// manager requests (begin, commit, rollback) and attention.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    internal class TdsConnection
    {
        private const byte c_SQLBatch = 0x01;
        private const byte c_RPC = 0x03;
        private const byte c_Reply = 0x04;
        private const byte c_Attention = 0x06;
        private const byte c_TransactionManager = 0x0E;
        private const byte c_Login7 = 0x10;
        private const byte c_PreLogin = 0x12;
        /// <summary>Procedure id of sp_executesql in an RPC request.</summary>
        private const int c_ExecuteSQL = 10;

        private static int s_LastSPID = 50;

        private readonly TcpClient m_Client;
        private readonly NetworkStream m_Stream;
        private readonly Catalog m_Catalog;
        private readonly bool m_Trace;
        private readonly int m_SPID;
        private int m_PacketSize = 4096;
        private byte m_PacketID;
        private Session m_Session;

        public TdsConnection(TcpClient inClient, Catalog inCatalog, bool inTrace)
        {
            m_Client = inClient;
            m_Stream = inClient.GetStream();
            m_Catalog = inCatalog;
            m_Trace = inTrace;
            m_SPID = System.Threading.Interlocked.Increment(ref s_LastSPID);
        }

        /// <summary>Serves the connection until the client closes it.</summary>
        public void Run()
        {
            try
            {
                byte l_Type;
                byte l_Status;
                byte[] l_Message = doReceive(out l_Type, out l_Status);
                if (l_Message == null || l_Type != c_PreLogin) return;
                doSend(c_Reply, doPreLoginReply());
                l_Message = doReceive(out l_Type, out l_Status);
                if (l_Message == null || l_Type != c_Login7 || !doLogin(l_Message)) return;
                while ((l_Message = doReceive(out l_Type, out l_Status)) != null)
                {
                    TdsWriter l_Reply = new TdsWriter();
                    // RESETCONNECTION (0x08) / RESETCONNECTIONSKIPTRAN (0x10): a pooled connection is reused.
                    if ((l_Status & 0x18) != 0)
                    {
                        m_Session.Reset((l_Status & 0x10) != 0);
                        l_Reply.EnvChange(18, new byte[0], new byte[0]);
                    }
                    switch (l_Type)
                    {
                        case c_SQLBatch: doBatch(l_Message, l_Reply); break;
                        case c_RPC: doRPC(l_Message, l_Reply); break;
                        case c_TransactionManager: doTransaction(l_Message, l_Reply); break;
                        case c_Attention: l_Reply.Done(TdsWriter.c_Done, TdsWriter.c_DoneAttention, 0, 0); break;
                        default:
                            // Message types other than the ones listed above get error 4002,
                            // including bulk load (0x07); a real SQL Server accepts bulk load and
                            // other request types here.
                            doError(l_Reply, new StandInException(4002, 20, string.Format(CultureInfo.InvariantCulture, "The stand-in does not take TDS messages of type 0x{0:X2}.", l_Type)), TdsWriter.c_Done);
                            break;
                    }
                    doSend(c_Reply, l_Reply.ToArray());
                }
            }
            catch (IOException)
            {
            }
            catch (SocketException)
            {
            }
            finally
            {
                if (m_Session != null) m_Session.Dispose();
                m_Client.Close();
            }
        }

        /// <summary>PRELOGIN answer: version 15.0, encryption not supported, no instance, no MARS.</summary>
        private static byte[] doPreLoginReply()
        {
            // Encryption is answered as not supported (0x02), so the client never switches to TLS;
            // a real SQL Server supports encryption and negotiates TLS here when the client asks
            // for it.
            byte[][] l_Options =
            {
                new byte[] { 15, 0, 0, 0, 0, 0 },
                new byte[] { 0x02 },
                new byte[] { 0x00 },
                new byte[0],
                new byte[] { 0x00 },
            };
            MemoryStream l_Reply = new MemoryStream();
            int l_Offset = l_Options.Length * 5 + 1;
            for (int i = 0; i < l_Options.Length; i++)
            {
                l_Reply.Write(new byte[] { (byte)i, (byte)(l_Offset >> 8), (byte)l_Offset, 0, (byte)l_Options[i].Length }, 0, 5);
                l_Offset += l_Options[i].Length;
            }
            l_Reply.WriteByte(0xFF);
            foreach (byte[] l_Option in l_Options) l_Reply.Write(l_Option, 0, l_Option.Length);
            return l_Reply.ToArray();
        }

        /// <summary>
        /// LOGIN7: user, password and database from the offsets of its fixed part; integrated security is refused.
        /// </summary>
        private bool doLogin(byte[] inMessage)
        {
            TdsReader l_Reader = new TdsReader(inMessage);
            TdsWriter l_Reply = new TdsWriter();
            try
            {
                int l_PacketSize = BitConverter.ToInt32(inMessage, 8);
                // Windows (integrated) authentication is always refused in this stub; a real SQL
                // Server can accept it through SSPI exchanges when it is set up to do so. Only
                // logins and passwords that the Catalog checks get in.
                if ((inMessage[25] & 0x80) != 0) throw new StandInException(18452, 14, "Login failed. The login is from an untrusted domain and cannot be used with Integrated authentication.");
                string l_User = l_Reader.TextAt(BitConverter.ToUInt16(inMessage, 40), BitConverter.ToUInt16(inMessage, 42));
                byte[] l_Scrambled = l_Reader.BytesAt(BitConverter.ToUInt16(inMessage, 44), BitConverter.ToUInt16(inMessage, 46) * 2);
                string l_Database = l_Reader.TextAt(BitConverter.ToUInt16(inMessage, 68), BitConverter.ToUInt16(inMessage, 70));
                // The password's bytes are sent with their nibbles swapped and XOR 0xA5.
                for (int i = 0; i < l_Scrambled.Length; i++)
                {
                    int b = l_Scrambled[i] ^ 0xA5;
                    l_Scrambled[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
                }
                string l_Default = m_Catalog.CheckLogin(l_User, Encoding.Unicode.GetString(l_Scrambled));
                string l_Name;
                string l_Wanted = l_Database.Length > 0 ? l_Database : l_Default;
                if (m_Catalog.FindDatabase(l_Wanted, out l_Name) == null)
                    throw new StandInException(4060, 11, string.Format("Cannot open database \"{0}\" requested by the login. The login failed.", l_Wanted));
                m_Session = new Session(m_Catalog, l_Wanted);
                if (m_Trace) Console.Error.WriteLine("[{0}] login {1} to {2}", m_SPID, l_User, m_Session.Database);

                l_Reply.EnvChange(1, m_Session.Database, "master");
                // The same collation is reported for every database; a real SQL Server reports the
                // collation of the database the login opens.
                l_Reply.EnvChange(7, TdsWriter.Collation, new byte[0]);
                l_Reply.EnvChange(2, "us_english", string.Empty);
                l_Reply.LoginAck("Microsoft SQL Server", 15, 0, 0);
                int l_Size = Math.Max(512, Math.Min(32767, l_PacketSize));
                l_Reply.EnvChange(4, l_Size.ToString(CultureInfo.InvariantCulture), m_PacketSize.ToString(CultureInfo.InvariantCulture));
                l_Reply.Done(TdsWriter.c_Done, 0, 0, 0);
                doSend(c_Reply, l_Reply.ToArray());
                m_PacketSize = l_Size;
                return true;
            }
            catch (StandInException l_Error)
            {
                if (m_Trace) Console.Error.WriteLine("[{0}] login refused: {1}", m_SPID, l_Error.Message);
                doError(l_Reply, l_Error, TdsWriter.c_Done);
                doSend(c_Reply, l_Reply.ToArray());
                return false;
            }
        }

        /// <summary>SQL batch: ALL_HEADERS, then the text.</summary>
        private void doBatch(byte[] inMessage, TdsWriter outReply)
        {
            TdsReader l_Reader = new TdsReader(inMessage);
            l_Reader.SkipAllHeaders();
            string l_SQL = l_Reader.Text((inMessage.Length - l_Reader.Position) / 2);
            doExecute(l_SQL, null, outReply, TdsWriter.c_Done);
        }

        /// <summary>RPC: sp_executesql with the statement, the parameter list and the parameters' values.</summary>
        private void doRPC(byte[] inMessage, TdsWriter outReply)
        {
            try
            {
                TdsReader l_Reader = new TdsReader(inMessage);
                l_Reader.SkipAllHeaders();
                int l_NameLength = l_Reader.UShort();
                string l_Procedure;
                if (l_NameLength == 0xFFFF)
                {
                    int l_ID = l_Reader.UShort();
                    l_Procedure = l_ID == c_ExecuteSQL ? "sp_executesql" : "#" + l_ID.ToString(CultureInfo.InvariantCulture);
                }
                else l_Procedure = l_Reader.Text(l_NameLength);
                // Only sp_executesql is run, whether it is called by name or by procedure id 10; a
                // real SQL Server also serves the other system procedure ids, such as sp_prepare,
                // sp_execute and sp_prepexec, which here fail with error 2812.
                if (!string.Equals(l_Procedure, "sp_executesql", StringComparison.OrdinalIgnoreCase))
                    throw new StandInException(2812, string.Format("Could not find stored procedure '{0}'.", l_Procedure));
                l_Reader.UShort();
                string l_Name;
                string l_SQL = l_Reader.Parameter(out l_Name) as string;
                Dictionary<string, object> l_Parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                if (!l_Reader.AtEnd) l_Reader.Parameter(out l_Name);
                while (!l_Reader.AtEnd)
                {
                    object l_Value = l_Reader.Parameter(out l_Name);
                    l_Parameters[l_Name] = l_Value;
                }
                doExecute(l_SQL ?? string.Empty, l_Parameters, outReply, TdsWriter.c_DoneInProc);
            }
            catch (StandInException l_Error)
            {
                doError(outReply, l_Error, TdsWriter.c_DoneProc);
            }
        }

        /// <summary>
        /// Runs a batch and writes what it gave: per statement its rows or count and a DONE (DONEINPROC in a
        /// procedure call, which ends with RETURNSTATUS and DONEPROC); an error ends the reply.
        /// </summary>
        private void doExecute(string inSQL, Dictionary<string, object> inParameters, TdsWriter outReply, byte inDoneToken)
        {
            if (m_Trace) Console.Error.WriteLine("[{0}] {1}: {2}", m_SPID, m_Session.Database, inSQL);
            List<Outcome> l_Outcomes = new List<Outcome>();
            StandInException l_Failure = null;
            try
            {
                m_Session.Execute(inSQL, inParameters, l_Outcomes);
            }
            catch (StandInException l_Error)
            {
                l_Failure = l_Error;
            }
            bool l_Procedure = inDoneToken == TdsWriter.c_DoneInProc;
            for (int i = 0; i < l_Outcomes.Count; i++)
            {
                Outcome l_Outcome = l_Outcomes[i];
                if (l_Outcome.NewDatabase != null)
                {
                    outReply.EnvChange(1, l_Outcome.NewDatabase, l_Outcome.OldDatabase);
                    outReply.Error(5701, 2, 0, string.Format("Changed database context to '{0}'.", l_Outcome.NewDatabase), "SqlServerStandIn");
                }
                if (l_Outcome.Rows != null)
                {
                    outReply.ColumnMetadata(l_Outcome.Rows.Columns);
                    foreach (object[] l_Row in l_Outcome.Rows.Rows) outReply.Row(l_Outcome.Rows.Columns, l_Row);
                }
                bool l_Last = i == l_Outcomes.Count - 1 && l_Failure == null && !l_Procedure;
                int l_Status = (l_Last ? 0 : TdsWriter.c_DoneMore) | (l_Outcome.Count >= 0 ? TdsWriter.c_DoneCount : 0);
                outReply.Done(inDoneToken, l_Status, l_Outcome.Command, Math.Max(0, l_Outcome.Count));
            }
            if (l_Failure != null)
            {
                if (m_Trace) Console.Error.WriteLine("[{0}] error {1}: {2}", m_SPID, l_Failure.Number, l_Failure.Message);
                doError(outReply, l_Failure, l_Procedure ? TdsWriter.c_DoneProc : TdsWriter.c_Done);
                return;
            }
            if (l_Procedure)
            {
                outReply.ReturnStatus(0);
                outReply.Done(TdsWriter.c_DoneProc, 0, 0, 0);
            }
            else if (l_Outcomes.Count == 0)
            {
                outReply.Done(TdsWriter.c_Done, 0, 0, 0);
            }
        }

        /// <summary>Transaction manager request: begin (5), commit (7) or rollback (8) of the session's transaction.</summary>
        private void doTransaction(byte[] inMessage, TdsWriter outReply)
        {
            try
            {
                TdsReader l_Reader = new TdsReader(inMessage);
                l_Reader.SkipAllHeaders();
                int l_Request = l_Reader.UShort();
                if (m_Trace) Console.Error.WriteLine("[{0}] transaction request {1}", m_SPID, l_Request);
                switch (l_Request)
                {
                    case 5: outReply.EnvChange(8, m_Session.BeginTransaction(), new byte[0]); break;
                    case 7: outReply.EnvChange(9, new byte[0], m_Session.CommitTransaction()); break;
                    case 8: outReply.EnvChange(10, new byte[0], m_Session.RollbackTransaction()); break;
                    // A real SQL Server also accepts other transaction manager requests, for
                    // example save transaction and distributed transaction requests; this stub
                    // takes only begin, commit and rollback.
                    default: throw new StandInException(4002, string.Format(CultureInfo.InvariantCulture, "The stand-in does not take transaction requests of type {0}.", l_Request));
                }
                outReply.Done(TdsWriter.c_Done, 0, 0, 0);
            }
            catch (StandInException l_Error)
            {
                doError(outReply, l_Error, TdsWriter.c_Done);
            }
        }

        private static void doError(TdsWriter outReply, StandInException inError, byte inDoneToken)
        {
            // The error state is always 1 and the server name is fixed here; a real SQL Server
            // reports a state that depends on the cause of the error, and its own server name.
            outReply.Error(inError.Number, 1, inError.Class, inError.Message, "SqlServerStandIn");
            outReply.Done(inDoneToken, TdsWriter.c_DoneError, 0, 0);
        }

        /// <summary>One message: its packets (8-byte header each) up to the one marked end of message; null when closed.</summary>
        private byte[] doReceive(out byte outType, out byte outStatus)
        {
            MemoryStream l_Message = new MemoryStream();
            outType = 0;
            outStatus = 0;
            bool l_First = true;
            while (true)
            {
                byte[] l_Header = doRead(8);
                if (l_Header == null) return null;
                int l_Length = (l_Header[2] << 8) | l_Header[3];
                byte[] l_Body = doRead(l_Length - 8);
                if (l_Body == null) return null;
                if (l_First)
                {
                    outType = l_Header[0];
                    outStatus = l_Header[1];
                    l_First = false;
                }
                l_Message.Write(l_Body, 0, l_Body.Length);
                if ((l_Header[1] & 0x01) != 0) return l_Message.ToArray();
            }
        }

        private byte[] doRead(int inCount)
        {
            byte[] l_Bytes = new byte[inCount];
            int l_Done = 0;
            while (l_Done < inCount)
            {
                int l_Read = m_Stream.Read(l_Bytes, l_Done, inCount - l_Done);
                if (l_Read <= 0) return null;
                l_Done += l_Read;
            }
            return l_Bytes;
        }

        /// <summary>A message in packets of the agreed size, the last one marked end of message.</summary>
        private void doSend(byte inType, byte[] inMessage)
        {
            int l_Room = m_PacketSize - 8;
            int l_Offset = 0;
            do
            {
                int l_Length = Math.Min(l_Room, inMessage.Length - l_Offset);
                bool l_Last = l_Offset + l_Length >= inMessage.Length;
                byte[] l_Packet = new byte[l_Length + 8];
                l_Packet[0] = inType;
                l_Packet[1] = (byte)(l_Last ? 0x01 : 0x00);
                l_Packet[2] = (byte)(l_Packet.Length >> 8);
                l_Packet[3] = (byte)l_Packet.Length;
                l_Packet[4] = (byte)(m_SPID >> 8);
                l_Packet[5] = (byte)m_SPID;
                l_Packet[6] = ++m_PacketID;
                Array.Copy(inMessage, l_Offset, l_Packet, 8, l_Length);
                m_Stream.Write(l_Packet, 0, l_Packet.Length);
                l_Offset += l_Length;
            }
            while (l_Offset < inMessage.Length);
        }
    }
}
