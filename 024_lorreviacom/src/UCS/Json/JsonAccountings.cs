/*
 * Wraps a list of JsonAccounting entries together with a hasNext flag for JSON transfer.
 * Serialization goes directly through DataContractJsonSerializer.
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
    public class JsonAccountings : Json::JsonBase
    {

        public static JsonAccountings GetObject(string inJsonString)
        {

            DataContractJsonSerializer aDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonAccountings));
            MemoryStream aMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            return (JsonAccountings)aDataContractJsonSerializer.ReadObject(aMemoryStream);

        }

        public static string GetJsonString(JsonAccountings inJsonAccountings)
        {

            DataContractJsonSerializer aDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonAccountings));
            MemoryStream aMemoryStream = new MemoryStream();

            aDataContractJsonSerializer.WriteObject(aMemoryStream, inJsonAccountings);

            // Rewinding lets ReadToEnd see the JSON that was just written.
            aMemoryStream.Position = 0;

            return new StreamReader(aMemoryStream).ReadToEnd();

        }

        public JsonAccountings()
        {
        }

        public override string GetJsonString() { return GetJsonString(this); }

        [DataMember]
        public JsonAccounting[] Accountings { get; set; }
        /// <summary>
        /// The JSON key is hasNext with a lower-case h, matching the property name exactly. A
        /// missing key reads as false.
        /// </summary>
        [DataMember]
        public bool hasNext { get; set; }

    }
}
