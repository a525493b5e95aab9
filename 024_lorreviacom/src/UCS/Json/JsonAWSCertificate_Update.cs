/*
 * Converts a request to change an AWS certificate between JSON and an object, with the same flow
 * as the insert request. Reading validates CertificateName and CredentialPassword through
 * JsonCommon. It then splits CredentialString with AWSCredential into AccessKey and
 * SecretAccessKey, each checked as well. Writing rebuilds CredentialString from the two keys
 * first, so the keys are the values that end up in the JSON.
 */
namespace lorrevia.com.UCS.Json
{
    using System.IO;
    using System.Runtime.Serialization.Json;
    using System.Text;
    using lorrevia.com.AWS.Common;
    using lorrevia.com.Bridge.Common;
    using lorrevia.com.Bridge.Json;

    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonAWSCertificate_Update : JsonBase
    {
        public static JsonAWSCertificate_Update GetObject(string inJsonString)
        {
            var jsonSerilizer = new DataContractJsonSerializer(typeof(JsonAWSCertificate_Update));
            var m = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            // The cast matches the serializer's type, so a failed parse surfaces from ReadObject
            // before any check runs.
            var jsonObject = (JsonAWSCertificate_Update)jsonSerilizer.ReadObject(m);
            jsonObject.CertificateName = JsonCommon.CheckAWSCertificateName(jsonObject.CertificateName);
            jsonObject.CredentialPassword = JsonCommon.CheckAWSCredentialPassword(jsonObject.CredentialPassword);
            // AccessKey and SecretAccessKey are marked IgnoreDataMember, so this parse of
            // CredentialString is the only way they get values on input.
            var awsCredential = new AWSCredential(jsonObject.CredentialString);
            jsonObject.AccessKey = JsonCommon.CheckAWSAccessKey(awsCredential.AccessKey);
            jsonObject.SecretAccessKey = JsonCommon.CheckAWSSecretAccessKey(awsCredential.SecretAccessKey);
            return jsonObject;
        }

        public static string GetJsonString(JsonAWSCertificate_Update inJsonAWSCertificate_Update)
        {
            var awsCredential = new AWSCredential(inJsonAWSCertificate_Update.AccessKey, inJsonAWSCertificate_Update.SecretAccessKey);
            // Mutates the passed object: whatever CredentialString held is discarded in favour of
            // the value packed from the keys.
            inJsonAWSCertificate_Update.CredentialString = awsCredential.CredentialString;
            var jsonSerilizer = new DataContractJsonSerializer(typeof(JsonAWSCertificate_Update));
            var m = new MemoryStream();
            jsonSerilizer.WriteObject(m, inJsonAWSCertificate_Update);
            // Reset to the start so ReadToEnd sees the bytes WriteObject just wrote.
            m.Position = 0;
            return new StreamReader(m).ReadToEnd();
        }

        public JsonAWSCertificate_Update()
            : base()
        { }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string CertificateName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string CredentialString { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string AccessKey { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string SecretAccessKey { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string CredentialPassword { get; set; }
    }
}
