/*
 * Describes the JSON returned after a task is registered, which carries only the IsRequired
 * TaskID. GetObject parses such a reply, and the static and instance GetJsonString methods write
 * one through JsonBase.
 */
namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// TaskInstance登録時のJson出力定義項目
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class JsonTask_Insert_Result : lorrevia.com.Bridge.Json.JsonBase
    {
        /// <summary>
        /// Jsonをコンストラクトします。
        /// </summary>
        /// <param name="inJsonString">パースするJson文字列</param>
        public static JsonTask_Insert_Result GetObject(string inJsonString)
        {
            // A reply without a TaskID key is rejected under the data-contract rules rather than
            // read with a null ID.
            return lorrevia.com.Bridge.Json.JsonBase.Deserialize<JsonTask_Insert_Result>(inJsonString);
        }

        /// <summary>
        /// JsonTask_Insert_Resultインスタンスを直列化します
        /// </summary>
        /// <param name="inJsonTask_Insert_Result">直列化するJsonTask_Insert_Resultインスタンス</param>
        public static string GetJsonString(JsonTask_Insert_Result inJsonTask_Insert_Result)
        {
            // The generic argument must stay JsonTask_Insert_Result so this class's contract is
            // used. A null TaskID is omitted because EmitDefaultValue is false.
            return lorrevia.com.Bridge.Json.JsonBase.Serialize<JsonTask_Insert_Result>(inJsonTask_Insert_Result);
        }

        /// <summary>
        /// JsonTask_Insert_Resultの新しいインスタンスを構成します。
        /// </summary>
        public JsonTask_Insert_Result()
        {
        }
        
        #region " 派生クラスにオーバーライドが必要なメソッド群 "

        /// <summary>
        /// Json文字列を作成します。
        /// </summary>
        public override string GetJsonString()
        {
            // Passing this resolves to the static overload, so there is no recursion.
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
    }
}
