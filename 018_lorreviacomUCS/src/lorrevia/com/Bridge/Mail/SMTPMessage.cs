/*
 * Collects the parts of a plain text mail and turns them into a System.Net.Mail.MailMessage. Each
 * address group is kept as a list of strings and exposed three ways: as the live list, as an array
 * copy, and as one combined string handled by CheckMethod. GetMailMessage copies the non-empty
 * addresses, subject, body and attachments into a new message. When Subject_UseOriginalEditor is
 * on, the subject and attachment file names are cut into UTF-8 chunks of limited byte size, and
 * each chunk becomes its own Base64 encoded word.
 */
namespace lorrevia.com.Bridge.Mail
{
    using System.Text;

    public class SMTPMessage : lorrevia.com.Bridge.Common.DisposeBase
    {
        private string m_From;
        private System.Collections.Generic.List<string> m_ToList;
        private System.Collections.Generic.List<string> m_CCList;
        private System.Collections.Generic.List<string> m_BCCList;
        private System.Collections.Generic.List<string> m_ReplyToList;
        private string m_Subject;
        private string m_Body;
        private System.Collections.Generic.List<string> m_AttachmentsPaths;

        public string From
        {
            get { return m_From; }
            set { m_From = value; }
        }
        /// <summary>
        /// The getter returns a new array, so changing it does not change the message; ToList
        /// returns the list itself.
        /// </summary>
        public string[] Tos
        {
            get { return m_ToList.ToArray(); }
            set { m_ToList = new System.Collections.Generic.List<string>(value); }
        }
        public System.Collections.Generic.List<string> ToList
        {
            get { return m_ToList; }
            set { m_ToList = value; }
        }
        public string TosString
        {
            get { return GetAddrString(m_ToList); }
            // Replaces the whole list with the parts split out by CheckMethod.SplitMailAddr.
            set { m_ToList = SetAddrString(value); }
        }

        private static string GetAddrString(System.Collections.Generic.List<string> inAddrList)
        {
            return lorrevia.com.Bridge.Common.CheckMethod.CombineMailAddr(inAddrList.ToArray());
        }
        private static System.Collections.Generic.List<string> SetAddrString(string inAddrString)
        {
            return new System.Collections.Generic.List<string>(lorrevia.com.Bridge.Common.CheckMethod.SplitMailAddr(inAddrString));
        }

        public string[] CCs
        {
            get { return m_CCList.ToArray(); }
            set { m_CCList = new System.Collections.Generic.List<string>(value); }
        }
        public System.Collections.Generic.List<string> CCList
        {
            get { return m_CCList; }
            set { m_CCList = value; }
        }
        public string CCsString
        {
            get { return GetAddrString(m_CCList); }
            set { m_CCList = SetAddrString(value); }
        }

        public string[] BCCs
        {
            get { return m_BCCList.ToArray(); }
            set { m_BCCList = new System.Collections.Generic.List<string>(value); }
        }
        public System.Collections.Generic.List<string> BCCList
        {
            get { return m_BCCList; }
            set { m_BCCList = value; }
        }
        public string BCCsString
        {
            get { return GetAddrString(m_BCCList); }
            set { m_BCCList = SetAddrString(value); }
        }

