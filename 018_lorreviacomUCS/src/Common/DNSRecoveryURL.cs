/*
 * Holds a URL and, on ResolveURL, puts the address from DNSRecovery.GetIPAddress in place of its
 * DNS host name, keeping the original host in HostName. Nothing changes, and HostName stays null,
 * when recovery is off or the host is already an IP literal.
 */
using System;

namespace lorrevia.com.UCS.Common
{
  /// <summary>
  /// DNS障害リカバリURLです
  /// </summary>
  public class DNSRecoveryURL
  {
    /// <summary>
    /// メッセージ情報
    /// </summary>
    public DNSRecoveryMessageInfo MessageInfo { get; private set; }

    private string m_URL;
    /// <summary>
    /// URL
    /// </summary>
    public string URL
    {
      get
      {
        return m_URL;
      }
    }

    private string m_HostName;
    /// <summary>
    /// ホスト名
    /// </summary>
    public string HostName
    {
      get
      {
        return m_HostName;
      }
    }

    /// <summary>
    /// コンストラクタです
    /// </summary>
    /// <param name="inMessageInfo">メッセージ情報</param>
    /// <param name="inURL">変換前URL</param>
    public DNSRecoveryURL(DNSRecoveryMessageInfo inMessageInfo, string inURL)
    {
      this.MessageInfo = inMessageInfo;
      m_URL = inURL;
      m_HostName = null;
    }

    /// <summary>
    /// URLのホスト名をIPアドレスに変換します
    /// </summary>
    public void ResolveURL()
    {
      //障害リカバリ無は、そのまま帰ります
      if ( INIDNSRecovery.GetInstance().RecoveryType == INIDNSRecovery.RecoveryTypeCode.NoRecovery )
      {
        return;
      }

      // m_URL must be an absolute URI, or the Uri constructor throws.
      System.Uri tURI = new System.Uri(m_URL);
      if ( tURI.HostNameType != System.UriHostNameType.Dns )
      {
        //ホスト名以外のとき
        return;
      }

      m_HostName = tURI.Host;
      string tIPAddress = DNSRecovery.GetIPAddress(this.MessageInfo, tURI.Host);

      if ( string.IsNullOrEmpty(tURI.UserInfo) )
      {
        m_URL = string.Format("{0}://{1}:{2}{3}", tURI.Scheme, tIPAddress, tURI.Port.ToString(), tURI.PathAndQuery);
      }
      else
      {
        m_URL = string.Format("{0}://{1}:{2}{3}", tURI.Scheme, tURI.UserInfo + "@" + tIPAddress, tURI.Port.ToString(), tURI.PathAndQuery);
      }
    }
  }
}
