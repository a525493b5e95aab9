/*
 * Data contract holding the StepSelectInstanceID returned after a step-select request. It converts
 * to and from JSON through the JsonBase helpers.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
	[DataContract()]
	public class JsonOperation_InsertStepSelectInstance_Result : JsonBase
	{
		#region Method

		public static JsonOperation_InsertStepSelectInstance_Result GetObject(string inJsonString)
		{
			return Deserialize<JsonOperation_InsertStepSelectInstance_Result>(inJsonString);
		}
		public static string GetJsonString(JsonOperation_InsertStepSelectInstance_Result inJsonChangeScheduleTime)
		{
			return Serialize<JsonOperation_InsertStepSelectInstance_Result>(inJsonChangeScheduleTime);
		}

		#endregion

		#region Constructor

		public JsonOperation_InsertStepSelectInstance_Result() : base()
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
		/// Required in incoming JSON; dropped from output when null.
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string StepSelectInstanceID
		{
			get;
			set;
		}
		#endregion
	}
}
