/*
 * Carries the summary of one HTTP response-time check: two endpoint strings, success and failure
 * counts, minimum, maximum and average response times in milliseconds, and a message. Values enter
 * through the full constructor or are parsed from a BSTRX list. SetItem writes them back to the
 * same eight positions after the base items. MessageCD_A chooses between two codes depending on
 * whether any request succeeded, and GetAlterStrings formats the numbers for mail templates.
 */
using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
  public class MNTHttp : MNTBase
  {
    /// <summary>
    /// Kept separate from m_ForUseEndpoint; each endpoint is stored, serialized and exposed as its
    /// own placeholder.
    /// </summary>
    private string m_ForDisplayEndpoint;
    private string m_ForUseEndpoint;
    private Int32 m_SuccessCount;
    private Int32 m_FailureCount;
    private Int64 m_MinimumResponseTimeMilliSeconds;
    private Int64 m_MaximumResponseTimeMilliSeconds;
    private Int64 m_AverageResponseTimeMilliSeconds;
    private string m_Message;


    #region アクセスプロパティ
    public string ForDisplayEndpoint
    {
      get
      {
        return this.m_ForDisplayEndpoint;
      }
    }
    public string ForUseEndpoint
    {
      get
      {
        return this.m_ForUseEndpoint;
      }
    }
    public Int32 SuccessCount
    {
      get
      {
        return this.m_SuccessCount;
      }
    }
    /// <summary>
    /// The public name differs from the field m_FailureCount and from the constructor argument
    /// inFailCount, but all three refer to the same value.
    /// </summary>
    public Int32 FailCount
    {
      get
      {
        return this.m_FailureCount;
      }
    }
    public Int64 MinimumResponseTimeMilliSeconds
    {
      get
      {
        return this.m_MinimumResponseTimeMilliSeconds;
      }
    }
    public Int64 MaximumResponseTimeMilliSeconds
    {
      get
      {
        return this.m_MaximumResponseTimeMilliSeconds;
      }
    }
    public Int64 AverageResponseTimeMilliSeconds
    {
      get
      {
        return this.m_AverageResponseTimeMilliSeconds;
      }
    }
    public Int64 TotalAverageResponseTimeMilliSeconds
    {
      get
      {
        // Rebuilds a sum from the average: an average of 120 ms over 5 successes gives 600, and
        // zero successes give 0. The Int32 count is widened to Int64 before the multiplication.
        return this.AverageResponseTimeMilliSeconds * this.SuccessCount;
      }
    }
    public string Message
    {
      get
      {
        return this.m_Message;
      }
    }
    #endregion

    #region コンストラクタ
    /// <summary>
    /// Http応答時間監視管理情報クラス（初期化用）
    /// </summary>
    /// <param name="inWatcherType">監視管理種別</param>
    /// <param name="inOwnerID">監視機能管理オーナーユニークID</param>
    /// <param name="inOwnerCD">監視機能管理オーナーコード</param>
    /// <param name="inNodeID">監視機能管理ノードユニークID</param>
    /// <param name="inForDisplayEndpoint">表示用Httpエンドポイント</param>
    /// <param name="inForUseEndpoint">実況用Httpエンドポイント</param>
    /// <param name="inSuccessCount">成功カウント</param>
    /// <param name="inFailCount">失敗カウント</param>
    /// <param name="inMinimumResponseTimeMilliSeconds">最少応答時間（ミリ秒）</param>
    /// <param name="inMaximumResponseTimeMilliSeconds">最大応答時間（ミリ秒）</param>
    /// <param name="inAverageResponseTimeMilliSeconds">平均応答時間（ミリ秒）</param>
    /// <param name="inMessage">メッセージ</param>
    public MNTHttp(
      WatcherTypeCode inWatcherType,
      string inOwnerID, string inOwnerCD, string inNodeID,
      string inForDisplayEndpoint, string inForUseEndpoint,
      Int32 inSuccessCount, Int32 inFailCount,
      Int64 inMinimumResponseTimeMilliSeconds, Int64 inMaximumResponseTimeMilliSeconds, Int64 inAverageResponseTimeMilliSeconds,
      string inMessage)
      : base(
        MonitorRecTypeCode.Http,
        inWatcherType,
        NewestVersionBaseItemCount + 8,
        inOwnerID,
        inOwnerCD,
        inNodeID,
        null
      )
    {
      // The base receives null as the occurred time and room for eight items past
      // NewestVersionBaseItemCount, matching the eight positions SetItem fills.
      this.m_ForDisplayEndpoint = inForDisplayEndpoint;
      this.m_ForUseEndpoint = inForUseEndpoint;
      this.m_SuccessCount = inSuccessCount;
      this.m_FailureCount = inFailCount;
      this.m_MinimumResponseTimeMilliSeconds = inMinimumResponseTimeMilliSeconds;
      this.m_MaximumResponseTimeMilliSeconds = inMaximumResponseTimeMilliSeconds;
      this.m_AverageResponseTimeMilliSeconds = inAverageResponseTimeMilliSeconds;
      this.m_Message = inMessage;
    }

    /// <summary>
    /// Http応答時間監視管理情報クラス（文字列変換による初期化用）
    /// </summary>
    /// <param name="inBSTRX">文字列変換</param>
    public MNTHttp(BSTRX inBSTRX)
      : base(inBSTRX)
    {
      // A fixed layout with no optional tail: +0 display endpoint, +1 use endpoint, +2 success, +3
      // failure, +4 minimum, +5 maximum, +6 average, +7 message. Non-numeric text in a count or
      // time makes Parse throw.
      this.m_ForDisplayEndpoint = this.BSTRX[this.BaseItemCount];
      this.m_ForUseEndpoint = this.BSTRX[this.BaseItemCount + 1];
      this.m_SuccessCount = Int32.Parse(this.BSTRX[this.BaseItemCount + 2]);
      this.m_FailureCount = Int32.Parse(this.BSTRX[this.BaseItemCount + 3]);
      this.m_MinimumResponseTimeMilliSeconds = Int64.Parse(this.BSTRX[this.BaseItemCount + 4]);
      this.m_MaximumResponseTimeMilliSeconds = Int64.Parse(this.BSTRX[this.BaseItemCount + 5]);
      this.m_AverageResponseTimeMilliSeconds = Int64.Parse(this.BSTRX[this.BaseItemCount + 6]);
      this.m_Message = this.BSTRX[this.BaseItemCount + 7];
    }

    /// <summary>
    /// メンバーの値を文字列変換メンバーに設定する
    /// </summary>
    public override void SetItem()
    {
      // Writes the exact inverse of the BSTRX constructor. Numbers use the default ToString, so
      // the constructor's Parse calls read them back.
      this.BSTRX[this.BaseItemCount] = this.m_ForDisplayEndpoint;
      this.BSTRX[this.BaseItemCount + 1] = this.m_ForUseEndpoint;
      this.BSTRX[this.BaseItemCount + 2] = this.m_SuccessCount.ToString();
      this.BSTRX[this.BaseItemCount + 3] = this.m_FailureCount.ToString();
      this.BSTRX[this.BaseItemCount + 4] = this.m_MinimumResponseTimeMilliSeconds.ToString();
      this.BSTRX[this.BaseItemCount + 5] = this.m_MaximumResponseTimeMilliSeconds.ToString();
      this.BSTRX[this.BaseItemCount + 6] = this.m_AverageResponseTimeMilliSeconds.ToString();
      this.BSTRX[this.BaseItemCount + 7] = this.m_Message;
    }
    #endregion

    /// <summary>
    /// メッセージ区分[A]を返す
    /// </summary>
    public override string MessageCD_A
    {
      get
      {
        // Zero successes select the first code, and any other count, including a negative one,
        // selects the second. For example, a success count of 0 with a failure count of 3 returns
        // "0010-020-A".
        if (SuccessCount == 0)
        {
          return "0010-020-A";
        }
        return "0010-021-A";
      }
    }
    /// <summary>
    /// メッセージ区分[B]を返す
    /// </summary>
    public override string MessageCD_B
    {
      get
      {
        // The B, C and D codes do not depend on the counts.
        return "0010-020-B";
      }
    }
    /// <summary>
    /// メッセージ区分[C]を返す
    /// </summary>
    public override string MessageCD_C
    {
      get
      {
        return "0010-020-C";
      }
    }
    /// <summary>
    /// メッセージ区分[D]を返す
    /// </summary>
    public override string MessageCD_D
    {
      get
      {
        return "0010-020-D";
      }
    }

    /// <summary>
    /// メール通知文置き換え文字列配列を返す
    /// </summary>
    /// <returns></returns>
    public override AlterString[] GetAlterStrings()
    {
      // Counts and times use the "#,##0" pattern, so 1234567 shows as 1,234,567 under a culture
      // that groups with commas. The total from TotalAverageResponseTimeMilliSeconds is not
      // offered as a placeholder.
      return new AlterString[]
      {
        new AlterString(@"%ForDisplayEndpoint%", this.ForDisplayEndpoint),
        new AlterString(@"%ForUseEndpoint%", this.ForUseEndpoint),
        new AlterString(@"%HttpMessage%", this.Message),
        new AlterString(@"%SuccessCount%", this.SuccessCount.ToString("#,##0")),
        new AlterString(@"%FailCount%", this.FailCount.ToString("#,##0")),
        new AlterString(@"%MinimumResponseTime%", this.MinimumResponseTimeMilliSeconds.ToString("#,##0")),
        new AlterString(@"%AverageResponseTime%", this.AverageResponseTimeMilliSeconds.ToString("#,##0")),
        new AlterString(@"%MaximumResponseTime%", this.MaximumResponseTimeMilliSeconds.ToString("#,##0")),
      };
    }

    /// <summary>
    /// メッセージクラスの内容に対して、数値・文字列のクレンジングを行う
    /// </summary>
    public override void CleanupData()
    {
      // Base cleanup runs first, then single-line cleanup of both endpoints and multi-line cleanup
      // of the message; the numeric fields are not touched here.
      base.CleanupData();

      this.m_ForDisplayEndpoint = ConvertMethod.CleanupString(this.m_ForDisplayEndpoint);
      this.m_ForUseEndpoint = ConvertMethod.CleanupString(this.m_ForUseEndpoint);
      this.m_Message = ConvertMethod.CleanupString_MultiLine(this.m_Message);
    }
  }
}
