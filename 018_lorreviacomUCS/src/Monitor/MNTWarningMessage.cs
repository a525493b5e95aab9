using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
	/// <summary>Warningメッセージのクラス</summary>
	public class MNTWarningMessage : MNTMessageBase
	{
		/// <summary>イベント発生時間にはSQLServerのUTCDATEを使うコンストラクタです</summary>
		/// <param name="inWatcherType">監視モジュールの種類コード</param>
		/// <param name="inMessageText">メッセージテキスト</param>
		public MNTWarningMessage(WatcherTypeCode inWatcherType, string inMessageText) : this(inWatcherType, null, null, null, inMessageText, null)
		{
		}

		/// <summary>イベント発生時間にはSQLServerのUTCDATEを使うコンストラクタです</summary>
		/// <param name="inWatcherType">監視モジュールの種類コード</param>
		/// <param name="inOwnerID">利用者固有の拡張情報(パスなど)です</param>
		/// <param name="inOwnerCD">利用者のコードです</param>
		/// <param name="inMessageText">メッセージテキスト</param>
		public MNTWarningMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inMessageText) : this(inWatcherType, inOwnerID, inOwnerCD, null, inMessageText, null)
		{
		}

		/// <summary>イベント発生時間にはSQLServerのUTCDATEを使うコンストラクタです</summary>
		/// <param name="inWatcherType">監視モジュールの種類コード</param>
		/// <param name="inOwnerID">利用者固有の拡張情報(パスなど)です</param>
		/// <param name="inOwnerCD">利用者のコードです</param>
		/// <param name="inNodeID">ノードIDです</param>
		/// <param name="inMessageText">メッセージテキスト</param>
		public MNTWarningMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inMessageText) : this(inWatcherType, inOwnerID, inOwnerCD, inNodeID, inMessageText, null)
		{
		}

		/// <summary>データベースのイベント発生時間を指定するコンストラクタです</summary>
		/// <param name="inWatcherType">監視モジュールの種類コード</param>
		/// <param name="inMessageText">メッセージテキスト</param>
		/// <param name="inOccurredTime">イベント発生時間</param>
		public MNTWarningMessage(WatcherTypeCode inWatcherType, string inMessageText, UTCDateTime inOccurredTime) : this(inWatcherType, null, null, null, inMessageText, inOccurredTime)
		{
		}

		/// <summary>データベースのイベント発生時間を指定するコンストラクタです</summary>
		/// <param name="inWatcherType">監視モジュールの種類コード</param>
		/// <param name="inOwnerID">利用者固有の拡張情報(パスなど)です</param>
		/// <param name="inOwnerCD">利用者のコードです</param>
		/// <param name="inMessageText">メッセージテキスト</param>
		/// <param name="inOccurredTime">イベント発生時間</param>
		public MNTWarningMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inMessageText, UTCDateTime inOccurredTime) : this(inWatcherType, inOwnerID, inOwnerCD, null, inMessageText, inOccurredTime)
		{
		}

		/// <summary>データベースのイベント発生時間を指定するコンストラクタです</summary>
		/// <param name="inWatcherType">監視モジュールの種類コード</param>
		/// <param name="inOwnerID">利用者固有の拡張情報(パスなど)です</param>
		/// <param name="inOwnerCD">利用者のコードです</param>
		/// <param name="inNodeID">ノードIDです</param>
		/// <param name="inMessageText">メッセージテキスト</param>
		/// <param name="inOccurredTime">イベント発生時間</param>
		public MNTWarningMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inMessageText, UTCDateTime inOccurredTime) : base(MonitorRecTypeCode.WarningMessage, inWatcherType, inOwnerID, inOwnerCD, inNodeID, inMessageText, inOccurredTime)
		{
		}

		/// <summary>結果リスナーから呼ばれることを前提</summary>
		/// <param name="inWatcherType">WatcherType</param>
		/// <param name="inOwnerID">利用者固有の拡張情報(パスなど)</param>
		/// <param name="inOwnerCD">利用者のコード</param>
		/// <param name="inNodeID">ノードID</param>
		/// <param name="inNotificationCD">メッセージコード</param>
		/// <param name="inSubject">件名</param>
		/// <param name="inMessageText">メッセージテキスト</param>
		public MNTWarningMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inNotificationCD, string inSubject, string inMessageText) : base(MonitorRecTypeCode.WarningMessage, inWatcherType, inOwnerID, inOwnerCD, inNodeID, inNotificationCD, inSubject, inMessageText, null)
		{
		}

		/// <summary>結果リスナーから呼ばれることを前提</summary>
		/// <param name="inWatcherType">WatcherType</param>
		/// <param name="inOwnerID">利用者固有の拡張情報(パスなど)</param>
		/// <param name="inOwnerCD">利用者のコード</param>
		/// <param name="inNodeID">ノードID</param>
		/// <param name="inNotificationCD">メッセージコード</param>
		/// <param name="inSubject">件名</param>
		/// <param name="inMessageText">メッセージテキスト</param>
		/// <param name="inOccurredTime">イベント発生時間</param>
		public MNTWarningMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inNotificationCD, string inSubject, string inMessageText, UTCDateTime inOccurredTime) : base(MonitorRecTypeCode.WarningMessage, inWatcherType, inOwnerID, inOwnerCD, inNodeID, inNotificationCD, inSubject, inMessageText, inOccurredTime)
		{
		}

		/// <summary>SendMail系から呼ばれることを前提</summary>
		/// <param name="inWatcherType">WatcherType</param>
		/// <param name="inOwnerID">利用者固有の拡張情報(パスなど)</param>
		/// <param name="inOwnerCD">利用者のコード</param>
		/// <param name="inNodeID">ノードID</param>
		/// <param name="inNotificationCD">メッセージコード</param>
		/// <param name="inOccurredTime">イベント発生時間</param>
		/// <param name="inAlterStrings">プレースホルダー以外の置き換え文字列(メールヘッダー、メール本文本体)</param>
		public MNTWarningMessage(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID, string inNotificationCD, UTCDateTime inOccurredTime, AlterString[] inAlterStrings) : base(MonitorRecTypeCode.WarningMessage, inWatcherType, inOwnerID, inOwnerCD, inNodeID, inNotificationCD, inOccurredTime, inAlterStrings)
		{
		}

		/// <summary>レコードデコード用</summary>
		/// <param name="inBSTRX">バイナリデータ設定クラスのインスタンス</param>
		public MNTWarningMessage(BSTRX inBSTRX) : base(inBSTRX)
		{
		}

		/// <summary>
		/// Message code used when the warning is linked to a node rather than an owner; the value
		/// is fixed per message class and must stay distinct from the codes that other message
		/// kinds return.
		/// </summary>
		public override string MessageCD_NodeLink
		{
			get
			{
				return "0110-030-C";
			}
		}

		/// <summary>
		/// Message code used when the warning is linked to an owner; the node and owner variants
		/// differ only in their middle segment.
		/// </summary>
		public override string MessageCD_OwnerLink
		{
			get
			{
				return "0110-040-C";
			}
		}

		/// <summary>
		/// Builds the replacement strings through the shared base routine, passing the placeholder
		/// name that this warning class fills in the message template.
		/// </summary>
		public override AlterString[] GetAlterStrings()
		{
			return GetAlterStrings4MNTMessageBase("%WarningMessage%");
		}

	}

}
