/*
 * Data contract for one module record: its identity and name, classification, execution and access
 * settings, and data-transfer switches. GetObject and GetJsonString map between this object and
 * JSON through the JsonBase helpers, and the instance GetJsonString serializes itself. The
 * DataMember flags decide which members must appear in incoming JSON and which are dropped from
 * output when they hold their default value.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Json
{
	[DataContract()]
	public class JsonModule : JsonBase
	{
		#region Method

		public static JsonModule GetObject(string inJsonString)
		{
			return Deserialize<JsonModule>(inJsonString);
		}
		public static string GetJsonString(JsonModule inJsonModule)
		{
			return Serialize<JsonModule>(inJsonModule);
		}

		#endregion

		#region Constructor

		public JsonModule() : base()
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
		/// The identity strings are required in incoming JSON but are left out of output when null.
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string ModuleID
		{
			get;
			set;
		}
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
		/// Enable, AgentType and the two data flags set EmitDefaultValue = true, so false or the
		/// enum's default member is still written out.
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public bool Enable
		{
			get;
			set;
		}
		/// <summary>
		/// Both categories are optional on input and omitted from output when null.
		/// </summary>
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
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public JsonAgentTypeCode AgentType
		{
			get;
			set;
		}
		/// <summary>
		/// RunNodeType, OpenRange and AccessKeyType are marked to be left out when they hold the
		/// enum's default member, although input must carry them.
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public JsonRunNodeTypeCode RunNodeType
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public JsonOpenRangeCode OpenRange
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
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public JsonAccessKeyTypeCode AccessKeyType
		{
			get;
			set;
		}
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
