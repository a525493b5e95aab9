/*
 * Defines the JSON data contract for inserting one step-log message, keyed by StepHistoryLogID and
 * NodeInstanceID. Optional members carry detail for module and data transfers, data uploads, the
 * return code and captured output. MessageCD is the JsonLB4MessageCD enum, and three ignored
 * properties sort it into nested sets of transfer-end codes for code that branches on the message
 * kind. Conversion uses the same pattern as the other contracts: the static GetObject and
 * GetJsonString over the inherited Deserialize and Serialize.
 */
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;


namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonStepHistoryLog_Insert : JsonBase
    {

        public static JsonStepHistoryLog_Insert GetObject(string inJsonString) => Deserialize<JsonStepHistoryLog_Insert>(inJsonString);
        public static string GetJsonString(JsonStepHistoryLog_Insert inJsonStepHistoryLog_Insert) => Serialize(inJsonStepHistoryLog_Insert);

        public JsonStepHistoryLog_Insert()
        {
        }

        public override string GetJsonString() => GetJsonString(this);



        /// <summary>
        /// Both keys are required on read and left out on write when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepHistoryLogID { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string NodeInstanceID { get; set; }



        /// <summary>
        /// Required and written even when zero, converted through the non-null helpers.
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
        /// Written even at the enum's zero value, so the code is always present in the JSON.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonLB4MessageCD MessageCD { get; set; }

        [IgnoreDataMember]
        public bool IsTransportEndMessageCD
        {
            // Returns true for four codes: public and private module download end, data download
            // end and data upload end. For example, DataUploadEnd gives true here but false in
            // IsDownloadEndMessageCD.
            get
            {
                if (MessageCD == JsonLB4MessageCD.PublicModuleDownloadEnd) return true;
                if (MessageCD == JsonLB4MessageCD.PrivateModuleDownloadEnd) return true;
                if (MessageCD == JsonLB4MessageCD.DataDownloadEnd) return true;
                if (MessageCD == JsonLB4MessageCD.DataUploadEnd) return true;
                return false;
            }
        }

        [IgnoreDataMember]
        public bool IsDownloadEndMessageCD
        {
            // The same set minus DataUploadEnd, so every code that is true here is also true in
            // IsTransportEndMessageCD.
            get
            {
                if (MessageCD == JsonLB4MessageCD.PublicModuleDownloadEnd) return true;
                if (MessageCD == JsonLB4MessageCD.PrivateModuleDownloadEnd) return true;
                if (MessageCD == JsonLB4MessageCD.DataDownloadEnd) return true;
                return false;
            }
        }

        [IgnoreDataMember]
        public bool IsDownloadModuleEndMessageCD
        {
            // The narrowest set, holding only the public and private module download ends, and
            // each of them also counts as a download end and a transfer end.
            get
            {
                if (MessageCD == JsonLB4MessageCD.PublicModuleDownloadEnd) return true;
                if (MessageCD == JsonLB4MessageCD.PrivateModuleDownloadEnd) return true;
                return false;
            }
        }



        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonLB4MessageTypeCode MessageType { get; set; }



        /// <summary>
        /// Free text with a nullable overflow flag, and both are left out of the JSON when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AdditionalText { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? AdditionalText_overflow { get; set; }



        /// <summary>
        /// TransportLength and TransportStartTime are nullable and omitted when null. The start
        /// time's view goes through the _Null helpers.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? TransportLength { get; set; }


        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? TransportStartTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime TransportStartTime_UTCDateTime
        {
            get => GetUTCDateTime_Null(TransportStartTime);
            set => TransportStartTime = GetTimeNumber_Null(value);
        }



        /// <summary>
        /// The module members match those in JsonStepHistory and are all optional.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModuleID { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModuleCD { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModuleName { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModuleVersionID { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModuleVersionString { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModulePath { get; set; }



        /// <summary>
        /// The step and transport IDs linked to a data upload, each omitted when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string DataUploadStepInstanceID { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string DataUploadStepCD { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string DataUploadStepName { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string DataUploadDataTransportID { get; set; }



        /// <summary>
        /// The return code and output members are nullable and written only when set.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? ReturnCD { get; set; }



        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string StandardOutput { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? StandardOutput_overflow { get; set; }


        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string StandardErrorOutput { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? StandardErrorOutput_overflow { get; set; }



        /// <summary>
        /// The upload base key, transport ID and piece count are each optional and dropped when
        /// null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string DataUploadBaseKey { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string DataTransportID { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? DataUploadPieceCount { get; set; }



        /// <summary>
        /// Nullable like the other upload members, so it is absent from the JSON unless set.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? DataUploadPieceSizeMB { get; set; }

    }

}
