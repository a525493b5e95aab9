/*
 * Integer codes for the two mail character encodings, UTF-8 and ISO-2022-JP.
 */
using System.Net.Mail;

namespace lorrevia.com.Bridge.Mail
{
    public enum MailEncoding : int
    {
        UTF_8 = 100,
        ISO_2022_JP = 200
    }
}
