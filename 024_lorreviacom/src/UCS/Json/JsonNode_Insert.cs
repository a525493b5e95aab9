/*
 * Defines the JSON bodies for creating and renaming a node, and for the reply to a create, each
 * read and written with DataContractJsonSerializer. JsonNode_Insert.GetObject parses the text,
 * then runs the incoming fields through a chain of JsonCommon checks in which later checks take
 * the already-checked results of earlier ones, so the line order is part of the logic. It then
 * looks up the node's sales type in the owner's allowed list, and for multi-instance nodes also in
 * a system-wide list. If either lookup fails it throws JsonCheckException.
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

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Json;

using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Json
{
	#region JsonNode_Insert
	[DataContract]
	public class JsonNode_Insert : JsonNodeBase
	{
		/// <summary>
		/// Hides the base GetObject with the new modifier and needs the owner record, whose
		/// attributes bound several of the limits. The text is encoded as UTF-16 because the
		/// serializer detects the encoding of the bytes it reads. Nothing is caught, so errors from
		/// the serializer or the checks reach the caller.
		/// </summary>
		public static new JsonNode_Insert GetObject(TBLOwner inTBLOwner, string inJsonString)
		{
			var dcjs = new DataContractJsonSerializer(typeof(JsonNode_Insert));
			var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			var json = (JsonNode_Insert)dcjs.ReadObject(ms);
			json.NodeCD = JsonCommon.CheckNodeCD(json.NodeCD);
			json.NodeName = JsonCommon.CheckNodeName(json.NodeName);
			json.NodeType = JsonCommon.CheckNodeType(json.NodeType);
			// Each check here gets fields already checked on the lines above: CloudType uses the
			// checked NodeType, and CloudSubType and InstanceType use the checked NodeType and
			// CloudType. Moving these lines would feed raw input to later checks.
			json.CloudType = JsonCommon.CheckCloudType(json.NodeType, json.CloudType);
			json.CloudSubType = JsonCommon.CheckCloudSubType(json.NodeType, json.CloudType, json.CloudSubType);
			json.InstanceType = JsonCommon.CheckInstanceType(json.NodeType, json.CloudType, json.InstanceType);
			// The day limit depends on whether the owner's attributes allow statistics.
			json.LimitDays = JsonCommon.CheckLimitDays(inTBLOwner.INIOwnerAttribute.AllowStatistics, json.LimitDays);
			json.AllowAPIWatch = JsonCommon.CheckAllowAPIWatch(json.NodeType, json.CloudType, json.InstanceType, json.AllowAPIWatch);
			// The three agent flags each go through the same check with the owner's attributes and
			// the node type.
			json.AllowAgentResource = JsonCommon.CheckAllowAgent(inTBLOwner.INIOwnerAttribute, json.NodeType, json.AllowAgentResource);
			json.AllowAgentProcess = JsonCommon.CheckAllowAgent(inTBLOwner.INIOwnerAttribute, json.NodeType, json.AllowAgentProcess);
			json.AllowAgentLog = JsonCommon.CheckAllowAgent(inTBLOwner.INIOwnerAttribute, json.NodeType, json.AllowAgentLog);
			json.AllowPhoneCall = JsonCommon.CheckAllowPhoneCall_Node(inTBLOwner.INIOwnerAttribute, json.AllowPhoneCall);
			json.UseHeartBeatWatch = JsonCommon.CheckUseHeartBeatWatch(json.NodeType, json.CloudType, json.UseHeartBeatWatch);
			// The heartbeat values chain the same way: watch flag, then watch timeout, then repeat
			// flag, then repeat timeout. Each step sees the checked result of the one before.
			json.HeartBeatWatchTimeout = JsonCommon.CheckHeartBeatWatchTimeout(inTBLOwner, json.NodeType, json.CloudType, json.UseHeartBeatWatch, json.HeartBeatWatchTimeout);
			json.UseHeartBeatRepeat = JsonCommon.CheckUseHeartBeatRepeat(json.NodeType, json.CloudType, json.UseHeartBeatWatch, json.UseHeartBeatRepeat);
			json.HeartBeatRepeatTimeout = JsonCommon.CheckHeartBeatRepeatTimeout(json.NodeType, json.CloudType, json.UseHeartBeatRepeat, json.HeartBeatRepeatTimeout);
			Int32 out_EndpointNumber;
			Int32 out_PingWatchMaxNumber;
			Int32 out_HttpWatchMaxNumber;
			Int32 out_TCPPortWatchMaxNumber;
			// One call checks the endpoint count and the three per-kind watch maximums together
			// and returns all four through out parameters, which are copied back below.
			// Base_NodeType holds the same value as NodeType through the property.
			JsonCommon.CheckEndpointNumber(inTBLOwner.INIOwnerAttribute, json.Base_NodeType, json.EndpointNumber, json.PingWatchMaxNumber, json.HttpWatchMaxNumber, json.TCPPortWatchMaxNumber, out out_EndpointNumber, out out_PingWatchMaxNumber, out out_HttpWatchMaxNumber, out out_TCPPortWatchMaxNumber);
			json.EndpointNumber = out_EndpointNumber;
			json.PingWatchMaxNumber = out_PingWatchMaxNumber;
			json.HttpWatchMaxNumber = out_HttpWatchMaxNumber;
			json.TCPPortWatchMaxNumber = out_TCPPortWatchMaxNumber;
			// The sales type is taken only after every field has been checked and written back.
			AllowSalesNodeTypeCode allowSalesNodeType = json.GetAllowSalesNodeType();
			if (!(doCheckAllowSalesNodeType(inTBLOwner, allowSalesNodeType)))
			{
				// The message lists the three enum codes as integers rather than names.
				throw new JsonCheckException(string.Format("Invalid NodeType, CloudType, CloudSubType(Not Allowed): {0},{1},{2}", ((Int32)(json.NodeType)).ToString(), ((Int32)(json.CloudType)).ToString(), ((Int32)(json.CloudSubType)).ToString()));
			}
			// Only multi-instance nodes need the second, system-wide check; other instance types
			// skip it.
			if (json.InstanceType == InstanceTypeCode.Multi)
			{
				if (!(doCheckAllowMultiInstance(allowSalesNodeType)))
				{
					throw new JsonCheckException("Invalid InstanceType(Not Allowed):" + ((Int32)json.InstanceType).ToString());
				}
			}
			return json;
		}
						
		/// <summary>
		/// Linear search of the owner's allowed sales node types. An empty list returns false, so
		/// GetObject rejects every node.
		/// </summary>
		private static bool doCheckAllowSalesNodeType(TBLOwner inTBLOwner, AllowSalesNodeTypeCode inAllowSalesNodeType)
		{
			foreach (var location in inTBLOwner.INIOwnerAttribute.INISalesNodeTypeGroup.AllowSalesNodeTypes)
			{
				if (location == inAllowSalesNodeType) return true;
			}
			return false;
		}
		/// <summary>
		/// Same linear search, but over the list from the INISystemValues singleton rather than the
		/// owner's.
		/// </summary>
		private static bool doCheckAllowMultiInstance(AllowSalesNodeTypeCode inAllowSalesNodeType)
		{
			foreach (var location in INISystemValues.GetInstance().Node_Allows_MultiInstance)
			{
				if (location == inAllowSalesNodeType) return true;
			}
			return false;
		}
		
        /// <summary>
        /// WriteObject leaves the stream position at the end, so it must be reset to 0, or
        /// ReadToEnd returns an empty string. The serializer writes UTF-8 by default, which matches
        /// StreamReader's default.
        /// </summary>
        public static string GetJsonString(JsonNode_Insert inJsonNode_Insert)
        {
			var dcjs = new DataContractJsonSerializer(typeof(JsonNode_Insert));
            var ms = new MemoryStream();
            dcjs.WriteObject(ms, inJsonNode_Insert);
            ms.Position = 0;
            var sr = new StreamReader(ms);
            return sr.ReadToEnd();
        }
        
		public JsonNode_Insert()
		{
		}
		
		public override string GetJsonString() => GetJsonString(this);
        
		#region DataMembers

        [DataMember]
        public String NodeCD { get; set; }

        [DataMember]
        public String NodeName { get; set; }

        /// <summary>
        /// Stored in the inherited Base_NodeType, so the property and that member always hold the
        /// same value. CloudType and CloudSubType below work the same way.
        /// </summary>
        [DataMember]
        public NodeTypeCode NodeType
        {
			get { return Base_NodeType; }
			set { Base_NodeType = value; }
		}
        
        [DataMember]
        public CloudTypeCode CloudType
        {
			get { return Base_CloudType; }
			set { Base_CloudType = value; }
		}
        
        [DataMember]
        public CloudSubTypeCode CloudSubType
        {
			get { return Base_CloudSubType; }
			set { Base_CloudSubType = value; }
		}

        [DataMember]
        public InstanceTypeCode InstanceType { get; set; }

        [DataMember]
        public Int32 LimitDays { get; set; }

        [DataMember]
        public Int32 EndpointNumber { get; set; }
        
        [DataMember]
        public Boolean AllowAPIWatch { get; set; }

        [DataMember]
        public Boolean AllowAgentResource { get; set; }

        [DataMember]
        public Boolean AllowAgentProcess { get; set; }

        [DataMember]
        public Boolean AllowAgentLog { get; set; }
        
        [DataMember]
        public Int32 PingWatchMaxNumber { get; set; }

        [DataMember]
        public Int32 HttpWatchMaxNumber { get; set; }

        [DataMember]
        public Int32 TCPPortWatchMaxNumber { get; set; }

        [DataMember]
        public Boolean AllowPhoneCall { get; set; }

        [DataMember]
        public Boolean UseHeartBeatWatch { get; set; }

        [DataMember]
        public Int32 HeartBeatWatchTimeout { get; set; }

        [DataMember]
        public Boolean UseHeartBeatRepeat { get; set; }
        
        [DataMember]
        public Int32 HeartBeatRepeatTimeout { get; set; }

        /// <summary>
        /// PutMessage, UseMail and UsePhone pass through GetObject without any check.
        /// </summary>
        [DataMember]
        public Boolean PutMessage { get; set; }
        
        [DataMember]
        public Boolean UseMail { get; set; }

        [DataMember]
        public Boolean UsePhone { get; set; }

		#endregion

	}
	#endregion

	#region JsonNode_Insert_Result
	/// <summary>
	/// Reply to a node insert. It carries only NodeID and is returned as parsed, with no checks.
	/// </summary>
	[DataContract]
	public class JsonNode_Insert_Result : JsonBase
	{
		public static JsonNode_Insert_Result GetObject(string inJsonString)
		{
			var dcjs = new DataContractJsonSerializer(typeof(JsonNode_Insert_Result));
			var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			var json = (JsonNode_Insert_Result)dcjs.ReadObject(ms);
			return json;
		}
						
        public static string GetJsonString(JsonNode_Insert_Result inJsonNode_Post)
        {
			var dcjs = new DataContractJsonSerializer(typeof(JsonNode_Insert_Result));
            var ms = new MemoryStream();
            dcjs.WriteObject(ms, inJsonNode_Post);
            ms.Position = 0;
            var sr = new StreamReader(ms);
            return sr.ReadToEnd();
        }
        
		public JsonNode_Insert_Result()
		{
		}
		
		public override string GetJsonString() => GetJsonString(this);
        
		#region DataMembers
		
		[DataMember]
		public String NodeID { get; set; }
		
		#endregion
        
	}
	#endregion

	#region JsonNode_Update
	/// <summary>
	/// Unlike the insert body, this one derives from JsonBase and checks only the code and name,
	/// using the same checks the insert uses.
	/// </summary>
	[DataContract]
	public class JsonNode_Update : JsonBase
	{
		public static JsonNode_Update GetObject(string inJsonString)
		{
			var dcjs = new DataContractJsonSerializer(typeof(JsonNode_Update));
			var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
			var json = (JsonNode_Update)dcjs.ReadObject(ms);
			json.NodeCD = JsonCommon.CheckNodeCD(json.NodeCD);
			json.NodeName = JsonCommon.CheckNodeName(json.NodeName);
			return json;
		}
						
        public static string GetJsonString(JsonNode_Update inJsonNode_Update)
        {
			var dcjs = new DataContractJsonSerializer(typeof(JsonNode_Update));
            var ms = new MemoryStream();
            dcjs.WriteObject(ms, inJsonNode_Update);
            ms.Position = 0;
            var sr = new StreamReader(ms);
            return sr.ReadToEnd();
        }
        
		public JsonNode_Update()
		{
		}
		
		public override string GetJsonString() => GetJsonString(this);
        
		#region DataMembers

        [DataMember]
        public String NodeCD { get; set; }

        [DataMember]
        public String NodeName { get; set; }
		#endregion
        
	}
	#endregion

}
