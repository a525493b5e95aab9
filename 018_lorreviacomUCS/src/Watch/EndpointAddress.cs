using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Watch
{
  /// <summary>
  /// Endpoint-uri用オブジェクト
  /// </summary>
  public class EndpointAddress
  {

    /// <summary>
    /// EndpointOwner
    /// </summary>
    private EndpointOwner m_EndpointOwner;

    /// <summary>
    /// NodeID
    /// </summary>
    private string m_NodeID;

    /// <summary>
    /// ForDisplayEndpoint
    /// </summary>
    private string m_ForDisplayEndpoint;

    /// <summary>
    /// ForUseEndpoint
    /// </summary>
    private string m_ForUseEndpoint;

    #region EndpointOwner

    /// <summary>
    /// EndpointOwner
    /// </summary>
    public EndpointOwner EndpointOwner
    {
      get { return m_EndpointOwner; }
    }
    #endregion

    #region NodeID

    /// <summary>
    /// NodeID
    /// </summary>
    public string NodeID
    {
      // NodeID and the endpoints can be changed after construction, but EndpointOwner cannot.
      get { return m_NodeID; }
      set { m_NodeID = value; }
    }
    #endregion

    #region ForDisplayEndpoint

    /// <summary>
    /// ForDisplayEndpoint
    /// </summary>
    public string ForDisplayEndpoint
    {
      get { return m_ForDisplayEndpoint; }
      set { m_ForDisplayEndpoint = value; }
    }

    #endregion

    #region ForUseEndpoint

    /// <summary>
    /// ForUseEndpoint
    /// </summary>
    public string ForUseEndpoint
    {
      get { return m_ForUseEndpoint; }
      set { m_ForUseEndpoint = value; }
    }

    #endregion

    #region UseHTTPUserAgent

    /// <summary>
    /// ユーザエージェントを使うかどうか
    /// </summary>
    public bool UseHTTPUserAgent
    {
      get;
      set;
    }

    #endregion

    #region TCPPortInfo

    /// <summary>
    /// TCPPortInfo
    /// </summary>
    public TCPPortInfo TCPPortInfo
    {
      // Set only by the WCF constructor; it stays null for HTTP endpoints.
      get;
      set;
    }


    #endregion

    #region Check settings

    /// <summary>
    /// DNS回復方法 (endpoint refreshers, 017)
    /// </summary>
    public lorrevia.com.UCS.Common.DNSRecoveryTypeCode DNSRecoveryType { get; set; }

    /// <summary>
    /// FQDNのIP確認方法
    /// </summary>
    public lorrevia.com.Bridge.Common.CheckMethod.CheckFQDNTypeCode CheckFQDNType { get; set; }

    /// <summary>
    /// HTTPのリダイレクト方法
    /// </summary>
    public lorrevia.com.UCS.Common.HttpAutoRedirectTypeCode HttpAutoRedirectType { get; set; }

    /// <summary>
    /// HTTPの最大リダイレクト数
    /// </summary>
    public int MaximumAutoRedirections { get; set; }

    /// <summary>
    /// 許可するサーバーポート
    /// </summary>
    public lorrevia.com.Bridge.Common.CheckServerPort CheckServerPort { get; set; }

    #endregion

    /// <summary>
    /// コンストラクタ（HTTPエントリポイント用）
    /// </summary>
    /// <param name="inEndpointOwner">EndpointOwner属性</param>
    /// <param name="inNodeID">NodeID属性</param>
    /// <param name="inForDisplayEndpoint">表示用エントリポイント</param>
    /// <param name="inForUseEndpoint">実際に使うエントリポイント</param>
    /// <param name="inUseHTTPUserAgent">実際にテストする際にユーザーエージェントを使用するかどうか</param>
    public EndpointAddress(EndpointOwner inEndpointOwner, string inNodeID, string inForDisplayEndpoint, string inForUseEndpoint, bool inUseHTTPUserAgent)
    {
      // HTTP form: TCPPortInfo stays null, and the address actually checked may differ from the
      // one shown.
      m_EndpointOwner = inEndpointOwner;
      m_NodeID = inNodeID;
      m_ForDisplayEndpoint = inForDisplayEndpoint;
      m_ForUseEndpoint = inForUseEndpoint;

      this.UseHTTPUserAgent = inUseHTTPUserAgent;
    }


    /// <summary>
    /// コンストラクタ（WCFエントリポイント用)
    /// </summary>
    /// <param name="inEndpointOwner">EndpointOwner属性</param>
    /// <param name="inNodeID">NodeID属性</param>
    /// <param name="inForDisplayEndpoint">表示用エントリポイント</param>
    /// <param name="inTCPPortInfo">TCPPortInfo</param>
    public EndpointAddress(
        EndpointOwner inEndpointOwner
      , string inNodeID
      , string inForDisplayEndpoint
      , TCPPortInfo inTCPPortInfo
      )
    {
      // WCF form: ForUseEndpoint stays null and UseHTTPUserAgent false; the connection details
      // come from TCPPortInfo.
      m_EndpointOwner = inEndpointOwner;
      m_NodeID = inNodeID;
      m_ForDisplayEndpoint = inForDisplayEndpoint;
      this.TCPPortInfo = inTCPPortInfo;
    }
  }
}
