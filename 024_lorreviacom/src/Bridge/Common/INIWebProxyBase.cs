/*
 * Reads and writes proxy server settings in an ini file whose name a derived class supplies,
 * inside the ini folder of a given system code. Flags, host and port are stored as plain values,
 * while the user name, password and domain are stored through Crypto.Encode and read back through
 * Crypto.Decode, with empty values kept empty on both sides. The constructor loads at once.
 * Refresh reloads only when m_INIFile.Refresh returns true, and Save writes every property back
 * and then clears the SOAPClientStack pool so that later clients are built with the new proxy.
 */
namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// WebProxy ini化クラス
    /// </summary>
    public abstract class INIWebProxyBase
    {
        private string m_SystemCD;
        private string m_FileName;
        /// <summary>
        /// A new INIFile object replaces this one on every load, so ExitsINIFile and INIFilePath
        /// always describe the most recent load.
        /// </summary>
        private INIFile m_INIFile;

        private const string c_CryptoKey1 = @"YOUR_CRYPTO_KEY_HERE";
        private const string c_CryptoKey2 = @"010000";

        private const string c_UseProxyServer = "UseProxyServer";
        private const string c_UseProxyServerSettings = "UseProxyServerSettings";
        private const string c_ProxyServerFQDN = "ProxyServerFQDN";
        private const string c_ProxyServerPort = "ProxyServerPort";
        private const string c_UseProxyDefaultCredential = "UseProxyDefaultCredential";
        private const string c_UseProxyClearTextCredential = "UseProxyClearTextCredential";
        private const string c_ProxyServerUserCD = "ProxyServerUserCD";
        private const string c_ProxyServerUserPassword = "ProxyServerUserPassword";
        private const string c_ProxyServerUserDomain = "ProxyServerUserDomain";

        /// <summary>
        /// Created on first use by the Crypto property and then reused for every encode and decode
        /// call.
        /// </summary>
        private CryptoP2 m_Crypto;

        /// <summary>
        /// Crypto
        /// </summary>
        private CryptoP2 Crypto
        {
            get
            {
                if (m_Crypto == null)
                {
                    m_Crypto = new CryptoP2(c_CryptoKey1 + c_CryptoKey2);
                }
                return m_Crypto;
            }
        }

        #region Public Property
        /// <summary>
        /// Proxyサーバーを使用するか？
        /// </summary>
        public bool UseProxyServer
        {
            get;
            set;
        }

        /// <summary>
        /// 個別にProxyサーバーを設定するか？
        /// </summary>
        public bool UseProxyServerSettings
        {
            get;
            set;
        }

        /// <summary>
        /// Proxyサーバー名
        /// </summary>
        public string ProxyServerFQDN
        {
            get;
            set;
        }

        /// <summary>
        /// Proxyサーバー Port No
        /// </summary>
        public int ProxyServerPort
        {
            get;
            set;
        }

        /// <summary>
        /// Proxyサーバー認証DefaultCredential(実行しているWindowsアカウントを使用する）
        /// </summary>
        public bool UseProxyDefaultCredential
        {
            get;
            set;
        }

        /// <summary>
        /// Proxyサーバー認証ClearTextCredential (アカウント名とパスワード)
        /// </summary>
        public bool UseProxyClearTextCredential
        {
            get;
            set;
        }

        /// <summary>
        /// Proxyサーバー認証ユーザー名
        /// </summary>
        public string ProxyServerUserCD
        {
            get;
            set;
        }

        /// <summary>
        /// Proxyサーバー認証パスワード
        /// </summary>
        public string ProxyServerUserPassword
        {
            get;
            set;
        }

        /// <summary>
        /// Proxyサーバー認証ユーザーDomain
        /// </summary>
        public string ProxyServerUserDomain
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public INIWebProxyBase(string inSystemCD, string inFileName)
        {
            m_SystemCD = inSystemCD;
            m_FileName = inFileName;
            // Because loading happens in the constructor, the properties hold file values or
            // defaults as soon as the object exists.
            Reload();
        }

        /// <summary>
        /// 再読み込み
        /// </summary>
        public void Reload()
        {
            doLoad();
        }

        /// <summary>
        /// ini exits?
        /// </summary>
        public bool ExitsINIFile { get { return m_INIFile.INIAttribute.Exists; } }

        /// <summary>
        /// ini file path
        /// </summary>
        public string INIFilePath { get { return m_INIFile.INIFilePath; } }
        
        /// <summary>
        /// doLoad
        /// </summary>
        private void doLoad()
        {
            // Each key below is read with its own default: proxy off, no explicit settings, port
            // 80, and neither credential mode.
            m_INIFile = new INIFile(new BRGEnvironments(m_SystemCD).INIFileFolderPath, m_FileName, false, false);

            UseProxyServer = m_INIFile[c_UseProxyServer].GetBoolSingleValue(false);
            UseProxyServerSettings = m_INIFile[c_UseProxyServerSettings].GetBoolSingleValue(false);
            // The FQDN has no default and takes whatever SingleValue returns.
            ProxyServerFQDN = m_INIFile[c_ProxyServerFQDN].SingleValue;
            ProxyServerPort = m_INIFile[c_ProxyServerPort].GetIntSingleValue(80);
            UseProxyDefaultCredential = m_INIFile[c_UseProxyDefaultCredential].GetBoolSingleValue(false);
            UseProxyClearTextCredential = m_INIFile[c_UseProxyClearTextCredential].GetBoolSingleValue(false);
            // An empty stored value becomes string.Empty without being passed to Decode. The same
            // rule applies to the password and the domain below.
            if (m_INIFile[c_ProxyServerUserCD].SingleValue.Length == 0)
            {
                ProxyServerUserCD = string.Empty;
            }
            else
            {
                ProxyServerUserCD = Crypto.Decode(m_INIFile[c_ProxyServerUserCD].SingleValue);
            }
            if (m_INIFile[c_ProxyServerUserPassword].SingleValue.Length == 0)
            {
                ProxyServerUserPassword = string.Empty;
            }
            else
            {
                ProxyServerUserPassword = Crypto.Decode(m_INIFile[c_ProxyServerUserPassword].SingleValue);
            }
            if (m_INIFile[c_ProxyServerUserDomain].SingleValue.Length == 0)
            {
                ProxyServerUserDomain = string.Empty;
            }
            else
            {
                ProxyServerUserDomain = Crypto.Decode(m_INIFile[c_ProxyServerUserDomain].SingleValue);
            }
        }

        /// <summary>
        /// 更新チェック
        /// </summary>
        public bool Refresh()
        {
            // When the file is not reported as changed, the properties keep their current values,
            // including any edits that have not been saved.
            if (!m_INIFile.Refresh())
                return false;
            // doLoad builds a new INIFile, so the object that was just refreshed is replaced.
            doLoad();
            return true;
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            m_INIFile[c_UseProxyServer].SetBoolSingleValue(UseProxyServer);
            m_INIFile[c_UseProxyServerSettings].SetBoolSingleValue(UseProxyServerSettings);
            m_INIFile[c_ProxyServerFQDN].SetStringSingleValue(ProxyServerFQDN);
            m_INIFile[c_ProxyServerPort].SetIntSingleValue(ProxyServerPort);
            m_INIFile[c_UseProxyDefaultCredential].SetBoolSingleValue(UseProxyDefaultCredential);
            m_INIFile[c_UseProxyClearTextCredential].SetBoolSingleValue(UseProxyClearTextCredential);
            // This mirrors doLoad: a non-empty credential is encoded and an empty one is written
            // as empty. Each credential property must be non-null before Save, because its Length
            // is read.
            if (ProxyServerUserCD.Length == 0)
            {
                m_INIFile[c_ProxyServerUserCD].SetStringSingleValue(string.Empty);
            }
            else
            {
                m_INIFile[c_ProxyServerUserCD].SetStringSingleValue(Crypto.Encode(ProxyServerUserCD));
            }
            if (ProxyServerUserPassword.Length == 0)
            {
                m_INIFile[c_ProxyServerUserPassword].SetStringSingleValue(string.Empty);
            }
            else
            {
                m_INIFile[c_ProxyServerUserPassword].SetStringSingleValue(Crypto.Encode(ProxyServerUserPassword));
            }
            if (ProxyServerUserDomain.Length == 0)
            {
                m_INIFile[c_ProxyServerUserDomain].SetStringSingleValue(string.Empty);
            }
            else
            {
                m_INIFile[c_ProxyServerUserDomain].SetStringSingleValue(Crypto.Encode(ProxyServerUserDomain));
            }
            // Passes the system code this object was constructed with.
            m_INIFile.Save(m_SystemCD);

            // Dropping every cached SOAP client makes the next GetSOAPClient call build its
            // clients with the proxy settings just saved.
            SOAPClientStack.ClearSOAPClient();
        }
    }
}
