/*
 * Parses and normalizes a request to register a web hook user. After deserializing, GetObject
 * upper-cases and validates the GUID fields, runs the password, notification code, hook name and
 * notification type through the JsonCommon checks and keeps the values they return, and throws
 * JsonCheckException for an invalid NodeID or UserID.
 */
using System;
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
	/// <summary>
	/// WebHookユーザ情報 登録要求Json
	/// </summary>
	[DataContract()]
	public class JsonWebHook_Insert : lorrevia.com.Bridge.Json.JsonBase
	{
		public static new JsonWebHook_Insert GetObject( string inJsonString )
		{
			JsonWebHook_Insert	ret = Deserialize< JsonWebHook_Insert >( inJsonString );

			//--- NodeID
			if ( string.IsNullOrEmpty( ret.NodeID ) )
			{
				// A missing or empty NodeID skips validation and is stored as an empty string, so
				// the returned object holds an empty string here rather than null.
				ret.NodeID = string.Empty;
			}
			else
			{
				// Upper-casing comes before the check, so the check and the stored value both see
				// the upper-case form.
				ret.NodeID = ret.NodeID.ToUpper();
				if ( ! GUID.CheckGUIDString_UnFormat( ret.NodeID ) ) throw new JsonCheckException( "Invalid NodeID:" + ret.NodeID );
			}

			//--- UserID
			ret.UserID = ret.UserID.ToUpper();
			// Unlike NodeID, UserID has no empty case and is always upper-cased and checked.
			if ( ! GUID.CheckGUIDString_UnFormat( ret.UserID ) ) throw new JsonCheckException( "Invalid UserID:" + ret.UserID );

			//--- UserPassword
			ret.UserPassword = JsonCommon.CheckUserPassword( ret.UserPassword );

			//--- NotificationCD
			ret.NotificationCD = JsonCommon.CheckNotificationCD_SendxxxEx( ret.NotificationCD );

			//--- HookName
			if ( ret.HookName == null )
			{
				// HookName likewise becomes empty when omitted, while a supplied name is replaced
				// by whatever CheckHookName returns.
				ret.HookName = string.Empty;
			}
			else
			{
				ret.HookName = JsonCommon.CheckHookName( ret.HookName );
			}

			//--- NotificationType
			if ( ret.NotificationType.HasValue ) ret.NotificationType = JsonCommon.CheckNotificationType( ret.NotificationType.Value );

			return ret;
		}

		public static new string GetJsonString( JsonWebHook_Insert inJsonWebHook_Insert )
		{
			return Serialize< JsonWebHook_Insert >( inJsonWebHook_Insert );
		}

		public JsonWebHook_Insert()
		{
		}

		public override string GetJsonString()
		{
			return GetJsonString( this );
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
		public string UserPassword
		{
			get; set;
		}

		[DataMember( IsRequired = false )]
		public string NotificationCD
		{
			get; set;
		}

		[DataMember( IsRequired = false )]
		public string HookName
		{
			get; set;
		}

		[DataMember( IsRequired = false )]
		public NotificationTypeCode? NotificationType
		{
			get; set;
		}

		/// <summary>
		/// The UseAnalyze flags are nullable and not checked, so an omitted flag stays null after
		/// parsing.
		/// </summary>
		[DataMember( IsRequired = false )]
		public bool? UseAnalyze_CloudWatchAlarmName
		{
			get; set;
		}

		[DataMember( IsRequired = false )]
		public bool? UseAnalyze_CloudWatchStateChange
		{
			get; set;
		}

		[DataMember( IsRequired = false )]
		public bool? UseAnalyze_MailSubject
		{
			get; set;
		}

		[DataMember( IsRequired = false )]
		public bool? UseAnalyze_MailBody
		{
			get; set;
		}
	}
}
