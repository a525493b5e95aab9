/*
 * Carries a node's priced service settings as JSON. These are the service start and end times,
 * data retention days, endpoint limits, and flags for API watching, agents and phone calls. The
 * table constructor copies a TBLNodePriceJunction row. The time properties are stored as long
 * numbers through GetTimeNumber and GetUTCDateTime, and an end time of UTCDateTime.MaxDateTime is
 * written as -1. The node and cloud type fields inherited from JsonNodeBase are not in the JSON,
 * and these constructors do not set them. GetObject returns the data as read, without checks.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Json
{
	/// <summary>
	/// ノード課金情報
	/// </summary>
	[DataContract]
	public class JsonNodeCostInfo : JsonNodeBase
	{
		#region method

		/// <summary>
		/// JSON文字列からオブジェクトを取得
		/// </summary>
		/// <param name="inJsonString">JSON文字列</param>
		/// <returns>JSON文字列を格納したオブジェクト</returns>
		public static JsonNodeCostInfo GetObject( string inJsonString )
		{
			DataContractJsonSerializer ser = new DataContractJsonSerializer( typeof( JsonNodeCostInfo ) );

			MemoryStream ms = new MemoryStream( Encoding.Unicode.GetBytes( inJsonString ) );

			// Start and end arrive as raw numbers; reading them as UTCDateTime goes through the
			// wrapper properties below.
			return ( JsonNodeCostInfo )ser.ReadObject( ms );
		}

		/// <summary>
		/// JsonNodeCostInfoからJSON文字列を取得
		/// </summary>
		/// <param name="inJsonNodeCostInfo">JsonNodeCostInfoオブジェクト</param>
		/// <returns>JSON文字列</returns>
		public static string GetJsonString( JsonNodeCostInfo inJsonNodeCostInfo )
		{
			DataContractJsonSerializer ser = new DataContractJsonSerializer( typeof( JsonNodeCostInfo ) );

			MemoryStream ms = new MemoryStream();

			ser.WriteObject( ms, inJsonNodeCostInfo );

			// Rewinds so ReadToEnd returns the written JSON instead of an empty string.
			ms.Position = 0;

			StreamReader sr = new StreamReader( ms );

			return sr.ReadToEnd();
		}
		#endregion

		#region constructor

		/// <summary>
		/// コンストラクター
		/// </summary>
		public JsonNodeCostInfo()
			: base()
		{
			// *** この中には絶対に処理を追加しないで下さい。 ***
		}

		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="inTBLNodePriceJunction">TBLNodePriceJunction</param>
		public JsonNodeCostInfo( UCS.Central.TBLNodePriceJunction inTBLNodePriceJunction )
			: this()
		{
			// 付与開始日時バージョン3～
			StartTime_UTCDateTime = inTBLNodePriceJunction.ServiceStartTime;

			// 付与終了日時バージョン3～
			EndTime_UTCDateTime = inTBLNodePriceJunction.ServiceEndTime;

			// データ保持期間日数
			LimitDays = inTBLNodePriceJunction.StatisticsLimitDays;

			// エンドポイント数
			EndpointNumber = inTBLNodePriceJunction.EndpointWatchMaxNumber;

			// 監視機能使用可否
			AllowAPIWatch = inTBLNodePriceJunction.AllowAPIWatch;

			// 資源情報エージェント利用可否
			AllowAgentResource = inTBLNodePriceJunction.AllowAgentResource;

			// プロセス情報エージェント利用可否
			AllowAgentProcess = inTBLNodePriceJunction.AllowAgentProcess;

			// ログ情報エージェント利用可否
			AllowAgentLog = inTBLNodePriceJunction.AllowAgentLog;

			// 監視エンドポイント数 ～ Ping
			PingWatchMaxNumber = inTBLNodePriceJunction.PingWatchMaxNumber;

			// 監視エンドポイント数 ～ Http
			HttpWatchMaxNumber = inTBLNodePriceJunction.HttpWatchMaxNumber;

			// 監視エンドポイント数 ～ TcpPort
			TCPPortWatchMaxNumber = inTBLNodePriceJunction.TCPPortWatchMaxNumber;

			// 電話通知の有効無効
			AllowPhoneCall = inTBLNodePriceJunction.AllowPhoneCall;
		}

		#endregion

		#region Method

		/// <summary>
		/// JSON文字列を取得する
		/// </summary>
		/// <returns>JSON文字列</returns>
		public override string GetJsonString()
		{
			// Delegates to the static overload, so both calls give the same JSON.
			return GetJsonString( this );
		}
		#endregion

		#region Property

		/// <summary>
		/// 開始日時
		/// </summary>
		[DataMember]
		public long StartTime { get; set; }

		/// <summary>
		/// 開始日時
		/// </summary>
		[IgnoreDataMember]
		public Bridge.Common.UTCDateTime StartTime_UTCDateTime
		{
			// Unlike EndTime, there is no sentinel, so every value passes through the conversion
			// helpers, including the maximum date.
			get { return GetUTCDateTime( StartTime ); }
			set { StartTime = GetTimeNumber( value ); }
		}

		/// <summary>
		/// 終了日時
		/// </summary>
		[DataMember]
		public long EndTime { get; set; }

		/// <summary>
		/// 終了日時
		/// </summary>
		[IgnoreDataMember]
		public UTCDateTime EndTime_UTCDateTime
		{
			get
			{
				// -1 is the stored form of an open end; EndTime = -1 reads back as
				// UTCDateTime.MaxDateTime without calling GetUTCDateTime.
				if( EndTime == -1 )
				{
					return UTCDateTime.MaxDateTime;
				}
				else
				{
					return GetUTCDateTime( EndTime );
				}
			}
			set
			{
				// Compares the DateTime values, so only a value equal to MaxDateTime's is stored
				// as -1; any other time goes through GetTimeNumber.
				if( value.DateTime == UTCDateTime.MaxDateTime.DateTime )
				{
					// Setting MaxDateTime and then reading it back gives MaxDateTime again, so the
					// round trip keeps an open end.
					EndTime = -1;
				}
				else
				{
					EndTime = GetTimeNumber( value );
				}
			}
		}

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
