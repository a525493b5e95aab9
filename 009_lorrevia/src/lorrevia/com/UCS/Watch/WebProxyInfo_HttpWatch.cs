/*
 * Copies HttpWatch proxy settings between INIWebProxy_HttpWatch and the properties inherited from
 * WebProxyInfoBase. The constructor and Refresh load all nine fields from a new
 * INIWebProxy_HttpWatch. Save sets the same nine fields on another new INIWebProxy_HttpWatch and
 * calls its Save, so both directions must list the same properties.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Resource;

namespace lorrevia.com.UCS.Watch
{
	/// <summary>
	/// HttpWatch用のWebProxyInfoBaseの継承クラスです。
	/// </summary>
	public class WebProxyInfo_HttpWatch : WebProxyInfoBase
	{
		public WebProxyInfo_HttpWatch()
		{
			// Loading here means a new object already holds the stored settings without a separate
			// call to Refresh.
			doLoad();
		}

		private void doLoad()
		{
			INIWebProxy_HttpWatch tmpINIWebProxy_HttpWatch = new INIWebProxy_HttpWatch();

			this.UseProxyServer = tmpINIWebProxy_HttpWatch.UseProxyServer;
			this.UseProxyServerSettings = tmpINIWebProxy_HttpWatch.UseProxyServerSettings;
			this.ProxyServerFQDN = tmpINIWebProxy_HttpWatch.ProxyServerFQDN;
			this.ProxyServerPort = tmpINIWebProxy_HttpWatch.ProxyServerPort;
			this.UseProxyDefaultCredential = tmpINIWebProxy_HttpWatch.UseProxyDefaultCredential;
			this.UseProxyClearTextCredential = tmpINIWebProxy_HttpWatch.UseProxyClearTextCredential;
			this.ProxyServerUserCD = tmpINIWebProxy_HttpWatch.ProxyServerUserCD;
			this.ProxyServerUserPassword = tmpINIWebProxy_HttpWatch.ProxyServerUserPassword;
			this.ProxyServerUserDomain = tmpINIWebProxy_HttpWatch.ProxyServerUserDomain;
		}

		public override void Refresh()
		{
			this.doLoad();
		}

		public override void Save()
		{
			// Every field is set on this fresh object before its Save is called, including fields
			// that were not changed.
			INIWebProxy_HttpWatch tmpINIWebProxy_HttpWatch = new INIWebProxy_HttpWatch();

			tmpINIWebProxy_HttpWatch.UseProxyServer = this.UseProxyServer;
			tmpINIWebProxy_HttpWatch.UseProxyServerSettings = this.UseProxyServerSettings;
			tmpINIWebProxy_HttpWatch.ProxyServerFQDN = this.ProxyServerFQDN;
			tmpINIWebProxy_HttpWatch.ProxyServerPort = this.ProxyServerPort;
			tmpINIWebProxy_HttpWatch.UseProxyDefaultCredential = this.UseProxyDefaultCredential;
			tmpINIWebProxy_HttpWatch.UseProxyClearTextCredential = this.UseProxyClearTextCredential;
			tmpINIWebProxy_HttpWatch.ProxyServerUserCD = this.ProxyServerUserCD;
			tmpINIWebProxy_HttpWatch.ProxyServerUserPassword = this.ProxyServerUserPassword;
			tmpINIWebProxy_HttpWatch.ProxyServerUserDomain = this.ProxyServerUserDomain;

			tmpINIWebProxy_HttpWatch.Save();
		}
	}
}
