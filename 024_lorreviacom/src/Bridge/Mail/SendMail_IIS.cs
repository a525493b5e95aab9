/*
 * Sends through the local IIS pickup directory: the client writes each message there instead of
 * contacting a server, so no host or port is set.
 */
namespace lorrevia.com.Bridge.Mail
{
    /// <summary>メールを送信します。</summary>
    public class SendMail_IIS : SendMailBase
    {
        /// <summary>メール送信クラスのSmtpClientを作成する</summary>
        protected override System.Net.Mail.SmtpClient doGetSmtpClient()
        {
            return new System.Net.Mail.SmtpClient() { DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.PickupDirectoryFromIis };
        }
    }
}
