/*
 * Wraps a page of JsonInstance entries for JSON transfer, with hasNext telling the receiver
 * whether more entries remain to be fetched. GetObject returns the deserialized object without any
 * fix-ups, so Instances is null when the JSON omits it.
 */
using System.Text;
using System.IO;
using lorrevia.com.Bridge.Json;
using rum = System.Runtime.Serialization;//Alias

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// インスタンスのステータス情報
    /// </summary>
    [rum.DataContract]
    public class JsonInstances : JsonBase
    {
        /// <summary>
        /// Jsonの文字列からJsonObjectを取得 
        /// </summary>
        public static JsonInstances GetObject(string inJsonString)
        {
            rum.Json.DataContractJsonSerializer aDataContractJsonSerializer = new rum.Json.DataContractJsonSerializer(typeof(JsonInstances));
            MemoryStream aMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            // Unlike JsonInstance.GetObject, no null fix-ups follow, and each element is created
            // by the serializer without its constructor. As a result, an element's InstanceName
            // can be null and its UnconfirmMessage can be 0.
            return (JsonInstances)aDataContractJsonSerializer.ReadObject(aMemoryStream);
        }

        /// <summary>
        /// JsonObjectからJsonの文字列取得 
        /// </summary>
        public static string GetJsonString(JsonInstances inJsonInstances)
        {
            rum.Json.DataContractJsonSerializer aDataContractJsonSerializer = new rum.Json.DataContractJsonSerializer(typeof(JsonInstances));
            MemoryStream aMemoryStream = new MemoryStream();
            aDataContractJsonSerializer.WriteObject(aMemoryStream, inJsonInstances);
            // Rewinding is required before reading back the text that WriteObject just wrote.
            aMemoryStream.Position = 0;
            return new StreamReader(aMemoryStream).ReadToEnd();
        }

        /// <summary>
        /// デフォルトコンストラクター
        /// </summary>
        public JsonInstances()
        {
        }

        /// <summary>
        /// このクラスから、Jsonの文字列取得
        /// </summary>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// インスタンスリスト
        /// </summary>
        [rum.DataMember]
        public JsonInstance[] Instances { get; set; }

        /// <summary>
        /// データ取得の継続の有無：trueはある
        /// </summary>
        [rum.DataMember]
        public bool hasNext { get; set; }
    }
}
