/*
 * Keeps the Azure watch service settings from UCSAzureWatchSRV.ini in static fields. These cover
 * the service start waits, the watch and error-message intervals, the worker thread count and
 * interval, the allowed creating time, and four multi-line message texts. The static constructor
 * first builds the default message arrays and then calls Reload, which creates a new INIFile and
 * runs Load to read every key and clear the update flags. Through SetMessage, a message key with
 * no parameters falls back to its default array, so the message properties are non-null after
 * loading. Setters raise a flag only when the value changes, and Save writes only the flagged keys
 * before saving the file under UCSEnvironments.SystemCD.
 */
using System.ServiceProcess;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// UCSAzureWatchSRV.iniファイル操作クラス
    /// </summary>
    public class INIAzureWatchSRV
    {
        /// <summary>
        /// Every Reload replaces this object, so a reference taken earlier from the INIFile
        /// property still points at the old instance afterwards.
        /// </summary>
        private static INIFile s_INIFile = null;
        /// <summary>
        /// 管理クラス
        /// </summary>
        public static INIFile INIFile { get { return s_INIFile; } }

        /// <summary>
        /// Each integer setting uses three members: a key constant, a cached value and a change
        /// flag. The flag stays true after a changing setter call until Load or Save clears it,
        /// even if the value is later set back.
        /// </summary>
        private const string c_ServiceStartWaitSeconds_Boot = "ServiceStartWaitSeconds_Boot";
        private static int s_ServiceStartWaitSeconds_Boot = 0;
        private static bool s_UpdatedServiceStartWaitSeconds_Boot = false;
        /// <summary>
        /// UCS_MasterSRV起動時に何秒待機するか
        /// </summary>
        public static int ServiceStartWaitSeconds_Boot { get { return s_ServiceStartWaitSeconds_Boot; } set { if (s_ServiceStartWaitSeconds_Boot != value) { s_ServiceStartWaitSeconds_Boot = value; s_UpdatedServiceStartWaitSeconds_Boot = true; } } }
        private const string c_ServiceStartWaitSeconds_Quick = "ServiceStartWaitSeconds_Quick";
        private static int s_ServiceStartWaitSeconds_Quick = 0;
        private static bool s_UpdatedServiceStartWaitSeconds_Quick = false;
        /// <summary>
        /// UCS_MasterSRVサービス起動時に稼働確認するまでの経過秒数
        /// </summary>
        public static int ServiceStartWaitSeconds_Quick { get { return s_ServiceStartWaitSeconds_Quick; } set { if (s_ServiceStartWaitSeconds_Quick != value) { s_ServiceStartWaitSeconds_Quick = value; s_UpdatedServiceStartWaitSeconds_Quick = true; } } }

        private const string c_AzureWatchIntervalSeconds = "AzureWatchIntervalSeconds";
        private static int s_AzureWatchIntervalSeconds = 0;
        private static bool s_UpdatedAzureWatchIntervalSeconds = false;
        /// <summary>
        /// Azure監視情報から状態の確認を行う間隔(秒)
        /// </summary>
        public static int AzureWatchIntervalSeconds { get { return s_AzureWatchIntervalSeconds; } set { if (s_AzureWatchIntervalSeconds != value) { s_AzureWatchIntervalSeconds = value; s_UpdatedAzureWatchIntervalSeconds = true; } } }

        private const string c_AzureErrorMessageSendIntervalSeconds = "AzureErrorMessageSendIntervalSeconds";
        private static int s_AzureErrorMessageSendIntervalSeconds = 0;
        private static bool s_UpdatedAzureErrorMessageSendIntervalSeconds = false;
        /// <summary>
        /// Azureの状態が異常の際にメッセージを送る間隔(秒)
        /// </summary>
        public static int AzureErrorMessageSendIntervalSeconds { get { return s_AzureErrorMessageSendIntervalSeconds; } set { if (s_AzureErrorMessageSendIntervalSeconds != value) { s_AzureErrorMessageSendIntervalSeconds = value; s_UpdatedAzureErrorMessageSendIntervalSeconds = true; } } }
        /// <summary>
        /// These public tokens appear literally in the default message lines, for example
        /// Messages_020's second line "HostedServiceName:%HostedServiceName%". Nothing in this
        /// class replaces them.
        /// </summary>
        public const string c_ChangeString_HostedServiceName = "%HostedServiceName%";
        public const string c_ChangeString_DeploymentSlot = "%DeploymentSlot%";
        public const string c_ChangeString_RoleName = "%RoleName%";

        /// <summary>
        /// Each message uses four members: the key, the built-in default array from the static
        /// constructor, the current array and a change flag. The setter compares whole arrays with
        /// CheckMethod.CompareStrings and raises the flag only when that call returns false.
        /// </summary>
        private const string c_Messages_010 = "Messages_010";
        private static string[] s_DefaultMessages_010 = null;
        private static string[] s_Messages_010 = null;
        private static bool s_UpdatedMessages_010 = false;
        /// <summary>
        /// 証明書に問題の場合のメッセージ(初期化コンストラクタで必ずnull以外。セーブ時、初期値のまま(messages.iniの初期値と同じ)場合はnull。)
        /// </summary>
        public static string[] Messages_010 { get { return s_Messages_010; } set { if (!CheckMethod.CompareStrings(s_Messages_010, value)) { s_Messages_010 = value; s_UpdatedMessages_010 = true; } } }

        private const string c_Messages_020 = "Messages_020";
        private static string[] s_DefaultMessages_020 = null;
        private static string[] s_Messages_020 = null;
        private static bool s_UpdatedMessages_020 = false;
        /// <summary>
        /// DeploymentSlotに問題の場合のメッセージ(初期化コンストラクタで必ずnull以外。セーブ時、初期値のまま(messages.iniの初期値と同じ)場合はnull。)
        /// </summary>
        public static string[] Messages_020 { get { return s_Messages_020; } set { if (!CheckMethod.CompareStrings(s_Messages_020, value)) { s_Messages_020 = value; s_UpdatedMessages_020 = true; } } }

        private const string c_Messages_030 = "Messages_030";
        private static string[] s_DefaultMessages_030 = null;
        private static string[] s_Messages_030 = null;
        private static bool s_UpdatedMessages_030 = false;
        /// <summary>
        /// サービス構成ファイルの情報に問題の場合のメッセージ(初期化コンストラクタで必ずnull以外。セーブ時、初期値のまま(messages.iniの初期値と同じ)場合はnull。)
        /// </summary>
        public static string[] Messages_030 { get { return s_Messages_030; } set { if (!CheckMethod.CompareStrings(s_Messages_030, value)) { s_Messages_030 = value; s_UpdatedMessages_030 = true; } } }

        private const string c_Messages_040 = "Messages_040";
        private static string[] s_DefaultMessages_040 = null;
        private static string[] s_Messages_040 = null;
        private static bool s_UpdatedMessages_040 = false;
        /// <summary>
        /// Role情報が見つからない場合のメッセージ(初期化コンストラクタで必ずnull以外。セーブ時、初期値のまま(messages.iniの初期値と同じ)場合はnull。)
        /// </summary>
        public static string[] Messages_040 { get { return s_Messages_040; } set { if (!CheckMethod.CompareStrings(s_Messages_040, value)) { s_Messages_040 = value; s_UpdatedMessages_040 = true; } } }

        private const string c_WorkerThreadCount = "WorkerThreadCount";
        private static int s_WorkerThreadCount = 0;
        private static bool s_UpdatedWorkerThreadCount = false;
        /// <summary>
        /// ワーカースレッドの数
        /// </summary>
        public static int WorkerThreadCount { get { return s_WorkerThreadCount; } set { if (s_WorkerThreadCount != value) { s_WorkerThreadCount = value; s_UpdatedWorkerThreadCount = true; } } }

        private const string c_WorkerThreadIntervalMilliseconds = "WorkerThreadIntervalMilliseconds";
        private static int s_WorkerThreadIntervalMilliseconds = 0;
        private static bool s_UpdatedWorkerThreadIntervalMilliseconds = false;
        /// <summary>
        /// ワーカースレッドの間隔
        /// </summary>
        public static int WorkerThreadIntervalMilliseconds { get { return s_WorkerThreadIntervalMilliseconds; } set { if (s_WorkerThreadIntervalMilliseconds != value) { s_WorkerThreadIntervalMilliseconds = value; s_UpdatedWorkerThreadIntervalMilliseconds = true; } } }

        private const string c_CreatingStatusAllowedSeconds = "CreatingStatusAllowedSeconds";
        private static int s_CreatingStatusAllowedSeconds = 0;
        private static bool s_UpdatedCreatingStatusAllowedSeconds = false;
        /// <summary>
        /// AzureのVMの作成中ステータスがこの秒数を超えたら異常レベルに引き上げる
        /// </summary>
        public static int CreatingStatusAllowedSeconds { get { return s_CreatingStatusAllowedSeconds; } set { if (s_CreatingStatusAllowedSeconds != value) { s_CreatingStatusAllowedSeconds = value; s_UpdatedCreatingStatusAllowedSeconds = true; } } }

        /// <summary>
        /// 静的コンストラクタ(静的プロパティ初期化)
        /// </summary>
        static INIAzureWatchSRV()
        {
            s_UpdatedServiceStartWaitSeconds_Boot = false;
            s_UpdatedServiceStartWaitSeconds_Quick = false;

            s_UpdatedAzureWatchIntervalSeconds = false;
            s_UpdatedAzureErrorMessageSendIntervalSeconds = false;

            // The defaults must be assigned before the Reload call below, because Load hands them
            // to SetMessage. If the order were swapped, a message key with no parameters would
            // leave its property null.
            s_DefaultMessages_010 = new string[] { "Certificate Not Found" };
            s_UpdatedMessages_010 = false;

            // The Messages_020 default has three lines: a heading plus HostedServiceName and
            // DeploymentSlot placeholder lines. The 030 and 040 defaults add a fourth RoleName
            // line.
            s_DefaultMessages_020 = new string[] { "DeploymentSlot Not Found", "HostedServiceName:" + c_ChangeString_HostedServiceName, "DeploymentSlot:" + c_ChangeString_DeploymentSlot };
            s_UpdatedMessages_020 = false;

            s_DefaultMessages_030 = new string[] { "Role Not Found(in Service Configuration)", "HostedServiceName:" + c_ChangeString_HostedServiceName, "DeploymentSlot:" + c_ChangeString_DeploymentSlot, "RoleName:" + c_ChangeString_RoleName };
            s_UpdatedMessages_030 = false;

            s_DefaultMessages_040 = new string[] { "Role Not Found", "HostedServiceName:" + c_ChangeString_HostedServiceName, "DeploymentSlot:" + c_ChangeString_DeploymentSlot, "RoleName:" + c_ChangeString_RoleName };
            s_UpdatedMessages_040 = false;

            s_UpdatedWorkerThreadCount = false;
            s_UpdatedWorkerThreadIntervalMilliseconds = false;
            s_UpdatedCreatingStatusAllowedSeconds = false;

            // 静的プロパティの初期化
            Reload();
        }

        /// <summary>
        /// INIファイルから再読み込みまで実行
        /// </summary>
        public static void Reload()
        {
            // The file name is written as a literal here rather than as a constant. The new
            // INIFile replaces the old one, and Load then rereads every field from it.
            s_INIFile = new INIFile(INISystem.INIFileFolderPath, "UCSAzureWatchSRV.ini", false);

            // Load再生成
            Load();
        }

        /// <summary>
        /// INIファイルから読み込みのみ。
        /// </summary>
        private static void Load()
        {
            // 読み込み
            s_ServiceStartWaitSeconds_Boot = s_INIFile[c_ServiceStartWaitSeconds_Boot].GetIntSingleValue(60);
            s_ServiceStartWaitSeconds_Quick = s_INIFile[c_ServiceStartWaitSeconds_Quick].GetIntSingleValue(10);

            // These values are in seconds, as the names say. 300 is passed for the watch interval
            // and 1800 for the error-message interval, that is 5 and 30 minutes.
            s_AzureWatchIntervalSeconds = s_INIFile[c_AzureWatchIntervalSeconds].GetIntSingleValue(300);
            s_AzureErrorMessageSendIntervalSeconds = s_INIFile[c_AzureErrorMessageSendIntervalSeconds].GetIntSingleValue(1800);

            // Each message goes through SetMessage: a key that has parameters in s_INIFile uses
            // them, and any other key falls back to its default array.
            s_Messages_010 = SetMessage(c_Messages_010, s_DefaultMessages_010);
            s_Messages_020 = SetMessage(c_Messages_020, s_DefaultMessages_020);
            s_Messages_030 = SetMessage(c_Messages_030, s_DefaultMessages_030);
            s_Messages_040 = SetMessage(c_Messages_040, s_DefaultMessages_040);

            // The worker interval is in milliseconds (1000, one second), while the creating
            // allowance is in seconds (600, ten minutes).
            s_WorkerThreadCount = s_INIFile[c_WorkerThreadCount].GetIntSingleValue(10);
            s_WorkerThreadIntervalMilliseconds = s_INIFile[c_WorkerThreadIntervalMilliseconds].GetIntSingleValue(1000);
            s_CreatingStatusAllowedSeconds = s_INIFile[c_CreatingStatusAllowedSeconds].GetIntSingleValue(600);

            // 更新フラグはクリア
            doClearUpdate();
        }

        /// <summary>
        /// 設定と初期値でnullチェックを行い、メッセージを返す。
        /// </summary>
        /// <param name="inKeyword"></param>
        /// <param name="inDefaultMessages"></param>
        /// <returns></returns>
        private static string[] SetMessage(string inKeyword, string[] inDefaultMessages)
        {
            // When Params has zero entries, the default array instance itself is returned, not a
            // copy. Editing its elements through the property therefore also changes the default
            // that later loads fall back to. For example, with no Messages_010 parameters the
            // result is the one-line "Certificate Not Found" array.
            if (s_INIFile[inKeyword].Params.Length == 0) return inDefaultMessages;
            // Otherwise the array returned by Params is used, with however many lines the key
            // holds.
            return s_INIFile[inKeyword].Params;
        }

        /// <summary>
        /// 更新フラグのクリア
        /// </summary>
        private static void doClearUpdate()
        {
            // Load and Save both call this; afterwards every flag is false until a setter changes
            // a value.
            s_UpdatedServiceStartWaitSeconds_Boot = false;
            s_UpdatedServiceStartWaitSeconds_Quick = false;

            s_UpdatedAzureWatchIntervalSeconds = false;
            s_UpdatedAzureErrorMessageSendIntervalSeconds = false;

            s_UpdatedMessages_010 = false;
            s_UpdatedMessages_020 = false;
            s_UpdatedMessages_030 = false;
            s_UpdatedMessages_040 = false;

            s_UpdatedWorkerThreadCount = false;
            s_UpdatedWorkerThreadIntervalMilliseconds = false;
            s_UpdatedCreatingStatusAllowedSeconds = false;
        }

        /// <summary>
        /// UCSAgent実行ファイルと同じフォルダにあるINIファイルに保存する
        /// </summary>
        public static void Save()
        {
            // 更新フラグON(更新前と同じ値の場合はOFFにする)
            if (s_UpdatedServiceStartWaitSeconds_Boot) s_INIFile[c_ServiceStartWaitSeconds_Boot].SetIntSingleValue(s_ServiceStartWaitSeconds_Boot);
            if (s_UpdatedServiceStartWaitSeconds_Quick) s_INIFile[c_ServiceStartWaitSeconds_Quick].SetIntSingleValue(s_ServiceStartWaitSeconds_Quick);

            if (s_UpdatedAzureWatchIntervalSeconds) s_INIFile[c_AzureWatchIntervalSeconds].SetIntSingleValue(s_AzureWatchIntervalSeconds);
            if (s_UpdatedAzureErrorMessageSendIntervalSeconds) s_INIFile[c_AzureErrorMessageSendIntervalSeconds].SetIntSingleValue(s_AzureErrorMessageSendIntervalSeconds);

            // Each message array is written as the whole Params list of its key. An unflagged
            // message, including one still on its default array, is not written to s_INIFile.
            if (s_UpdatedMessages_010) s_INIFile[c_Messages_010].Params = s_Messages_010;
            if (s_UpdatedMessages_020) s_INIFile[c_Messages_020].Params = s_Messages_020;
            if (s_UpdatedMessages_030) s_INIFile[c_Messages_030].Params = s_Messages_030;
            if (s_UpdatedMessages_040) s_INIFile[c_Messages_040].Params = s_Messages_040;

            if (s_UpdatedWorkerThreadCount) s_INIFile[c_WorkerThreadCount].SetIntSingleValue(s_WorkerThreadCount);
            if (s_UpdatedWorkerThreadIntervalMilliseconds) s_INIFile[c_WorkerThreadIntervalMilliseconds].SetIntSingleValue(s_WorkerThreadIntervalMilliseconds);
            if (s_UpdatedCreatingStatusAllowedSeconds) s_INIFile[c_CreatingStatusAllowedSeconds].SetIntSingleValue(s_CreatingStatusAllowedSeconds);

            // ファイルに実出力
            s_INIFile.Save(UCSEnvironments.SystemCD);

            // 更新フラグはクリア
            doClearUpdate();
        }
    }
}
