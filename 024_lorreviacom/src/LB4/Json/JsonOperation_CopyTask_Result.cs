using System.Runtime.Serialization;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

// 2021.09.24 [WD4H-632,WD4H-633,WD4H-634] - Taskのコピー作成　機能を実装する。
namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// LB4/api/Operation/CopyTask /api/Organization/OwnerCD/Operation/Task/CopyTask  の JSON データ（結果)
    /// </summary>
    [DataContract]
    public class JsonOperation_CopyTask_Result : JsonBase
    {
        /// <summary>
        /// JSON データを文字列から取得
        /// </summary>
        /// <param name="inJsonString">JSON 文字列</param>
        /// <returns>取得した JSON データ</returns>
        public static JsonOperation_CopyTask_Result GetObject(string inJsonString) { return Deserialize<JsonOperation_CopyTask_Result>(inJsonString); }

        /// <summary>
        /// JSON データを文字列に変換
        /// </summary>
        /// <param name="inJsonCopyTask_Result"> JSON データ</param>
        /// <returns>JSON 文字列</returns>
        public static string GetJsonString(JsonOperation_CopyTask_Result inJsonCopyTask_Result) { return Serialize<JsonOperation_CopyTask_Result>(inJsonCopyTask_Result); }


        /// <summary>
        /// 正常に作成できたTaskのID
        /// </summary>
        [DataMember(IsRequired = true, EmitDefaultValue = false)]
        public string TaskID { get; set; }

        /// <summary>
        /// 生成子
        /// </summary>
        public JsonOperation_CopyTask_Result()
        {
        }


        /// <summary>
        /// JSON 文字列を取得
        /// </summary>
        /// <returns>JSON 文字列</returns>
        public override string GetJsonString() { return GetJsonString(this); }


    }

}
