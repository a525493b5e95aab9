/*
 * Tracks how busy one drive was over a watch period and merges later samples of the same watch
 * into one record. Busy percentages are kept as a time-weighted sum, percentage times
 * milliseconds, next to the total milliseconds watched. BusyPercent_Average divides the sum back
 * out. AppendMonitor adds another record's sum and duration, widens the minimum and maximum and
 * takes the appended record's OccurredTime, while WatchStartTime stays. The BSTRX constructor
 * reads a seven-item layout after BaseItemCount and rebuilds the weighted sum and defaults when
 * fewer items are present; SetItem writes the layout back.
 */
using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
  #region MNTDiskBusyクラス
  /// <summary>
  /// MNTDiskBusyクラス
  /// </summary>
  public class MNTDiskBusy : MNTBase_WithStatus
  {
    #region プロパティ/フィールド

    #region DriveName
    private string  m_DriveName;
    public string DriveName
    {
      get { return this.m_DriveName; }
    }
    #endregion

    #region BusyPercent_Total
    /// <summary>
    /// Holds busy percentage times watched milliseconds, not a percentage, so 40% over 1000 ms is
    /// stored as 40000.
    /// </summary>
    private double  m_BusyPercent_Total;
    public double BusyPercent_Total
    {
      get { return this.m_BusyPercent_Total; }
    }
    #endregion

    #region BusyPercent_Average
    /// <summary>
    /// Divides the weighted sum by the watched time. After 40% for 1000 ms and 60% for 3000 ms, the
    /// sum is 40000 + 180000 = 220000 over 4000 ms, giving 55.0. A watched time of zero returns 0
    /// instead of dividing.
    /// </summary>
    public float BusyPercent_Average
    {
      get
      {
        if (this.m_WatchMilliSeconds == 0.0)
        {
          return 0.0F;
        }
        return (float)(this.m_BusyPercent_Total / this.m_WatchMilliSeconds);
      }
    }
    #endregion

    #region BusyPercent_Min
    /// <summary>
    /// Lowest and highest single busy percentages seen across merged samples; unlike the total,
    /// they are not weighted.
    /// </summary>
    private float   m_BusyPercent_Min;
    public float BusyPercent_Min
    {
      get { return this.m_BusyPercent_Min; }
    }
    #endregion

    #region BusyPercent_Max
    private float   m_BusyPercent_Max;
    public float BusyPercent_Max
    {
      get { return this.m_BusyPercent_Max; }
    }
    #endregion 

    #region WatchMilliSeconds
    /// <summary>
    /// Total milliseconds covered by all merged samples. It is the divisor for the average and
    /// grows with each append.
    /// </summary>
    private double  m_WatchMilliSeconds;
    public double  WatchMilliSeconds
    {
      get { return this.m_WatchMilliSeconds; }
    }
    #endregion

    #region 継承項目
    /// <summary>
    /// MNTDiskBusyが監視開始された時間
    /// </summary>
    public override UTCDateTime WatchStartTime { get; protected set; }
    #endregion
    #endregion // プロパティ/フィールド

    #region AppendMonitor
    /// <summary>
    /// 同じ監視のMNTBaseに追記する。
    /// </summary>
    /// <param name="inMNTBase">追記するMNTBase</param>
    public override void AppendMonitor(MNTBase inMNTBase)
    {
      // The cast throws InvalidCastException unless the argument is an MNTDiskBusy. DriveName and
      // WatchStartTime of this record are kept.
      MNTDiskBusy objAppendMNTBase = (MNTDiskBusy)inMNTBase;
      this.OccurredTime           = objAppendMNTBase.OccurredTime;

      // Sum and duration are added together, so the result stays a time-weighted average and not
      // an average of averages.
      this.m_WatchMilliSeconds    += objAppendMNTBase.WatchMilliSeconds;
      this.m_BusyPercent_Total    += objAppendMNTBase.BusyPercent_Total;
      // Widens the range. Min only decreases and Max only increases, whatever order samples are
      // appended in.
      if (this.m_BusyPercent_Min  > objAppendMNTBase.BusyPercent_Min)
      {
        this.m_BusyPercent_Min    = objAppendMNTBase.BusyPercent_Min;
      }
      if (this.m_BusyPercent_Max  < objAppendMNTBase.BusyPercent_Max)
      {
        this.m_BusyPercent_Max    = objAppendMNTBase.BusyPercent_Max;
      }
    }
    #endregion

    #region コンストラクタ

    #region MNTDiskBusy(inWatcherType, inWatchStartTime, inDriveName, inBusyPercent, inOccurredTime)
    /// <summary>
    /// MNTDiskBusyクラスコンストラクタ
    /// </summary>
    /// <param name="inWatcherType">監視種別</param>
    /// <param name="inWatchStartTime">監視開始時間</param>
    /// <param name="inDriveName">ドライブ名</param>
    /// <param name="inBusyPercent">ドライブの平均使用率</param>
    /// <param name="inOccurredTime">確認時間</param>
    /// <returns></returns>
    public MNTDiskBusy(WatcherTypeCode inWatcherType, UTCDateTime inWatchStartTime, string inDriveName, float inBusyPercent, UTCDateTime inOccurredTime)
                                                                                    : base(MonitorRecTypeCode.DiskBusy, inWatcherType, NewestVersionBaseItemCount + 7,
                                                                                                                                                                                                  null, null, null, inOccurredTime)
    {
      // The duration runs from the watch start to this sample's time and is not clamped here. If
      // the two times are equal, the duration and weighted sum are 0 and the average reads as 0.
      TimeSpan  durTime           = inOccurredTime.DateTime - inWatchStartTime.DateTime;
      this.m_WatchMilliSeconds    = durTime.TotalMilliseconds;
      this.WatchStartTime         = inWatchStartTime;
      this.m_DriveName            = inDriveName;
      // Converts the single reading into the weighted form, so 40% over 1000 ms becomes 40000 and
      // averaging returns 40.
      this.m_BusyPercent_Total    = inBusyPercent * this.m_WatchMilliSeconds;
      this.m_BusyPercent_Min      = inBusyPercent;
      this.m_BusyPercent_Max      = inBusyPercent;
    }
    #endregion

    #region MNTDiskBusy(inBSTRX)
    /// <summary>
    /// MNTDiskBusyクラスコンストラクタ
    /// </summary>
    /// <param name="inBSTRX">BSTRX</param>
    public MNTDiskBusy(BSTRX inBSTRX) : base(inBSTRX)
    {
      // Items are read by position in the order SetItem writes them.
      this.WatchStartTime         = new UTCDateTime(inBSTRX[BaseItemCount]);
      this.m_DriveName            = inBSTRX[BaseItemCount + 1];
      this.m_BusyPercent_Total    = double.Parse(inBSTRX[BaseItemCount + 2]);
      // With fewer than BaseItemCount + 6 items, the item at +2 is a plain percentage. It becomes
      // min and max, the duration comes from the record's own times clamped to at least 1 ms, and
      // the value is then multiplied into a weighted sum. For 30 with a zero-length span, the
      // duration becomes 1 and the sum 30, so the average still reads 30, not 0.
      if (inBSTRX.Items.Length < BaseItemCount + 6)
      {
        this.m_BusyPercent_Min      = (float) this.m_BusyPercent_Total;
        this.m_BusyPercent_Max      = (float) this.m_BusyPercent_Total;
        TimeSpan  durTime           = this.OccurredTime.DateTime - this.WatchStartTime.DateTime;
        this.m_WatchMilliSeconds    = durTime.TotalMilliseconds;
        if (this.m_WatchMilliSeconds < 1.0)
        {
          this.m_WatchMilliSeconds = 1;
        }
        this.m_BusyPercent_Total    *= this.m_WatchMilliSeconds;
      }
      else
      {
        this.m_BusyPercent_Min      = float.Parse(inBSTRX[BaseItemCount + 3]);
        this.m_BusyPercent_Max      = float.Parse(inBSTRX[BaseItemCount + 4]);
        this.m_WatchMilliSeconds    = double.Parse(inBSTRX[BaseItemCount + 5]);
      }

      // A record without the seventh item gets status Unknown instead of failing.
      if (inBSTRX.Items.Length < BaseItemCount + 7)
      {
        this.WatcherStatus = WatcherStatusCode.Unknown;
      }
      else
      {
        this.WatcherStatus = (WatcherStatusCode)int.Parse(inBSTRX[BaseItemCount + 6]);
      }
    }
    #endregion

    #endregion  // コンストラクタ

    #region SetItem()
    /// <summary>
    /// MNTDiskBusyオブジェクトをシリアライズ可能なオブジェクトであるBSTRXオブジェクトにセットする
    /// </summary>
    /// <returns></returns>
    public override void SetItem()
    {
      this.BSTRX[BaseItemCount]     = this.WatchStartTime.SaveDateTimeWithMillisec;
      this.BSTRX[BaseItemCount + 1] = this.m_DriveName;
      // The sum, min, max and duration go through ToString here and Parse on reading, both with
      // the current culture, so the text round-trips when writer and reader share number
      // formatting.
      this.BSTRX[BaseItemCount + 2] = this.m_BusyPercent_Total.ToString();
      // Missing trailing items are appended in the order min, max, duration, matching the indexes
      // the constructor reads. Existing slots are overwritten.
      if (this.BSTRX.Items.Length < BaseItemCount + 6)
      {
        this.BSTRX.ItemList.Add(this.m_BusyPercent_Min.ToString());
        this.BSTRX.ItemList.Add(this.m_BusyPercent_Max.ToString());
        this.BSTRX.ItemList.Add(this.m_WatchMilliSeconds.ToString());
      }
      else
      {
        this.BSTRX[BaseItemCount + 3] = this.m_BusyPercent_Min.ToString();
        this.BSTRX[BaseItemCount + 4] = this.m_BusyPercent_Max.ToString();
        this.BSTRX[BaseItemCount + 5] = this.m_WatchMilliSeconds.ToString();
      }
      if (this.BSTRX.Items.Length < BaseItemCount + 7)
      {
        this.BSTRX.ItemList.Add(((int)this.WatcherStatus).ToString());
      }
      else
      {
        this.BSTRX[BaseItemCount + 6] = ((int)this.WatcherStatus).ToString();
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
        // All four codes are fixed strings. Unlike the database records, this record also supplies
        // C and D codes.
        return "0060-010-A";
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
        return "0060-010-B";
      }
    }
    #endregion

    #region MessageCD_C
    /// <summary>
    /// メール件名
    /// </summary>
    public override string MessageCD_C
    {
      get
      {
        return "0060-010-C";
      }
    }
    #endregion

    #region MessageCD_D
    /// <summary>
    /// メール本文
    /// </summary>
    public override string MessageCD_D
    {
      get
      {
        return "0060-010-D";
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
      AlterString[] retAs = new AlterString[2];

      retAs[0] = new AlterString("%DriveName%", this.m_DriveName);
      // "##0.0" keeps one decimal, so an average of 55 is shown as "55.0".
      retAs[1] = new AlterString("%DiskBusyPercent%", this.BusyPercent_Average.ToString("##0.0"));

      return retAs;
    }
    #endregion

    #region CleanupData()
    /// <summary>
    /// データをクリーンアップする
    /// </summary>
    public override void CleanupData()
    {
      base.CleanupData();

      // Only the drive name is cleaned after the base fields; numeric values are left unchanged.
      this.m_DriveName = ConvertMethod.CleanupString(this.m_DriveName);
    }
    #endregion
  }
  #endregion
}
