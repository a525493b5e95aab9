/*
 * Tracks one monitored process entry, named by the CSV string of its INIProcessName. It also keeps
 * the most recent MNTProcess seen for the entry, which starts as null.
 */
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Watch
{
  /// <summary>
  /// MNTProcessを使いやすくするためのクラス
  /// </summary>
  public class InstanceObject_Process : InstanceObject
  {
    /// <summary>
    /// LastMNTProcess
    /// </summary>
    private MNTProcess m_LastMNTProcess;

    #region INIProcessName

    /// <summary>
    /// INIProcessName
    /// </summary>
    public INIProcessName INIProcessName
    {
      get;
      private set;
    }

    #endregion

    #region LastMNTProcess

    /// <summary>
    /// LastMNTProcess
    /// </summary>
    public MNTProcess LastMNTProcess
    {
      get { return m_LastMNTProcess; }
      set { m_LastMNTProcess = value; }
    }

    #endregion

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="inINIProcessName">INIProcessName</param>
    public InstanceObject_Process(INIProcessName inINIProcessName)
      : base(inINIProcessName.CSVString)
    {
      // INIProcessName can only be set here, so the entry's identity stays fixed for the object's
      // lifetime.
      INIProcessName = inINIProcessName;
      m_LastMNTProcess = null;
    }
  }
}
