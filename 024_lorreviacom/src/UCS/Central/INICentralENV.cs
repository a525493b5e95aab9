/*
 * Reads a fixed set of integer settings from one ini file in the folder given by
 * INISystem.INIFileFolderPath and exposes them as read-only static properties. The static
 * constructor calls doLoad once, before any member is first used, so callers only read values that
 * are already stored. Each value is read by key through the INIFile indexer and GetIntSingleValue,
 * with a number passed per key in doLoad. If loading throws, the runtime raises
 * TypeInitializationException and the class stays unusable for the life of the process.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central {
    /// <summary>
    /// センター情報（UCSCentralENV.ini)ファイルアクセスクラス
    /// </summary>
    public class INICentralENV
    {
        /// <summary>
        /// ワンタイム初期ロード
        /// </summary>
        static INICentralENV()
        {
            // Runs once per application domain, so later edits to the ini file are not seen until
            // the process restarts.
            doLoad();
        }

        #region 属性定義部 ===============================================
        /// <summary>
        /// Combined with INISystem.INIFileFolderPath in doLoad; every key below is read from this
        /// one file.
        /// </summary>
        const string c_FileName = "UCSCentralENV.ini";

        /// <summary>
        /// Assigned only in doLoad and kept after loading, so other code can read further keys from
        /// the same file through the INIFile property.
        /// </summary>
        private static INIFile s_INIFile;
        /// <summary>
        /// ini ファイルアクセスクラス
        /// </summary>
        public static INIFile INIFile
        {
            get { return s_INIFile; }
        }
        #endregion 属性定義部 ============================================
        #region 各種パラメータ定義部 ===========================================

        // DBCleanCommandTimeoutSeconds ----------------------------
        const string c_DBCleanCommandTimeoutSeconds = "DBCleanCommandTimeoutSeconds";
        /// <summary>
        /// Read under the key named by c_DBCleanCommandTimeoutSeconds with 600 passed in, which is
        /// 10 minutes if taken as seconds.
        /// </summary>
        private static int s_DBCleanCommandTimeoutSeconds;
        /// <summary>
        /// DBCleanCommandTimeoutSeconds の参照
        /// </summary>
        public static int DBCleanCommandTimeoutSeconds
        {
            get { return s_DBCleanCommandTimeoutSeconds; }
        }

        // DefaultCommonDBSizeMB -----------------------------
        const string c_DefaultCommonDBSizeMB = "DefaultCommonDBSizeMB";
        /// <summary>
        /// The size settings hold plain megabyte counts and are not checked against one another or
        /// for a positive value.
        /// </summary>
        private static int s_DefaultCommonDBSizeMB;
        /// <summary>
        /// DefaultCommonDBSizeMB の参照
        /// </summary>
        public static int DefaultCommonDBSizeMB
        {
            get { return s_DefaultCommonDBSizeMB; }
        }

        // DefaultCommonDBLogSizeMB -----------------------------
        const string c_DefaultCommonDBLogSizeMB = "DefaultCommonDBLogSizeMB";
        private static int s_DefaultCommonDBLogSizeMB;
        /// <summary>
        /// DefaultCommonDBLogSizeMB の参照
        /// </summary>
        public static int DefaultCommonDBLogSizeMB
        {
            get { return s_DefaultCommonDBLogSizeMB; }
        }

        // DefaultOwnerDBSizeMB -----------------------------
        const string c_DefaultOwnerDBSizeMB = "DefaultOwnerDBSizeMB";
        private static int s_DefaultOwnerDBSizeMB;
        /// <summary>
        /// DefaultOwnerDBSizeMBの参照
        /// </summary>
        public static int DefaultOwnerDBSizeMB
        {
            get { return s_DefaultOwnerDBSizeMB; }
        }

        // DefaultOwnerDBLogSizeMB -----------------------------
        const string c_DefaultOwnerDBLogSizeMB = "DefaultOwnerDBLogSizeMB";
        private static int s_DefaultOwnerDBLogSizeMB;
        /// <summary>
        /// DefaultOwnerDBLogSizeMBの参照
        /// </summary>
        public static int DefaultOwnerDBLogSizeMB
        {
            get { return s_DefaultOwnerDBLogSizeMB; }
        }

        // DefaultSharedOwnerDBSizeMB -----------------------------
        const string c_DefaultSharedOwnerDBSizeMB = "DefaultSharedOwnerDBSizeMB";
        private static int s_DefaultSharedOwnerDBSizeMB;
        /// <summary>
        /// DefaultSharedOwnerDBSizeMBの参照
        /// </summary>
        public static int DefaultSharedOwnerDBSizeMB
        {
            get { return s_DefaultSharedOwnerDBSizeMB; }
        }

        // DefaultSharedOwnerDBLogSizeMB -----------------------------
        const string c_DefaultSharedOwnerDBLogSizeMB = "DefaultSharedOwnerDBLogSizeMB";
        private static int s_DefaultSharedOwnerDBLogSizeMB;
        /// <summary>
        /// DefaultSharedOwnerDBLogSizeMBの参照
        /// </summary>
        public static int DefaultSharedOwnerDBLogSizeMB
        {
            get { return s_DefaultSharedOwnerDBLogSizeMB; }
        }

        #endregion 各種パラメータ定義部 =======================================

        /// <summary>
        /// パラメータロード
        /// </summary>
        private static void doLoad()
        {
            //（１）INI ファイル制御展開
            s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            //（２）INIファイルデータオブジェクト取得
            s_DBCleanCommandTimeoutSeconds = s_INIFile[c_DBCleanCommandTimeoutSeconds].GetIntSingleValue(600);
            // 1024 passed here is 1 GB in megabytes.
            s_DefaultCommonDBSizeMB = s_INIFile[c_DefaultCommonDBSizeMB].GetIntSingleValue(1024);
            s_DefaultCommonDBLogSizeMB = s_INIFile[c_DefaultCommonDBLogSizeMB].GetIntSingleValue(512);
            // The owner database passes 512 MB, half of the common database's 1024.
            s_DefaultOwnerDBSizeMB = s_INIFile[c_DefaultOwnerDBSizeMB].GetIntSingleValue(512);
            s_DefaultOwnerDBLogSizeMB = s_INIFile[c_DefaultOwnerDBLogSizeMB].GetIntSingleValue(256);
            // 5120 MB is 5 GB, ten times the 512 MB passed for a dedicated owner database.
            s_DefaultSharedOwnerDBSizeMB = s_INIFile[c_DefaultSharedOwnerDBSizeMB].GetIntSingleValue(5120);
            // Pairs with the shared size above: 1024 MB of log against 5120 MB of data, a ratio of
            // one to five, while the owner pair is 256 to 512.
            s_DefaultSharedOwnerDBLogSizeMB = s_INIFile[c_DefaultSharedOwnerDBLogSizeMB].GetIntSingleValue(1024);
        }
    }
}
