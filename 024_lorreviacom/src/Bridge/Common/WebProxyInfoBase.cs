/*
 * Holds one set of proxy settings in memory and turns it into an IWebProxy for outgoing requests.
 * The settings can be written to and read from a single string through EncodeString, which derived
 * classes override or use for storage. Refresh and Save do nothing here and are left for derived
 * classes. GetWebProxy chooses no proxy, an explicit host and port, or the system proxy, and then
 * attaches default or explicit credentials according to the flags.
 */
using System.Net;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// WebProxy情報
    /// </summary>
    public abstract class WebProxyInfoBase
    {
        /// <summary>
        /// All fields start from Clear's values, because the constructor calls Clear.
        /// </summary>
        private bool m_UseProxyServer;
        private bool m_UseProxyServerSettings;
        private string m_ProxyServerFQDN;
        private int m_ProxyServerPort;
        private bool m_UseProxyDefaultCredential;
        private bool m_UseProxyClearTextCredential;
        private string m_ProxyServerUserCD;
        private string m_ProxyServerUserPassword;
        private string m_ProxyServerUserDomain;

        #region Public Property
        /// <summary>
        /// Proxyサーバーを使用するか？
        /// </summary>
        public bool UseProxyServer
        {
            get { return m_UseProxyServer; }
            set { m_UseProxyServer = value; }
        }
        /// <summary>
        /// 個別にProxyサーバーを設定するか？
        /// </summary>
        public bool UseProxyServerSettings
        {
            get { return m_UseProxyServerSettings; }
            set { m_UseProxyServerSettings = value; }
        }
        /// <summary>
        /// Proxyサーバー名
        /// </summary>
        public string ProxyServerFQDN
        {
            get { return m_ProxyServerFQDN; }
            set { m_ProxyServerFQDN = value; }
        }
        /// <summary>
        /// Proxyサーバー Port No
        /// </summary>
        public int ProxyServerPort
        {
            get { return m_ProxyServerPort; }
            set { m_ProxyServerPort = value; }
        }
        /// <summary>
        /// Proxyサーバー認証DefaultCredential(実行しているWindowsアカウントを使用する）
        /// </summary>
        public bool UseProxyDefaultCredential
        {
            get { return m_UseProxyDefaultCredential; }
            set { m_UseProxyDefaultCredential = value; }
        }
        /// <summary>
        /// Proxyサーバー認証ClearTextCredential (アカウント名とパスワード)
        /// </summary>
        public bool UseProxyClearTextCredential
        {
            get { return m_UseProxyClearTextCredential; }
            set { m_UseProxyClearTextCredential = value; }
        }
        /// <summary>
        /// Proxyサーバー認証ユーザー名
        /// </summary>
        public string ProxyServerUserCD
        {
            get { return m_ProxyServerUserCD; }
            set { m_ProxyServerUserCD = value; }
        }
        /// <summary>
        /// Proxyサーバー認証パスワード
        /// </summary>
        public string ProxyServerUserPassword
        {
            get { return m_ProxyServerUserPassword; }
            set { m_ProxyServerUserPassword = value; }
        }
        /// <summary>
        /// Proxyサーバー認証ユーザーDomain
        /// </summary>
        public string ProxyServerUserDomain
        {
            get { return m_ProxyServerUserDomain; }
            set { m_ProxyServerUserDomain = value; }
        }

        /// <summary>
        /// EncodeString
        /// </summary>
        public virtual string EncodeString
        {
            get
            {
                // Nine slots in a fixed order. The setter reads the same indexes, so the order
                // here and in the setter must match.
                BSTRX l_Arr = new BSTRX(9);
                l_Arr[0] = UseProxyServerSettings.ToString();
                l_Arr[1] = ProxyServerFQDN;
                l_Arr[2] = ProxyServerPort.ToString();
                l_Arr[3] = UseProxyDefaultCredential.ToString();
                l_Arr[4] = UseProxyClearTextCredential.ToString();
                l_Arr[5] = ProxyServerUserCD;
                l_Arr[6] = ProxyServerUserPassword;
                l_Arr[7] = ProxyServerUserDomain;
                // UseProxyServer goes in the last slot, 8, although it is declared first.
                l_Arr[8] = UseProxyServer.ToString();

                // The Plain form is what the setter parses back with StringStyle.Plain.
                return l_Arr.Plain;
            }
            set
            {
                // An empty string resets every field to Clear's defaults instead of being parsed.
                if (value.Length == 0)
                {
                    Clear();
                }
                else
                {
                    BSTRX l_Arr = new BSTRX(value, BSTRX.StringStyle.Plain);

                    // bool.Parse and int.Parse throw FormatException on text they cannot read.
                    // Fields assigned before the failing slot keep their new values.
                    UseProxyServerSettings = bool.Parse(l_Arr[0]);
                    ProxyServerFQDN = l_Arr[1];
                    ProxyServerPort = int.Parse(l_Arr[2]);
                    UseProxyDefaultCredential = bool.Parse(l_Arr[3]);
                    UseProxyClearTextCredential = bool.Parse(l_Arr[4]);
                    ProxyServerUserCD = l_Arr[5];
                    ProxyServerUserPassword = l_Arr[6];
                    ProxyServerUserDomain = l_Arr[7];
                    UseProxyServer = bool.Parse(l_Arr[8]);
                }
            }
        }

        #endregion

        /// <summary>
        /// Clear
        /// </summary>
        public void Clear()
        {
            m_UseProxyServer = false;
            m_UseProxyServerSettings = false;
            m_ProxyServerFQDN = string.Empty;
            // Port 80 is the default, the same as the ini default used by INIWebProxyBase.
            m_ProxyServerPort = 80;
            m_UseProxyDefaultCredential = false;
            m_UseProxyClearTextCredential = false;
            m_ProxyServerUserCD = string.Empty;
            m_ProxyServerUserPassword = string.Empty;
            m_ProxyServerUserDomain = string.Empty;
        }

        /// <summary>
        /// 最新情報を呼び出す
        /// </summary>
        public virtual void Refresh()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WebProxyInfoBase()
        {
            // Clear runs before any derived constructor body, so derived loaders start from these
            // defaults.
            Clear();
        }

        /// <summary>
        /// 保存
        /// </summary>
        public virtual void Save()
        {
        }

        /// <summary>
        /// WebProxy
        /// </summary>
        public IWebProxy GetWebProxy()
        {
            // With the proxy switched off, the method returns null. Callers such as HttpCheck
            // assign that to the request, which then uses no proxy.
            if (!m_UseProxyServer)
                return null;

            IWebProxy l_WebProxy;

            // Explicit settings use the configured host and port, for example host proxy01 with
            // port 8080. Otherwise the proxy comes from the system settings.
            if (m_UseProxyServerSettings)
                l_WebProxy = new WebProxy(m_ProxyServerFQDN, m_ProxyServerPort);
            else
                l_WebProxy = WebRequest.GetSystemWebProxy();
            // Default credentials win when both credential flags are set. When neither flag is
            // set, no credentials are attached.
            if (m_UseProxyDefaultCredential)
                l_WebProxy.Credentials = CredentialCache.DefaultCredentials;
            else if (m_UseProxyClearTextCredential)
            {
                // An empty domain selects the two-argument NetworkCredential constructor, and a
                // non-empty domain is passed as the third argument.
                if (m_ProxyServerUserDomain.Length == 0)
                    l_WebProxy.Credentials = new NetworkCredential(m_ProxyServerUserCD, m_ProxyServerUserPassword);
                else
                    l_WebProxy.Credentials = new NetworkCredential(m_ProxyServerUserCD, m_ProxyServerUserPassword, m_ProxyServerUserDomain);
            }
            return l_WebProxy;
        }
    }
}
