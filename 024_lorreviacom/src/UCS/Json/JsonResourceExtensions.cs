/*
 * Defines several JSON bodies: resource extension lists, access info, agent info, app owner lists,
 * and the app owner create request and reply. Each has a static GetObject that parses text with
 * DataContractJsonSerializer and a GetJsonString that writes it back. Only JsonAppOwner_Insert
 * validates on read. It fetches the billing attribute for the billing type first, checks the
 * remaining fields and derives StartTime from StartDate. The other GetObject methods return the
 * parsed object as is.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
	#region JsonResourceExtensions
	[DataContract]
	public class JsonResourceExtensions : JsonBase
	{
		/// <summary>
		/// Parsed without checks. If the JSON lacks ResourceExtensions, the array stays null.
		/// </summary>
		public static JsonResourceExtensions GetObject(string inJsonString)
		{
			var dcjs = new DataContractJsonSerializer(typeof(JsonResourceExtensions));
			var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			var json = (JsonResourceExtensions)dcjs.ReadObject(ms);
			return json;
		}
						
        public static string GetJsonString(JsonResourceExtensions inJsonResourceExtensions)
        {
			var dcjs = new DataContractJsonSerializer(typeof(JsonResourceExtensions));
            var ms = new MemoryStream();
            dcjs.WriteObject(ms, inJsonResourceExtensions);
            ms.Position = 0;
            var sr = new StreamReader(ms);
            return sr.ReadToEnd();
        }
        
		public JsonResourceExtensions()
		{
		}
		
		public override string GetJsonString() => GetJsonString(this);
        
		#region DataMembers

		[DataMember]
		public JsonResourceExtension[] ResourceExtensions { get; set; }

		#endregion
        
	}
	#endregion

	#region JsonAccessInfo
	/// <summary>
	/// OwnerID and DateString are plain strings, read and written without checks.
	/// </summary>
	[DataContract]
	public class JsonAccessInfo : JsonBase
	{
		public static JsonAccessInfo GetObject(string inJsonString)
		{
			var dcjs = new DataContractJsonSerializer(typeof(JsonAccessInfo));
			var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			var json = (JsonAccessInfo)dcjs.ReadObject(ms);
			return json;
		}
						
        public static string GetJsonString(JsonAccessInfo inJsonAccessCount)
        {
			var dcjs = new DataContractJsonSerializer(typeof(JsonAccessInfo));
            var ms = new MemoryStream();
            dcjs.WriteObject(ms, inJsonAccessCount);
            ms.Position = 0;
            var sr = new StreamReader(ms);
            return sr.ReadToEnd();
        }
        
		public JsonAccessInfo()
		{
		}
		
		public override string GetJsonString() => GetJsonString(this);
        
		#region DataMembers

        [DataMember]
        public String OwnerID { get; set; }

        [DataMember]
        public String DateString { get; set; }

		#endregion
        
	}
	#endregion

	#region JsonAgentInfo
	[DataContract]
	public class JsonAgentInfo : JsonBase
	{
		/// <summary>
		/// These enums are declared inside the class, so within it NodeTypeCode, CloudTypeCode and
		/// InstanceTypeCode mean these enums, not any same-named type from the imported namespaces.
		/// The serializer writes them as numbers, e.g. Linux as 200.
		/// </summary>
		public enum NodeTypeCode
		{
			Windows = 100,
			Linux = 200,
		}

		/// <summary>
		/// Default is 0, so an agent info read from JSON lacking CloudType carries Default.
		/// </summary>
		public enum CloudTypeCode
		{
			Default = 0,
			AmazonEC2 = 100,
			AzurePaaS = 200,
			AzureIaaS = 210
		}
		
		public enum InstanceTypeCode
		{
			Single = 100,
			Multi = 200
		}
		

		public static JsonAgentInfo GetObject(string inJsonString)
		{
			var dcjs = new DataContractJsonSerializer(typeof(JsonAgentInfo));
			var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			var json = (JsonAgentInfo)dcjs.ReadObject(ms);
			return json;
		}
						
        public static string GetJsonString(JsonAgentInfo inJsonAgentInfo)
        {
			var dcjs = new DataContractJsonSerializer(typeof(JsonAgentInfo));
            var ms = new MemoryStream();
            dcjs.WriteObject(ms, inJsonAgentInfo);
            ms.Position = 0;
            var sr = new StreamReader(ms);
            return sr.ReadToEnd();
        }
        
		public JsonAgentInfo()
		{
		}
		
		public override string GetJsonString() => GetJsonString(this);
        
		#region DataMembers

        [DataMember]
        public string OwnerID { get; set; }

        [DataMember]
        public string OwnerCD { get; set; }

        [DataMember]
        public string NodeID { get; set; }

        [DataMember]
        public NodeTypeCode NodeType { get; set; }

        [DataMember]
        public CloudTypeCode CloudType { get; set; }
        
        [DataMember]
        public InstanceTypeCode InstanceType { get; set; }

        [DataMember]
        public string InstanceID { get; set; }

		#endregion
        
	}
	#endregion

	#region JsonAppOwners
	/// <summary>
	/// Wrapper for an array of app owners. The array is null when the member is absent.
	/// </summary>
	[DataContract]
	public class JsonAppOwners : JsonBase
	{
		public static JsonAppOwners GetObject(string inJsonString)
		{
			var dcjs = new DataContractJsonSerializer(typeof(JsonAppOwners));
			var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			var json = (JsonAppOwners)dcjs.ReadObject(ms);
			return json;
		}
						
        public static string GetJsonString(JsonAppOwners inJsonAppOwners)
        {
			var dcjs = new DataContractJsonSerializer(typeof(JsonAppOwners));
            var ms = new MemoryStream();
            dcjs.WriteObject(ms, inJsonAppOwners);
            ms.Position = 0;
            var sr = new StreamReader(ms);
            return sr.ReadToEnd();
        }
        
		public JsonAppOwners()
		{
		}
		
		public override string GetJsonString() => GetJsonString(this);
        
		#region DataMembers
		[DataMember]
		public JsonAppOwner[] AppOwners { get; set; }

		#endregion
        
	}
	#endregion

	#region JsonAppOwner_Insert
	[DataContract]
	public class JsonAppOwner_Insert : JsonBase
	{
		/// <summary>
		/// The billing attribute is assigned to the out parameter before any check, because the
		/// owner-code check reads AllowAutoCD and both prefixes from it. Each checked field is then
		/// replaced by its check's result.
		/// </summary>
		public static JsonAppOwner_Insert GetObject(string inJsonString, lorrevia.com.Bridge.Common.INICentralValues inINICentralValues, BillingTypeCode inBillingType, bool inNoCharge, out lorrevia.com.Bridge.Common.INIBillingAttribute outINIBillingAttribute)
		{
			var dcjs = new DataContractJsonSerializer(typeof(JsonAppOwner_Insert));
			var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			var json = (JsonAppOwner_Insert)dcjs.ReadObject(ms);
			outINIBillingAttribute = JsonPrimaryOwner_Insert.GetINIBillingAttribute(inINICentralValues, inBillingType);
			json.AppOwnerCD = JsonCommon.CheckOwnerCD_Insert(json.AppOwnerCD, inBillingType, inNoCharge, outINIBillingAttribute.AllowAutoCD, outINIBillingAttribute.AutoCD_Prefix, outINIBillingAttribute.AutoCD_Prefix_Trial);
			json.AppOwnerName = JsonCommon.CheckOwnerName(json.AppOwnerName);
			json.WebGateRouteCD = JsonCommon.CheckWebGateRouteCD(json.WebGateRouteCD);
			json.OwnerAttributeCD = JsonCommon.CheckOwnerAttributeCD(json.OwnerAttributeCD);
			// StartTime has no JSON member of its own. It is derived here from StartDate and can
			// only be set inside this class.
			json.StartTime = JsonCommon.CheckStartDate_AppOwner(json.StartDate);
			return json;
		}
						
        public static string GetJsonString(JsonAppOwner_Insert inJsonAppOwner_Insert)
        {
			var dcjs = new DataContractJsonSerializer(typeof(JsonAppOwner_Insert));
            var ms = new MemoryStream();
            dcjs.WriteObject(ms, inJsonAppOwner_Insert);
            ms.Position = 0;
            var sr = new StreamReader(ms);
            return sr.ReadToEnd();
        }
        
		/// <summary>
		/// DataContractJsonSerializer doesn't run this constructor when reading. These defaults
		/// therefore apply only to objects built in code, such as one about to be written by
		/// GetJsonString. Members absent from parsed JSON stay null and reach the checks as null.
		/// </summary>
		public JsonAppOwner_Insert()
		{
			StartDate = "19700101";
			WebGateRouteCD = lorrevia.com.Bridge.Common.Code_WebGateRouteCD.Default_WebGateRouteCD;
			OwnerAttributeCD = lorrevia.com.Bridge.Common.Code_OwnerAttributeCD.Default_OwnerAttributeCD;
		}
		
		public override string GetJsonString() => GetJsonString(this);
        
		#region DataMembers

        [DataMember]
        public string AppOwnerCD { get; set; }

        [DataMember]
        public string AppOwnerName { get; set; }

        [DataMember]
        public string WebGateRouteCD { get; set; }

        [DataMember]
        public string OwnerAttributeCD { get; set; }

        [DataMember]
        public string StartDate { get; set; }

        /// <summary>
        /// IgnoreDataMember keeps StartTime out of the JSON in both directions; it holds only what
        /// GetObject derived.
        /// </summary>
        [IgnoreDataMember]
        public lorrevia.com.Bridge.Common.UTCDateTime StartTime { get; private set; }

		#endregion
        
	}
	#endregion

	#region JsonAppOwner_Insert_Result
	/// <summary>
	/// Reply to an app owner insert, returned as parsed with no checks.
	/// </summary>
	[DataContract]
	public class JsonAppOwner_Insert_Result : JsonBase
	{
		public static JsonAppOwner_Insert_Result GetObject(string inJsonString)
		{
			var dcjs = new DataContractJsonSerializer(typeof(JsonAppOwner_Insert_Result));
			var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			var json = (JsonAppOwner_Insert_Result)dcjs.ReadObject(ms);
			return json;
		}
						
        /// <summary>
        /// The stream is rewound after writing so ReadToEnd returns the written JSON.
        /// </summary>
        public static string GetJsonString(JsonAppOwner_Insert_Result inJsonAppOwner_Post)
        {
			var dcjs = new DataContractJsonSerializer(typeof(JsonAppOwner_Insert_Result));
            var ms = new MemoryStream();
            dcjs.WriteObject(ms, inJsonAppOwner_Post);
            ms.Position = 0;
            var sr = new StreamReader(ms);
            return sr.ReadToEnd();
        }
        
		public JsonAppOwner_Insert_Result()
		{
		}
		
		public override string GetJsonString() => GetJsonString(this);
        
		#region DataMembers
        
		[DataMember]
		public String AppOwnerID { get; set; }

		[DataMember]
		public String AppOwnerCD { get; set; }

		[DataMember]
		public SharedOrderTypeCode SharedOrderType { get; set; }

		[DataMember]
		public String SharedCD { get; set; }
		#endregion
        
	}
	#endregion

}
