/*
 * Holds the parts of an outgoing mail (sender, recipient lists, subject, body, attachment paths
 * and formatting options) and turns them into a System.Net.Mail.MailMessage in GetMailMessage.
 * Each address list can be set as an array, as a shared List or as one string that
 * Common.CheckMethod splits and joins. When Subject_UseOriginalEditor is true, the subject and the
 * attachment file names are cut into UTF-8 byte chunks, and doOriginalEdit and doSetBEncode write
 * each chunk as its own encoded-word. The constructor leaves every list and string empty, so From
 * must be set before GetMailMessage, because an empty address cannot form a MailAddress.
 */
using System.Collections.Generic;
using System.Text;
using System.IO;
using System;

namespace lorrevia.com.Bridge.Mail
{
    /// <summary>MailMessageを作成します。</summary>
    public class SMTPMessage : Common.DisposeBase
    {
        #region メールプロンパティ

        /// <summary>送信元アドレス</summary>
        private string m_From;

        /// <summary>送信元アドレス</summary>
        public string From
        {
            get { return m_From; }
            set { m_From = value; }
        }

        /// <summary>宛先アドレス</summary>
        private List<string> m_ToList;

        /// <summary>宛先アドレスです。</summary>
        public string[] Tos
        {
            // The array getter returns a copy and the setter copies the given array, whereas
            // ToList hands out and takes the list itself, so edits made through ToList change this
            // message.
            get { return m_ToList.ToArray(); }
            set { m_ToList = new List<string>(value); }
        }

        /// <summary>宛先アドレスです。</summary>
        public List<string> ToList
        {
            get { return m_ToList; }
            set { m_ToList = value; }
        }

        /// <summary>宛先アドレスです。</summary>
        public string TosString
        {
            get { return GetAddrString(m_ToList); }
            // The string form goes through Common.CheckMethod each way: the getter joins the
            // current list, and the setter replaces the list with a new one.
            set { m_ToList = SetAddrString(value); }
        }

        /// <summary>アドレス項目から文字にする</summary>
        private static string GetAddrString(List<string> inAddrList)
        {
            return Common.CheckMethod.CombineMailAddr(inAddrList.ToArray());
        }

        /// <summary>文字からアドレス項目にする</summary>
        private static List<string> SetAddrString(string inAddrString)
        {
            return new List<string>(Common.CheckMethod.SplitMailAddr(inAddrString));
        }

        /// <summary>CCアドレス</summary>
        private List<string> m_CCList;

        /// <summary>CCアドレスです。</summary>
        public string[] CCs
        {
            get { return m_CCList.ToArray(); }
            set { m_CCList = new List<string>(value); }
        }

        /// <summary>CCアドレスです。</summary>
        public List<string> CCList
        {
            get { return m_CCList; }
            set { m_CCList = value; }
        }

        /// <summary>CCアドレスです。</summary>
        public string CCsString
        {
            get { return GetAddrString(m_CCList); }
            set { m_CCList = SetAddrString(value); }
        }

        /// <summary>BCCアドレス</summary>
        private List<string> m_BCCList;

        /// <summary>BCCアドレスです。</summary>
        public string[] BCCs
        {
            get { return m_BCCList.ToArray(); }
            set { m_BCCList = new List<string>(value); }
        }

        /// <summary>BCCアドレスです。</summary>
        public List<string> BCCList
        {
            get { return m_BCCList; }
            set { m_BCCList = value; }
        }

        /// <summary>BCCアドレスです。</summary>
        public string BCCsString
        {
            get { return GetAddrString(m_BCCList); }
            set { m_BCCList = SetAddrString(value); }
        }

        /// <summary>ReplyToアドレス</summary>
        private List<string> m_ReplyToList;

        /// <summary>ReplyToアドレスです。</summary>
        public string[] ReplyTos
        {
            get { return m_ReplyToList.ToArray(); }
            set { m_ReplyToList = new List<string>(value); }
        }

        /// <summary>ReplyToアドレスです。</summary>
        public List<string> ReplyToList
        {
            get { return m_ReplyToList; }
            set { m_ReplyToList = value; }
        }

        /// <summary>ReplyToアドレスです。</summary>
        public string ReplyTosString
        {
            get { return GetAddrString(m_ReplyToList); }
            set { m_ReplyToList = SetAddrString(value); }
        }

        /// <summary>件名</summary>
        private string m_Subject;

        /// <summary>件名</summary>
        public string Subject
        {
            get { return m_Subject; }
            set { m_Subject = value; }
        }

        /// <summary>本文</summary>
        private string m_Body;

        /// <summary>本文</summary>
        public string Body
        {
            get { return m_Body; }
            set { m_Body = value; }
        }

        /// <summary>添付ファイルパス</summary>
        private List<string> m_AttachmentsPaths;

