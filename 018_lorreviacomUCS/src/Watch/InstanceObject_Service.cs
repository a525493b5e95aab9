/*
 * Tracks one monitored service by name and keeps the last MNTService seen for it, which starts as
 * null.
 */
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Watch
{
  /// <summary>
  /// MNTServiceを使いやすくするためのクラス
  /// </summary>
  public class InstanceObject_Service : InstanceObject
  {
    /// <summary>
    /// LastMNTService
    /// </summary>
    private MNTService m_LastMNTService;

    #region LastMNTService

    /// <summary>
    /// LastMNTService
    /// </summary>
    public MNTService LastMNTService
    {
      get { return m_LastMNTService; }
      set { m_LastMNTService = value; }
    }
    #endregion

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="inServiceName">ServiceName</param>
    public InstanceObject_Service(string inServiceName)
      : base(inServiceName)
    {
      m_LastMNTService = null;
    }

    /// <summary>
    /// Recording an error, or an exception below, also drops the stored MNTService. After a
    /// failure, no earlier service snapshot remains.
    /// </summary>
    public override void SetBeforeErrorMessage()
    {
      m_LastMNTService = null;
      base.SetBeforeErrorMessage();
    }

    public override void SetBeforeExceptionMessage()
    {
      m_LastMNTService = null;
      base.SetBeforeExceptionMessage();
    }
  }
}
