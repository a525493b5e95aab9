/*
 * Converts a message customization (message code, enabled flag, mail subject and body) between
 * JSON text and objects with DataContractJsonSerializer. GetObject reads the JSON and then
 * replaces MessageCD, Subject and Body with the values returned by the matching JsonCommon checks,
 * and keeps Enable as read. The table constructor copies a TBLMessageCustomize row without running
 * those checks. The instance GetJsonString hands this object to the static one, and Compare orders
 * items by message code.
 */
using System.IO;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

using System.Text;

using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Json
{
	/// <summary>
	/// メッセージカスタマイズ
	/// </summary>
	[DataContract]
	public class JsonMessageCustomize : Bridge.Json.JsonBase
	{
		#region method

		/// <summary>
		/// メッセージコードを比較
		/// </summary>
		/// <param name="inX">比較対象X</param>
		/// <param name="inY">比較対象Y</param>
		/// <returns>＜０：inX＜inY、＝０：inX＝inY、＞０：inX＞inY</returns>
		public static int Compare( JsonMessageCustomize inX, JsonMessageCustomize inY )
		{
			// Case is ignored, so "ab" and "AB" give 0. A null MessageCD sorts before any string,
			// while a null argument throws when its property is read.
			return string.Compare( inX.MessageCD, inY.MessageCD, true );
		}

		/// <summary>
		/// JSON文字列からオブジェクトを取得
		/// </summary>
		/// <param name="inJsonString">JSON文字列</param>
		/// <returns>JSON文字列を格納したオブジェクト</returns>
		public static JsonMessageCustomize GetObject( string inJsonString )
		{
			DataContractJsonSerializer ser = new DataContractJsonSerializer( typeof( JsonMessageCustomize ) );

			MemoryStream ms = new MemoryStream( Encoding.Unicode.GetBytes( inJsonString ) );

			// The serializer builds the object without running its constructors, so only the JSON
			// members and the checks below shape the result.
			JsonMessageCustomize ret = ( JsonMessageCustomize )ser.ReadObject( ms );

			// MessageCDの確認を行う
			ret.MessageCD = JsonCommon.CheckMessageCustomize_MessageCD( ret.MessageCD );

			// Subjectの確認を行う
			ret.Subject = JsonCommon.CheckMessageCustomize_Subject( ret.Subject );

			// Body
			ret.Body = JsonCommon.CheckMessageCustomize_Body( ret.Body );

			return ret;
		}

		/// <summary>
		/// オブジェクトからJSON文字列を取得
		/// </summary>
		/// <param name="inJsonMessageCustomize">オブジェクト</param>
		/// <returns>JSON文字列</returns>
		public static string GetJsonString( JsonMessageCustomize inJsonMessageCustomize )
		{
			DataContractJsonSerializer ser = new DataContractJsonSerializer( typeof( JsonMessageCustomize ) );

			MemoryStream ms = new MemoryStream();

			ser.WriteObject( ms, inJsonMessageCustomize );

			// Rewinds after writing; without this, ReadToEnd would start at the end and return an
			// empty string.
			ms.Position = 0;

			StreamReader sr = new StreamReader( ms );

			return sr.ReadToEnd();
		}
		#endregion

		#region constructor

		/// <summary>
		/// コンストラクター
		/// </summary>
		public JsonMessageCustomize()
			: base()
		{
			// *** この中には絶対に処理を追加しないで下さい。 ***
		}

		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="inTBLMessageCustomize">テーブル情報</param>
		public JsonMessageCustomize( TBLMessageCustomize inTBLMessageCustomize )
			: this()
		{
			MessageCD = inTBLMessageCustomize.MessageCD;
			Enable    = inTBLMessageCustomize.IsEnable;
			Subject   = inTBLMessageCustomize.Subject;
			Body      = inTBLMessageCustomize.Body;
		}

		#endregion

		#region Method

		/// <summary>
		/// JSON文字列を取得する
		/// </summary>
		/// <returns>JSON文字列</returns>
		public override string GetJsonString()
		{
			return GetJsonString( this );
		}

		#endregion

		#region Property

		/// <summary>
		/// メッセージコード
		/// </summary>
		[DataMember]
		public string MessageCD { get; set; }

		/// <summary>
		/// 通知有効無効
		/// </summary>
		[DataMember]
		public bool Enable { get; set; }

		/// <summary>
		/// メール題名
		/// </summary>
		[DataMember]
		public string Subject { get; set; }

		/// <summary>
		/// メール本文
		/// </summary>
		[DataMember]
		public string Body { get; set; }
		#endregion

	}
}
