using System.IO;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Watch
{
  /// <summary>
  /// ディスク容量のインスタンス管理用のクラス
  /// </summary>
  public class InstanceObject_DiskSpace : InstanceObject
  {
    /// <summary>
    /// DriveInfo
    /// </summary>
    private DriveInfo m_DriveInfo = null;

    /// <summary>
    /// StockMonitor
    /// </summary>
    private StockMonitorBase m_StockMonitor = null;

    /// <summary>
    /// DriveInfo
    /// </summary>
    public DriveInfo DriveInfo
    {
      get
      {
        // Built from InstanceName only when the constructor received null.
        if (m_DriveInfo == null)
        {
          m_DriveInfo = new DriveInfo(InstanceName);
        }
        return m_DriveInfo;
      }
    }

    /// <summary>
    /// StockMonitor
    /// </summary>
    public StockMonitorBase StockMonitor
    {
      get { return m_StockMonitor; }
      set { m_StockMonitor = value; }
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="inDriveName">ドライブ名</param>
    /// <param name="inDriveInfo">DriveInfoクラスのインスタンス</param>
    public InstanceObject_DiskSpace(string inDriveName, DriveInfo inDriveInfo)
      : base(inDriveName)
    {
      m_DriveInfo = inDriveInfo;
      // No stock monitor exists until one is assigned from outside.
      m_StockMonitor = null;
    }
  }
}
