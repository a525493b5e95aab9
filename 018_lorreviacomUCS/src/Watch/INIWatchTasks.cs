/*
 * Loads the list of watched tasks from its own INI file into INIWatchTask objects and writes the
 * list back. The internal constructor ties each instance to a parent INIWatchSRV. When the file's
 * WatchTasks key has no entries, the list is seeded from the parent's WatchTaskStrings. A missing
 * file is saved right after loading.
 */
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Watch
{
  /// <summary>
  /// UCSWatchTasks.iniを処理するクラス
  /// </summary>
  public class INIWatchTasks
  {
    /// <summary>
    /// UCSWatchSRV用の情報が含まれるUCSWatchTasks.ini
    /// </summary>
    public const string c_FileName = "UCSWatchTasks.ini";
    /// <summary>
    /// INIファイル
    /// </summary>
    private INIFile m_INIFile = null;

    #region WatchTasks

    /// <summary>
    /// 監視しているタスクのリスト
    /// </summary>
    private List<INIWatchTask> m_INIWatchTaskList = null;

    private const string c_WatchTasks = "WatchTasks";

    public INIWatchSRV Parent
    {
      get;
      private set;
    }


    public INIFile INIFile
    {
      get { return m_INIFile; }
    }

    public List<INIWatchTask> INIWatchTaskList
    {
      get { return m_INIWatchTaskList; }
      set { m_INIWatchTaskList = value; }
    }


    #endregion

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="inINIWatchSRV">親iniファイル</param>
    internal INIWatchTasks(INIWatchSRV inINIWatchSRV)
    {
      Parent = inINIWatchSRV;
      m_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false);

      doLoad();
      if (!m_INIFile.INIAttribute.Exists)
      {
        Save();
      }
    }

    /// <summary>
    /// ロード
    /// </summary>
    private void doLoad()
    {
      // Clear assigns a new empty list rather than emptying the old one. A list obtained earlier
      // from INIWatchTaskList therefore keeps its old items.
      Clear();
      string[] lWatchTaskStrings;
      // 新規の場合は、親iniファイルからコピーしてくる。
      if (m_INIFile[c_WatchTasks].Params.Length == 0)
      {
        lWatchTaskStrings = Parent.WatchTaskStrings;
      }
      else
      {
        lWatchTaskStrings = m_INIFile[c_WatchTasks].Params;        
      }
      foreach (string lWatchTaskString in lWatchTaskStrings)
      {
        // Each task receives this object, so it can reach its owner and through it the parent.
        m_INIWatchTaskList.Add(new INIWatchTask(this, lWatchTaskString));
      }
    }

    public void Clear()
    {
      m_INIWatchTaskList = new List<INIWatchTask>();
    }

    /// <summary>
    /// セーブ
    /// </summary>
    internal void Save()
    {
      // The key is rebuilt from scratch out of each task's CSVString, so the list order becomes
      // the order in the file.
      m_INIFile[c_WatchTasks].ParamList.Clear();
      foreach (INIWatchTask lINIWatchTask in m_INIWatchTaskList)
      {
        m_INIFile[c_WatchTasks].ParamList.Add(lINIWatchTask.CSVString);
      }

      m_INIFile.Save(UCSEnvironments.SystemCD);
    }
  }

}
