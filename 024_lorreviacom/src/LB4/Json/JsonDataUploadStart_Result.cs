using System.Runtime.Serialization;

using lorrevia.com.Bridge.Json;

// 2022.02.07 [WD4H-759] - Post DataTransportID on LB4 API response DataUpload/Start
namespace lorrevia.com.LB4.Json
{
    /// <summary>
    /// GET /LB4/api/DataUpload/Start のJSONデータ(結果)
    /// </summary>
    [DataContract]
    public class JsonDataUploadStart_Result : JsonBase
    {
        /// <summary>
        /// JSON データを文字列から取得
        /// </summary>
        /// <param name="inJsonString">JSON 文字列</param>
        /// <returns>取得した JSON データ</returns>
        public static JsonDataUploadStart_Result GetObject(string inJsonString) { return Deserialize<JsonDataUploadStart_Result>(inJsonString); }

        /// <summary>
        /// JSON データを文字列に変換
        /// </summary>
        /// <param name="inJsonDataUploadStart_Result"> JSON データ</param>
        /// <returns>JSON 文字列</returns>
        public static string GetJsonString(JsonDataUploadStart_Result inJsonDataUploadStart_Result) { return Serialize<JsonDataUploadStart_Result>(inJsonDataUploadStart_Result); }


        /// <summary>
        /// アップロードしたデータの操作情報テーブルのレコードの紐付けキー
        /// 操作先の情報
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = true)]
        public string DataTransportID { get; set; }

        /// <summary>
        /// 生成子
        /// </summary>
        public JsonDataUploadStart_Result()
        {
        }


        /// <summary>
        /// JSON 文字列を取得
        /// </summary>
        /// <returns>JSON 文字列</returns>
        public override string GetJsonString() { return GetJsonString(this); }


    }


}
