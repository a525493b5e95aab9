/*
 * Data contract for the body that creates a module. Unlike the full module record it has no
 * ModuleID. Enable, OpenRange and AccessKeyType are nullable and optional, so leaving them null
 * keeps them out of the JSON entirely. GetObject and GetJsonString convert through the JsonBase
 * helpers.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
	[DataContract()]
	public class JsonModule_Insert : JsonBase
	{
		#region Method

		public static JsonModule_Insert GetObject(string inJsonString)
		{
			return Deserialize<JsonModule_Insert>(inJsonString);
		}
		public static string GetJsonString(JsonModule_Insert inJsonModule_Insert)
		{
			return Serialize<JsonModule_Insert>(inJsonModule_Insert);
		}

		#endregion

		#region Constructor

		public JsonModule_Insert() : base()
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
		/// Code and name are required in incoming JSON, yet each is dropped from output when null.
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string ModuleCD
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string ModuleName
		{
			get;
			set;
		}
		/// <summary>
		/// Nullable, so "not given" (null, omitted from output) stays distinct from an explicit
		/// false.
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
		/// <summary>
		/// AgentType is always emitted, even at the enum's default member, and so is RunNodeType
		/// below.
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public JsonAgentTypeCode AgentType
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public JsonRunNodeTypeCode RunNodeType
		{
			get;
			set;
		}
		/// <summary>
		/// A null OpenRange or AccessKeyType is omitted, which leaves the choice to the receiving
		/// side.
		/// </summary>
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
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public JsonAccessKeyTypeCode? AccessKeyType
		{
			get;
			set;
		}
		/// <summary>
		/// The data flags are plain bools written even when false, so every request states both.
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public bool DataDownload
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public bool DataUpload
		{
			get;
			set;
		}
		#endregion
	}
}
