/*
 * Wraps a page of JsonMessageNotification items with a hasNext flag telling whether more data
 * follow, and converts the whole page to and from JSON with DataContractJsonSerializer. GetObject
 * applies no checks to the array or its items, and a missing array stays null.
 */
using System.IO;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

using System.Text;

namespace lorrevia.com.UCS.Json
{
	/// <summary>
	/// メッセージ通知
	/// </summary>
	public class JsonMessageNotifications : Bridge.Json.JsonBase
	{
		#region method

		/// <summary>
		/// JSON文字列からオブジェクトを取得
		/// </summary>
		/// <param name="inJsonString">JSON文字列</param>
		/// <returns>JSON文字列を格納したオブジェクト</returns>
		public static JsonMessageNotifications GetObject( string inJsonString )
		{
			DataContractJsonSerializer ser = new DataContractJsonSerializer( typeof( JsonMessageNotifications ) );

			MemoryStream ms = new MemoryStream( Encoding.Unicode.GetBytes( inJsonString ) );

			// Each item is filled straight from its JSON members and never goes through the
			// JsonMessageNotification table constructor, so that normalization does not run here.
			return ( JsonMessageNotifications )ser.ReadObject( ms );
		}

		/// <summary>
		/// オブジェクトからJSON文字列を取得
		/// </summary>
		/// <param name="inJsonMessageNotifications">オブジェクト</param>
		/// <returns>JSON文字列</returns>
		public static string GetJsonString( JsonMessageNotifications inJsonMessageNotifications )
		{
			DataContractJsonSerializer ser = new DataContractJsonSerializer( typeof( JsonMessageNotifications ) );

			MemoryStream ms = new MemoryStream();

			ser.WriteObject( ms, inJsonMessageNotifications );

			// Rewinds before reading; otherwise the reader would see no data.
			ms.Position = 0;

			StreamReader sr = new StreamReader( ms );

			return sr.ReadToEnd();
		}
		#endregion

		#region constructor

		/// <summary>
		/// コンストラクター
		/// </summary>
		public JsonMessageNotifications()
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
			// Gives the same output as calling the static overload with this object.
			return GetJsonString( this );
		}

		#endregion

		#region Property

		/// <summary>
		/// メッセージ通知リスト
		/// </summary>
		[DataMember]
		public JsonMessageNotification[] MessageNotifications { get; set; }

		/// <summary>
		/// 次データ有り無し
		/// </summary>
		[DataMember]
		public  bool hasNext { get; set; }
		#endregion

	}
}
