/*
 * Tracks the capacity and free space of one drive and merges repeated samples of the same watch
 * into one record. Each sample adds to a running total, minimum and maximum for capacity and for
 * free space, plus a sample count. The averages used in messages are totals divided by that count
 * with integer division. Records are built from explicit values, from a DriveInfo, or from a BSTRX
 * with a ten-item layout after BaseItemCount that SetItem writes back, with defaults when trailing
 * items are absent. The value and DriveInfo paths pass the drive name through EditDriveName;
 * GetAlterStrings reports the name with any volume label and the averaged sizes.
 */
using System;
using System.IO;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
  #region MNTDiskSpaceクラス
  /// <summary>
  /// MNTDiskSpaceクラス
  /// </summary>
  public class MNTDiskSpace : MNTBase_WithStatus
  {
    #region プロパティ/フィールド

    #region DriveName
    /// <summary>
    /// Uppercased with any trailing backslash removed when built from values or a DriveInfo. It is
    /// kept exactly as stored when read from a BSTRX.
    /// </summary>
    private string  m_DriveName;
    public string DriveName
    {
      get { return this.m_DriveName; }
    }
    #endregion

    #region VolumeLabel
    private string  m_VolumeLabel;
    public string VolumeLabel
    {
      get { return this.m_VolumeLabel; }
    }
    #endregion 

    #region CapacityBytes_Total
    /// <summary>
    /// The sum of capacity over all merged samples, not a single reading. Divide it by m_WatchCount
    /// for the average.
    /// </summary>
    private long  m_CapacityBytes_Total;
    public long CapacityBytes_Total
    {
      get { return this.m_CapacityBytes_Total; }
    }
    #endregion

    #region CapacityBytes_Average
    public long CapacityBytes_Average
    {
      get
      {
        // Integer division truncates, so samples of 100 and 101 bytes give 201 / 2 = 100. A
        // WatchCount of 0 throws DivideByZeroException.
        return this.m_CapacityBytes_Total / this.m_WatchCount;
      }
    }
    #endregion

    #region CapacityBytes_Min
    private long  m_CapacityBytes_Min;
    public long CapacityBytes_Min
    {
      get { return this.m_CapacityBytes_Min; }
    }
    #endregion
    
    #region CapacityBytes_Max
    private long  m_CapacityBytes_Max;
    public long CapacityBytes_Max
    {
      get { return this.m_CapacityBytes_Max; }
    }
    #endregion

    #region FreeSpaceBytes_Total
    /// <summary>
    /// Summed like the capacity total; FreeSpaceBytes_Average divides it by the same sample count.
    /// </summary>
    private long  m_FreeSpaceBytes_Total;
    public long FreeSpaceBytes_Total
    {
      get { return this.m_FreeSpaceBytes_Total; }
    }
    #endregion

    #region FreeSpaceBytes_Average
    public long FreeSpaceBytes_Average
    {
      get { return this.m_FreeSpaceBytes_Total / this.m_WatchCount; }
    }
    #endregion

    #region FreeSpacePercent_Average
    public float FreeSpacePercent_Average
    {
      // Computed in double from the two averages, so 25 free of 100 capacity gives 25.0. The
      // multiplication by 100 happens in long before the conversion. A zero average capacity
      // yields NaN or infinity instead of throwing.
      get { return (float)(((double)(this.FreeSpaceBytes_Average * 100)) / ((double)(this.CapacityBytes_Average))); }
    }
    #endregion

    #region FreeSpaceBytes_Min
    private long  m_FreeSpaceBytes_Min;
    public long FreeSpaceBytes_Min {
      get { return this.m_FreeSpaceBytes_Min; }
    }
    #endregion
    
    #region FreeSpaceBytes_Max
    private long  m_FreeSpaceBytes_Max;
    public long FreeSpaceBytes_Max
    {
      get { return this.m_FreeSpaceBytes_Max; }
    }
    #endregion

    #region WatchCount
    /// <summary>
    /// The number of samples merged into this record. Every value and DriveInfo constructor starts
    /// it at 1, and AppendMonitor adds the other record's count.
    /// </summary>
    private int   m_WatchCount;
    public int WatchCount
    {
      get { return this.m_WatchCount; }
    }
    #endregion
    #endregion // プロパティ/フィールド

    #region AppendMonitor
    /// <summary>
    /// 同じ監視のMNTBaseに追記する。
    /// </summary>
    /// <param name="inMNTBase">追記するMNTBase</param>
    public override void AppendMonitor(MNTBase inMNTBase)
    {
      // The cast throws InvalidCastException unless the argument is an MNTDiskSpace.
      MNTDiskSpace objAppendMNTBase = (MNTDiskSpace)inMNTBase;
      // The record's time becomes the appended sample's time, while the drive name and volume
      // label stay as they were.
      this.OccurredTime             = objAppendMNTBase.OccurredTime;

      // Totals and count grow together, so each average stays total over count. Appending one
      // sample of 101 to a record holding 100 gives 201 over 2.
      this.m_WatchCount             += objAppendMNTBase.WatchCount;
      this.m_CapacityBytes_Total    += objAppendMNTBase.CapacityBytes_Total;
      // Widens the ranges. Each minimum only decreases and each maximum only increases, whatever
      // order samples arrive in.
      if (this.m_CapacityBytes_Min  > objAppendMNTBase.CapacityBytes_Min)
      {
        this.m_CapacityBytes_Min    = objAppendMNTBase.CapacityBytes_Min;
      }
      if (this.m_CapacityBytes_Max  < objAppendMNTBase.CapacityBytes_Max)
      {
        this.m_CapacityBytes_Max    = objAppendMNTBase.CapacityBytes_Max;
      }
      // Reads the other instance's private field directly, which C# allows inside the same class.
      // It holds the value FreeSpaceBytes_Total returns.
      this.m_FreeSpaceBytes_Total   += objAppendMNTBase.m_FreeSpaceBytes_Total;
      if (this.m_FreeSpaceBytes_Min > objAppendMNTBase.FreeSpaceBytes_Min)
      {
        this.m_FreeSpaceBytes_Min   = objAppendMNTBase.FreeSpaceBytes_Min;
      }
      if (this.m_FreeSpaceBytes_Max < objAppendMNTBase.FreeSpaceBytes_Max)
      {
        this.m_FreeSpaceBytes_Max   = objAppendMNTBase.FreeSpaceBytes_Max;
      }
    }
    #endregion

    #region コンストラクタ

    #region MNTDiskSpace(inWatcherType, inDriveName, inVolumeLabel, inCapacityBytes, inFreeSpaceBytes, inOccurredTime)
    /// <summary>
    /// MNTDiskSpaceクラスコンストラクタ
    /// </summary>
    /// <param name="inWatcherType">監視種別</param>
    /// <param name="inDriveName">ドライブ名</param>
    /// <param name="inVolumeLabel">ボリュームラベル</param>
    /// <param name="inCapacityBytes">総バイト数</param>
    /// <param name="inFreeSpaceBytes">空バイト数</param>
    /// <param name="inOccurredTime">確認時間</param>
    /// <returns></returns>
    public MNTDiskSpace(WatcherTypeCode inWatcherType, string inDriveName, string inVolumeLabel, long inCapacityBytes, long inFreeSpaceBytes, UTCDateTime inOccurredTime)
                                                                                : this(inWatcherType, null, null, null, inDriveName, inVolumeLabel, inCapacityBytes, inFreeSpaceBytes, inOccurredTime)
    { }
    #endregion

    #region MNTDiskSpace(inWatcherType, inOwnerID, inOwnerCD, inNodeID, inDriveName, inVolumeLabel, inCapacityBytes, inFreeSpaceBytes, inOccurredTime)
    /// <summary>
    /// MNTDiskSpaceクラスコンストラクタ
    /// </summary>
    /// <param name="inWatcherType">監視種別</param>
    /// <param name="inOwnerID">オーナーID</param>
    /// <param name="inOwnerCD">オーナーコード</param>
    /// <param name="inNodeID">部署コード</param>
    /// <param name="inDriveName">ドライブ名</param>
    /// <param name="inVolumeLabel">ボリュームラベル</param>
    /// <param name="inCapacityBytes">総バイト数</param>
    /// <param name="inFreeSpaceBytes">空バイト数</param>
    /// <param name="inOccurredTime">確認時間</param>
    /// <returns></returns>
    public MNTDiskSpace(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inDriveName, string inVolumeLabel, long inCapacityBytes, long inFreeSpaceBytes, UTCDateTime inOccurredTime)
                                                              : base(MonitorRecTypeCode.DiskSpace, inWatcherType, NewestVersionBaseItemCount + 10, inOwnerID, inOwnerCD, inNodeID,
                                                                                                                                                                                                              inOccurredTime)
    {
      // EditDriveName throws NullReferenceException on a null inDriveName. The volume label is
      // stored as given, and GetAlterStrings later reads its Length, so it must be non-null by
      // then.
      this.m_DriveName                = EditDriveName(inDriveName);
      this.m_VolumeLabel              = inVolumeLabel;
      // A single sample seeds total, minimum and maximum with the same value and a count of 1, so
      // the averages equal the reading until more samples are appended.
      this.m_CapacityBytes_Total      = inCapacityBytes;
      this.m_CapacityBytes_Min        = inCapacityBytes;
      this.m_CapacityBytes_Max        = inCapacityBytes;
      this.m_FreeSpaceBytes_Total     = inFreeSpaceBytes;
      this.m_FreeSpaceBytes_Min       = inFreeSpaceBytes;
      this.m_FreeSpaceBytes_Max       = inFreeSpaceBytes;
      this.m_WatchCount               = 1;
    }
    #endregion

    #region MNTDiskSpace(inWatcherType, inDriveInfo)
    /// <summary>
    /// MNTDiskSpaceクラスコンストラクタ
    /// </summary>
    /// <param name="inWatcherType">監視種別</param>
    /// <param name="inDriveInfo">DriveInfoオブジェクト</param>
    /// <returns></returns>
    public MNTDiskSpace(WatcherTypeCode inWatcherType, DriveInfo inDriveInfo) : this(inWatcherType, null, null, null, inDriveInfo)
    { }
    #endregion

    #region MNTDiskSpace(inWatcherType, inOwnerID, inOwnerCD, inNodeID, inDriveInfo)
    /// <summary>
    /// MNTDiskSpaceクラスコンストラクタ
    /// </summary>
    /// <param name="inWatcherType">監視種別</param>
    /// <param name="inOwnerID">オーナーID</param>
    /// <param name="inOwnerCD">オーナーコード</param>
    /// <param name="inNodeID">部署コード</param>
    /// <param name="inDriveInfo">DriveInfoオブジェクト</param>
    /// <returns></returns>
    public MNTDiskSpace(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, DriveInfo inDriveInfo)
                                                                : base(MonitorRecTypeCode.DiskSpace, inWatcherType, NewestVersionBaseItemCount + 10, inOwnerID, inOwnerCD, inNodeID,
                                                                                                                                                                                                                null)
    {
      // Reading these DriveInfo properties for a drive that is not ready throws IOException.
      // TotalFreeSpace counts all free space on the volume, regardless of per-user quota.
      this.m_DriveName                = EditDriveName(inDriveInfo.Name);
      this.m_VolumeLabel              = inDriveInfo.VolumeLabel;
      this.m_CapacityBytes_Total      = inDriveInfo.TotalSize;
      this.m_CapacityBytes_Min        = inDriveInfo.TotalSize;
      this.m_CapacityBytes_Max        = inDriveInfo.TotalSize;
      this.m_FreeSpaceBytes_Total     = inDriveInfo.TotalFreeSpace;
      this.m_FreeSpaceBytes_Min       = inDriveInfo.TotalFreeSpace;
      this.m_FreeSpaceBytes_Max       = inDriveInfo.TotalFreeSpace;
      this.m_WatchCount               = 1;
    }
    #endregion

    #region EditDriveName(inDriveName)
    /// <summary>
    /// ドライブ名を編集する
    /// </summary>
    /// <param name="inDriveName">ドライブ名</param>
    /// <returns>編集後のドライブ名</returns>
    public static string EditDriveName(string inDriveName)
    {
      // 末尾の\を取り除いて大文字にする
      if (inDriveName.EndsWith("\\"))
      {
        // Removes only one trailing backslash and uppercases, so "c:\" becomes "C:". A name
        // without the backslash is only uppercased, and a null name throws.
        return inDriveName.Substring(0, inDriveName.Length - 1).ToUpper();
      }

      return inDriveName.ToUpper();
    }
    #endregion

    #region MNTDiskSpace(inBSTRX)
    /// <summary>
    /// MNTDiskSpaceクラスコンストラクタ
    /// </summary>
    /// <param name="inBSTRX">BSTRX</param>
    public MNTDiskSpace(BSTRX inBSTRX) : base(inBSTRX)
    {
      // Items are read by position in the order SetItem writes them.
      this.m_DriveName                = this.BSTRX[BaseItemCount];
      this.m_VolumeLabel              = this.BSTRX[BaseItemCount + 1];
      this.m_CapacityBytes_Total      = long.Parse(this.BSTRX[BaseItemCount + 2]);
      this.m_FreeSpaceBytes_Total     = long.Parse(this.BSTRX[BaseItemCount + 3]);

      // A record shorter than BaseItemCount + 9 items holds the values of one sample only, so
      // minimum and maximum copy the totals and the count is 1.
      if (inBSTRX.Items.Length < BaseItemCount + 9)
      {
        this.m_CapacityBytes_Min        = this.m_CapacityBytes_Total;
        this.m_CapacityBytes_Max        = this.m_CapacityBytes_Total;
        this.m_FreeSpaceBytes_Min       = this.m_FreeSpaceBytes_Total;
        this.m_FreeSpaceBytes_Max       = this.m_FreeSpaceBytes_Total;
        this.m_WatchCount               = 1;
      }
      else
      {
        this.m_CapacityBytes_Min        = long.Parse(this.BSTRX[BaseItemCount + 4]);
        this.m_CapacityBytes_Max        = long.Parse(this.BSTRX[BaseItemCount + 5]);
        this.m_FreeSpaceBytes_Min       = long.Parse(this.BSTRX[BaseItemCount + 6]);
        this.m_FreeSpaceBytes_Max       = long.Parse(this.BSTRX[BaseItemCount + 7]);
        this.m_WatchCount               = int.Parse(this.BSTRX[BaseItemCount + 8]);
      }

      // A record without the tenth item gets status Unknown instead of failing.
      if (inBSTRX.Items.Length < BaseItemCount + 10)
      {
        this.WatcherStatus = WatcherStatusCode.Unknown;
      }
      else
      {
        this.WatcherStatus = (WatcherStatusCode)int.Parse(inBSTRX[BaseItemCount + 9]);
      }
    }
    #endregion

    #endregion  // コンストラクタ

    #region SetItem()
    /// <summary>
    /// MNTDiskSpaceオブジェクトをシリアライズ可能なオブジェクトであるBSTRXオブジェクトにセットする
    /// </summary>
    /// <returns></returns>
    public override void SetItem()
    {
      // Writes the first four items at the indexes the BSTRX constructor reads them from.
      this.BSTRX[BaseItemCount]     = this.m_DriveName;
      this.BSTRX[BaseItemCount + 1] = this.m_VolumeLabel;
      this.BSTRX[BaseItemCount + 2] = this.m_CapacityBytes_Total.ToString();
      this.BSTRX[BaseItemCount + 3] = this.m_FreeSpaceBytes_Total.ToString();
      // Missing items are appended in the order capacity min, capacity max, free min, free max,
      // count, which matches the reading indexes. Existing slots are overwritten.
      if (this.BSTRX.Items.Length < BaseItemCount + 9)
      {
        this.BSTRX.ItemList.Add(this.m_CapacityBytes_Min.ToString());
        this.BSTRX.ItemList.Add(this.m_CapacityBytes_Max.ToString());
        this.BSTRX.ItemList.Add(this.m_FreeSpaceBytes_Min.ToString());
        this.BSTRX.ItemList.Add(this.m_FreeSpaceBytes_Max.ToString());
        this.BSTRX.ItemList.Add(this.m_WatchCount.ToString());
      }
      else
      {
        this.BSTRX[BaseItemCount + 4] = this.m_CapacityBytes_Min.ToString();
        this.BSTRX[BaseItemCount + 5] = this.m_CapacityBytes_Max.ToString();
        this.BSTRX[BaseItemCount + 6] = this.m_FreeSpaceBytes_Min.ToString();
        this.BSTRX[BaseItemCount + 7] = this.m_FreeSpaceBytes_Max.ToString();
        this.BSTRX[BaseItemCount + 8] = this.m_WatchCount.ToString();
      }
      if (this.BSTRX.Items.Length < BaseItemCount + 10)
      {
        this.BSTRX.ItemList.Add(((int)this.WatcherStatus).ToString());
      }
      else
      {
        this.BSTRX[BaseItemCount + 9] = ((int)this.WatcherStatus).ToString();
      }

      return;
    }
    #endregion

    #region MessageCD_A
    /// <summary>
    /// 詳細時に表示するメッセージID
    /// </summary>
    public override string MessageCD_A
    {
      get
      {
        // A fixed code shared by every instance. MessageCD_B supplies its companion, and C and D
        // throw for this record type.
        return "0050-010-A";
      }
    }
    #endregion

    #region MessageCD_B
    /// <summary>
    /// リンク名
    /// </summary>
    public override string MessageCD_B
    {
      get
      {
        return "0050-010-B";
      }
    }
    #endregion

    #region MessageCD_C
    /// <summary>
    /// No message text of kind C exists for this record
    /// </summary>
    public override string MessageCD_C
    {
      get
      {
        throw new NotSupportedException();
      }
    }
    #endregion

    #region MessageCD_D
    /// <summary>
    /// No message text of kind D exists for this record
    /// </summary>
    public override string MessageCD_D
    {
      get
      {
        throw new NotSupportedException();
      }
    }
    #endregion

    #region GetAlterStrings()
    /// <summary>
    /// 変換文字の配列を取得
    /// </summary>
    /// <returns></returns>
    public override AlterString[] GetAlterStrings()
    {
      AlterString[] retAs = new AlterString[5];

      // An empty label leaves the bare drive name. Otherwise the label is appended in parentheses,
      // so C: with label Data gives "C:(Data)". A null label throws here.
      if (this.VolumeLabel.Length == 0)
      {
        retAs[0] = new AlterString("%DriveName%", this.DriveName);
      }
      else
      {
        retAs[0] = new AlterString("%DriveName%", this.DriveName + "(" + this.VolumeLabel + ")");
      }
      // The sizes shown are averages over WatchCount samples, each given as a grouped number and
      // as text from FileControl.EditFileSize.
      retAs[1] = new AlterString("%TotalDiskSize%", this.CapacityBytes_Average.ToString("#,##0"));
      retAs[2] = new AlterString("%TotalDiskSizeEdit%", FileControl.EditFileSize(this.CapacityBytes_Average));
      retAs[3] = new AlterString("%FreeDiskSize%", this.FreeSpaceBytes_Average.ToString("#,##0"));
      retAs[4] = new AlterString("%FreeDiskSizeEdit%", FileControl.EditFileSize(this.FreeSpaceBytes_Average));

      return retAs;
    }
    #endregion

    #region CleanupData()
    /// <summary>
    /// データをクリーンアップする
    /// </summary>
    public override void CleanupData()
    {
      // Base fields are cleaned first, then the drive name and volume label.
      base.CleanupData();

      this.m_DriveName    = ConvertMethod.CleanupString(this.m_DriveName);
      // The numeric totals, extremes and count are not touched.
      this.m_VolumeLabel  = ConvertMethod.CleanupString(this.m_VolumeLabel);
    }
    #endregion
  }
  #endregion
}
