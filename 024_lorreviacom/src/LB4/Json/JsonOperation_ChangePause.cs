using System.Runtime.Serialization;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

// 2020.11.19 [ST4改良] No.4 - LB4 API Phase 1

namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// LB4/api/Operation/ChangePause//api/Operation/Task/ChangePause の JSON データ(要求、結果)
    /// </summary>
    [DataContract]
    public class JsonOperation_ChangePause : JsonBase
    {
        /// <summary>
        /// JSON データを文字列から取得
        /// </summary>
        /// <param name="inJsonString">JSON 文字列</param>
        /// <returns>取得した JSON データ</returns>
        public static JsonOperation_ChangePause GetObject(string inJsonString) { return Deserialize<JsonOperation_ChangePause>(inJsonString); }

        /// <summary>
        /// JSON データを文字列に変換
        /// </summary>
        /// <param name="inJsonChangeScheduleTime"> JSON データ</param>
        /// <returns>JSON 文字列</returns>
        public static string GetJsonString(JsonOperation_ChangePause inJsonChangeScheduleTime) { return Serialize<JsonOperation_ChangePause>(inJsonChangeScheduleTime); }


        /// <summary>
        /// 一時停止する場合 true、一時停止を解除する場合 false
        /// (Pause - Request)
        /// (Pause - Result のレスポンスにはこのメンバーは含まれない)
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = true)]
        public bool InPause { get; set; }

        /// <summary>
        /// 生成子
        /// </summary>
        public JsonOperation_ChangePause()
        {
        }


        /// <summary>
        /// JSON 文字列を取得
        /// </summary>
        /// <returns>JSON 文字列</returns>
        public override string GetJsonString() { return GetJsonString(this); }


    }

}
