/*
 * Describes one step of a task as a data contract that converts to and from JSON through the
 * generic helpers inherited from JsonBase; the instance GetJsonString passes the object to the
 * static one. It also has three non-serialized views. IsLibraryModule flags certain module types.
 * ScriptText_String converts the script lines to and from a single string through
 * Code_LB4ScriptText. AcceptReturnCDsString is a read-only CSV of the accepted return codes, built
 * by Code_LB4BaseInts.
 */
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonStep : JsonBase
    {
        static public JsonStep GetObject(string inJsonString) { return Deserialize<JsonStep>(inJsonString); }
        static public string GetJsonString(JsonStep inJsonStep) { return Serialize<JsonStep>(inJsonStep); }

        public JsonStep() { }
        override public string GetJsonString() { return GetJsonString(this); }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string StepID { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string StepCD { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string StepName { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string TaskID { get; set; }

        /// <summary>
        /// Non-nullable with EmitDefaultValue = true, so the enum's zero member is written too;
        /// IsLibraryModule reads this value.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public JsonModuleTypeCode ModuleType { get; set; }
        /// <summary>
        /// True only for the Public and Private module types; every other JsonModuleTypeCode value
        /// gives false.
        /// </summary>
        [IgnoreDataMember]
        public bool IsLibraryModule
        {
            get
            {
                if (ModuleType == JsonModuleTypeCode.Public) { return true; }
                if (ModuleType == JsonModuleTypeCode.Private) { return true; }
                return false;
            }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string ModuleID { get; set; }

        /// <summary>
        /// Unlike ModuleType, this non-nullable enum has EmitDefaultValue = false, so its zero
        /// member is left out of the output.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public JsonAgentTypeCode AgentType { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public JsonRunNodeTypeCode RunNodeType { get; set; }

        /// <summary>
        /// The nullable settings that follow are omitted from the JSON while null, so an explicit
        /// false or an enum member appears only after it is set.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonShutdownRequestCode? ShutdownRequest { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonAccessKeyTypeCode? AccessKeyType { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string AccessKeyID { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool? DataDownload { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool? DataUpload { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string ModulePath { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string Arguments { get; set; }

        /// <summary>
        /// The LockAdd_* flags are nullable bools that go with Arguments, EnvironmentVariables,
        /// TargetTags and TargetNodeCDs; null is omitted on output, while false is written.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public bool? LockAdd_Arguments { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string[] ScriptText { get; set; }
        /// <summary>
        /// Presents ScriptText as one string. The getter merges the stored lines, and the setter
        /// assigns ScriptText from the result of splitting the given text, replacing the whole
        /// array.
        /// </summary>
        [IgnoreDataMember]
        public string ScriptText_String
        {
            get { return Code_LB4ScriptText.MergeScriptStrings(ScriptText); }
            set { ScriptText = Code_LB4ScriptText.SplitScriptText(value); }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonScriptTypeCode? ScriptType { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public JsonVariable[] EnvironmentVariables { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public bool? LockAdd_EnvironmentVariables { get; set; }

        /// <summary>
        /// A plain int with EmitDefaultValue = true, so zero is written rather than dropped.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int StartPendingTimeMinutes { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonConsoleEncodingCode? StandardOutputEncoding { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonConsoleEncodingCode? StandardErrorOutputEncoding { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public int[] AcceptReturnCDs { get; set; }
        /// <summary>
        /// Read-only with no setter, so the codes are changed only through the AcceptReturnCDs
        /// array.
        /// </summary>
        [IgnoreDataMember]
        public string AcceptReturnCDsString
        {
            get { return Code_LB4BaseInts.MergeCSVString(AcceptReturnCDs); }
        }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string CompleteExpression { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string AbortExpression { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public bool? CheckStandardErrorOutput { get; set; }

        /// <summary>
        /// The _1st and _Repeat timeouts are plain ints written even when zero, so both values of
        /// each pair always appear in the output.
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int WaitingTimeoutMinutes_1st { get; set; }
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int WaitingTimeoutMinutes_Repeat { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int RunningTimeoutMinutes_1st { get; set; }
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int RunningTimeoutMinutes_Repeat { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string[] TargetTags { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public bool? LockAdd_TargetTags { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string[] TargetNodeCDs { get; set; }

        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public bool? LockAdd_TargetNodeCDs { get; set; }

        /// <summary>
        /// Optional lists of relay entries for the steps before and after this one; each is dropped
        /// from the output when null.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonStep_RelayInfo[] PreviousSteps { get; set; }

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonStep_RelayInfo[] NextSteps { get; set; }
    }
}
