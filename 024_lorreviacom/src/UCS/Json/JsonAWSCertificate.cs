/*
 * Carries one AWS certificate as JSON through DataContractJsonSerializer: its ID, name and a
 * credential string. The access key and secret are not serialized. CredentialString is built from
 * them on its first read, and they are decoded from CredentialString on their first read, both
 * through AWSCredential. So an object made from a table row yields the string, and an object read
 * from JSON yields the keys.
 */
using System.Runtime.Serialization;

using System.IO;
using System.Xml.Serialization;
using System.Text;

using System.Runtime.Serialization.Json;

using AWS = lorrevia.com.AWS;
using Common = lorrevia.com.Bridge.Common;
using Json = lorrevia.com.Bridge.Json;


namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAWSCertificate : Json::JsonBase
    {

        public static JsonAWSCertificate GetObject(string inJsonString)
        {

            DataContractJsonSerializer aDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonAWSCertificate));
            // The JSON text is converted to UTF-16 bytes, which DataContractJsonSerializer reads
            // as well as UTF-8.
            MemoryStream aMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            return (JsonAWSCertificate)aDataContractJsonSerializer.ReadObject(aMemoryStream);

        }

        public static string GetJsonString(JsonAWSCertificate inJsonAWSCertificate)
        {

            DataContractJsonSerializer aDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonAWSCertificate));
            MemoryStream aMemoryStream = new MemoryStream();

            aDataContractJsonSerializer.WriteObject(aMemoryStream, inJsonAWSCertificate);

            // Rewinds after writing; without this, ReadToEnd starts at the end and returns an
            // empty string.
            aMemoryStream.Position = 0;

            return new StreamReader(aMemoryStream).ReadToEnd();

        }

        public JsonAWSCertificate()
        {
        }

        /// <summary>
        /// Copies the key pair from the table row. CredentialString stays null until it is first
        /// read.
        /// </summary>
        public JsonAWSCertificate(Common::TBLAmazonCertificate inTBLAmazonCertificate)
        {
            CertificateID = inTBLAmazonCertificate.AmazonCertificateID;
            CertificateName = inTBLAmazonCertificate.AmazonCertificateName;
            AccessKey = inTBLAmazonCertificate.AccessKeyID;
            SecretAccessKey = inTBLAmazonCertificate.SecretAccessKey;
        }


        public override string GetJsonString() { return GetJsonString(this); }

        [DataMember]
        public string CertificateID { get; set; }

        [DataMember]
        public string CertificateName { get; set; }

        private string m_CredentialString;

        [DataMember]
        public string CredentialString
        {
            get
            {
                // Built once and cached. Setting AccessKey or SecretAccessKey later does not
                // refresh it unless CredentialString is first set to null.
                if (m_CredentialString == null)
                {
                    m_CredentialString = AWS::Common.AWSCredential.GetCredentialString(m_AccessKey, m_SecretAccessKey);
                }

                return m_CredentialString;
            }
            set { m_CredentialString = value; }
        }

        private string m_AccessKey;

        [IgnoreDataMember]
        public string AccessKey
        {
            get
            {
                if (m_AccessKey == null)
                {
                    // One call fills both key fields from the credential string, which is why each
                    // getter checks only its own field.
                    AWS::Common.AWSCredential.SetCredentialString(m_CredentialString, out m_AccessKey, out m_SecretAccessKey);
                }

                return m_AccessKey;
            }
            set { m_AccessKey = value; }
        }

        private string m_SecretAccessKey;

        [IgnoreDataMember]
        public string SecretAccessKey
        {
            get
            {
                if (m_SecretAccessKey == null)
                {
                    AWS::Common.AWSCredential.SetCredentialString(m_CredentialString, out m_AccessKey, out m_SecretAccessKey);
                }

                return m_SecretAccessKey;
            }
            set { m_SecretAccessKey = value; }
        }
                

    }
}
