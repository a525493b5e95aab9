/*
 * Carries the reply to a certificate insert, which holds only the CertificateID, to and from JSON
 * with DataContractJsonSerializer.
 */
namespace lorrevia.com.UCS.Json
{
    using System.IO;
    using System.Runtime.Serialization.Json;
    using System.Text;
    using lorrevia.com.Bridge.Json;

    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonAWSCertificate_Insert_Result : JsonBase
    {
        public static JsonAWSCertificate_Insert_Result GetObject(string inJsonString)
        {
            var jsonSerilizer = new DataContractJsonSerializer(typeof(JsonAWSCertificate_Insert_Result));
            // The text is encoded as UTF-16 (Encoding.Unicode) bytes for the serializer to read;
            // no field checks follow, so the CertificateID is returned as the JSON gave it.
            var m = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            return (JsonAWSCertificate_Insert_Result)jsonSerilizer.ReadObject(m);
        }
        public static string GetJsonString(JsonAWSCertificate_Insert_Result inJsonAWSCertificate_Post)
        {
            var jsonSerilizer = new DataContractJsonSerializer(typeof(JsonAWSCertificate_Insert_Result));
            var memory = new MemoryStream();
            jsonSerilizer.WriteObject(memory, inJsonAWSCertificate_Post);
            // Rewinds after WriteObject, which leaves the position at the end; otherwise ReadToEnd
            // would yield an empty string.
            memory.Position = 0;
            return new StreamReader(memory).ReadToEnd();

        }

        public JsonAWSCertificate_Insert_Result()
            : base()
        { }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// The only member in the contract, so the JSON form is a single CertificateID key.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string CertificateID { get; set; }
    }
}
