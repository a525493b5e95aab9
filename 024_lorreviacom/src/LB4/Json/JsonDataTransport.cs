/*
 * JSON description of one data transfer. It records which step, task, node and host the transfer
 * belongs to, and when it started, ended and was recorded. It also holds the transport, data and
 * direction types, the length, and optional details about stored pieces, an upload and a module.
 * Times are stored as long values with non-serialized UTCDateTime companions that convert through
 * JsonBase.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

using System.Runtime.Serialization;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonDataTransport : JsonBase
    {
        #region Getter/Setter

        /// <summary>
        /// JsonDataTransport 変換（Object⇒Json）
        /// </summary>
        /// <param name="inJsonDataTransport"></param>
        /// <returns></returns>
        public static string GetJsonString(JsonDataTransport inJsonDataTransport) { return Serialize(inJsonDataTransport); }

        /// <summary>
        /// JsonDataTransport インスタンス生成（Json⇒Object）
        /// </summary>
        /// <param name="inJsonString"></param>
        /// <returns></returns>
        public static JsonDataTransport GetObject(string inJsonString) { return Deserialize<JsonDataTransport>(inJsonString); }

        #endregion Getter/Setter


        #region コンストラクター

        /// <summary>
        /// コンストラクター
        /// </summary>
        public JsonDataTransport()
        {
        }

        #endregion コンストラクター

        #region serialize methods

        /// <summary>
        /// Object -> Json 文字列
        /// </summary>
        /// <returns></returns>
        public override string GetJsonString() { return GetJsonString(this); }

        #endregion serialize methods

        #region プロパティ
        #region DataTransports データ転送

        /// <summary>
        /// The transfer ID and the step and task identifiers are required. Because they are marked
        /// not to emit defaults, they are left out when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string DataTransportID { get; set; }

        /// <summary>
        /// StepHistoryID, NodeID, NodeCD and HostName are optional and omitted when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string StepHistoryID { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepInstanceID { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepCD { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepName { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskInstanceID { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskCD { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string NodeID { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string NodeCD { get; set; }

        /// <summary>
        /// 測定ホスト名
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string HostName { get; set; }

        /// <summary>
        /// A required time number, written even when zero.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public long TransportStartTime { get; set; }

        /// <summary>
        /// Not serialized. Get and set convert through TransportStartTime, so there is only one
        /// stored value.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime TransportStartTime_UTCDateTime
        {
            get { return GetUTCDateTime(TransportStartTime); }
            set { TransportStartTime = GetTimeNumber(value); }
        }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public long TransportEndTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime TransportEndTime_UTCDateTime
        {
            get { return GetUTCDateTime(TransportEndTime); }
            set { TransportEndTime = GetTimeNumber(value); }
        }

        /// <summary>
        /// A third timestamp, following the same numeric-plus-companion pattern.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public long TransportEndEntryTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime TransportEndEntryTime_UTCDateTime
        {
            get { return GetUTCDateTime(TransportEndEntryTime); }
            set { TransportEndEntryTime = GetTimeNumber(value); }
        }

        /// <summary>
        /// The three enum codes are required and always emitted, so even an enum's default member
        /// appears in the JSON.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonLB4TransporterTypeCode TransporterType { get; set; }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonLB4TransportDataTypeCode TransportDataType { get; set; }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonLB4TransportDirectionTypeCode TransportDirectionType { get; set; }

        /// <summary>
        /// The required length, written even when zero.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public long DataLength { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string BaseKey { get; set; }

        /// <summary>
        /// These nullable members are omitted only when null. A set value of 0 is still written, so
        /// absent and zero stay distinguishable.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? PieceCount { get; set; }

        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? PieceSizeMB { get; set; }

        /// <summary>
        /// DataRemoved follows the same rule: null is left out, but false is written.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? DataRemoved { get; set; }

        /// <summary>
        /// Four optional strings with a DataUpload prefix, mirroring the step and transport
        /// identifiers above. All are left out when null.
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
        /// Optional module identity and version fields, omitted when null.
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

        #endregion DataTransports データ転送
        #endregion プロパティ
    }
}
