using System.Runtime.Serialization;

using lorrevia.com.Bridge.Json;

// 2020.11.19 [ST4改良] No.4 - LB4 API Phase 1
 
namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// /api/StepHistoryLog/CheckQueue の JSON データ(要求と結果)
    /// /api/StepHistoryLog/CheckQueue/Last の JSON データ(要求と結果)
    /// </summary>
    [DataContract]
    public class JsonCheckQueue : JsonBase
    {
        /// <summary>
        /// JSON データを文字列から取得
        /// </summary>
        /// <param name="inJsonString">JSON 文字列</param>
        /// <returns>取得した JSON データ</returns>
        public static JsonCheckQueue GetObject(string inJsonString) { return Deserialize<JsonCheckQueue>(inJsonString); }

        /// <summary>
        /// JSON データを文字列に変換
        /// </summary>
        /// <param name="inJsonCheckQueue"> JSON データ</param>
        /// <returns>JSON 文字列</returns>
        public static string GetJsonString(JsonCheckQueue inJsonCheckQueue) { return Serialize<JsonCheckQueue>(inJsonCheckQueue); }


        /// <summary>
        /// エレメント(親オブジェクト)の 配列
        /// (CheckQueue - Request/Result)
        /// (CheckQueue/Last - Result)
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public JsonStepInstance[] StepInstances { get; set; }

        
        /// <summary>
        /// 生成子
        /// </summary>
        public JsonCheckQueue()
        {
        }


        /// <summary>
        /// JSON 文字列を取得
        /// </summary>
        /// <returns>JSON 文字列</returns>
        public override string GetJsonString() { return GetJsonString(this); }


    }

}
