/*
 * Data contract for the body that creates a schedule. It holds a name, an optional calendar key,
 * an enable flag, start and end bounds as strings, a schedule type with week, day and month
 * selectors, a holiday-shift rule, run times, and additional run settings. Null members are
 * omitted, so only the selectors a caller fills in reach the JSON. GetObject and GetJsonString
 * convert through the JsonBase helpers.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
	[DataContract()]
	public class JsonSchedule_Insert : JsonBase
	{
		#region Method

		public static JsonSchedule_Insert GetObject(string inJsonString)
		{
			return Deserialize<JsonSchedule_Insert>(inJsonString);
		}
		public static string GetJsonString(JsonSchedule_Insert inJsonSchedule_Insert)
		{
			return Serialize<JsonSchedule_Insert>(inJsonSchedule_Insert);
		}

		#endregion

		#region Constructor

		public JsonSchedule_Insert() : base()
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

		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string ScheduleName
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string CalendarKey
		{
			get;
			set;
		}
		/// <summary>
		/// Marked IgnoreDataMember, so CalendarID never appears in the JSON and only CalendarKey is
		/// sent.
		/// </summary>
		[IgnoreDataMember]
		public string CalendarID
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public bool? Enable
		{
			get;
			set;
		}
		/// <summary>
		/// Dates and HHMM times are plain strings, and their format is not checked here.
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string StartDate
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string StartHHMM
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string EndDate
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string EndHHMM
		{
			get;
			set;
		}
		/// <summary>
		/// ScheduleType and HolidayShiftType are always written, even at the enum's default member.
		/// </summary>
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public JsonScheduleTypeCode ScheduleType
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public JsonWeekTypeCode[] WeekTypes
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public int[] WeekNumbers
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public int[] DayNumbers
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = true, IsRequired = true)]
		public JsonHolidayShiftTypeCode HolidayShiftType
		{
			get;
			set;
		}
		/// <summary>
		/// Times is required on input but dropped from output when null.
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string[] Times
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public int[] Months
		{
			get;
			set;
		}
		/// <summary>
		/// The Additional* strings are required on input here, unlike in
		/// JsonOperation_CreateInstance, though each is still dropped from output when null.
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string AdditionalArguments
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string AdditionalArgumentsChanges
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string AdditionalEnvironmentVariables
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string AdditionalSelectNodes
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string AdditionalSelectTags
		{
			get;
			set;
		}
		#endregion
	}
}
