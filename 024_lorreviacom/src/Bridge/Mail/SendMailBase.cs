/*
 * Adds sending to SMTPMessage. Subclasses supply a configured SmtpClient through doGetSmtpClient,
 * which the SmtpClient property calls on first use and then caches. Both Send overloads build a
 * fresh MailMessage and hand it to that client, and doRelease disposes the client.
 */
namespace lorrevia.com.Bridge.Mail
{
    /// <summary>MailMessageを送信します。</summary>
    public abstract class SendMailBase : SMTPMessage
    {
        /// <summary>メール送信クラスのSmtpClientを作成する</summary>
        protected abstract System.Net.Mail.SmtpClient doGetSmtpClient();

        /// <summary>メール送信クラスのSmtpClient</summary>
        protected System.Net.Mail.SmtpClient SmtpClient
        {
            get
            {
                if (m_SmtpClient == null)
                {
                    // The client is built only once per instance, so settings changed after the
                    // first Send do not reach the cached client.
                    m_SmtpClient = doGetSmtpClient();
                }
                return m_SmtpClient;
            }
        }
        private System.Net.Mail.SmtpClient m_SmtpClient = null;

        /// <summary>コンストラクタ</summary>
        public SendMailBase()
            : base()
        {
            AddRelease(doRelease);
        }

        /// <summary>
        /// 解放処理
        /// </summary>
        private void doRelease()
        {
            if (m_SmtpClient != null) {
                m_SmtpClient.Dispose();
                // Clearing the field makes a later access build a new client instead of reusing
                // the disposed one.
                m_SmtpClient = null;
            }
        }

        /// <summary>現在の内容で送信する</summary>
        public void Send()
        {
            SmtpClient.Send(GetMailMessage());
        }

        /// <summary>
        /// 別のSMTPMessageクラスの内容でメールを送信する
        /// </summary>
        /// <param name="inSMTPMessage">別のSMTPMessageクラス</param>
        public void Send(SMTPMessage inSMTPMessage)
        {
            SmtpClient.Send(inSMTPMessage.GetMailMessage());
        }
}
}
