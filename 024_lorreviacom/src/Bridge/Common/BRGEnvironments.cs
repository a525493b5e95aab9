/*
 * Central static settings for the bridge programs: it resolves a machine-wide root folder, loads
 * the shared INI settings beneath it, and most public values simply forward to that
 * INIEnvironments object. The static constructor calls Refresh, adds a certificate-validation
 * callback to ServicePointManager and sets the allowed protocols; a failure is written to the
 * event log and rethrown. The root path is taken from the DraviriaAgentFolderPath machine
 * variable, then AppBridgeFolderPath, then the registry, then a default, and is written back. Lazy
 * caches are filled under one named mutex, Refresh clears them so the next read reloads, and each
 * instance adds a per-system subfolder under every shared folder.
 */
using System;
using System.Diagnostics;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Threading;
using Microsoft.Win32;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// PCブリッジ環境クラス
    /// </summary>
    public class BRGEnvironments
    {
        #region イベントログの出力ソースとレジストリパス
        /// <summary>
        /// イベントログの出力ソース・アプリケーションログ・ブリッジシステム用
        /// </summary>
        private const string c_AppBridgeEventSource = "AppBridge";

        /// <summary>
        /// イベントログの出力ソースを取得する
        /// </summary>
        public static string AppBridgeEventSource { get { return c_AppBridgeEventSource; } }
        #endregion

        #region システムコード
        /// <summary>
        /// ブリッジ共通 システムコード
        /// </summary>
        private const string c_BridgeSystemCD = "BRIDGECOMMON";

        /// <summary>
        /// ブリッジ共通 システムコードを取得する
        /// </summary>
        public static string BridgeSystemCD { get { return c_BridgeSystemCD; } }

        /// <summary>
        /// UCS system code
        /// </summary>
        private const string c_UCSSystemCD = "UCS";

        /// <summary>
        /// UCS system code
        /// </summary>
        public static string UCSSystemCD { get { return c_UCSSystemCD; } }
        #endregion

        #region システムオーナー管理コードリストを取得する
        /// <summary>
        /// システムオーナー管理コードリスト を取得する
        /// </summary>
        public static string[] SystemOwnerCDs { get { return INIEnvironments.SystemOwnerCDs; } }

        /// <summary>
        /// システムオーナー管理コードリストのチェック
        /// </summary>
        /// <param name="inOwnerCD">チェックするシステムオーナー管理コード</param>
        public static bool CheckSystemOwnerCD(string inOwnerCD)
        {
            // Each configured owner code is compared to the argument ignoring case; a match
            // anywhere gives true, while an empty list or no match gives false.
            foreach (string definition in SystemOwnerCDs) if (string.Compare(definition, inOwnerCD, true) == 0) return true;
            return false;
        }
        #endregion

        #region 対象外IPアドレス
        /// <summary>
        /// 対象外IPアドレス
        /// </summary>
        private static ExceptIPAddr[] s_ExceptIPAddrs = null;

        /// <summary>
        /// 対象外IPアドレスを取得する
        /// </summary>
        public static ExceptIPAddr[] ExceptIPAddrs
        {
            get
            {
                // Built once from the INI list and cached; Refresh does not clear this field, so
                // the parsed entries stay as first loaded even after the INI settings are
                // reloaded.
                if (s_ExceptIPAddrs == null)
                {
                    // The entries go into a local array, and the field is assigned only after the
                    // loop, so the cached field never points at a partly filled array. Each INI
                    // string becomes one ExceptIPAddr, keeping the same order and count.
                    ExceptIPAddr[] wkExceptIPAddrs = new ExceptIPAddr[INIEnvironments.ExceptIPAddrs.Length];
                    for (int wkCount = 0; wkCount < INIEnvironments.ExceptIPAddrs.Length; wkCount++) wkExceptIPAddrs[wkCount] = new ExceptIPAddr(INIEnvironments.ExceptIPAddrs[wkCount]);
                    s_ExceptIPAddrs = wkExceptIPAddrs;
                }
                return s_ExceptIPAddrs;
            }
        }
        #endregion

        #region クラスD対象外IPアドレスフラグ
        /// <summary>
        /// クラスD対象外IPアドレスフラグを取得する
        /// </summary>
        public static bool ExceptIPClassD { get { return INIEnvironments.ExceptIPClassD; } }
        #endregion

        #region クラスE対象外IPアドレスフラグ
        /// <summary>
        /// クラスE対象外IPアドレスフラグを取得する
        /// </summary>
        public static bool ExceptIPClassE { get { return INIEnvironments.ExceptIPClassE; } }
        #endregion

        #region 共通のシステム設定用クラスを取得する
        /// <summary>
        /// 共通のシステム設定用クラス
        /// </summary>
        private static INIEnvironments s_INIEnvironments = null;

        /// <summary>
        /// システム用に使用する設定クラスを取得する
        /// </summary>
        public static INIEnvironments INIEnvironments
        {
            get
            {
                // The first check skips the mutex once the settings are cached. The second check,
                // inside the mutex, ensures that only the first thread through loads them. The
                // named mutex is the same one used by RootFolderPath, Refresh and the path save.
                if (s_INIEnvironments == null)
                {
                    using (new WaitMutex(c_RootFolderMutexString, c_MutexSleepIntervalMilliSeconds))
                    {
                        // Settings are read from RootFolder\INIFile\BRIDGECOMMON, and
                        // GetINIFileFolderPath resolves the root folder and creates the INI folder
                        // on the way. doRefresh sets this field back to null, which forces a
                        // reload here on the next read.
                        if (s_INIEnvironments == null) s_INIEnvironments = new INIEnvironments(Path.Combine(GetINIFileFolderPath(), c_BridgeSystemCD));
                    }
                }
                return s_INIEnvironments;
            }
        }
        #endregion

        #region コンストラクタ(static型)
        /// <summary>
        /// コンストラクタ(static型)
        /// </summary>
        static BRGEnvironments()
        {
            // Refresh runs first so every cache starts empty. The callback added next is
            // process-wide. It accepts a server certificate when there are no SSL policy errors,
            // or, when there are errors, when the INI setting AcceptUnconfirmedRemoteCertificate
            // is true. That setting is read on each call, so reloading the INI changes the
            // behaviour without registering the callback again.
            try
            {
                //共通変数をリフレッシュする
                Refresh();

                //SSLの証明書を検証するメソッドを結合する
                ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(OnRemoteCertificateValidationCallback);

                //SSLのプロトコルを割り当てる
                if (FrameworkVersion.Framework4xVersion == FrameworkVersion.Framework4xVersionType.F400)
                {
                    // When FrameworkVersion reports F400, only Ssl3 and Tls are allowed; every
                    // other reported version takes the numeric branch below.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls;
                }
                else
                {
                    // The four values are distinct bit flags, so adding them equals OR-ing them:
                    // 48 + 192 + 768 + 3072 = 4080, which enables Ssl3, Tls, Tls11 and Tls12
                    // together. Casting from int sets the flags without naming the Tls11 and Tls12
                    // enum members.
                    int SecurityProtocolType_Ssl3 = 48;
                    int SecurityProtocolType_Tls = 192;
                    int SecurityProtocolType_Tls11 = 768;
                    int SecurityProtocolType_Tls12 = 3072;
                    ServicePointManager.SecurityProtocol = (SecurityProtocolType)(SecurityProtocolType_Ssl3 + SecurityProtocolType_Tls + SecurityProtocolType_Tls11 + SecurityProtocolType_Tls12);
                }
            }
            catch (Exception ex)
            {
                // The error text goes to the AppBridge event source with event id 900 before the
                // exception leaves the constructor.
                using (EventLogWriter WorkEventLogWriter = new EventLogWriter(c_AppBridgeEventSource))
                {
                    WorkEventLogWriter.WriteErrorMessage(900, UserException.GetExceptionMessage(ex));
                }
                // Rethrowing from a static constructor makes the runtime raise
                // TypeInitializationException here and on every later use of the class in this
                // process.
                throw;
            }
        }

        /// <summary>
        /// SSLの証明書を検証するメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="sslPolicyErrors"></param>
        /// <returns></returns>
        private static bool OnRemoteCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // 証明書に問題が無い場合、または未確認証明書を受け入れる設定の場合に受け入れる
            return sslPolicyErrors == SslPolicyErrors.None || AcceptUnconfirmedRemoteCertificate;
        }
        #endregion

        #region 変数の再取得
        /// <summary>
        /// 共通変数をリフレッシュする
        /// </summary>
        public static void Refresh()
        {
            // Holding the root-folder mutex keeps the reset from interleaving with the lazy loads
            // of RootFolderPath and INIEnvironments, which take the same mutex. Unlike
            // SaveRootFolderPath, this also drops the root path, so the next read resolves it
            // again from the environment variables and the registry.
            using (new WaitMutex(c_RootFolderMutexString, c_MutexSleepIntervalMilliSeconds))
            {
                //StaticなFolderPathは全て初期化する
                s_RootFolderPath = null;
                //共通の初期化を行う
                doRefresh();
            }
        }

        /// <summary>
        /// クラス内部変数の再取得・共通のdoRefresh処理
        /// </summary>
        private static void doRefresh()
        {
            //細かいところを初期化する。
            s_CheckExistsINIFileFolder = false;
            // Clearing the cached INI path and the folder-existence flags makes each static folder
            // getter recompute its path from the reloaded settings and run the folder creation
            // again on its next call. The computer-name, SID, excluded-address and uptime caches
            // are not reset here.
            s_INIFileFolderPath = null;
            s_CheckExistsLogFolder = false;
            s_CheckExistsAccessLogFolder = false;
            s_CheckExistsTempFolder = false;
            //INIEnvironmentsの再読込み
            s_INIEnvironments = null;
        }
        #endregion

        #region 在庫サーバー・クライアント関連

        #region 名称関連

        #region "ComputerNameTypeCode"列挙型
        /// <summary>
        /// 在庫情報収集・送信のコンピュータ名称タイプ
        /// </summary>
        public enum ComputerNameTypeCode
        {
            /// <summary>
            /// NetBIOS名
            /// </summary>
            NETBIOSName = 10,
            /// <summary>
            /// DNSドメイン無しコンピュータ名
            /// </summary>
            DSNFullNameWithoutDomain = 20,
            /// <summary>
            /// DNSフルコンピュータ名
            /// </summary>
            DNSFullName = 30
        }
        #endregion

        #region コンピュータのNetBIOS名を取得する
        /// <summary>
        /// NetBIOS名
        /// </summary>
        private static string s_NetBIOSName = null;

        /// <summary>
        /// コンピュータのNetBIOS名を取得する
        /// </summary>
        public static string NetBIOSName
        {
            get
            {
                // Cached for the life of the process; Refresh does not clear it.
                if (s_NetBIOSName == null) s_NetBIOSName = Environment.MachineName;
                return s_NetBIOSName;
            }
        }
        #endregion

        #region コンピュータのDNSフルコンピュータ名を取得する
        /// <summary>
        /// DNSフルコンピュータ名
        /// </summary>
        private static string s_DNSFullName = null;

        /// <summary>
        /// コンピュータのDNSフルコンピュータ名を取得する
        /// </summary>
        public static string DNSFullName
        {
            get
            {
                if (s_DNSFullName == null)
                {
                    try
                    {
                        // Any failure of the DNS lookup falls back to the machine name, so this
                        // getter does not throw. The result is cached either way, so a failed
                        // lookup is not retried.
                        s_DNSFullName = Dns.GetHostEntry(string.Empty).HostName;
                    }
                    catch
                    {
                        s_DNSFullName = Environment.MachineName;
                    }
                }
                return s_DNSFullName;
            }
        }
        #endregion

        #region コンピュータのDNSドメイン無しコンピュータ名を取得する
        /// <summary>
        /// DNSドメイン無しコンピュータ名
        /// </summary>
        private static string s_DNSFullNameWithoutDomain = null;

        /// <summary>
        /// コンピュータのDNSドメイン無しコンピュータ名を取得する
        /// </summary>
        public static string DNSFullNameWithoutDomain
        {
            get
            {
                if (s_DNSFullNameWithoutDomain == null)
                {
                    // Keeps the text before the first dot: 'pc01.corp.local' gives 'pc01', and a
                    // name without dots is kept whole.
                    string[] wkComputerNameParts = DNSFullName.Split('.');
                    if (wkComputerNameParts.Length == 0) s_DNSFullNameWithoutDomain = DNSFullName;
                    else s_DNSFullNameWithoutDomain = wkComputerNameParts[0];
                }
                return s_DNSFullNameWithoutDomain;
            }
        }
        #endregion

        #region コンピュータのコンピュータ名をタイプ指定にて取得する
        /// <summary>
        /// コンピュータのコンピュータ名をタイプ指定にて取得する
        /// </summary>
        /// <param name="inComputerNameType">コンピュータ名称タイプ</param>
        /// <returns>指定した名称タイプのコンピュータ名を返す</returns>
        public static string GetComputerName(ComputerNameTypeCode inComputerNameType)
        {
            // Any value other than NETBIOSName or DSNFullNameWithoutDomain, including undefined
            // numbers, returns the full DNS name.
            if (inComputerNameType == ComputerNameTypeCode.NETBIOSName) return NetBIOSName;
            else if (inComputerNameType == ComputerNameTypeCode.DSNFullNameWithoutDomain) return DNSFullNameWithoutDomain;
            else return DNSFullName;
        }
        #endregion

        #region 指定するコンピュータ名はローカルコンピュータか判別する
        /// <summary>
        /// 指定するコンピュータ名はローカルコンピュータか判別する
        /// </summary>
        /// <param name="inComputerName">判定するコンピュータ名</param>
        /// <returns>ローカルマシンならTrueを返す</returns>
        public static bool IsMyComputerName(string inComputerName)
        {
            // '.' is accepted as shorthand for the local machine. The argument is then compared
            // with all three local name forms, ignoring case.
            if (inComputerName == ".") return true;
            if (string.Compare(inComputerName, NetBIOSName, true) == 0) return true;
            if (string.Compare(inComputerName, DNSFullNameWithoutDomain, true) == 0) return true;
            if (string.Compare(inComputerName, DNSFullName, true) == 0) return true;

            // A qualified name from another domain still matches by its first label:
            // 'PC01.other.net' counts as local when the NetBIOS name is 'PC01'.
            string[] wkComputerNameParts = inComputerName.Split('.');
            if (wkComputerNameParts.Length == 0) return false;
            if (string.Compare(wkComputerNameParts[0], NetBIOSName, true) == 0) return true;
            if (string.Compare(wkComputerNameParts[0], DNSFullNameWithoutDomain, true) == 0) return true;
            if (string.Compare(wkComputerNameParts[0], DNSFullName, true) == 0) return true;
            return false;
        }
        #endregion

        #region 自身のコンピュータのセキュリティ識別子が分かる AccountDomainSid を取得する
        /// <summary>
        /// 自身のコンピュータのセキュリティ識別子が分かる AccountDomainSid
        /// </summary>
        private static string s_MyComputerSID = null;

        /// <summary>
        /// 自身のコンピュータのセキュリティ識別子が分かる AccountDomainSid を取得する
        /// </summary>
        /// <returns>自身のコンピュータのセキュリティ識別子</returns>
        public static string MyComputerSID
        {
            get
            {
                if (s_MyComputerSID == null)
                {
                    s_MyComputerSID = string.Empty;
                    //コンピュータ配下の最初のエントリのSIDを使用してComputerのSIDの取得を行う
                    DirectoryEntry LocalAdminEntry = new DirectoryEntry(string.Format("WinNT://{0},Computer", NetBIOSName)).Children.Cast<DirectoryEntry>().FirstOrDefault();
                    if (LocalAdminEntry == null)
                    {
                        // With no child entries there is no SID to read, so the getter throws a
                        // UserException instead of caching a value.
                        throw new UserException("LocalAdminSidEntry Not Found!!");
                    }
                    // AccountDomainSid drops the final relative ID from the entry's objectSID,
                    // leaving the part shared by the machine's local accounts. That remaining part
                    // is what the getter caches.
                    s_MyComputerSID = (new SecurityIdentifier((byte[])LocalAdminEntry.InvokeGet("objectSID"), 0)).AccountDomainSid.Value;
                }
                return s_MyComputerSID;
            }
        }
        #endregion

        #endregion
        #region コンフィグ設定フォルダの設定

        #region コンフィグ設定フォルダの設定
        /// <summary>
        /// PCブリッジルートフォルダのレジストリキー
        /// </summary>
        private const string c_RootFolderPath = "RootFolderPath";
        /// <summary>
        /// コンフィグ設定 フォルダのパス
        /// </summary>
        private static string s_RootFolderPath = null;

        /// <summary>
        /// コンフィグ設定 フォルダのパスを取得する Machine
        /// </summary>
        public static string RootFolderPath
        {
            get
            {
                // This is the same double-checked pattern as INIEnvironments: it has a cheap
                // unlocked test and a second test under the named mutex, so that only one thread
                // resolves the path.
                if (s_RootFolderPath == null)
                {
                    using (new WaitMutex(c_RootFolderMutexString, c_MutexSleepIntervalMilliSeconds))
                    {
                        if (s_RootFolderPath == null)
                        {
                            // doGetRootFolderPath fills s_RootFolderPath and may write it to the
                            // machine environment. If the folder does not exist yet, it is passed
                            // to FileControl.SetEveryoneFullControl2Folder. This existence check
                            // runs only when the path is first resolved or after Refresh.
                            doGetRootFolderPath();
                            //無い場合は作る
                            if (!Directory.Exists(s_RootFolderPath)) FileControl.SetEveryoneFullControl2Folder(s_RootFolderPath);
                        }
                    }
                }
                return s_RootFolderPath;
            }
        }

        /// <summary>
        /// コンフィグ設定 ２重起動防止する mutex の文字列
        /// </summary>
        private const string c_RootFolderMutexString = "lorrevia.com.Bridge.Common.BRGEnvironments.RootFolderPath";

        /// <summary>
        /// コンフィグ設定 Mutex sleep 間隔時間
        /// </summary>
        private const int c_MutexSleepIntervalMilliSeconds = 100;
        #endregion
        #region AppBridgeFolderPath・DraviriaAgentFolderPathのフォルダパス取得
        /// <summary>
        /// 旧ブリッジエージェントフォルダの環境変数名
        /// </summary>
        public const string c_AppBridgeFolderPath = "AppBridgeFolderPath";
        /// <summary>
        /// ブリッジエージェントフォルダの環境変数名
        /// </summary>
        public const string c_DraviriaAgentFolderPath = "DraviriaAgentFolderPath";

        /// <summary>
        /// DraviriaAgentFolderPathのフォルダパスを取得する
        /// </summary>
        /// <returns>DraviriaAgentFolderPathのフォルダパス</returns>
        public static string GetDraviriaAgentFolderPath()
        {
            // Reads the machine-level variable rather than the process copy, so a value saved by
            // another process is seen without a restart. The result is null when the variable is
            // not set.
            return (Environment.GetEnvironmentVariable(c_DraviriaAgentFolderPath, EnvironmentVariableTarget.Machine));
        }

        /// <summary>
        /// コンフィグ設定 フォルダのパスを取得する
        /// </summary>
        private static void doGetRootFolderPath()
        {
            //ブリッジエージェントのルートフォルダパスを取得する
            s_RootFolderPath = GetDraviriaAgentFolderPath();
            //取得できたら処理完了
            if (!string.IsNullOrEmpty(s_RootFolderPath)) return;

            //古いブリッジエージェントのルートフォルダパスを取得する
            s_RootFolderPath = Environment.GetEnvironmentVariable(c_AppBridgeFolderPath, EnvironmentVariableTarget.Machine);
            // When neither machine variable is set, the registry value RootFolderPath under the
            // BRIDGECOMMON key is used, with the default path passed to GetString as its fallback.
            if (string.IsNullOrEmpty(s_RootFolderPath))
            {
                //取得できなかった場合
                using (RegReader WorkRegReader = new RegReader(RegBase.RegTypeCode.Machine, BridgeSystemCD))
                {
                    s_RootFolderPath = WorkRegReader.GetString(c_RootFolderPath, GetDefaultRootFolderPath());
                }
            }

            //32bit動作の場合は保存しない
            if (!IsWOWMode)
            {
                //環境変数に保存する
                try
                {
                    // Reached only when this is not a 32-bit process on a 64-bit OS. Writing the
                    // path back means later lookups find it in the first variable. A
                    // SecurityException is ignored and the resolved path is still used in this
                    // process; any other exception propagates to the caller.
                    doSaveRootFolderPath();
                }
                catch (System.Security.SecurityException)
                {
                    //System.Security.SecurityException
                    //→ （レジストリの更新失敗は想定内のためスルーする。本来は管理者権限で動作する。）
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// デフォルトのルートフォルダパスを取得する
        /// </summary>
        /// <returns>デフォルトのルートフォルダパスを返す。</returns>
        private static string GetDefaultRootFolderPath()
        {
            // The default is the CommonApplicationData special folder plus 'AppBridge', which is
            // the event-source name.
            return (Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), c_AppBridgeEventSource));
        }
        #endregion
        #region WOWで動作しているかのチェック

        /// <summary>
        /// 64bit OS上での32bit動作であるかを取得する
        /// </summary>
        public static bool IsWOWMode
        {
            get
            {
                // True only for a 32-bit process on a 64-bit OS; a 64-bit process or a 32-bit OS
                // gives false.
                if (Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess) return true;
                return false;
            }
        }
        #endregion
        #region コンフィグ設定 全ユーザの読み書き・保存する

        /// <summary>
        /// コンフィグ設定 フォルダのパスを保存する
        /// </summary>
        /// <param name="inRootFolderPath">保存するフォルダのパス</param>
        public static void SaveRootFolderPath(string inRootFolderPath)
        {
            // The field is set before saving because doSaveRootFolderPath writes from it. The
            // following doRefresh keeps this path but drops the INI settings and folder caches, so
            // they are rebuilt under the new root. No folder is created here, and a
            // SecurityException from the save reaches the caller.
            s_RootFolderPath = inRootFolderPath;
            doSaveRootFolderPath();
            doRefresh();
        }

        /// <summary>
        /// コンフィグ設定 フォルダのパスを保存する 内部ロジック
        /// </summary>
        private static void doSaveRootFolderPath()
        {
            // Runs under the root-folder mutex. The value is always written to
            // DraviriaAgentFolderPath, and on Unix it is also written to the registry value that
            // doGetRootFolderPath reads last.
            using (new WaitMutex(c_RootFolderMutexString, c_MutexSleepIntervalMilliSeconds))
            {
                // Mono ignores Machine environment variables: on Unix the path goes to the registry value doGetRootFolderPath reads.
                if (Environment.OSVersion.Platform == PlatformID.Unix) using (RegWriter WorkRegWriter = new RegWriter(RegBase.RegTypeCode.Machine, BridgeSystemCD)) WorkRegWriter.SaveString(c_RootFolderPath, s_RootFolderPath);
                //環境変数に保存する
                Environment.SetEnvironmentVariable(c_DraviriaAgentFolderPath, s_RootFolderPath, EnvironmentVariableTarget.Machine);

                //ブリッジエージェントフォルダが設定されている場合は保存する
                string OldAppBridgeFolderPath = Environment.GetEnvironmentVariable(c_AppBridgeFolderPath, EnvironmentVariableTarget.Machine);
                // The legacy AppBridgeFolderPath variable is only updated when it already exists
                // and holds a different path. A machine without that variable never gets it
                // created.
                if (string.IsNullOrEmpty(OldAppBridgeFolderPath)) return;
                if (OldAppBridgeFolderPath == s_RootFolderPath) return;
                Environment.SetEnvironmentVariable(c_AppBridgeFolderPath, s_RootFolderPath, EnvironmentVariableTarget.Machine);
            }
        }
        #endregion

        #endregion
        #region ログ書込みレベル

        #region ログ書込みレベルの定義
        /// <summary>
        /// ログ書込みレベルの定義
        /// </summary>
        public enum LogWriteLevelCode
        {
            /// <summary>
            /// 最大
            /// </summary>
            Maximum = 10,
            /// <summary>
            /// 普通
            /// </summary>
            Middle = 20,
            /// <summary>
            /// 最小
            /// </summary>
            Minimum = 30,
            /// <summary>
            /// 記録しない
            /// </summary>
            NoNeeds = 90
        }
        #endregion
        #region ログ書込みレベルを取得する
        /// <summary>
        /// ログ書込みレベルを取得する
        /// </summary>
        public static LogWriteLevelCode LogWriteLevel { get { return INIEnvironments.LogWriteLevel; } }
        #endregion

        #endregion
        #region 在庫収集・送信用コンピュータ名タイプの取得
        /// <summary>
        /// 在庫収集・送信用コンピュータ名のタイプを取得する
        /// </summary>
        public static ComputerNameTypeCode ComputerNameType { get { return INIEnvironments.ComputerNameType; } }
        #endregion

        #endregion
        #region 在庫サーバー関連

        #region ターゲットコンピュータ名を取得する
        /// <summary>
        /// ターゲットコンピュータ名の設定キー
        /// </summary>
        private const string c_ComputerName = "ComputerName";

        /// <summary>
        /// ターゲットコンピュータの設定値を取得する
        /// </summary>
        public static string ComputerName { get { return INIEnvironments.ComputerName; } }
        #endregion

        #endregion
        #region サービスの処理関連

        #region 標準スリープ時間
        /// <summary>
        /// 標準のスリープ時間 ミリ秒単位
        /// </summary>
        public static int DefaultServiceSleepIntervalMilliSeconds { get { return INIEnvironments.DefaultServiceSleepIntervalMilliSeconds; } }
        #endregion

        #region 標準のサービス起動待機時間
        /// <summary>
        /// 標準のサービス起動待機時間 秒単位
        /// </summary>
        public static int DefaultServiceStartWaitSeconds { get { return INIEnvironments.DefaultServiceStartWaitSeconds; } }
        #endregion

        #region 標準のメインサービスの生存者確認時間
        /// <summary>
        /// 標準のメインサービスの生存者確認時間 分単位
        /// </summary>
        public static int DefaultServiceAliveIntervalMinutes { get { return INIEnvironments.DefaultServiceAliveIntervalMinutes; } }
        #endregion

        #region サービス情報の取得状態を取り出す最大取得回数
        /// <summary>
        /// サービス動作状態取得で状態が取得できない場合の最大取得回数
        /// </summary>
        public static int GetNTServiceMaximumRetryCount { get { return INIEnvironments.GetNTServiceMaximumRetryCount; } }
        #endregion

        #region サービス情報の再取得までの時間
        /// <summary>
        /// サービス動作状態の取得が出来なかった場合の再取得までの時間
        /// </summary>
        public static int GetNTServiceRetryIntervalMilliseconds { get { return INIEnvironments.GetNTServiceRetryIntervalMilliseconds; } }
        #endregion

        #region 共通Mutex待機の標準スリープ時間
        /// <summary>
        /// 共通Mutex待機の標準スリープ時間
        /// </summary>
        public static int DefaultMutexSleepIntervalMilliSeconds { get { return INIEnvironments.DefaultMutexSleepIntervalMilliSeconds; } }
        #endregion

        #region 時刻補正実施時間

        /// <summary>
        /// サービスが立ち上がった時の時刻取得結果
        /// </summary>
        private static UTCDateTime s_SystemUpTime = null;

        /// <summary>
        /// 最後に時刻取得に成功した時間を取得する
        /// </summary>
        internal static string UTCDateTimeEffectTime { get { return INIEnvironments.UTCDateTimeEffectTime; } }

        /// <summary>
        /// 最後に時刻取得に成功した時間の保存を行う
        /// </summary>
        /// <param name="inUTCDateTimeEffectTime"></param>
        internal static void SaveUTCDateTimeEffectTime(string inUTCDateTimeEffectTime)
        {
            // The value is written into the INI object and saved to its file. Refresh then
            // discards the cached settings and the root path, so the next read reloads everything
            // from disk.
            INIEnvironments.UTCDateTimeEffectTime = inUTCDateTimeEffectTime;
            INIEnvironments.Save();
            Refresh();
        }
        #endregion

        #endregion
        #region サーバーとの通信関連
        #region 未確認SSL証明書を受け入れるかを設定する
        /// <summary>
        /// 未確認SSL証明書を受け入れるかを設定する
        /// </summary>
        public static bool AcceptUnconfirmedRemoteCertificate { get { return INIEnvironments.AcceptUnconfirmedRemoteCertificate; } }
        #endregion

        #region サーバーへのHTTP接続関連情報の取得
        #region ターゲットサーバーのFQDN名を取得する
        /// <summary>
        /// ターゲットサーバーのFQDN名の設定値を取得する
        /// </summary>
        public static string[] INIHttpFQDNs { get { return INIEnvironments.INIHttpFQDNs; } }
        #endregion

        #region 送信するポート番号を取得する
        /// <summary>
        /// サーバーへ送信するポート番号を取得する
        /// </summary>
        public static int INIHttpPort { get { return INIEnvironments.INIHttpPort; } }
        #endregion

        #region 接続先のサイト名を取得する
        /// <summary>
        /// 接続先のサイト名を取得する
        /// </summary>
        public static string INIHttpSiteName { get { return INIEnvironments.INIHttpSiteName; } }
        #endregion

        #region ping のタイムアウト時間
        /// <summary>
        /// ping のタイムアウト時間 ミリ秒
        /// </summary>
        public static int INIHttpTimeoutMilliseconds_Ping { get { return INIEnvironments.INIHttpTimeoutMilliseconds_Ping; } }
        #endregion

        #region HTTP接続のタイムアウト時間を取得する
        /// <summary>
        /// HTTP接続時のタイムアウト時間 ミリ秒 を取得する
        /// </summary>
        public static int INIHttpTimeoutMilliseconds_Http { get { return INIEnvironments.INIHttpTimeoutMilliseconds_Http; } }
        #endregion

        #region HTTP接続のタイムアウト時のリトライ回数
        /// <summary>
        /// HTTP接続のタイムアウト時のリトライ回数
        /// </summary>
        public static int INIHttpRetryCount { get { return INIEnvironments.INIHttpRetryCount; } }
        #endregion

        #region HTTP接続のタイムアウト時のリトライ時間の起算時間 ミリ秒
        /// <summary>
        /// HTTP接続のタイムアウト時のリトライ時間の起算時間 ミリ秒
        /// </summary>
        public static int INIHttpRetryIntervalMilliseconds { get { return INIEnvironments.INIHttpRetryIntervalMilliseconds; } }
        #endregion

        #endregion
        #region サーバーに送信するメールアドレスの不正文字を取得する
        /// <summary>
        /// サーバーに送信するメールアドレスの不正文字を取得する
        /// </summary>
        public static string EMailAddrErrorChars { get { return INIEnvironments.EMailAddrErrorChars; } }
        #endregion

        #region サーバーに送信するメールアドレスの最大許容文字数を取得する
        /// <summary>
        /// サーバーに送信するメールアドレスの最大許容文字数を取得する
        /// </summary>
        public static int EMailAddrMaxLength { get { return INIEnvironments.EMailAddrMaxLength; } }
        #endregion

        #endregion
        #region ファイル管理とシステムパスの取得
        #region システムコードを取得する
        /// <summary>
        /// The system code given to the constructor; it is also the subfolder name under each
        /// shared folder.
        /// </summary>
        private string m_SystemCD;
        public string SystemCD { get { return m_SystemCD; } }
        #endregion

        #region INIファイルのパスを取得する
        #region INI設定ファイルフォルダ名
        /// <summary>
        /// INI設定ファイルフォルダ名
        /// </summary>
        private const string c_INIFileFolderName = "INIFile";
        #endregion
        #region INIフォルダの取得
        /// <summary>
        /// INIフォルダの有無を確認する
        /// </summary>
        private static bool s_CheckExistsINIFileFolder = false;
        /// <summary>
        /// INIフォルダ フルパス
        /// </summary>
        private static string s_INIFileFolderPath = null;

        /// <summary>
        /// INIフォルダのパスを取得する
        /// </summary>
        public static string GetINIFileFolderPath()
        {
            // Called by every constructor and by the INIEnvironments getter while that getter
            // holds the mutex. The INI folder is RootFolderPath\INIFile, and the flag limits the
            // creation call to once until doRefresh clears both the flag and the path.
            if (!s_CheckExistsINIFileFolder)
            {
                if (s_INIFileFolderPath == null) s_INIFileFolderPath = Path.Combine(RootFolderPath, c_INIFileFolderName);
                FileControl.CreateFolder(s_INIFileFolderPath);
                s_CheckExistsINIFileFolder = true;
            }
            return s_INIFileFolderPath;
        }
        #endregion

        /// <summary>
        /// Instance paths are fixed by the constructor, and each flag makes its getter create the
        /// folder on the first read only. Refresh does not touch these instance fields.
        /// </summary>
        private bool m_CheckExistsINIFileFolder;
        private string m_INIFileFolderPath;
        /// <summary>
        /// INIフォルダのパスを取得する（インスタンス）
        /// </summary>
        public string INIFileFolderPath
        {
            get
            {
                if (!m_CheckExistsINIFileFolder)
                {
                    FileControl.CreateFolder(m_INIFileFolderPath);
                    m_CheckExistsINIFileFolder = true;
                }
                return m_INIFileFolderPath;
            }
        }
        #endregion

        #region ログフォルダのパスを取得する
        /// <summary>
        /// ログフォルダの有無を確認する
        /// </summary>
        private static bool s_CheckExistsLogFolder = false;

        /// <summary>
        /// ログフォルダのパスを取得する
        /// </summary>
        public static string GetLogFolderPath()
        {
            // The log folder path is read from the INI settings on every call. Only the creation
            // call is skipped once the flag is set, and doRefresh clears the flag again.
            if (!s_CheckExistsLogFolder)
            {
                FileControl.CreateFolder(INIEnvironments.LogFolderPath);
                s_CheckExistsLogFolder = true;
            }
            return INIEnvironments.LogFolderPath;
        }

        private bool m_CheckExistsLogFolder;
        private string m_LogFolderPath;
        /// <summary>
        /// ログフォルダのパスを取得する（インスタンス）
        /// </summary>
        public string LogFolderPath
        {
            get
            {
                if (!m_CheckExistsLogFolder)
                {
                    FileControl.CreateFolder(m_LogFolderPath);
                    m_CheckExistsLogFolder = true;
                }
                return m_LogFolderPath;
            }
        }
        #endregion

        #region アクセスログフォルダのパスを取得する
        /// <summary>
        /// アクセスログフォルダの有無を確認する
        /// </summary>
        private static bool s_CheckExistsAccessLogFolder = false;

        /// <summary>
        /// アクセスログフォルダのパスを取得する
        /// </summary>
        public static string GetAccessLogFolderPath()
        {
            // Same pattern as GetLogFolderPath: the path comes from the INI settings each time,
            // and the folder is created once per refresh.
            if (!s_CheckExistsAccessLogFolder)
            {
                FileControl.CreateFolder(INIEnvironments.AccessLogFolderPath);
                s_CheckExistsAccessLogFolder = true;
            }
            return INIEnvironments.AccessLogFolderPath;
        }

        private bool m_CheckExistsAccessLogFolder;
        private string m_AccessLogFolderPath;
        /// <summary>
        /// アクセスログフォルダのパスを取得する（インスタンス）
        /// </summary>
        public string AccessLogFolderPath
        {
            get
            {
                if (!m_CheckExistsAccessLogFolder)
                {
                    FileControl.CreateFolder(m_AccessLogFolderPath);
                    m_CheckExistsAccessLogFolder = true;
                }
                return m_AccessLogFolderPath;
            }
        }
        #endregion

        #region 汎用フォルダのパスを取得する
        /// <summary>
        /// 汎用フォルダの有無を確認する
        /// </summary>
        private static bool s_CheckExistsTempFolder = false;
        /// <summary>
        /// 汎用フォルダのパスを取得する
        /// </summary>
        public static string GetTempFolderPath()
        {
            // Same pattern for the temp folder: the path comes from the INI settings, and the
            // folder is created once until doRefresh resets the flag.
            if (!s_CheckExistsTempFolder)
            {
                FileControl.CreateFolder(INIEnvironments.TempFolderPath);
                s_CheckExistsTempFolder = true;
            }
            return INIEnvironments.TempFolderPath;
        }

        private bool m_CheckExistsTempFolder;
        private string m_TempFolderPath;
        /// <summary>
        /// 汎用フォルダのパスを取得する（インスタンス）
        /// </summary>
        public string TempFolderPath
        {
            get
            {
                if (!m_CheckExistsTempFolder)
                {
                    FileControl.CreateFolder(m_TempFolderPath);
                    m_CheckExistsTempFolder = true;
                }
                return m_TempFolderPath;
            }
        }
        #endregion

        /// <summary>
        /// Each static Get…FolderPath call reads INIEnvironments, so constructing an instance loads
        /// the shared settings and creates the four shared folders. The per-system subfolders, such
        /// as &lt;INI folder&gt;\UCS for system code 'UCS', are created only when the matching
        /// instance property is first read. The paths are captured here, so a later Refresh does
        /// not move an existing instance.
        /// </summary>
        public BRGEnvironments(string inSystemCD)
        {
            m_SystemCD = inSystemCD;
            m_INIFileFolderPath = Path.Combine(GetINIFileFolderPath(), inSystemCD);
            m_CheckExistsINIFileFolder = false;
            m_LogFolderPath = Path.Combine(GetLogFolderPath(), inSystemCD);
            m_CheckExistsLogFolder = false;
            m_AccessLogFolderPath = Path.Combine(GetAccessLogFolderPath(), inSystemCD);
            m_CheckExistsAccessLogFolder = false;
            m_TempFolderPath = Path.Combine(GetTempFolderPath(), inSystemCD);
            m_CheckExistsTempFolder = false;
        }
        #endregion

        #region 汎用のシステム開始後合計稼動時間を取得する
        /// <summary>
        /// 汎用のシステム開始後合計稼動時間を取得する
        /// </summary>
        public static UTCDateTime SystemUpTime
        {
            get
            {
                // The boot time is computed once and cached for the process; Refresh does not
                // clear it.
                if (s_SystemUpTime == null)
                {
                    int WkLoopCount = 0;
                    while (true)
                    {
                        try
                        {
                            // Reads the Windows 'System Up Time' performance counter, which gives
                            // the seconds since the machine started.
                            using (PerformanceCounter WkPerformanceCounter = new PerformanceCounter("System", "System Up Time"))
                            {
                                WkPerformanceCounter.NextValue();       //　最初の呼出しでは 0 が返ってくるのでダミーの値を取る
                                // The boot time is now minus the uptime. With 3600 seconds of
                                // uptime, the stored value is one hour before DateTime.UtcNow.
                                float WkUptime = WkPerformanceCounter.NextValue();
                                //Windowsが起動してからの経過時間(秒)

                                //★起動時のUTCDateTime時間を取得する
                                s_SystemUpTime = new UTCDateTime(DateTime.UtcNow.AddSeconds(WkUptime * -1), false);
                            }
                        }
                        catch (Exception)
                        {
                            // Each failure waits SystemUpTimeErrorIntervalMilliseconds and tries
                            // again. With SystemUpTimeErrorRetryNumber set to 3, there are up to
                            // four attempts in all.
                            if (WkLoopCount < INIEnvironments.SystemUpTimeErrorRetryNumber)
                            {
                                WkLoopCount += 1;
                                Thread.Sleep(INIEnvironments.SystemUpTimeErrorIntervalMilliseconds);
                                continue;
                            }
                            else
                            {
                                // When the retries are used up, the last exception is rethrown.
                                // s_SystemUpTime stays null, so a later read starts the attempts
                                // again.
                                throw;  //例外処理を呼び出し元へ通常通り返す
                            }
                        }
                        // Reached only after a successful read, which ends the retry loop.
                        break;
                    }
                }
                return s_SystemUpTime;
            }
        }

        #endregion
    }
}
