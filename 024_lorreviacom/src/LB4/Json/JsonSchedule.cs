/*
 * Defines two data-contract shapes for a schedule: JsonSchedule, the full record, and
 * JsonSchedule_Update, whose serialized members are all optional and left out of the output when
 * unset. Each class converts to and from JSON through a static GetObject/GetJsonString pair that
 * calls the generic helpers inherited from JsonBase. The instance GetJsonString override passes
 * the object to that static method. JsonSchedule also has read-only, non-serialized properties
 * that turn stored fields into display text: a date plus HH:MM time for the start and end, and
 * comma-joined strings for week types, week numbers, day numbers, times and months.
 */
using System;
using System.Text;

using System.Linq;

using System.Runtime.Serialization;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// Every serialized member here is nullable or a reference type and is marked EmitDefaultValue
    /// = false, so a member left null is dropped from the output and the JSON carries only the
    /// fields the caller set. For the bool? Enable, null is omitted, but an explicit false is still
    /// written.
    /// </summary>
    [DataContract]
    public class JsonSchedule_Update : JsonBase
    {
        /// <summary>
        /// Both statics call the generic helpers inherited from JsonBase, with this class as the
        /// type argument.
        /// </summary>
        static public JsonSchedule_Update GetObject(string inJsonString) { return Deserialize<JsonSchedule_Update>(inJsonString); }
        static public string GetJsonString(JsonSchedule_Update inJsonSchedule_Update) { return Serialize<JsonSchedule_Update>(inJsonSchedule_Update); }

        public JsonSchedule_Update() { }
        override public string GetJsonString() { return GetJsonString(this); }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string ScheduleName { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string CalendarKey { get; set; }

        /// <summary>
        /// Marked IgnoreDataMember, so it is never written or read as JSON, unlike CalendarKey
        /// above; it exists only on the object in memory.
        /// </summary>
        [IgnoreDataMember]
        public string CalendarID { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool? Enable { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string StartDate { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string StartHHMM { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string EndDate { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string EndHHMM { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonWeekTypeCode[] WeekTypes { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int[] WeekNumbers { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int[] DayNumbers { get; set; }

        /// <summary>
        /// Nullable, so an unset shift type is omitted rather than written as the enum's zero
        /// member.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonHolidayShiftTypeCode? HolidayShiftType { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string[] Times { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int[] Months { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string AdditionalArguments { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string AdditionalArgumentsChanges { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string AdditionalEnvironmentVariables { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string AdditionalSelectNodes { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string AdditionalSelectTags { get; set; }
    }

    /// <summary>
    /// Full schedule record. Enable, ScheduleType, HolidayShiftType and Months use EmitDefaultValue
    /// = true, so they are written even at their default: false, the enum's zero member or a null
    /// Months still appear.
    /// </summary>
    [DataContract]
    public class JsonSchedule : JsonBase
    {
        static public JsonSchedule GetObject(string inJsonString) { return Deserialize<JsonSchedule>(inJsonString); }
        static public string GetJsonString(JsonSchedule inJsonSchedule) { return Serialize<JsonSchedule>(inJsonSchedule); }

        public JsonSchedule() { }
        override public string GetJsonString() { return GetJsonString(this); }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string ScheduleID { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string TaskID { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string ScheduleName { get; set; }

        /// <summary>
        /// Serialized in this class, while the update class keeps its CalendarID out of the JSON.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string CalendarID { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string CalendarCD { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public bool Enable { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string StartDate { get; set; }

        /// <summary>
        /// EditStartDateTime reads this as four characters, hours then minutes, for example "0930".
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string StartHHMM { get; set; }

        /// <summary>
        /// Builds display text from three parts: the date from UTCDateTime.ToDisplayDate, a space,
        /// and StartHHMM split into HH:MM. With StartHHMM "0930" the time part is "09:30".
        /// StartHHMM must be non-null and at least four characters long, or Substring throws. Any
        /// characters after the fourth are dropped.
        /// </summary>
        [IgnoreDataMember]
        public string EditStartDateTime
        {
            get
            {
                StringBuilder t_Builder = new StringBuilder();

                t_Builder.Append(new UTCDateTime(StartDate).ToDisplayDate());

                t_Builder.Append(" ");

                t_Builder.Append(StartHHMM.Substring(0, 2));
                t_Builder.Append(":");
                t_Builder.Append(StartHHMM.Substring(2, 2));

                return t_Builder.ToString();
            }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string EndDate { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string EndHHMM { get; set; }

        /// <summary>
        /// Same layout as EditStartDateTime, except that a null EndDate gives an empty string, so
        /// an open-ended schedule shows nothing. The check covers EndDate only: once EndDate is
        /// set, EndHHMM must also be at least four characters long.
        /// </summary>
        [IgnoreDataMember]
        public string EditEndDateTime
        {
            get
            {
                if (EndDate == null) { return String.Empty; }

                StringBuilder t_Builder = new StringBuilder();

                t_Builder.Append(new UTCDateTime(EndDate).ToDisplayDate());

                t_Builder.Append(" ");

                t_Builder.Append(EndHHMM.Substring(0, 2));
                t_Builder.Append(":");
                t_Builder.Append(EndHHMM.Substring(2, 2));

                return t_Builder.ToString();
            }
        }

        /// <summary>
        /// Non-nullable and written at its default, so the zero member of JsonScheduleTypeCode
        /// appears explicitly in the JSON.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public JsonScheduleTypeCode ScheduleType { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonWeekTypeCode[] WeekTypes { get; set; }
        /// <summary>
        /// Joins WeekTypes with commas and no spaces, using each enum value's ToString name. A
        /// comma goes in front of an item only when the builder already holds text, so there is no
        /// leading or trailing comma. An empty array gives an empty string, and a null WeekTypes
        /// makes the foreach throw.
        /// </summary>
        [IgnoreDataMember]
        public string WeekTypes_CSVString
        {
            get
            {
                StringBuilder t_Builder = new StringBuilder();
                foreach (var i_Value in WeekTypes)
                {
                    if (t_Builder.Length > 0) { t_Builder.Append(","); }
                    t_Builder.Append(i_Value.ToString());
                }

                return t_Builder.ToString();
            }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int[] WeekNumbers { get; set; }
        /// <summary>
        /// Same joining as WeekTypes_CSVString, over integers: {1, 3} becomes "1,3".
        /// </summary>
        [IgnoreDataMember]
        public string WeekNumbers_CSVString
        {
            get
            {
                StringBuilder t_Builder = new StringBuilder();
                foreach (var i_Value in WeekNumbers)
                {
                    if (t_Builder.Length > 0) { t_Builder.Append(","); }
                    t_Builder.Append(i_Value.ToString());
                }

                return t_Builder.ToString();
            }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int[] DayNumbers { get; set; }
        /// <summary>
        /// Same comma join over DayNumbers; a null array makes the loop throw instead of returning
        /// an empty string.
        /// </summary>
        [IgnoreDataMember]
        public string DayNumbers_CSVString
        {
            get
            {
                StringBuilder t_Builder = new StringBuilder();
                foreach (var i_Value in DayNumbers)
                {
                    if (t_Builder.Length > 0) { t_Builder.Append(","); }
                    t_Builder.Append(i_Value.ToString());
                }

                return t_Builder.ToString();
            }
        }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public JsonHolidayShiftTypeCode HolidayShiftType { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string[] Times { get; set; }
        /// <summary>
        /// Appends each time string unchanged. The separator test looks at the builder's length, so
        /// an empty first entry adds no text and no comma follows it: ["", "10:00"] gives "10:00".
        /// </summary>
        [IgnoreDataMember]
        public string Times_CSVString
        {
            get
            {
                StringBuilder t_Builder = new StringBuilder();
                foreach (var i_Value in Times)
                {
                    if (t_Builder.Length > 0) { t_Builder.Append(","); }
                    t_Builder.Append(i_Value);
                }

                return t_Builder.ToString();
            }
        }

        /// <summary>
        /// The only array in this class with EmitDefaultValue = true, so a null Months is written
        /// as an explicit null instead of being left out.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public int[] Months { get; set; }
        /// <summary>
        /// Comma join as above: {1, 12} gives "1,12". A null Months throws in the loop, even though
        /// the member itself may be serialized as null.
        /// </summary>
        [IgnoreDataMember]
        public string Months_CSVString
        {
            get
            {
                StringBuilder t_Builder = new StringBuilder();
                foreach (var i_Value in Months)
                {
                    if (t_Builder.Length > 0) { t_Builder.Append(","); }
                    t_Builder.Append(i_Value.ToString());
                }

                return t_Builder.ToString();
            }
        }

        /// <summary>
        /// The five Additional* strings are stored and passed on unchanged; the same five members
        /// appear, all optional, in JsonSchedule_Update.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string AdditionalArguments { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string AdditionalArgumentsChanges { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string AdditionalEnvironmentVariables { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string AdditionalSelectNodes { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string AdditionalSelectTags { get; set; }
    }
}
