/*
 * Stores one outgoing webhook request as a single-line file in a folder that other code reads
 * back. The field constructor builds a new request: it takes a fresh GUID as its ID and names the
 * file with a type prefix, the ID and ".ucswebhook". It picks a folder under
 * INISystem.WebHookFolderPath, creating an owner subfolder when needed, and Save then writes the
 * file. The path constructor reads such a file back. Save and that constructor both hold a
 * WaitMutex named after the type and the lowercased file name, so a write and a read of the same
 * file are serialized. Rename2FailFile and DeleteFile finish a request by renaming or removing its
 * file.
 */
namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// 外部WebHook送信指示ファイル制御クラス
    /// </summary>
    public class WebHookFile
    {
        /// <summary>
        /// 拡張子
        /// </summary>
        public const string c_FileExtension = ".ucswebhook";

        /// <summary>
        /// 失敗ファイル拡張子
        /// </summary>
        public const string c_FailExtension = ".ucswebhook_error";

        /// <summary>
        /// プリフィックス(Kicker)
        /// </summary>
        public const string c_FileName_Prefix_Kicker = "K_";

        /// <summary>
        /// プリフィックス(Slack)
        /// </summary>
        public const string c_FileName_Prefix_Slack = "S_";

        /// <summary>
        /// プリフィックス(Teams)
        /// </summary>
        public const string c_FileName_Prefix_Teams = "T_";

        /// <summary>
        /// アドレスプリフィックス(Kicker)
        /// </summary>
        public const string c_Addr_Prefix_Kicker = "kicker.";

        /// <summary>
        /// アドレスプリフィックス(Slack)
        /// </summary>
        public const string c_Addr_Prefix_Slack = "slack.";

        /// <summary>
        /// アドレスプリフィックス(Teams)
        /// </summary>
        public const string c_Addr_Prefix_Teams = "teams.";

        /// <summary>
        /// Webhookタイプ
        /// </summary>
        public enum WebHookTypeCode
        {
            /// <summary>
            /// Kicker
            /// </summary>
            Kicker = 100,

            /// <summary>
            /// Slack
            /// </summary>
            Slack = 200,

            /// <summary>
            /// Teams
            /// </summary>
            Teams = 300
        }

        /// <summary>
        /// ファイル名からWebhookタイプを取得
        /// </summary>
        /// <param name="inFileName">ファイル名</param>
        /// <returns>WebHookタイプコード</returns>
        public static WebHookTypeCode GetWebHookTypeFromFileName(string inFileName)
        {
            // The name is upper-cased first, so "k_..." and "K_..." both match the uppercase
            // prefixes. Any name that starts with neither K_ nor S_ is treated as Teams.
            string w_FileName = inFileName.ToUpper();

            if (w_FileName.StartsWith(c_FileName_Prefix_Kicker))
                return WebHookTypeCode.Kicker;
            else if (w_FileName.StartsWith(c_FileName_Prefix_Slack))
                return WebHookTypeCode.Slack;
            else
                return WebHookTypeCode.Teams;
        }

        /// <summary>
        /// フォルダパス
        /// </summary>
        public string WebHookFolderPath { get; private set; }

        /// <summary>
        /// ファイル名
        /// </summary>
        public string WebHookFileName { get; private set; }

        /// <summary>
        /// ファイルパス
        /// </summary>
        public string WebHookFilePath { get => System.IO.Path.Combine(WebHookFolderPath, WebHookFileName); }

        /// <summary>
        /// Webhook ID
        /// </summary>
        public string WebHookID { get; private set; }

        /// <summary>
        /// オーナーID
        /// </summary>
        public string OwnerID { get; private set; }

        /// <summary>
        /// オーナーコード
        /// </summary>
        public string OwnerCD { get; private set; }

        /// <summary>
        /// オーナー名
        /// </summary>
        public string OwnerName { get; private set; }

        /// <summary>
        /// メール通知(連絡)先ID
        /// </summary>
        public string MailNotificationID { get; private set; }

        /// <summary>
        /// メール通知(連絡)先コード
        /// </summary>
        public string MailNotificationCD { get; private set; }

        /// <summary>
        /// メール通知(状態変化緊急)先ID
        /// </summary>
        public string MailNotificationOnDemandID { get; private set; }

        /// <summary>
        /// 宛先
        /// </summary>
        public string ToAddr { get; set; }

        /// <summary>
        /// 作成メッセージコード
        /// </summary>
        public string MessageCD { get; private set; }

        /// <summary>
        /// 表題
        /// </summary>
        public string Subject { get; private set; }

        /// <summary>
        /// 本文
        /// </summary>
        public string Body { get; private set; }

        /// <summary>
        /// コンソールID
        /// </summary>
        public string ConsoleID { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inOwnerID">オーナーID</param>
        /// <param name="inOwnerCD">オーナーコード</param>
        /// <param name="inOwnerName">オーナー名</param>
        /// <param name="inMailNotificationID">メール通知(連絡)先ID</param>
        /// <param name="inMailNotificationCD">メール通知(連絡)先コード</param>
        /// <param name="inMailNotificationOnDemandID">メール通知(状態変化緊急)先ID</param>
        /// <param name="inWebHookType">WebHookタイプ</param>
        /// <param name="inToAddr">宛先</param>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inSubject">表題</param>
        /// <param name="inBody">本文</param>
        /// <param name="inCondoleID">コンソールID</param>
        public WebHookFile(
            string inOwnerID,
            string inOwnerCD,
            string inOwnerName,
            string inMailNotificationID,
            string inMailNotificationCD,
            string inMailNotificationOnDemandID,
            WebHookTypeCode inWebHookType,
            string inToAddr,
            string inMessageCD,
            string inSubject,
            string inBody,
            string inCondoleID)
        {
            // Each new request gets its own GUID, which names the file: a Slack request becomes
            // "S_" + ID + ".ucswebhook".
            WebHookID = lorrevia.com.Bridge.Common.GUID.GetGUID();
            if (inWebHookType == WebHookTypeCode.Kicker)
                WebHookFileName = c_FileName_Prefix_Kicker + WebHookID + c_FileExtension;
            else if (inWebHookType == WebHookTypeCode.Slack)
                WebHookFileName = c_FileName_Prefix_Slack + WebHookID + c_FileExtension;
            else
                WebHookFileName = c_FileName_Prefix_Teams + WebHookID + c_FileExtension;

            // An empty owner code puts the file directly in the root webhook folder. Otherwise it
            // goes in a subfolder named after the owner code, and that subfolder is created here,
            // before Save is ever called.
            if (inOwnerCD.Length == 0)
            {
                WebHookFolderPath = INISystem.WebHookFolderPath;
            }
            else
            {
                WebHookFolderPath = System.IO.Path.Combine(INISystem.WebHookFolderPath, inOwnerCD);

                if (System.IO.Directory.Exists(WebHookFolderPath) == false)
                    System.IO.Directory.CreateDirectory(WebHookFolderPath);
            }

            OwnerID = inOwnerID;
            OwnerCD = inOwnerCD;
            OwnerName = inOwnerName;
            MailNotificationID = inMailNotificationID;
            MailNotificationCD = inMailNotificationCD;
            MailNotificationOnDemandID = inMailNotificationOnDemandID;
            ToAddr = inToAddr;
            MessageCD = inMessageCD;
            Subject = inSubject;
            Body = inBody;
            ConsoleID = inCondoleID;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inFilePath">外部WebHook送信指示ファイルパス</param>
        public WebHookFile(string inFilePath)
        {
            // The folder is the path with the file name cut off, so it keeps its trailing
            // separator: "/spool/S_x.ucswebhook" gives "/spool/".
            WebHookFileName = System.IO.Path.GetFileName(inFilePath);
            WebHookFolderPath = inFilePath.Substring(0, inFilePath.Length - WebHookFileName.Length);

            // This takes the same mutex name that Save uses for this file name, so the read cannot
            // overlap a Save of the same name.
            using (new lorrevia.com.Bridge.Common.WaitMutex(doGetMutexName()))
            {
                using (lorrevia.com.Bridge.Common.TextReader
                    w_TextReader = new lorrevia.com.Bridge.Common.TextReader(inFilePath, System.IO.FileShare.Read, System.Text.Encoding.UTF8))
                {
                    // Only the first line is used, and a file with no line at all is rejected.
                    if (w_TextReader.Read() == false)
                        throw new lorrevia.com.Bridge.Common.UserException("WebHookFile Format Error");

                    // The line is split back into fields using the Base64Extension style, with
                    // slots 0 to 9 laid out in the same order that Save writes them.
                    lorrevia.com.Bridge.Common.BSTRX
                        w_BSTRX = new lorrevia.com.Bridge.Common.BSTRX(w_TextReader.Line, lorrevia.com.Bridge.Common.BSTRX.StringStyle.Base64Extension);

                    WebHookID = w_BSTRX[0];
                    OwnerID = w_BSTRX[1];
                    OwnerCD = w_BSTRX[2];
                    OwnerName = w_BSTRX[3];
                    MailNotificationID = w_BSTRX[4];
                    MailNotificationCD = w_BSTRX[5];
                    MailNotificationOnDemandID = w_BSTRX[6];
                    ToAddr = w_BSTRX[7];
                    Subject = w_BSTRX[8];
                    Body = w_BSTRX[9];

                    // Slots 10 and 11 are optional. A shorter record leaves MessageCD and
                    // ConsoleID empty instead of failing.
                    if (w_BSTRX.Items.Length < 11)
                        MessageCD = string.Empty;
                    else
                        MessageCD = w_BSTRX[10];

                    if (w_BSTRX.Items.Length < 12)
                    {
                        ConsoleID = string.Empty;
                    }
                    else
                    {
                        ConsoleID = w_BSTRX[11];
                    }
                }
            }
        }

        /// <summary>
        /// ミューテックス名取得
        /// </summary>
        /// <returns>ミューテックス名</returns>
        private string doGetMutexName()
        {
            // The file name is lowercased, so names that differ only in case share one mutex. The
            // name is read when the mutex is taken, so after Rename2FailFile the mutex follows the
            // new name.
            return this.GetType().ToString() + "." + WebHookFileName.ToLower();
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            using (new lorrevia.com.Bridge.Common.WaitMutex(doGetMutexName()))
            {
                // The record is first written to "<ID>.tmp" in the target folder. It appears under
                // its ".ucswebhook" name only once the writer has been disposed.
                string w_FilePath = System.IO.Path.Combine(WebHookFolderPath, WebHookID + ".tmp");

                using (lorrevia.com.Bridge.Common.TextWriter
                    w_TextWriter = new lorrevia.com.Bridge.Common.TextWriter(w_FilePath, System.IO.FileShare.None, System.IO.FileMode.Create, System.Text.Encoding.UTF8))
                {
                    // Twelve slots, in the order the reading constructor expects; MessageCD sits
                    // in slot 10 and ConsoleID in slot 11.
                    lorrevia.com.Bridge.Common.BSTRX
                        w_BSTRX = new lorrevia.com.Bridge.Common.BSTRX(12);

                    w_BSTRX[0] = WebHookID;
                    w_BSTRX[1] = OwnerID;
                    w_BSTRX[2] = OwnerCD;
                    w_BSTRX[3] = OwnerName;
                    w_BSTRX[4] = MailNotificationID;
                    w_BSTRX[5] = MailNotificationCD;
                    w_BSTRX[6] = MailNotificationOnDemandID;
                    w_BSTRX[7] = ToAddr;
                    w_BSTRX[8] = Subject;
                    w_BSTRX[9] = Body;
                    w_BSTRX[10] = MessageCD;
                    w_BSTRX[11] = ConsoleID;

                    w_TextWriter.Write(w_BSTRX.Base64Extension);
                }

                // The move runs after the using block has closed the writer. File.Move throws if a
                // file with the target name already exists.
                System.IO.File.Move(w_FilePath, WebHookFilePath);
            }
        }

        /// <summary>
        /// 失敗ファイルリネーム
        /// </summary>
        public void Rename2FailFile()
        {
            // The FileInfo captures the old path before the name changes. The move then renames,
            // for example, "S_x.ucswebhook" to "S_x.ucswebhook_error" in the same folder; no mutex
            // is held.
            System.IO.FileInfo w_FileInfo = new System.IO.FileInfo(WebHookFilePath);
            WebHookFileName = System.IO.Path.GetFileNameWithoutExtension(WebHookFileName) + c_FailExtension;
            w_FileInfo.MoveTo(WebHookFilePath);
        }

        /// <summary>
        /// 外部WebHook送信指示ファイル削除
        /// </summary>
        public void DeleteFile()
        {
            // The path is built from the current WebHookFileName, so after Rename2FailFile this
            // targets the ".ucswebhook_error" file.
            System.IO.File.Delete(WebHookFilePath);
        }
    }
}
