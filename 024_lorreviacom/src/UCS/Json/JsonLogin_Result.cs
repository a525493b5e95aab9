/*
 * Holds the URL returned as the result of a login and converts it to and from JSON, with no checks
 * on reading.
 */
using System.Text;
using System.IO;
using lorrevia.com.Bridge.Json;

using rum = System.Runtime.Serialization;//Alias

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// ログイン:RelayServerの結果
    /// </summary>
    [rum.DataContract]
    public class JsonLogin_Result : JsonBase
    {
        /// <summary>
        /// Jsonの文字列からJsonObjectを取得 
        /// </summary>
        public static JsonLogin_Result GetObject(string inJsonString)
        {
            // A new serializer is built on each call; nothing is cached between calls.
            rum.Json.DataContractJsonSerializer aDataContractJsonSerializer = new rum.Json.DataContractJsonSerializer(typeof(JsonLogin_Result));
            MemoryStream aMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));            
            // The URL is returned as read, and it is null when the JSON has no URL member.
            return (JsonLogin_Result)aDataContractJsonSerializer.ReadObject(aMemoryStream);
        }

        /// <summary>
        /// JsonObjectからJsonの文字列取得 
        /// </summary>
        public static string GetJsonString(JsonLogin_Result inJsonLogin_Result)
        {
            rum.Json.DataContractJsonSerializer aDataContractJsonSerializer = new rum.Json.DataContractJsonSerializer(typeof(JsonLogin_Result));
            MemoryStream aMemoryStream = new MemoryStream();
            aDataContractJsonSerializer.WriteObject(aMemoryStream, inJsonLogin_Result);
            // Rewinding after WriteObject is needed; otherwise ReadToEnd starts at the end and
            // returns an empty string.
            aMemoryStream.Position = 0;
            return new StreamReader(aMemoryStream).ReadToEnd();
        }

        /// <summary>
        /// Jsonの文字列から自分のインスタンスを作成する
        /// </summary>
        public JsonLogin_Result()
        {
        }

        /// <summary>
        /// このクラスから、Jsonの文字列取得
        /// </summary>
        public override string GetJsonString()
        {
            // Delegates to the static overload so that both entry points produce the same text.
            return GetJsonString(this);
        }

        /// <summary>
        /// ログイン後のパス
        /// </summary>
        [rum.DataMember]
        public string URL { get; set; }
    }
}