        public string[] ReplyTos
        {
            get { return m_ReplyToList.ToArray(); }
            set { m_ReplyToList = new System.Collections.Generic.List<string>(value); }
        }
        public System.Collections.Generic.List<string> ReplyToList
        {
            get { return m_ReplyToList; }
            set { m_ReplyToList = value; }
        }
        public string ReplyTosString
        {
            get { return GetAddrString(m_ReplyToList); }
            set { m_ReplyToList = SetAddrString(value); }
        }
        public string Subject
        {
            get { return m_Subject; }
            set { m_Subject = value; }
        }
        public string Body
        {
            get { return m_Body; }
            set { m_Body = value; }
        }
        public System.Collections.Generic.List<string> AttachmentFiles
        {
            get { return m_AttachmentsPaths; }
            set { m_AttachmentsPaths = value; }
        }
        public bool Subject_UseOriginalEditor { get; set; }
        public int Subject_HeaderBytes_Maximum_1st { get; set; }
        /// <summary>
        /// Byte limits for the first chunk and for each later chunk of an encoded subject or file
        /// name. 36 bytes of UTF-8 become 48 Base64 characters, or 60 with the encoded-word
        /// wrapper; 42 bytes become 56, or 68 with the wrapper.
        /// </summary>
        public static int Default_Subject_HeaderBytes_Maximum_1st
        {
            get { return 36; }
        }
        public int Subject_HeaderBytes_Maximum_2nd { get; set; }
        public static int Default_Subject_HeaderBytes_Maximum_2nd
        {
            get { return 42; }
        }


        public MailEncoding Body_MailEncoding { get; set; }

