/*
 * Wraps an array of JsonMessage objects plus a hasNext flag as one JSON document, read and written
 * with DataContractJsonSerializer. Each element uses JsonMessage's own contract, so only the
 * numeric times appear in the output and the UTCDateTime views do not.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// 監視データ送信用のJSONでのデータ形式です。
    /// </summary>
    [DataContract]
    public class JsonMessages : Bridge.Json.JsonBase
    {
        public static JsonMessages GetObject(String inJsonString)
        {

            DataContractJsonSerializer data = new DataContractJsonSerializer(typeof(JsonMessages));
            MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(inJsonString));

            return (JsonMessages)data.ReadObject(ms);
        }

        public static String GetJsonString(JsonMessages inJsonMessages)
        {

            var data = new DataContractJsonSerializer(typeof(JsonMessages));

            var ms = new MemoryStream();
            data.WriteObject(ms, inJsonMessages);

            // Rewinding after WriteObject is needed, or ReadToEnd would start at the end and
            // return an empty string.
            ms.Position = 0;
            var sr = new StreamReader(ms);
            return sr.ReadToEnd();

        }

        #region Constructor
        /// <summary>
        /// 通常用のコンストラクタです。
        /// </summary>
        public JsonMessages()
        {
        }
        #endregion

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// メッセージのリストです。
        /// </summary>
        [DataMember()]
        public JsonMessage[] Messages
        {
            // Stays null unless set, and with default DataMember settings a null array is written
            // as JSON null rather than as an empty list.
            get;
            set;
        }

        /// <summary>
        /// Serialized under the key hasNext exactly as spelled, since the attribute gives no Name.
        /// Renaming the property would change the JSON key.
        /// </summary>
        [DataMember()]
        public bool hasNext
        {
            get;
            set;
        }
    }
}
