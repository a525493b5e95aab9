/*
 * Holds the JSON forms of Azure application credentials. The types cover a stored certificate, a
 * list of them, and the insert request, insert reply and update request. An Azure credential is
 * three parts, ApplicationID, DirectoryID and ClientSecret, packed into one CredentialString by
 * AzureCredential; only the packed string appears in JSON. JsonAzureCertificate converts lazily in
 * both directions through private fields. The insert and update requests convert eagerly:
 * GetObject unpacks and checks the parts, and GetJsonString repacks them before writing.
 */
namespace lorrevia.com.UCS.Json
{
    using lorrevia.com.Bridge.Common;
    using lorrevia.com.Bridge.Json;

    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonAzureCertificate : JsonBase
    {
        public static JsonAzureCertificate GetObject(string inJsonString)
        {
            return Deserialize<JsonAzureCertificate>(inJsonString);
        }

        public static string GetJsonString(JsonAzureCertificate inJsonAzureCertificate)
        {
            return Serialize<JsonAzureCertificate>(inJsonAzureCertificate);
        }

        public JsonAzureCertificate()
            : base()
        { }

        /// <summary>
        /// Copies a table row, taking CertificateID from the row's AzureApplicationID;
        /// CredentialString stays null here and is built from the three parts on first read.
        /// </summary>
        public JsonAzureCertificate(TBLAzureApplication inTBLAzureApplication)
        {
            this.CertificateID = inTBLAzureApplication.AzureApplicationID;
            this.DisplayName = inTBLAzureApplication.DisplayName;
            this.ApplicationID = inTBLAzureApplication.ApplicationID;
            this.DirectoryID = inTBLAzureApplication.DirectoryID;
            this.ClientSecret = inTBLAzureApplication.ClientSecret;
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string CertificateID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string DisplayName { get; set; }

        private string m_CredentialString;
        [System.Runtime.Serialization.DataMemberAttribute]
        public string CredentialString {
            get
            {
                // Uses the backing fields, not the properties, so building the string never
                // triggers the parts' own lazy parsing and the two directions can't recurse into
                // each other. Once cached, later changes to the parts do not alter it.
                if (m_CredentialString == null)
                    m_CredentialString = AzureCredential.GetCredentialString(this.m_ApplicationID, this.m_DirectoryID, this.m_ClientSecret);
                return m_CredentialString;
            }
            set
            {
                this.m_CredentialString = value;
            }
        }

        private string m_ApplicationID;
        [System.Runtime.Serialization.IgnoreDataMember]
        public string ApplicationID
        {
            get
            {
                // When any part is null, SetCredentialString fills all three out fields from
                // m_CredentialString. Reading one part therefore also overwrites the other two
                // with the values parsed from the string.
                if (m_ApplicationID == null)
                    AzureCredential.SetCredentialString(this.m_CredentialString, out this.m_ApplicationID, out this.m_DirectoryID, out this.m_ClientSecret);
                return m_ApplicationID;
            }
            set
            {
                this.m_ApplicationID = value;
            }
        }

        private string m_DirectoryID;
        [System.Runtime.Serialization.IgnoreDataMember]
        public string DirectoryID
        {
            get
            {
                // Same lazy parse as ApplicationID; after deserialization only m_CredentialString
                // is set, so the first read of any part unpacks it.
                if (m_DirectoryID == null)
                    AzureCredential.SetCredentialString(this.m_CredentialString, out this.m_ApplicationID, out this.m_DirectoryID, out this.m_ClientSecret);
                return m_DirectoryID;
            }
            set
            {
                this.m_DirectoryID = value;
            }
        }

        private string m_ClientSecret;
        [System.Runtime.Serialization.IgnoreDataMember]
        public string ClientSecret 
        {
            get
            {
                // Same lazy parse; a ClientSecret set earlier through the setter is kept, because
                // this branch runs only while the field is null.
                if (m_ClientSecret == null)
                    AzureCredential.SetCredentialString(this.m_CredentialString, out this.m_ApplicationID, out this.m_DirectoryID, out this.m_ClientSecret);
                return m_ClientSecret;
            }
            set
            {
                this.m_ClientSecret = value;
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonAzureCertificates : JsonBase
    {
        public static JsonAzureCertificates GetObject(string inJsonString)
        {
            return Deserialize<JsonAzureCertificates>(inJsonString);
        }

        public static string GetJsonString(JsonAzureCertificates inJsonAzureCertificates)
        {
            return Serialize<JsonAzureCertificates>(inJsonAzureCertificates);
        }

        public JsonAzureCertificates()
            : base()
        { }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// Wraps the array under one AzureCertificates key, so a list is sent as an object rather
        /// than a bare JSON array.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public JsonAzureCertificate[] AzureCertificates { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonAzureCertificate_Insert : JsonBase
    {
        public static JsonAzureCertificate_Insert GetObject(string inJsonString)
        {
            // Each JsonCommon check's return value replaces the field, and the three parts come
            // from parsing CredentialString, because they are IgnoreDataMember and never read from
            // JSON.
            var jsonObject = Deserialize<JsonAzureCertificate_Insert>(inJsonString);
            jsonObject.DisplayName = JsonCommon.CheckAzureDisplayName(jsonObject.DisplayName);
            jsonObject.CredentialPassword = JsonCommon.CheckAzureCredentialPassword(jsonObject.CredentialPassword);
            var azureCredential = new AzureCredential(jsonObject.CredentialString);
            jsonObject.ApplicationID = JsonCommon.CheckAzureApplicationID(azureCredential.ApplicationID);
            jsonObject.DirectoryID = JsonCommon.CheckAzureDirectoryID(azureCredential.DirectoryID);
            jsonObject.ClientSecret = JsonCommon.CheckAzureClientSecret(azureCredential.ClientSecret);
            return jsonObject;
        }

        public static string GetJsonString(JsonAzureCertificate_Insert inJsonAzureCertificate_Insert)
        {
            // Rebuilds and overwrites CredentialString on the caller's object from the three parts
            // before serializing, so those parts are what the JSON carries.
            var azureCredential = new AzureCredential(inJsonAzureCertificate_Insert.ApplicationID, inJsonAzureCertificate_Insert.DirectoryID, inJsonAzureCertificate_Insert.ClientSecret);
            inJsonAzureCertificate_Insert.CredentialString = azureCredential.CredentialString;
            return Serialize<JsonAzureCertificate_Insert>(inJsonAzureCertificate_Insert);
        }

        public JsonAzureCertificate_Insert()
            : base()
        { }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string DisplayName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string CredentialString { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string ApplicationID { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string DirectoryID { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string ClientSecret { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string CredentialPassword { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonAzureCertificate_Insert_Result : JsonBase
    {
        public static JsonAzureCertificate_Insert_Result GetObject(string inJsonString)
        {
            return Deserialize<JsonAzureCertificate_Insert_Result>(inJsonString);
        }

        public static string GetJsonString(JsonAzureCertificate_Insert_Result inJsonAzureCertificate_Insert_Result)
        {
            return Serialize<JsonAzureCertificate_Insert_Result>(inJsonAzureCertificate_Insert_Result);
        }

        public JsonAzureCertificate_Insert_Result()
            : base()
        { }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// The insert reply carries just the new CertificateID.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public string CertificateID { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonAzureCertificate_Update : JsonBase
    {
        public static JsonAzureCertificate_Update GetObject(string inJsonString)
        {
            // Same validation order as the insert request: display name, password, then each part
            // unpacked from CredentialString and checked.
            var jsonObject = Deserialize<JsonAzureCertificate_Update>(inJsonString);
            jsonObject.DisplayName = JsonCommon.CheckAzureDisplayName(jsonObject.DisplayName);
            jsonObject.CredentialPassword = JsonCommon.CheckAzureCredentialPassword(jsonObject.CredentialPassword);
            var azureCredential = new AzureCredential(jsonObject.CredentialString);
            jsonObject.ApplicationID = JsonCommon.CheckAzureApplicationID(azureCredential.ApplicationID);
            jsonObject.DirectoryID = JsonCommon.CheckAzureDirectoryID(azureCredential.DirectoryID);
            jsonObject.ClientSecret = JsonCommon.CheckAzureClientSecret(azureCredential.ClientSecret);
            return jsonObject;
        }

        public static string GetJsonString(JsonAzureCertificate_Update inJsonAzureCertificate_Update)
        {
            var azureCredential = new AzureCredential(inJsonAzureCertificate_Update.ApplicationID, inJsonAzureCertificate_Update.DirectoryID, inJsonAzureCertificate_Update.ClientSecret);
            // Replaces any existing CredentialString on the passed object with one packed from the
            // three parts.
            inJsonAzureCertificate_Update.CredentialString = azureCredential.CredentialString;
            return Serialize<JsonAzureCertificate_Update>(inJsonAzureCertificate_Update);
        }

        public JsonAzureCertificate_Update()
            : base()
        { }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string DisplayName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string CredentialString { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string ApplicationID { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string DirectoryID { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public string ClientSecret { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute]
        public string CredentialPassword { get; set; }
    }
}
