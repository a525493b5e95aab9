/*
 * Wraps an array of JsonAccessInfo objects for JSON transfer. GetObject reads the text via UTF-16
 * bytes. GetJsonString writes to a memory stream, rewinds it and reads it back.
 */
using System.Runtime.Serialization;

using System.IO;
using System.Xml.Serialization;
using System.Text;

using System.Runtime.Serialization.Json;

using Common = lorrevia.com.Bridge.Common;
using Json = lorrevia.com.Bridge.Json;


namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAccessInfos : Json::JsonBase
    {

        public static JsonAccessInfos GetObject(string inJsonString)
        {

            DataContractJsonSerializer aDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonAccessInfos));
            MemoryStream aMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            return (JsonAccessInfos)aDataContractJsonSerializer.ReadObject(aMemoryStream);

        }

        public static string GetJsonString(JsonAccessInfos inJsonAccessInfos)
        {

            DataContractJsonSerializer aDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonAccessInfos));
            MemoryStream aMemoryStream = new MemoryStream();

            aDataContractJsonSerializer.WriteObject(aMemoryStream, inJsonAccessInfos);

            // Without this rewind, ReadToEnd would return an empty string.
            aMemoryStream.Position = 0;

            return new StreamReader(aMemoryStream).ReadToEnd();

        }

        public JsonAccessInfos()
        {
        }

        public override string GetJsonString() { return GetJsonString(this); }

        /// <summary>
        /// A JSON null or a missing AccessInfos key leaves this null, so callers must check it
        /// before iterating.
        /// </summary>
        [DataMember]
        public JsonAccessInfo[] AccessInfos { get; set; }

    }
}
