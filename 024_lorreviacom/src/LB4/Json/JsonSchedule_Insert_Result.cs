/*
 * Data contract holding the ScheduleID returned after a schedule is created. Conversion in both
 * directions goes through the JsonBase helpers.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
	[DataContract()]
	public class JsonSchedule_Insert_Result : JsonBase
	{
		#region Method

		public static JsonSchedule_Insert_Result GetObject(string inJsonString)
		{
			return Deserialize<JsonSchedule_Insert_Result>(inJsonString);
		}
		public static string GetJsonString(JsonSchedule_Insert_Result inJsonSchedule_Insert_Result)
		{
			return Serialize<JsonSchedule_Insert_Result>(inJsonSchedule_Insert_Result);
		}

		#endregion

		#region Constructor

		public JsonSchedule_Insert_Result() : base()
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
		public string ScheduleID
		{
			get;
			set;
		}
		#endregion
	}
}
