/*
 * Reads an update to a node's priced settings from JSON and brings each value in line with the
 * owner and node rows passed in. GetObject first sets the node, cloud and subtype fields from the
 * node row's AllowSalesNodeType, and derives single or multi instance from the node. Only then
 * does it run the JsonCommon checks. These read those fields together with the owner's
 * INIOwnerAttribute and replace each setting with the returned value. Unlike JsonNodeCostInfo,
 * this type has no start or end time.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;

using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Central;


namespace lorrevia.com.UCS.Json
{
	/// <summary>
	/// ノード課金情報
	/// </summary>
	[DataContract]
	public class JsonNodeCostInfo_Update : JsonNodeBase
	{
		#region method

		/// <summary>
		/// JSON文字列からオブジェクトを取得
		/// </summary>
		/// <param name="inTBLOwner">TBLOwner</param>
		/// <param name="inTBLNode">TBLNode</param>
		/// <param name="inJsonString">JSON文字列</param>
		/// <returns>JSON文字列を格納したオブジェクト</returns>
		public static JsonNodeCostInfo_Update GetObject( TBLOwner inTBLOwner, TBLNode inTBLNode, string inJsonString )
		{
			DataContractJsonSerializer ser = new DataContractJsonSerializer( typeof( JsonNodeCostInfo_Update ) );

			MemoryStream ms = new MemoryStream( Encoding.Unicode.GetBytes( inJsonString ) );

			// The three base type fields are not JSON members, so right after this call they hold
			// enum defaults. The next step must come before any check that reads them.
			JsonNodeCostInfo_Update ret = ( JsonNodeCostInfo_Update )ser.ReadObject( ms );

			// J側から許容ノードタイプが指定される為　J側に合わせる
			// 許容ノードタイプの取得
			ret.SetAllowSalesNodeType( inTBLNode.AllowSalesNodeType );

			// マルチインスタンス ノード？
			InstanceTypeCode instanceType;
			// Instance type only feeds the API watch check below and is not stored on the result.
			if( inTBLNode.IsMultiInstanceNode == true )
			{
				instanceType = InstanceTypeCode.Multi;
			}
			else
			{
				instanceType = InstanceTypeCode.Single;
			}

			// データ保持期間日数の確認を行う
			ret.LimitDays = JsonCommon.CheckLimitDays( inTBLOwner.INIOwnerAttribute.AllowStatistics, ret.LimitDays );

			// 監視機能使用可否の確認を行う
			ret.AllowAPIWatch = JsonCommon.CheckAllowAPIWatch( ret.Base_NodeType, ret.Base_CloudType, instanceType, ret.AllowAPIWatch );

			// 資源情報エージェント利用可否の確認を行う
			ret.AllowAgentResource = JsonCommon.CheckAllowAgent( inTBLOwner.INIOwnerAttribute, ret.Base_NodeType, ret.AllowAgentResource );

			// プロセス情報エージェント利用可否の確認を行う
			ret.AllowAgentProcess = JsonCommon.CheckAllowAgent( inTBLOwner.INIOwnerAttribute, ret.Base_NodeType, ret.AllowAgentProcess );

			// ログ情報エージェント利用可否の確認を行う
			ret.AllowAgentLog = JsonCommon.CheckAllowAgent( inTBLOwner.INIOwnerAttribute, ret.Base_NodeType, ret.AllowAgentLog );

			// 電話通知の有効無効
			ret.AllowPhoneCall = JsonCommon.CheckAllowPhoneCall_Node( inTBLOwner.INIOwnerAttribute, ret.AllowPhoneCall );

			// エンドポイント数の確認を行う
			int endpointNumber, pingEndpoint, httpEndpoint, tcpPortEndpoint;
			// The four counts go in together, and the checked values come back through out
			// parameters.
			JsonCommon.CheckEndpointNumber(
				inTBLOwner.INIOwnerAttribute, ret.Base_NodeType,
				ret.EndpointNumber, ret.PingWatchMaxNumber, ret.HttpWatchMaxNumber, ret.TCPPortWatchMaxNumber,
				out endpointNumber, out pingEndpoint, out httpEndpoint,out tcpPortEndpoint );
			// All four results replace the JSON values even when unchanged, so the returned object
			// carries only checked counts.
			ret.EndpointNumber     = endpointNumber;
			ret.PingWatchMaxNumber = pingEndpoint;
			ret.HttpWatchMaxNumber = httpEndpoint;
			ret.TCPPortWatchMaxNumber = tcpPortEndpoint;

			// Every data member has now passed through a JsonCommon check.
			return ret;
		}

		/// <summary>
		/// オブジェクトからJSON文字列を取得
		/// </summary>
		/// <param name="inJsonNodeCostInfo_Update">オブジェクト</param>
		/// <returns>JSON文字列</returns>
		public static string GetJsonString( JsonNodeCostInfo_Update inJsonNodeCostInfo_Update )
		{
			DataContractJsonSerializer ser = new DataContractJsonSerializer( typeof( JsonNodeCostInfo_Update ) );

			MemoryStream ms = new MemoryStream();

			ser.WriteObject( ms, inJsonNodeCostInfo_Update );

			// Rewinds so the reader starts at the written JSON.
			ms.Position = 0;

			StreamReader sr = new StreamReader( ms );

			return sr.ReadToEnd();
		}
		#endregion

		#region constructor

		/// <summary>
		/// コンストラクター
		/// </summary>
		public JsonNodeCostInfo_Update()
			: base()
		{
			// *** この中には絶対に処理を追加しないで下さい。 ***
		}

		#endregion

		#region Method

		/// <summary>
		/// JSON文字列を取得する
		/// </summary>
		/// <returns>JSON文字列</returns>
		public override string GetJsonString()
		{
			// When this object came from GetObject, its already checked values are what get
			// serialized.
			return GetJsonString( this );
		}
		#endregion

		#region Property

		/// <summary>
		/// データ保持期間日数
		/// </summary>
		[DataMember]
		public int LimitDays { get; set; }

		/// <summary>
		/// エンドポイント数
		/// </summary>
		[DataMember]
		public int EndpointNumber { get; set; }

		/// <summary>
		/// 監視機能使用可否
		/// </summary>
		[DataMember]
		public bool AllowAPIWatch { get; set; }

		/// <summary>
		/// 資源情報エージェント利用可否
		/// </summary>
		[DataMember]
		public bool AllowAgentResource { get; set; }

		/// <summary>
		/// プロセス情報エージェント利用可否
		/// </summary>
		[DataMember]
		public bool AllowAgentProcess { get; set; }

		/// <summary>
		/// ログ情報エージェント利用可否
		/// </summary>
		[DataMember]
		public bool AllowAgentLog { get; set; }

		/// <summary>
		/// 監視エンドポイント数
		/// </summary>
		[DataMember]
		public int PingWatchMaxNumber { get; set; }
		
		/// <summary>
		/// 監視エンドポイント数
		/// </summary>
		[DataMember]
		public int HttpWatchMaxNumber { get; set; }

		/// <summary>
		/// 監視エンドポイント数
		/// </summary>
		[DataMember]
		public int TCPPortWatchMaxNumber { get; set; }

		/// <summary>
		/// 電話通知の有効無効
		/// </summary>
		[DataMember]
		public bool AllowPhoneCall { get; set; }
		#endregion
	}
}
