/*
 * Describes step selects at two levels, together with their insert messages. JsonStepSelect
 * belongs to a step of a task, and JsonStepSelectInstance belongs to a step instance of a task
 * instance; each is keyed by a StepSelectType and a StepSelectKey. JsonStepSelect_Insert carries
 * only that type and key, and JsonStepSelect_Insert_Result returns a StepSelectID. Every class
 * reads and writes JSON through JsonBase's generic Deserialize and Serialize. Each instance
 * GetJsonString override calls the static one, so a base reference serializes with this class's
 * members.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
    #region JsonStepSelect

    // <summary>
    // ステップ選択（コード）を表現します
    // </summary>
    [DataContractAttribute]
    public class JsonStepSelect : JsonBase
    {
        #region Deserialize

        /// <summary>
        /// EditedStepSelectKey is the only optional member; every other member must be present when
        /// reading.
        /// </summary>
        public static JsonStepSelect GetObject(string inJsonString)
                => Deserialize<JsonStepSelect>(inJsonString);

        #endregion Deserialize

        #region Serialize

        /// <summary>
        /// StepSelectType is written even at its enum's zero value because EmitDefaultValue is
        /// true, while null strings such as EditedStepSelectKey are left out.
        /// </summary>
        public static string GetJsonString(JsonStepSelect inJsonStepSelect)
                => Serialize<JsonStepSelect>(inJsonStepSelect);

        #endregion Serialize

        public JsonStepSelect() : base() { }

        /// <summary>
        /// Lets a JsonBase-typed caller serialize this select with all its members.
        /// </summary>
        public override string GetJsonString() { return GetJsonString(this); }

        // ステップ選択ＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepSelectID { get; set; }

        // タスクＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskID { get; set; }

        // 親ステップＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepID { get; set; }

        // ステップ選択種別コード
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonStepSelectTypeCode StepSelectType { get; set; }

        // ステップ選択キー
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepSelectKey { get; set; }

        // 編集後ステップ選択キー（GUI用）
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string EditedStepSelectKey { get; set; }
    }
    #endregion JsonStepSelect

    #region JsonStepSelectInstance

    // <summary>
    // ステップ選択インスタンスを表現します
    // </summary>
    [DataContractAttribute]
    public class JsonStepSelectInstance : JsonBase
    {
        #region Deserialize

        /// <summary>
        /// Unlike JsonStepSelect, this type has no edited key; all five of its members are required
        /// on reading.
        /// </summary>
        public static JsonStepSelectInstance GetObject(string inJsonString)
                => Deserialize<JsonStepSelectInstance>(inJsonString);

        #endregion Deserialize

        #region Serialize

        /// <summary>
        /// Null ID or key strings are omitted on writing, although reading them back requires them.
        /// </summary>
        public static string GetJsonString(JsonStepSelectInstance inJsonStepSelectInstance)
                => Serialize<JsonStepSelectInstance>(inJsonStepSelectInstance);

        #endregion Serialize

        public JsonStepSelectInstance() : base() { }

        public override string GetJsonString() { return GetJsonString(this); }

        // ステップ選択インスタンスＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepSelectInstanceID { get; set; }

        // タスクインスタンスＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskInstanceID { get; set; }

        // 親ステップインスタンスＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepInstanceID { get; set; }

        // ステップ選択種別コード
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonStepSelectTypeCode StepSelectType { get; set; }

        // ステップ選択キー
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepSelectKey { get; set; }
    }
    #endregion JsonStepSelectInstance

    #region JsonStepSelect_Insert

    // <summary>
    // ステップ選択の挿入通知を表現します
    // </summary>
    [DataContractAttribute]
    public class JsonStepSelect_Insert : JsonBase
    {
        #region Deserialize

        /// <summary>
        /// Holds the same two members as JsonStepSelectInstance_Insert, and both are required when
        /// reading.
        /// </summary>
        public static JsonStepSelect_Insert GetObject(string inJsonString)
                => Deserialize<JsonStepSelect_Insert>(inJsonString);

        #endregion Deserialize

        #region Serialize

        /// <summary>
        /// StepSelectType is always written, and StepSelectKey is written only when it is not null.
        /// </summary>
        public static string GetJsonString(JsonStepSelect_Insert inJsonStepSelect_Insert)
                => Serialize<JsonStepSelect_Insert>(inJsonStepSelect_Insert);

        #endregion Serialize

        public JsonStepSelect_Insert() : base() { }

        public override string GetJsonString() { return GetJsonString(this); }

        // ステップ選択種別コード
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonStepSelectTypeCode StepSelectType { get; set; }

        // ステップ選択キー
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepSelectKey { get; set; }
    }
    #endregion JsonStepSelect_Insert

    #region JsonStepSelect_Insert_Result

    // <summary>
    // ステップ選択の挿入通知結果を表現します
    // </summary>
    [DataContractAttribute]
    public class JsonStepSelect_Insert_Result : JsonBase
    {
        #region Deserialize

        /// <summary>
        /// Reads the result, which holds only the required StepSelectID.
        /// </summary>
        public static JsonStepSelect_Insert_Result GetObject(string inJsonString)
                => Deserialize<JsonStepSelect_Insert_Result>(inJsonString);

        #endregion Deserialize

        #region Serialize

        /// <summary>
        /// A null StepSelectID is omitted when written yet is required when read back.
        /// </summary>
        public static string GetJsonString(JsonStepSelect_Insert_Result inJsonStepSelect_Insert_Result) 
                => Serialize<JsonStepSelect_Insert_Result>(inJsonStepSelect_Insert_Result);

        #endregion Serialize

        public JsonStepSelect_Insert_Result() : base() { }

        public override string GetJsonString() { return GetJsonString(this); }

        // ステップ選択ＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepSelectID { get; set; }
    }
    #endregion JsonStepSelect_Insert_Result
}
