/*
 * Carries one ping result between the record's fields and its BSTRX items. A result holds display
 * and use endpoint text, success and failure counts, min, max and average response times, and a
 * result message. Both constructors and SetItem use the same eight slots after BaseItemCount in
 * the same order. GetAlterStrings exposes the values as message placeholders.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor {
  /// <summary>
  /// MNTPingクラスは疎通監視管理テーブルへ記録する情報を管理します。
  /// 疎通監視管理テーブルはエンドポイント上からの通信エンドポイントへの疎通監視結果を
  /// 保存するため使用します。
  /// このクラスは、共通情報部分を管理するMNTBaseの派生クラスとして定義されます。
  /// このクラスで定義する項目の値は、SetItemメソッド内でBSTRXの要素に反映されます。
  /// </summary>
  public class MNTPing : MNTBase {
    /// <summary>
    /// Endpoint text shown to users; ForUseEndpoint holds the one used for the check. Both are
    /// stored as given.
    /// </summary>
    private string m_ForDisplayEndpoint;
    private string m_ForUseEndpoint;
    /// <summary>
    /// Success and failure counts; a success count of zero also selects the no-response message
    /// code A.
    /// </summary>
    private int m_SuccessCount;
    private int m_FailureCount;
    /// <summary>
    /// Response times in milliseconds over successful replies.
    /// </summary>
    private long m_MinimumResponseTimeMilliSeconds;
    private long m_MaximumResponseTimeMilliSeconds;
    private long m_AverageResponseTimeMilliSeconds;
    /// <summary>
    /// Result text, which may span several lines; this is why CleanupData uses the multi-line
    /// variant for it.
    /// </summary>
    private string m_Message;

    /// <summary>
    /// 表示用疎通監視対象端末のIPアドレスを取得します。
    /// </summary>
    public string ForDisplayEndpoint {
      get { return m_ForDisplayEndpoint; }
    }

    /// <summary>
    /// 使用用疎通監視対象端末のIPアドレスを取得します。
    /// </summary>
    public string ForUseEndpoint {
      get { return m_ForUseEndpoint; }
    }

    /// <summary>
    /// pingの成功回数を取得します。
    /// </summary>
    public int SuccessCount {
      get { return m_SuccessCount; }
    }

    /// <summary>
    /// pingの失敗回数を取得します。
    /// </summary>
    public int FailCount {
      get { return m_FailureCount; }
    }

    /// <summary>
    /// pingの最短成功応答時間を取得します。
    /// </summary>
    public long MinimumResponseTimeMilliSeconds {
      get { return m_MinimumResponseTimeMilliSeconds; }
    }

    /// <summary>
    /// pingの最長成功応答時間を取得します。
    /// </summary>
    public long MaximumResponseTimeMilliSeconds {
      get { return m_MaximumResponseTimeMilliSeconds; }
    }

    /// <summary>
    /// pingの平均成功応答時間を取得します。
    /// </summary>
    public long AverageResponseTimeMilliSeconds {
      get { return m_AverageResponseTimeMilliSeconds; }
    }

    /// <summary>
    /// Average応答時間 * 成功回数 で合計時間を取得する。
    /// </summary>
    public long TotalAverageResponseTimeMilliSeconds {
      get {
        // Rebuilds a sum from the average so results can be added together; e.g. 12 ms × 5
        // successes gives 60, and zero successes give zero.
        return AverageResponseTimeMilliSeconds * SuccessCount;
      }
    }

    /// <summary>
    /// pingの結果メッセージを取得します。
    /// </summary>
    public string Message {
      get { return m_Message; }
    }

    /// <summary>
    /// 新規のMNTPingクラスの新規インスタンスを初期化します。
    /// </summary>
    /// <param name="inWatcherType">監視機能種別</param>
    /// <param name="inOwnerID">管理者ID</param>
    /// <param name="inOwnerCD">部署コード</param>
    /// <param name="inNodeID">ノードID</param>
    /// <param name="inForDisplayEndpoint">表示用疎通監視対象端末のIPアドレス</param>
    /// <param name="inForUseEndpoint">使用用疎通監視対象端末のIPアドレス</param>
    /// <param name="inSuccessCount">成功回数</param>
    /// <param name="inFailCount">失敗回数</param>
    /// <param name="inMinimumResponseTimeMilliSeconds">最短成功応答時間</param>
    /// <param name="inMaximumResponseTimeMilliSeconds">最長成功応答時間</param>
    /// <param name="inAverageResponseTimeMilliSeconds">平均成功応答時間</param>
    /// <param name="inMessage">結果メッセージ</param>
    public MNTPing(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inForDisplayEndpoint, string inForUseEndpoint, int inSuccessCount, int inFailCount, long inMinimumResponseTimeMilliSeconds, long inMaximumResponseTimeMilliSeconds, long inAverageResponseTimeMilliSeconds, string inMessage)
      : base(MonitorRecTypeCode.Ping, inWatcherType, NewestVersionBaseItemCount + 8, inOwnerID, inOwnerCD, inNodeID, null) {
      // Values are stored as given; the record is sized to eight specific items after the newest
      // base item count.
      m_ForDisplayEndpoint = inForDisplayEndpoint;
      m_ForUseEndpoint = inForUseEndpoint;
      m_SuccessCount = inSuccessCount;
      m_FailureCount = inFailCount;
      m_MinimumResponseTimeMilliSeconds = inMinimumResponseTimeMilliSeconds;
      m_MaximumResponseTimeMilliSeconds = inMaximumResponseTimeMilliSeconds;
      m_AverageResponseTimeMilliSeconds = inAverageResponseTimeMilliSeconds;
      m_Message = inMessage;
    }

    /// <summary>
    /// 既存のMNTPingクラスの新規インスタンスを初期化します。
    /// </summary>
    /// <param name="inBSTRX">文字列変換クラスの変換文字列参照変換値</param>
    public MNTPing(BSTRX inBSTRX)
      : base(inBSTRX) {
      // Reads the eight specific items in the order SetItem writes them. int.Parse and long.Parse
      // throw FormatException on non-numeric text.
      m_ForDisplayEndpoint = BSTRX[BaseItemCount];
      m_ForUseEndpoint = BSTRX[BaseItemCount + 1];
      m_SuccessCount = int.Parse(BSTRX[BaseItemCount + 2]);
      m_FailureCount = int.Parse(BSTRX[BaseItemCount + 3]);
      m_MinimumResponseTimeMilliSeconds = long.Parse(BSTRX[BaseItemCount + 4]);
      m_MaximumResponseTimeMilliSeconds = long.Parse(BSTRX[BaseItemCount + 5]);
      m_AverageResponseTimeMilliSeconds = long.Parse(BSTRX[BaseItemCount + 6]);
      m_Message = BSTRX[BaseItemCount + 7];
    }

    /// <summary>
    /// 監視情報の固有情報をBSTRXに変換して出力します。
    /// </summary>
    public override void SetItem() {
      // The slot order must match the BSTRX constructor; changing one without the other shifts
      // every later field.
      BSTRX[BaseItemCount] = m_ForDisplayEndpoint;
      BSTRX[BaseItemCount + 1] = m_ForUseEndpoint;
      BSTRX[BaseItemCount + 2] = m_SuccessCount.ToString();
      BSTRX[BaseItemCount + 3] = m_FailureCount.ToString();
      BSTRX[BaseItemCount + 4] = m_MinimumResponseTimeMilliSeconds.ToString();
      BSTRX[BaseItemCount + 5] = m_MaximumResponseTimeMilliSeconds.ToString();
      BSTRX[BaseItemCount + 6] = m_AverageResponseTimeMilliSeconds.ToString();
      BSTRX[BaseItemCount + 7] = m_Message;
    }

    /// <summary>
    /// メッセージコードA（項目数が不足している時、一番最初に使用する）を取得します
    /// </summary>
    public override string MessageCD_A {
      get {
        // 無応答時には%PingMessage%は出力していないため、ステータス通知時は別メッセージとする
        if (SuccessCount == 0) {
          // Zero successes select 0010-010-A; any other count selects 0010-011-A.
          return "0010-010-A";
        } else {
          return "0010-011-A";
        }
      }
    }

    /// <summary>
    /// メッセージコードB（複数行ある時の1行目）を取得します。
    /// </summary>
    public override string MessageCD_B => "0010-010-B";

    /// <summary>
    /// メッセージコードC（通常時）を取得します。
    /// </summary>
    public override string MessageCD_C => "0010-010-C";

    /// <summary>
    /// メッセージコードD（最後の行、折り返し時は繋げて1行）を取得します。
    /// </summary>
    public override string MessageCD_D => "0010-010-D";

    /// <summary>
    /// 変換文字列の配列を生成します。
    /// 通信ログ編集用のサブルーチンから取得する。
    /// </summary>
    /// <returns>変換文字列の配列</returns>
    public override AlterString[] GetAlterStrings() {
      // Placeholder values for message text. Counts and times get group separators, e.g. 1234
      // becomes 1,234, while the endpoints and the message are inserted as stored.
      return new AlterString[] {
        new AlterString("%ForDisplayEndpoint%", ForDisplayEndpoint)
        , new AlterString("%ForUseEndpoint%", ForUseEndpoint)
        , new AlterString("%PingMessage%", Message)
        , new AlterString("%SuccessCount%", SuccessCount.ToString("#,##0"))
        , new AlterString("%FailCount%", FailCount.ToString("#,##0"))
        , new AlterString("%MinimumResponseTime%", MinimumResponseTimeMilliSeconds.ToString("#,##0"))
        , new AlterString("%AverageResponseTime%", AverageResponseTimeMilliSeconds.ToString("#,##0"))
        , new AlterString("%MaximumResponseTime%", MaximumResponseTimeMilliSeconds.ToString("#,##0"))
      };
    }

    /// <summary>
    /// 現在の大量データ中にあるだろう不適合データ識別子行をクリーンアップする用意をします。
    /// </summary>
    public override void CleanupData() {
      // Base cleanup runs first, then the three free-text fields are cleaned, with the message
      // going through the multi-line variant.
      base.CleanupData();
      m_ForDisplayEndpoint = ConvertMethod.CleanupString(m_ForDisplayEndpoint);
      m_ForUseEndpoint = ConvertMethod.CleanupString(m_ForUseEndpoint);
      m_Message = ConvertMethod.CleanupString_MultiLine(m_Message);
    }
  }
}
