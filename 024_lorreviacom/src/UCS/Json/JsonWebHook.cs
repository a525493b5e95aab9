/*
 * Carries one web hook user record as JSON, either parsed from text or built from a TBLHookUser
 * row, and converts it to and from text through the base class's generic Serialize and Deserialize
 * helpers.
 */
using System;
using System.Runtime.Serialization;
using lorrevia.com.BCL.DB;

namespace lorrevia.com.UCS.Json
{
	/// <summary>
	/// WebHookユーザ情報 Json
	/// </summary>
	[DataContract()]
	public class JsonWebHook : lorrevia.com.Bridge.Json.JsonBase
	{
		public static new JsonWebHook GetObject( string inJsonString )
		{
			return Deserialize< JsonWebHook >( inJsonString );
		}

		public static new string GetJsonString( JsonWebHook inJsonWebHook )
		{
			return Serialize< JsonWebHook >( inJsonWebHook );
		}

		public JsonWebHook()
		{
		}

		/// <summary>
		/// Copies the row field by field; HookID is lower-cased into Token, so a row with HookID
		/// "AB12" yields Token "ab12".
		/// </summary>
		public JsonWebHook( TBLHookUser inTBLHookUser )
		{
			Token = inTBLHookUser.HookID.ToLower();
			NodeID = inTBLHookUser.NodeID;
			UserID = inTBLHookUser.UserID;
			NotificationCD = inTBLHookUser.NotificationCD;
			HookName = inTBLHookUser.HookName;
			// The database enum is mapped onto this contract's own NotificationTypeCode: Error and
			// Information map by name, and every other value falls to the default branch and
			// becomes Warning.
			switch ( inTBLHookUser.NotificationType )
			{
			case TBLHookUser.NotificationTypeCode.Error:
				NotificationType = NotificationTypeCode.Error;
				break;

			case TBLHookUser.NotificationTypeCode.Information:
				NotificationType = NotificationTypeCode.Information;
				break;

			default:
				NotificationType = NotificationTypeCode.Warning;
				break;
			}
			UseAnalyze_CloudWatchAlarmName = inTBLHookUser.UseAnalyze_CloudWatchAlarmName;
			UseAnalyze_CloudWatchStateChange = inTBLHookUser.UseAnalyze_CloudWatchStateChange;
			UseAnalyze_MailSubject = inTBLHookUser.UseAnalyze_MailSubject;
			UseAnalyze_MailBody = inTBLHookUser.UseAnalyze_MailBody;
		}

		/// <summary>
		/// Routes the instance call to this type's static overload, because the static GetObject
		/// and GetJsonString hide the base members with new rather than override them.
		/// </summary>
		public override string GetJsonString()
		{
			return GetJsonString( this );
		}

		[DataMember()]
		public string Token
		{
			get; set;
		}

		[DataMember()]
		public string NodeID
		{
			get; set;
		}

		[DataMember()]
		public string UserID
		{
			get; set;
		}

		[DataMember()]
		public string NotificationCD
		{
			get; set;
		}

		[DataMember()]
		public string HookName
		{
			get; set;
		}

		[DataMember()]
		public NotificationTypeCode NotificationType
		{
			get; set;
		}

		[DataMember()]
		public bool UseAnalyze_CloudWatchAlarmName
		{
			get; set;
		}

		[DataMember()]
		public bool UseAnalyze_CloudWatchStateChange
		{
			get; set;
		}

		[DataMember()]
		public bool UseAnalyze_MailSubject
		{
			get; set;
		}

		[DataMember()]
		public bool UseAnalyze_MailBody
		{
			get; set;
		}
	}
}
