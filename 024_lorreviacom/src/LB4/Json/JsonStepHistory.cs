/*
 * Defines the JSON data contract for one step's run record. It covers the task, step and instance
 * IDs, the node and host, the module and script to run, arguments and environment, accepted return
 * codes, status and times, and captured output. The static GetObject and GetJsonString convert
 * between text and object through the inherited Deserialize and Serialize, and the instance
 * GetJsonString takes the same path. Times are carried as long numbers, and each _UTCDateTime
 * property converts them through the inherited GetUTCDateTime and GetTimeNumber helpers, using the
 * _Null variants for optional times. The IgnoreDataMember properties are derived views computed
 * from serialized members, so they never appear in the JSON themselves.
 */
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;


namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// Only DataMember members take part in data contract serialization, so any new field meant for
    /// the JSON needs that attribute.
    /// </summary>
    [DataContract]
    public class JsonStepHistory : JsonBase
    {

        /// <summary>
        /// The type argument of the inherited Deserialize fixes which contract the text is read
        /// into.
        /// </summary>
        public static JsonStepHistory GetObject(string inJsonString) => Deserialize<JsonStepHistory>(inJsonString);
        public static string GetJsonString(JsonStepHistory inJsonStepHistory) => Serialize(inJsonStepHistory);

        public JsonStepHistory()
        {
        }

        /// <summary>
        /// Overrides the base member, so code holding only a JsonBase reference still writes this
        /// type's contract.
        /// </summary>
        public override string GetJsonString() => GetJsonString(this);



        /// <summary>
        /// These identity members are IsRequired, so incoming JSON without one of them fails to
        /// read. With EmitDefaultValue false, a null value is left out on write, so they need
        /// values before serializing if the text is to be read back.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskID { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskCD { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskName { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepID { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepCD { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepName { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepHistoryID { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepInstanceID { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskInstanceID { get; set; }


        /// <summary>
        /// The owner and node members are optional: each is left out when null and may be missing
        /// on read.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string OwnerID { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string OwnerCD { get; set; }


        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string NodeID { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string NodeCD { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string NodeInstanceID { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string HostName { get; set; }



        /// <summary>
        /// EmitDefaultValue true writes the enum even when it holds its zero value.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonModuleTypeCode ModuleType { get; set; }

        [IgnoreDataMember]
        public bool IsLibraryModule
        {
            // Returns true only for the Public and Private module types, and false for every other
            // ModuleType value.
            get
            {
                if (ModuleType == JsonModuleTypeCode.Public) return true;
                if (ModuleType == JsonModuleTypeCode.Private) return true;
                return false;
            }
        }


        /// <summary>
        /// Required on read, but unlike ModuleType and RunNodeType, a zero value of this enum is
        /// not written.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public JsonAgentTypeCode AgentType { get; set; }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonRunNodeTypeCode RunNodeType { get; set; }

        /// <summary>
        /// Nullable, so "no request" is null and is left out of the JSON.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonShutdownRequestCode? ShutdownRequest { get; set; }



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
        /// The script is stored and serialized as an array of strings, and ScriptText_String is a
        /// single-string view over it.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string[] ScriptText { get; set; }

        [IgnoreDataMember]
        public string ScriptText_String
        {
            // Reading joins the array with MergeScriptStrings. Setting replaces the whole array
            // with SplitScriptText's result, so the array, not this property, is what gets
            // serialized.
            get => Code_LB4ScriptText.MergeScriptStrings(ScriptText);
            set => ScriptText = Code_LB4ScriptText.SplitScriptText(value);
        }


        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonScriptTypeCode? ScriptType { get; set; }



        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string Arguments { get; set; }


        /// <summary>
        /// Required on read, so the member must be present in incoming JSON even if the list is
        /// empty.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public JsonVariable[] EnvironmentVariables { get; set; }


        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonConsoleEncodingCode StandardOutputEncoding { get; set; }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonConsoleEncodingCode StandardErrorOutputEncoding { get; set; }


        /// <summary>
        /// Required list of accepted return codes. AcceptReturnCDsString has no setter, so any
        /// change must go through this array.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public int[] AcceptReturnCDs { get; set; }

        /// <summary>
        /// Text form built by Code_LB4BaseInts.MergeCSVString each time it is read. It is not
        /// serialized.
        /// </summary>
        [IgnoreDataMember]
        public string AcceptReturnCDsString { get => Code_LB4BaseInts.MergeCSVString(AcceptReturnCDs); }



        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string CompleteExpression { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AbortExpression { get; set; }

        /// <summary>
        /// Written even when false, so readers always see an explicit value.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool CheckStandardErrorOutput { get; set; }



        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonHistoryStatusCode HistoryStatus { get; set; }

        /// <summary>
        /// Required and written even when zero, so StartTime_UTCDateTime uses the non-null helpers.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public long StartTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime StartTime_UTCDateTime
        {
            get => GetUTCDateTime(StartTime);
            set => StartTime = GetTimeNumber(value);
        }


        /// <summary>
        /// The optional end times are nullable numbers, so their views use the _Null helpers, which
        /// take and return the nullable form.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? EndTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime EndTime_UTCDateTime
        {
            get => GetUTCDateTime_Null(EndTime);
            set => EndTime = GetTimeNumber_Null(value);
        }


        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? EndEntryTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime EndEntryTime_UTCDateTime
        {
            get => GetUTCDateTime_Null(EndEntryTime);
            set => EndEntryTime = GetTimeNumber_Null(value);
        }



        /// <summary>
        /// The access key type and ID are both optional and omitted when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonAccessKeyTypeCode? AccessKeyType { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AccessKeyID { get; set; }



        /// <summary>
        /// Both transfer flags are always written, including false.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool DataDownload { get; set; }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool DataUpload { get; set; }


        /// <summary>
        /// The process start, end and cancel-request times follow the same pattern: a nullable
        /// number plus a _UTCDateTime view through the _Null helpers.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? ProcessStartTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime ProcessStartTime_UTCDateTime
        {
            get => GetUTCDateTime_Null(ProcessStartTime);
            set => ProcessStartTime = GetTimeNumber_Null(value);
        }


        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? ProcessEndTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime ProcessEndTime_UTCDateTime
        {
            get => GetUTCDateTime_Null(ProcessEndTime);
            set => ProcessEndTime = GetTimeNumber_Null(value);
        }


        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? CancelRequestTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime CancelRequestTime_UTCDateTime
        {
            get => GetUTCDateTime_Null(CancelRequestTime);
            set => CancelRequestTime = GetTimeNumber_Null(value);
        }


        /// <summary>
        /// Nullable, so a record without a return code is written without this member.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? ReturnCD { get; set; }



        /// <summary>
        /// The output texts and their overflow flags are all nullable and dropped from the JSON
        /// when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string StandardOutput { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? StandardOutput_overflow { get; set; }


        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string StandardErrorOutput { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? StandardErrorOutput_overflow { get; set; }



        /// <summary>
        /// Optional and omitted when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string LastDataTransportID { get; set; }

    }

}
