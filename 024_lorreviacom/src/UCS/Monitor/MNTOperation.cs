using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor {
  /// <summary>
  /// MNTOperation クラスは操作監視管理テーブルへ記録する情報を管理します。
  /// 
  /// 操作監視管理テーブルはエンドポイント上の動作環境や表示メッシジを変更する設定がどのように行われたか等を保存するため使用します。
  /// このクラスは、共通情報部分を管理するMNTBaseの派生クラスとして定義されます。
  /// このクラスで定義する項目の値は、SetItemメソッド内でBSTRXの要素に反映されます。
  /// </summary>
  public class MNTOperation : MNTBase {
    /// <summary>
    /// 機能コード列挙型
    /// </summary>
    public enum FunctionCode {
      /// <summary>
      /// 通知設定変更操作情報を表します。
      /// </summary>
      ChangeNotification = 100
    }

    /// <summary>
    /// 機能コードを取得または設定します。
    /// </summary>
    public FunctionCode Function {
      get;
      private set;
    }

    /// <summary>
    /// 機能引数を取得または設定します。
    /// </summary>
    public string[] Arguments {
      get;
      private set;
    }

    /// <summary>
    /// 新規のMNTOperationクラスの新規インスタンスを初期化します。
    /// </summary>
    /// <param name="inFunction">機能コード</param>
    /// <param name="inWatcherType">監視機能種別</param>
    /// <param name="inArguments">機能引数</param>
    public MNTOperation(FunctionCode inFunction, WatcherTypeCode inWatcherType, string[] inArguments)
      : base(MonitorRecTypeCode.Operation, inWatcherType, NewestVersionBaseItemCount + 2, null, null, null, null) {
      Function = inFunction;
      Arguments = inArguments;
    }

    /// <summary>
    /// 既存のMNTOperationクラスの新規インスタンスを初期化します。
    /// </summary>
    /// <param name="inBSTRX">文字列変換クラス</param>
    public MNTOperation(BSTRX inBSTRX)
      : base(inBSTRX) {
      // The record stores the function code as its integer value in the slot right after the
      // common items, and the arguments as one nested Plain string in the next slot.
      Function = (FunctionCode)int.Parse(inBSTRX[BaseItemCount]);
      var buf = new BSTRX(inBSTRX[BaseItemCount + 1], BSTRX.StringStyle.Plain);
      Arguments = buf.Items;
    }

    /// <summary>
    /// 監視情報の固有情報をBSTRXに変換して出力します。
    /// </summary>
    public override void SetItem() {
      // The slot layout here must mirror the BSTRX constructor: code at BaseItemCount, packed
      // arguments at BaseItemCount + 1, matching the two extra items reserved in the new-record
      // constructor.
      BSTRX[BaseItemCount] = ((int)Function).ToString();
      var buf = new BSTRX(Arguments);
      BSTRX[BaseItemCount + 1] = buf.Plain;
    }

    /// <summary>
    /// An operation record has no message text.
    /// </summary>
    public override string MessageCD_A {
      get { throw new NotSupportedException(); }
    }

    /// <summary>
    /// An operation record has no message text.
    /// </summary>
    public override string MessageCD_B {
      get { throw new NotSupportedException(); }
    }

    /// <summary>
    /// An operation record has no message text.
    /// </summary>
    public override string MessageCD_C {
      get { throw new NotSupportedException(); }
    }

    /// <summary>
    /// An operation record has no message text.
    /// </summary>
    public override string MessageCD_D {
      get { throw new NotSupportedException(); }
    }

    /// <summary>
    /// An operation record has nothing to put in a message.
    /// </summary>
    public override AlterString[] GetAlterStrings() {
      return new AlterString[0];
    }
  }
}
