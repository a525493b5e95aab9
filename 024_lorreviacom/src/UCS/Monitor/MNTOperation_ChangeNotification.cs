/*
 * Wraps a notification-setting change as an operation record. Three flags and a watcher type are
 * held as plain properties and turned into an MNTOperation with function code ChangeNotification,
 * whose Arguments array carries the flags as strings. In the other direction, an existing
 * MNTOperation, or an MNTBase that is one, is parsed back into the same flags. Arguments slots 0,
 * 1 and 2 hold WriteMessage, UseMail and UsePhone in both directions.
 */
using lorrevia.com.UCS.Common;
using System.Web;

namespace lorrevia.com.UCS.Monitor {
  /// <summary>
  /// MNTOperation_ChangeNotification クラスは操作監視管理テーブルに記録される、
  /// 通知設定変更操作情報のアクセスを行います。
  /// </summary>
  public class MNTOperation_ChangeNotification {
    // 共通情報部分
    private MNTOperation m_MNTOperation;
    /// <summary>
    /// 共通情報部分を取得します。
    /// </summary>
    public MNTOperation MNTOperation {
      get {
        // The record is built from the current property values on first access and then cached.
        // Setting WatcherType, WriteMessage, UseMail or UsePhone afterwards does not change the
        // cached record.
        if (m_MNTOperation == null) {
          // 生成
          string[] arguments = new string[3];
          // bool.ToString yields "True" or "False", which bool.Parse in the MNTOperation
          // constructor reads back.
          arguments[0] = WriteMessage.ToString();
          arguments[1] = UseMail.ToString();
          arguments[2] = UsePhone.ToString();
          m_MNTOperation = new MNTOperation(MNTOperation.FunctionCode.ChangeNotification, WatcherType, arguments);
        }
        return m_MNTOperation;
      }
    }

    /// <summary>
    /// 監視機能種別を取得または設定します。
    /// </summary>
    public WatcherTypeCode WatcherType {
      get;
      set;
    }

    /// <summary>
    /// メッセージ書き込み有無を取得または設定します。
    /// </summary>
    public bool WriteMessage {
      get;
      set;
    }

    /// <summary>
    /// 電子メール送信有無を取得または設定します。
    /// 変更中のenableフラグ
    /// </summary>
    public bool UseMail {
      get;
      set;
    }

    /// <summary>
    /// 電話通報有無を取得または設定します。
    /// 変更中のenableフラグ
    /// </summary>
    public bool UsePhone {
      get;
      set;
    }

    /// <summary>
    /// 条件を指定して、MNTOperation_ChangeNotificationの新しいインスタンスを初期化する。
    /// </summary>
    /// <param name="inWatcherType">監視機能種別</param>
    /// <param name="inWriteMessage">メッセージ書き込み有無</param>
    /// <param name="inUseMail">電子メール送信有無</param>
    /// <param name="inUsePhone">電話通報有無</param>
    public MNTOperation_ChangeNotification(WatcherTypeCode inWatcherType, bool inWriteMessage, bool inUseMail, bool inUsePhone) {
      // A null cache makes the MNTOperation getter build the record from these values on first
      // use.
      m_MNTOperation = null;
      WatcherType = inWatcherType;
      WriteMessage = inWriteMessage;
      UseMail = inUseMail;
      UsePhone = inUsePhone;
    }

    /// <summary>
    /// MNTBase参照を指定して、MNTOperation_ChangeNotificationの新しいインスタンスを初期化する。
    /// </summary>
    /// <param name="inMNTBase">MNTBase参照</param>
    public MNTOperation_ChangeNotification(MNTBase inMNTBase)
      : this((MNTOperation)inMNTBase) {
    }

    /// <summary>
    /// MNTOperation参照を指定して、MNTOperation_ChangeNotificationの新しいインスタンスを初期化する。
    /// </summary>
    /// <param name="inMNTOperation">MNTOperation参照</param>
    public MNTOperation_ChangeNotification(MNTOperation inMNTOperation) {
      // Keeps the given record as the cache, so the getter returns this same object rather than
      // building a new one.
      m_MNTOperation = inMNTOperation;
      WatcherType = m_MNTOperation.WatcherType;
      // bool.Parse ignores case but throws FormatException for any other text, and an array with
      // fewer than three arguments throws IndexOutOfRangeException.
      WriteMessage = bool.Parse(m_MNTOperation.Arguments[0]);
      UseMail = bool.Parse(m_MNTOperation.Arguments[1]);
      UsePhone = bool.Parse(m_MNTOperation.Arguments[2]);
    }
  }
}
