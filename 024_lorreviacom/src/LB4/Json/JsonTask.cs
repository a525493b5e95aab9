/*
 * Describes a task's stored settings as a data contract read and written through JsonBase. Most
 * members are IsRequired. The billing type is held in the nullable TaskBillingType_Nullable,
 * serialized under the JSON name "TaskBillingType", while a non-serialized property named
 * TaskBillingType exposes it as a plain enum that falls back to Type1 when absent.
 * LastScheduleTime is stored as a nullable number in milliseconds, and
 * LastScheduleTime_UTCDateTime converts it to and from UTCDateTime through JsonBase helpers on
 * each access.
 */
using System;

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// Task情報Json定義項目
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class JsonTask : lorrevia.com.Bridge.Json.JsonBase
    {
        /// <summary>
        /// Jsonをコンストラクトします。
        /// </summary>
        /// <param name="inJsonString">パースするJson文字列</param>
        public static JsonTask GetObject(string inJsonString)
        {
            // A document missing TaskID, TaskCD, TaskName, Enable, TaskDescription,
            // SameTaskControl, PauseSettingTimeMinutes or EnvironmentVariables is rejected under
            // the data-contract rules. TaskBillingType, StepCount, LastScheduleTime and
            // LastTargetScheduleDate may be absent.
            return lorrevia.com.Bridge.Json.JsonBase.Deserialize<JsonTask>(inJsonString);
        }

        /// <summary>
        /// JsonTaskインスタンスを直列化します
        /// </summary>
        /// <param name="inJsonTask">直列化するJsonTaskインスタンス</param>
        public static string GetJsonString(JsonTask inJsonTask)
        {
            // Enable, SameTaskControl and PauseSettingTimeMinutes are written even when false, the
            // enum default or 0. TaskBillingType is written only when TaskBillingType_Nullable
            // holds a value, and then under the key "TaskBillingType".
            return lorrevia.com.Bridge.Json.JsonBase.Serialize<JsonTask>(inJsonTask);
        }

        /// <summary>
        /// JsonTaskの新しいインスタンスを構成します。
        /// </summary>
        public JsonTask()
        {
        }
        
        #region " 派生クラスにオーバーライドが必要なメソッド群 "

        /// <summary>
        /// Json文字列を作成します。
        /// </summary>
        public override string GetJsonString()
        {
            // The static overload is chosen here because an argument is passed, so this override
            // does not recurse.
            return GetJsonString(this);
        }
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

        #region " Enable プロパティ "
        
        /// <summary>
        /// 有効無効を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = true, //  bool型の為、0/1としてなくても出力
            IsRequired       = true)]
        public bool Enable { get; set; }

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

        #region " TaskBillingType_Nullable プロパティ "
        
        /// <summary>
        /// 起動方式を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false,
            Name             = "TaskBillingType") // Jsonファイル内は「TaskBillingType」
        ]
        public JsonTaskBillingTypeCode? TaskBillingType_Nullable { get; set; }

        #endregion

        #region " TaskBillingType プロパティ "

        /// <summary>
        /// 起動方式を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public JsonTaskBillingTypeCode TaskBillingType
        {
            get
            {
                // A document without a "TaskBillingType" key leaves the nullable member null, and
                // the getter then reports Type1. It does not write Type1 back, so serializing the
                // same instance again still omits the key.
                if (!this.TaskBillingType_Nullable.HasValue) return JsonTaskBillingTypeCode.Type1;
                // A value read from JSON or set earlier is returned unchanged.
                return this.TaskBillingType_Nullable.Value;
            }
            // The setter stores whatever it is given, Type1 included, into the nullable member.
            // After any assignment the key is therefore emitted, even when the value equals the
            // fallback.
            set
            {
                this.TaskBillingType_Nullable = value;
            }
        }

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

        #region " EnvironmentVariables プロパティ "

        /// <summary>
        /// 環境変数を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = true)]
        public JsonVariable[] EnvironmentVariables { get; set; }

        #endregion

        #region " StepCount プロパティ "
        
        /// <summary>
        /// 基準となるstepの総数を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public int? StepCount { get; set; }

        #endregion

        #region " LastScheduleTime プロパティ "
        
        /// <summary>
        /// 最終スケジュール登録時間(ミリ秒)を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public Int64? LastScheduleTime { get; set; }

        /// <summary>
        /// 最終スケジュール登録時間を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public lorrevia.com.Bridge.Common.UTCDateTime LastScheduleTime_UTCDateTime
        {
            // Nothing is cached: each read converts the stored LastScheduleTime number with
            // GetUTCDateTime_Null. The _Null helper is used because the stored field is Int64? and
            // is null when the JSON had no such key.
            get
            {
                return lorrevia.com.Bridge.Json.JsonBase.GetUTCDateTime_Null(this.LastScheduleTime);
            }
            // The setter turns the UTCDateTime back into a number with GetTimeNumber_Null and
            // stores it in LastScheduleTime. That number is what gets serialized, since this
            // property is IgnoreDataMember.
            set
            {
                this.LastScheduleTime = lorrevia.com.Bridge.Json.JsonBase.GetTimeNumber_Null(value);
            }
        }
        #endregion

        #region " LastTargetScheduleDate プロパティ "
        
        /// <summary>
        /// 最終対象スケジュール日時を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public string LastTargetScheduleDate { get; set; }

        #endregion
    }
}