        internal System.Net.Mail.MailMessage GetMailMessage()
        {
            var l_Ret = new System.Net.Mail.MailMessage();

            // From must be set before this call, since MailAddress rejects the empty string the
            // constructor leaves in it.
            l_Ret.From = new System.Net.Mail.MailAddress(m_From);
            foreach (var l_To in m_ToList)
            {
                // Empty entries are skipped here and in the CC, BCC and reply-to loops below.
                if (l_To.Length == 0)
                {
                    continue;
                }
                l_Ret.To.Add(l_To);
            }
            foreach (var l_CC in m_CCList)
            {
                if (l_CC.Length == 0)
                {
                    continue;
                }
                l_Ret.CC.Add(l_CC);
            }
            foreach (var l_BCC in m_BCCList)
            {
                if (l_BCC.Length == 0)
                {
                    continue;
                }
                l_Ret.Bcc.Add(l_BCC);
            }
            foreach (var l_ReplyTo in m_ReplyToList)
            {
                if (l_ReplyTo.Length == 0)
                {
                    continue;
                }
                l_Ret.ReplyToList.Add(l_ReplyTo);
            }
            if (Subject_UseOriginalEditor)
            {
                l_Ret.Subject = doOriginalEdit(m_Subject);
            }
            else
            {
                l_Ret.Subject = m_Subject;
            }
            l_Ret.Body = m_Body;
            // Any encoding other than UTF_8 sends the body as JIS.
            if (Body_MailEncoding == MailEncoding.UTF_8)
            {
                l_Ret.BodyEncoding = System.Text.Encoding.UTF8;
            }
            else
            {
                l_Ret.BodyEncoding = lorrevia.com.Bridge.Common.TextEncode.JIS;
            }
            l_Ret.IsBodyHtml = false;
            // Each path goes through doGetAttachment; a missing file throws, and no message is
            // returned.
            foreach (var l_AttachmentFile in m_AttachmentsPaths)
            {
               l_Ret.Attachments.Add(doGetAttachment(l_AttachmentFile));
            }
            return l_Ret;
        }
        private System.Net.Mail.Attachment doGetAttachment(string inFilePath)
        {
            var l_FileInfo = new System.IO.FileInfo(inFilePath);
            if (l_FileInfo.Exists == false)
            {
                throw new lorrevia.com.Bridge.Common.UserException("Attachment File Not Found : " + inFilePath);
            }
            // With the original editor off, the framework's own attachment handling sets the name
            // and type. With it on, only .pdf and .zip (in any letter case) get their own types,
            // and every other file is sent as application/octet-stream.
            if (Subject_UseOriginalEditor == false)
            {
                return new System.Net.Mail.Attachment(inFilePath);
            }
            /* Subject_UseOriginalEditor==true */
            var l_Ext = l_FileInfo.Extension.ToLower();
            string l_ContentType;
            if(l_Ext == ".pdf")
            {
                l_ContentType = "application/pdf";
            }
            else if(l_Ext == ".zip")
            {
                l_ContentType = "application/zip";
            }
            else
            {
                l_ContentType = "application/octet-stream";
            }
            // The attachment reads from a stream opened here, so the file stays open until the
            // attachment or its message is disposed.
            var l_Attachment = new System.Net.Mail.Attachment(l_FileInfo.OpenRead(), new System.Net.Mime.ContentType(l_ContentType));
            // The file name goes through the same chunked encoding as the subject.
            l_Attachment.ContentDisposition.FileName = doOriginalEdit(l_FileInfo.Name);
            return l_Attachment;
        }
        /// <summary>
        /// Walks the text one char at a time and adds that char's UTF-8 bytes to a buffer. Whenever
        /// the next char would push the buffer past the limit, the buffer is emitted as an encoded
        /// word first, so the bytes of one char are never split across words. A subject of 30
        /// three-byte characters gives chunks of 12, 14 and 4 characters (36, 42 and 12 bytes).
        /// </summary>
        private string doOriginalEdit(string inSubject)
        {
            var l_Log = new System.Text.StringBuilder();
            // Holds one chunk, so both byte limits must stay at 78 or below, or Array.Copy throws.
            var l_SubjectBytes = new byte[78];
            int l_SubjectPos = 0;
            int l_MaximumBytes = Subject_HeaderBytes_Maximum_1st;
            for (int l_Loop = 0; l_Loop < inSubject.Length; l_Loop++)
            {
                byte[] l_Bytes = System.Text.Encoding.UTF8.GetBytes(inSubject.Substring(l_Loop, 1));
                if ((l_SubjectPos + l_Bytes.Length) > l_MaximumBytes)
                {
                    doSetBEncode(l_Log, l_SubjectBytes, l_SubjectPos);
                    l_SubjectPos = 0;
                    l_MaximumBytes = Subject_HeaderBytes_Maximum_2nd;
                }
                System.Array.Copy(l_Bytes, 0, l_SubjectBytes, l_SubjectPos, l_Bytes.Length);
                l_SubjectPos += l_Bytes.Length;
            }
            doSetBEncode(l_Log, l_SubjectBytes, l_SubjectPos);
            return l_Log.ToString();
        }
        private void doSetBEncode(System.Text.StringBuilder inStringBuilder, byte[] inSubjectBytes, int inPosition)
        {
            // An empty chunk adds nothing, so an empty subject comes back as an empty string.
            if (inPosition == 0)
            {
                return;
            }
            // Encoded words after the first are separated by a single space.
            if (inStringBuilder.Length != 0)
            {
                inStringBuilder.Append(" ");
            }
            /* Base64 */
            var l_Dest = new byte[inPosition];
            System.Array.Copy(inSubjectBytes, 0, l_Dest, 0, inPosition);
            var l_EncodedString = lorrevia.com.Bridge.Common.ConvertMethod.Byte2Base64(l_Dest);
            inStringBuilder.Append(string.Format("=?{0}?B?{1}?=", "utf-8", l_EncodedString));
        }

        public SMTPMessage()
            : base()
        {
            m_From = string.Empty;
            m_ToList = new System.Collections.Generic.List<string>();
            m_CCList = new System.Collections.Generic.List<string>();
            m_BCCList = new System.Collections.Generic.List<string>();
            m_ReplyToList = new System.Collections.Generic.List<string>();
            m_Subject = string.Empty;
            m_Body = string.Empty;
            m_AttachmentsPaths = new System.Collections.Generic.List<string>();
            // By default, subjects and attachment names use the chunked encoding with the 36 and
            // 42 byte limits, and the body is sent as UTF-8.
            Subject_UseOriginalEditor = true;
            Subject_HeaderBytes_Maximum_1st = Default_Subject_HeaderBytes_Maximum_1st;
            Subject_HeaderBytes_Maximum_2nd = Default_Subject_HeaderBytes_Maximum_2nd;
            Body_MailEncoding = MailEncoding.UTF_8;
        }

    }
}
