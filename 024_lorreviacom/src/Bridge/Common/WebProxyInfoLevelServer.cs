/*
 * Fills the proxy settings from BRGWebProxy.ini by way of INIWebProxy. The constructor and Refresh
 * both build a fresh INIWebProxy and copy every property from it, so each Refresh rereads the
 * file. Save goes the other way: it copies the current properties into a new INIWebProxy and saves
 * that, which also clears the SOAP client pool.
 */
namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// WebProxy情報 [LevelServer用]
    /// </summary>
    public class WebProxyInfoLevelServer : WebProxyInfoBase
    {
        /// <summary>
        /// ExitsINIFile
        /// </summary>
        public bool ExitsINIFile { get { return new INIWebProxy().ExitsINIFile; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WebProxyInfoLevelServer()
            : base()
        {
            // Runs after the base constructor's Clear and overwrites those defaults with the
            // values from the file.
            doLoad();
        }

        /// <summary>
        /// doLoad
        /// </summary>
        private void doLoad()
        {
            // A new INIWebProxy reads the file in its own constructor, so every doLoad call
            // rereads it.
            INIWebProxy l_INIWebProxy = new INIWebProxy();
            UseProxyServer = l_INIWebProxy.UseProxyServer;
            UseProxyServerSettings = l_INIWebProxy.UseProxyServerSettings;
            ProxyServerFQDN = l_INIWebProxy.ProxyServerFQDN;
            ProxyServerPort = l_INIWebProxy.ProxyServerPort;
            UseProxyDefaultCredential = l_INIWebProxy.UseProxyDefaultCredential;
            UseProxyClearTextCredential = l_INIWebProxy.UseProxyClearTextCredential;
            ProxyServerUserCD = l_INIWebProxy.ProxyServerUserCD;
            ProxyServerUserPassword = l_INIWebProxy.ProxyServerUserPassword;
            ProxyServerUserDomain = l_INIWebProxy.ProxyServerUserDomain;
        }

        /// <summary>
        /// 最新情報を呼び出す
        /// </summary>
        public override void Refresh()
        {
            doLoad();
        }

        /// <summary>
        /// 保存
        /// </summary>
        public override void Save()
        {
            // The new INIWebProxy first loads the file, and then the initializer overwrites every
            // loaded value with this object's properties before the save.
            INIWebProxy l_INIWebProxy = new INIWebProxy()
            {
                UseProxyServer = UseProxyServer,
                UseProxyServerSettings = UseProxyServerSettings,
                ProxyServerFQDN = ProxyServerFQDN,
                ProxyServerPort = ProxyServerPort,
                UseProxyDefaultCredential = UseProxyDefaultCredential,
                UseProxyClearTextCredential = UseProxyClearTextCredential,
                ProxyServerUserCD = ProxyServerUserCD,
                ProxyServerUserPassword = ProxyServerUserPassword,
                ProxyServerUserDomain = ProxyServerUserDomain
            };
            l_INIWebProxy.Save();
        }
    }
}
