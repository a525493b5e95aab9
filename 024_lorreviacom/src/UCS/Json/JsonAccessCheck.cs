/*
 * Carries an access-check result as JSON, using DataContractJsonSerializer directly. The only
 * member is Result, which holds one of three coded values.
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
    public class JsonAccessCheck : Json::JsonBase
    {

        public static JsonAccessCheck GetObject(string inJsonString)
        {

            DataContractJsonSerializer aDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonAccessCheck));
            MemoryStream aMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            return (JsonAccessCheck)aDataContractJsonSerializer.ReadObject(aMemoryStream);

        }

        public static string GetJsonString(JsonAccessCheck inJsonAccessCheck)
        {

            DataContractJsonSerializer aDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonAccessCheck));
            MemoryStream aMemoryStream = new MemoryStream();

            aDataContractJsonSerializer.WriteObject(aMemoryStream, inJsonAccessCheck);

            // The stream must be rewound before ReadToEnd, or the returned text is empty.
            aMemoryStream.Position = 0;

            return new StreamReader(aMemoryStream).ReadToEnd();

        }

        public JsonAccessCheck()
        {
        }

        public override string GetJsonString() { return GetJsonString(this); }

        /// <summary>
        /// The explicit values 100, 200 and 300 are what travel in JSON, so renumbering them
        /// changes the wire format.
        /// </summary>
        public enum ResultCode
        {
            Allow = 100,
            NotAllow = 200,
            NotAllowRepeat = 300,
        }

        /// <summary>
        /// DataContractJsonSerializer writes an enum as its number, so Allow appears as
        /// "Result":100.
        /// </summary>
        [DataMember]
        public ResultCode Result { get; set; }

    }
}
