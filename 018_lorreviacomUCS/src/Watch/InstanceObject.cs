using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Watch
{
  /// <summary>
  /// 監視用インスタンスを管理するクラス
  /// </summary>
  public abstract class InstanceObject
  {
    /// <summary>
    /// インスタンス名
    /// </summary>
    private string m_InstanceName;

    /// <summary>
    /// 存在しているかなどのチェック中かどうか
    /// </summary>
    private bool m_Checked;

    /// <summary>
    /// 前回の監視でエラーしていたかどうか
    /// </summary>
    public bool m_BeforeErrorMessage;
    /// <summary>
    /// 前回の監視で例外が発生していたかどうか
    /// </summary>
    private bool m_BeforeExceptionMessage;


    /// <summary>
    /// インスタンス名
    /// </summary>
    public string InstanceName
    {
      get { return m_InstanceName; }
    }

    /// <summary>
    /// 存在しているかなどのチェック中かどうか
    /// </summary>
    public bool Checked
    {
      get { return m_Checked; }
      set { m_Checked = value; }
    }

    /// <summary>
    /// 前回の監視結果をクリア
    /// </summary>
    public void ClearBeforeMessage()
    {
      // Resets both flags together; the setters below call this so that at most one of them is
      // set.
      m_BeforeErrorMessage = false;
      m_BeforeExceptionMessage = false;
    }

    /// <summary>
    /// 前回の監視でエラーしていたかどうか
    /// </summary>
    public bool BeforeErrorMessage
    {
      get { return m_BeforeErrorMessage; }
    }
    /// <summary>
    /// 前回の監視でエラーしていたかどうか（設定）
    /// </summary>
    public virtual void SetBeforeErrorMessage()
    {
      // Error and exception are exclusive: setting one clears the other.
      ClearBeforeMessage();
      m_BeforeErrorMessage = true;
    }
    /// <summary>
    /// 前回の監視で例外が発生していたかどうか
    /// </summary>
    public bool BeforeExceptionMessage
    {
      get { return m_BeforeExceptionMessage; }
    }
    /// <summary>
    /// 前回の監視で例外が発生していたかどうか（設定）
    /// </summary>
    public virtual void SetBeforeExceptionMessage()
    {
      ClearBeforeMessage();
      m_BeforeExceptionMessage = true;
    }


    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="inInstanceName">インスタンス名</param>
    public InstanceObject(string inInstanceName)
    {
      m_InstanceName = inInstanceName;
      // A new instance starts unchecked with no previous error or exception.
      m_Checked = false;
    }
  }

}
