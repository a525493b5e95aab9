/*
 * Defines a partial update body with cost person, cost move and kicker plan members, read and
 * written with DataContractJsonSerializer. Every member is optional: absent members read as null
 * and null members are left out when writing. GetObject checks only the members that are present,
 * using settings from the INICentralValues singleton together with the caller's billing type and
 * no-charge flag.
 */
using System.IO;
using System.Text;
using System.Data;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;


namespace lorrevia.com.UCS.Json
{
	#region JsonPrimaryOwner_Update_EnterpriseAdmin
	[DataContract]
	public class JsonPrimaryOwner_Update_EnterpriseAdmin : JsonBase
	{
		public static JsonPrimaryOwner_Update_EnterpriseAdmin GetObject(string inJsonString, BillingTypeCode inBillingType, bool inNoCharge)
		{
			var ini = INICentralValues.GetInstance();
			var dcjs = new DataContractJsonSerializer(typeof(JsonPrimaryOwner_Update_EnterpriseAdmin));
			var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			var json = (JsonPrimaryOwner_Update_EnterpriseAdmin)dcjs.ReadObject(ms);
			// The check results aren't assigned back, so the fields keep their parsed values. The
			// manager and operator entries are checked independently with the same pattern setting
			// and billing type.
			if (json.CostPerson_Manager != null) JsonCommon.CheckCostPerson(ini.Owner_AllowCostPerson, ini.Owner_CostPerson_MailAddrPattern, inBillingType, json.CostPerson_Manager);
			if (json.CostPerson_Operator != null) JsonCommon.CheckCostPerson(ini.Owner_AllowCostPerson, ini.Owner_CostPerson_MailAddrPattern, inBillingType, json.CostPerson_Operator);
			if (json.CostMove != null) JsonCommon.CheckCostMove(ini.Owner_AllowCostMove, inBillingType, inNoCharge, json.CostMove);
			// KickerPlan is nullable, so an absent plan can be told apart from a default enum
			// value. Only a present plan is checked against the LB4_Enable setting.
			if (json.KickerPlan.HasValue) JsonCommon.CheckKickerPlan(ini.LB4_Enable, json.KickerPlan);
			return json;
		}
						
        public static string GetJsonString(JsonPrimaryOwner_Update_EnterpriseAdmin inJsonPrimaryOwner_Post)
        {
			var dcjs = new DataContractJsonSerializer(typeof(JsonPrimaryOwner_Update_EnterpriseAdmin));
            var ms = new MemoryStream();
            dcjs.WriteObject(ms, inJsonPrimaryOwner_Post);
            ms.Position = 0;
            var sr = new StreamReader(ms);
            return sr.ReadToEnd();
        }
        
		public JsonPrimaryOwner_Update_EnterpriseAdmin()
		{
		}
		
		public override string GetJsonString() => GetJsonString(this);
        
		#region DataMembers

        /// <summary>
        /// EmitDefaultValue=false omits null members on write and IsRequired=false lets them be
        /// absent on read, so a body may carry any subset of the four members.
        /// </summary>
        [DataMember(EmitDefaultValue=false, IsRequired=false)]
        public JsonCostPerson CostPerson_Manager { get; set; }

        [DataMember(EmitDefaultValue=false, IsRequired=false)]
        public JsonCostPerson CostPerson_Operator { get; set; }

        [DataMember(EmitDefaultValue=false, IsRequired=false)]
        public JsonCostMove CostMove { get; set; }

        [DataMember(EmitDefaultValue=false, IsRequired=false)]
        public KickerPlanCode? KickerPlan { get; set; }

		#endregion
        
	}
	#endregion

}
