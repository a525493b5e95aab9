/*
 * JSON reply to a download-complete notice, holding only the data transport ID. The static
 * GetJsonString and GetObject convert it through JsonBase's Serialize and Deserialize.
 */
using lorrevia.com.Bridge.Json;

using System.Runtime.Serialization;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonDataDownloadComplete_Result : JsonBase
    {
        #region Getter/Setter

        /// <summary>
        /// JsonDataDownloadComplete_Result 変換（Object⇒Json）
        /// </summary>
        /// <param name="inJsonDataDownloadComplete_Result"></param>
        /// <returns></returns>
        public static string GetJsonString(JsonDataDownloadComplete_Result inJsonDataDownloadComplete_Result) { return Serialize(inJsonDataDownloadComplete_Result); }

        /// <summary>
        /// JsonDataDownloadComplete_Result インスタンス生成（Json⇒Object）
        /// </summary>
        /// <param name="inJsonString"></param>
        /// <returns></returns>
        public static JsonDataDownloadComplete_Result GetObject(string inJsonString) { return Deserialize<JsonDataDownloadComplete_Result>(inJsonString); }

        #endregion Getter/Setter


        #region コンストラクター

        /// <summary>
        /// コンストラクター
        /// </summary>
        public JsonDataDownloadComplete_Result()
        {
        }

        #endregion コンストラクター

        #region serialize methods

        /// <summary>
        /// Object -> Json 文字列
        /// </summary>
        /// <returns></returns>
        public override string GetJsonString() { return GetJsonString(this); }

        #endregion serialize methods

        #region プロパティ

        /// <summary>
        /// Optional on input, but marked to be emitted even at its default, so an unset ID is
        /// written out as null rather than left out.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public string DataTransportID { get; set; }

        #endregion プロパティ
    }
}
