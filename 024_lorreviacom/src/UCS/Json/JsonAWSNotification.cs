/*
 * Reads and writes an AWS notification message whose Type key decides which further fields must be
 * present. GetObject deserializes through the base helper and then adds checks beyond the
 * contract. A "Notification" must carry UnsubscribeURL, and every other Type must carry
 * SigningCertURL and Token. The three Is… properties classify Type for callers.
 * Timestamp_UTCDateTime parses the Timestamp string lazily into a cached UTCDateTime.
 */
namespace lorrevia.com.UCS.Json
{
    using System;
    using System.Runtime.Serialization;
    using lorrevia.com.Bridge.Common;
    using lorrevia.com.Bridge.Json;

    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonAWSNotification : JsonBase
    {
        public static JsonAWSNotification GetObject(string inJsonString)
        {
            var jsonObj = Deserialize<JsonAWSNotification>(inJsonString);
            // IsRequired on the contract only demands that a key exist, so these explicit
            // IsNullOrEmpty checks are what reject null or empty values.
            if (jsonObj.IsNotification)
            {
                if (string.IsNullOrEmpty(jsonObj.UnsubscribeURL))
                    throw new JsonCheckException("UnsubscribeURL is Empty"); 
            }
            else
            {
                if (string.IsNullOrEmpty(jsonObj.SigningCertURL))
                    throw new JsonCheckException("SigningCertURL is Empty");
                if (string.IsNullOrEmpty(jsonObj.Token))
                    throw new JsonCheckException("Token is Empty");
            }
            return jsonObj;
        }

        public static string GetJsonString(JsonAWSNotification inJsonAWSNotification)
        {
            return Serialize<JsonAWSNotification>(inJsonAWSNotification);
        }

        public JsonAWSNotification()
            : base()
        { }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// Deserialization through the data-contract serializer fails when a member marked
        /// IsRequired is missing from the JSON.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "Type", IsRequired = true)]
        public string Type { get; set; }

        [System.Runtime.Serialization.IgnoreDataMember]
        public bool IsSubscriptionConfirmation
        {
            get
            {
                // Compared with ==, so the match is ordinal and case-sensitive; a null Type makes
                // all three Is… properties false.
                if (Type == "SubscriptionConfirmation")
                    return true;
                else
                    return false;
            }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public bool IsNotification
        {
            get
            {
                if (Type == "Notification")
                    return true;
                else
                    return false;
            }
        }

        [System.Runtime.Serialization.IgnoreDataMember]
        public bool IsUnsubscribeConfirmation
        {
            get
            {
                if (Type == "UnsubscribeConfirmation")
                    return true;
                else
                    return false;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "MessageId", IsRequired = true)]
        public string MessageId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "TopicArn", IsRequired = true)]
        public string TopicArn { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "Subject")]
        public string Subject { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "Message", IsRequired = true)]
        public string Message { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "Timestamp", IsRequired = true)]
        public string Timestamp { get; set; }

        /// <summary>
        /// Cache for Timestamp_UTCDateTime, filled on its first read.
        /// </summary>
        private UTCDateTime m_Timestamp_UTCDateTime;

        [System.Runtime.Serialization.IgnoreDataMember]
        public UTCDateTime Timestamp_UTCDateTime
        {
            get
            {
                // Parsed only once; a later change to Timestamp is not reflected in the cached
                // value.
                if (m_Timestamp_UTCDateTime == null)
                    m_Timestamp_UTCDateTime = new UTCDateTime(this.Timestamp);
                return m_Timestamp_UTCDateTime;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "SignatureVersion", IsRequired = true)]
        public string SignatureVersion { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "Signature", IsRequired = true)]
        public string Signature { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "SigningCertURL", IsRequired = true)]
        public string SigningCertURL { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "SubscribeURL")]
        public string SubscribeURL { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "Token")]
        public string Token { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "UnsubscribeURL")]
        public string UnsubscribeURL { get; set; }
    }
}
