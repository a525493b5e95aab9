/*
 * Carries a host name and a list of message entries (type, code, mail subject and body) as JSON.
 * JsonMessage_Entries.GetObject replaces the host name with the JsonCommon.CheckHostName result,
 * then runs Check on every entry. JsonMessage_Entry.GetObject runs the same Check on a single
 * entry. Check replaces MessageCD and Subject with the values their checks return. MessageType and
 * Body are only passed to their checks and keep the values read from JSON.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace lorrevia.com.UCS.Json
{
	/// <summary>
	/// メッセージの登録
	/// </summary>
	[DataContract]
	public class JsonMessage_Entries : Bridge.Json.JsonBase
	{
		#region method

		/// <summary>
		/// JSON文字列からオブジェクトを取得
		/// </summary>
		/// <param name="inJsonString">JSON文字列</param>
		/// <returns>JSON文字列を格納したオブジェクト</returns>
		public static JsonMessage_Entries GetObject( string inJsonString )
		{
			DataContractJsonSerializer ser = new DataContractJsonSerializer( typeof( JsonMessage_Entries ) );

			MemoryStream ms = new MemoryStream( Encoding.Unicode.GetBytes( inJsonString ) );

			// The object is built without running constructors, so the host-name and entry checks
			// below are what vet the deserialized data.
			JsonMessage_Entries ret = ( JsonMessage_Entries )ser.ReadObject( ms );

			// ホスト名の確認を行う
			ret.HostName = JsonCommon.CheckHostName( ret.HostName );

			// 複数メッセージの確認
			foreach( JsonMessage_Entry m in ret.Messages )
			{
				// Runs after the host-name check, and entries are checked in array order. A
				// missing Messages array or a null element makes this loop throw
				// NullReferenceException.
				m.Check();
			}

			// Returns the same object, with its host name and entry fields updated in place.
			return ret;
		}

		/// <summary>
		/// オブジェクトからJSON文字列を取得
		/// </summary>
		/// <param name="inJsonMessage_Entries">オブジェクト</param>
		/// <returns>JSON文字列</returns>
		public static string GetJsonString( JsonMessage_Entries inJsonMessage_Entries )
		{
			DataContractJsonSerializer ser = new DataContractJsonSerializer( typeof( JsonMessage_Entries ) );

			MemoryStream ms = new MemoryStream();

			ser.WriteObject( ms, inJsonMessage_Entries );

			// Rewinds so the written JSON can be read back.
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
			return GetJsonString( this );
		}
		#endregion

		#region constructor

		/// <summary>
		/// コンストラクター
		/// </summary>
		public JsonMessage_Entries()
			: base()
		{
			// *** この中には絶対に処理を追加しないで下さい。 ***
		}

		#endregion

		#region Property

		/// <summary>
		/// ホスト名
		/// </summary>
		[DataMember]
		public string HostName { get; set; }

		/// <summary>
		/// カスタマイズメッセージのリスト
		/// </summary>
		[DataMember]
		public JsonMessage_Entry[] Messages { get; set; }

		#endregion
	}

	/// <summary>
	/// メッセージの登録
	/// </summary>
	[DataContract]
	public class JsonMessage_Entry : Bridge.Json.JsonBase
	{
		#region method

		/// <summary>
		/// JSON文字列からオブジェクトを取得
		/// </summary>
		/// <param name="inJsonString">JSON文字列</param>
		/// <returns>JSON文字列を格納したオブジェクト</returns>
		public static JsonMessage_Entry GetObject( string inJsonString )
		{
			DataContractJsonSerializer ser = new DataContractJsonSerializer( typeof( JsonMessage_Entry ) );

			MemoryStream ms = new MemoryStream( Encoding.Unicode.GetBytes( inJsonString ) );

			// Missing members stay null, and Check passes those nulls to its JsonCommon calls.
			JsonMessage_Entry ret = ( JsonMessage_Entry )ser.ReadObject( ms );

			// Gives a single entry read on its own the same checks as entries inside a list.
			ret.Check();

			return ret;
		}

		/// <summary>
		/// オブジェクトからJSON文字列を取得
		/// </summary>
		/// <param name="inJsonMessage">オブジェクト</param>
		/// <returns>JSON文字列</returns>
		public static string GetJsonString( JsonMessage_Entry inJsonMessage )
		{
			DataContractJsonSerializer ser = new DataContractJsonSerializer( typeof( JsonMessage_Entry ) );

			MemoryStream ms = new MemoryStream();

			ser.WriteObject( ms, inJsonMessage );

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
			return GetJsonString( this );
		}
		#endregion

		#region constructor

		/// <summary>
		/// コンストラクター
		/// </summary>
		public JsonMessage_Entry()
			: base()
		{
			// *** この中には絶対に処理を追加しないで下さい。 ***
		}

		#endregion

		#region Method

		/// <summary>
		/// 文字列と数値のチェックを行う。
		/// </summary>
		public void Check()
		{
			// メッセージの種類
			JsonCommon.CheckMessageType( MessageType );

			// 通知ルールコード
			MessageCD = JsonCommon.CheckNotificationCD_SendxxxEx( MessageCD );

			// メール題名
			Subject = JsonCommon.CheckSubject( Subject );

			// メール本文
			JsonCommon.CheckBody( Body );
		}
		#endregion

		#region Property

		/// <summary>
		/// メッセージの種類
		/// </summary>
		[DataMember]
		public MessageTypeCode MessageType { get; set; }

		/// <summary>
		/// メッセージコード
		/// </summary>
		[DataMember]
		public string MessageCD { get; set; }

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
