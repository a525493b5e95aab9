/*
 * Wraps a page of JsonNodeCostInfo items with a hasNext flag telling whether more data follow, and
 * converts it to and from JSON with DataContractJsonSerializer.
 */
using System.IO;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

using System.Text;

namespace lorrevia.com.UCS.Json
{
	#region JsonNodeCostInfos

	/// <summary>
	/// ノード課金情報
	/// </summary>
	[DataContract]
	public class JsonNodeCostInfos : Bridge.Json.JsonBase
	{
		#region method

		/// <summary>
		/// JSON文字列からオブジェクトを取得
		/// </summary>
		/// <param name="inJsonString">JSON文字列</param>
		/// <returns>JSON文字列を格納したオブジェクト</returns>
		public static JsonNodeCostInfos GetObject( string inJsonString )
		{
			DataContractJsonSerializer ser = new DataContractJsonSerializer( typeof( JsonNodeCostInfos ) );

			MemoryStream ms = new MemoryStream( Encoding.Unicode.GetBytes( inJsonString ) );

			// No checks run on the items. Each keeps its raw StartTime and EndTime numbers, where
			// -1 marks an open end, and its node type fields stay at enum defaults.
			return ( JsonNodeCostInfos )ser.ReadObject( ms );
		}

		/// <summary>
		/// JsonNodeCostInfosからJSON文字列を取得
		/// </summary>
		/// <param name="inJsonNodeCostInfos">JsonNodeCostInfosオブジェクト</param>
		/// <returns>JSON文字列</returns>
		public static string GetJsonString( JsonNodeCostInfos inJsonNodeCostInfos )
		{
			DataContractJsonSerializer ser = new DataContractJsonSerializer( typeof( JsonNodeCostInfos ) );

			MemoryStream ms = new MemoryStream();

			ser.WriteObject( ms, inJsonNodeCostInfos );

			// Rewinds so ReadToEnd sees the written JSON rather than an empty stream.
			ms.Position = 0;

			StreamReader sr = new StreamReader( ms );

			return sr.ReadToEnd();
		}

		#endregion

		#region constructor

		/// <summary>
		/// コンストラクター
		/// </summary>
		public JsonNodeCostInfos()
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
			// Produces the same JSON as the static overload called with this object.
			return GetJsonString( this );
		}
		#endregion

		#region Property

		/// <summary>
		/// ライセンスタイプ情報のリスト
		/// </summary>
		[DataMember]
		public JsonNodeCostInfo[] CostInfos { get; set; }

		/// <summary>
		/// 次データ有り無し
		/// </summary>
		[DataMember]
		public bool hasNext { get; set; }
		#endregion
	}

	#endregion
}
