/*
 * Holds the proxy settings for HTTP watching in their own INI file through INIWebProxyBase. When
 * that file does not exist yet, the proxy values below are copied from a new INIWebProxy, so the
 * file starts out matching the general proxy settings.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Watch
{
  /// <summary>
  /// ファイル UCSWebProxy_HttpWatch.ini内の値にアクセスするための拡張クラス
  /// </summary>
  public class INIWebProxy_HttpWatch : INIWebProxyBase
  {

    /// <summary>
    /// プロセス情報 UCSWebProxy_HttpWatch.iniを示す文字列定数
    /// </summary>
    private const string c_FileName = "UCSWebProxy_HttpWatch.ini";

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public INIWebProxy_HttpWatch()
      : base(UCSEnvironments.SystemCD, c_FileName)
    {
      // When the file exists, the values loaded by the base constructor are kept and nothing is
      // copied.
      if (ExitsINIFile)
      {
        return;
      }

      //ファイルが存在しない場合、デフォルト値を設定する。
      INIWebProxy lINIWebProxy = new INIWebProxy();

      this.UseProxyServer = lINIWebProxy.UseProxyServer;

      this.UseProxyServerSettings = lINIWebProxy.UseProxyServerSettings;
      this.ProxyServerFQDN = lINIWebProxy.ProxyServerFQDN;
      this.ProxyServerPort = lINIWebProxy.ProxyServerPort;

      this.UseProxyDefaultCredential = lINIWebProxy.UseProxyDefaultCredential;

      this.UseProxyClearTextCredential = lINIWebProxy.UseProxyClearTextCredential;
      this.ProxyServerUserCD = lINIWebProxy.ProxyServerUserCD;
      this.ProxyServerUserPassword = lINIWebProxy.ProxyServerUserPassword;
      this.ProxyServerUserDomain = lINIWebProxy.ProxyServerUserDomain;

    }
  }

}
