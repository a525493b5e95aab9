/*
 * Holds the store-side settings read from SmallStoreENV.ini, in the folder that BRGEnvironments
 * gives for BridgeSystemCD, and exposes them as static properties with built-in defaults. The
 * static constructor loads the file through Reload and calls Save when the file does not yet
 * exist. Reload builds a new INIFile, while Refresh rereads only when INIFile.Refresh returns
 * true; both end in doLoad. A setter marks its value as changed only when the new value differs,
 * and Save writes just the marked keys, saves the file and clears every mark.
 * WebServiceRetryRetryIntervalMilliseconds combines three of the settings into a random retry
 * wait.
 */
using System;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 小規模店舗用の環境変数クラス
    /// </summary>
    public class INIStoreENV
    {
        /// <summary>
        /// Ini ファイル名
        /// </summary>
        const string c_FileName = "SmallStoreENV.ini";
        /// <summary>
        /// INI ファイルオブジェクト
        /// </summary>
        private static INIFile s_INIFile;
        /// <summary>
        /// INI File オブジェクト
        /// </summary>
        public static INIFile INIFile
        {
            get
            {
                return s_INIFile;
            }
        }
        /// <summary>
        /// Runs once, before the first use of any static member, so s_INIFile and all values are
        /// loaded before any property is read.
        /// </summary>
        static INIStoreENV()
        {
            Reload();
            // On a fresh install all update flags are still false, so Save writes no values
            // through the setters and only calls INIFile.Save with the loaded defaults in memory.
            if (!s_INIFile.INIAttribute.Exists) Save();
        }
        public static void Reload()
        {
            // Replaces the INIFile object outright, so any value set on the old object and not yet
            // saved is dropped. The update flags are left as they are.
            s_INIFile = new INIFile(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath, c_FileName, false, false);
            doLoad();
        }
        public static void Refresh()
        {
            // When INIFile.Refresh returns false, every field keeps its current value.
            if (!s_INIFile.Refresh()) return;
            doLoad();
        }
        /// <summary>
        /// Assigns the backing fields directly instead of going through the setters, so loading
        /// never raises an update flag. Each key falls back to the default given here when the
        /// INIFile item supplies no value.
        /// </summary>
        private static void doLoad()
        {
            s_StoreGateSiteName = s_INIFile[c_StoreGateSiteName].GetStringSingleValue("BRGStoreGate");
            s_WebServiceTimeoutMillisecond = s_INIFile[c_WebServiceTimeoutMillisecond].GetIntSingleValue(30000);
            s_WebServiceRetryCount = s_INIFile[c_WebServiceRetryCount].GetIntSingleValue(1);
            s_WebServiceRetryBaseMilliseconds = s_INIFile[c_WebServiceRetryBaseMilliseconds].GetIntSingleValue(500);
            // With the defaults for this key and the next two, the retry wait ranges from 2 × 500
            // = 1000 ms to 10 × 500 = 5000 ms in 500 ms steps.
            s_WebServiceRetryRandomMinimumValue = s_INIFile[c_WebServiceRetryRandomMinimumValue].GetIntSingleValue(2);
            s_WebServiceRetryRandomMaximumValue = s_INIFile[c_WebServiceRetryRandomMaximumValue].GetIntSingleValue(10);
        }
        /// <summary>
        /// Writes only the keys whose setter recorded a change, so keys never touched keep whatever
        /// text the INIFile already holds.
        /// </summary>
        public static void Save()
        {
            if (s_UpdatedStoreGateSiteName) s_INIFile[c_StoreGateSiteName].SetStringSingleValue(s_StoreGateSiteName);
            if (s_UpdatedWebServiceTimeoutMillisecond) s_INIFile[c_WebServiceTimeoutMillisecond].SetIntSingleValue(s_WebServiceTimeoutMillisecond);
            if (s_UpdatedWebServiceRetryCount) s_INIFile[c_WebServiceRetryCount].SetIntSingleValue(s_WebServiceRetryCount);
            if (s_UpdatedWebServiceRetryBaseMilliseconds) s_INIFile[c_WebServiceRetryBaseMilliseconds].SetIntSingleValue(s_WebServiceRetryBaseMilliseconds);
            if (s_UpdatedWebServiceRetryRandomMinimumValue) s_INIFile[c_WebServiceRetryRandomMinimumValue].SetIntSingleValue(s_WebServiceRetryRandomMinimumValue);
            if (s_UpdatedWebServiceRetryRandomMaximumValue) s_INIFile[c_WebServiceRetryRandomMaximumValue].SetIntSingleValue(s_WebServiceRetryRandomMaximumValue);

            // The flags are cleared only after this call returns. If it throws, the changes stay
            // marked and a later Save tries them again.
            s_INIFile.Save(BRGEnvironments.BridgeSystemCD);

            s_UpdatedStoreGateSiteName = false;
            s_UpdatedWebServiceTimeoutMillisecond = false;
            s_UpdatedWebServiceRetryCount = false;
            s_UpdatedWebServiceRetryBaseMilliseconds = false;
            s_UpdatedWebServiceRetryRandomMinimumValue = false;
            s_UpdatedWebServiceRetryRandomMaximumValue = false;
        }
        /// <summary>
        /// ストアゲートサイト名
        /// </summary>
        private const string c_StoreGateSiteName = "StoreGateSiteName";
        /// <summary>
        /// ストアゲートサイト名
        /// </summary>
        private static string s_StoreGateSiteName;
        /// <summary>
        /// ストアゲートサイト名
        /// </summary>
        private static bool s_UpdatedStoreGateSiteName;
        /// <summary>
        /// ストアゲートサイト名
        /// </summary>
        public static string StoreGateSiteName
        {
            get
            {
                return s_StoreGateSiteName;
            }
            set
            {
                // String != compares by value, so assigning an equal string is a no-op. Null and
                // the empty string count as different values.
                if (s_StoreGateSiteName != value)
                {
                    s_StoreGateSiteName = value;
                    // The flag is only ever set here and cleared by Save. Assigning the old value
                    // back after a change does not clear it.
                    s_UpdatedStoreGateSiteName = true;
                }
                return;
            }
        }
        /// <summary>
        /// Webサービスがタイムアウトしたときの時間
        /// </summary>
        private const string c_WebServiceTimeoutMillisecond = "WebServiceTimeoutMillisecond";
        /// <summary>
        /// Webサービスがタイムアウトしたときの時間
        /// </summary>
        private static int s_WebServiceTimeoutMillisecond;
        /// <summary>
        /// Webサービスがタイムアウトしたときの時間
        /// </summary>
        private static bool s_UpdatedWebServiceTimeoutMillisecond;
        /// <summary>
        /// Webサービスタイムアウト時間
        /// </summary>
        public static int WebServiceTimeoutMillisecond
        {
            get
            {
                return s_WebServiceTimeoutMillisecond;
            }
            set
            {
                // The timeout is held in milliseconds; the default from doLoad is 30000, that is
                // 30 seconds.
                if (s_WebServiceTimeoutMillisecond != value)
                {
                    s_WebServiceTimeoutMillisecond = value;
                    s_UpdatedWebServiceTimeoutMillisecond = true;
                }
                return;
            }
        }
        /// <summary>
        /// Webサービスリトライ回数
        /// </summary>
        private const string c_WebServiceRetryCount = "WebServiceRetryCount";
        /// <summary>
        /// Webサービスリトライ回数
        /// </summary>
        private static int s_WebServiceRetryCount;
        /// <summary>
        /// Webサービスリトライ回数
        /// </summary>
        private static bool s_UpdatedWebServiceRetryCount;
        /// <summary>
        /// Webサービスリトライ回数
        /// </summary>
        public static int WebServiceRetryCount
        {
            get
            {
                return s_WebServiceRetryCount;
            }
            set
            {
                if (s_WebServiceRetryCount != value)
                {
                    s_WebServiceRetryCount = value;
                    s_UpdatedWebServiceRetryCount = true;
                }
                return;
            }
        }
        /// <summary>
        /// Webサービスリトライ間隔基準ミリ秒
        /// </summary>
        private const string c_WebServiceRetryBaseMilliseconds = "WebServiceRetryBaseMilliseconds";
        /// <summary>
        /// Webサービスリトライ間隔基準ミリ秒
        /// </summary>
        private static int s_WebServiceRetryBaseMilliseconds;
        /// <summary>
        /// Webサービスリトライ間隔基準ミリ秒更新フラグ
        /// </summary>
        private static bool s_UpdatedWebServiceRetryBaseMilliseconds;
        /// <summary>
        /// Webサービスリトライ間隔基準ミリ秒
        /// </summary>
        public static int WebServiceRetryBaseMilliseconds
        {
            get
            {
                return s_WebServiceRetryBaseMilliseconds;
            }
            set
            {
                // The base value is the step multiplied by the random factor in
                // WebServiceRetryRetryIntervalMilliseconds.
                if (s_WebServiceRetryBaseMilliseconds != value)
                {
                    s_WebServiceRetryBaseMilliseconds = value;
                    s_UpdatedWebServiceRetryBaseMilliseconds = true;
                }
                return;
            }
        }
        /// <summary>
        /// Webサービスリトライ間隔ランダム乱数最小数値
        /// </summary>
        private const string c_WebServiceRetryRandomMinimumValue = "WebServiceRetryRandomMinimumValue";
        /// <summary>
        /// Webサービスリトライ間隔ランダム乱数最小数値
        /// </summary>
        private static int s_WebServiceRetryRandomMinimumValue;
        /// <summary>
        /// Webサービスリトライ間隔ランダム乱数最小数値
        /// </summary>
        private static bool s_UpdatedWebServiceRetryRandomMinimumValue;
        /// <summary>
        /// Webサービスリトライ間隔ランダム乱数最小数値
        /// </summary>
        public static int WebServiceRetryRandomMinimumValue
        {
            get
            {
                return s_WebServiceRetryRandomMinimumValue;
            }
            set
            {
                if (s_WebServiceRetryRandomMinimumValue != value)
                {
                    s_WebServiceRetryRandomMinimumValue = value;
                    s_UpdatedWebServiceRetryRandomMinimumValue = true;
                }
                return;
            }
        }
        /// <summary>
        /// Webサービスリトライ間隔ランダム乱数最大数値
        /// </summary>
        private const string c_WebServiceRetryRandomMaximumValue = "WebServiceRetryMaximumValue";
        /// <summary>
        /// Webサービスリトライ間隔ランダム乱数最大数値
        /// </summary>
        private static int s_WebServiceRetryRandomMaximumValue;
        /// <summary>
        /// Webサービスリトライ間隔ランダム乱数最大数値
        /// </summary>
        private static bool s_UpdatedWebServiceRetryRandomMaximumValue;
        /// <summary>
        /// Webサービスリトライ間隔ランダム乱数最大数値
        /// </summary>
        public static int WebServiceRetryRandomMaximumValue
        {
            get
            {
                return s_WebServiceRetryRandomMaximumValue;
            }
            set
            {
                // Used as the inclusive upper bound of the random factor, so it should not be
                // lower than WebServiceRetryRandomMinimumValue minus one.
                if (s_WebServiceRetryRandomMaximumValue != value)
                {
                    s_WebServiceRetryRandomMaximumValue = value;
                    s_UpdatedWebServiceRetryRandomMaximumValue = true;
                }
                return;
            }
        }
        /// <summary>
        /// Webサービスリトライ間隔ランダム乱数乱数ジェネレータ
        /// </summary>
        private static Random s_Random;
        /// <summary>
        /// Webサービスリトライ間隔ミリ秒
        /// </summary>
        public static int WebServiceRetryRetryIntervalMilliseconds
        {
            // Picks a random factor from minimum to maximum inclusive and multiplies it by the
            // base. Each read gives a new value.
            get
            {
                // The Random is created lazily on the first read and reused afterwards.
                if (s_Random == null) s_Random = new Random();
                // The +1 makes the maximum reachable, because Random.Next excludes its upper
                // bound. Random.Next throws ArgumentOutOfRangeException if the minimum exceeds
                // maximum + 1. The product is computed unchecked, so very large settings wrap
                // around instead of failing.
                return s_Random.Next(WebServiceRetryRandomMinimumValue, WebServiceRetryRandomMaximumValue + 1) * WebServiceRetryBaseMilliseconds ;
            }
        }
    }
}
