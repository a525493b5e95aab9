/*
 * Carries an update request that holds only an optional app-owner name. GetObject deserializes
 * with DataContractJsonSerializer, then passes a present name through JsonCommon.CheckOwnerName
 * and stores what it returns. GetJsonString writes the object back out.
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
    public class JsonAppOwner_Update_EnterpriseAdmin : Json::JsonBase
    {

        public static JsonAppOwner_Update_EnterpriseAdmin GetObject(string inJsonString)
        {

            DataContractJsonSerializer aDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonAppOwner_Update_EnterpriseAdmin));
            MemoryStream aMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            JsonAppOwner_Update_EnterpriseAdmin aJsonAppOwner_Update_EnterpriseAdmin = (JsonAppOwner_Update_EnterpriseAdmin)aDataContractJsonSerializer.ReadObject(aMemoryStream);

            // A missing or null name stays null and skips the check, so CheckOwnerName only ever
            // receives a supplied name.
            if (aJsonAppOwner_Update_EnterpriseAdmin.AppOwnerName != null)
            {
                aJsonAppOwner_Update_EnterpriseAdmin.AppOwnerName = JsonCommon.CheckOwnerName(aJsonAppOwner_Update_EnterpriseAdmin.AppOwnerName);
            }

            return aJsonAppOwner_Update_EnterpriseAdmin;
        }

        public static string GetJsonString(JsonAppOwner_Update_EnterpriseAdmin inJsonAppOwner_Update_EnterpriseAdmin)
        {

            DataContractJsonSerializer aDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonAppOwner_Update_EnterpriseAdmin));
            MemoryStream aMemoryStream = new MemoryStream();

            aDataContractJsonSerializer.WriteObject(aMemoryStream, inJsonAppOwner_Update_EnterpriseAdmin);

            // Rewinds so that ReadToEnd reads the JSON just written.
            aMemoryStream.Position = 0;

            return new StreamReader(aMemoryStream).ReadToEnd();

        }

        public JsonAppOwner_Update_EnterpriseAdmin()
        {
        }

        public override string GetJsonString() { return GetJsonString(this); }

        /// <summary>
        /// EmitDefaultValue = false omits the key from output when the name is null, and IsRequired
        /// = false lets input leave the key out.
        /// </summary>
        [DataMember(EmitDefaultValue = false, IsRequired = false)]
        public string AppOwnerName { get; set; }

    }
}