        /// <summary>添付ファイルパス</summary>
        public List<string> AttachmentFiles
        {
            get { return m_AttachmentsPaths; }
            set { m_AttachmentsPaths = value; }
        }

        #endregion

        #region 指定プロパティ
        /// <summary>件名を独自の成形を行う。既定はTrue</summary>
        public bool Subject_UseOriginalEditor { get; set; }

        /// <summary>
        /// 件名を独自の成形を行う場合の最初の行数上限値。
        /// Subject_UseOriginalEditorがTrueの場合のみ使用される。
        /// 
        /// この値を変更したら、Subject_HeaderBytes_Maximum_2ndの値も同様に変更すること。
        /// 既定値は<see cref="Default_Subject_HeaderBytes_Maximum_1st"/>
        /// </summary>
        public int Subject_HeaderBytes_Maximum_1st { get; set; }

        /// <summary>
        /// 件名文字数、既定の36
        /// </summary>
        public static int Default_Subject_HeaderBytes_Maximum_1st { get { return 36; } }

        /// <summary>
        /// 件名を独自の成形を行う場合の2行目以上の行数上限値。
        /// Subject_UseOriginalEditorがTrueの場合のみ使用される。
        /// 
        /// この値を変更したら、Subject_HeaderBytes_Maximum_1stの値も同様に変更すること。
        /// 既定値は<see cref="Default_Subject_HeaderBytes_Maximum_2nd"/>
        /// </summary>
        public int Subject_HeaderBytes_Maximum_2nd { get; set; }

        /// <summary>
        /// 件名文字数、既定の42
        /// </summary>
        public static int Default_Subject_HeaderBytes_Maximum_2nd { get { return 42; } }

        /// <summary>本文のエンコーディング</summary>
        public MailEncoding Body_MailEncoding { get; set; }

        #endregion

        #region プライベートメソッド

        /// <summary>MailMessageを作成する</summary>
        internal System.Net.Mail.MailMessage GetMailMessage()
        {
            //メールオブジェクトの生成
            var mail = new System.Net.Mail.MailMessage();

            //送信元アドレス
            mail.From = new System.Net.Mail.MailAddress(m_From);

            //宛先アドレス
            foreach (var str in m_ToList)
            {
                // Empty entries are skipped rather than passed to Add; the same rule holds for the
                // CC, BCC and ReplyTo loops below.
                if (str.Length != 0)
                {
                    mail.To.Add(str);
                }
            }

            //CCアドレス
            foreach (var str in m_CCList)
            {
                if (str.Length != 0)
                {
                    mail.CC.Add(str);
                }
            }

            //BCCアドレス
            foreach (var str in m_BCCList)
            {
                if (str.Length != 0)
                {
                    mail.Bcc.Add(str);
                }
            }

            //ReplyToアドレス
            foreach (var str in m_ReplyToList)
            {
                if (str.Length != 0)
                {
                    mail.ReplyToList.Add(str);
                }
            }

            //件名
            if (Subject_UseOriginalEditor) { mail.Subject = doOriginalEdit(m_Subject); }
            else { mail.Subject = m_Subject; }

            //本文
            mail.Body = m_Body;

            //本文エンコーディング
            if (Body_MailEncoding == MailEncoding.UTF_8)
            {
                // MailEncoding.UTF_8, the constructor default, maps to UTF-8; any other value
                // takes the else branch and gets Common.TextEncode.JIS.
                mail.BodyEncoding = Encoding.UTF8;
            }
            else
            {
                mail.BodyEncoding = Common.TextEncode.JIS;
            }

            //HTML可否
            mail.IsBodyHtml = false;

            //添付ファイル
            foreach (var str in m_AttachmentsPaths)
            {
                // Attachments are added in list order, and a path to a missing file stops the
                // build with the UserException from doGetAttachment.
                mail.Attachments.Add(doGetAttachment(str));
            }

            // The caller owns the returned message and its attachments, including any file streams
            // that doGetAttachment opened.
            return mail;
        }

