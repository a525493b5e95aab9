/*
 * Describes one owner's billing entry as JSON: owner ID, code and name, billing type and code, and
 * a total. Reading and writing use DataContractJsonSerializer directly, and on input the text is
 * passed as UTF-16 bytes.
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
    public class JsonAccounting : Json::JsonBase
    {

        public static JsonAccounting GetObject(string inJsonString)
        {

            DataContractJsonSerializer aDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonAccounting));
            MemoryStream aMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            return (JsonAccounting)aDataContractJsonSerializer.ReadObject(aMemoryStream);

        }

        public static string GetJsonString(JsonAccounting inJsonAccounting)
        {

            DataContractJsonSerializer aDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonAccounting));
            MemoryStream aMemoryStream = new MemoryStream();

            aDataContractJsonSerializer.WriteObject(aMemoryStream, inJsonAccounting);

            // The stream must be rewound before it is read back, or the string comes out empty.
            aMemoryStream.Position = 0;

            return new StreamReader(aMemoryStream).ReadToEnd();

        }

        public JsonAccounting()
        {
        }

        public override string GetJsonString() { return GetJsonString(this); }

        /// <summary>
        /// With no Name settings, each JSON key equals the property name, case included.
        /// </summary>
        [DataMember]
        public string OwnerID { get; set; }

        [DataMember]
        public string OwnerCD { get; set; }

        [DataMember]
        public string OwnerName { get; set; }

        [DataMember]
        public BillingTypeCode BillingType { get; set; }

        [DataMember]
        public string BillingCD { get; set; }

        /// <summary>
        /// TotalBilling is an int, so a JSON value outside the Int32 range fails deserialization.
        /// </summary>
        [DataMember]
        public int TotalBilling { get; set; }

    }
}
