/*
 * Describes the links between steps in two forms. JsonStepRelay joins a previous and a next step
 * of a task by step ID and code. JsonStepRelayInstance joins step instances of one task instance
 * and adds the step names. Each link holds SelectReturnCDs, with a read-only string view built by
 * Code_LB4BaseInts.MergeCSVString. Both classes serialize through JsonBase's generic helpers, and
 * each instance GetJsonString override delegates to the static one.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
    #region JsonStepRelay

    // <summary>
    // ステップリレー（コード）を表現します
    // </summary>
    [DataContractAttribute]
    public class JsonStepRelay : JsonBase
    {
        #region Deserialize

        /// <summary>
        /// Every member, including SelectReturnCDs, is IsRequired, so JSON lacking any one of them
        /// is rejected on reading.
        /// </summary>
        public static JsonStepRelay GetObject(string inJsonString)
                => Deserialize<JsonStepRelay>(inJsonString);

        #endregion Deserialize

        #region Serialize

        /// <summary>
        /// A null SelectReturnCDs array or null ID string is left out of the output because
        /// EmitDefaultValue is false.
        /// </summary>
        public static string GetJsonString(JsonStepRelay inJsonStepRelay)
                => Serialize<JsonStepRelay>(inJsonStepRelay);

        #endregion Serialize

        public JsonStepRelay() : base() { }

        public override string GetJsonString() { return GetJsonString(this); }

        // ステップリレーＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepRelayID { get; set; }

        // タスクＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskID { get; set; }

        // 前のステップＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string PreviousStepID { get; set; }

        // 前のステップコード
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string PreviousStepCD { get; set; }

        // 選択復帰値コード文字列
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public int[] SelectReturnCDs { get; set; }
        // 選択復帰値コード文字列
        [IgnoreDataMember]
        public string SelectReturnCDsString
        {
            // Renders SelectReturnCDs as one string and is rebuilt on every read. It has no
            // setter, so the return codes can only be changed through the array.
            get { return Code_LB4BaseInts.MergeCSVString(SelectReturnCDs); }
        }

        // 次のステップＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string NextStepID { get; set; }

        // 次のステップコード
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string NextStepCD { get; set; }
    }
    #endregion JsonStepRelay

    #region JsonStepRelayInstance

    // <summary>
    // ステップリレーインスタンスを表現します
    // </summary>
    [DataContractAttribute]
    public class JsonStepRelayInstance : JsonBase
    {
        #region Deserialize

        /// <summary>
        /// Reading needs every member, from StepRelayInstanceID through NextStepName.
        /// </summary>
        public static JsonStepRelayInstance GetObject(string inJsonString)
                => Deserialize<JsonStepRelayInstance>(inJsonString);

        #endregion Deserialize

        #region Serialize

        /// <summary>
        /// Writes the relay instance; null members are omitted even though each is required when
        /// read back.
        /// </summary>
        public static string GetJsonString(JsonStepRelayInstance inJsonStepRelayInstance)
                => Serialize<JsonStepRelayInstance>(inJsonStepRelayInstance);

        #endregion Serialize

        public JsonStepRelayInstance() : base() { }

        public override string GetJsonString() { return GetJsonString(this); }

        // ステップリレーインスタンスＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepRelayInstanceID { get; set; }

        // タスクインスタンスＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskInstanceID { get; set; }

        // 前のステップインスタンスＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string PreviousStepInstanceID { get; set; }

        // 前のステップコード
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string PreviousStepCD { get; set; }

        // 前のステップ名
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string PreviousStepName { get; set; }

        // 選択復帰値コード文字列
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public int[] SelectReturnCDs { get; set; }
        // 選択復帰値コード文字列
        [IgnoreDataMember]
        public string SelectReturnCDsString
        {
            // Same read-only string view as in JsonStepRelay, built here over this instance's own
            // SelectReturnCDs.
            get { return Code_LB4BaseInts.MergeCSVString(SelectReturnCDs); }
        }

        // 次のステップインスタンスＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string NextStepInstanceID { get; set; }

        // 次のステップコード
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string NextStepCD { get; set; }

        // 次のステップ名
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string NextStepName { get; set; }
    }
    #endregion JsonStepRelayInstance
}
