/*
 * Wraps an array of JsonResource records in one JSON document. It converts that document to and
 * from text with DataContractJsonSerializer over a memory stream, following the same steps as the
 * other Json classes.
 */
using System.Text;

using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// リソース
    /// </summary>
    [DataContract]
    public class JsonResources : JsonBase
    {
        /// <summary>
        /// 文字列からオブジェクトを生成
        /// </summary>
        /// <param name="inJsonString">文字列</param>
        /// <returns>オブジェクト</returns>
        public static JsonResources GetObject(string inJsonString)
        {
            DataContractJsonSerializer wDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonResources));
            MemoryStream wMemoryStreamb = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            return (JsonResources)(wDataContractJsonSerializer.ReadObject(wMemoryStreamb));
        }
        /// <summary>
        /// オブジェクトから文字列を取得
        /// </summary>
        /// <param name="inJsonResources">JsonResource</param>
        /// <returns>JsonString</returns>
        public static string GetJsonString(JsonResources inJsonResources)
        {
            DataContractJsonSerializer wDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonResources));
            MemoryStream wMemoryStreamb = new MemoryStream();
            wDataContractJsonSerializer.WriteObject(wMemoryStreamb, inJsonResources);
            // Rewinding after WriteObject lets ReadToEnd return the written JSON rather than an
            // empty string.
            wMemoryStreamb.Position = 0;
            return new StreamReader(wMemoryStreamb).ReadToEnd(); 
        }
        #region インスタンス
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JsonResources()
        {
        }
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// If the JSON has no Resources member, deserialization leaves this array null rather than
        /// empty.
        /// </summary>
        [DataMember]
        public JsonResource[] Resources { get; set; }
        #endregion
    }
}
