/*
 * Holds the JSON reply to a web hook registration, carrying only Token, and converts it to and
 * from text through the base class's generic Serialize and Deserialize helpers.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Json
{
	/// <summary>
	/// WebHookユーザ情報 登録結果Json
	/// </summary>
	[DataContract()]
	public class JsonWebHook_Insert_Result : lorrevia.com.Bridge.Json.JsonBase
	{
		public static new JsonWebHook_Insert_Result GetObject( string inJsonString )
		{
			return Deserialize< JsonWebHook_Insert_Result >( inJsonString );
		}

		public static new string GetJsonString( JsonWebHook_Insert_Result inJsonWebHook_Insert_Result )
		{
			return Serialize< JsonWebHook_Insert_Result >( inJsonWebHook_Insert_Result );
		}

		public JsonWebHook_Insert_Result()
		{
		}

		/// <summary>
		/// Dispatches to this type's static GetJsonString so the instance and static paths give the
		/// same text.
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
	}
}
