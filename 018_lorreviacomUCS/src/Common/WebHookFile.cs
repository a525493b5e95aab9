/*
 * Stores one web hook request as a single-line file and reads it back. The first constructor takes
 * the request fields, draws a new ID and builds a file name from a kind prefix, that ID and the
 * .ucswebhook extension. It also picks a folder under INISystem.WebHookFolderPath. Save writes the
 * fields to a temporary file and renames it into place, and the path constructor rebuilds the same
 * fields from such a file. Rename2FailFile and DeleteFile act on WebHookFilePath, which is
 * recomputed from the current folder and name on every read.
 */
using System;
using System.DirectoryServices;
using System.IO;
using System.Text;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// ＷＥＢフック依頼データ　クラス
    /// </summary>
    public class WebHookFile
    {
        /// <summary>ＷＥＢフック依頼データ種類コード　値挙</summary>
        public enum WebHookTypeCode
        {
            /// <summary>Kicker</summary>
            Kicker = 100
            ,

            /// <summary>Slack</summary>
            Slack = 200
            ,

            /// <summary>Teams</summary>
            Teams = 300
        };

        /// <summary>
        /// Extension of a finished request file. Save gives a file this name only after its content
        /// is written, and Rename2FailFile swaps it for c_FailExtension.
        /// </summary>
        public const string c_FileExtension = ".ucswebhook";

        public const string c_FailExtension = ".ucswebhook_error";

        /// <summary>
        /// Kind prefixes that the first constructor puts at the start of file names and that
        /// GetWebHookTypeFromFileName matches. They are upper case because that method compares
        /// them against an upper-cased name.
        /// </summary>
        public const string c_FileName_Prefix_Kicker = "K_";

        public const string c_FileName_Prefix_Slack = "S_";

        public const string c_FileName_Prefix_Teams = "T_";

        public const string c_Addr_Prefix_Kicker = "kicker.";

        public const string c_Addr_Prefix_Slack = "slack.";

        public const string c_Addr_Prefix_Teams = "teams.";

        /// <summary>
        /// Maps a file name back to its kind by its prefix, ignoring case: "k_1.ucswebhook" becomes
        /// "K_1.UCSWEBHOOK" and gives Kicker. Any name without a K_ or S_ prefix falls through to
        /// Teams, whatever it starts with.
        /// </summary>
        public static WebHookTypeCode GetWebHookTypeFromFileName(string inFileName)
        {
            string vFileName = inFileName.ToUpper();

            if (vFileName.StartsWith(c_FileName_Prefix_Kicker))
            {
                return WebHookTypeCode.Kicker;
            }
            else if (vFileName.StartsWith(c_FileName_Prefix_Slack))
            {
                return WebHookTypeCode.Slack;
            }
            else
            {
                return WebHookTypeCode.Teams;
            }
        }

        /// <summary>ＷＥＢフック依頼データフォルダパス　読取専用フィールド</summary>
        public string WebHookFolderPath
        {
            get;
            private set;
        }

        /// <summary>ＷＥＢフック依頼データファイル名　読取専用フィールド</summary>
        public string WebHookFileName
        {
            get;
            private set;
        }

        /// <summary>ＷＥＢフック依頼データファイルパス　読取専用フィールド</summary>
        public string WebHookFilePath
        {
            get
            {
                // Recomputed on each read, so once Rename2FailFile changes WebHookFileName, this
                // returns the new path.
                return Path.Combine(this.WebHookFolderPath, this.WebHookFileName);
            }
        }

        /// <summary>ＷＥＢフック依頼データＩＤ　読取専用フィールド</summary>
        public string WebHookID
        {
            get;
            private set;
        }

        /// <summary>　依頼主ＩＤ　読取専用フィールド</summary>
        public string OwnerID
        {
            get;
            private set;
        }

        /// <summary>　依頼主ＣＤ　読取専用フィールド</summary>
        public string OwnerCD
        {
            get;
            private set;
        }

        /// <summary>　依頼主名称　読取専用フィールド</summary>
        public string OwnerName
        {
            get;
            private set;
        }

        /// <summary>　メール通知情報ＩＤ　読取専用フィールド</summary>
        public string MailNotificationID
        {
            get;
            private set;
        }

        /// <summary>　メール通知情報ＣＤ　読取専用フィールド</summary>
        public string MailNotificationCD
        {
            get;
            private set;
        }

        /// <summary>　オンデマンド　メール通知情報ＩＤ　読取専用フィールド</summary>
        public string MailNotificationOnDemandID
        {
            get;
            private set;
        }

        /// <summary>　宛先メールアドレス　フィールド</summary>
        public string ToAddr
        {
            // ToAddr is the only request field with a public setter, so the address can still be
            // changed between construction and Save.
            get;
            set;
        }

        /// <summary>メッセージコード　読取専用フィールド</summary>
        public string MessageCD
        {
            get;
            private set;
        }

        /// <summary>件名　フィールド</summary>
        public string Subject
        {
            get;
            private set;
        }

        /// <summary>本文　フィールド</summary>
        public string Body
        {
            get;
            private set;
        }

        /// <summary>　コンソールID　フィールド</summary>
        public string ConsoleID
        {
            get;
            private set;
        }

        public WebHookFile(string inOwnerID, string inOwnerCD, string inOwnerName, string inMailNotificationID, string inMailNotificationCD, string inMailNotificationOnDemandID, WebHookTypeCode inWebHookType, string inToAddr, string inMessageCD, string inSubject, string inBody, string inCondoleID)
        {
            //  ＷＥＢフック依頼データＩＤ
            this.WebHookID = Bridge.Common.GUID.GetGUID();

            //  ＷＥＢフック依頼データ－ファイル名
            if (inWebHookType == WebHookTypeCode.Kicker)
            {
                // GetWebHookTypeFromFileName reads back the prefix chosen here, so these branches
                // and that method must keep the same prefixes. Any type other than Kicker or Slack
                // gets the Teams prefix.
                this.WebHookFileName = c_FileName_Prefix_Kicker + this.WebHookID + c_FileExtension;
            }
            else if (inWebHookType == WebHookTypeCode.Slack)
            {
                this.WebHookFileName = c_FileName_Prefix_Slack + this.WebHookID + c_FileExtension;
            }
            else
            {
                this.WebHookFileName = c_FileName_Prefix_Teams + this.WebHookID + c_FileExtension;
            }

            // An empty owner code puts the file directly in the base folder. Otherwise it goes
            // into a subfolder named by the code: base "/hooks" and code "A01" give "/hooks/A01".
            // That folder is created here if missing, so Save can write into it.
            if (inOwnerCD.Length == 0)
            {
                this.WebHookFolderPath = INISystem.WebHookFolderPath;
            }
            else
            {
                //  ＷＥＢフック依頼データ－フォルダパス
                this.WebHookFolderPath = Path.Combine(INISystem.WebHookFolderPath, inOwnerCD);
                if (!Directory.Exists(this.WebHookFolderPath))
                {
                    Directory.CreateDirectory(this.WebHookFolderPath);
                }
            }

            //  依頼主ＩＤ
            this.OwnerID = inOwnerID;

            //  依頼主ＣＤ
            this.OwnerCD = inOwnerCD;

            //  依頼主名称
            this.OwnerName = inOwnerName;

            //  メール通知情報ＩＤ
            this.MailNotificationID = inMailNotificationID;

            //  メール通知情報ＣＤ
            this.MailNotificationCD = inMailNotificationCD;

            //  オンデマンド　メール通知情報ＩＤ
            this.MailNotificationOnDemandID = inMailNotificationOnDemandID;

            //  宛先メールアドレス
            this.ToAddr = inToAddr;

            //  メッセージコード
            this.MessageCD = inMessageCD;

            //  件名
            this.Subject = inSubject;

            //  本文
            this.Body = inBody;

            //  コンソールＩＤ
            this.ConsoleID = inCondoleID;
        }

        /// <summary>
        /// Loads a request from a file written by Save. The folder path is everything before the
        /// file name, so "/hooks/A01/K_x.ucswebhook" gives "/hooks/A01/" with its trailing
        /// separator kept, and Path.Combine accepts that when WebHookFilePath is rebuilt.
        /// </summary>
        public WebHookFile(string inFilePath)
        {
            this.WebHookFileName = System.IO.Path.GetFileName(inFilePath);
            this.WebHookFolderPath = inFilePath.Substring(0, inFilePath.Length - this.WebHookFileName.Length);
            // The file name must be set above because doGetMutexName reads it. Save builds its
            // WaitMutex from the same name.
            using (Bridge.Common.WaitMutex vWaitMutex = new Bridge.Common.WaitMutex(this.doGetMutexName()))
            {
                using (Bridge.Common.TextReader vTextReader = new Bridge.Common.TextReader(inFilePath, FileShare.Read, Encoding.UTF8))
                {
                    // A file with no line at all is rejected with a UserException instead of
                    // leaving the fields unset.
                    if (!vTextReader.Read())
                    {
                        throw new Bridge.Common.UserException("WebHookFile Format Error");
                    }

                    // Items 0 to 9 must follow the order Save writes. MessageCD sits at index 10,
                    // even though the first constructor takes it before the subject.
                    Bridge.Common.BSTRX vLine = new Bridge.Common.BSTRX(vTextReader.Line, Bridge.Common.BSTRX.StringStyle.Base64Extension);
                    this.WebHookID = vLine[0];
                    this.OwnerID = vLine[1];
                    this.OwnerCD = vLine[2];
                    this.OwnerName = vLine[3];
                    this.MailNotificationID = vLine[4];
                    this.MailNotificationCD = vLine[5];
                    this.MailNotificationOnDemandID = vLine[6];
                    this.ToAddr = vLine[7];
                    this.Subject = vLine[8];
                    this.Body = vLine[9];
                    // Older lines with fewer items still load. With 10 items, both MessageCD and
                    // ConsoleID become empty; with 11 items, only ConsoleID does.
                    if (vLine.Items.Length < 11)
                    {
                        this.MessageCD = string.Empty;
                    }
                    else
                    {
                        this.MessageCD = vLine[10];
                    }

                    if (vLine.Items.Length < 12)
                    {
                        this.ConsoleID = string.Empty;
                    }
                    else
                    {
                        this.ConsoleID = vLine[11];
                    }
                }
            }
        }

        /// <summary>
        /// Full type name plus the lower-cased file name, e.g.
        /// "lorrevia.com.UCS.Common.WebHookFile.k_abc.ucswebhook", so file names that differ only
        /// in case share one mutex name.
        /// </summary>
        private string doGetMutexName()
        {
            return this.GetType().ToString() + "." + this.WebHookFileName.ToLower();
        }

        public void Save()
        {
            // The write and the rename both run inside the same WaitMutex name that the path
            // constructor uses.
            using (Bridge.Common.WaitMutex vWaitMutex = new Bridge.Common.WaitMutex(this.doGetMutexName()))
            {
                // The temporary name is the ID plus ".tmp" in the same folder, so the request
                // appears under its .ucswebhook name only after the writer is disposed and the
                // content is complete. File.Move throws if a file already exists at
                // WebHookFilePath.
                string vTempFilePath = Path.Combine(this.WebHookFolderPath, this.WebHookID + ".tmp");
                using (Bridge.Common.TextWriter vTextWriter = new Bridge.Common.TextWriter(vTempFilePath, FileShare.None, FileMode.Create, Encoding.UTF8))
                {
                    // All 12 items are always written, in the order the path constructor reads
                    // them. Changing an index here needs the same change there.
                    Bridge.Common.BSTRX vLine = new Bridge.Common.BSTRX(12);
                    vLine[0] = this.WebHookID;
                    vLine[1] = this.OwnerID;
                    vLine[2] = this.OwnerCD;
                    vLine[3] = this.OwnerName;
                    vLine[4] = this.MailNotificationID;
                    vLine[5] = this.MailNotificationCD;
                    vLine[6] = this.MailNotificationOnDemandID;
                    vLine[7] = this.ToAddr;
                    vLine[8] = this.Subject;
                    vLine[9] = this.Body;
                    vLine[10] = this.MessageCD;
                    vLine[11] = this.ConsoleID;
                    vTextWriter.Write(vLine.Base64Extension);
                }

                //  ＷＥＢフック依頼データ　一時ファイルをリネームする
                System.IO.File.Move(vTempFilePath, WebHookFilePath);
            }
        }

        /// <summary>_FAILファイルにリネームする</summary>
        public void Rename2FailFile()
        {
            // The FileInfo is taken before the name changes, so it still points at the old file.
            // The new name keeps the stem and swaps the extension: "K_abc.ucswebhook" becomes
            // "K_abc.ucswebhook_error", and MoveTo targets the new WebHookFilePath.
            FileInfo vFileInfo = new FileInfo(this.WebHookFilePath);
            this.WebHookFileName = Path.GetFileNameWithoutExtension(this.WebHookFileName) + c_FailExtension;
            vFileInfo.MoveTo(this.WebHookFilePath);
        }

        /// <summary>ディスク上のファイルを削除します。</summary>
        public void DeleteFile()
        {
            // Deletes whatever WebHookFilePath points to now, so after Rename2FailFile it removes
            // the _error file.
            System.IO.File.Delete(this.WebHookFilePath);
        }
    }
}
