/*
 * Proxy settings for HTTP watching, mirrored to and from the INIWebProxy_HttpWatch settings.
 * Loading copies nine fields from a fresh settings object into the base class, and Save copies the
 * same nine fields back and writes them.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// HTTP受動監視で使用するプロキシ情報クラス
    /// </summary>
    public class WebProxyInfo_HttpWatch : WebProxyInfoBase
    {

        /// <summary>
        /// Loads at construction, so a new object already holds the stored settings.
        /// </summary>
        public WebProxyInfo_HttpWatch()
        {
            // ロード
            doLoad();
        }

        //  プロシージャ
        private void doLoad()
        {
            // iniファイル
            INIWebProxy_HttpWatch tINIWebproxy = new INIWebProxy_HttpWatch();
            base.UseProxyServer = tINIWebproxy.UseProxyServer;
            base.UseProxyServerSettings = tINIWebproxy.UseProxyServerSettings;
            base.ProxyServerFQDN = tINIWebproxy.ProxyServerFQDN;
            base.ProxyServerPort = tINIWebproxy.ProxyServerPort;
            base.UseProxyDefaultCredential = tINIWebproxy.UseProxyDefaultCredential;
            base.UseProxyClearTextCredential = tINIWebproxy.UseProxyClearTextCredential;
            base.ProxyServerUserCD = tINIWebproxy.ProxyServerUserCD;
            base.ProxyServerUserPassword = tINIWebproxy.ProxyServerUserPassword;
            base.ProxyServerUserDomain = tINIWebproxy.ProxyServerUserDomain;
        }

        // プロシージャ
        public override void Refresh()
        {
            // Rereads the stored values, replacing any unsaved changes made to the properties.
            doLoad();
        }

        // プロシージャ
        public override void Save()
        {
            // A new settings object receives every one of the nine base properties before its Save
            // is called, so unchanged values are passed along with changed ones.
            INIWebProxy_HttpWatch tINIWebProxy_HttpWatch = new INIWebProxy_HttpWatch();
            // プロパティのセット
            tINIWebProxy_HttpWatch.UseProxyServer = base.UseProxyServer;
            tINIWebProxy_HttpWatch.UseProxyServerSettings = base.UseProxyServerSettings;
            tINIWebProxy_HttpWatch.ProxyServerFQDN = base.ProxyServerFQDN;
            tINIWebProxy_HttpWatch.ProxyServerPort = base.ProxyServerPort;
            tINIWebProxy_HttpWatch.UseProxyDefaultCredential = base.UseProxyDefaultCredential;
            tINIWebProxy_HttpWatch.UseProxyClearTextCredential = base.UseProxyClearTextCredential;
            tINIWebProxy_HttpWatch.ProxyServerUserCD = base.ProxyServerUserCD;
            tINIWebProxy_HttpWatch.ProxyServerUserPassword = base.ProxyServerUserPassword;
            tINIWebProxy_HttpWatch.ProxyServerUserDomain = base.ProxyServerUserDomain;
            // 書く
            tINIWebProxy_HttpWatch.Save();

        }

    }


}
