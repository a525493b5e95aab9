/*
 * Holds a name given as FQDN and fills IPAddress when ResolveFQDN is called. The name is copied
 * unchanged when recovery is off or when it already parses as an IP address; otherwise it goes
 * through DNSRecovery.GetIPAddress, which may throw DNSRecoveryException or hand the name back on
 * a stop request. IPAddress stays null until ResolveFQDN runs.
 */
namespace lorrevia.com.UCS.Common
{
  /// <summary>
  /// DNS障害リカバリFQDNです
  /// </summary>
  public class DNSRecoveryFQDN
  {
    /// <summary>
    /// メッセージ情報
    /// </summary>
    public DNSRecoveryMessageInfo MessageInfo { get; private set; }

    /// <summary>
    /// FQDNです
    /// </summary>
    public string FQDN { get; private set; }

    /// <summary>
    /// IPアドレスです
    /// </summary>
    public string IPAddress { get; private set; }

    /// <summary>
    /// コンストラクタです
    /// </summary>
    /// <param name="inMessageInfo">メッセージ情報</param>
    /// <param name="inFQDN">変換前FQDN</param>
    public DNSRecoveryFQDN(DNSRecoveryMessageInfo inMessageInfo, string inFQDN)
    {
      this.MessageInfo = inMessageInfo;
      this.FQDN = inFQDN;
    }

    /// <summary>
    /// FQDNをIPアドレスに変換します
    /// </summary>
    public void ResolveFQDN()
    {
      //障害リカバリ無は、そのまま帰ります
      if ( INIDNSRecovery.GetInstance().RecoveryType == INIDNSRecovery.RecoveryTypeCode.NoRecovery )
      {
        this.IPAddress = this.FQDN;
        return;
      }

      System.Net.IPAddress tIPAddress;
      if ( System.Net.IPAddress.TryParse(this.FQDN, out tIPAddress) )
      {
        //IPアドレスのとき、そのまま帰ります
        this.IPAddress = this.FQDN;
        return;
      }
      
      this.IPAddress = DNSRecovery.GetIPAddress(this.MessageInfo, this.FQDN);
    }
  }
}
