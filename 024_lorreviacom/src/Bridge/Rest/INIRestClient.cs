/*
 * Loads REST client defaults from BRGRestClient.ini in the Bridge environment's INI folder. The
 * static constructor runs Reload on first use, and Reload can be called again to reread the file.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Rest {
    public class INIRestClient {
        private const string c_FileName = "BRGRestClient.ini";

        /// <summary>
        /// BRGRestClient.iniファイルクラス
        /// </summary>
        public static INIFile INIFile { get; private set; }

        #region クライアント通信動作の設定
        /// <summary>
        /// CLIENTの REST 通信の待受け時間
        /// </summary> 
        private const string c_ClientTimeoutMilliseconds = "ClientTimeoutMilliseconds";

        /// <summary>
        /// CLIENTの REST 通信の待受け時間の既定値(ミリ秒)
        /// </summary>
        public static int ClientTimeoutMilliseconds { get; private set; }
        #endregion

        #region 初期化処理
        /// <summary>
        /// static コンストラクタ
        /// 静的なINIRestClientの初期化メソッド<para />
        /// </summary>
        static INIRestClient() {
            INIRestClient.Reload();
        }

        /// <summary>
        /// iniファイルからロードし直す
        /// </summary>
        public static void Reload() {
            INIFile = new INIFile(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath, c_FileName, false);

            // 60000 ms is passed as the default. BRGRestClient's two-argument constructor reads
            // this value each time it runs, so a reload affects only clients created afterwards.
            ClientTimeoutMilliseconds = INIFile[c_ClientTimeoutMilliseconds].GetIntSingleValue(60000);

        }
        #endregion
    }
}
