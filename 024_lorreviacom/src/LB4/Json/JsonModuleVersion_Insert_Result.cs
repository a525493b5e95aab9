/*
 * Data contract holding a module version string and edition number as returned in JSON. Conversion
 * in both directions goes through the JsonBase Serialize and Deserialize helpers.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
	[DataContract()]
	public class JsonModuleVersion_Insert_Result : JsonBase
	{
		#region Method

		public static JsonModuleVersion_Insert_Result GetObject(string inJsonString)
		{
			return Deserialize<JsonModuleVersion_Insert_Result>(inJsonString);
		}
		public static string GetJsonString(JsonModuleVersion_Insert_Result inJsonModuleVersion_Insert_Result)
		{
			return Serialize<JsonModuleVersion_Insert_Result>(inJsonModuleVersion_Insert_Result);
		}

		#endregion

		#region Constructor

		public JsonModuleVersion_Insert_Result() : base()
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
		/// Optional on input yet always emitted, so a null string is written rather than dropped;
		/// ModuleEditionNumber below is required.
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = false)]
		public string ModuleVersionString
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public int ModuleEditionNumber
		{
			get;
			set;
		}
		#endregion
	}
}
