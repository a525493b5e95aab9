/*
 * Carries a list of message IDs as JSON, turning it into an object and back with
 * DataContractJsonSerializer; the IDs are returned as read, with no checks.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace lorrevia.com.UCS.Json
{
	/// <summary>
	/// メッセージ確認
	/// </summary>
	public class JsonMessage_Confirm : Bridge.Json.JsonBase
	{
		#region method

		/// <summary>
		/// JSON文字列からオブジェクトを取得
		/// </summary>
		/// <param name="inJsonString">JSON文字列</param>
		/// <returns>JSON文字列を格納したオブジェクト</returns>
		public static JsonMessage_Confirm GetObject( string inJsonString )
		{
			DataContractJsonSerializer ser = new DataContractJsonSerializer( typeof( JsonMessage_Confirm ) );

			MemoryStream ms = new MemoryStream( Encoding.Unicode.GetBytes( inJsonString ) );

			// An absent MessageIDs member leaves the array null, while an empty JSON array gives a
			// zero-length array. Callers see these as two different cases.
			return ( JsonMessage_Confirm )ser.ReadObject( ms );
		}

		/// <summary>
		/// オブジェクトからJSON文字列を取得
		/// </summary>
		/// <param name="inJsonMessageConfirm">オブジェクト</param>
		/// <returns>JSON文字列</returns>
		public static string GetJsonString( JsonMessage_Confirm inJsonMessageConfirm )
		{
			DataContractJsonSerializer ser = new DataContractJsonSerializer( typeof( JsonMessage_Confirm ) );

			MemoryStream ms = new MemoryStream();

			ser.WriteObject( ms, inJsonMessageConfirm );

			// Rewinds the written stream so ReadToEnd returns the JSON rather than an empty
			// string.
			ms.Position = 0;

			StreamReader sr = new StreamReader( ms );

			return sr.ReadToEnd();
		}

		/// <summary>
		/// JSON文字列を取得する
		/// </summary>
		/// <returns>JSON文字列</returns>
		public override string GetJsonString()
		{
			// Delegates to the static overload with this object.
			return GetJsonString( this );
		}
		#endregion

		#region constructor

		/// <summary>
		/// コンストラクター
		/// </summary>
		public JsonMessage_Confirm()
			: base()
		{
			// *** この中には絶対に処理を追加しないで下さい。 ***
		}

		#endregion

		#region Property

		/// <summary>
		/// メッセージIDのリスト
		/// </summary>
		[DataMember]
		public string[] MessageIDs { get; set; }
		#endregion
	}
}
