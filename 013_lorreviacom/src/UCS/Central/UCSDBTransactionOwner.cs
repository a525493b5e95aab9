/*
 * Starts a ReadCommitted transaction on an owner connection and caches that connection's owner
 * record, owner code and shared-DB flag when it is built. ChangeOwner lets a transaction on a
 * shared owner database switch to another owner on the same database server, updating both this
 * object and the connection wrapper.
 */
namespace lorrevia.com.UCS.Central
{
  using System.Data;
  using lorrevia.com.Bridge.DB;

  public class UCSDBTransactionOwner : UCSDBTransactionBase
  {
    private UCSDBConnectOwner m_UCSDBConnectOwner;

    private TBLOwner m_TBLOwner;
    private string m_OwnerCD;
    private bool m_IsSharedOwnerDB;

    /// <summary>
    /// All three checks must pass before any state changes: the new owner must be on a shared DB,
    /// the current owner must exist and be shared, and both must have the same OwnerDB_FQDN.
    /// </summary>
    public void ChangeOwner(TBLOwner inNewTBLOwner)
    {
      if (!inNewTBLOwner.IsSharedOwnerDB)
      {
        throw new DBUserException("Not Shared DB/UCSDBTransactionOwner.ChangeTBLOwner");
      }

      if (m_TBLOwner == null || !m_IsSharedOwnerDB)
      {
        throw new DBUserException("Not Shared DB/UCSDBConnectOwner.ChangeTBLOwner");
      }

      if (inNewTBLOwner.OwnerDB_FQDN != m_TBLOwner.OwnerDB_FQDN)
      {
        throw new DBUserException("DB FQDN Not Equal/UCSDBTransactionOwner.ChangeTBLOwner");
      }

      m_TBLOwner = inNewTBLOwner;
      m_OwnerCD = inNewTBLOwner.OwnerCD;

      m_UCSDBConnectOwner.ChangeOwner(inNewTBLOwner);
    }

    public UCSDBConnectOwner UCSDBConnectOwner
    {
      get
      {
        return m_UCSDBConnectOwner;
      }
    }

    public TBLOwner TBLOwner
    {
      get
      {
        return m_TBLOwner;
      }
    }

    public string OwnerCD
    {
      get
      {
        return m_OwnerCD;
      }
    }

    public bool IsSharedOwnerDB
    {
      get
      {
        return m_IsSharedOwnerDB;
      }
    }

    public UCSDBTransactionOwner(UCSDBConnectOwner inUCSDBConnectOwner)
      : base(inUCSDBConnectOwner.SQLConnection, IsolationLevel.ReadCommitted)
    {
      m_UCSDBConnectOwner = inUCSDBConnectOwner;

      m_TBLOwner = m_UCSDBConnectOwner.TBLOwner;
      m_OwnerCD = m_TBLOwner.OwnerCD;
      m_IsSharedOwnerDB = m_TBLOwner.IsSharedOwnerDB;
    }
  }
}
