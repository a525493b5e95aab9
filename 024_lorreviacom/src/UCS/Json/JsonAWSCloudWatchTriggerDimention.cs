/*
 * Maps one name/value dimension of a CloudWatch trigger to JSON keys in lower case through the
 * JsonBase Deserialize and Serialize helpers.
 */
namespace lorrevia.com.UCS.Json
{
    using lorrevia.com.Bridge.Json;
    using System.Runtime.Serialization;

    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonAWSCloudWatchTriggerDimention : JsonBase
    {
        public static JsonAWSCloudWatchTriggerDimention GetObject(string inJsonString)
        {
            // Passes true as the second argument to the base helper, as the serializer call below
            // also does.
            return Deserialize<JsonAWSCloudWatchTriggerDimention>(inJsonString, true);
        }

        public static string GetJsonString(JsonAWSCloudWatchTriggerDimention inJsonAWSNotificationTriggerDimention)
        {
            return Serialize<JsonAWSCloudWatchTriggerDimention>(inJsonAWSNotificationTriggerDimention, true);
        }

        public JsonAWSCloudWatchTriggerDimention()
            : base()
        { }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// The contract names "name" and "value" differ in case from the property names, so the
        /// JSON keys are lower case.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "name")]
        public string Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "value")]
        public string Value { get; set; }
    }
}
