/*
 * Defines the JSON data contract for one log message recorded against a step run, linked to it by
 * StepHistoryID, StepInstanceID and TaskInstanceID. The static GetObject and GetJsonString wrap
 * the inherited Deserialize and Serialize, and the instance override uses the same path.
 * MessageTime and CreateTime are stored as numbers, with _UTCDateTime views converted by the
 * inherited helpers.
 */
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;


namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonStepHistoryLog : JsonBase
    {

        public static JsonStepHistoryLog GetObject(string inJsonString) => Deserialize<JsonStepHistoryLog>(inJsonString);
        public static string GetJsonString(JsonStepHistoryLog inJsonStepHistoryLog) => Serialize(inJsonStepHistoryLog);

        public JsonStepHistoryLog()
        {
        }

        public override string GetJsonString() => GetJsonString(this);



        /// <summary>
        /// These four IDs are required on read and omitted on write when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepHistoryLogID { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepHistoryID { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepInstanceID { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskInstanceID { get; set; }



        /// <summary>
        /// Required and written even when zero, so the view uses the non-null GetUTCDateTime and
        /// GetTimeNumber.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public long MessageTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime MessageTime_UTCDateTime
        {
            get => GetUTCDateTime(MessageTime);
            set => MessageTime = GetTimeNumber(value);
        }



        /// <summary>
        /// A plain int here, whereas JsonStepHistoryLog_Insert uses the JsonLB4MessageCD enum, so
        /// the helper checks of that type are not available on this one.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int MessageCD { get; set; }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonLB4MessageTypeCode MessageType { get; set; }



        /// <summary>
        /// The first line is optional, while the full MessageText is required. The overflow and
        /// MultiLine flags are always written, even when false.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string MessageText_1stLine { get; set; }

        [DataMember(EmitDefaultValue =  false, IsRequired = true)]
        public string MessageText { get; set; }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool MessageText_overflow { get; set; }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool MessageText_MultiLine { get; set; }



        /// <summary>
        /// Also required and always written, with the same non-null conversion as MessageTime.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public long CreateTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime CreateTime_UTCDateTime
        {
            get => GetUTCDateTime(CreateTime);
            set => CreateTime = GetTimeNumber(value);
        }

    }

}
