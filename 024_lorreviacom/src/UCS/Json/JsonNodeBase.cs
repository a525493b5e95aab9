/*
 * Base for node JSON types; it holds the node type, cloud type and cloud subtype and translates
 * them to and from a single AllowSalesNodeTypeCode. The three fields are marked IgnoreDataMember,
 * so they never appear in JSON. After deserialization they hold enum defaults until
 * SetAllowSalesNodeType or a setter fills them. SetAllowSalesNodeType writes all three fields for
 * each code, and GetAllowSalesNodeType reads them back. Every code named in SetAllowSalesNodeType
 * survives the round trip unchanged, while any other code comes back as NetworkDevice.
 */
using System.Runtime.Serialization;

using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
	/// <summary>
	/// ノード情報の基底クラス
	/// </summary>
	[DataContract]
	public abstract class JsonNodeBase : JsonBase
	{
		#region Property

		/// <summary>
		/// ノードタイプ列挙型
		/// </summary>
		[IgnoreDataMember]
		public NodeTypeCode Base_NodeType { get; set; }

		/// <summary>
		/// クラウドタイプ列挙型
		/// </summary>
		[IgnoreDataMember]
		public CloudTypeCode Base_CloudType { get; set; }

		/// <summary>
		/// クラウドサブタイプ列挙型
		/// </summary>
		[IgnoreDataMember]
		public CloudSubTypeCode Base_CloudSubType { get; set; }
		#endregion

		#region Method

		/// <summary>
		/// ノードクラウドタイプの取得
		/// </summary>
		/// <returns>ノードクラウドタイプ</returns>
		public UCS.Central.AllowSalesNodeTypeCode GetAllowSalesNodeType()
		{
			// Windowsの場合
			if( Base_NodeType == NodeTypeCode.Windows )
			{
				// Azure
				if( Base_CloudType == CloudTypeCode.AzurePaaS )
				{
					// Cloud type is tested before subtype, so Windows with AzurePaaS and an
					// OnPremises subtype still gives WindowsOnAzureRole.
					return UCS.Central.AllowSalesNodeTypeCode.WindowsOnAzureRole;
				}
					// Azure
				else if( Base_CloudType == CloudTypeCode.AzureIaaS )
				{
					return UCS.Central.AllowSalesNodeTypeCode.WindowsOnAzureVM;
				}
					// AWS
				else if( Base_CloudType == CloudTypeCode.AmazonEC2 )
				{
					return UCS.Central.AllowSalesNodeTypeCode.WindowsOnAmazon;
				}
					// オンプレミス
				else if( Base_CloudSubType == CloudSubTypeCode.OnPremises )
				{
					// Reached only when the cloud type is none of AzurePaaS, AzureIaaS or
					// AmazonEC2, for example Default.
					return UCS.Central.AllowSalesNodeTypeCode.Windows;
				}
					// そのた！
				else
				{
					// Catches every remaining Windows combination: Default with the DraviriaCloud
					// subtype set by SetAllowSalesNodeType, and also Default with NotUse.
					return UCS.Central.AllowSalesNodeTypeCode.WindowsOnDraviriaCloud;
				}
			}
			// LinuxS
			else if( Base_NodeType == NodeTypeCode.Linux )
			{
				// Azure
				if( Base_CloudType == CloudTypeCode.AzureIaaS )
				{
					// Linux has no PaaS branch, so Linux with AzurePaaS and NotUse falls past
					// these tests and returns LinuxOnDraviriaCloud.
					return UCS.Central.AllowSalesNodeTypeCode.LinuxOnAzureVM;
				}
					// AWS
				else if( Base_CloudType == CloudTypeCode.AmazonEC2 )
				{
					return UCS.Central.AllowSalesNodeTypeCode.LinuxOnAmazon;
				}
					// オンプレミス
				else if( Base_CloudSubType == CloudSubTypeCode.OnPremises )
				{
					return UCS.Central.AllowSalesNodeTypeCode.Linux;
				}
					// そのた！
				else
				{
					return UCS.Central.AllowSalesNodeTypeCode.LinuxOnDraviriaCloud;
				}
			}
				// SQL
			else if( Base_NodeType == NodeTypeCode.SQLAzure )
			{
				return UCS.Central.AllowSalesNodeTypeCode.SQLAzure;
			}
			// NW
			else
			{
				// Any node type other than Windows, Linux and SQLAzure, including NetworkDevice,
				// maps here whatever the cloud fields hold.
				return UCS.Central.AllowSalesNodeTypeCode.NetworkDevice;
			}
		}

		/// <summary>
		/// ノードクラウドタイプの設定
		/// </summary>
		/// <param name="inAllowSalesNodeType">ノードクラウドタイプ</param>
		public void SetAllowSalesNodeType( UCS.Central.AllowSalesNodeTypeCode inAllowSalesNodeType )
		{
			// Windows（オンプレ）
			if( inAllowSalesNodeType == UCS.Central.AllowSalesNodeTypeCode.Windows )
			{
				Base_NodeType     = NodeTypeCode.Windows;
				Base_CloudType    = CloudTypeCode.Default;
				// Default cloud type plus OnPremises subtype is the pair GetAllowSalesNodeType
				// reads back as Windows.
				Base_CloudSubType = CloudSubTypeCode.OnPremises;
			}
			// Windows（Azure-ロール）
			else if( inAllowSalesNodeType == UCS.Central.AllowSalesNodeTypeCode.WindowsOnAzureRole )
			{
				Base_NodeType     = NodeTypeCode.Windows;
				Base_CloudType    = CloudTypeCode.AzurePaaS;
				Base_CloudSubType = CloudSubTypeCode.NotUse;
			}
			// Windows（Azure-iaas）
			else if( inAllowSalesNodeType == UCS.Central.AllowSalesNodeTypeCode.WindowsOnAzureVM )
			{
				Base_NodeType     = NodeTypeCode.Windows;
				Base_CloudType    = CloudTypeCode.AzureIaaS;
				Base_CloudSubType = CloudSubTypeCode.NotUse;
			}
			// Windows（AWS）
			else if( inAllowSalesNodeType == UCS.Central.AllowSalesNodeTypeCode.WindowsOnAmazon )
			{
				Base_NodeType     = NodeTypeCode.Windows;
				Base_CloudType    = CloudTypeCode.AmazonEC2;
				Base_CloudSubType = CloudSubTypeCode.NotUse;
			}
			// Windows（自社クラウド）
			else if( inAllowSalesNodeType == UCS.Central.AllowSalesNodeTypeCode.WindowsOnDraviriaCloud )
			{
				Base_NodeType     = NodeTypeCode.Windows;
				Base_CloudType    = CloudTypeCode.Default;
				// The DraviriaCloud subtype with Default cloud type falls through to the last
				// Windows branch on read, which yields WindowsOnDraviriaCloud again.
				Base_CloudSubType = CloudSubTypeCode.DraviriaCloud;
			}
			// Linux（オンプレ）
			else if( inAllowSalesNodeType == UCS.Central.AllowSalesNodeTypeCode.Linux )
			{
				Base_NodeType     = NodeTypeCode.Linux;
				Base_CloudType    = CloudTypeCode.Default;
				Base_CloudSubType = CloudSubTypeCode.OnPremises;
			}
			// Linux（Azure-iaas）
			else if( inAllowSalesNodeType == UCS.Central.AllowSalesNodeTypeCode.LinuxOnAzureVM )
			{
				Base_NodeType     = NodeTypeCode.Linux;
				Base_CloudType    = CloudTypeCode.AzureIaaS;
				Base_CloudSubType = CloudSubTypeCode.NotUse;
			}
			// Linux（AWS）
			else if( inAllowSalesNodeType == UCS.Central.AllowSalesNodeTypeCode.LinuxOnAmazon )
			{
				Base_NodeType     = NodeTypeCode.Linux;
				Base_CloudType    = CloudTypeCode.AmazonEC2;
				Base_CloudSubType = CloudSubTypeCode.NotUse;
			}
			// Linux（自社クラウド）
			else if( inAllowSalesNodeType == UCS.Central.AllowSalesNodeTypeCode.LinuxOnDraviriaCloud )
			{
				Base_NodeType     = NodeTypeCode.Linux;
				Base_CloudType    = CloudTypeCode.Default;
				Base_CloudSubType = CloudSubTypeCode.DraviriaCloud;
			}
			// SQLAzure
			else if( inAllowSalesNodeType == UCS.Central.AllowSalesNodeTypeCode.SQLAzure )
			{
				Base_NodeType     = NodeTypeCode.SQLAzure;
				Base_CloudType    = CloudTypeCode.Default;
				// SQLAzure is identified by node type alone; GetAllowSalesNodeType does not
				// consult the cloud values written here.
				Base_CloudSubType = CloudSubTypeCode.NotUse;
			}
			// NW
			else
			{
				// Any code not matched above, including NetworkDevice, sets a network device with
				// default cloud fields, so an unknown code reads back as NetworkDevice.
				Base_NodeType     = NodeTypeCode.NetworkDevice;
				Base_CloudType    = CloudTypeCode.Default;
				Base_CloudSubType = CloudSubTypeCode.NotUse;
			}
		}
		#endregion

	}
}
