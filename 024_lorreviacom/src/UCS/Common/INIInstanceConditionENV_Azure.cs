/*
 * Keeps the settings of UCSInstanceConditionENV_Azure.ini in static fields: three keywords for the
 * AzureDeploymentID, AzureInstanceName and AzureRoleName output, the node instance name pattern,
 * and a retry count and interval. The static constructor calls Reload on first use. Reload builds
 * a new INIFile, and doLoad copies every key into its field and then calls doClearUpdate, so
 * freshly loaded values never count as changes. Setters flag a value only when it differs. Save
 * writes the flagged keys, saves the file and clears the flags through the same doClearUpdate.
 * Refresh reloads only when the INIFile reports a change, which drops unsaved setter changes.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    ///       <para>UCSInstanceConditionENV_Azure.iniファイルを操作します。</para>
    /// </summary>
    public class INIInstanceConditionENV_Azure
    {
        #region [INIファイル情報]  静的プロパティで構成
        private const string c_FileName = "UCSInstanceConditionENV_Azure.ini";
        /// <summary>
        /// Replaced by every Reload; Refresh and Save act on the current object.
        /// </summary>
        private static INIFile s_INIFile;

        /// <summary>
        ///       <para>UCSInstanceConditionENV_Azure.iniのINIファイルを返します。</para>
        /// </summary>
        public static INIFile INIFile => s_INIFile;
        #endregion

        //+
        //+ ConsoleKeyword_DeploymentID
        //+
        #region [one time properties]  静的プロパティで構成
        #region <ConsoleKeyword_DeploymentID>
        private const string c_ConsoleKeyword_DeploymentID = "ConsoleKeyword_DeploymentID";
        private static string s_ConsoleKeyword_DeploymentID;
        /// <summary>
        /// Dirty flag. It is set by the setter when the value changes and cleared by doClearUpdate
        /// after each load and save.
        /// </summary>
        private static bool s_UpdatedConsoleKeyword_DeploymentID;
        /// <summary>
        ///       <para>AzureDeploymentIDをUCSBridgeに出力する際に使用するキーワードを指定します。</para>
        /// </summary>
        public static string ConsoleKeyword_DeploymentID
        {
            get => s_ConsoleKeyword_DeploymentID;
            set
            {
                // String equality decides the flag, so reassigning the same keyword causes no
                // write.
                if (s_ConsoleKeyword_DeploymentID != value)
                {
                    s_UpdatedConsoleKeyword_DeploymentID = true;
                    s_ConsoleKeyword_DeploymentID = value;
                }
            }
        }
        #endregion
        #region <ConsoleKeyword_InstanceName>
        private const string c_ConsoleKeyword_InstanceName = "ConsoleKeyword_InstanceName";
        private static string s_ConsoleKeyword_InstanceName;
        /// <summary>
        /// Dirty flag for the instance-name keyword, following the same rules as the deployment
        /// one.
        /// </summary>
        private static bool s_UpdatedConsoleKeyword_InstanceName;
        /// <summary>
        ///       <para>AzureInstanceNameをUCSBridgeに出力する際に使用するキーワードを指定します。</para>
        /// </summary>
        public static string ConsoleKeyword_InstanceName
        {
            get => s_ConsoleKeyword_InstanceName;
            set
            {
                if (s_ConsoleKeyword_InstanceName != value)
                {
                    s_UpdatedConsoleKeyword_InstanceName = true;
                    s_ConsoleKeyword_InstanceName = value;
                }
            }
        }
        #endregion
        #region <ConsoleKeyword_RoleName>
        private const string c_ConsoleKeyword_RoleName = "ConsoleKeyword_RoleName";
        private static string s_ConsoleKeyword_RoleName;
        /// <summary>
        /// Dirty flag for the role-name keyword, following the same rules.
        /// </summary>
        private static bool s_UpdatedConsoleKeyword_RoleName;
        /// <summary>
        ///       <para>AzureRoleNameをUCSBridgeに出力する際に使用するキーワードを指定します。</para>
        /// </summary>
        public static string ConsoleKeyword_RoleName
        {
            get => s_ConsoleKeyword_RoleName;
            set
            {
                if (s_ConsoleKeyword_RoleName != value)
                {
                    s_UpdatedConsoleKeyword_RoleName = true;
                    s_ConsoleKeyword_RoleName = value;
                }
            }
        }
        #endregion
        #region <NodeInstanceNamePattern>
        private const string c_NodeInstanceNamePattern = "NodeInstanceNamePattern";
        private static string s_NodeInstanceNamePattern;
        /// <summary>
        /// Dirty flag for the pattern, following the same rules.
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
                if (s_NodeInstanceNamePattern != value)
                {
                    s_UpdatedNodeInstanceNamePattern = true;
                    s_NodeInstanceNamePattern = value;
                }
            }
        }
        #endregion
        #region <MaximumRetryCount>
        private const string c_MaximumRetryCount = "MaximumRetryCount";
        private static int s_MaximumRetryCount;
        /// <summary>
        /// Dirty flag for the retry count. The loaded fallback for the count is 60.
        /// </summary>
        private static bool s_UpdatedMaximumRetryCount;
        /// <summary>
        ///       <para>AzureDeploymentIDなどを取得するUCSGetAzureENV.exeコマンドの失敗、またはAzureDeploymentIDなどの取得に</para>
        ///       <para>失敗した場合、再試行する最大回数を指定します。</para>
        ///       <para>失敗は運用的に１度あるものではない為、失敗したら異常扱いで処理します。</para>
        /// </summary>
        public static int MaximumRetryCount
        {
            get => s_MaximumRetryCount;
            set
            {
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
        private static int s_RetryIntervalMilliseconds;
        /// <summary>
        /// Dirty flag for the interval. The loaded fallback for the interval is 5000 ms.
        /// </summary>
        private static bool s_UpdatedRetryIntervalMilliseconds;
        /// <summary>
        ///       <para>AzureDeploymentIDなどの取得の失敗時、次の試行を行うまでの間隔時間（0～60000ミリ秒）を指定します。</para>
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
        #endregion

        #region [method]
        /// <summary>
        ///       <para>static initializerです。</para>
        ///       <para>UCSInstanceConditionENV_Azure.iniファイルを読み込みます。</para>
        /// </summary>
        #region static INIInstanceConditionENV_Azure()
        static INIInstanceConditionENV_Azure()
        {
            // Runs once, before the first static member is used. An exception from Reload surfaces
            // as TypeInitializationException and leaves the class unusable for the process.
            Reload();
        }
        #endregion

        /// <summary>
        ///       <para>UCSInstanceConditionENV_Azure.iniファイルを</para>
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
            // A fresh INIFile picks up the current INISystem.INIFileFolderPath.
            s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            doLoad();
        }

        /// <summary>
        ///       <para>UCSInstanceConditionENV_Azure.iniファイルの情報をプロパティに設定します。</para>
        /// </summary>
        private static void doLoad()
        {
            // The three keyword fallbacks share the prefix "UCSGetAzureENV/" and differ only in
            // the name before the colon.
            s_ConsoleKeyword_DeploymentID = s_INIFile[c_ConsoleKeyword_DeploymentID].GetStringSingleValue(@"UCSGetAzureENV/DeploymentID:");
            s_ConsoleKeyword_InstanceName = s_INIFile[c_ConsoleKeyword_InstanceName].GetStringSingleValue("UCSGetAzureENV/InstanceName:");
            s_ConsoleKeyword_RoleName = s_INIFile[c_ConsoleKeyword_RoleName].GetStringSingleValue("UCSGetAzureENV/RoleName:");
            // With no key, the pattern is "%AzureInstanceName%:%AzureDeploymentID%", two
            // placeholders joined by a colon.
            s_NodeInstanceNamePattern = s_INIFile[c_NodeInstanceNamePattern].GetStringSingleValue(@"%AzureInstanceName%:%AzureDeploymentID%");
            // Fallbacks are 60 retries and 5000 ms between attempts.
            s_MaximumRetryCount = s_INIFile[c_MaximumRetryCount].GetIntSingleValue(60);
            s_RetryIntervalMilliseconds = s_INIFile[c_RetryIntervalMilliseconds].GetIntSingleValue(5000);
            // Because the flags are cleared after loading, a Save right after Reload or Refresh
            // writes no keys and only saves the file.
            doClearUpdate();
        }

        /// <summary>
        ///       <para>Saveで保存するプロパティの書込み要否（初期値false、変更したらtrue）を</para>
        ///       <para>所定の値に戻します。</para>
        /// </summary>
        private static void doClearUpdate()
        {
            // Must list every dirty flag. A flag left out would stay set after Save, and its key
            // would be rewritten on every later Save.
            s_UpdatedConsoleKeyword_DeploymentID = false;
            s_UpdatedConsoleKeyword_InstanceName = false;
            s_UpdatedConsoleKeyword_RoleName = false;
            s_UpdatedNodeInstanceNamePattern = false;
            s_UpdatedMaximumRetryCount = false;
            s_UpdatedRetryIntervalMilliseconds = false;
        }

        /// <summary>
        ///       <para>UCSInstanceConditionENV_Azure.iniファイルが更新されていたら情報を再取得して</para>
        ///       <para>プロパティを更新します。</para>
        /// </summary>
        public static void Refresh()
        {
            // When no change is reported, both the fields and the flags stay as they are.
            if (!s_INIFile.Refresh())
                return;
            doLoad();
        }

        /// <summary>
        ///       <para>変更があったプロパティをUCSInstanceConditionENV_Azure.iniファイルに保存します。</para>
        /// </summary>
        public static void Save()
        {
            // Only the flagged keys are written into the INIFile, in field order.
            if (s_UpdatedConsoleKeyword_DeploymentID)
                s_INIFile[c_ConsoleKeyword_DeploymentID].SetStringSingleValue(s_ConsoleKeyword_DeploymentID);
            if (s_UpdatedConsoleKeyword_InstanceName)
                s_INIFile[c_ConsoleKeyword_InstanceName].SetStringSingleValue(s_ConsoleKeyword_InstanceName);
            if (s_UpdatedConsoleKeyword_RoleName)
                s_INIFile[c_ConsoleKeyword_RoleName].SetStringSingleValue(s_ConsoleKeyword_RoleName);
            if (s_UpdatedNodeInstanceNamePattern)
                s_INIFile[c_NodeInstanceNamePattern].SetStringSingleValue(s_NodeInstanceNamePattern);
            if (s_UpdatedMaximumRetryCount)
                s_INIFile[c_MaximumRetryCount].SetIntSingleValue(s_MaximumRetryCount);
            if (s_UpdatedRetryIntervalMilliseconds)
                s_INIFile[c_RetryIntervalMilliseconds].SetIntSingleValue(s_RetryIntervalMilliseconds);
            // The file is saved on every call, even when no flag was set.
            s_INIFile.Save(UCSEnvironments.SystemCD);

            // Runs only after the save returns, so a failed save leaves the changes flagged.
            doClearUpdate();
        }
        #endregion
    }
}
