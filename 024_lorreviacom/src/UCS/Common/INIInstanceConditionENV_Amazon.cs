/*
 * Holds the settings of UCSInstanceConditionENV_Amazon.ini in static fields: the name pattern,
 * plus the HTTP timeout, retry count, retry interval and URL used to fetch the AmazonInstanceID.
 * The static constructor runs Reload on first use of the class. Reload builds a new INIFile for
 * the current folder and copies each key into its field, using built-in values for absent keys.
 * Each setter marks its value dirty only when it differs; Save copies the dirty values into the
 * INIFile, saves it and clears all five flags. Refresh reloads only when the INIFile reports that
 * the file changed.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    ///       <para>UCSInstanceConditionENV_Amazon.iniファイルを操作します。</para>
    /// </summary>
    public class INIInstanceConditionENV_Amazon
    {
        #region [INIファイル情報]  静的プロパティで構成
        private const string c_FileName = "UCSInstanceConditionENV_Amazon.ini";
        /// <summary>
        /// Replaced by every Reload; Refresh and Save always act on the current object.
        /// </summary>
        private static INIFile s_INIFile;

        /// <summary>
        ///       <para>UCSInstanceConditionENV_Amazon.iniのINIファイルを返します。</para>
        /// </summary>
        public static INIFile INIFile => s_INIFile;
        #endregion

        //+
        //+ NodeInstanceNamePattern
        //+
        #region [one time properties]  静的プロパティで構成
        #region <NodeInstanceNamePattern>
        private const string c_NodeInstanceNamePattern = "NodeInstanceNamePattern";
        private static string s_NodeInstanceNamePattern;
        /// <summary>
        /// Dirty flag for the pattern, read only by Save. Loading leaves it as it was, so a change
        /// made before Refresh still counts.
        /// </summary>
        private static bool s_UpdatedNodeInstanceNamePattern;
        /// <summary>
        ///       <para>ノードのインスタンス名に適用するパターンを指定します。</para>
        /// </summary>
        public static string NodeInstanceNamePattern
        {
            get => s_NodeInstanceNamePattern;
            set
            {
                // Uses string equality, so assigning an equal string leaves the flag untouched.
                if (s_NodeInstanceNamePattern != value)
                {
                    s_UpdatedNodeInstanceNamePattern = true;
                    s_NodeInstanceNamePattern = value;
                }
            }
        }
        #endregion
        #region <HttpTimeoutMilliseconds>
        private const string c_HttpTimeoutMilliseconds = "HttpTimeoutMilliseconds";
        /// <summary>
        /// Timeout in milliseconds. The loaded fallback of 120000 is the top of the range given in
        /// the summary.
        /// </summary>
        private static int s_HttpTimeoutMilliseconds;
        private static bool s_UpdatedHttpTimeoutMilliseconds;
        /// <summary>
        ///       <para>AmazonInstanceIDを取得するHttpウェブサーバアクセス時のタイムアウト時間（1～120000ミリ秒）を</para>
        ///       <para>指定します。</para>
        /// </summary>
        public static int HttpTimeoutMilliseconds
        {
            get => s_HttpTimeoutMilliseconds;
            set
            {
                // An equal number leaves the flag unchanged, so Save does not rewrite the key.
                if (s_HttpTimeoutMilliseconds != value)
                {
                    s_UpdatedHttpTimeoutMilliseconds = true;
                    s_HttpTimeoutMilliseconds = value;
                }
            }
        }
        #endregion
        #region <MaximumRetryCount>
        private const string c_MaximumRetryCount = "MaximumRetryCount";
        /// <summary>
        /// Retry count. The loaded fallback is 2 when the key is absent.
        /// </summary>
        private static int s_MaximumRetryCount;
        private static bool s_UpdatedMaximumRetryCount;
        /// <summary>
        ///       <para>AmazonInstanceIDを取得するHttpウェブサーバアクセスの失敗、またはAmazonInstanceIDの取得に失敗した場合、</para>
        ///       <para>再試行する最大回数を指定します。</para>
        ///       <para>失敗は運用的に１度あるものではない為、失敗したら異常扱いで処理します。</para>
        /// </summary>
        public static int MaximumRetryCount
        {
            get => s_MaximumRetryCount;
            set
            {
                // Only a differing count sets the flag; for example, going from 2 to 3 sets it,
                // while assigning 2 again does not.
                if (s_MaximumRetryCount != value)
                {
                    s_UpdatedMaximumRetryCount = true;
                    s_MaximumRetryCount = value;
                }
            }
        }
        #endregion
        #region <RetryIntervalMilliseconds>
        private const string c_RetryIntervalMilliseconds = "RetryIntervalMilliseconds";
        /// <summary>
        /// Wait between attempts in milliseconds. The loaded fallback is 500.
        /// </summary>
        private static int s_RetryIntervalMilliseconds;
        private static bool s_UpdatedRetryIntervalMilliseconds;
        /// <summary>
        ///       <para>AmazonInstanceIDの取得の失敗時、次の試行を行うまでの間隔時間（0～60000ミリ秒）を指定します。</para>
        /// </summary>
        public static int RetryIntervalMilliseconds
        {
            get => s_RetryIntervalMilliseconds;
            set
            {
                if (s_RetryIntervalMilliseconds != value)
                {
                    s_UpdatedRetryIntervalMilliseconds = true;
                    s_RetryIntervalMilliseconds = value;
                }
            }
        }
        #endregion
        #region <URL2InstanceID>
        private const string c_URL2InstanceID = "URL2InstanceID";
        /// <summary>
        /// The fallback is the fixed address written in doLoad; any value set here is stored as
        /// given.
        /// </summary>
        private static string s_URL2InstanceID;
        private static bool s_UpdatedURL2InstanceID;
        /// <summary>
        ///       <para>AmazonInstanceIDを取得する Metadata service on Amazon EC2へのURLを指定してください。</para>
        ///       <para>入力可能な値は、１～150文字です。</para>
        /// </summary>
        public static string URL2InstanceID
        {
            get => s_URL2InstanceID;
            set
            {
                if (s_URL2InstanceID != value)
                {
                    s_UpdatedURL2InstanceID = true;
                    s_URL2InstanceID = value;
                }
            }
        }
        #endregion
        #endregion

        #region [method]
        /// <summary>
        ///       <para>static initializerです。</para>
        ///       <para>UCSInstanceConditionENV_Amazon.iniファイルを読み込みます。</para>
        /// </summary>
        #region static INIInstanceConditionENV_Amazon()
        static INIInstanceConditionENV_Amazon()
        {
            // Runs once, before the first static member is used. Anything Reload throws escapes as
            // TypeInitializationException and leaves the class unusable for the process.
            Reload();
        }
        #endregion

        /// <summary>
        ///       <para>UCSInstanceConditionENV_Amazon.iniファイルを</para>
        ///       <para>３段階で探索し読込みます。（信頼順：低～中～高）</para>
        ///       <para>　１．default</para>
        ///       <para>　　　「テスト環境」もしくは「運用環境」</para>
        ///       <para>　２．<UCSBridgeからのパス格納レジストリ（取得先UCSBridgeConst.RegFolder）から取得される名称付け定義名></para>
        ///       <para>　　　「テスト環境の利用便宜の為に設けるパス」もしくは「運用環境の利用便宜の為に設けるパス」</para>
        ///       <para>　３．UCSBridgeコマンドラインオプション、UCSBridge_HostENVレジストリ</para>
        ///       <para>　　　「テスト環境の事情に応じて設けるパス」</para>
        /// </summary>
        public static void Reload()
        {
            // The new INIFile reflects the folder path as it reads now, and the previous object is
            // dropped.
            s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            doLoad();
        }

        /// <summary>
        ///       <para>UCSInstanceConditionENV_Amazon.iniファイルの情報をプロパティに設定します。</para>
        /// </summary>
        private static void doLoad()
        {
            // Each key falls back to the inline value: the pattern "%AmazonInstanceID%", a 120000
            // ms timeout, 2 retries and 500 ms between attempts.
            s_NodeInstanceNamePattern = s_INIFile[c_NodeInstanceNamePattern].GetStringSingleValue(@"%AmazonInstanceID%");
            s_HttpTimeoutMilliseconds = s_INIFile[c_HttpTimeoutMilliseconds].GetIntSingleValue(120000);
            s_MaximumRetryCount = s_INIFile[c_MaximumRetryCount].GetIntSingleValue(2);
            s_RetryIntervalMilliseconds = s_INIFile[c_RetryIntervalMilliseconds].GetIntSingleValue(500);
            s_URL2InstanceID = s_INIFile[c_URL2InstanceID].GetStringSingleValue(@"http://169.254.169.254/latest/meta-data/instance-id/");
        }

        /// <summary>
        ///       <para>UCSInstanceConditionENV_Amazon.iniファイルが更新されていたら情報を再取得して</para>
        ///       <para>プロパティを更新します。</para>
        /// </summary>
        public static void Refresh()
        {
            // When the INIFile reports no change, the fields keep their current values, including
            // unsaved setter changes.
            if (!s_INIFile.Refresh())
                return;
            doLoad();
        }

        /// <summary>
        ///       <para>変更があったプロパティをUCSInstanceConditionENV_Amazon.iniファイルに保存します。</para>
        /// </summary>
        public static void Save()
        {
            // Each key is rewritten only when its flag is set. For example, after only
            // MaximumRetryCount changes from 2 to 3, only that key is updated before the file
            // save.
            if (s_UpdatedNodeInstanceNamePattern)
                s_INIFile[c_NodeInstanceNamePattern].SetStringSingleValue(s_NodeInstanceNamePattern);
            if (s_UpdatedHttpTimeoutMilliseconds)
                s_INIFile[c_HttpTimeoutMilliseconds].SetIntSingleValue(s_HttpTimeoutMilliseconds);
            if (s_UpdatedMaximumRetryCount)
                s_INIFile[c_MaximumRetryCount].SetIntSingleValue(s_MaximumRetryCount);
            if (s_UpdatedRetryIntervalMilliseconds)
                s_INIFile[c_RetryIntervalMilliseconds].SetIntSingleValue(s_RetryIntervalMilliseconds);
            if (s_UpdatedURL2InstanceID)
                s_INIFile[c_URL2InstanceID].SetStringSingleValue(s_URL2InstanceID);
            // The file is saved on every call, even when no flag was set.
            s_INIFile.Save(UCSEnvironments.SystemCD);

            // Flags are cleared only after the save returns, so a failed save leaves them set for
            // the next attempt.
            s_UpdatedNodeInstanceNamePattern = false;
            s_UpdatedHttpTimeoutMilliseconds = false;
            s_UpdatedMaximumRetryCount = false;
            s_UpdatedRetryIntervalMilliseconds = false;
            s_UpdatedURL2InstanceID = false;
        }
        #endregion
    }
}
