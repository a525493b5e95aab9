using System;
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Json;
   
// 2020.11.19 [ST4改良] No.4 - LB4 API Phase 1

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// /api/StepHistoryLog/Insert の JSON データ(結果)
    /// </summary>
    [DataContract]
    public class JsonStepHistoryLog_Insert_Result : JsonBase
    {
        /// <summary>
        /// JSON データを文字列から取得
        /// </summary>
        /// <param name="inJsonString">JSON 文字列</param>
        /// <returns>取得した JSON データ</returns>
        public static JsonStepHistoryLog_Insert_Result GetObject(string inJsonString) { return Deserialize<JsonStepHistoryLog_Insert_Result>(inJsonString); }

        /// <summary>
        /// JSON データを文字列に変換
        /// </summary>
        /// <param name="inJsonStepHistoryLog_Insert"> JSON データ</param>
        /// <returns>JSON 文字列</returns>
        public static string GetJsonString(JsonStepHistoryLog_Insert_Result inJsonStepHistoryLog_Insert) { return Serialize<JsonStepHistoryLog_Insert_Result>(inJsonStepHistoryLog_Insert); }


        /// <summary>
        /// Step_InstanceとStep_Historyとの紐づきチェック
        /// API側でのチェックでは、UnmatchStepHistoryID
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public bool UnmatchStepHistoryID { get; set; }

        /// <summary>
        /// Step_InstanceとStep_Historyとのステータス関連チェック
        /// API側でのチェックでは、UnmatchStatus
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public bool UnmatchStatus { get; set; }

        /// <summary>
        /// チェック時のStep_Instance.Status,Forceと而して得られる現在のStep_StatusCode
        /// API側でのチェックでは、CurrentStepStatus
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public JsonStepStatusCode? CurrentStepStatus { get; set; }


        //// ※チェックに不具合があった場合は Nullable にして値をセットしない。


        /// <summary>
        /// 生成子
        /// </summary>
        public JsonStepHistoryLog_Insert_Result()
        {
        }


        /// <summary>
        /// JSON 文字列を取得
        /// </summary>
        /// <returns>JSON 文字列</returns>
        public override string GetJsonString() { return GetJsonString(this); }


    }

}
