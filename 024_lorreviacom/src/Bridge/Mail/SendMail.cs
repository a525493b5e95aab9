namespace lorrevia.com.Bridge.Mail
{
    /// <summary>メールを送信します。</summary>
    public class SendMail : SendMailBase
    {
        /// <summary>送信タイプです。</summary>
        public SendTypeCode SendType { get { return m_SendType; } }

        /// <summary>送信タイプを定義します。</summary>
        public enum SendTypeCode
        {
            /// <summary>SMTP。ポート25</summary>
            SMTP = 100,
            /// <summary>SMTP認証。ポート587</summary>
            SMTP_AUTH = 200,
            /// <summary>SMTPs。ポート587</summary>
            SMTPs = 300,
            /// <summary>SMTPs認証。ポート587</summary>
            SMTPs_AUTH = 400,
        }

        /// <summary>送信タイプ。</summary>
        private SendTypeCode m_SendType;

        /// <summary>メールサーバーのFQDN。</summary>
        private string m_MailServerFQDN;

        /// <summary>メールポート番号。</summary>
        private int m_MailPort;

        /// <summary>ユーザー名。</summary>
        private string m_UserName;

        /// <summary>ユーザーパスワード。</summary>
        private string m_UserPassword;

        /// <summary>メールサーバーのFQDNです。</summary>
        public string MailServerFQDN { get { return m_MailServerFQDN; } }

        /// <summary>メールポート番号です。</summary>
        public int MailPort
        {
            get
            {
                // -1 means no port was given, so the port follows the send type: 25 for plain
                // SMTP, 587 for SMTP with login, and 587 for both encrypted types, since the
                // built-in client upgrades the connection in place. Any other value
                // passed to the constructor is used as is.
                if (m_MailPort == -1)
                {
                    if (m_SendType == SendTypeCode.SMTP) { return 25; }
                    if (m_SendType == SendTypeCode.SMTP_AUTH) { return 587; }
                    // Both SMTPs and SMTPs_AUTH fall through to 587, so a new send type added to
                    // the enum also gets 587 unless it is tested above.
                    return 587;
                }
                return m_MailPort;
            }
        }

        /// <summary>
        /// ユーザー名。
        /// SendType.SMTP_AUTH、SendType.SMTPs_AUTHの場合は必須です
        /// </summary>
        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        /// <summary>
        /// ユーザーパスワード。
        /// SendType.SMTP_AUTH、SendType.SMTPs_AUTHの場合は必須です
        /// </summary>
        public string UserPassword
        {
            get { return m_UserPassword; }
            set { m_UserPassword = value; }
        }

        /// <summary>
        /// メールタイムアウト(ミリ秒)。既定値:120秒=120,000ミリ秒
        /// </summary>
        public int SendTimeoutMilliseconds
        {
            get { return m_SendTimeoutMilliseconds; }
            set { m_SendTimeoutMilliseconds = value; }
        }

        /// <summary>メール送信クラスのSmtpClientを作成する</summary>
        protected override System.Net.Mail.SmtpClient doGetSmtpClient()
        {
            // Called once per instance through SendMailBase.SmtpClient, so host, port,
            // credentials, SSL and timeout are fixed when the client is first used. Changing
            // UserName, UserPassword or SendTimeoutMilliseconds after the first Send has no effect
            // on this instance.
            var mySmtpClient = new System.Net.Mail.SmtpClient();
            mySmtpClient.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
            mySmtpClient.Host = m_MailServerFQDN;
            mySmtpClient.Port = MailPort;
            mySmtpClient.UseDefaultCredentials = false;
            // Credentials are checked only for the two AUTH types. For SMTP and SMTPs, any
            // UserName or UserPassword that was set is ignored.
            if (m_SendType == SendTypeCode.SMTP_AUTH || m_SendType == SendTypeCode.SMTPs_AUTH)
            {
                // Only null is rejected. An empty user name or password passes this check and
                // reaches the server.
                if (m_UserName == null) {
                    throw new Common.UserException("UserName is null!");
                }
                if (m_UserPassword == null)
                {
                    throw new Common.UserException("UserPassword is null!");
                }
                mySmtpClient.Credentials = new System.Net.NetworkCredential(m_UserName, m_UserPassword);
            }

            // The encrypted types rely on EnableSsl alone. The port, whether 587 by default or
            // given explicitly, is not checked against the type.
            if (m_SendType == SendTypeCode.SMTPs || m_SendType == SendTypeCode.SMTPs_AUTH)
            {
                mySmtpClient.EnableSsl = true;
            }

            // Set last so that the configured value, 120000 ms by default, applies whatever the
            // send type is.
            mySmtpClient.Timeout = m_SendTimeoutMilliseconds;
            return mySmtpClient;
        }

        /// <summary>メールタイムアウト(ミリ秒)。既定値:120秒=120,000ミリ秒</summary>
        private int m_SendTimeoutMilliseconds = 120000;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="inMailServerFQDN">メールサーバーのFQDN</param>
        public SendMail(string inMailServerFQDN)
            : this(SendTypeCode.SMTP, inMailServerFQDN, -1)
        { 
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="inSendType">送信タイプ</param>
        /// <param name="inMailServerFQDN">メールサーバーのFQDN</param>
        public SendMail(SendTypeCode inSendType, string inMailServerFQDN)
            : this(inSendType, inMailServerFQDN, -1)
        { 
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="inSendTypeCode">送信タイプ</param>
        /// <param name="inMailServerFQDN">メールサーバーのFQDN</param>
        /// <param name="inMailPort">メールポート</param>
        public SendMail(SendTypeCode inSendTypeCode, string inMailServerFQDN, int inMailPort)
        {
            // m_MailPort keeps -1 as the marker for "use the default port"; MailPort resolves it
            // when read.
            m_SendType = inSendTypeCode;
            m_MailServerFQDN = inMailServerFQDN;
            m_MailPort = inMailPort;
        }
    }
}
