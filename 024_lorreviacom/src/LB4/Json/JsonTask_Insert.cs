/*
 * Describes the JSON body for registering a task. Only TaskCD and TaskName are IsRequired. Enable,
 * TaskBillingType, SameTaskControl and PauseSettingTimeMinutes are nullable here, although
 * JsonTask and JsonTaskInstance hold settings of those names, and where they hold them, as plain
 * values. A setting the caller leaves out therefore stays null and can be told apart from an
 * explicit false, 0 or enum value. GetObject and the static and instance GetJsonString methods
 * move instances to and from JSON through JsonBase.
 */
namespace lorrevia.com.LB4.Json
{
    /// <summary>
    ///  TaskInstance登録時のJson入力定義項目
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class JsonTask_Insert : lorrevia.com.Bridge.Json.JsonBase
    {
        /// <summary>
        /// Jsonをコンストラクトします。
        /// </summary>
        /// <param name="inJsonString">パースするJson文字列</param>
        public static JsonTask_Insert GetObject(string inJsonString)
        {
            // Input lacking TaskCD or TaskName is rejected under the data-contract rules. For
            // example, {"TaskCD":"A"} fails for want of TaskName, while
            // {"TaskCD":"A","TaskName":"B"} parses with every other property null.
            return lorrevia.com.Bridge.Json.JsonBase.Deserialize<JsonTask_Insert>(inJsonString);
        }

        /// <summary>
        /// JsonTask_Insertインスタンスを直列化します
        /// </summary>
        /// <param name="inJsonTask_Insert">直列化するJsonTaskインスタンス</param>
        public static string GetJsonString(JsonTask_Insert inJsonTask_Insert)
        {
            // All members have EmitDefaultValue false, so null ones are omitted. An explicit
            // Enable of false is still written, because the default of a bool? member is null, not
            // false.
            return lorrevia.com.Bridge.Json.JsonBase.Serialize<JsonTask_Insert>(inJsonTask_Insert);
        }

        /// <summary>
        /// JsonTask_Insertの新しいインスタンスを構成します。
        /// </summary>
        public JsonTask_Insert()
        {
        }
        
        #region " 派生クラスにオーバーライドが必要なメソッド群 "

        /// <summary>
        /// Json文字列を作成します。
        /// </summary>
        public override string GetJsonString()
        {
            // The static overload is chosen because an argument is passed, so this override does
            // not call itself.
            return GetJsonString(this);
        }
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
            EmitDefaultValue = false,
            IsRequired       = false)]
        public bool? Enable { get; set; }

        #endregion

        #region " TaskDescription プロパティ "
        
        /// <summary>
        /// 説明を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public string TaskDescription { get; set; }

        #endregion

        #region " TaskBillingType プロパティ "
        
        /// <summary>
        /// 起動方式を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public JsonTaskBillingTypeCode? TaskBillingType { get; set; }

        #endregion

        #region " SameTaskControl プロパティ "
        
        /// <summary>
        /// タスク同時実行制御を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public JsonSameTaskControlCode? SameTaskControl { get; set; }

        #endregion

        #region " PauseSettingTimeMinutes プロパティ "
        
        /// <summary>
        /// 一時中断設定時間を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public int? PauseSettingTimeMinutes { get; set; }

        #endregion

        #region " EnvironmentVariables プロパティ "

        /// <summary>
        /// 環境変数を取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = false)]
        public JsonVariable[] EnvironmentVariables { get; set; }
        #endregion
    }
}
