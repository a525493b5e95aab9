/*
 * Defines an error-message record on top of MNTMessageBase, always using
 * MonitorRecTypeCode.ErrorMessage as the record type. The constructors differ only in which
 * arguments the caller supplies. The forms that take just message text chain into the six-argument
 * one and pass null for any omitted owner ID, owner code, node ID or occurred time. Other forms
 * pass a notification code, with either a subject and text or substitution strings, straight to
 * the base, and the BSTRX constructor rebuilds an instance entirely through the base. The class
 * adds no fields: it supplies two link message codes and a placeholder name for
 * GetAlterStrings4MNTMessageBase.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
  #region MNTErrorMessageクラス
  /// <summary>
  /// MNTErrorMessageクラス
  /// </summary>
  public class MNTErrorMessage : MNTMessageBase
  {
    #region コンストラクタ

    #region MNTErrorMessage(inWatcherType, inMessageText)
    /// <summary>
    /// MNTErrorMessageクラスコンストラクタ
    /// </summary>
    /// <param name="inWatcherType">監視種別</param>
    /// <param name="inMessageText">イベント内容文</param>
    /// <returns></returns>
    public MNTErrorMessage(WatcherTypeCode inWatcherType, string inMessageText)
          : this(inWatcherType, null, null, null, inMessageText, null)
    { }
    #endregion

    #region MNTErrorMessage(inWatcherType, inOwnerID, inOwnerCD, inMessageText)
    /// <summary>
    /// MNTErrorMessageクラスコンストラクタ
    /// </summary>
    /// <param name="inWatcherType">監視種別</param>
    /// <param name="inOwnerID">オーナーID</param>
    /// <param name="inOwnerCD">オーナーコード</param>
    /// <param name="inMessageText">イベント内容文</param>
    /// <returns></returns>
    public MNTErrorMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inMessageText)
          : this(inWatcherType, inOwnerID, inOwnerCD, null, inMessageText, null)
    { }
    #endregion

    #region MNTErrorMessage(inWatcherType, inOwnerID, inOwnerCD, inNodeID, inMessageText)
    /// <summary>
    /// MNTErrorMessageクラスコンストラクタ
    /// </summary>
    /// <param name="inWatcherType">監視種別</param>
    /// <param name="inOwnerID">オーナーID</param>
    /// <param name="inOwnerCD">オーナーコード</param>
    /// <param name="inNodeID">部署コード</param>
    /// <param name="inMessageText">イベント内容文</param>
    /// <returns></returns>
    public MNTErrorMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inMessageText)
          : this(inWatcherType, inOwnerID, inOwnerCD, inNodeID, inMessageText, null)
    { }
    #endregion

    #region MNTErrorMessage(inWatcherType, inMessageText, inOccurredTime)
    /// <summary>
    /// MNTErrorMessageクラスコンストラクタ
    /// </summary>
    /// <param name="inWatcherType">監視種別</param>
    /// <param name="inMessageText">イベント内容文</param>
    /// <param name="inOccurredTime">確認時間</param>
    /// <returns></returns>
    public MNTErrorMessage(WatcherTypeCode inWatcherType, string inMessageText, UTCDateTime inOccurredTime)
          : this(inWatcherType, null, null, null, inMessageText, inOccurredTime)
    { }
    #endregion

    #region MNTErrorMessage(inWatcherType, inOwnerID, inOwnerCD, inMessageText, inOccurredTime)
    /// <summary>
    /// MNTErrorMessageクラスコンストラクタ
    /// </summary>
    /// <param name="inWatcherType">監視種別</param>
    /// <param name="inOwnerID">オーナーID</param>
    /// <param name="inOwnerCD">オーナーコード</param>
    /// <param name="inMessageText">イベント内容文</param>
    /// <param name="inOccurredTime">確認時間</param>
    /// <returns></returns>
    public MNTErrorMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inMessageText, UTCDateTime inOccurredTime)
          : this(inWatcherType, inOwnerID, inOwnerCD, null, inMessageText, inOccurredTime)
    { }
    #endregion

    #region MNTErrorMessage(inWatcherType, inOwnerID, inOwnerCD, inNodeID, inMessageText, inOccurredTime)
    /// <summary>
    /// MNTErrorMessageクラスコンストラクタ
    /// </summary>
    /// <param name="inWatcherType">監視種別</param>
    /// <param name="inOwnerID">オーナーID</param>
    /// <param name="inOwnerCD">オーナーコード</param>
    /// <param name="inNodeID">部署コード</param>
    /// <param name="inMessageText">イベント内容文</param>
    /// <param name="inOccurredTime">確認時間</param>
    /// <returns></returns>
    public MNTErrorMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inMessageText, UTCDateTime inOccurredTime) 
                                                                                          : base(MonitorRecTypeCode.ErrorMessage, inWatcherType, inOwnerID, inOwnerCD, inNodeID,
                                                                                                                                                                                                                                                           inMessageText, inOccurredTime)
    { }
    #endregion

    #region MNTErrorMessage(inrWatcherType, inOwnerID, inOwnerCD, inNodeID, inNotificationCD, inSubject, inMessageText)
    /// <summary>
    /// MNTErrorMessageクラスコンストラクタ
    /// </summary>
    /// <param name="inWatcherType">監視種別</param>
    /// <param name="inOwnerID">オーナーID</param>
    /// <param name="inOwnerCD">オーナーコード</param>
    /// <param name="inNodeID">部署コード</param>
    /// <param name="inNotificationCD">通知コード</param>
    /// <param name="inSubject">件名</param>
    /// <param name="inMessageText">イベント内容文</param>
    /// <returns></returns>
    public MNTErrorMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inNotificationCD, string inSubject, string inMessageText) 
                                          : base(MonitorRecTypeCode.ErrorMessage, inWatcherType, inOwnerID, inOwnerCD, inNodeID, 
                                                                                                                                            inNotificationCD, inSubject, inMessageText, null)
    { }
    #endregion

    #region MNTErrorMessage(inrWatcherType, inOwnerID, inOwnerCD, inNodeID, inNotificationCD, inSubject, inMessageText, inOccurredTime)
    /// <summary>
    /// MNTErrorMessageクラスコンストラクタ
    /// </summary>
    /// <param name="inWatcherType">監視種別</param>
    /// <param name="inOwnerID">オーナーID</param>
    /// <param name="inOwnerCD">オーナーコード</param>
    /// <param name="inNodeID">部署コード</param>
    /// <param name="inNotificationCD">通知コード</param>
    /// <param name="inSubject">件名</param>
    /// <param name="inMessageText">イベント内容文</param>
    /// <param name="inOccurredTime">確認時間</param>
    /// <returns></returns>
    public MNTErrorMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inNotificationCD, string inSubject, string inMessageText, UTCDateTime inOccurredTime)
                                                                                                           : base(MonitorRecTypeCode.ErrorMessage, inWatcherType, inOwnerID, inOwnerCD, inNodeID,
                                                                                                                                                                                                                      inNotificationCD, inSubject, inMessageText, inOccurredTime)
    { }
    #endregion

    #region MNTErrorMessage(inrWatcherType, inOwnerID, inOwnerCD, inNodeID, inNotificationCD, inOccurredTime, inAlterString)
    /// <summary>
    /// MNTErrorMessageクラスコンストラクタ
    /// </summary>
    /// <param name="inWatcherType">監視種別</param>
    /// <param name="inOwnerID">オーナーID</param>
    /// <param name="inOwnerCD">オーナーコード</param>
    /// <param name="inNodeID">部署コード</param>
    /// <param name="inNotificationCD">通知コード</param>
    /// <param name="inOccurredTime">確認時間</param>
    /// <param name="inAlterString">出力文変換文字配列</param>
    /// <returns></returns>
    public MNTErrorMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inNotificationCD, UTCDateTime inOccurredTime, AlterString[] inAlterString)
                                                                                          : base(MonitorRecTypeCode.ErrorMessage, inWatcherType, inOwnerID, inOwnerCD, inNodeID,
                                                                                                                                                                                                         inNotificationCD, inOccurredTime, inAlterString)
    { }
    #endregion

    #region MNTErrorMessage(inBSTRX)
    /// <summary>
    /// MNTErrorMessageクラスコンストラクタ
    /// </summary>
    /// <param name="inBSTRX">BSTRXオブジェクト</param>
    /// <returns></returns>
    public MNTErrorMessage(BSTRX inBSTRX) : base(inBSTRX)
    { }
    #endregion

    #endregion // コンストラクタ

    #region 抽象内容の実装
    /// <summary>
    /// ノードリンクのメッセージID
    /// </summary>
    public override string MessageCD_NodeLink
    {
      get
      {
        // A fixed code, the same for every error message instance whichever constructor built it.
        return "0110-010-A";
      }

    }

    /// <summary>
    /// オーナーリンクのメッセージID
    /// </summary>
    public override string MessageCD_OwnerLink
    {
      get
      {
        // A fixed code, distinct from the node link code, returned for owner links on every
        // instance.
        return "0110-020-A";
      }
    }

    /// <summary>
    /// 代入文字配列を取得する
    /// </summary>
    /// <returns>代入文字配列</returns>
    public override AlterString[] GetAlterStrings()
    {
      // Passes %ErrorMessage% as the placeholder name, and the base helper builds the substitution
      // array under that token. A template for this record must use that token to receive the
      // substituted value.
      return GetAlterStrings4MNTMessageBase("%ErrorMessage%");
    }
    #endregion  // 抽象内容の実装
  }
  #endregion
}
