/*
 * Describes the state of one task instance as a data contract, covering its identity, the settings
 * taken from its task, status, times and counts of steps in each state. Every time is stored as a
 * 64-bit number, which is the serialized form. Each time has a non-serialized UTCDateTime property
 * that converts through JsonBase on every access. EnterTime and StatusUpdateTime are required
 * plain Int64 values and use the plain helpers, while ScheduleTime, PauseEffectTime, StartTime and
 * EndTime are nullable and use the _Null helpers. IsCloseStatus derives an open or closed flag
 * from TaskStatus.
 */
using System;
using System.Threading.Tasks;

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// TaskInstance登録JSON定義
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class JsonTaskInstance : lorrevia.com.Bridge.Json.JsonBase
    {
        /// <summary>
        /// Jsonをコンストラクトします。
        /// </summary>
        /// <param name="inJsonString">パースするJson文字列</param>
        public static JsonTaskInstance GetObject(string inJsonString)
        {
            // Every member is IsRequired except EnterTaskInstanceID, EnterStepInstanceID,
            // ScheduleTime, ScheduleID, PauseEffectTime, StartTime and EndTime. Under the
            // data-contract rules, a document missing any other key, for instance one of the step
            // counts, is rejected rather than read with 0.
            return lorrevia.com.Bridge.Json.JsonBase.Deserialize<JsonTaskInstance>(inJsonString);
        }

        /// <summary>
        /// JsonTaskインスタンスを直列化します
        /// </summary>
        /// <param name="inJsonTaskInstance">直列化するJsonTaskInstanceインスタンス</param>
        public static string GetJsonString(JsonTaskInstance inJsonTaskInstance)
        {
            // Required value-type members carry EmitDefaultValue true, so booleans, enums, the two
            // required times and all step counts are written even when false, the default or 0. A
            // freshly built instance thus emits every count as 0. Optional times and IDs are left
            // out while null.
            return lorrevia.com.Bridge.Json.JsonBase.Serialize<JsonTaskInstance>(inJsonTaskInstance);
        }

        /// <summary>
        /// JsonTaskInstanceの新しいインスタンスを構成します。
        /// </summary>
        public JsonTaskInstance() { }

        #region " 派生クラスにオーバーライドが必要なメソッド群 "

        /// <summary>
        /// Json文字列を作成します。
        /// </summary>
        public override string GetJsonString()
        {
            // Passing this makes the call resolve to the static overload, not to this override, so
            // it does not recurse.
            return GetJsonString(this);
        }
        #endregion

        #region " TaskInstanceID プロパティ "
        
        /// <summary>
        /// タスクインスタンスIDを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = true)]
        public string TaskInstanceID { get; set; }

        #endregion

        #region " TaskID プロパティ "
        
        /// <summary>
        /// タスクIDを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = true)]
        public string TaskID { get; set; }

        #endregion

        #region " TaskCD プロパティ "

        /// <summary>
        /// タスクコードを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = true)]
        public string TaskCD { get; set; }

        #endregion

        #region " TaskName プロパティ "

        /// <summary>
        /// グループ名を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = true)]
        public string TaskName { get; set; }

        #endregion

        #region " TaskDescription プロパティ "
        
        /// <summary>
        /// 説明を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = true)]
        public string TaskDescription { get; set; }

        #endregion

        #region " TaskBillingType プロパティ "
        
        /// <summary>
        /// 起動方式を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, // Json型列挙子に対し、Empty決め打ちで値出力
            IsRequired       = true)]
        public JsonTaskBillingTypeCode TaskBillingType { get; set; }

        #endregion

        #region " SameTaskControl プロパティ "
        
        /// <summary>
        /// タスク同時実行制御を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, // Json型列挙子に対し、Empty決め打ちで値出力
            IsRequired       = true)]
        public JsonSameTaskControlCode SameTaskControl { get; set; }

        #endregion

        #region " PauseSettingTimeMinutes プロパティ "
        
        /// <summary>
        /// 一時中断設定時間を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, // int型の為、0/1としてなくても出力
            IsRequired       = true)]
        public int PauseSettingTimeMinutes { get; set; }

        #endregion
        
        #region " CancelRequest プロパティ "
        
        /// <summary>
        /// 強制終了要求を取得または設定します。trueで強制中止要求
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, // bool型なので、0/1としてなくても出力
            IsRequired       = true)]
        public bool CancelRequest { get; set; }

        #endregion

        #region " EnterTime プロパティ "
        
        /// <summary>
        /// タスクインスタンス登録日時(ミリ秒)を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, // Currently数値として0がくるのを許容しないと、致命的不具合
            IsRequired       = true)]
        public Int64 EnterTime { get; set; }

        /// <summary>
        /// タスクインスタンス登録日時を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public lorrevia.com.Bridge.Common.UTCDateTime EnterTime_UTCDateTime
        {
            // EnterTime is a required plain Int64, so the getter uses GetUTCDateTime rather than
            // the _Null variant. The conversion runs on every read.
            get
            {
                return lorrevia.com.Bridge.Json.JsonBase.GetUTCDateTime(this.EnterTime);
            }
            // The setter stores the number from GetTimeNumber into EnterTime, which is the member
            // that is serialized.
            set
            {
                this.EnterTime = lorrevia.com.Bridge.Json.JsonBase.GetTimeNumber(value);
            }
        }
        #endregion

        #region " EnterType プロパティ "
        
        /// <summary>
        /// タスク登録種別を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, // Json型列挙子に対し、Empty決め打ちで値出力
            IsRequired       = true)]
        public JsonEnterTypeCode EnterType { get; set; }

        #endregion

        #region " EnterTaskInstanceID プロパティ "
        
        /// <summary>
        /// 元となったタスクインスタンスを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public string EnterTaskInstanceID { get; set; }

        #endregion

        #region " EnterStepInstanceID プロパティ "
        
        /// <summary>
        /// 元となったステップインスタンスを取得または設定します
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public string EnterStepInstanceID { get; set; }

        #endregion

        #region " TaskStatus プロパティ "
        
        /// <summary>
        /// インスタンスステータスを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true,  // Json型列挙子に対し、Empty決め打ちで値出力
            IsRequired       = true)]
        public JsonTaskStatusCode TaskStatus { get; set; }
       
        /// <summary>
        /// インスタンスステータスクローズを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public bool IsCloseStatus
        {
            // The flag is computed from TaskStatus on every read and is not serialized. For
            // example, TaskStatus Running gives false, while any status other than Waiting and
            // Running gives true.
            get
            {
                // A waiting instance is still open.
                if (this.TaskStatus == JsonTaskStatusCode.Waiting) return false;
                // A running instance is still open.
                if (this.TaskStatus == JsonTaskStatusCode.Running) return false;
                // Every remaining status counts as closed. A status added to JsonTaskStatusCode is
                // therefore treated as closed unless another check is placed above.
                return true;
            }
        }

        #endregion

        #region " TaskCondition プロパティ "
        
        /// <summary>
        /// タスク戻り条件を取得または設定し。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, // Json型列挙子に対し、Empty決め打ちで値出力
            IsRequired       = true)]
        public JsonTaskConditionCode TaskCondition { get; set; }

        #endregion

        #region " ScheduleTime プロパティ "

        /// <summary>
        /// スケジュール日時(ミリ秒)を取得または設定します。
        ///  (実行予定日時と同義。24時間表記。UTC+9Clock。空白の場合は、登録した日時が採用されます。)
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public Int64? ScheduleTime { get; set; }

        /// <summary>
        /// スケジュール日時を取得または設定します。
        ///  (実行予定日時と同義。24:00表記。UTC+9Clock。空白の場合は、登録した日時が採用されます。)
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public lorrevia.com.Bridge.Common.UTCDateTime ScheduleTime_UTCDateTime
        {
            // ScheduleTime is Int64? and is null when the JSON omitted it, so the getter uses
            // GetUTCDateTime_Null on each read.
            get
            {
                return lorrevia.com.Bridge.Json.JsonBase.GetUTCDateTime_Null(this.ScheduleTime);
            }
            // The setter converts back with GetTimeNumber_Null into the nullable field. Whether
            // the key is written depends on that field being non-null, since EmitDefaultValue is
            // false.
            set
            {
                this.ScheduleTime = lorrevia.com.Bridge.Json.JsonBase.GetTimeNumber_Null(value);
            }
        }
        #endregion

        #region " ScheduleID プロパティ "
        
        /// <summary>
        ///  スケジュールIDを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public string ScheduleID { get; set; }

        #endregion

        #region " InPause プロパティ "
        
        /// <summary>
        /// 一時中断中フラグを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, // bool型なので、0/1としてなくても出力
            IsRequired       = true)]
        public bool InPause { get; set; }

        #endregion

        #region " PauseEffectTime プロパティ "

        /// <summary>
        /// 一時中断有効時間(ミリ秒)
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public Int64? PauseEffectTime { get; set; }

        /// <summary>
        /// 一時中断有効時間を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public lorrevia.com.Bridge.Common.UTCDateTime PauseEffectTime_UTCDateTime
        {
            // PauseEffectTime is optional and nullable, so the _Null conversion is used on each
            // read.
            get
            {
                return lorrevia.com.Bridge.Json.JsonBase.GetUTCDateTime_Null(this.PauseEffectTime);
            }
            // The converted number is stored in PauseEffectTime. When it is null, the key is left
            // out of the JSON.
            set
            {
                this.PauseEffectTime = lorrevia.com.Bridge.Json.JsonBase.GetTimeNumber_Null(value);
            }
        }
        #endregion

        #region " StartTime プロパティ "

        /// <summary>
        /// タスク実行開始日時(ミリ秒)を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public Int64? StartTime { get; set; }

        /// <summary>
        /// タスク実行開始日時を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public lorrevia.com.Bridge.Common.UTCDateTime StartTime_UTCDateTime
        {
            // StartTime is nullable, and the getter converts it through GetUTCDateTime_Null every
            // time it is read.
            get
            {
                return lorrevia.com.Bridge.Json.JsonBase.GetUTCDateTime_Null(this.StartTime);
            }
            // The setter writes the GetTimeNumber_Null result into StartTime, the serialized
            // member.
            set
            {
                this.StartTime = lorrevia.com.Bridge.Json.JsonBase.GetTimeNumber_Null(value);
            }
        }
        #endregion

        #region " EndTime プロパティ "
        
        /// <summary>
        /// タスク実行完了日時(ミリ秒)を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public Int64? EndTime { get; set; }

        /// <summary>
        /// タスク実行完了日時を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public lorrevia.com.Bridge.Common.UTCDateTime EndTime_UTCDateTime
        {
            // EndTime is nullable and optional, so the _Null helper converts it on each read.
            get
            {
                return lorrevia.com.Bridge.Json.JsonBase.GetUTCDateTime_Null(this.EndTime);
            }
            // Assigning here sets EndTime through GetTimeNumber_Null. A null field keeps the key
            // out of the output.
            set
            {
                this.EndTime = lorrevia.com.Bridge.Json.JsonBase.GetTimeNumber_Null(value);
            }
        }
        #endregion

        #region " StatusUpdateTime プロパティ "

        /// <summary>
        /// ステータス更新日時(ミリ秒)を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, // Currently数値として0がくるのを許容しないと、致命的不具合
            IsRequired       = true)]
        public Int64 StatusUpdateTime { get; set; }

        /// <summary>
        /// ステータス更新日時を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public lorrevia.com.Bridge.Common.UTCDateTime StatusUpdateTime_UTCDateTime
        {
            // StatusUpdateTime is a required plain Int64, so, like EnterTime, it converts with the
            // non-nullable GetUTCDateTime.
            get
            {
                return lorrevia.com.Bridge.Json.JsonBase.GetUTCDateTime(this.StatusUpdateTime);
            }
            // The number from GetTimeNumber goes into StatusUpdateTime. It is written even when 0,
            // because EmitDefaultValue is true.
            set
            {
                this.StatusUpdateTime = lorrevia.com.Bridge.Json.JsonBase.GetTimeNumber(value);
            }
        }
        #endregion

        #region " StepCount プロパティ "
        
        /// <summary>
        /// 基準となるstepの総数を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, //  int型の為、0/1としてなくても出力
            IsRequired       = true)]
        public int StepCount { get; set; }

        #endregion

        #region " WaitingForTimeCount プロパティ "
        
        /// <summary>
        /// 実行待機中STEPの数を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, //  int型の為、0/1としてなくても出力
            IsRequired       = true)]
        public int WaitingForTimeCount { get; set; }

        #endregion

        #region " WaitingForStepCount プロパティ "
        
        /// <summary>
        /// 依存STEP終了待機中STEPの数を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, //  int型の為、0/1としてなくても出力
            IsRequired       = true)]
        public int WaitingForStepCount { get; set; }

        #endregion

        #region " RunningCount プロパティ "
        
        /// <summary>
        /// 実行中STEPの数を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, //  int型の為、0/1としてなくても出力
            IsRequired       = true)]
        public int RunningCount { get; set; }

        #endregion

        #region " CancelingCount プロパティ "
        
        /// <summary>
        /// 中止中STEPの数を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, //  int型の為、0/1としてなくても出力
            IsRequired       = true)]
        public int CancelingCount { get; set; }

        #endregion

        #region " CompleteCount プロパティ "
        
        /// <summary>
        /// 完了済STEPの数を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, //  int型の為、0/1としてなくても出力
            IsRequired       = true)]
        public int CompleteCount { get; set; }

        #endregion

        #region " DisabledCount プロパティ "
        
        /// <summary>
        /// 無効STEPの数を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, //  int型の為、0/1としてなくても出力
            IsRequired       = true)]
        public int DisabledCount { get; set; }

        #endregion

        #region " AbortCount プロパティ "
        
        /// <summary>
        /// 異常終了STEPの数を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, //  int型の為、0/1としてなくても出力
            IsRequired       = true)]
        public int AbortCount { get; set; }

        #endregion

        #region " CanceledCount プロパティ "
        
        /// <summary>
        /// 中止済STEPの数を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, //  int型の為、0/1としてなくても出力
            IsRequired       = true)]
        public int CanceledCount { get; set; }

        #endregion

        #region " WaitingTimeoutCount プロパティ "

        /// <summary>
        /// 待機タイムアウトのSTEPの数を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, //  int型の為、0/1としてなくても出力
            IsRequired       = true)]
        public int WaitingTimeoutCount { get; set; }

        #endregion

        #region " RunningTimeoutCount プロパティ "

        /// <summary>
        /// 実行タイムアウトのSTEPの数を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, //  int型の為、0/1としてなくても出力
            IsRequired       = true)]
        public int RunningTimeoutCount { get; set; }

        #endregion
    }
}
