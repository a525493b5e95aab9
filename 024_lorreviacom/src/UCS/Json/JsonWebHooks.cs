/*
 * Wraps an array of JsonWebHook entries for a web hook user listing and converts it to and from
 * JSON through the base class's generic helpers, each entry using JsonWebHook's contract.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Json;

namespace lorrevia.com.UCS.Json
{
	/// <summary>
	/// WebHookユーザ情報一覧 Json
	/// </summary>
	[DataContract()]
	public class JsonWebHooks : lorrevia.com.Bridge.Json.JsonBase
	{
		public static new JsonWebHooks GetObject( string inJsonString )
		{
			return Deserialize< JsonWebHooks >( inJsonString );
		}

		public static new string GetJsonString( JsonWebHooks inJsonWebHooks )
		{
			return Serialize< JsonWebHooks >( inJsonWebHooks );
		}

		public JsonWebHooks()
		{
		}

		public override string GetJsonString()
		{
			return GetJsonString( this );
		}

		[DataMember()]
		public JsonWebHook[] WebHooks
		{
			get; set;
		}
	}
}
