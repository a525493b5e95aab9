using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
  /// <summary>
  /// DNSRecovery例外です
  /// </summary>
  public class DNSRecoveryException : UserException
  {
    /// <summary>
    /// コンストラクタです
    /// </summary>
    public DNSRecoveryException(string inMessage) : base(inMessage) { }
  }
}
