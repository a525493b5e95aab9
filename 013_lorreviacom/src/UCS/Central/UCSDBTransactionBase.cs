/*
 * Wraps one SqlTransaction started on a given connection and tracks whether it was committed or
 * rolled back, so that releasing the object rolls back a transaction left open. The constructor
 * begins the transaction and registers Release with the DisposeBase parent. Callers run commands
 * through Connection and Transaction and finish with Commit or Rollback.
 */
namespace lorrevia.com.UCS.Central
{
  using System.Data;
  using System.Data.SqlClient;
  using lorrevia.com.Bridge.Common;

  public class UCSDBTransactionBase : DisposeBase
  {
    private bool m_IsCommited;
    private bool m_IsRollbacked;
    private SqlTransaction m_Transaction;

    public UCSDBTransactionBase(SqlConnection inConnection, IsolationLevel inIsolationLevel)
    {
      m_IsCommited = false;
      m_IsRollbacked = false;

      // The transaction starts at once, so the connection must already be open when this object is
      // built.
      m_Transaction = inConnection.BeginTransaction(inIsolationLevel);

      this.SetRelease();
    }

    public bool IsCommited
    {
      get
      {
        return m_IsCommited;
      }
    }

    public bool IsRollbacked
    {
      get
      {
        return m_IsRollbacked;
      }
    }

    public SqlConnection Connection
    {
      get
      {
        return m_Transaction.Connection;
      }
    }

    public SqlTransaction Transaction
    {
      get
      {
        return m_Transaction;
      }
    }

    public void Commit()
    {
      // The flag is set before committing so that Release will not roll back a committed
      // transaction.
      m_IsCommited = true;

      m_Transaction.Commit();
    }

    public void Rollback()
    {
      try
      {
        m_Transaction.Rollback();
      }
      catch (System.InvalidOperationException)
      {
        // 既に破棄済み
      }
      catch
      {
        throw;
      }

      m_IsRollbacked = true;
    }

    private void SetRelease()
    {
      this.SetRelease(new ReleaseMethod(this.Release));
    }

    private void Release()
    {
      if (m_Transaction == null)
      {
        return;
      }

      // Only an unfinished transaction is rolled back here; after Commit or Rollback, Release just
      // disposes it.
      if (!m_IsCommited && !m_IsRollbacked)
      {
        // コミットされないことなくトランザクションを終了させる場合はロールバックする
        Rollback();
      }

      try
      {
        m_Transaction.Dispose();
      }
      catch (System.InvalidOperationException)
      {
        // 既に破棄済み
      }
      catch
      {
        throw;
      }

      // Clearing the field makes any later Release call return at the top instead of disposing a
      // second time.
      m_Transaction = null;
    }
  }
}
