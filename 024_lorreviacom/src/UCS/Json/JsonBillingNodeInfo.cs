/*
 * Describes billing details for a node, and a wrapped list of them, as JSON through the JsonBase
 * helpers. Every member is marked IsRequired, so each key must be present when reading. The first
 * seven members set EmitDefaultValue to false, so they are left out of the output when null or 0.
 * The last five are always written, even at null or 0.
 */
namespace lorrevia.com.UCS.Json
{
    using lorrevia.com.Bridge.Json;

    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonBillingNodeInfo : JsonBase
    {
        public static JsonBillingNodeInfo GetObject(string inJsonString)
        {
            return Deserialize<JsonBillingNodeInfo>(inJsonString);
        }

        public static string GetJsonString(JsonBillingNodeInfo inJsonBillingNodeInfo)
        {
            return Serialize<JsonBillingNodeInfo>(inJsonBillingNodeInfo);
        }

        public JsonBillingNodeInfo()
            : base()
        { }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// EmitDefaultValue = false: a null string here is omitted from the written JSON rather
        /// than written as null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true)]
        public string NodeID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true)]
        public string NodeCD { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true)]
        public string BillingName { get; set; }

        /// <summary>
        /// For the int members marked this way, a value of 0 counts as the default and is not
        /// written.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true)]
        public int BillingType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true)]
        public int Price { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true)]
        public int StatsLimitDays { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true)]
        public int EndpointNumber { get; set; }

        /// <summary>
        /// From here on EmitDefaultValue is true, so UnitPrice, BillingUnitName, BillingUnitType,
        /// Quentity and Remarks appear in the output even at 0 or null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = true, IsRequired = true)]
        public int UnitPrice { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = true, IsRequired = true)]
        public string BillingUnitName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = true, IsRequired = true)]
        public int BillingUnitType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = true, IsRequired = true)]
        public int Quentity { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = true, IsRequired = true)]
        public string Remarks { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class JsonBillingNodeInfos : JsonBase
    {
        public static JsonBillingNodeInfos GetObject(string inJsonString)
        {
            return Deserialize<JsonBillingNodeInfos>(inJsonString);
        }

        public static string GetJsonString(JsonBillingNodeInfos inJsonBillingNodeInfos)
        {
            return Serialize<JsonBillingNodeInfos>(inJsonBillingNodeInfos);
        }

        public JsonBillingNodeInfos()
            : base()
        { }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// Wraps the array under a single BillingNodeInfos key.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public JsonBillingNodeInfo[] BillingNodeInfos { get; set; }
    }
}
