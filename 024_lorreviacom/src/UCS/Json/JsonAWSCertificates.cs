/*
 * Wraps an array of JsonAWSCertificate objects for JSON transfer with DataContractJsonSerializer.
 * Reading turns the text into UTF-16 bytes first. Writing serializes to a memory stream and reads
 * it back as a string.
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
    public class JsonAWSCertificates : Json::JsonBase
    {

        public static JsonAWSCertificates GetObject(string inJsonString)
        {

            DataContractJsonSerializer aDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonAWSCertificates));
            MemoryStream aMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            return (JsonAWSCertificates)aDataContractJsonSerializer.ReadObject(aMemoryStream);

        }

        public static string GetJsonString(JsonAWSCertificates inJsonAWSCertificates)
        {

            DataContractJsonSerializer aDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonAWSCertificates));
            MemoryStream aMemoryStream = new MemoryStream();

            aDataContractJsonSerializer.WriteObject(aMemoryStream, inJsonAWSCertificates);

            // The stream must be rewound before reading, or the result is empty.
            aMemoryStream.Position = 0;

            return new StreamReader(aMemoryStream).ReadToEnd();

        }

        public JsonAWSCertificates()
        {
        }

        public override string GetJsonString() { return GetJsonString(this); }

        /// <summary>
        /// Each element uses its own contract, so only the ID, name and CredentialString appear for
        /// each certificate.
        /// </summary>
        [DataMember]
        public JsonAWSCertificate[] AWSCertificates { get; set; }

    }
}
