/*
 * Holds physical-memory readings for one observation window and converts them to and from BSTRX
 * items. Free memory is kept as a time-weighted total (bytes × minutes) beside a min and a max.
 * AppendMonitor merges successive windows by adding totals and minutes, and FreeSpaceBytes_Average
 * divides them back. The BSTRX constructor accepts four item layouts, and SetItem writes back in
 * the layout the record was read in, widening the two shortest ones to six specific items.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using System;

namespace lorrevia.com.UCS.Monitor {
  /// <summary>
  /// MNTPhysicalMemoryクラスは物理メモリ監視管理テーブルへ記録する情報を管理します。
  /// 物理メモリ監視管理テーブルはエンドポイント上の物理メモリの物理メモリの量及び使用量を
  /// 保存するため使用します。
  /// このクラスは、監視情報の共通項目を管理するMNTBaseの派生クラスとして定義されます。
  /// </summary>
  public class MNTPhysicalMemory : MNTBase_WithStatus {
    /// <summary>
    /// Largest capacity seen; AppendMonitor only ever raises it.
    /// </summary>
    private long m_CapacityBytes;
    /// <summary>
    /// Sum of free bytes × minutes over the window; e.g. 1,000 bytes free for 5 minutes adds 5,000.
    /// It is a double so that fractional minutes are kept.
    /// </summary>
    private double m_FreeSpaceBytes_Total;
    private long m_FreeSpaceBytes_Min;
    private long m_FreeSpaceBytes_Max;
    /// <summary>
    /// Length of the window in minutes and the divisor for every average.
    /// </summary>
    private double m_WatchMinutes;

    /// <summary>
    /// Filled only when a six-item record from that Windows engine version is read, and written
    /// back as read by SetItem.
    /// </summary>
    private double m_UsageSpaceBytes_Total; // Windows監視エンジンだけが使用する
    private long m_UsageSpaceBytes_Min; // Windows監視エンジンだけが使用する
    private long m_UsageSpaceBytes_Max; // Windows監視エンジンだけが使用する

    /// <summary>
    /// 物理メモリの量をByte単位で取得します。
    /// </summary>
    public long CapacityBytes {
      get {
        return m_CapacityBytes;
      }
    }

    /// <summary>
    /// 物理メモリの空き量をByte単位で責任ある観測実施期間の合計値を取得します。
    /// </summary>
    public double FreeSpaceBytes_Total {
      get {
        return m_FreeSpaceBytes_Total;
      }
    }

    /// <summary>
    /// 物理メモリの空き量をByte単位で責任ある観測実施期間の平均値を取得します。
    /// </summary>
    public long FreeSpaceBytes_Average {
      get {
        // With no observed minutes the division would be by zero, so zero is returned instead.
        if (m_WatchMinutes == 0) {
          return 0;
        } else {
          // Total over minutes, truncated to whole bytes; e.g. 7,000 over 6 minutes gives 1,166.
          return (long)(m_FreeSpaceBytes_Total / m_WatchMinutes);
        }
      }
    }

    /// <summary>
    /// 物理メモリの量に対する平均空き量の率を取得します。
    /// </summary>
    public float FreeSpacePercent_Average {
      get {
        // Average free bytes as a percentage of capacity; e.g. 2,000,000 of 8,000,000 gives 25.
        // The ×100 is done in long before the double division.
        return (float)((double)(FreeSpaceBytes_Average * 100) / CapacityBytes);
      }
    }

    /// <summary>
    /// 物理メモリ管理領域の空き量をByte単位で責任ある観測実施期間の最少値を取得します。
    /// </summary>
    public long FreeSpaceBytes_Min {
      get {
        return m_FreeSpaceBytes_Min;
      }
    }

    /// <summary>
    /// 物理メモリ管理領域の空き量をByte単位で責任ある観測実施期間の最大値を取得します。
    /// </summary>
    public long FreeSpaceBytes_Max {
      get {
        return m_FreeSpaceBytes_Max;
      }
    }

    /// <summary>
    /// 責任ある観測実施期間を取得します。
    /// </summary>
    public double WatchMinutes {
      get {
        return m_WatchMinutes;
      }
    }

    /// <summary>
    /// 観測開始日時を取得します。
    /// </summary>
    public override UTCDateTime WatchStartTime {
      get;
      protected set;
    }

    /// <summary>
    /// 現在の監視情報を指定された監視情報で「追加更新」します。
    /// </summary>
    /// <param name="inMNTBase">監視情報管理クラス参照</param>
    public override void AppendMonitor(MNTBase inMNTBase) {
      // 物理メモリはMNTPhysicalMemory型が入力される
      var mntCell = (MNTPhysicalMemory)inMNTBase;
      // 検出日時はコピー
      OccurredTime = mntCell.OccurredTime;

      // Minutes and totals are added so the merged average stays time-weighted. For example, 5
      // minutes at 1,000 free (total 5,000) plus 1 minute at 2,000 (total 2,000) gives 7,000 over
      // 6 minutes, an average of 1,166.
      m_WatchMinutes += mntCell.WatchMinutes;
      // 空き容量は加算
      m_FreeSpaceBytes_Total += mntCell.FreeSpaceBytes_Total;
      // Min and max keep the extremes across all merged windows.
      if (m_FreeSpaceBytes_Min > mntCell.FreeSpaceBytes_Min) {
        m_FreeSpaceBytes_Min = mntCell.FreeSpaceBytes_Min;
      }
      if (m_FreeSpaceBytes_Max < mntCell.FreeSpaceBytes_Max) {
        m_FreeSpaceBytes_Max = mntCell.FreeSpaceBytes_Max;
      }
      // 容量は上書き
      if (m_CapacityBytes < mntCell.CapacityBytes) {
        // Only a larger capacity is taken, so the field ends up holding the largest value across
        // merged windows.
        m_CapacityBytes = mntCell.CapacityBytes;
      }
    }

    /// <summary>
    /// 新規のMNTPhysicalMemoryクラスの新規インスタンスを監視開始時に使用するために初期化します。
    /// </summary>
    /// <param name="inWatcherType">監視機能種別</param>
    /// <param name="inWatchStartTime">観測開始日時</param>
    /// <param name="inCapacityBytes">物理メモリの量</param>
    /// <param name="inFreeSpaceBytes">物理メモリの空き量</param>
    /// <param name="inOccurredTime">検出日時</param>
    public MNTPhysicalMemory(WatcherTypeCode inWatcherType, UTCDateTime inWatchStartTime, long inCapacityBytes, long inFreeSpaceBytes, UTCDateTime inOccurredTime)
      : base(MonitorRecTypeCode.PhysicalMemory, inWatcherType, NewestVersionBaseItemCount + 7, null, null, null, inOccurredTime) {
      // The window runs from the watch start to the detection time; e.g. 10:00 to 10:05 gives 5
      // minutes.
      var buf = inOccurredTime.DateTime - inWatchStartTime.DateTime;
      m_WatchMinutes = buf.TotalMinutes;
      WatchStartTime = inWatchStartTime;
      // 必須情報の設定
      m_CapacityBytes = inCapacityBytes;
      // The single reading is spread over the whole window so it weighs as much as the minutes it
      // covers. A zero-length window gives a total of zero.
      m_FreeSpaceBytes_Total = inFreeSpaceBytes * m_WatchMinutes;
      m_FreeSpaceBytes_Min = inFreeSpaceBytes;
      m_FreeSpaceBytes_Max = inFreeSpaceBytes;
    }

    /// <summary>
    /// 新規のMNTPhysicalMemoryクラスの新規インスタンスを監視終了時に使用するために初期化します。
    /// </summary>
    /// <param name="inWatcherType">監視機能種別</param>
    /// <param name="inOwnerID">管理者ID</param>
    /// <param name="inOwnerCD">部署コード</param>
    /// <param name="inNodeID">ノードID</param>
    /// <param name="inCapacityBytes">物理メモリの量</param>
    /// <param name="inFreeSpaceBytes">物理メモリの空き量</param>
    /// <param name="inOccurredTime">検出日時</param>
    public MNTPhysicalMemory(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, long inCapacityBytes, long inFreeSpaceBytes, UTCDateTime inOccurredTime)
      : base(MonitorRecTypeCode.PhysicalMemory, inWatcherType, NewestVersionBaseItemCount + 7, inOwnerID, inOwnerCD, inNodeID, inOccurredTime) {
      // 責任ある観測時間は最新の調査日時よりも1分前とする
      m_WatchMinutes = 1d;
      // The window is fixed at one minute ending at the detection time, so the total equals the
      // single reading.
      WatchStartTime = new UTCDateTime(inOccurredTime.DateTime.AddMinutes(-1));
      // 必須情報の設定
      m_CapacityBytes = inCapacityBytes;
      m_FreeSpaceBytes_Total = inFreeSpaceBytes;
      m_FreeSpaceBytes_Min = inFreeSpaceBytes;
      m_FreeSpaceBytes_Max = inFreeSpaceBytes;
    }

    /// <summary>
    /// 既存のMNTPhysicalMemoryクラスの新規インスタンスを初期化します。
    /// </summary>
    /// <param name="inBSTRX">文字列変換クラスの変換文字列参照変換値</param>
    public MNTPhysicalMemory(BSTRX inBSTRX)
      : base(inBSTRX) {
      // Capacity is the first specific item in every layout; the item count then selects the
      // layout.
      m_CapacityBytes = long.Parse(inBSTRX[BaseItemCount]);
      // Newest layout: free total, min, max, minutes, start time and watcher status.
      if (inBSTRX.Items.Length == BaseItemCount + 7) {
        m_FreeSpaceBytes_Total = double.Parse(inBSTRX[BaseItemCount + 1]);
        m_FreeSpaceBytes_Min = long.Parse(inBSTRX[BaseItemCount + 2]);
        m_FreeSpaceBytes_Max = long.Parse(inBSTRX[BaseItemCount + 3]);
        m_WatchMinutes = double.Parse(inBSTRX[BaseItemCount + 4]);
        WatchStartTime = new UTCDateTime(inBSTRX[BaseItemCount + 5]);
        WatcherStatus = (WatcherStatusCode)int.Parse(inBSTRX[BaseItemCount + 6]);
      } else if (inBSTRX.Items.Length == BaseItemCount + 6) {
        // Windowsの01060100のエンジンだけ、使用量が入っている
        if (WatcherType == WatcherTypeCode.UCSWindowsWatcher && WatcherVersion == "01060100") {
          // This Windows engine version stored used memory rather than free memory in the same
          // slots. The usage figures are therefore read first and converted below.
          m_UsageSpaceBytes_Total = double.Parse(inBSTRX[BaseItemCount + 1]);
          m_UsageSpaceBytes_Min = long.Parse(inBSTRX[BaseItemCount + 2]);
          m_UsageSpaceBytes_Max = long.Parse(inBSTRX[BaseItemCount + 3]);
          m_WatchMinutes = double.Parse(inBSTRX[BaseItemCount + 4]);
          WatchStartTime = new UTCDateTime(inBSTRX[BaseItemCount + 5]);
          // 使用量の合計、最少値、最大値を空き量に変換して初期化する
          long usageBytes = (long)(m_UsageSpaceBytes_Total / m_WatchMinutes);
          // Average usage is subtracted from capacity and weighted back by minutes. For example,
          // capacity 8,000 and a usage total of 30,000 over 10 minutes give usage 3,000, free
          // 5,000 and a free total of 50,000.
          var freeBytes = m_CapacityBytes - usageBytes;
          m_FreeSpaceBytes_Total = freeBytes * m_WatchMinutes;
          // Min and max swap roles, because the most used memory is the least free. With capacity
          // 8,000, usage max 4,000 gives free min 4,000 and usage min 2,000 gives free max 6,000.
          m_FreeSpaceBytes_Min = m_CapacityBytes - m_UsageSpaceBytes_Max;
          m_FreeSpaceBytes_Max = m_CapacityBytes - m_UsageSpaceBytes_Min;
        } else {
          m_FreeSpaceBytes_Total = double.Parse(inBSTRX[BaseItemCount + 1]);
          m_FreeSpaceBytes_Min = long.Parse(inBSTRX[BaseItemCount + 2]);
          m_FreeSpaceBytes_Max = long.Parse(inBSTRX[BaseItemCount + 3]);
          m_WatchMinutes = double.Parse(inBSTRX[BaseItemCount + 4]);
          WatchStartTime = new UTCDateTime(inBSTRX[BaseItemCount + 5]);
        }
        // Six-item layouts carry no watcher status.
        WatcherStatus = WatcherStatusCode.Unknown;
      }  else if (inBSTRX.Items.Length == BaseItemCount + 5) {
        // The five-item layout has no start time, so it is derived by stepping back the window
        // length from the detection time.
        m_FreeSpaceBytes_Total = double.Parse(inBSTRX[BaseItemCount + 1]);
        m_FreeSpaceBytes_Min = long.Parse(inBSTRX[BaseItemCount + 2]);
        m_FreeSpaceBytes_Max = long.Parse(inBSTRX[BaseItemCount + 3]);
        m_WatchMinutes = double.Parse(inBSTRX[BaseItemCount + 4]);
        WatchStartTime = new UTCDateTime(OccurredTime.DateTime.AddMinutes(m_WatchMinutes * -1));
        // 観測状態は取得されていないため、Unknownとする
        WatcherStatus = WatcherStatusCode.Unknown;
      } else {
        // Any other item count is read as one free reading, treated as a one-minute window ending
        // at the detection time, with total, min and max all equal.
        m_FreeSpaceBytes_Total = double.Parse(inBSTRX[BaseItemCount + 1]);
        m_FreeSpaceBytes_Min = (long)m_FreeSpaceBytes_Total;
        m_FreeSpaceBytes_Max = (long)m_FreeSpaceBytes_Total;
        m_WatchMinutes = 1d;
        WatchStartTime = new UTCDateTime(OccurredTime.DateTime.AddMinutes(-1));
        // 観測状態は取得されていないため、Unknownとする
        WatcherStatus = WatcherStatusCode.Unknown;
      }
    }

    /// <summary>
    /// 監視情報の固有情報をBSTRXに変換して出力します。
    /// </summary>
    public override void SetItem() {
      // Writes in the same layout the record was read in, so older rows keep their shape except
      // where items are appended below.
      BSTRX[BaseItemCount] = m_CapacityBytes.ToString();
      if (BSTRX.Items.Length == BaseItemCount + 7) {
        BSTRX[BaseItemCount + 1] = m_FreeSpaceBytes_Total.ToString();
        BSTRX[BaseItemCount + 2] = m_FreeSpaceBytes_Min.ToString();
        BSTRX[BaseItemCount + 3] = m_FreeSpaceBytes_Max.ToString();
        BSTRX[BaseItemCount + 4] = m_WatchMinutes.ToString();
        BSTRX[BaseItemCount + 5] = WatchStartTime.SaveDateTimeWithMillisec;
        BSTRX[BaseItemCount + 6] = ((int)WatcherStatus).ToString();
      } else if (BSTRX.Items.Length == BaseItemCount + 6) {
        // Writes the usage fields back as they were read, keeping this engine version's own
        // layout.
        if (WatcherType == WatcherTypeCode.UCSWindowsWatcher && WatcherVersion == "01060100") {
          BSTRX[BaseItemCount + 1] = m_UsageSpaceBytes_Total.ToString();
          BSTRX[BaseItemCount + 2] = m_UsageSpaceBytes_Min.ToString();
          BSTRX[BaseItemCount + 3] = m_UsageSpaceBytes_Max.ToString();
          BSTRX[BaseItemCount + 4] = m_WatchMinutes.ToString();
          BSTRX[BaseItemCount + 5] = WatchStartTime.SaveDateTimeWithMillisec;
        } else {
          BSTRX[BaseItemCount + 1] = m_FreeSpaceBytes_Total.ToString();
          BSTRX[BaseItemCount + 2] = m_FreeSpaceBytes_Min.ToString();
          BSTRX[BaseItemCount + 3] = m_FreeSpaceBytes_Max.ToString();
          BSTRX[BaseItemCount + 4] = m_WatchMinutes.ToString();
          BSTRX[BaseItemCount + 5] = WatchStartTime.SaveDateTimeWithMillisec;
        }
      } else if (BSTRX.Items.Length == BaseItemCount + 5) {
        BSTRX[BaseItemCount + 1] = m_FreeSpaceBytes_Total.ToString();
        BSTRX[BaseItemCount + 2] = m_FreeSpaceBytes_Min.ToString();
        BSTRX[BaseItemCount + 3] = m_FreeSpaceBytes_Max.ToString();
        BSTRX[BaseItemCount + 4] = m_WatchMinutes.ToString();
        // Appends the derived start time, so a five-item record becomes six items.
        BSTRX.ItemList.Add(WatchStartTime.SaveDateTimeWithMillisec);
      } else {
        BSTRX[BaseItemCount + 1] = m_FreeSpaceBytes_Total.ToString();
        // Appends min, max, minutes and start time after the free total; a record with two
        // specific items becomes six.
        BSTRX.ItemList.Add(m_FreeSpaceBytes_Min.ToString());
        BSTRX.ItemList.Add(m_FreeSpaceBytes_Max.ToString());
        BSTRX.ItemList.Add(m_WatchMinutes.ToString());
        BSTRX.ItemList.Add(WatchStartTime.SaveDateTimeWithMillisec);
      }
    }

    /// <summary>
    /// メッセージコードA（項目数が不足している時、一番最初に使用する）を取得します
    /// </summary>
    public override string MessageCD_A => "0080-010-A";

    /// <summary>
    /// メッセージコードB（複数行ある時の1行目）を取得します。
    /// </summary>
    public override string MessageCD_B => "0080-010-B";

    /// <summary>
    /// メッセージコードC（通常時）を取得します。
    /// </summary>
    public override string MessageCD_C => "0080-010-C";

    /// <summary>
    /// メッセージコードD（最後の行、折り返し時は繋げて1行）を取得します。
    /// </summary>
    public override string MessageCD_D => "0080-010-D";

    /// <summary>
    /// 変換文字列の配列を生成します。
    /// 通信ログ編集用のサブルーチンから取得する。
    /// </summary>
    /// <returns>変換文字列の配列</returns>
    public override AlterString[] GetAlterStrings() {
      // Placeholder values for message text. "#,##0" adds group separators, e.g. 8589934592
      // becomes 8,589,934,592, and the Edit forms go through FileControl.EditFileSize. Free memory
      // uses the time-weighted average, not the latest reading.
      return new AlterString[] {
       new AlterString("%TotalMemorySize%", m_CapacityBytes.ToString("#,##0"))
       , new AlterString("%TotalMemorySizeEdit%", FileControl.EditFileSize(m_CapacityBytes))
       , new AlterString("%FreeMemorySize%", FreeSpaceBytes_Average.ToString("#,##0"))
       , new AlterString("%FreeMemorySizeEdit%", FileControl.EditFileSize(FreeSpaceBytes_Average))};
    }
  }
}
