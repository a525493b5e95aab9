/*
 * Data contract for the options used when creating an instance. Every member is optional and left
 * out of the JSON when null, so an untouched object serializes with no members. ScheduleTime
 * travels as a nullable number. ScheduleTime_UTCDateTime is an unserialized view over it that
 * converts through the JsonBase _Null helpers on each access.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using System.Runtime.Serialization;

namespace lorrevia.com.LB4.Json
{
	[DataContract()]
	public class JsonOperation_CreateInstance : JsonBase
	{
		#region Method

		public static JsonOperation_CreateInstance GetObject(string inJsonString)
		{
			return Deserialize<JsonOperation_CreateInstance>(inJsonString);
		}
		public static string GetJsonString(JsonOperation_CreateInstance inJsonCreateInstance)
		{
			return Serialize<JsonOperation_CreateInstance>(inJsonCreateInstance);
		}

		#endregion

		#region Constructor

		public JsonOperation_CreateInstance() : base()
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
		public JsonEnterTypeCode? EnterType
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public long? ScheduleTime
		{
			get;
			set;
		}
		/// <summary>
		/// Holds no state of its own: a set writes ScheduleTime and a get reads it back.
		/// </summary>
		[IgnoreDataMember()]
		public UTCDateTime ScheduleTime_UTCDateTime
		{
			get
			{
				return GetUTCDateTime_Null(ScheduleTime);
			}
			set
			{
				ScheduleTime = GetTimeNumber_Null(value);
			}
		}
		/// <summary>
		/// The Additional* members are plain strings passed through unchanged; this type does not
		/// parse them.
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string AdditionalArguments
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string AdditionalArgumentsChanges
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string AdditionalEnvironmentVariables
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string AdditionalSelectNodes
		{
			get;
			set;
		}
		[DataMember(EmitDefaultValue = false, IsRequired = false)]
		public string AdditionalSelectTags
		{
			get;
			set;
		}
		#endregion
	}
}
