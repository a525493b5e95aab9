/*
 * Converts a request to register an AWS credential as a certificate between JSON and an object.
 * The access key and secret key travel only inside the packed CredentialString. GetObject reads
 * the JSON, runs the name and password through their JsonCommon checks, then unpacks
 * CredentialString through AWSCredential into the two key properties. GetJsonString does the
 * reverse: it repacks the keys into CredentialString before writing.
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
    public class JsonAWSCertificate_Insert : JsonBase
    {
        public static JsonAWSCertificate_Insert GetObject(string inJsonString)
        {
            var jsonSerilizer = new DataContractJsonSerializer(typeof(JsonAWSCertificate_Insert));
            // The text is encoded as UTF-16 (Encoding.Unicode) before the serializer reads it.
            var m = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            var jsonObject = (JsonAWSCertificate_Insert)jsonSerilizer.ReadObject(m);
            // Each JsonCommon check's return value replaces the field it checked, so the returned
            // object holds checked values rather than the raw JSON ones.
            jsonObject.CertificateName = JsonCommon.CheckAWSCertificateName(jsonObject.CertificateName);
            jsonObject.CredentialPassword = JsonCommon.CheckAWSCredentialPassword(jsonObject.CredentialPassword);
            // The keys come from the parsed credential, not the JSON, because AccessKey and
            // SecretAccessKey are excluded from the contract and always arrive unset.
            var awsCredential = new AWSCredential(jsonObject.CredentialString);
            jsonObject.AccessKey = JsonCommon.CheckAWSAccessKey(awsCredential.AccessKey);
            jsonObject.SecretAccessKey = JsonCommon.CheckAWSSecretAccessKey(awsCredential.SecretAccessKey);
            return jsonObject;
        }

        public static string GetJsonString(JsonAWSCertificate_Insert inJsonAWSCertificate_Insert)
        {
            var awsCredential = new AWSCredential(inJsonAWSCertificate_Insert.AccessKey, inJsonAWSCertificate_Insert.SecretAccessKey);
            // Overwrites CredentialString on the caller's object, so callers set the two keys, not
            // CredentialString, before serializing.
            inJsonAWSCertificate_Insert.CredentialString = awsCredential.CredentialString;
            var jsonSerilizer = new DataContractJsonSerializer(typeof(JsonAWSCertificate_Insert));
            var m = new MemoryStream();
            jsonSerilizer.WriteObject(m, inJsonAWSCertificate_Insert);
            // WriteObject leaves the stream positioned at its end; without this rewind ReadToEnd
            // would return an empty string.
            m.Position = 0;
            return new StreamReader(m).ReadToEnd();
        }

        public JsonAWSCertificate_Insert()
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
