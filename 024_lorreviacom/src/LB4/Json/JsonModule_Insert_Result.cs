/*
 * Data contract holding just the ModuleID returned after a module is created. It converts to and
 * from JSON through the JsonBase helpers.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
	[DataContract()]
	public class JsonModule_Insert_Result : JsonBase
	{
		#region Method

		public static JsonModule_Insert_Result GetObject(string inJsonString)
		{
			return Deserialize<JsonModule_Insert_Result>(inJsonString);
		}
		public static string GetJsonString(JsonModule_Insert_Result inJsonModule_Insert_Result)
		{
			return Serialize<JsonModule_Insert_Result>(inJsonModule_Insert_Result);
		}

		#endregion

		#region Constructor

		public JsonModule_Insert_Result() : base()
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
		/// Required in incoming JSON; left out of output when null.
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string ModuleID
		{
			get;
			set;
		}
		#endregion
	}
}
