/*
 * Tests whether an SMTP server answers. It opens a TCP connection, expects a greeting that starts
 * with 220, sends QUIT and expects a reply that starts with 221. Every Check overload goes through
 * doCheck, which returns true only when both codes match. On every outcome it leaves a text in
 * ResultMessage, built from numbered resource messages. Host, port and timeouts live in fields set
 * by the constructors. The overloads that take arguments use those arguments for one call and do
 * not store them.
 */
using System;

namespace lorrevia.com.Bridge.Mail
{
    /// <summary>SMTPサーバーと疎通を確認する</summary>
    public class SMTPCheck
    {
        /// <summary>Resource。</summary>
        private static Common.Resource.BRGResource s_MyResource;

        /// <summary>Resource。</summary>
        public static Common.Resource.BRGResource MyResource
        {
            get
            {
                // Created with the "BRGMail" name on first access and then reused by every
                // instance of this class.
                if (s_MyResource == null)
                {
                    s_MyResource = new Common.Resource.BRGResource("BRGMail");
                }
                return s_MyResource;
            }
        }

        /// <summary>送信タイムアウト(ミリ秒)</summary>
        private int m_SendTimeout;

        /// <summary>受信タイムアウト(ミリ秒)</summary>
        private int m_ReceiveTimeout;

        /// <summary>FQDN</summary>
        private string m_FQDN;

        /// <summary>ポート</summary>
        private int m_Port;

        /// <summary>結果メッセージ。SMTPサーバーからの受信したメッセージが格納される。</summary>
        private string m_ResultMessage;


        /// <summary>送信タイムアウト(ミリ秒)既定は 10,000 = 10秒</summary>
        public int SendTimeout
        {
            get { return m_SendTimeout; }
            set { m_SendTimeout = value; }
        }

        /// <summary>受信タイムアウト(ミリ秒)既定は 10,000 = 10秒</summary>
        public int ReceiveTimeout
        {
            get { return m_ReceiveTimeout; }
            set { m_ReceiveTimeout = value; }
        }

        /// <summary>FQDN。SMTPサーバーのFQDNを指定してください</summary>
        public string FQDN
        {
            get { return m_FQDN; }
            set { m_FQDN = value; }
        }

        /// <summary>ポート。SMTPサーバーが受信に使用するポートを指定してください</summary>
        public int Port
        {
            get { return m_Port; }
            set { m_Port = value; }
        }

        /// <summary>結果メッセージ。SMTPサーバーからの受信したメッセージが格納される。</summary>
        public string ResultMessage
        {
            // Null until a Check call has run; each call overwrites it, whether the check
            // succeeded or failed.
            get { return m_ResultMessage; }
        }

        /// <summary>コンストラクタ。</summary>
        public SMTPCheck()
        {
            // With no host given, the FQDN stays empty until it is set through FQDN or passed to a
            // Check overload; an empty host makes Connect throw, which doCheck turns into a false
            // result with message 1999.
            doConstruction(string.Empty, 25);
        }

        /// <summary>コンストラクタ。</summary>
        /// <param name="inFQDN">FQDN。SMTPサーバーのFQDNを指定してください</param>
        public SMTPCheck(string inFQDN)
        {
            doConstruction(inFQDN, 25);
        }

        /// <summary>コンストラクタ。</summary>
        /// <param name="inFQDN">FQDN。SMTPサーバーのFQDNを指定してください</param>
        /// <param name="inPort">ポート。SMTPサーバーが受信に使用するポートを指定してください</param>
        public SMTPCheck(string inFQDN, int inPort)
        {
            doConstruction(inFQDN, inPort);
        }

        /// <summary>
        /// コンストラクション
        /// </summary>
        /// <param name="inFQDN">FQDN。SMTPサーバーのFQDNを指定してください</param>
        /// <param name="inPort">ポート。SMTPサーバーが受信に使用するポートを指定してください</param>
        private void doConstruction(string inFQDN, int inPort)
        {
            m_FQDN = inFQDN;
            m_Port = inPort;
            // Both timeouts start at 10,000 ms; doCheck reads them on each call, so a later change
            // takes effect on the next Check.
            m_SendTimeout = 10000;
            m_ReceiveTimeout = 10000;
        }

        /// <summary>SMTPサーバーと疎通を確認する</summary>
        public bool Check()
        {
            return doCheck(m_FQDN, m_Port);
        }

