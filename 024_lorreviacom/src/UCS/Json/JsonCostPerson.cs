/*
 * Represents a cost contact, with department, person name and mail address, as JSON. It can be
 * built from a CostPerson record.
 */
namespace lorrevia.com.UCS.Json
{
    using System.Runtime.Serialization;
    using lorrevia.com.Bridge.Json;
    using lorrevia.com.BCL.DB;

    public class JsonCostPerson : JsonBase
    {
        public static JsonCostPerson GetObject(string inJsonString)
        {
            return Deserialize<JsonCostPerson>(inJsonString);
        }

        public static string GetJsonString(JsonCostPerson inJsonCostPerson)
        {
            return Serialize<JsonCostPerson>(inJsonCostPerson);
        }

        public JsonCostPerson()
            : base()
        { }

        /// <summary>
        /// Copies the three values straight from the record, with no checks.
        /// </summary>
        public JsonCostPerson(CostPerson inCostPerson)
            : base()
        {
            this.DepartmentName = inCostPerson.DepartmentName;
            this.PersonName = inCostPerson.PersonName;
            this.MailAddr = inCostPerson.MailAddr;
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// Required when reading, but with EmitDefaultValue = false a null value is simply omitted
        /// on output; the same holds for the other two members.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true)]
        public string DepartmentName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true)]
        public string PersonName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true)]
        public string MailAddr { get; set; }
    }
}
