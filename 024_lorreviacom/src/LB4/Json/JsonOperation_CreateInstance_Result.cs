/*
 * Data contract holding the TaskInstanceID returned for a created instance. It converts to and
 * from JSON through the JsonBase Serialize and Deserialize helpers.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
	[DataContract()]
	public class JsonOperation_CreateInstance_Result : JsonBase
	{
		#region Method

		public static JsonOperation_CreateInstance_Result GetObject(string inJsonString)
		{
			return Deserialize<JsonOperation_CreateInstance_Result>(inJsonString);
		}
		public static string GetJsonString(JsonOperation_CreateInstance_Result inJsonCreateInstance_Result)
		{
			return Serialize<JsonOperation_CreateInstance_Result>(inJsonCreateInstance_Result);
		}

		#endregion

		#region Constructor

		public JsonOperation_CreateInstance_Result() : base()
		{
			// none
		}

		#endregion

		#region JsonBase Member

		public override string GetJsonString()
		{
			return GetJsonString(this);
		}

		#endregion

		#region Member Properties

		/// <summary>
		/// Required in incoming JSON; omitted from output when null.
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string TaskInstanceID
		{
			get;
			set;
		}
		#endregion
	}
}
