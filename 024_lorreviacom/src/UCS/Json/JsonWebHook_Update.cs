/*
 * Parses and normalizes a request to update a web hook user, in which every field is optional.
 * GetObject validates only the fields that are present, using the same GUID and JsonCommon checks
 * as the insert request, and leaves omitted ones null instead of filling in defaults.
 */
using System;
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
	/// <summary>
	/// WebHookユーザ情報 更新要求Json
	/// </summary>
	[DataContract()]
	public class JsonWebHook_Update : lorrevia.com.Bridge.Json.JsonBase
	{
		public static new JsonWebHook_Update GetObject( string inJsonString )
		{
			JsonWebHook_Update	ret = Deserialize< JsonWebHook_Update >( inJsonString );

			//--- NodeID
			if ( ! string.IsNullOrEmpty( ret.NodeID ) )
			{
				// An empty NodeID, like a null one, is left as it is and not validated, whereas
				// the insert request turns it into an empty string.
				ret.NodeID = ret.NodeID.ToUpper();
				if ( ! GUID.CheckGUIDString_UnFormat( ret.NodeID ) ) throw new JsonCheckException( "Invalid NodeID:" + ret.NodeID );
			}

			//--- UserID
			if ( ret.UserID != null )
			{
				// A supplied UserID brings the password check with it; when UserID is null,
				// UserPassword is returned as parsed without passing through CheckUserPassword.
				ret.UserID = ret.UserID.ToUpper();
				if ( ! GUID.CheckGUIDString_UnFormat( ret.UserID ) ) throw new JsonCheckException( "Invalid UserID:" + ret.UserID );

				//--- UserPassword
				ret.UserPassword = JsonCommon.CheckUserPassword( ret.UserPassword );
			}

			//--- HookName
			if ( ret.HookName != null )
			{
				// The null test lets an empty string reach CheckHookName, while an omitted name
				// stays null; NotificationCD below follows the same rule.
				ret.HookName = JsonCommon.CheckHookName( ret.HookName );
			}

			//--- NotificationCD
			if ( ret.NotificationCD != null )
			{
				ret.NotificationCD = JsonCommon.CheckNotificationCD_SendxxxEx( ret.NotificationCD );
			}

			//--- NotificationType
			if ( ret.NotificationType.HasValue ) ret.NotificationType = JsonCommon.CheckNotificationType( ret.NotificationType.Value );

			return ret;
		}

		public static new string GetJsonString( JsonWebHook_Update inJsonWebHook_Update )
		{
			return Serialize< JsonWebHook_Update >( inJsonWebHook_Update );
		}

		public JsonWebHook_Update()
		{
		}

		public override string GetJsonString()
		{
			return GetJsonString( this );
		}

		[DataMember( IsRequired = false )]
		public string NodeID
		{
			get; set;
		}

		[DataMember( IsRequired = false )]
		public string UserID
		{
			get; set;
		}

		[DataMember( IsRequired = false )]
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
		/// As in the insert request, the UseAnalyze flags pass through unchecked and remain null
		/// when omitted.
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