        /// <summary>SMTPサーバーと疎通を確認する</summary>
        /// <param name="inFQDN">FQDN。SMTPサーバーのFQDNを指定してください</param>
        public bool Check(string inFQDN)
        {
            // Uses the given host with the stored port; the argument is not written back to
            // m_FQDN.
            return doCheck(inFQDN, m_Port);
        }

        /// <summary>SMTPサーバーと疎通を確認する</summary>
        /// <param name="inFQDN">FQDN。SMTPサーバーのFQDNを指定してください</param>
        /// <param name="inPort">ポート。SMTPサーバーが受信に使用するポートを指定してください</param>
        public bool Check(string inFQDN, int inPort)
        {
            return doCheck(inFQDN, inPort);
        }

        /// <summary>SMTPサーバーと疎通を確認する</summary>
        /// <param name="inFQDN">FQDN。SMTPサーバーのFQDNを指定してください</param>
        /// <param name="inPort">ポート。SMTPサーバーが受信に使用するポートを指定してください</param>
        private bool doCheck(string inFQDN, int inPort)
        {
            try
            {
                using (var tcpClient = new System.Net.Sockets.TcpClient())
                {
                    // These bound each Read and Write on the stream; the Connect call below is not
                    // governed by them.
                    tcpClient.SendTimeout = m_SendTimeout;
                    tcpClient.ReceiveTimeout = m_ReceiveTimeout;
                    tcpClient.Connect(inFQDN, inPort);

                    using (System.Net.Sockets.NetworkStream networkStream = tcpClient.GetStream())
                    {
                        // The greeting is read before anything is sent. If the server closes at
                        // once, Read returns 0, the decoded string is empty and the 220 test fails
                        // with message 1000.
                        string r = ReceiveData(networkStream);
                        if (!r.StartsWith("220"))
                        {
                            m_ResultMessage = MyResource.GetMessage(1000, new string[] { inFQDN, inPort.ToString(), r });
                            return false;
                        }

                        // After a good greeting, QUIT is sent so the server ends the session
                        // politely. A 221 reply confirms the server handled the command.
                        // SMTP lines end in CRLF; Environment.NewLine is only "\n" on Mono/Linux.
                        SendData(networkStream, "Quit" + "\r\n");

                        string r2 = ReceiveData(networkStream);
                        if (!r2.StartsWith("221"))
                        {
                            // Message 1100 gets the reply to QUIT as its third argument, in place
                            // of the greeting.
                            m_ResultMessage = MyResource.GetMessage(1100, new string[] { inFQDN, inPort.ToString(), r2 });
                            return false;
                        }

                        // Success passes both replies, the greeting and then the QUIT reply, as
                        // the third and fourth arguments.
                        m_ResultMessage = MyResource.GetMessage(1200, new string[] { inFQDN, inPort.ToString(), r, r2 });
                        return true;
                    }

                }

            }
            catch (Exception ex)
            {
                // Any exception from name lookup, connecting, reading or writing lands here,
                // timeouts included, and becomes a false result with message 1999 and the
                // exception text; by then the using blocks have closed the stream and the client.
                m_ResultMessage = MyResource.GetMessage(1999, new string[] { inFQDN, inPort.ToString(), Common.UserException.GetExceptionMessage(ex) });
                return false;
            }
        }

        private string ReceiveData(System.Net.Sockets.NetworkStream inStream)
        {
            // Takes whatever a single Read returns, at most 1024 bytes, and decodes it with code
            // page 50220, the same encoding SendData writes with.
            System.Text.Encoding JIS = System.Text.Encoding.GetEncoding(50220);
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            byte[] resBytes = new byte[1024];
            int resSize = inStream.Read(resBytes, 0, resBytes.Length);
            ms.Write(resBytes, 0, resSize);
            String sendMessage = JIS.GetString(ms.ToArray());
            ms.Close();

            return sendMessage;
        }

        private void SendData(System.Net.Sockets.NetworkStream inStream, string inSendString)
        {
            // For ASCII text such as the QUIT command, code page 50220 produces the same bytes as
            // plain ASCII.
            Byte[] sendBytes = System.Text.Encoding.GetEncoding(50220).GetBytes(inSendString);
            inStream.Write(sendBytes, 0, sendBytes.Length);
        }
    }
}
