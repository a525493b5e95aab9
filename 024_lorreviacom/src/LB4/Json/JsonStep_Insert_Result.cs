/*
 * Describes the JSON returned after a step is registered, which carries only the IsRequired
 * StepID. GetObject parses such a reply, and the static and instance GetJsonString methods write
 * one, both through JsonBase.
 */
namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// StepInstance登録時のJson出力定義項目
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class JsonStep_Insert_Result : lorrevia.com.Bridge.Json.JsonBase
    {
        /// <summary>
        /// Jsonをコンストラクトします。
        /// </summary>
        /// <param name="inJsonString">パースするJson文字列</param>
        public static JsonStep_Insert_Result GetObject(string inJsonString)
        {
            // StepID is IsRequired, so under the data-contract rules a reply without a StepID key
            // is rejected rather than read as an instance with a null ID.
            return lorrevia.com.Bridge.Json.JsonBase.Deserialize<JsonStep_Insert_Result>(inJsonString);
        }
       
        /// <summary>
        /// JsonTaskStepInstanceインスタンスを直列化します
        /// </summary>
        /// <param name="inJsonStep_Insert_Result">直列化するJsonStep_Insert_Resultインスタンス</param>
        /// <returns></returns>
        public static string GetJsonString(JsonStep_Insert_Result inJsonStep_Insert_Result)
        {
            // The generic argument must stay JsonStep_Insert_Result so the serializer uses this
            // class's contract. A null StepID is not emitted because EmitDefaultValue is false.
            return lorrevia.com.Bridge.Json.JsonBase.Serialize<JsonStep_Insert_Result>(inJsonStep_Insert_Result);
        }

        /// <summary>
        /// JsonStep_Insert_Resultの新しいインスタンスを構成します。
        /// </summary>
        public JsonStep_Insert_Result()
        {
        }
        
        #region " 派生クラスにオーバーライドが必要なメソッド群 "

        /// <summary>
        /// Json文字列を作成します。
        /// </summary>
        public override string GetJsonString()
        {
            // Passing this selects the static overload, so this override does not call itself.
            return GetJsonString(this);
        }
        #endregion

        #region " StepID プロパティ "
        
        /// <summary>
        /// ステップIDを取得または設定します。
        /// </summary>
        [System.Runtime.Serialization.DataMember(
            EmitDefaultValue = false,
            IsRequired       = true)]
        public string StepID { get; set; }

        #endregion
    }
}
