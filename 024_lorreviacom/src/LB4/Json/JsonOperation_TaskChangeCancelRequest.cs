using System.Runtime.Serialization;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

// 2020.11.19 [ST4改良] No.4 - LB4 API Phase 1

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// LB4/api/Operation/ChangeCancelRequest//api/Operation/Task/ChangeCancelRequest の JSON データ(要求、結果)
    /// </summary>
    [DataContract]
    public class JsonOperation_TaskChangeCancelRequest : JsonBase
    {
        /// <summary>
        /// JSON データを文字列から取得
        /// </summary>
        /// <param name="inJsonString">JSON 文字列</param>
        /// <returns>取得した JSON データ</returns>
        public static JsonOperation_TaskChangeCancelRequest GetObject(string inJsonString) { return Deserialize<JsonOperation_TaskChangeCancelRequest>(inJsonString); }

        /// <summary>
        /// JSON データを文字列に変換
        /// </summary>
        /// <param name="inJsonChangeScheduleTime"> JSON データ</param>
        /// <returns>JSON 文字列</returns>
        public static string GetJsonString(JsonOperation_TaskChangeCancelRequest inJsonChangeScheduleTime) { return Serialize<JsonOperation_TaskChangeCancelRequest>(inJsonChangeScheduleTime); }


        /// <summary>
        /// true なら処理中断指示、false なら通常発行
        /// (ChangeCancelRequest - Request)
        /// (ChangeCancelRequest - Result のレスポンスにはこのメンバーは含まれない)
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public bool CancelRequest { get; set; }

        /// <summary>
        /// 生成子
        /// </summary>
        public JsonOperation_TaskChangeCancelRequest()
        {
        }


        /// <summary>
        /// JSON 文字列を取得
        /// </summary>
        /// <returns>JSON 文字列</returns>
        public override string GetJsonString() { return GetJsonString(this); }


    }

}
