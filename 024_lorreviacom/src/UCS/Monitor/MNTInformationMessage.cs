/*
 * Defines the information-message record, a thin MNTMessageBase subtype that supplies the
 * InformationMessage record type and its own link codes. The first six constructors differ only in
 * which of owner, owner code, node and occurred time they accept; the shorter ones pass null for
 * the rest and all end in the six-argument form. The remaining constructors reach the base forms
 * that carry a notification code with a subject and body, or a notification code with replacement
 * strings. GetAlterStrings delegates to the base helper with the "%InformationMessage%" key.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
  public class MNTInformationMessage : MNTMessageBase
  {
    /// <summary>
    /// メッセージ情報クラス（初期化用）
    /// </summary>
    /// <param name="inWatcherType">監視管理種別</param>
    /// <param name="inMessageText">メッセージ</param>
    public MNTInformationMessage(WatcherTypeCode inWatcherType, string inMessageText)
      : this(inWatcherType, null, null, null, inMessageText, null)
    {
    }
    /// <summary>
    /// メッセージ情報クラス（初期化用）
    /// </summary>
    /// <param name="inWatcherType">監視管理種別</param>
    /// <param name="inOwnerID">監視機能管理オーナーユニークID</param>
    /// <param name="inOwnerCD">監視機能管理オーナーコード</param>
    /// <param name="inMessageText">メッセージ</param>
    public MNTInformationMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inMessageText)
      : this(inWatcherType, inOwnerID, inOwnerCD, null, inMessageText, null)
    {
    }
    /// <summary>
    /// メッセージ情報クラス（初期化用）
    /// </summary>
    /// <param name="inWatcherType">監視管理種別</param>
    /// <param name="inOwnerID">監視機能管理オーナーユニークID</param>
    /// <param name="inOwnerCD">監視機能管理オーナーコード</param>
    /// <param name="inNodeID">監視機能管理ノードユニークID</param>
    /// <param name="inMessageText">メッセージ</param>
    public MNTInformationMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inMessageText)
      : this(inWatcherType, inOwnerID, inOwnerCD, inNodeID, inMessageText, null)
    {
    }
    /// <summary>
    /// メッセージ情報クラス（初期化用）
    /// </summary>
    /// <param name="inWatcherType">監視管理種別</param>
    /// <param name="inMessageText">メッセージ</param>
    /// <param name="inOccurredTime">発生時間</param>
    public MNTInformationMessage(WatcherTypeCode inWatcherType, string inMessageText, UTCDateTime inOccurredTime)
      : this(inWatcherType, null, null, null, inMessageText, inOccurredTime)
    {
    }
    /// <summary>
    /// メッセージ情報クラス（初期化用）
    /// </summary>
    /// <param name="inWatcherType">監視管理種別</param>
    /// <param name="inOwnerID">監視機能管理オーナーユニークID</param>
    /// <param name="inOwnerCD">監視機能管理オーナーコード</param>
    /// <param name="inMessageText">メッセージ</param>
    /// <param name="inOccurredTime">発生時間</param>
    public MNTInformationMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inMessageText, UTCDateTime inOccurredTime)
      : this(inWatcherType, inOwnerID, inOwnerCD, null, inMessageText, inOccurredTime)
    {
    }
    /// <summary>
    /// メッセージ情報クラス（初期化用）
    /// </summary>
    /// <param name="inWatcherType">監視管理種別</param>
    /// <param name="inOwnerID">監視機能管理オーナーユニークID</param>
    /// <param name="inOwnerCD">監視機能管理オーナーコード</param>
    /// <param name="inNodeID">監視機能管理ノードユニークID</param>
    /// <param name="inMessageText">メッセージ</param>
    /// <param name="inOccurredTime">発生時間</param>
    public MNTInformationMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inMessageText, UTCDateTime inOccurredTime)
      : base
      (
        MonitorRecTypeCode.InformationMessage,
        inWatcherType,
        inOwnerID,
        inOwnerCD,
        inNodeID,
        inMessageText,
        inOccurredTime
      )
    {
    }

    /// <summary>
    /// The extended form stores a notification code and subject along with the body and leaves the
    /// occurred time null. Once the code is non-empty, IsExtentionFormat becomes true and
    /// GetMessageCD returns that code instead of the link codes below.
    /// </summary>
    public MNTInformationMessage(
      WatcherTypeCode inWatcherType,
      string inOwnerID,
      string inOwnerCD,
      string inNodeID,
      string inNotificationCD,
      string inSubject,
      string inMessageText)
      : base(
        MonitorRecTypeCode.InformationMessage,
        inWatcherType,
        inOwnerID,
        inOwnerCD,
        inNodeID,
        inNotificationCD,
        inSubject,
        inMessageText,
        null)
    {
    }
    /// <summary>
    /// Same as the previous form, but with an explicit occurred time.
    /// </summary>
    public MNTInformationMessage(
      WatcherTypeCode inWatcherType,
      string inOwnerID,
      string inOwnerCD,
      string inNodeID,
      string inNotificationCD,
      string inSubject,
      string inMessageText,
      UTCDateTime inOccurredTime)
      : base(
        MonitorRecTypeCode.InformationMessage,
        inWatcherType,
        inOwnerID,
        inOwnerCD,
        inNodeID,
        inNotificationCD,
        inSubject,
        inMessageText,
        inOccurredTime)
    {
    }

    /// <summary>
    /// Builds a message from a code and replacement strings only. Body and subject start empty, so
    /// the stored AlterStrings are what GetAlterStrings returns for a center-type code.
    /// </summary>
    public MNTInformationMessage(
      WatcherTypeCode inWatcherType,
      string inOwnerID,
      string inOwnerCD,
      string inNodeID,
      string inNotificationCD, 
      UTCDateTime inOccurredTime, 
      AlterString[] inAlterStrings)
      : base(
        MonitorRecTypeCode.InformationMessage,
        inWatcherType,
        inOwnerID,
        inOwnerCD,
        inNodeID,
        inNotificationCD,
        inOccurredTime,
        inAlterStrings)
    {
    }

    /// <summary>
    /// メッセージ情報クラス（文字列変換による初期化用）
    /// </summary>
    /// <param name="inBSTRX">文字列変換</param>
    public MNTInformationMessage(BSTRX inBSTRX)
      : base(inBSTRX)
    {
    }

    /// <summary>
    /// GetDefaultMessageCD uses this when the record is not owner-linked and no notification code
    /// is set.
    /// </summary>
    public override string MessageCD_NodeLink
    {
      get
      {
        // 自部局ノードに向けたメール
        return "0110-050-D";
      }
    }
    /// <summary>
    /// Chosen instead of the node-link code when the base OwnerLinkMonitorRec flag is true.
    /// </summary>
    public override string MessageCD_OwnerLink
    {
      get
      {
        return "0110-060-D";
      }
    }

    public override AlterString[] GetAlterStrings()
    {
      // A general-type code yields one pair mapping "%InformationMessage%" to the body, a
      // center-type code yields the stored replacement strings, and any other type yields an empty
      // array.
      return this.GetAlterStrings4MNTMessageBase("%InformationMessage%");
    }
  }
}
