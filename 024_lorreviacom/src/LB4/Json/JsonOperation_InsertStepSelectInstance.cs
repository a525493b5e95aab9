/*
 * Data contract for a request that pairs a step-select type with a key. GetObject and
 * GetJsonString convert it through the JsonBase helpers.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
	[DataContract()]
	public class JsonOperation_InsertStepSelectInstance : JsonBase
	{
		#region Method

		public static JsonOperation_InsertStepSelectInstance GetObject(string inJsonString)
		{
			return Deserialize<JsonOperation_InsertStepSelectInstance>(inJsonString);
		}
		public static string GetJsonString(JsonOperation_InsertStepSelectInstance inJsonChangeScheduleTime)
		{
			return Serialize<JsonOperation_InsertStepSelectInstance>(inJsonChangeScheduleTime);
		}

		#endregion

		#region Constructor

		public JsonOperation_InsertStepSelectInstance() : base()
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
		/// Always written, even at the enum's default member; StepSelectKey below is required on
		/// input but left out of output when null.
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public JsonStepSelectTypeCode StepSelectType
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string StepSelectKey
		{
			get;
			set;
		}
		#endregion
	}
}
