/*
 * Loads the Resource.ini settings once, in the static constructor, into static properties, and
 * keeps the parsed INIFile in s_INIFile for later writes. doLoad reads every key with a fallback
 * default, lowercases the two FQDN values, and sets each IsDefault flag by comparing a name with
 * its built-in default. CopyValues copies chosen keys from another folder's Resource.ini into the
 * current file, saves it and calls doLoad again, so every property then reflects the merged file.
 * The two user-agent strings are built lazily from their patterns and a placeholder dictionary,
 * and doLoad clears their cached results so the next read rebuilds them. ReplaceResourceString
 * rewrites default names inside a text to the configured ones.
 */
using System;
using System.Collections.Generic;

using lorrevia.com.UCS.Common;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// App-Bridge StatusKicker Resourceファイルを管理します。
    /// </summary>
    public class INIResource
    {
        /// <summary>
        /// Mode STANDARD（ABM）, 
        /// FULL-INCENTER（/INCENTER など）, 
        /// PARTIAL-INCENTER（INI InCentarUnit=1  FCMで使用する）
        /// </summary>
        public enum SystemIDCode:int
        {
            /// <summary>
            /// ABM
            /// </summary>
            ABM = 100, 

            /// <summary>
            /// FCM
            /// </summary>
            FCM = 200

        } // SystemIDCode


        #region INIファイル

        /// <summary>
        /// Exposes the same INIFile object this class reads and writes. doLoad creates a new
        /// instance each time it runs, so a reference taken before CopyValues still points at the
        /// replaced object.
        /// </summary>
        public static INIFile INIFile
        {
            get
            {
                return s_INIFile;
            }
        }

        /// <summary>
        /// Resourceファイル名。
        /// </summary>
        public const string c_FileName = "Resource.ini";

        /// <summary>
        /// INIFileオブジェクトインスタンスを保持します。
        /// </summary>
        private static INIFile s_INIFile;

        #endregion

        #region Keyword

        /// <summary>
        /// システム動作モードをModeタグキーの定数化。
        /// </summary>
        private const string c_SystemID = "SystemID";
        /// <summary>
        /// 拠点統合サーバのINIファイルに記載されているInCentralUnitタグキーの定数化。
        /// </summary>
        private const string c_InCentralUnit = "InCentralUnit";
        /// <summary>
        /// リソースファイルの「LB4Agent4UCS」へアクセスするための定数。
        /// </summary>
        private const string c_LB4Agent4UCS = "LB4Agent4UCS";
        /// <summary>
        /// 暗号化モジュールの設定「FIPSMode」へアクセスするための定数。
        /// </summary>
        private const string c_FIPSMode = "FIPSMode";
        /// <summary>
        /// リソースファイルの「ServiceGroupName」へアクセスするための定数。
        /// </summary>
        private const string c_ServiceGroupName = "ServiceGroupName";
        /// <summary>
        /// App-Bridgeの初期値を保持する定数。
        /// </summary>
        private const string c_DefaultServiceGroupName = "App Bridge";
        /// <summary>
        /// App-Bridgeのサービス名Monitorを管理する定数。
        /// </summary>
        private const string c_ServiceName_Monitor = "ServiceName_Monitor";
        /// <summary>
        /// App-Bridgeのサービス名Monitorヲ管理する定数の初期値を保持する定数。
        /// </summary>
        private const string c_DefaultServiceName_Monitor = "App Bridge Monitor";
        /// <summary>
        /// App-Bridgeのサービス名Kickerを管理する定数。
        /// </summary>
        private const string c_ServiceName_Kicker = "ServiceName_Kicker";
        /// <summary>
        /// App-Bridgeのサービス名Kickerヲ管理する定数の初期値を保持する定数。
        /// </summary>
        private const string c_DefaultServiceName_Kicker = "App Bridge Kicker";
        /// <summary>
        /// App-Bridgeのサービス名Transporterを管理する定数。
        /// </summary>
        private const string c_ServiceName_Transporter = "ServiceName_Transporter";
        /// <summary>
        /// App-Bridgeのサービス名Transporterヲ管理する定数の初期値を保持する定数。
        /// </summary>
        private const string c_DefaultServiceName_Transporter = "App Bridge Transporter";
        /// <summary>
        /// App-Bridgeのインストーラ名を管理する定数。
        /// </summary>
        private const string c_SetupName = "SetupName";
        /// <summary>
        /// App-Bridgeのインストーラ名の初期値を保持する定数。
        /// </summary>
        private const string c_DefaultSetupName = "SetupUCS.msi";
        /// <summary>
        /// Resourceファイルの「HTTP_UserAgent」へアクセスするための定数。
        /// </summary>
        private const string c_HTTP_UserAgent = "HTTP_UserAgent";

        /// <summary>
        /// HTTPプロトコルで使用するUserAgent文字列の初期値。
        /// </summary>
        private const string c_DefaultHTTP_UserAgent = "%ServiceGropuName% %Version6%-%PFType%";

        /// <summary>
        /// リソースファイルで置き換えが可能になったUserAgent文字列。
        /// </summary>
        private static string s_HTTP_UserAgent_Pattern;
        /// <summary>
        /// 置き換えが行われた結果のUserAgent文字列。
        /// </summary>
        private static string s_HTTP_UserAgent;
        /// <summary>
        /// Resourceファイルの「HTTP_UserAgent_ResponseWatch」へアクセスするための定数。
        /// </summary>
        private const string c_Http_UserAgent_ResponseWatch = "Http_UserAgent_ResponseWatch";
        /// <summary>
        /// HTTPプロトコルで使用するUserAgent_ResponseWatch文字列の初期値。
        /// </summary>
        private const string c_DefaultHttp_UserAgent_ResponseWatch = "%ServiceGropuName% HTTP Watcher";
        /// <summary>
        /// リソースファイルで置き換えが可能になったUserAgent_ResponseWatch文字列。
        /// </summary>
        private static string s_Http_UserAgent_ResponseWatch_Pattern;
        /// <summary>
        /// 置き換えが行われた結果のUserAgent_ResponseWatch文字列。
        /// </summary>
        private static string s_Http_UserAgent_ResponseWatch;
        /// <summary>
        /// HTTP_UserAgent及びu_Http_UserAgent_ResponseWatch文字列の置き換え情報を保持。
        /// </summary>
        private static Dictionary<string, string> s_ReplaceDictionary;

        /// <summary>
        /// Resourceファイルの「ServiceSettingInfo_Standard」へアクセスするための定数。
        /// </summary>
        private const string c_ServiceSettingInfo_Standard = "ServiceSettingInfo_Standard";
        /// <summary>
        /// ServiceSettingInfo_Standardの初期値。
        /// </summary>
        /// <remarks>{First Restart Sec},{Second Restart Sec},{First Restart Action},{Second Restart Action},{Failures Action},{Start Type}</remarks>
        private const string c_DefaultServiceSettingInfo_Standard = "1,3,Restart,Restart,NoOperation,Delayed_Auto";
        /// <summary>
        /// App-Bridgeのサービス動作設定情報を保持。
        /// </summary>
        private static string s_ServiceSettingInfo_Standard;


        /// <summary>
        /// Resourceファイルの「CenterFQDN」へアクセスするための定数。
        /// </summary>
        private const string c_CenterFQDN = "CenterFQDN";
        /// <summary>
        /// Resourceファイルの「CenterPort」へアクセスするための定数。
        /// </summary>
        private const string c_CenterPort = "CenterPort";
        /// <summary>
        /// Resourceファイルの「APIFQDN」へアクセスするための定数。
        /// </summary>
        private const string c_APIFQDN = "APIFQDN";
        /// <summary>
        /// Resourceファイルの「APIPort」へアクセスするための定数。
        /// </summary>
        private const string c_APIPort = "APIPort";

        #endregion


        #region 制御


        /// <summary>
        /// CoreSystem UIMode ABM or FCMを特定する。
        /// </summary>
        public static SystemIDCode SystemID
        {
            // Read from the SystemID key as an integer, with ABM (100) passed as the default, then
            // cast to SystemIDCode. The cast takes any integer as it is, so numbers other than 100
            // and 200 pass through unchanged.
            get;
            private set;
        }

        /// <summary>
        /// 拠点統合乗せ換えUI動作モード切り替え
        /// </summary>
        public static bool InCentralUnit
        {
            // Read from the InCentralUnit key with false as the default. CopyValues passes false
            // for inEmpty4Clear on this key, so an override file that leaves it empty keeps the
            // current value.
            get;
            private set;
        }

        /// <summary>
        /// Read from the LB4Agent4UCS key, default false. In CopyValues, a non-empty value for this
        /// key in the override file limits the copy to this key, FIPSMode and
        /// ServiceSettingInfo_Standard.
        /// </summary>
        public static bool LB4Agent4UCS
        {
            get;
            private set;
        }

        /// <summary>
        /// アプリケーションから暗号化モジュール利用の際、指示する為のプロパティ。
        /// </summary>
        public static bool FIPSMode
        {
            // Only doLoad assigns this. SetFIPSMode writes and saves the file but leaves this
            // property at its loaded value until doLoad runs again, as it does at the end of
            // CopyValues.
            get;
            private set;
        }

        /// <summary>
        /// 暗号化モジュールの設定値を書き込みます。
        /// </summary>
        /// <param name="inFIPSMode">最後に保存したFIPS設定値</param>
        public static void SetFIPSMode(bool inFIPSMode)
        {
            //--- ini書き込み ---//
            s_INIFile[c_FIPSMode].SetBoolSingleValue(inFIPSMode);

            //--- ファイル保存 ---//
            s_INIFile.Save(BRGEnvironments.BridgeSystemCD);
        }

        #endregion


        #region サービス名

        /// <summary>
        /// App-Bridgeのサービスグループ名を取得する。
        /// </summary>
        /// <remarks>
        /// <para>INIResourceファイルのタグ「ServiceGroupName」更に、</para>
        /// <para>デフォルト値「App Bridge」このサービスグループに所属する。</para>
        /// <para>サービス名が取得できます。</para>
        /// </remarks>
        public static string ServiceGroupName
        {
            // Falls back to "App Bridge" when the key gives no value. The same value is what the
            // %ServiceGropuName% placeholder in both user-agent patterns stands for.
            get;
            private set;
        }

        /// <summary>
        /// App-Bridgeのサービスグループ名がデフォルトか否かを取得する。
        /// </summary>
        /// <remarks>
        /// <para>INIResourceファイルのキー名 ServiceGroupName で「App Bridge」の場合のみ真</para>
        /// </remarks>
        public static bool IsDefaultServiceGroupName
        {
            // Used by ReplaceResourceString, which replaces the service names before the group
            // name because "App Bridge" is a prefix of each default service name. For example,
            // with the group set to "X" and all service names at their defaults, "App Bridge
            // Monitor" skips the Monitor step and becomes "X Monitor" in the group step.
            get;
            private set;
        }

        /// <summary>
        /// App-Bridgeの監視ロジック開始モジュールのサービス名を取得する。
        /// </summary>
        /// <remarks>
        /// <para>INIResourceファイルのタグ「ServiceName_Monitor」更に、</para>
        /// <para>デフォルト値「App Bridge Monitor」がサービス名になります。</para>
        /// </remarks>
        public static string ServiceName_Monitor
        {
            // Falls back to "App Bridge Monitor". The ServiceName alias returns this same value.
            get;
            private set;
        }

        /// <summary>
        /// ServiceName_Monitorプロパティのエイリアス
        /// </summary>
        public static string ServiceName
        {
            get
            {
                return ServiceName_Monitor;
            }
        }

        /// <summary>
        /// サービス名がデフォルト（App Bridge Monitor）か否か。
        /// </summary>
        /// <remarks>
        /// <para>INIResourceファイルのキー名 ServiceName_Monitor で「App Bridge Monitor」の場合のみ真</para>
        /// </remarks>
        public static bool IsDefaultServiceName_Monitor
        {
            // True only when the loaded name equals "App Bridge Monitor" exactly, since string ==
            // is an ordinal, case-sensitive comparison, so "app bridge monitor" counts as
            // non-default. IsDefaultServiceName returns this same flag.
            get;
            private set;
        }

        /// <summary>
        /// IsDefaultServiceName_Monitorプロパティのエイリアス。
        /// </summary>
        public static bool IsDefaultServiceName
        {
            get
            {
                return IsDefaultServiceName_Monitor;
            }
        }

        /// <summary>
        /// App-Bridgeの監視ロジック開始モジュールのサービス名を取得する。
        /// </summary>
        /// <remarks>
        /// <para>INIResourceファイルのタグ「ServiceName_Kicker」更に、</para>
        /// <para>デフォルト値「App Bridge Kicker」がサービス名になります。</para>
        /// </remarks>
        public static string ServiceName_Kicker
        {
            // Read from ServiceName_Kicker with "App Bridge Kicker" as the fallback. CopyValues
            // writes an empty string for this key when the override file has no value for it.
            get;
            private set;
        }

        /// <summary>
        /// サービス名がデフォルト（App Bridge Kicker）か否か。
        /// </summary>
        /// <remarks>
        /// <para>INIResourceファイルのキー名 ServiceName_Kicker で「App Bridge Kicker」の場合のみ真</para>
        /// </remarks>
        public static bool IsDefaultServiceName_Kicker
        {
            // Set after loading by comparing with the default. When false, ReplaceResourceString
            // substitutes this name for every "App Bridge Kicker" in its input.
            get;
            private set;
        }

        /// <summary>
        /// App-Bridgeの監視ロジック開始モジュールのサービス名を取得する。
        /// </summary>
        /// <remarks>
        /// <para>INIResourceファイルのタグ「ServiceName_Transporter」更に、</para>
        /// <para>デフォルト値「App Bridge Transporter」がサービス名になります。</para>
        /// </remarks>
        public static string ServiceName_Transporter
        {
            // Follows the same pattern as the Kicker name, with "App Bridge Transporter" as the
            // fallback.
            get;
            private set;
        }

        /// <summary>
        /// サービス名がデフォルト（App Bridge Transporter ）か否か。
        /// </summary>
        /// <remarks>
        /// <para>INIResourceファイルのキー名 ServiceName_Transporter で「App Bridge Transporter」の場合のみ真</para>
        /// </remarks>
        public static bool IsDefaultServiceName_Transporter
        {
            // When false, ReplaceResourceString swaps every "App Bridge Transporter" in its input
            // for the configured name.
            get;
            private set;
        }

        /// <summary>
        /// App-Bridgeのサービスインストーラ名を取得する。
        /// </summary>
        /// <remarks>
        /// <para>INIResourceファイルのタグ「SetupName」更に、</para>
        /// <para>デフォルト値「SetupUCS.msi」がインストーラ名になります。</para>
        /// </remarks>
        public static string SetupName
        {
            // Falls back to "SetupUCS.msi". ReplaceResourceString swaps that default file name for
            // this value when IsDefaultSetupName is false.
            get;
            private set;
        }


        /// <summary>
        /// インストーラ名がデフォルト（SetupUCS.msi）か否か。
        /// </summary>
        /// <remarks>
        /// <para>INIResourceファイルのキー名 SetupName で「SetupUCS.msi」の場合のみ真</para>
        /// </remarks>
        public static bool IsDefaultSetupName
        {
            // Computed by doLoad with the same exact comparison the service-name flags use.
            get;
            private set;
        }

        /// <summary>
        /// HTTPプロトコルで使用するユーザーエージェントを取得する。
        /// </summary>
        public static string HTTP_UserAgent
        {
            get
            {
                // Built on first read and cached in s_HTTP_UserAgent. doLoad sets the cache back
                // to null, so the first read after a reload hands the current pattern and the
                // placeholder dictionary to ConvertMethod.StringReplace again.
                if (s_HTTP_UserAgent == null)s_HTTP_UserAgent = ConvertMethod.StringReplace(s_HTTP_UserAgent_Pattern, doGetReplaceDictionary(), true);
                return s_HTTP_UserAgent;
            }
        }

        /// <summary>
        /// HTTPプロトコルで使用するユーザーエージェント「ResponseWatch」を取得する。
        /// </summary>
        public static string Http_UserAgent_ResponseWatch
        {
            get
            {
                // Uses the same lazy build as HTTP_UserAgent, starting from the ResponseWatch
                // pattern. Its default, "%ServiceGropuName% HTTP Watcher", uses only the
                // group-name placeholder.
                if (s_Http_UserAgent_ResponseWatch == null) s_Http_UserAgent_ResponseWatch = ConvertMethod.StringReplace(s_Http_UserAgent_ResponseWatch_Pattern, doGetReplaceDictionary(), true);
                return s_Http_UserAgent_ResponseWatch;
            }
        }

        /// <summary>
        /// ユーザーエージェント使用するシステム情報の文字列置き換え情報を取得する。
        /// </summary>
        /// <returns>置き換え情報</returns>
        private static Dictionary<string, string> doGetReplaceDictionary()
        {
            // The dictionary is created on the first call and the same instance is returned on
            // later calls. Its three keys are exactly the placeholders found in the default
            // HTTP_UserAgent pattern.
            if (s_ReplaceDictionary == null) s_ReplaceDictionary = new Dictionary<string, string>()
            {
                {"%ServiceGropuName%", ServiceGroupName},
                {"%Version6%", lorrevia.com.UCS.Common.Version.VersionFixShortString},
                {"%PFType%", "D"} // .NET Framework = "D"
            };

            return s_ReplaceDictionary;
        }

        /// <summary>
        /// App-Bridge の各サービスの動作設定情報を保持.
        /// </summary>
        /// <remarks>
        /// {First Restart Sec},{Second Restart Sec},{First Restart Action},{Second Restart Action},{Failures Action},{Start Type}		
        /// </remarks>
        public static string ServiceSettingInfo_Standard
        {
            // Returns the raw comma-separated string read in doLoad, falling back to
            // "1,3,Restart,Restart,NoOperation,Delayed_Auto". This class neither splits nor checks
            // the six fields.
            get
            {
                return s_ServiceSettingInfo_Standard;
            }
        }

        #endregion


        #region 接続先管理
        // Kick.txtからResource.iniに移行

        /// <summary>
        /// CoreServerFQDN
        /// </summary>
        public static string CenterFQDN
        {
            // Lowercased by doLoad, so a value stored as "HOST01" reads back as "host01". The
            // fallback is an empty string.
            get;
            private set;
        }

        /// <summary>
        /// Port
        /// </summary>
        public static string CenterPort
        {
            // Kept as the string read from the file, not parsed as a number. It is empty when the
            // key gives no value.
            get;
            private set;
        }

        /// <summary>
        /// APIFQDN
        /// </summary>
        public static string APIFQDN
        {
            // Lowercased like CenterFQDN, with an empty string as the fallback.
            get;
            private set;
        }

        /// <summary>
        /// Port
        /// </summary>
        public static string APIPort
        {
            // Kept unparsed as a string, like CenterPort.
            get;
            private set;
        }

        #endregion


        #region インスタンスメソッド

        /// <summary>
        /// 渡されたフォルダパスにリソースファイルがあった場合、指定された情報を上書きコピーする。
        /// </summary>
        /// <param name="inFolderPath">上書きファイルが配置されているフォルダパス</param>
        public static void CopyValues(string inFolderPath)
        {
            //--- Resourceファイル取得 ---//
            INIFile vINIFile = new INIFile(inFolderPath, INIResource.c_FileName, false, false);

            //--- Resourceファイル 確認 ---//
            //--- 存在確認 ---//
            //--- ファイル存在しなかった場合 ---//
            if (!vINIFile.INIAttribute.Exists) return;

            //--- 上書きデータ読み込み ---//
            if (!doCopyValue(vINIFile, c_LB4Agent4UCS, false))
            {
                // Reached only when the override file has no LB4Agent4UCS value. Each call passing
                // true writes an empty string into the current file when the override leaves that
                // key empty. InCentralUnit, passed false, keeps its current value in that case.
                doCopyValue(vINIFile, c_SystemID, true);
                doCopyValue(vINIFile, c_InCentralUnit, false);
                // ServiceGroupName and the three service names below follow the true rule, so an
                // empty override replaces any name set earlier in the current file with an empty
                // string.
                doCopyValue(vINIFile, c_ServiceGroupName, true);
                doCopyValue(vINIFile, c_ServiceName_Monitor, true);
                doCopyValue(vINIFile, c_ServiceName_Kicker, true);
                doCopyValue(vINIFile, c_ServiceName_Transporter, true);
                doCopyValue(vINIFile, c_SetupName, true);
                // The user-agent patterns are copied as raw text with their placeholders. They are
                // only expanded when HTTP_UserAgent or Http_UserAgent_ResponseWatch is first read
                // after doLoad.
                doCopyValue(vINIFile, c_HTTP_UserAgent, true);
                doCopyValue(vINIFile, c_Http_UserAgent_ResponseWatch, true);
                //--- Kick.txtをResourece.iniに移行 ---//
                doCopyValue(vINIFile, c_CenterFQDN, true);
                doCopyValue(vINIFile, c_CenterPort, true);
                doCopyValue(vINIFile, c_APIFQDN, true);
                doCopyValue(vINIFile, c_APIPort, true);
            }
            // These two run whatever the LB4Agent4UCS result was. FIPSMode is passed false, so a
            // missing value keeps the current setting, while an empty ServiceSettingInfo_Standard
            // is written as empty.
            doCopyValue(vINIFile, c_FIPSMode, false);
            doCopyValue(vINIFile, c_ServiceSettingInfo_Standard, true);

            //--- ファイル保存(上書き) ---//
            s_INIFile.Save(BRGEnvironments.BridgeSystemCD);

            //--- ファイル読み込み(上書き) ---//
            doLoad();
        }

        /// <summary>
        /// 指定したキーワードのデータを指定されたINIファイルから受け取り、
        /// 現在有効のINIファイルへ転記する。
        /// </summary>
        /// <param name="inINIFile">上書きするデータが入ったINIファイルオブジェクト</param>
        /// <param name="inKeyword">対象キーワード</param>
        /// <param name="inEmpty4Clear">上書きファイルにデータが無い場合、
        /// 保存ファイルの同一キーワードのデータを削除する場合、true </param>
        /// <returns>上書きしたときはtrue、元々上書き対象データが無いときはfalse</returns>
        private static bool doCopyValue(INIFile inINIFile, string inKeyword, bool inEmpty4Clear)
        {
            //--- キーワードデータを受け取る ---//
            string vString = inINIFile[inKeyword].GetStringSingleValue(string.Empty);

            //--- 何もデータが無かった場合 ---//
            if (String.IsNullOrEmpty(vString))
            {
                //--- データをクリアしない動作だった場合 ---//
                if (!inEmpty4Clear) return false;

                //--- 空文字をセット ---//
                vString = string.Empty;
            }

            //--- 読み取ったデータをセット ---//
            s_INIFile[inKeyword].SetStringSingleValue(vString);

            //--- 上書きした ---//
            return true;
        }

        #endregion


        #region staticメソッド

        /// <summary>
        /// 静的初期化。
        /// </summary>
        static INIResource()
        {
            //--- ファイル読み込み ---//
            doLoad();
        }

        /// <summary>
        /// ファイル読み込み。
        /// </summary>
        private static void doLoad()
        {
            //--- Resourceファイルを取得する ---//
            s_INIFile = new INIFile(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath, c_FileName, false, false);

            //--- CoreSystem UIMode ABM or FCM を読み取る ---//
            SystemID = (SystemIDCode)s_INIFile[c_SystemID].GetIntSingleValue((int)SystemIDCode.ABM);

            //--- 拠点統合乗せ換えUI動作モードの読み込み ---//
            InCentralUnit = s_INIFile[c_InCentralUnit].GetBoolSingleValue(false);

            // LB4Agent4UCS and FIPSMode both fall back to false when the key gives no value.
            LB4Agent4UCS = s_INIFile[c_LB4Agent4UCS].GetBoolSingleValue(false);
            FIPSMode = s_INIFile[c_FIPSMode].GetBoolSingleValue(false);
            // The group, service and setup names use their built-in constants as fallbacks, and
            // the IsDefault flags further down are computed from exactly these loaded values.
            ServiceGroupName = s_INIFile[c_ServiceGroupName].GetStringSingleValue(c_DefaultServiceGroupName);
            ServiceName_Monitor = s_INIFile[c_ServiceName_Monitor].GetStringSingleValue(c_DefaultServiceName_Monitor);
            ServiceName_Kicker = s_INIFile[c_ServiceName_Kicker].GetStringSingleValue(c_DefaultServiceName_Kicker);
            ServiceName_Transporter = s_INIFile[c_ServiceName_Transporter].GetStringSingleValue(c_DefaultServiceName_Transporter);
            SetupName = s_INIFile[c_SetupName].GetStringSingleValue(c_DefaultSetupName);
            // Only the raw pattern is stored here. The resolved string is cleared on the next line
            // and rebuilt on the first read of HTTP_UserAgent.
            s_HTTP_UserAgent_Pattern = s_INIFile[c_HTTP_UserAgent].GetStringSingleValue(c_DefaultHTTP_UserAgent);
            s_HTTP_UserAgent = null; // 置き換え未実施
            s_Http_UserAgent_ResponseWatch_Pattern = s_INIFile[c_Http_UserAgent_ResponseWatch].GetStringSingleValue(c_DefaultHttp_UserAgent_ResponseWatch);
            s_Http_UserAgent_ResponseWatch = null; // 置き換え未実施
            // Both FQDN values are lowercased with the current culture's rules. The two ports are
            // kept exactly as read.
            CenterFQDN = s_INIFile[c_CenterFQDN].GetStringSingleValue(string.Empty).ToLower();
            CenterPort = s_INIFile[c_CenterPort].GetStringSingleValue(string.Empty);
            APIFQDN = s_INIFile[c_APIFQDN].GetStringSingleValue(string.Empty).ToLower();
            APIPort = s_INIFile[c_APIPort].GetStringSingleValue(string.Empty);

            //--- デフォルトサービスグループかどうかのチェック ---//
            if (ServiceGroupName == c_DefaultServiceGroupName) IsDefaultServiceGroupName = true;
            else IsDefaultServiceGroupName = false;

            //--- デフォルトサービス名かどうかのチェック ---//
            //--- サービス名 Monitor ---//
            if (ServiceName_Monitor == c_DefaultServiceName_Monitor) IsDefaultServiceName_Monitor = true;
            else IsDefaultServiceName_Monitor = false;

            //--- サービス名 Kicker ---//
            if (ServiceName_Kicker == c_DefaultServiceName_Kicker) IsDefaultServiceName_Kicker = true;
            else IsDefaultServiceName_Kicker = false;

            //--- サービス名 Transporter ---//
            if (ServiceName_Transporter == c_DefaultServiceName_Transporter) IsDefaultServiceName_Transporter = true;
            else IsDefaultServiceName_Transporter = false;

            //--- インストーラ名 ---//
            if (SetupName == c_DefaultSetupName) IsDefaultSetupName = true;
            else IsDefaultSetupName = false;


            //--- サービス動作設定情報を保持 ---//
            s_ServiceSettingInfo_Standard = s_INIFile[c_ServiceSettingInfo_Standard].GetStringSingleValue(c_DefaultServiceSettingInfo_Standard);
        }

        /// <summary>
        /// 渡された文字列に対して、リソースファイルで指定された文字置き換えを行います。
        /// 
        /// 入力文字列に以下の初期設定値が含まれ、
        /// Resourceファイルで別の値が指定されている場合、その値に置き換えます。
        /// 
        /// App Bridge Monitor	    サービス名 Monitor
        /// App Bridge Kicker       サービス名 Kicker
        /// App Bridge Transporter	サービス名 Transporter
        /// App Bridge		        サービスグループ名
        /// SetupUCS.msi		    サービスインストーラ名
        /// </summary>
        /// <param name="inResourceString">変換対象文字列</param>
        /// <returns>変換完了文字列、引数の値を保持しません。</returns>
        public static string ReplaceResourceString(string inResourceString)
        {
            //--- 変換文字格納 ---//
            string vString = inResourceString;

            //--- リソースファイルから渡された文字列データが同一か確認 ---//
            if (!IsDefaultServiceName_Monitor) vString = vString.Replace(c_DefaultServiceName_Monitor, ServiceName_Monitor);

            //--- リソースファイルから渡された文字列データが同一か確認 ---//
            if (!IsDefaultServiceName_Kicker) vString = vString.Replace(c_DefaultServiceName_Kicker, ServiceName_Kicker);

            //--- リソースファイルから渡された文字列データが同一か確認 ---//
            if (!IsDefaultServiceName_Transporter) vString = vString.Replace(c_DefaultServiceName_Transporter, ServiceName_Transporter);

            //--- リソースファイルから渡された文字列データが同一か確認 ---//
            if (!IsDefaultServiceGroupName) vString = vString.Replace(c_DefaultServiceGroupName, ServiceGroupName);

            //--- リソースファイルから渡された文字列データが同一か確認 ---//
            if (!IsDefaultSetupName) vString = vString.Replace(c_DefaultSetupName, SetupName);

            //--- 変換済み文字列を返却 ---//
            return vString;
        }

        #endregion

    } // Resource
} // lorrevia.com.Bridge.Common
