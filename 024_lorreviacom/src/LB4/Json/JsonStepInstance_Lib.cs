/*
 * Defines the message types used around a step instance: a cancel-check result, the start notice
 * and its result, and insert requests with their results for step select instances and step
 * relays. Every class follows one pattern: static GetObject and GetJsonString wrap JsonBase's
 * generic Deserialize and Serialize, and the instance GetJsonString override calls the static one.
 * Each _Insert request carries the data to add, and its _Result carries a single ID,
 * StepSelectInstanceID or StepRelayID. The start result bundles a full JsonStepInstance and a
 * JsonStepHistory with optional module transfer settings and step errors.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
    #region JsonStepInstance_CheckCancel_Result

    // <summary>
    // ステップインスタンスのキャンセル要求チェック結果を表現します
    // </summary>
    [DataContractAttribute]
    public class JsonStepInstance_CheckCancel_Result : JsonBase
    {
        #region Deserialize

        /// <summary>
        /// Reads a cancel-check result. CancelRequest is IsRequired, so JSON without it is rejected
        /// rather than read as false.
        /// </summary>
        public static JsonStepInstance_CheckCancel_Result GetObject(string inJsonString)
                => Deserialize<JsonStepInstance_CheckCancel_Result>(inJsonString);

        #endregion Deserialize

        #region Serialize

        /// <summary>
        /// CancelRequest has EmitDefaultValue true, so a false answer is still written explicitly
        /// instead of being omitted.
        /// </summary>
        public static string GetJsonString(JsonStepInstance_CheckCancel_Result inJsonStepInstance_CheckCancel_Result)
                => Serialize<JsonStepInstance_CheckCancel_Result>(inJsonStepInstance_CheckCancel_Result);

        #endregion Serialize

        public JsonStepInstance_CheckCancel_Result() : base() { }

        /// <summary>
        /// Routes a JsonBase-typed call to the static serializer for this type.
        /// </summary>
        public override string GetJsonString() { return GetJsonString(this); }

        // キャンセル要求
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool CancelRequest { get; set; }
    }

    #endregion JsonStepInstance_CheckCancel_Result

    #region JsonStepInstance_Start

    // <summary>
    // ステップインスタンスの開始通知を表現します
    // </summary>
    [DataContractAttribute]
    public class JsonStepInstance_Start : JsonBase
    {
        #region Deserialize

        /// <summary>
        /// Reads a start notice. NodeInstanceID, HostName and StartTime must all be present in the
        /// JSON.
        /// </summary>
        public static JsonStepInstance_Start GetObject(string inJsonString)
                => Deserialize<JsonStepInstance_Start>(inJsonString);

        #endregion Deserialize

        #region Serialize

        /// <summary>
        /// StartTime has EmitDefaultValue true, so even a zero time number is written, while a null
        /// HostName or NodeInstanceID is left out.
        /// </summary>
        public static string GetJsonString(JsonStepInstance_Start inJsonStepInstance_Start)
                => Serialize<JsonStepInstance_Start>(inJsonStepInstance_Start);

        #endregion Serialize

        public JsonStepInstance_Start() : base() { }

        public override string GetJsonString() { return GetJsonString(this); }

        // ノードインスタンスＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string NodeInstanceID { get; set; }

        // ホスト名
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string HostName { get; set; }

        // 開始日時
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public long StartTime { get; set; }
        /// <summary>
        /// UTCDateTime view over StartTime. It uses the non-nullable GetUTCDateTime and
        /// GetTimeNumber, because StartTime is a plain long that always has a value.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime StartTime_UTCDateTime
        {
            get { return JsonBase.GetUTCDateTime(StartTime); }
            // Setting this replaces the stored number, so the view and StartTime cannot diverge.
            set { StartTime = JsonBase.GetTimeNumber(value); }
        }
    }
    #endregion JsonStepInstance_Start

    #region JsonStepInstance_Start_Result

    // <summary>
    // ステップインスタンスの開始通知結果を表現します
    // </summary>
    [DataContractAttribute]
    public class JsonStepInstance_Start_Result : JsonBase
    {
        #region Deserialize

        /// <summary>
        /// Reads a start result. StepInstance and StepHistory are required nested objects; the
        /// module fields and StepErrors are optional and stay null when absent.
        /// </summary>
        public static JsonStepInstance_Start_Result GetObject(string inJsonString)
                => Deserialize<JsonStepInstance_Start_Result>(inJsonString);

        #endregion Deserialize

        #region Serialize

        /// <summary>
        /// Optional module fields that are left null are omitted from the output, so a result with
        /// no module carries only the instance, the history and any errors.
        /// </summary>
        public static string GetJsonString(JsonStepInstance_Start_Result inJsonStepInstance_Start_Result)
                => Serialize<JsonStepInstance_Start_Result>(inJsonStepInstance_Start_Result);

        #endregion Serialize

        public JsonStepInstance_Start_Result() : base() { }

        /// <summary>
        /// Serializes through the static method so the nested StepInstance and StepHistory are
        /// written as part of this object.
        /// </summary>
        public override string GetJsonString() { return GetJsonString(this); }

        // ステップインスタンス
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public JsonStepInstance StepInstance { get; set; }

        // ステップ履歴
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public JsonStepHistory StepHistory { get; set; }

        #region モジュール関連

        // モジュール相対パス
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModuleRelativePath { get; set; }

        // モジュールバイト長
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? ModuleLength { get; set; }

        // モジュールの分割単位（メガバイト）
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? ModulePieceSizeMB { get; set; }

        // モジュールの暗号化基本キー
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModuleBaseKey { get; set; }

        // モジュールファイルのデータデコードをスキップするフラグ
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? ModuleSkipDataDecode { get; set; }

        // モジュールファイルのデータエンコードをスキップするフラグ
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public bool? ModuleSkipDataEncode { get; set; }

        // モジュールＡＰＩ用クレデンシャル
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModuleAPICredential { get; set; }

        #endregion モジュール関連

        #region ステップエラー情報

        // エラー情報
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonErrorInfo[] StepErrors { get; set; }

        #endregion ステップエラー情報
    }
    #endregion JsonStepInstance_Start_Result

    #region JsonStepSelectInstance_Insert

    // <summary>
    // ステップ選択インスタンスの挿入通知を表現します
    // </summary>
    [DataContractAttribute]
    public class JsonStepSelectInstance_Insert : JsonBase
    {
        #region Deserialize

        /// <summary>
        /// Reads an insert request for a step select instance; both StepSelectType and
        /// StepSelectKey are required.
        /// </summary>
        public static JsonStepSelectInstance_Insert GetObject(string inJsonString)
                => Deserialize<JsonStepSelectInstance_Insert>(inJsonString);

        #endregion Deserialize

        #region Serialize

        /// <summary>
        /// StepSelectType is written even at its enum's zero value, while a null StepSelectKey is
        /// left out.
        /// </summary>
        public static string GetJsonString(JsonStepSelectInstance_Insert inJsonStepSelectInstance_Insert)
                => Serialize<JsonStepSelectInstance_Insert>(inJsonStepSelectInstance_Insert);

        #endregion Serialize

        public JsonStepSelectInstance_Insert() : base() { }

        public override string GetJsonString() { return GetJsonString(this); }

        // ステップ選択種別コード
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonStepSelectTypeCode StepSelectType { get; set; }

        // ステップ選択キー
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepSelectKey { get; set; }
    }
    #endregion JsonStepSelectInstance_Insert

    #region JsonStepSelectInstance_Insert_Result

    // <summary>
    // ステップ選択インスタンスの挿入通知結果を表現します
    // </summary>
    [DataContractAttribute]
    public class JsonStepSelectInstance_Insert_Result : JsonBase
    {
        #region Deserialize

        /// <summary>
        /// Reads the insert result, whose only member is the StepSelectInstanceID and is required.
        /// </summary>
        public static JsonStepSelectInstance_Insert_Result GetObject(string inJsonString)
                => Deserialize<JsonStepSelectInstance_Insert_Result>(inJsonString);

        #endregion Deserialize

        #region Serialize

        /// <summary>
        /// A null StepSelectInstanceID is omitted when written, so the output can then be empty of
        /// members.
        /// </summary>
        public static string GetJsonString(JsonStepSelectInstance_Insert_Result inJsonStepSelectInstance_Insert_Result)
                => Serialize<JsonStepSelectInstance_Insert_Result>(inJsonStepSelectInstance_Insert_Result);

        #endregion Serialize

        public JsonStepSelectInstance_Insert_Result() : base() { }

        public override string GetJsonString() { return GetJsonString(this); }

        // ステップ選択インスタンスＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepSelectInstanceID { get; set; }
    }
    #endregion JsonStepSelectInstance_Insert_Result

    #region JsonStepRelay_Insert

    // <summary>
    // ステップリレーの挿入通知を表現します
    // </summary>
    [DataContractAttribute]
    public class JsonStepRelay_Insert : JsonBase
    {
        #region Deserialize

        /// <summary>
        /// Reads a relay insert request. PreviousStepKey and NextStepKey are required, while
        /// SelectReturnCDs is optional, so a relay read without it leaves the array null.
        /// </summary>
        public static JsonStepRelay_Insert GetObject(string inJsonString)
                => Deserialize<JsonStepRelay_Insert>(inJsonString);

        #endregion Deserialize

        #region Serialize

        /// <summary>
        /// A null or unset SelectReturnCDs is left out of the output because EmitDefaultValue is
        /// false.
        /// </summary>
        public static string GetJsonString(JsonStepRelay_Insert inJsonStepRelay_Insert)
                => Serialize<JsonStepRelay_Insert>(inJsonStepRelay_Insert);

        #endregion Serialize

        public JsonStepRelay_Insert() : base() { }

        public override string GetJsonString() { return GetJsonString(this); }

        // １つ前のステップキー
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string PreviousStepKey { get; set; }

        // 復帰値
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int[] SelectReturnCDs { get; set; }

        // 次のステップキー
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string NextStepKey { get; set; }
    }
    #endregion JsonStepRelay_Insert

    #region JsonStepRelay_Insert_Result

    // <summary>
    // ステップリレーの挿入通知結果を表現します
    // </summary>
    [DataContractAttribute]
    public class JsonStepRelay_Insert_Result : JsonBase
    {
        #region Deserialize

        /// <summary>
        /// Reads the relay insert result, which carries only the required StepRelayID.
        /// </summary>
        public static JsonStepRelay_Insert_Result GetObject(string inJsonString)
                => Deserialize<JsonStepRelay_Insert_Result>(inJsonString);

        #endregion Deserialize

        #region Serialize

        /// <summary>
        /// Writes the result. A null StepRelayID is omitted because EmitDefaultValue is false.
        /// </summary>
        public static string GetJsonString(JsonStepRelay_Insert_Result inJsonStepRelay_Insert_Result)
                => Serialize<JsonStepRelay_Insert_Result>(inJsonStepRelay_Insert_Result);

        #endregion Serialize

        public JsonStepRelay_Insert_Result() : base() { }

        public override string GetJsonString() { return GetJsonString(this); }

        // ステップリレーＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepRelayID { get; set; }
    }
    #endregion JsonStepRelay_Insert_Result
}
