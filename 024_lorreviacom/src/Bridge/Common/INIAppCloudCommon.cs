/*
 * Holds process-wide settings read from the INIStore named APPCLOUDCOMMON: this host's cloud code,
 * the auth gate FQDN and port, and the list of every configured application cloud. The static
 * constructor calls Reload on first use of the class. Reload builds a new store and always runs
 * doLoad. Refresh runs doLoad only when the store reports a change. doLoad clears the cached
 * MyAppCloud, so the next read resolves it again against the freshly loaded list. An invalid value
 * makes loading throw UserException; when that happens inside the static constructor, the type
 * cannot be used for the rest of the process.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// 自分のAppCloud情報、全てのAppCloud情報、認証GateのFQDNとポート番号を取得する<para />
    /// </summary>
    public class INIAppCloudCommon {
        #region STORE名の定義
        /// <summary>
        /// INIStore のストア名
        /// </summary>
        private const string c_StoreName = "APPCLOUDCOMMON";

        /// <summary>
        /// INIStore
        /// </summary>
        private static INIStore s_INIStore;
        #endregion

        #region 自分所属のガスクラウド

        #region 自分所属のガスクラウドCD
        /// <summary>
        /// 自分所属のガスクラウドコードのパラメータキー
        /// </summary>
        private const string c_MyAppCloudCD = "MyAppCloudCD";

        /// <summary>
        /// 初期値：アプリケーションガスクラウドコード
        /// </summary>
        private static string s_MyAppCloudCD;

        /// <summary>
        /// 自分アプリケーションガスクラウドコード
        /// </summary>
        public static string MyAppCloudCD {
            get {
                return s_MyAppCloudCD;
            }
        }

        /// <summary>
        /// 自分アプリケーションガスクラウドID
        /// </summary>
        public static string MyAppCloudID {
            get {
                // Recomputed from the current code on each read, so it follows a reload without
                // any cache.
                return Code_CloudCD.GetID(s_MyAppCloudCD);
            }
        }
        #endregion

        #region 認証ガスのFQDNとPORT番号
        /// <summary>
        /// アプリケーションガスクラウドの認証ガスのFQDNのパラメータキー
        /// </summary>
        private const string c_MyAuthGateFQDN = "MyAuthGateFQDN";
        /// <summary>
        /// アプリケーションガスクラウドの認証ガスのFQDN
        /// </summary>
        private static string s_MyAuthGateFQDN;

        /// <summary>
        /// アプリケーションガスクラウドの認証ガスのFQDN
        /// </summary>
        public static string MyAuthGateFQDN {
            get {
                return s_MyAuthGateFQDN;
            }
        }

        /// <summary>
        /// アプリケーションガスクラウドの認証ガスのポートのパラメータキー
        /// </summary>
        private const string c_MyAuthGatePort = "MyAuthGatePort";
        /// <summary>
        /// アプリケーションガスクラウドの認証ガスのポート
        /// </summary>
        private static int s_MyAuthGatePort;

        /// <summary>
        /// アプリケーションガスクラウドの認証ガスのポート
        /// </summary>
        public static int MyAuthGatePort {
            get {
                return s_MyAuthGatePort;
            }
        }

        #endregion

        #region 自分のアプリケーションガスクラウド情報
        /// <summary>
        /// 自分のアプリケーションガスクラウド情報
        /// </summary>
        private static INIAppCloud s_MyAppCloud;

        /// <summary>
        /// 自分のアプリケーションガスクラウド情報
        /// </summary>
        public static INIAppCloud MyAppCloud {
            get {
                if (s_MyAppCloud == null) {
                    // Looked up lazily on first use and then cached. A Refresh or Reload that
                    // loads the settings again clears this cache.
                    s_MyAppCloud = INIAppCloudCommon.GetAppCloud(s_MyAppCloudCD);
                    // An unknown code throws instead of returning null, and the field stays null,
                    // so every later read retries the lookup.
                    if (s_MyAppCloud == null) {
                        throw new UserException("MyAppCloud Not Found : " + s_MyAppCloudCD);
                    }
                }

                return s_MyAppCloud;
            }
        }
        #endregion

        #endregion

        #region 全てのアプリケーションガスクラウド情報
        /// <summary>
        /// AppClouds
        /// </summary>
        private const string c_AppClouds = "AppClouds";

        /// <summary>
        /// 全てのアプリケーションガスクラウドの情報
        /// </summary>
        private static INIAppCloud[] s_AppClouds;

        /// <summary>
        /// 全てのアプリケーションガスクラウドの情報
        /// </summary>
        public static INIAppCloud[] AppClouds {
            get {
                return s_AppClouds;
            }
        }

        /// <summary>
        /// 指定したアプリケーションガスクラウドの情報を返します。存在しない場合は、nullを返します。
        /// </summary>
        public static INIAppCloud GetAppCloud(string inAppCloudCD) {
            // Only the argument is lower-cased, and the comparison is exact string equality
            // against the stored codes. The first matching entry wins if codes repeat. An empty
            // list yields null, and a null argument throws at ToLower.
            string appCloudCD = inAppCloudCD.ToLower();
            foreach (INIAppCloud iac in s_AppClouds) {
                if (iac.AppCloudCD == appCloudCD) {
                    return iac;
                }
            }
            return null;
        }
        #endregion

        #region コンストラクタ
        #region static コンストラクタ
        /// <summary>
        /// 静的なINIAppCloudCommonの初期化メソッド<para />
        /// クラスが最初に使用される時に一度だけに呼び出される。
        /// </summary>
        static INIAppCloudCommon() {
            // Runs once, before the first access to any static member, so every property is filled
            // before it is read.
            INIAppCloudCommon.Reload();
        }
        #endregion

        #region 初期化用のメソッド
        /// <summary>
        /// （再）読み込みの入口
        /// </summary>
        public static void Reload() {
            // The store is keyed by the owner ID derived from BridgeSystemCD, and because it is
            // new, doLoad runs without any change check.
            s_INIStore = new INIStore("INIAppCloudCommon", Code_OwnerCD.GetID(BRGEnvironments.BridgeSystemCD), c_StoreName, false);
            doLoad();
        }

        /// <summary>
        /// データベースからロードする
        /// </summary>
        private static void doLoad() {

            #region 初期値：アプリケーションガスクラウドコード
            // "mercury" is supplied as the default value. The code is lower-cased before Check,
            // which then overwrites the field through its out parameter.
            s_MyAppCloudCD = s_INIStore[c_MyAppCloudCD].GetStringSingleValue("mercury").ToLower();
            if (Code_CloudCD.Check(s_MyAppCloudCD, out s_MyAppCloudCD) != Code_CloudCD.CheckResultCode.OK) {
                throw new UserException("Invalid MyAppCloudCD : " + s_MyAppCloudCD);
            }
            #endregion

            #region アプリケーションガスクラウドの認証ガスのFQDN
            s_MyAuthGateFQDN = s_INIStore[c_MyAuthGateFQDN].GetStringSingleValue("127.0.0.1");
            #endregion

            #region アプリケーションガスクラウドの認証ガスのポート
            // Read as text with "80" as the default so the raw value can appear in the error
            // message if IsServerPort rejects it.
            string myAuthGatePort = s_INIStore[c_MyAuthGatePort].GetStringSingleValue("80");
            if (CheckMethod.IsServerPort(myAuthGatePort, out s_MyAuthGatePort) == false) {
                throw new UserException("Invalid MyAuthGatePort : " + myAuthGatePort);
            }
            #endregion

            #region アプリケーションガスクラウド
            // Entries are built in parameter order. A bad entry throws before s_AppClouds is
            // assigned, so the old array stays in place even though the fields above have already
            // been updated.
            System.Collections.Generic.List<INIAppCloud> listEntity = new System.Collections.Generic.List<INIAppCloud>();
            foreach (string val in s_INIStore[c_AppClouds].Params) {
                listEntity.Add(new INIAppCloud(val));
            }
            s_AppClouds = listEntity.ToArray();
            // Cleared only after the new array is in place, so the next MyAppCloud read searches
            // the new list.
            s_MyAppCloud = null;
            #endregion
        }

        /// <summary>
        /// 更新があったら、再ロードする
        /// </summary>
        public static void Refresh() {
            // When nothing has changed, every value, including the cached MyAppCloud, is left as
            // it was.
            if (s_INIStore.Refresh() == false) {
                return;
            }

            doLoad();
        }
        #endregion
        #endregion
    }
}
