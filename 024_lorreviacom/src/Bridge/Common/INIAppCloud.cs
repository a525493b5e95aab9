/*
 * Turns one comma-separated entry of exactly three fields (cloud code, FQDN, port) into a
 * read-only description of an application cloud. Instances come only from the internal
 * constructor, which INIAppCloudCommon.doLoad calls once for each AppClouds parameter. Bad input
 * throws UserException, so no half-filled instance is returned.
 */
using System;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// アプリケーションガスクラウドの設定
    /// </summary>
    public class INIAppCloud {
        #region アプリケーションガスクラウド
        /// <summary>
        /// アプリケーションガスクラウドコード
        /// </summary>
        private string m_AppCloudCD;
        /// <summary>
        /// アプリケーションガスクラウドコード
        /// </summary>
        public string AppCloudCD {
            get {
                return m_AppCloudCD;
            }
        }

        /// <summary>
        /// アプリケーションガスクラウドID
        /// </summary>
        public string AppCloudID {
            get {
                // Derived from the stored code on every read rather than cached.
                return Code_CloudCD.GetID(m_AppCloudCD);
            }
        }


        /// <summary>
        /// アプリケーションガスクラウドのFQDN
        /// </summary>
        private string m_AppCloudFQDN;
        /// <summary>
        /// アプリケーションガスクラウドのFQDN
        /// </summary>
        public string AppCloudFQDN {
            get {
                return m_AppCloudFQDN;
            }
        }

        /// <summary>
        /// アプリケーションガスクラウドのポート番号
        /// </summary>
        private int m_AppCloudPort;
        /// <summary>
        /// アプリケーションガスクラウドのポート番号
        /// </summary>
        public int AppCloudPort {
            get {
                return m_AppCloudPort;
            }
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// INIAppCloudCommon.ini に記載した情報で初期化する
        /// </summary>
        internal INIAppCloud(string inCSVString) {
            CSV csv = new CSV(inCSVString, CSV.StringStyle.Plain);
            // A line such as "x,8080" has two items and is rejected here, before any field is
            // examined.
            if (csv.Items.Length != 3) {
                throw new UserException("Invalid CSV String : " + inCSVString);
            }

            // The value that Check writes through its out parameter is what gets stored and what
            // GetAppCloud later compares against.
            if (Code_CloudCD.Check(csv[0], out m_AppCloudCD) != Code_CloudCD.CheckResultCode.OK) {
                throw new UserException("Invalid AppCouudCD : " + inCSVString);
            }

            m_AppCloudFQDN = csv[1].ToLower();
            // An empty second field means loopback; any other value is kept lower-cased without
            // further validation.
            if (m_AppCloudFQDN.Length == 0) {
                m_AppCloudFQDN = "127.0.0.1";
            }

            if (CheckMethod.IsServerPort(csv[2], out m_AppCloudPort) == false) {
                throw new UserException("Invalid AppCloud Port : " + inCSVString);
            }
        }
        #endregion
    }
}
