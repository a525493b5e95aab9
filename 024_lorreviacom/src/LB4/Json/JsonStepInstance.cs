/*
 * Carries one step instance of a task instance as a data contract: the step's identity, how and
 * where it runs, its timeouts, its current status and its links to neighbouring steps. The static
 * GetObject and GetJsonString pass through JsonBase's generic Deserialize and Serialize, and the
 * instance GetJsonString override routes back to the static one. Members marked IsRequired must be
 * present when JSON is read. Members with EmitDefaultValue false are left out of written JSON when
 * they hold null, zero or false, so WaitingTimeoutMinutes_Repeat at 0 is omitted while
 * WaitingTimeoutMinutes_1st at 0 is written. Properties marked IgnoreDataMember never reach the
 * JSON; they derive a flag or a string from a stored member, or give UTCDateTime views over the
 * nullable long time fields.
 */
using System.Runtime.Serialization;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.LB4.Json
{
    // <summary>
    // ステップインスタンスを表現します
    // </summary>
    [DataContractAttribute]
    public class JsonStepInstance : JsonBase
    {
        #region Deserialize

        /// <summary>
        /// Builds an instance from JSON text through JsonBase.Deserialize. Under data-contract
        /// rules, text that lacks any IsRequired member, such as TaskID or StepStatus, is rejected
        /// rather than read with a default.
        /// </summary>
        public static JsonStepInstance GetObject(string inJsonString)
                => Deserialize<JsonStepInstance>(inJsonString);

        #endregion Deserialize

        #region Serialize

        /// <summary>
        /// Writes an instance through JsonBase.Serialize. Members that hold their default and are
        /// marked EmitDefaultValue false, such as a null ModuleID or a false DataDownload, are
        /// dropped from the output.
        /// </summary>
        public static string GetJsonString(JsonStepInstance inJsonStepInstance)
                => Serialize<JsonStepInstance>(inJsonStepInstance);

        #endregion Serialize

        /// <summary>
        /// Members start at their type defaults, so reference members are null and the enum members
        /// hold their zero value until assigned.
        /// </summary>
        public JsonStepInstance() : base() { }

        /// <summary>
        /// Hands this object to the static GetJsonString, so code that holds only a JsonBase still
        /// gets this type's full member set in the JSON.
        /// </summary>
        public override string GetJsonString() { return GetJsonString(this); }

        // タスクＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskID { get; set; }

        // タスクコード
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskCD { get; set; }

        // タスク名
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskName { get; set; }

        // ステップインスタンスＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepInstanceID { get; set; }

        // ステップＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepID { get; set; }

        // ステップコード
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepCD { get; set; }

        // ステップ名
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string StepName { get; set; }

        // タスクインスタンスＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string TaskInstanceID { get; set; }

        // モジュール種別
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonModuleTypeCode ModuleType { get; set; }
        // ライブラリ種別
        [IgnoreDataMember]
        public bool IsLibraryModule
        {
            // True only for the Public and Private module types; any other ModuleType value gives
            // false. It is recomputed from ModuleType on each read and is never sent.
            get
            {
                if (ModuleType == JsonModuleTypeCode.Public) return true;
                if (ModuleType == JsonModuleTypeCode.Private) return true;
                return false;
            }
        }

        // エージェント種別
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public JsonAgentTypeCode AgentType { get; set; }

        // 実行ノード種別
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonRunNodeTypeCode RunNodeType { get; set; }

        // モジュールＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModuleID { get; set; }

        // モジュールパス
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string ModulePath { get; set; }

        // スクリプト文字列
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string[] ScriptText { get; set; }
        // スクリプト文字列
        [IgnoreDataMember]
        public string ScriptText_String
        {
            // Joins the stored ScriptText array into one string through
            // Code_LB4ScriptText.MergeScriptStrings. The array stays the only stored form, so this
            // value is rebuilt on every read.
            get { return Code_LB4ScriptText.MergeScriptStrings(ScriptText); }
            // Writing replaces the whole ScriptText array with the pieces returned by
            // SplitScriptText, so the JSON carries the script as that array and not as this
            // string.
            set { ScriptText = Code_LB4ScriptText.SplitScriptText(value); }
        }

        // スクリプト種別
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonScriptTypeCode? ScriptType { get; set; }

        // 引数:パス
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public string Arguments { get; set; }

        // 環境変数
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public JsonVariable[] EnvironmentVariables { get; set; }

        // 開始待合時間（分）
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int StartPendingTimeMinutes { get; set; }

        // コンソール出力文字列変換文字コード種別
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonConsoleEncodingCode? StandardOutputEncoding { get; set; }

        // コンソールエラー文字列変換文字コード種別
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonConsoleEncodingCode? StandardErrorOutputEncoding { get; set; }

        // 正常復帰値
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public int[] AcceptReturnCDs { get; set; }
        // 正常復帰値
        [IgnoreDataMember]
        public string AcceptReturnCDsString
        {
            // Read-only view: AcceptReturnCDs is the stored list, and this getter renders it as
            // one string through Code_LB4BaseInts.MergeCSVString. To change the accepted codes,
            // set the array.
            get { return Code_LB4BaseInts.MergeCSVString(AcceptReturnCDs); }
        }

        // 正常復帰判定式
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string CompleteExpression { get; set; }

        // 強制停止判定式
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AbortExpression { get; set; }

        // コンソールエラー検査
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool CheckStandardErrorOutput { get; set; }

        // 初回待合最大時間（分）
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int WaitingTimeoutMinutes_1st { get; set; }

        // ２回目以降の待合最大時間（分）
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public int WaitingTimeoutMinutes_Repeat { get; set; }

        // 初回実行最大時間（分）
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int RunningTimeoutMinutes_1st { get; set; }

        // ２回目以降の実行最大時間（分）
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int RunningTimeoutMinutes_Repeat { get; set; }

        // シャットダウン要求
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonShutdownRequestCode? ShutdownRequest { get; set; }

        // アクセスキー種別
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonAccessKeyTypeCode? AccessKeyType { get; set; }

        // アクセスキーＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AccessKeyID { get; set; }

        // データダウンロード
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public bool DataDownload { get; set; }

        // データアップロード
        [DataMember(EmitDefaultValue = false, IsRequired = true)]
        public bool DataUpload { get; set; }

        // 直前のステップ履歴ＩＤ
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string LastStepHistoryID { get; set; }

        // ステップ状態
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public JsonStepStatusCode StepStatus { get; set; }
        /// <summary>
        /// Derived from StepStatus and not serialized, so it cannot drift from the status that is
        /// actually sent.
        /// </summary>
        [IgnoreDataMember]
        public bool IsCloseStatus
        {
            // Checks five statuses one by one and returns true for any other value. For example,
            // Running gives false, while a status outside the list gives true. A new enum member
            // therefore counts as closed unless it is added to these checks.
            get
            {
                if (StepStatus == JsonStepStatusCode.WaitingForTime) return false;
                if (StepStatus == JsonStepStatusCode.WaitingForStep) return false;
                if (StepStatus == JsonStepStatusCode.Canceling) return false;
                if (StepStatus == JsonStepStatusCode.Running) return false;
                if (StepStatus == JsonStepStatusCode.Disabled) return false;
                // Reached only when StepStatus matches none of the five checks above.
                return true;
            }
        }

        // ステータス更新日時
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? StatusUpdateTime { get; set; }
        /// <summary>
        /// UTCDateTime view of StatusUpdateTime. The nullable long is the form that goes into the
        /// JSON; this property holds no value of its own.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime StatusUpdateTime_UTCDateTime
        {
            // Uses the nullable-aware GetUTCDateTime_Null, because the stored number may be absent
            // when the JSON omitted it.
            get { return JsonBase.GetUTCDateTime_Null(StatusUpdateTime); }
            // Stores the value back as a time number through GetTimeNumber_Null, so the JSON field
            // and this view are always one value.
            set { StatusUpdateTime = JsonBase.GetTimeNumber_Null(value); }
        }

        // 実行予定日時
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? ScheduleTime { get; set; }
        /// <summary>
        /// Same pattern as StatusUpdateTime: a UTCDateTime view over the stored ScheduleTime
        /// number.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime ScheduleTime_UTCDateTime
        {
            // Converts the nullable number through GetUTCDateTime_Null, since ScheduleTime is
            // optional in the JSON.
            get { return JsonBase.GetUTCDateTime_Null(ScheduleTime); }
            // Writes through to ScheduleTime; no separate copy of the date is kept.
            set { ScheduleTime = JsonBase.GetTimeNumber_Null(value); }
        }

        // 次のタイムアウト日時
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? NextTimeout { get; set; }
        /// <summary>
        /// UTCDateTime view over the nullable NextTimeout number.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime NextTimeout_UTCDateTime
        {
            // Converts through the nullable helper, since NextTimeout is optional and may be
            // missing from the JSON.
            get { return JsonBase.GetUTCDateTime_Null(NextTimeout); }
            // Writes back into NextTimeout, so serialization always sees the latest value set
            // here.
            set { NextTimeout = JsonBase.GetTimeNumber_Null(value); }
        }

        // ステータスタイムアウトカウント
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int StatusTimeoutCount { get; set; }

        // タイムアウト通知
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool TimeoutNotification { get; set; }

        // 一時停止中（エージェントが認識した状態）
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public bool InPause { get; set; }

        // 一時停止の有効開始日時
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? PauseEffectTime { get; set; }
        /// <summary>
        /// UTCDateTime view over the nullable PauseEffectTime number.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime PauseEffectTime_UTCDateTime
        {
            // Converts through GetUTCDateTime_Null, since PauseEffectTime is optional.
            get { return JsonBase.GetUTCDateTime_Null(PauseEffectTime); }
            // Writes through to PauseEffectTime so the view and the serialized number stay the
            // same.
            set { PauseEffectTime = JsonBase.GetTimeNumber_Null(value); }
        }

        // ステータス変更法
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonChangeStatusFunctionCode? ChangeStatusFunction { get; set; }

        // ステータス変更日時
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public long? ChangeStatusTime { get; set; }
        /// <summary>
        /// UTCDateTime view over the nullable ChangeStatusTime number.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime ChangeStatusTime_UTCDateTime
        {
            // Converts through GetUTCDateTime_Null, since ChangeStatusTime is optional.
            get { return JsonBase.GetUTCDateTime_Null(ChangeStatusTime); }
            // Writes through to ChangeStatusTime; ChangeStatusTime remains the field that is
            // serialized.
            set { ChangeStatusTime = JsonBase.GetTimeNumber_Null(value); }
        }

        // ステータス変更復帰値
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public int? ChangeStatusReturnCD { get; set; }

        // ターゲットタグ文字列
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string[] TargetTags { get; set; }

        // ターゲットノードコード文字列
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string[] TargetNodeCDs { get; set; }

        // リレー情報（前のステップ）
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonStep_RelayInfo[] PreviousSteps { get; set; }

        // リレー情報（次のステップ）
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public JsonStep_RelayInfo[] NextSteps { get; set; }
    }
}