        /// <summary>添付ファイルの作成</summary>
        /// <param name="inFilePath">添付ファイルのパス</param>
        private System.Net.Mail.Attachment doGetAttachment(string inFilePath)
        {
            var fi = new System.IO.FileInfo(inFilePath);
            // The existence check comes first, so both branches below fail the same way, with a
            // UserException that names the path.
            if (fi.Exists == false)
            {
                throw new Common.UserException("Attachment File Not Found : " + inFilePath);
            }
            // The attachment form follows the subject option, so turning Subject_UseOriginalEditor
            // off also changes how file names are encoded.
            if (!Subject_UseOriginalEditor)
            {
                // 独自編集しない場合はレガシーの処理
                return new System.Net.Mail.Attachment(inFilePath);
            }
            //独自編集をする場合は、ファイル名もエンコードして設定する

            // 新規添付ファイルの作成
            string ext = fi.Extension.ToLower();
            string mediaType;
            // The extension was lowercased, so "a.PDF" and "a.pdf" both get application/pdf; any
            // other extension, or none, is sent as application/octet-stream.
            if (ext == ".pdf")
            {
                mediaType = System.Net.Mime.MediaTypeNames.Application.Pdf;
            }
            else if (ext == ".zip")
            {
                mediaType = System.Net.Mime.MediaTypeNames.Application.Zip;
            }
            else
            {
                mediaType = System.Net.Mime.MediaTypeNames.Application.Octet;
            }

            // The opened file stream belongs to the Attachment, which releases it when the
            // attachment or its MailMessage is disposed. The file name passes through
            // doOriginalEdit, so it reaches ContentDisposition as utf-8 encoded-words.
            return new System.Net.Mail.Attachment(fi.OpenRead(), new System.Net.Mime.ContentType(mediaType)) { ContentDisposition = { FileName = doOriginalEdit(fi.Name) } };
        }

        /// <summary>件名を独自に成形する</summary>
        private string doOriginalEdit(string inSubject)
        {
            // Walks the text one char at a time and measures each char's UTF-8 length. It flushes
            // the buffer as an encoded-word whenever the next char would push it past the current
            // limit: Subject_HeaderBytes_Maximum_1st for the first word and
            // Subject_HeaderBytes_Maximum_2nd after that, so a char is never split across words.
            // With the defaults 36 and 42, 20 Japanese chars of 3 bytes each give a first word of
            // 12 chars (36 bytes) and a second word of 8 chars (24 bytes).
            StringBuilder sb = new StringBuilder();
            // Both limits must stay at or below 78, the buffer size; with a larger limit a chunk
            // could outgrow the buffer and Array.Copy would throw.
            byte[] subjectBytes = new byte[78];
            int bytesPosition = 0;
            int subjectHeaderBytesMaximum = Subject_HeaderBytes_Maximum_1st;
            for (int i = 0; i < inSubject.Length; i++)
            {
                byte[] b = System.Text.Encoding.UTF8.GetBytes(inSubject.Substring(i, 1));
                if (bytesPosition + b.Length > subjectHeaderBytesMaximum)
                {
                    doSetBEncode(sb, subjectBytes, bytesPosition);
                    bytesPosition = 0;
                    subjectHeaderBytesMaximum = Subject_HeaderBytes_Maximum_2nd;
                }
                Array.Copy(b, 0, subjectBytes, bytesPosition, b.Length);
                bytesPosition += b.Length;
            }
            // Flushes the last partial chunk; for an empty subject nothing was buffered, so the
            // result is an empty string.
            doSetBEncode(sb, subjectBytes, bytesPosition);
            return sb.ToString();
        }

        /// <summary>独自に成形した件名を内部処理用StringBuilderに格納する</summary>
        private void doSetBEncode(StringBuilder inStringBuilder, byte[] inSubjectBytes, int inPosition)
        {
            // A zero-length chunk writes nothing. This keeps an empty input empty, and it also
            // avoids an empty word when the first char alone exceeds the limit.
            if (inPosition == 0) { return; }
            if (inStringBuilder.Length != 0)
            {
                // Words after the first are separated by one space; decoders drop whitespace
                // between adjacent encoded-words, so the parts rejoin into the original text.
                inStringBuilder.Append(" ");
            }
            byte[] textBytes = new byte[inPosition];
            Array.Copy(inSubjectBytes, 0, textBytes, 0, inPosition);
            string base64 = Common.ConvertMethod.Byte2Base64(textBytes);
            // The utf-8 charset label matches how doOriginalEdit produced the bytes.
            inStringBuilder.Append(string.Format("=?{0}?B?{1}?=", "utf-8", base64));
        }

        #endregion

        #region コンストラクタ・デストラクタ
        /// <summary>コンストラクタ</summary>
        public SMTPMessage() : base()
        {
            m_From = string.Empty;
            m_ToList = new List<string>();
            m_CCList = new List<string>();
            m_BCCList = new List<string>();
            m_ReplyToList = new List<string>();
            m_Subject = string.Empty;
            m_Body = string.Empty;
            m_AttachmentsPaths = new List<string>();

            // The defaults turn custom subject folding on with limits of 36 and 42 bytes and
            // select a UTF-8 body.
            Subject_UseOriginalEditor = true;
            Subject_HeaderBytes_Maximum_1st = Default_Subject_HeaderBytes_Maximum_1st;
            Subject_HeaderBytes_Maximum_2nd = Default_Subject_HeaderBytes_Maximum_2nd;
            Body_MailEncoding = MailEncoding.UTF_8;
        }
        #endregion
    }
}
