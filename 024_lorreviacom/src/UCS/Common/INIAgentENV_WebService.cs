/*
 * Holds the Web service timeout, retry count, retry wait parameters and Monitor direct-connection
 * retry settings as static values read from UCSAgentENV_WebService.ini in
 * INISystem.INIFileFolderPath. The static constructor calls Reload, which builds a fresh INIFile
 * and lets doLoad copy every key into its field and then clear all update flags. Each property
 * setter raises its own flag only when the new value differs from the stored one. Save writes just
 * the flagged keys into the INIFile, saves it under UCSEnvironments.SystemCD and clears the flags.
 * Refresh reloads only when INIFile.Refresh returns true, and such a reload throws away values
 * that were set but not yet saved.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// UCSAgentENV_WebService.iniファイル操作クラス
    /// </summary>
    public class INIAgentENV_WebService
    {
        /// <summary>
        /// This is only the file name; Reload joins it with INISystem.INIFileFolderPath when it
        /// builds the INIFile.
        /// </summary>
        private const string c_FileName = "UCSAgentENV_WebService.ini";

        /// <summary>
        /// Each Reload replaces this object, so an INIFile reference taken earlier from the INIFile
        /// property still points at the old instance afterwards.
        /// </summary>
        private static INIFile s_INIFile = null;
        /// <summary>
        /// 管理クラス
        /// </summary>
        public static INIFile INIFile { get { return s_INIFile; } }

        /// <summary>
        /// Every setting below uses the same three members: a key-name constant, the cached value
        /// and an update flag. The flag turns true on the first setter call that changes the value.
        /// It stays true even if a later call restores the loaded value, so Save still writes that
        /// key.
        /// </summary>
        private const string c_WebServiceTimeoutMilliseconds = "WebServiceTimeoutMilliseconds";
        private static int s_WebServiceTimeoutMilliseconds = 0;
        private static bool s_UpdatedWebServiceTimeoutMilliseconds = false;
        /// <summary>
        /// WebServiceのタイムアウト時間(ミリ秒)
        /// </summary>
        public static int WebServiceTimeoutMilliseconds { get { return s_WebServiceTimeoutMilliseconds; } set { if (s_WebServiceTimeoutMilliseconds != value) { s_WebServiceTimeoutMilliseconds = value; s_UpdatedWebServiceTimeoutMilliseconds = true; } } }

        private const string c_WebServiceRetryCount = "WebServiceRetryCount";
        private static int s_WebServiceRetryCount = 0;
        private static bool s_UpdatedWebServiceRetryCount = false;
        /// <summary>
        /// WebServiceで通信エラーの際のリトライ回数
        /// </summary>
        public static int WebServiceRetryCount { get { return s_WebServiceRetryCount; } set { if (s_WebServiceRetryCount != value) { s_WebServiceRetryCount = value; s_UpdatedWebServiceRetryCount = true; } } }

        private const string c_WebServiceRetryBaseMilliSeconds = "WebServiceRetryBaseMilliSeconds";
        private static int s_WebServiceRetryBaseMilliSeconds = 0;
        private static bool s_UpdatedWebServiceRetryBaseMilliSeconds = false;
        /// <summary>
        /// WebServiceの再試行時にウェイトする時間(ミリ秒)の基数。<br/>
        /// リトライ回数と「rand( a , b )」( a≦b )の積[s]にこの値を足した時間を待つ。
        /// </summary>
        public static int WebServiceRetryBaseMilliSeconds { get { return s_WebServiceRetryBaseMilliSeconds; } set { if (s_WebServiceRetryBaseMilliSeconds != value) { s_WebServiceRetryBaseMilliSeconds = value; s_UpdatedWebServiceRetryBaseMilliSeconds = true; } } }

        /// <summary>
        /// Nothing here ties this value to WebServiceRetryRandomMaximumValue; the two are loaded,
        /// set and saved independently. Callers must keep minimum ≤ maximum themselves, as the a ≤
        /// b in the base-wait summary expects.
        /// </summary>
        private const string c_WebServiceRetryRandomMinimumValue = "WebServiceRetryRandomMinimumValue";
        private static int s_WebServiceRetryRandomMinimumValue = 0;
        private static bool s_UpdatedWebServiceRetryRandomMinimumValue = false;
        /// <summary>
        /// WebServiceの通信エラーの再試行時にウェイトする時間(ミリ秒)に乗じる乱数の下限値
        /// </summary>
        public static int WebServiceRetryRandomMinimumValue { get { return s_WebServiceRetryRandomMinimumValue; } set { if (s_WebServiceRetryRandomMinimumValue != value) { s_WebServiceRetryRandomMinimumValue = value; s_UpdatedWebServiceRetryRandomMinimumValue = true; } } }

        private const string c_WebServiceRetryRandomMaximumValue = "WebServiceRetryRandomMaximumValue";
        private static int s_WebServiceRetryRandomMaximumValue = 0;
        private static bool s_UpdatedWebServiceRetryRandomMaximumValue = false;
        /// <summary>
        /// WebServiceの再試行時にウェイトする時間(ミリ秒)に乗じる乱数の上限値
        /// </summary>
        public static int WebServiceRetryRandomMaximumValue { get { return s_WebServiceRetryRandomMaximumValue; } set { if (s_WebServiceRetryRandomMaximumValue != value) { s_WebServiceRetryRandomMaximumValue = value; s_UpdatedWebServiceRetryRandomMaximumValue = true; } } }

        private const string c_MonitorDirectRetryMaximumCount = "MonitorDirectRetryMaximumCount";
        private static int s_MonitorDirectRetryMaximumCount = 0;
        private static bool s_UpdatedMonitorDirectRetryMaximumCount = false;
        /// <summary>
        /// Monitor接続試行回数
        /// </summary>
        public static int MonitorDirectRetryMaximumCount { get { return s_MonitorDirectRetryMaximumCount; } set { if (s_MonitorDirectRetryMaximumCount != value) { s_MonitorDirectRetryMaximumCount = value; s_UpdatedMonitorDirectRetryMaximumCount = true; } } }

        private const string c_MonitorDirectRetryWaitMilliSeconds = "MonitorDirectRetryWaitMilliSeconds";
        private static int s_MonitorDirectRetryWaitMilliSeconds = 0;
        private static bool s_UpdatedMonitorDirectRetryWaitMilliSeconds = false;
        /// <summary>
        /// Monitor直接接続する際の再試行時にウェイトする時間(ミリ秒)
        /// </summary>
        public static int MonitorDirectRetryWaitMilliSeconds { get { return s_MonitorDirectRetryWaitMilliSeconds; } set { if (s_MonitorDirectRetryWaitMilliSeconds != value) { s_MonitorDirectRetryWaitMilliSeconds = value; s_UpdatedMonitorDirectRetryWaitMilliSeconds = true; } } }

        /// <summary>
        /// 静的コンストラクタ(静的プロパティ初期化)
        /// </summary>
        static INIAgentENV_WebService()
        {
            // 静的プロパティの初期化
            Reload();
        }

        /// <summary>
        /// INIファイルから再読み込みまで実行
        /// </summary>
        public static void Reload()
        {
            // This builds a new INIFile rather than refreshing the current one. doLoad must
            // follow, because until it runs the cached fields still hold values read from the
            // previous instance.
            s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);

            // Load再生成
            doLoad();
        }

        /// <summary>
        /// INIファイルから読み込みのみ。
        /// </summary>
        private static void doLoad()
        {
            // 読み込み
            s_WebServiceTimeoutMilliseconds = s_INIFile[c_WebServiceTimeoutMilliseconds].GetIntSingleValue(60000);
            // The values passed for the retry keys are 1 retry, 500 ms base, a random factor of 2
            // to 10, and 3 Monitor attempts with 500 ms waits. Each call reads one key from the
            // current s_INIFile.
            s_WebServiceRetryCount = s_INIFile[c_WebServiceRetryCount].GetIntSingleValue(1);
            s_WebServiceRetryBaseMilliSeconds = s_INIFile[c_WebServiceRetryBaseMilliSeconds].GetIntSingleValue(500);
            s_WebServiceRetryRandomMinimumValue = s_INIFile[c_WebServiceRetryRandomMinimumValue].GetIntSingleValue(2);
            s_WebServiceRetryRandomMaximumValue = s_INIFile[c_WebServiceRetryRandomMaximumValue].GetIntSingleValue(10);

            s_MonitorDirectRetryMaximumCount = s_INIFile[c_MonitorDirectRetryMaximumCount].GetIntSingleValue(3);
            s_MonitorDirectRetryWaitMilliSeconds = s_INIFile[c_MonitorDirectRetryWaitMilliSeconds].GetIntSingleValue(500);

            // 更新フラグはクリア
            doClearUpdate();
        }

        /// <summary>
        /// 更新フラグのクリア
        /// </summary>
        private static void doClearUpdate()
        {
            // Both doLoad and Save call this, so a flag is true only for a setter change made
            // since the last load or save.
            s_UpdatedWebServiceTimeoutMilliseconds = false;
            s_UpdatedWebServiceRetryCount = false;
            s_UpdatedWebServiceRetryBaseMilliSeconds = false;
            s_UpdatedWebServiceRetryRandomMinimumValue = false;
            s_UpdatedWebServiceRetryRandomMaximumValue = false;

            s_UpdatedMonitorDirectRetryMaximumCount = false;
            s_UpdatedMonitorDirectRetryWaitMilliSeconds = false;
        }

        /// <summary>
        /// INIファイルの更新確認後、INIファイルが更新されている場合
        /// </summary>
        public static void Refresh()
        {
            // When Refresh returns false nothing is reloaded, and values set through properties
            // keep both their values and their flags. When it returns true, doLoad overwrites
            // every field and clears the flags, which drops unsaved changes.
            if (!s_INIFile.Refresh())
                // INIファイルが更新されていない場合は何もしない
                return;

            // Load再生成
            doLoad();
        }

        /// <summary>
        /// UCSAgent実行ファイルと同じフォルダにあるINIファイルに保存する
        /// </summary>
        public static void Save()
        {
            // 更新フラグON(更新前と同じ値の場合はOFFにする)
            if (s_UpdatedWebServiceTimeoutMilliseconds) s_INIFile[c_WebServiceTimeoutMilliseconds].SingleValue = s_WebServiceTimeoutMilliseconds.ToString();
            // Keys whose flag is false are left untouched in s_INIFile; only keys changed through
            // a setter are overwritten before the save.
            if (s_UpdatedWebServiceRetryCount) s_INIFile[c_WebServiceRetryCount].SingleValue = s_WebServiceRetryCount.ToString();
            if (s_UpdatedWebServiceRetryBaseMilliSeconds) s_INIFile[c_WebServiceRetryBaseMilliSeconds].SingleValue = s_WebServiceRetryBaseMilliSeconds.ToString();
            if (s_UpdatedWebServiceRetryRandomMinimumValue) s_INIFile[c_WebServiceRetryRandomMinimumValue].SingleValue = s_WebServiceRetryRandomMinimumValue.ToString();
            if (s_UpdatedWebServiceRetryRandomMaximumValue) s_INIFile[c_WebServiceRetryRandomMaximumValue].SingleValue = s_WebServiceRetryRandomMaximumValue.ToString();

            // These two keys go through SetIntSingleValue, while the five above assign the
            // ToString() text of the cached int to SingleValue.
            if (s_UpdatedMonitorDirectRetryMaximumCount) s_INIFile[c_MonitorDirectRetryMaximumCount].SetIntSingleValue(s_MonitorDirectRetryMaximumCount);
            if (s_UpdatedMonitorDirectRetryWaitMilliSeconds) s_INIFile[c_MonitorDirectRetryWaitMilliSeconds].SetIntSingleValue(s_MonitorDirectRetryWaitMilliSeconds);

            // ファイルに実出力
            s_INIFile.Save(UCSEnvironments.SystemCD);

            // 更新フラグはクリア
            doClearUpdate();
        }
    }
}
