/*
 * Records one network interface sample: the interface name, bandwidth in bps, received and sent
 * byte rates, and the time measurement started. WatchStartTime and the base occurred time give the
 * elapsed minutes that scale the two rates into totals. The BSTRX constructor and SetItem move the
 * fields through five positions after the base items. The message-code and alter-string members
 * throw, so this record cannot supply mail text.
 */
using System;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Monitor
{
  public class MNTNetwork : MNTBase
  {
    private string m_NICName;
    private Int64 m_BandWidthBps;
    private float m_ReceivedBytesPerSec;
    private float m_SentBytesPerSec;


    #region WatchMinutes計算のオーバーライド
    /// <summary>
    /// 監視状態情報クラスに汎用的にアクセスするために必要な監視計測開始時間
    /// </summary>
    /// <remarks>MNTNetworkは必ずWatchStartTimeを持つ</remarks>
    public override UTCDateTime WatchStartTime
    {
      // Overrides the base property with an auto-property that both constructors set.
      get;
      protected set;
    }
    /// <summary>
    /// 監視経過時間（分）
    /// </summary>
    public Double WatchMinutes
    {
      get
      {
        // Fractional minutes from measurement start to the occurred time: a start at 10:00:00 and
        // an occurrence at 10:05:30 give 5.5. The result is negative if the start is later than
        // the occurrence.
        return (this.OccurredTime.DateTime - this.WatchStartTime.DateTime).TotalMinutes;
      }
    }
    #endregion
    #region アクセスプロパティ
    public string NICName
    {
      get
      {
        return this.m_NICName;
      }
    }
    public Int64 BandWidthBps
    {
      get
      {
        return this.m_BandWidthBps;
      }
    }
    public float ReceivedBytesPerSec
    {
      get
      {
        return this.m_ReceivedBytesPerSec;
      }
    }
    public Double TotalReceivedBytesPerSec
    {
      get
      {
        // The rate times the elapsed minutes: 200 per second over 5.5 minutes gives 1100. The
        // float is widened to Double before multiplying.
        return this.ReceivedBytesPerSec * this.WatchMinutes;
      }
    }
    public float SentBytesPerSec
    {
      get
      {
        return this.m_SentBytesPerSec;
      }
    }
    public Double TotalSentBytesPerSec
    {
      get
      {
        return this.SentBytesPerSec * this.WatchMinutes;
      }
    }
    #endregion

    #region コンストラクタ
    /// <summary>
    /// ネットワーク・インターフェース監視管理情報クラス（初期化用）
    /// </summary>
    /// <param name="inWatcherType">監視管理種別</param>
    /// <param name="inWatchStartTime">監視計測開始時間</param>
    /// <param name="inNICName">ネットワークイベントの対象ネットワーク・インターフェース名称</param>
    /// <param name="inBandWidthBps">ネットワーク・インターフェース帯域（bps）</param>
    /// <param name="inReceivedBytesPerSec">受信ＩＰバイト数/秒</param>
    /// <param name="inSentBytesPerSec">送信ＩＰバイト数/秒</param>
    /// <param name="inOccurredTime">発生時間</param>
    public MNTNetwork(WatcherTypeCode inWatcherType, UTCDateTime inWatchStartTime, string inNICName, Int64 inBandWidthBps, float inReceivedBytesPerSec, float inSentBytesPerSec, UTCDateTime inOccurredTime)
      : base
      (
        MonitorRecTypeCode.Network,
        inWatcherType,
        NewestVersionBaseItemCount + 5,
        null,
        null,
        null,
        inOccurredTime
      )
    {
      // The base receives room for five items past NewestVersionBaseItemCount and null for owner,
      // owner code and node.
      this.WatchStartTime = inWatchStartTime;
      this.m_NICName = inNICName;
      this.m_BandWidthBps = inBandWidthBps;
      this.m_ReceivedBytesPerSec = inReceivedBytesPerSec;
      this.m_SentBytesPerSec = inSentBytesPerSec;
    }

    /// <summary>
    /// ネットワーク・インターフェース監視管理情報クラス（文字列変換による初期化用）
    /// </summary>
    /// <param name="inBSTRX">文字列変換</param>
    public MNTNetwork(BSTRX inBSTRX)
      : base(inBSTRX)
    {
      // Layout after the base items: +0 start time, +1 interface name, +2 bandwidth, +3 received
      // rate, +4 sent rate. float.Parse and float.ToString use the current culture, so a list
      // written with one decimal separator may not parse under another.
      this.WatchStartTime = new UTCDateTime(inBSTRX[this.BaseItemCount]);
      this.m_NICName = inBSTRX[this.BaseItemCount + 1];
      this.m_BandWidthBps = Int64.Parse(inBSTRX[this.BaseItemCount + 2]);
      this.m_ReceivedBytesPerSec = float.Parse(inBSTRX[this.BaseItemCount + 3]);
      this.m_SentBytesPerSec = float.Parse(inBSTRX[this.BaseItemCount + 4]);
    }

    /// <summary>
    /// メンバーの値を文字列変換メンバーに設定する
    /// </summary>
    public override void SetItem()
    {
      // The start time is written as SaveDateTimeWithMillisec text, which the BSTRX constructor
      // passes back to the UTCDateTime string constructor.
      this.BSTRX[this.BaseItemCount] = this.WatchStartTime.SaveDateTimeWithMillisec;
      this.BSTRX[this.BaseItemCount + 1] = this.m_NICName;
      this.BSTRX[this.BaseItemCount + 2] = this.m_BandWidthBps.ToString();
      this.BSTRX[this.BaseItemCount + 3] = this.m_ReceivedBytesPerSec.ToString();
      this.BSTRX[this.BaseItemCount + 4] = this.m_SentBytesPerSec.ToString();
    }
    #endregion

    /// <summary>
    /// メッセージ区分[A]を返す
    /// </summary>
    public override string MessageCD_A
    {
      get
      {
        throw new NotImplementedException();
      }
    }
    /// <summary>
    /// メッセージ区分[B]を返す
    /// </summary>
    public override string MessageCD_B
    {
      get
      {
        throw new NotImplementedException();
      }
    }
    /// <summary>
    /// メッセージ区分[C]を返す
    /// </summary>
    public override string MessageCD_C
    {
      get
      {
        throw new NotImplementedException();
      }
    }
    /// <summary>
    /// メッセージ区分[D]を返す
    /// </summary>
    public override string MessageCD_D
    {
      get
      {
        throw new NotImplementedException();
      }
    }
    /// <summary>
    /// メール通知文置き換え文字列配列を返す
    /// </summary>
    /// <returns></returns>
    public override Common.AlterString[] GetAlterStrings()
    {
      // Throws on every call, as do the four message codes above, so no code that builds mail text
      // from a record can be given an MNTNetwork.
      throw new NotImplementedException();
    }


    /// <summary>
    /// メッセージクラスの内容に対して、数値・文字列のクレンジングを行う
    /// </summary>
    public override void CleanupData()
    {
      base.CleanupData();

      // Base cleanup runs first; only the interface name is cleaned here, and the numbers and
      // times are not touched.
      this.m_NICName = ConvertMethod.CleanupString(this.m_NICName);
    }
  }
}
