/*
 * Defines two small JSON bodies for phone-number operations, each read and written with
 * DataContractJsonSerializer. GetObject parses the text and passes selected fields through
 * JsonCommon checks, and GetJsonString serializes the object back to a string.
 */
using System;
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

using lorrevia.com.Bridge.Json;

using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Json
{
	#region JsonPhoneNumber_Action
	[DataContract]
	public class JsonPhoneNumber_Action : JsonBase
	{
		/// <summary>
		/// PhoneNumberAction is replaced by whatever the check returns. The input is encoded as
		/// UTF-16, which the serializer detects from the bytes.
		/// </summary>
		public static JsonPhoneNumber_Action GetObject(string inJsonString)
		{
			var dcjs = new DataContractJsonSerializer(typeof(JsonPhoneNumber_Action));
			var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			var json = (JsonPhoneNumber_Action)dcjs.ReadObject(ms);
			json.PhoneNumberAction = JsonCommon.CheckPhoneNumberAction(json.PhoneNumberAction);
			return json;
		}
						
        public static string GetJsonString(JsonPhoneNumber_Action inJsonPhoneNumber_Action)
        {
			var dcjs = new DataContractJsonSerializer(typeof(JsonPhoneNumber_Action));
            var ms = new MemoryStream();
            dcjs.WriteObject(ms, inJsonPhoneNumber_Action);
            ms.Position = 0;
            var sr = new StreamReader(ms);
            return sr.ReadToEnd();
        }
        
		public JsonPhoneNumber_Action()
		{
		}
		
		public override string GetJsonString() => GetJsonString(this);
        
		#region DataMembers

        [DataMember]
        public PhoneNumberActionCode PhoneNumberAction { get; set; }
		#endregion
        
	}
	#endregion

	#region JsonPhoneNumber_Entry
	[DataContract]
	public class JsonPhoneNumber_Entry : JsonBase
	{
		public static JsonPhoneNumber_Entry GetObject(string inJsonString)
		{
			var dcjs = new DataContractJsonSerializer(typeof(JsonPhoneNumber_Entry));
			var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			var json = (JsonPhoneNumber_Entry)dcjs.ReadObject(ms);
			// The phone number is replaced by the checked value. The CallTimeout check's return
			// value is discarded, so the field keeps the value from the JSON. Confirming is read
			// without a check.
			json.PhoneNumber = JsonCommon.CheckPhoneNumber(json.PhoneNumber);
			JsonCommon.CheckCallTimeoutSeconds(json.CallTimeout);
			return json;
		}
						
        /// <summary>
        /// The stream is rewound to 0 after writing so ReadToEnd returns the serialized text rather
        /// than an empty string.
        /// </summary>
        public static string GetJsonString(JsonPhoneNumber_Entry inJsonPhoneNumber_Entry)
        {
			var dcjs = new DataContractJsonSerializer(typeof(JsonPhoneNumber_Entry));
            var ms = new MemoryStream();
            dcjs.WriteObject(ms, inJsonPhoneNumber_Entry);
            ms.Position = 0;
            var sr = new StreamReader(ms);
            return sr.ReadToEnd();
        }
        
		public JsonPhoneNumber_Entry()
		{
		}
		
		public override string GetJsonString() => GetJsonString(this);
        
		#region DataMembers

        [DataMember]
        public String PhoneNumber { get; set; }

        [DataMember]
        public Int32 CallTimeout { get; set; }

        [DataMember]
        public Boolean Confirming { get; set; }

		#endregion
        
	}
	#endregion

}
