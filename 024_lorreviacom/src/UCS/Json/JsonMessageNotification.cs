/*
 * Carries one console notification as JSON: its ID, the notification route, and mail and phone
 * delivery details. The table constructor normalizes a TBLConsoleNotification row. With mail
 * notification off, the mail ID and code become empty strings. The phone strings depend on the
 * phone type: None clears all three, the two skip types keep ID and code but clear the incident
 * ID, and other types keep all three. The phone type is mapped value by value from the UCS.Central
 * enum to the one the property uses. GetObject returns what the JSON holds, with no checks or
 * normalization.
 */
using System.IO;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

using System.Text;

namespace lorrevia.com.UCS.Json
{
	/// <summary>
	/// メッセージ通知
	/// </summary>
	[DataContract]
	public class JsonMessageNotification : Bridge.Json.JsonBase
	{
		#region method

		/// <summary>
		/// JSON文字列からオブジェクトを取得
		/// </summary>
		/// <param name="inJsonString">JSON文字列</param>
		/// <returns>JSON文字列を格納したオブジェクト</returns>
		public static JsonMessageNotification GetObject( string inJsonString )
		{
			DataContractJsonSerializer ser = new DataContractJsonSerializer( typeof( JsonMessageNotification ) );

			// The bytes are UTF-16, and the serializer's JSON reader detects that encoding from
			// the bytes, so the string need not be converted to UTF-8 first.
			MemoryStream ms = new MemoryStream( Encoding.Unicode.GetBytes( inJsonString ) );

			// Members absent from the JSON keep their defaults: null strings, false flags and enum
			// value 0. The mail and phone strings are not turned into empty strings here as the
			// table constructor does.
			return ( JsonMessageNotification )ser.ReadObject( ms );
		}

		/// <summary>
		/// オブジェクトからJSON文字列を取得
		/// </summary>
		/// <param name="inJsonMessageNotification">オブジェクト</param>
		/// <returns>JSON文字列</returns>
		public static string GetJsonString( JsonMessageNotification inJsonMessageNotification )
		{
			DataContractJsonSerializer ser = new DataContractJsonSerializer( typeof( JsonMessageNotification ) );

			MemoryStream ms = new MemoryStream();

			// WriteObject writes UTF-8 into the stream, which the StreamReader below reads back
			// with its default UTF-8 encoding.
			ser.WriteObject( ms, inJsonMessageNotification );

			// Rewinds so ReadToEnd starts at the first byte instead of returning an empty string.
			ms.Position = 0;

			StreamReader sr = new StreamReader( ms );

			return sr.ReadToEnd();
		}
		#endregion

		#region constructor

