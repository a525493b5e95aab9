using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using System;

namespace lorrevia.com.UCS.Monitor {
  /// <summary>
  /// MNTProcessクラスはプロセス監視管理テーブルへ記録する情報を管理します。
  /// プロセス監視管理テーブルはエンドポイント上で実行されているプロセス名及びプロセス数を
  /// 保存するため使用します。
  /// このクラスは、共通情報部分を管理するMNTBaseの派生クラスとして定義されます。
  /// このクラスで定義する項目の値は、SetItemメソッド内でBSTRXの要素に反映されます。
  /// </summary>
  public class MNTProcess : MNTBase {
    private string m_ProcessName;
    private int m_ProcessCount;

    /// <summary>
    /// プロセス名を取得します。
    /// </summary>
    public string ProcessName {
      get { return m_ProcessName; }
    }
    /// <summary>
    /// プロセス数を取得します。
    /// </summary>
    public int ProcessCount {
      get { return m_ProcessCount; }
    }

    /// <summary>
    /// 表示用プロセス名を取得します。
    /// </summary>
    public string DisplayProcessName {
      get;
      private set;
    }

    /// <summary>
    /// 新規のMNTProcessクラスの新規インスタンスを初期化します。
    /// 他の項目は利用しないタイプの新規インスタンス化
    /// </summary>
    /// <param name="inWatcherType">監視機能種別</param>
    /// <param name="inProcessName">プロセス名</param>
    /// <param name="inProcessCount">プロセス数</param>
    /// <param name="inDisplayProcessName">表示用プロセス名</param>
    public MNTProcess(WatcherTypeCode inWatcherType, string inProcessName, int inProcessCount, string inDisplayProcessName)
      : this(inWatcherType, null, null, null, inProcessName, inProcessCount, inDisplayProcessName, null) {
    }

    /// <summary>
    /// 新規のMNTProcessクラスの新規インスタンスを初期化します。
    /// </summary>
    /// <param name="inWatcherType">監視機能種別</param>
    /// <param name="inOwnerID">管理者ID</param>
    /// <param name="inOwnerCD">部署コード</param>
    /// <param name="inNodeID">ノードID</param>
    /// <param name="inProcessName">プロセス名</param>
    /// <param name="inProcessCount">プロセス数</param>
    /// <param name="inDisplayProcessName">表示用プロセス名</param>
    /// <param name="inOccurredTime">検出日時</param>
    public MNTProcess(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inProcessName, int inProcessCount, string inDisplayProcessName, UTCDateTime inOccurredTime)
      : base(MonitorRecTypeCode.Process, inWatcherType, NewestVersionBaseItemCount + 4, inOwnerID, inOwnerCD, inNodeID, inOccurredTime) {
      m_ProcessName = inProcessName;
      m_ProcessCount = inProcessCount;
      DisplayProcessName = inDisplayProcessName;
    }

    /// <summary>
    /// 既存のMNTProcessクラスの新規インスタンスを初期化します。
    /// </summary>
    /// <param name="inBSTRX">文字列変換クラスの変換文字列参照変換値</param>
    public MNTProcess(BSTRX inBSTRX)
      : base(inBSTRX) {
      // The layout has an empty placeholder at BaseItemCount + 1, so the count is read from
      // BaseItemCount + 2.
      m_ProcessName = BSTRX[BaseItemCount];
      // 空文字列（プロセス名とプロセス数の間に配置されているダミー項目）
      m_ProcessCount = int.Parse(BSTRX[BaseItemCount + 2]);
      // Older records have no display name item; the process name is then used as the display
      // name.
      if (BSTRX.Items.Length < BaseItemCount + 4) {
        DisplayProcessName = m_ProcessName;
      } else {
        DisplayProcessName = BSTRX[BaseItemCount + 3];
      }
    }

    /// <summary>
    /// 監視情報の固有情報をBSTRXに変換して出力します。
    /// </summary>
    public override void SetItem() {
      BSTRX[BaseItemCount] = m_ProcessName;
      // The empty placeholder is always written so the count stays at BaseItemCount + 2 for
      // readers of the older layout.
      BSTRX[BaseItemCount + 1] = String.Empty;
      BSTRX[BaseItemCount + 2] = m_ProcessCount.ToString();
      // A record read in the older three-item layout gains the display name by appending, so it is
      // written in the four-item layout from then on.
      if (BSTRX.Items.Length < BaseItemCount + 4) {
        BSTRX.ItemList.Add(DisplayProcessName);
      } else {
        BSTRX[BaseItemCount + 3] = DisplayProcessName;
      }
    }

    /// <summary>
    /// メッセージコードA（項目数が不足している時、一番最初に使用する）を取得します
    /// </summary>
    public override string MessageCD_A => "0040-010-A";

    /// <summary>
    /// メッセージコードB（複数行ある時の1行目）を取得します。
    /// </summary>
    public override string MessageCD_B => "0040-010-B";

    /// <summary>
    /// No message text of kind C exists for this record
    /// </summary>
    public override string MessageCD_C => throw new NotSupportedException();

    /// <summary>
    /// No message text of kind D exists for this record
    /// </summary>
    public override string MessageCD_D => throw new NotSupportedException();

    /// <summary>
    /// 変換文字列の配列を生成します。
    /// 通信ログ編集用のサブルーチンから取得する。
    /// </summary>
    /// <returns>変換文字列の配列</returns>
    public override AlterString[] GetAlterStrings() {
      return new AlterString[] {
        new AlterString("%ProcessName%" , ProcessName)
       , new AlterString("%ProcessCount%" , ProcessCount.ToString("#,##0"))
       , new AlterString("%DisplayProcessName%" , DisplayProcessName)
      };
    }

    /// <summary>
    /// 現在の大量データ中にあるだろう不適合データ識別子行をクリーンアップする用意をします。
    /// </summary>
    public override void CleanupData() {
      // Both names are cleaned because both appear in the placeholder texts used for the log.
      base.CleanupData();
      m_ProcessName = ConvertMethod.CleanupString(m_ProcessName);
      DisplayProcessName = ConvertMethod.CleanupString(DisplayProcessName);
    }
  }
}
