/*
 * Carries a login request naming the screen to show after login, and checks it while reading.
 * GetObject deserializes the JSON and parses DestinationCD into the DestinationTypeCode kept in
 * m_DestinationType, throwing JsonCheckException when that fails. It then turns a null or empty
 * MessageID into an empty string. DestinationType is filled only by GetObject, so an object built
 * with the constructor keeps the default 0, which is none of the defined codes.
 */
using System.Text;
using System.IO;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;

using rum = System.Runtime.Serialization;//Alias

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// ログイン:拡張機能で使用している
    /// </summary>
    [rum.DataContract]
    public class JsonLogin : JsonBase
    {
        /// <summary>
        /// DestinationCDの種別
        /// </summary>
        public enum DestinationTypeCode
        {
            /// <summary>
            /// 保留性報知画面
            /// </summary>
            A001 = 1001,

            /// <summary>
            /// Webサイト
            /// </summary>
            B001 = 2001,

            /// <summary>
            /// Mobileログイン画面
            /// </summary>
            B002 = 2002,

            /// <summary>
            /// 履歴画面
            /// </summary>
            C001 = 3001,

            /// <summary>
            /// ホストテーブル画面
            /// </summary>
            C002 = 3002
        }

        /// <summary>
        /// Jsonの文字列からJsonObjectを取得 
        /// </summary>
        public static JsonLogin GetObject(string inJsonString)
        {
            rum.Json.DataContractJsonSerializer aDataContractJsonSerializer = new rum.Json.DataContractJsonSerializer(typeof(JsonLogin));
            // The parse below writes straight into m_DestinationType through out, which a property
            // could not accept. The field is protected so that JsonLogin_API can fill it the same
            // way.
            MemoryStream aMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));            
        
            //通常のオブジェクト化
            JsonLogin aJsonLoginQuick = (JsonLogin)aDataContractJsonSerializer.ReadObject(aMemoryStream);

            //Destinationのチェック
            if (!EnumMethod.TryParse<DestinationTypeCode>(aJsonLoginQuick.DestinationCD, true, out aJsonLoginQuick.m_DestinationType))
                throw new JsonCheckException("Invalid DestinationCD:"+aJsonLoginQuick.DestinationCD);
           
            //MessageIDのチェック
            if (string.IsNullOrEmpty(aJsonLoginQuick.MessageID)) aJsonLoginQuick.MessageID = string.Empty;

            // At this point DestinationType holds the parsed code and MessageID is never null.
            return aJsonLoginQuick;
        }

        /// <summary>
        /// JsonObjectからJsonの文字列取得 
        /// </summary>
        public static string GetJsonString(JsonLogin inJsonLoginQuick)
        {
            rum.Json.DataContractJsonSerializer aDataContractJsonSerializer = new rum.Json.DataContractJsonSerializer(typeof(JsonLogin));
            MemoryStream aMemoryStream = new MemoryStream();
            aDataContractJsonSerializer.WriteObject(aMemoryStream, inJsonLoginQuick);
            aMemoryStream.Position = 0;
            return new StreamReader(aMemoryStream).ReadToEnd();
        }

        /// <summary>
        /// Jsonの文字列から自分のインスタンスを作成する
        /// </summary>
        public JsonLogin()
        {
        }

        /// <summary>
        /// このクラスから、Jsonの文字列取得
        /// </summary>
        public override string GetJsonString()
        {
            // JsonLogin_API overrides this method, so this body serializes only plain JsonLogin
            // objects.
            return GetJsonString(this);
        }

        /// <summary>
        /// ログイン後の画面を指定する
        /// </summary>
        [rum.DataMember]
        public string DestinationCD { get; set; }

        /// <summary>
        /// Destinationの種別
        /// </summary>
        [rum.IgnoreDataMember]
        protected DestinationTypeCode m_DestinationType;

        /// <summary>
        /// Destinationの種別
        /// </summary>
        [rum.IgnoreDataMember]
        public DestinationTypeCode DestinationType
        {
            // The value is read-only, derived from DestinationCD in GetObject and not serialized,
            // so setting DestinationCD later does not change it.
            get { return m_DestinationType; }
        }
        
        /// <summary>
        /// RelayServer用の送信記録に使用する。Standaloneの場合は利用しない
        /// </summary>
        [rum.DataMember]
        public string MessageID { get; set; }
    }
}
