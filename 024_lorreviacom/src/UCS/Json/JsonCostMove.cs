/*
 * Represents one cost-allocation entry, with department, destination number, cost-centre number
 * and a disable flag, as JSON. It can be built from a CostMove record.
 */
namespace lorrevia.com.UCS.Json
{
    using System.Runtime.Serialization;
    using lorrevia.com.Bridge.Json;
    using lorrevia.com.BCL.DB;

    public class JsonCostMove : JsonBase
    {
        public static JsonCostMove GetObject(string inJsonString)
        {
            return Deserialize<JsonCostMove>(inJsonString);
        }

        public static string GetJsonString(JsonCostMove inJsonCostPerson)
        {
            return Serialize<JsonCostMove>(inJsonCostPerson);
        }

        public JsonCostMove()
            : base()
        { }

        /// <summary>
        /// Copies the four values straight from the record, unchecked.
        /// </summary>
        public JsonCostMove(CostMove inCostMove)
            : base()
        {
            this.DepartmentName = inCostMove.DepartmentName;
            this.DestinationNumber = inCostMove.DestinationNumber;
            this.CostCenterNumber = inCostMove.CostCenterNumber;
            this.Disable = inCostMove.Disable;
        }

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// With EmitDefaultValue = false, a null string is left out of the output even though the
        /// key is required when reading.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true)]
        public string DepartmentName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true)]
        public string DestinationNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, IsRequired = true)]
        public string CostCenterNumber { get; set; }

        /// <summary>
        /// Written even when false, so the disabled state is always explicit in the JSON.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = true, IsRequired = true)]
        public bool Disable { get; set; }
    }
}