		/// <summary>
		/// コンストラクター
		/// </summary>
		public JsonMessageNotification()
			: base()
		{
			// *** この中には絶対に処理を追加しないで下さい。 ***
		}

		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="inTBLConsoleNotification">テーブル情報</param>
		public JsonMessageNotification( UCS.Central.TBLConsoleNotification inTBLConsoleNotification )
			: this()
		{
			// メッセージ通知ID
			MessageNotificationID = inTBLConsoleNotification.ConsoleNotificaionID;

			// 通知ルールID
			NotificationRouteID = inTBLConsoleNotification.NotificationRouteID;

			// 通知ルールコード
			NotificationRouteCD = inTBLConsoleNotification.NotificationRouteCD;

			// メール通知？
			if( inTBLConsoleNotification.MailNotification == true )
			{
				// PASSした！
				MailNotification = true;

				// メール通知ID
				MailNotificationID = inTBLConsoleNotification.MailNotificationID;

				// メール通知コード
				MailNotificationCD = inTBLConsoleNotification.MailNotificationCD;
			}
			// メール通知しない
			else
			{
				// メール通知しない
				MailNotification = false;

				// メール通知ID
				MailNotificationID = string.Empty;

				// メール通知コード
				MailNotificationCD = string.Empty;
			}

			// 電話通知しない
			if( inTBLConsoleNotification.PhoneNotificationType == UCS.Central.PhoneNotificationTypeCode.None )
			{
				// 電話通知しない
				PhoneNotificationType = PhoneNotificationTypeCode.None;

				// 電話通知ID
				PhoneNotificationID = string.Empty;

				// 電話通知コード
				PhoneNotificationCD = string.Empty;

				// 電話インシデントID
				PhoneIncidentID = string.Empty;
			}
			// 電話通知有コンタクト無し
			else if( inTBLConsoleNotification.PhoneNotificationType == UCS.Central.PhoneNotificationTypeCode.Skip_NoMember )
			{
				// 電話通知有コンタクト無し
				PhoneNotificationType = PhoneNotificationTypeCode.Skip_NoMember;

				// 電話通知ID
				PhoneNotificationID = inTBLConsoleNotification.PhoneNotificationID;

				// 電話通知コード
				PhoneNotificationCD = inTBLConsoleNotification.PhoneNotificationCD;

				// 電話インシデントID
				PhoneIncidentID = string.Empty;
			}
			// 電話通知有インターバル
			else if( inTBLConsoleNotification.PhoneNotificationType == UCS.Central.PhoneNotificationTypeCode.Skip_Interval )
			{
				// 電話通知有インターバル
				PhoneNotificationType = PhoneNotificationTypeCode.Skip_Interval;

				// 電話通知ID
				PhoneNotificationID = inTBLConsoleNotification.PhoneNotificationID;

				// 電話通知コード
				PhoneNotificationCD = inTBLConsoleNotification.PhoneNotificationCD;

				// 電話インシデントID
				PhoneIncidentID = string.Empty;
			}
			else
			{
				// 電話通知ID
				PhoneNotificationID = inTBLConsoleNotification.PhoneNotificationID;

				// 電話通知コード
				PhoneNotificationCD = inTBLConsoleNotification.PhoneNotificationCD;

				// 電話インシデントID
				PhoneIncidentID = inTBLConsoleNotification.PhoneIncidentID;

				// Reached by Automatic and by any Central type not named above. Everything except
				// Automatic becomes Manual, so an unlisted value keeps all three phone strings and
				// is serialized as Manual.
				if( inTBLConsoleNotification.PhoneNotificationType == UCS.Central.PhoneNotificationTypeCode.Automatic )
				{
					// 自動発信
					PhoneNotificationType = PhoneNotificationTypeCode.Automatic;
				}
				else
				{
					// 手動発信
					PhoneNotificationType = PhoneNotificationTypeCode.Manual;
				}
			}
		}

		#endregion

		#region Method

		/// <summary>
		/// JSON文字列を取得する
		/// </summary>
		/// <returns>JSON文字列</returns>
		public override string GetJsonString()
		{
			// Delegates to the static overload, so both calls produce the same JSON.
			return GetJsonString( this );
		}

		#endregion

		#region Property

		/// <summary>
		/// メッセージ通知ID
		/// </summary>
		[DataMember]
		public string MessageNotificationID { get; set; }

		/// <summary>
		/// 通知ルールID
		/// </summary>
		[DataMember]
		public string NotificationRouteID { get; set; }

		/// <summary>
		/// 通知ルールコード
		/// </summary>
		[DataMember]
		public string NotificationRouteCD { get; set; }

		/// <summary>
		/// PASS?通知タイプがメール通知を行う？
		/// </summary>
		[DataMember]
		public bool MailNotification { get; set; }

		/// <summary>
		/// メール通知ID
		/// </summary>
		[DataMember]
		public string MailNotificationID { get; set; }

		/// <summary>
		/// メール通知コード
		/// </summary>
		[DataMember]
		public string MailNotificationCD { get; set; }

		/// <summary>
		/// PASS?通知タイプが電話通知を行う？
		/// </summary>
		[DataMember]
		public PhoneNotificationTypeCode PhoneNotificationType { get; set; }

		/// <summary>
		/// 電話通知ID
		/// </summary>
		[DataMember]
		public string PhoneNotificationID { get; set; }

		/// <summary>
		/// 電話通知コード
		/// </summary>
		[DataMember]
		public string PhoneNotificationCD { get; set; }

		/// <summary>
		/// 電話インシデントID
		/// </summary>
		[DataMember]
		public string PhoneIncidentID { get; set; }
		#endregion

	}
}
