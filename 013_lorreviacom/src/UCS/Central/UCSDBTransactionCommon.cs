/*
 * Starts a ReadCommitted transaction on the common connection's SqlConnection through the base
 * class and keeps the connection wrapper so callers can reach it from the transaction.
 */
namespace lorrevia.com.UCS.Central
{
  using System.Data;

  public class UCSDBTransactionCommon : UCSDBTransactionBase
  {
    private UCSDBConnectCommon m_UCSDBConnectCommon;

    public UCSDBConnectCommon UCSDBConnectCommon
    {
      get
      {
        return m_UCSDBConnectCommon;
      }
    }

    public UCSDBTransactionCommon(UCSDBConnectCommon inUCSDBConnectCommon)
      : base(inUCSDBConnectCommon.SQLConnection, IsolationLevel.ReadCommitted)
    {
      m_UCSDBConnectCommon = inUCSDBConnectCommon;
    }
  }
}
