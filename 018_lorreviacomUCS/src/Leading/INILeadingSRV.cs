/*
 * Holds the leading service's int settings as static fields, filled once from UCSLeadingSRV.ini
 * when the type is first used and written back on demand. The static constructor creates the
 * shared INIFile from INISystem.INIFileFolderPath and then calls doLoad. doLoad reads every key
 * through the file's indexer and clears the change flags. Each property setter stores a new value,
 * raising that property's own flag only when the value differs from the one held. Save copies just
 * the flagged values into the INIFile object, saves it with UCSEnvironments.SystemCD and clears
 * all flags, so the next Save writes only changes made after it.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Leading
{
    /// <summary>
    /// UCSAzureStart INIファイル管理
    /// </summary>
    public class INILeadingSRV
    {
        /// <summary>ファイル名</summary>
        private const string c_FileName = "UCSLeadingSRV.ini";

        /// <summary>iniファイル</summary>
        private static INIFile s_INIFile;


        #region 参照、変更

        /// <summary>ブート監視開始待ち時間(秒)</summary>
        private const string c_ServiceStartWaitSeconds_Boot = "ServiceStartWaitSeconds_Boot";
        /// <summary>ブート監視開始待ち時間(秒)、0以上</summary>
        private static int s_ServiceStartWaitSeconds_Boot;
        /// <summary>s_ServiceStartWaitSeconds_Boot を変更した事を表す</summary>
        private static bool s_UpdatedServiceStartWaitSeconds_Boot;
        /// <summary>iniファイルを参照する</summary>
        public static INIFile INIFile
        {
            // Returns the one INIFile instance created in the static constructor, the same object
            // that doLoad reads from and Save writes to. Touching this property, like any static
            // member, first runs the static constructor and so the load.
            get { return s_INIFile; }
        }
        /// <summary>ブート監視開始待ち時間(秒)を参照、変更する</summary>
        public static int ServiceStartWaitSeconds_Boot
        {
            get
            {
                // Returns the cached field, not the file. doLoad is called only from the static
                // constructor, so this is the value read at type initialization or the last one
                // assigned through the setter.
                return s_ServiceStartWaitSeconds_Boot;
            }
            set
            {
                // Assigning the value already held does nothing, so no flag is raised and Save
                // skips the key. Example: loaded 90, setting 90 leaves the flag false, while
                // setting 120 raises it.
                if (s_ServiceStartWaitSeconds_Boot != value)
                {
                    s_ServiceStartWaitSeconds_Boot = value;
                    // The flag stays true until doClearUpdate runs. Setting the value back to 90
                    // afterwards keeps it raised, so Save still writes the key even though the
                    // value matches what was loaded.
                    s_UpdatedServiceStartWaitSeconds_Boot = true;
                }
            }
        }

        /// <summary>監視開始再起動時待ち時間(秒)</summary>
        private const string c_ServiceStartWaitSeconds_Quick = "ServiceStartWaitSeconds_Quick";
        /// <summary>監視開始再起動時待ち時間(秒)、0以上</summary>
        private static int s_ServiceStartWaitSeconds_Quick;
        /// <summary>s_ServiceStartWaitSeconds_Quick を変更した事を表す</summary>
        private static bool s_UpdatedServiceStartWaitSeconds_Quick;
        /// <summary>監視開始再起動時待ち時間(秒)を参照、変更する</summary>
        public static int ServiceStartWaitSeconds_Quick
        {
            get
            {
                return s_ServiceStartWaitSeconds_Quick;
            }
            set
            {
                // doLoad reads this key with 0, where the boot wait uses 90. The setter follows
                // the same rule, flagging only a real change.
                if (s_ServiceStartWaitSeconds_Quick != value)
                {
                    s_ServiceStartWaitSeconds_Quick = value;
                    s_UpdatedServiceStartWaitSeconds_Quick = true;
                }
            }
        }

        /// <summary>クラウド設定監視間隔(秒)</summary>
        private const string c_CloudSettingIntervalSeconds = "CloudSettingIntervalSeconds";
        /// <summary>クラウド設定監視間隔(秒)、0以上</summary>
        private static int s_CloudSettingIntervalSeconds;
        /// <summary>s_CloudSettingIntervalSeconds を変更した事を表す</summary>
        private static bool s_UpdatedCloudSettingIntervalSeconds;
        /// <summary>クラウド設定監視間隔(秒)を参照、変更する</summary>
        public static int CloudSettingIntervalSeconds
        {
            get
            {
                return s_CloudSettingIntervalSeconds;
            }
            set
            {
                // Example: loaded 120, setting 60 stores 60 and flags the key, so the next Save
                // writes 60 under CloudSettingIntervalSeconds.
                if (s_CloudSettingIntervalSeconds != value)
                {
                    s_CloudSettingIntervalSeconds = value;
                    s_UpdatedCloudSettingIntervalSeconds = true;
                }
            }
        }

        /// <summary>monitor監視開始待ち時間(秒)</summary>
        private const string c_ServiceMonitorStartWaitSeconds = "ServiceMonitorStartWaitSeconds";
        /// <summary>monitor監視開始待ち時間(秒)、0以上</summary>
        private static int s_ServiceMonitorStartWaitSeconds;
        /// <summary>s_ServiceMonitorStartWaitSeconds を変更した事を表す</summary>
        private static bool s_UpdatedServiceMonitorStartWaitSeconds;
        /// <summary>monitor監視開始待ち時間(秒)を参照、変更する</summary>
        public static int ServiceMonitorStartWaitSeconds
        {
            get
            {
                return s_ServiceMonitorStartWaitSeconds;
            }
            set
            {
                // The comparison runs before the write. Repeating the current value (90 after a
                // fresh load) changes nothing and leaves Save with no work for this key.
                if (s_ServiceMonitorStartWaitSeconds != value)
                {
                    s_ServiceMonitorStartWaitSeconds = value;
                    s_UpdatedServiceMonitorStartWaitSeconds = true;
                }
            }
        }

        /// <summary>monitor監視間隔(秒)</summary>
        private const string c_ServiceMonitorIntervalSeconds = "ServiceMonitorIntervalSeconds";
        /// <summary>monitor監視間隔(秒)、0以上</summary>
        private static int s_ServiceMonitorIntervalSeconds;
        /// <summary>s_ServiceMonitorIntervalSeconds を変更した事を表す</summary>
        private static bool s_UpdatedServiceMonitorIntervalSeconds;
        /// <summary>monitor監視間隔(秒)を参照、変更する</summary>
        public static int ServiceMonitorIntervalSeconds
        {
            get
            {
                return s_ServiceMonitorIntervalSeconds;
            }
            set
            {
                // Value and flag change together inside the guard. Code that assigns the field
                // directly, as doLoad does, leaves the flag alone.
                if (s_ServiceMonitorIntervalSeconds != value)
                {
                    s_ServiceMonitorIntervalSeconds = value;
                    s_UpdatedServiceMonitorIntervalSeconds = true;
                }
            }
        }

        /// <summary>monitor監視結果送信間隔(秒)</summary>
        private const string c_ServiceMonitorSendIntervalSeconds = "ServiceMonitorSendIntervalSeconds";
        /// <summary>monitor監視結果送信間隔(秒)、0以上</summary>
        private static int s_ServiceMonitorSendIntervalSeconds;
        /// <summary>s_ServiceMonitorSendIntervalSeconds を変更した事を表す</summary>
        private static bool s_UpdatedServiceMonitorSendIntervalSeconds;
        /// <summary>monitor監視結果送信間隔(秒)を参照、変更する</summary>
        public static int ServiceMonitorSendIntervalSeconds
        {
            get
            {
                return s_ServiceMonitorSendIntervalSeconds;
            }
            set
            {
                // Loaded with 300. After setting 600, the flag stays raised through any further
                // sets until Save or doClearUpdate lowers it.
                if (s_ServiceMonitorSendIntervalSeconds != value)
                {
                    s_ServiceMonitorSendIntervalSeconds = value;
                    s_UpdatedServiceMonitorSendIntervalSeconds = true;
                }
            }
        }

        /// <summary>監視間隔(秒)</summary>
        private const string c_ServiceCheckIntervalSeconds = "ServiceCheckIntervalSeconds";
        /// <summary>監視間隔(秒)、0以上</summary>
        private static int s_ServiceCheckIntervalSeconds;
        /// <summary>s_ServiceCheckIntervalSeconds を変更した事を表す</summary>
        private static bool s_UpdatedServiceCheckIntervalSeconds;
        /// <summary>監視間隔(秒)を参照、変更する</summary>
        public static int ServiceCheckIntervalSeconds
        {
            get
            {
                return s_ServiceCheckIntervalSeconds;
            }
            set
            {
                // Shares the 30 passed at load with ServiceMonitorIntervalSeconds and
                // ServiceRestartIntervalSeconds. Each of the three has its own key and flag, so
                // changing one never marks the others.
                if (s_ServiceCheckIntervalSeconds != value)
                {
                    s_ServiceCheckIntervalSeconds = value;
                    s_UpdatedServiceCheckIntervalSeconds = true;
                }
            }
        }

        /// <summary>再起動間隔(秒)</summary>
        private const string c_ServiceRestartIntervalSeconds = "ServiceRestartIntervalSeconds";
        /// <summary>再起動間隔(秒)、0以上</summary>
        private static int s_ServiceRestartIntervalSeconds;
        /// <summary>s_ServiceRestartIntervalSeconds を変更した事を表す</summary>
        private static bool s_UpdatedServiceRestartIntervalSeconds;
        /// <summary>再起動間隔(秒)を参照、変更する</summary>
        public static int ServiceRestartIntervalSeconds
        {
            get
            {
                return s_ServiceRestartIntervalSeconds;
            }
            set
            {
                // Only this key's flag is raised. Save writes it under
                // ServiceRestartIntervalSeconds and touches no other entry for it.
                if (s_ServiceRestartIntervalSeconds != value)
                {
                    s_ServiceRestartIntervalSeconds = value;
                    s_UpdatedServiceRestartIntervalSeconds = true;
                }
            }
        }

        /// <summary>再起動間隔(秒-短)</summary>
        private const string c_ServiceRestartShortIntervalSeconds = "ServiceRestartShortIntervalSeconds";
        /// <summary>再起動間隔(秒-短)、0以上</summary>
        private static int s_ServiceRestartShortIntervalSeconds;
        /// <summary>s_ServiceRestartShortIntervalSeconds を変更した事を表す</summary>
        private static bool s_UpdatedServiceRestartShortIntervalSeconds;
        /// <summary>再起動間隔(秒-短)を参照、変更する</summary>
        public static int ServiceRestartShortIntervalSeconds
        {
            get
            {
                return s_ServiceRestartShortIntervalSeconds;
            }
            set
            {
                // Loaded with 1, the smallest value doLoad passes for any key. Because of the
                // guard, setting 1 again stays a no-op.
                if (s_ServiceRestartShortIntervalSeconds != value)
                {
                    s_ServiceRestartShortIntervalSeconds = value;
                    s_UpdatedServiceRestartShortIntervalSeconds = true;
                }
            }
        }

        /// <summary>リーダーサービスremoting待ち受けポート</summary>
        private const string c_LeadRemotingServicePort = "LeadRemotingServicePort";
        /// <summary>リーダーサービスremoting待ち受けポート(1-65535)</summary>
        private static int s_LeadRemotingServicePort;
        /// <summary>s_LeadRemotingServicePort を変更した事を表す</summary>
        private static bool s_UpdatedLeadRemotingServicePort;
        /// <summary>リーダーサービスremoting待ち受けポートを参照、変更する</summary>
        public static int LeadRemotingServicePort
        {
            get
            {
                return s_LeadRemotingServicePort;
            }
            set
            {
                // The summary gives 1-65535 for this port and doLoad passes 2470. The setter
                // stores whatever differing int it receives.
                if (s_LeadRemotingServicePort != value)
                {
                    s_LeadRemotingServicePort = value;
                    s_UpdatedLeadRemotingServicePort = true;
                }
            }
        }

        /// <summary>監視結果送信リトライ回数(回分)</summary>
        private const string c_SendMonitorRetryMaximumCount = "SendMonitorRetryMaximumCount";
        /// <summary>監視結果送信リトライ回数(回分)、0以上</summary>
        private static int s_SendMonitorRetryMaximumCount;
        /// <summary>s_SendMonitorRetryMaximumCount を変更した事を表す</summary>
        private static bool s_UpdatedSendMonitorRetryMaximumCount;
        /// <summary>監視結果送信リトライ回数(回)を参照、変更する</summary>
        public static int SendMonitorRetryMaximumCount
        {
            get
            {
                return s_SendMonitorRetryMaximumCount;
            }
            set
            {
                // A count, not a time: doLoad passes 3. Changing it flags the key for the next
                // Save.
                if (s_SendMonitorRetryMaximumCount != value)
                {
                    s_SendMonitorRetryMaximumCount = value;
                    s_UpdatedSendMonitorRetryMaximumCount = true;
                }
            }
        }

        /// <summary>監視結果送信リトライ待ち時間(ミリ秒)</summary>
        private const string c_SendMonitorRetryWaitMilliSeconds = "SendMonitorRetryWaitMilliSeconds";
        /// <summary>監視結果送信リトライ待ち時間(ミリ秒)、0以上</summary>
        private static int s_SendMonitorRetryWaitMilliSeconds;
        /// <summary>s_SendMonitorRetryWaitMilliSeconds を変更した事を表す</summary>
        private static bool s_UpdatedSendMonitorRetryWaitMilliSeconds;
        /// <summary>監視結果送信リトライ待ち時間(ミリ秒)を参照、変更する</summary>
        public static int SendMonitorRetryWaitMilliSeconds
        {
            get
            {
                return s_SendMonitorRetryWaitMilliSeconds;
            }
            set
            {
                // This one is in milliseconds, unlike the second-based values around it. doLoad
                // passes 500, which is half a second.
                if (s_SendMonitorRetryWaitMilliSeconds != value)
                {
                    s_SendMonitorRetryWaitMilliSeconds = value;
                    s_UpdatedSendMonitorRetryWaitMilliSeconds = true;
                }
            }
        }

        /// <summary>サービスが開始できてない</summary>
        private const string c_ServiceStartPendingAlarm1Seconds = "ServiceStartPendingAlarm1Seconds";
        /// <summary>サービスが開始できてない、0以上</summary>
        private static int s_ServiceStartPendingAlarm1Seconds;
        /// <summary>s_ServiceStartPendingAlarm1Seconds を変更した事を表す</summary>
        private static bool s_UpdatedServiceStartPendingAlarm1Seconds;
        /// <summary>サービスが開始できてない</summary>
        public static int ServiceStartPendingAlarm1Seconds
        {
            get
            {
                return s_ServiceStartPendingAlarm1Seconds;
            }
            set
            {
                // Loaded with 300, while the second start-pending value uses 900. The two are
                // stored and flagged independently, and nothing here ties one to the other.
                if (s_ServiceStartPendingAlarm1Seconds != value)
                {
                    s_ServiceStartPendingAlarm1Seconds = value;
                    s_UpdatedServiceStartPendingAlarm1Seconds = true;
                }
            }
        }

        /// <summary>サービスが開始できてない2</summary>
        private const string c_ServiceStartPendingAlarm2Seconds = "ServiceStartPendingAlarm2Seconds";
        /// <summary>サービスが開始できてない2、0以上</summary>
        private static int s_ServiceStartPendingAlarm2Seconds;
        /// <summary>s_ServiceStartPendingAlarm2Seconds を変更した事を表す</summary>
        private static bool s_UpdatedServiceStartPendingAlarm2Seconds;
        /// <summary>サービスが開始できてない2</summary>
        public static int ServiceStartPendingAlarm2Seconds
        {
            get
            {
                return s_ServiceStartPendingAlarm2Seconds;
            }
            set
            {
                // Same guard for the 900 read at load. A change raises only
                // s_UpdatedServiceStartPendingAlarm2Seconds.
                if (s_ServiceStartPendingAlarm2Seconds != value)
                {
                    s_ServiceStartPendingAlarm2Seconds = value;
                    s_UpdatedServiceStartPendingAlarm2Seconds = true;
                }
            }
        }

        /// <summary>サービスが停止できてない</summary>
        private const string c_ServiceStopPendingAlarm1Seconds = "ServiceStopPendingAlarm1Seconds";
        /// <summary>サービスが停止できてない、0以上</summary>
        private static int s_ServiceStopPendingAlarm1Seconds;
        /// <summary>s_ServiceStopPendingAlarm1Seconds を変更した事を表す</summary>
        private static bool s_UpdatedServiceStopPendingAlarm1Seconds;
        /// <summary>サービスが停止できてない</summary>
        public static int ServiceStopPendingAlarm1Seconds
        {
            get
            {
                return s_ServiceStopPendingAlarm1Seconds;
            }
            set
            {
                // Mirrors the start-pending pair: loaded with 300 and flagged only on a real
                // change.
                if (s_ServiceStopPendingAlarm1Seconds != value)
                {
                    s_ServiceStopPendingAlarm1Seconds = value;
                    s_UpdatedServiceStopPendingAlarm1Seconds = true;
                }
            }
        }

        /// <summary>サービスが停止できてない2</summary>
        private const string c_ServiceStopPendingAlarm2Seconds = "ServiceStopPendingAlarm2Seconds";
        /// <summary>サービスが停止できてない2、0以上</summary>
        private static int s_ServiceStopPendingAlarm2Seconds;
        /// <summary>s_ServiceStopPendingAlarm2Seconds を変更した事を表す</summary>
        private static bool s_UpdatedServiceStopPendingAlarm2Seconds;
        /// <summary>サービスが停止できてない2</summary>
        public static int ServiceStopPendingAlarm2Seconds
        {
            get
            {
                return s_ServiceStopPendingAlarm2Seconds;
            }
            set
            {
                // Loaded with 900, the stop-pending counterpart of
                // ServiceStartPendingAlarm2Seconds. Only a differing value raises its flag.
                if (s_ServiceStopPendingAlarm2Seconds != value)
                {
                    s_ServiceStopPendingAlarm2Seconds = value;
                    s_UpdatedServiceStopPendingAlarm2Seconds = true;
                }
            }
        }

        /// <summary>保存例外時リトライ回数(回分)</summary>
        private const string c_SaveExceptionRetryCount = "SaveExceptionRetryCount";
        /// <summary>保存例外時リトライ回数(回分)、0以上</summary>
        private static int s_SaveExceptionRetryCount;
        /// <summary>s_SaveExceptionRetryCount を変更した事を表す</summary>
        private static bool s_UpdatedSaveExceptionRetryCount;
        /// <summary>保存例外時リトライ回数(回)を参照、変更する</summary>
        public static int SaveExceptionRetryCount
        {
            get
            {
                return s_SaveExceptionRetryCount;
            }
            set
            {
                // A count, loaded with 5. The flag set here is what makes Save write
                // SaveExceptionRetryCount.
                if (s_SaveExceptionRetryCount != value)
                {
                    s_SaveExceptionRetryCount = value;
                    s_UpdatedSaveExceptionRetryCount = true;
                }
            }
        }

        /// <summary>保存例外時リトライ待ち時間(ミリ秒)</summary>
        private const string c_SaveExceptionSleepMilliseconds = "SaveExceptionSleepMilliseconds";
        /// <summary>保存例外時リトライ待ち時間(ミリ秒)、0以上</summary>
        private static int s_SaveExceptionSleepMilliseconds;
        /// <summary>s_SaveExceptionSleepMilliseconds を変更した事を表す</summary>
        private static bool s_UpdatedSaveExceptionSleepMilliseconds;
        /// <summary>保存例外時リトライ待ち時間(ミリ秒)を参照、変更する</summary>
        public static int SaveExceptionSleepMilliseconds
        {
            get
            {
                return s_SaveExceptionSleepMilliseconds;
            }
            set
            {
                // Milliseconds, loaded with 500. Same guard and flag pattern as every other
                // property in this class.
                if (s_SaveExceptionSleepMilliseconds != value)
                {
                    s_SaveExceptionSleepMilliseconds = value;
                    s_UpdatedSaveExceptionSleepMilliseconds = true;
                }
            }
        }
        #endregion
        #region 関数（公開専用）

        /// <summary>static constructor</summary>
        static INILeadingSRV()
        {
            // A static constructor runs once, before the first use of any static member, so the
            // file object exists before any property or Save is reached.
            if (s_INIFile == null)
            {
                // Opens UCSLeadingSRV.ini in the folder given by INISystem.INIFileFolderPath. The
                // two false arguments are passed to INIFile as they stand.
                s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            }
            // Must follow the creation above, because doLoad indexes into s_INIFile for every key.
            doLoad();
        }

        /// <summary>読み込み処理</summary>
        private static void doLoad()
        {
            // Each line reads one key through the INIFile indexer as a single int, with a literal
            // supplied per key (90 seconds here). Values go straight into the fields, bypassing
            // the setters.
            s_ServiceStartWaitSeconds_Boot = s_INIFile[c_ServiceStartWaitSeconds_Boot].GetIntSingleValue(90);
            s_ServiceStartWaitSeconds_Quick = s_INIFile[c_ServiceStartWaitSeconds_Quick].GetIntSingleValue(0);
            s_CloudSettingIntervalSeconds = s_INIFile[c_CloudSettingIntervalSeconds].GetIntSingleValue(120);
            s_ServiceMonitorStartWaitSeconds = s_INIFile[c_ServiceMonitorStartWaitSeconds].GetIntSingleValue(90);
            s_ServiceMonitorIntervalSeconds = s_INIFile[c_ServiceMonitorIntervalSeconds].GetIntSingleValue(30);
            s_ServiceMonitorSendIntervalSeconds = s_INIFile[c_ServiceMonitorSendIntervalSeconds].GetIntSingleValue(300);
            s_ServiceCheckIntervalSeconds = s_INIFile[c_ServiceCheckIntervalSeconds].GetIntSingleValue(30);
            s_ServiceRestartIntervalSeconds = s_INIFile[c_ServiceRestartIntervalSeconds].GetIntSingleValue(30);
            // Passes 1 second for the short restart interval, against 30 for the ordinary one on
            // the line above.
            s_ServiceRestartShortIntervalSeconds = s_INIFile[c_ServiceRestartShortIntervalSeconds].GetIntSingleValue(1);
            // The port is read as an int, with 2470 as the literal passed for it.
            s_LeadRemotingServicePort = s_INIFile[c_LeadRemotingServicePort].GetIntSingleValue(2470);
            s_SendMonitorRetryMaximumCount = s_INIFile[c_SendMonitorRetryMaximumCount].GetIntSingleValue(3);
            // Milliseconds, 500 here, the same literal used for SaveExceptionSleepMilliseconds.
            s_SendMonitorRetryWaitMilliSeconds = s_INIFile[c_SendMonitorRetryWaitMilliSeconds].GetIntSingleValue(500);
            // The start-pending and stop-pending pairs both use 300 for the first value and 900
            // for the second.
            s_ServiceStartPendingAlarm1Seconds = s_INIFile[c_ServiceStartPendingAlarm1Seconds].GetIntSingleValue(300);
            s_ServiceStartPendingAlarm2Seconds = s_INIFile[c_ServiceStartPendingAlarm2Seconds].GetIntSingleValue(900);
            s_ServiceStopPendingAlarm1Seconds = s_INIFile[c_ServiceStopPendingAlarm1Seconds].GetIntSingleValue(300);
            s_ServiceStopPendingAlarm2Seconds = s_INIFile[c_ServiceStopPendingAlarm2Seconds].GetIntSingleValue(900);
            s_SaveExceptionRetryCount = s_INIFile[c_SaveExceptionRetryCount].GetIntSingleValue(5);
            s_SaveExceptionSleepMilliseconds = s_INIFile[c_SaveExceptionSleepMilliseconds].GetIntSingleValue(500);

            // The fields were assigned directly, so the load raises no flag. Clearing afterwards
            // makes the state after doLoad mean nothing to save in every case.
            doClearUpdate();
        }

        /// <summary>
        /// 更新情報の初期化
        /// </summary>
        private static void doClearUpdate()
        {
            // Lowers all 18 change flags, one per property. Called at the end of doLoad and of
            // Save.
            s_UpdatedServiceStartWaitSeconds_Boot = false;
            s_UpdatedServiceStartWaitSeconds_Quick = false;
            s_UpdatedCloudSettingIntervalSeconds = false;
            s_UpdatedServiceMonitorStartWaitSeconds = false;
            s_UpdatedServiceMonitorIntervalSeconds = false;
            s_UpdatedServiceMonitorSendIntervalSeconds = false;
            s_UpdatedServiceCheckIntervalSeconds = false;
            s_UpdatedServiceRestartIntervalSeconds = false;
            s_UpdatedServiceRestartShortIntervalSeconds = false;
            s_UpdatedLeadRemotingServicePort = false;
            s_UpdatedSendMonitorRetryMaximumCount = false;
            s_UpdatedSendMonitorRetryWaitMilliSeconds = false;
            s_UpdatedServiceStartPendingAlarm1Seconds = false;
            s_UpdatedServiceStartPendingAlarm2Seconds = false;
            s_UpdatedServiceStopPendingAlarm1Seconds = false;
            s_UpdatedServiceStopPendingAlarm2Seconds = false;
            s_UpdatedSaveExceptionRetryCount = false;
            s_UpdatedSaveExceptionSleepMilliseconds = false;
        }

        /// <summary>再保存処理</summary>
        public static void Save()
        {
            // Checks each flag in turn and copies only flagged values into the INIFile object.
            // Keys whose flags are down are not set here.
            if (s_UpdatedServiceStartWaitSeconds_Boot)
            {
                s_INIFile[c_ServiceStartWaitSeconds_Boot].SetIntSingleValue(s_ServiceStartWaitSeconds_Boot);
            }
            if (s_UpdatedServiceStartWaitSeconds_Quick)
            {
                s_INIFile[c_ServiceStartWaitSeconds_Quick].SetIntSingleValue(s_ServiceStartWaitSeconds_Quick);
            }
            if (s_UpdatedCloudSettingIntervalSeconds)
            {
                s_INIFile[c_CloudSettingIntervalSeconds].SetIntSingleValue(s_CloudSettingIntervalSeconds);
            }
            if (s_UpdatedServiceMonitorStartWaitSeconds)
            {
                s_INIFile[c_ServiceMonitorStartWaitSeconds].SetIntSingleValue(s_ServiceMonitorStartWaitSeconds);
            }
            if (s_UpdatedServiceMonitorIntervalSeconds)
            {
                s_INIFile[c_ServiceMonitorIntervalSeconds].SetIntSingleValue(s_ServiceMonitorIntervalSeconds);
            }
            if (s_UpdatedServiceMonitorSendIntervalSeconds)
            {
                s_INIFile[c_ServiceMonitorSendIntervalSeconds].SetIntSingleValue(s_ServiceMonitorSendIntervalSeconds);
            }
            if (s_UpdatedServiceCheckIntervalSeconds)
            {
                s_INIFile[c_ServiceCheckIntervalSeconds].SetIntSingleValue(s_ServiceCheckIntervalSeconds);
            }
            if (s_UpdatedServiceRestartIntervalSeconds)
            {
                s_INIFile[c_ServiceRestartIntervalSeconds].SetIntSingleValue(s_ServiceRestartIntervalSeconds);
            }
            if (s_UpdatedServiceRestartShortIntervalSeconds)
            {
                s_INIFile[c_ServiceRestartShortIntervalSeconds].SetIntSingleValue(s_ServiceRestartShortIntervalSeconds);
            }
            if (s_UpdatedLeadRemotingServicePort)
            {
                s_INIFile[c_LeadRemotingServicePort].SetIntSingleValue(s_LeadRemotingServicePort);
            }
            if (s_UpdatedSendMonitorRetryMaximumCount)
            {
                s_INIFile[c_SendMonitorRetryMaximumCount].SetIntSingleValue(s_SendMonitorRetryMaximumCount);
            }
            if (s_UpdatedSendMonitorRetryWaitMilliSeconds)
            {
                s_INIFile[c_SendMonitorRetryWaitMilliSeconds].SetIntSingleValue(s_SendMonitorRetryWaitMilliSeconds);
            }
            if (s_UpdatedServiceStartPendingAlarm1Seconds)
            {
                s_INIFile[c_ServiceStartPendingAlarm1Seconds].SetIntSingleValue(s_ServiceStartPendingAlarm1Seconds);
            }
            if (s_UpdatedServiceStartPendingAlarm2Seconds)
            {
                s_INIFile[c_ServiceStartPendingAlarm2Seconds].SetIntSingleValue(s_ServiceStartPendingAlarm2Seconds);
            }
            if (s_UpdatedServiceStopPendingAlarm1Seconds)
            {
                s_INIFile[c_ServiceStopPendingAlarm1Seconds].SetIntSingleValue(s_ServiceStopPendingAlarm1Seconds);
            }
            if (s_UpdatedServiceStopPendingAlarm2Seconds)
            {
                s_INIFile[c_ServiceStopPendingAlarm2Seconds].SetIntSingleValue(s_ServiceStopPendingAlarm2Seconds);
            }
            if (s_UpdatedSaveExceptionRetryCount)
            {
                s_INIFile[c_SaveExceptionRetryCount].SetIntSingleValue(s_SaveExceptionRetryCount);
            }
            if (s_UpdatedSaveExceptionSleepMilliseconds)
            {
                s_INIFile[c_SaveExceptionSleepMilliseconds].SetIntSingleValue(s_SaveExceptionSleepMilliseconds);
            }
            // Persists the INIFile object once, after every flagged key has been set, passing
            // UCSEnvironments.SystemCD. The call is made even when no flag was raised.
            s_INIFile.Save(UCSEnvironments.SystemCD);
            // Flags are cleared only after the file save returns. If it throws, they stay raised
            // and the next Save writes the same keys again.
            doClearUpdate();
        }

        #endregion
    }
}
