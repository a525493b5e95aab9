/*
 * Data contract for a partial module update. Every member is optional, either a string or a
 * nullable value, and is omitted when null, so the JSON sent carries only the fields a caller set.
 * It has no ModuleID member.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Json
{
	[DataContract()]
	public class JsonModule_Update : JsonBase
	{
		#region Method

		public static JsonModule_Update GetObject(string inJsonString)
		{
			return Deserialize<JsonModule_Update>(inJsonString);
		}
		public static string GetJsonString(JsonModule_Update inJsonModule_Update)
		{
			return Serialize<JsonModule_Update>(inJsonModule_Update);
		}

		#endregion

		#region Constructor

		public JsonModule_Update() : base()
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

		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string ModuleCD
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string ModuleName
		{
			get;
			set;
		}
		/// <summary>
		/// A null Enable sends nothing, whereas false is sent as false.
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public bool? Enable
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string Category1
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string Category2
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public JsonOpenRangeCode? OpenRange
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string OwnerAttributeCD
		{
			get;
			set;
		}
		#endregion
	}
}
