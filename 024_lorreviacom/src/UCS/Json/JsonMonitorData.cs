/*
 * Converts a monitoring-data payload, an array of plain strings, to and from JSON with
 * DataContractJsonSerializer. Neither direction validates or transforms the strings. The instance
 * GetJsonString override forwards to the static writer, so code holding a JsonBase reference can
 * serialize it.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using lorrevia.com.Bridge.Common;


namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// 監視データのJSONでのデータ形式です。
    /// </summary>
    [DataContract]
    public class JsonMonitorData : Bridge.Json.JsonBase
    {
        /// <summary>
        /// Json文字列からオブジェクトを作ります。
        /// </summary>
        /// <param name="inJsonString">Json文字列</param>
        /// <returns>データオブジェクト</returns>
        public static JsonMonitorData GetObject(String inJsonString)
        {

            DataContractJsonSerializer data = new DataContractJsonSerializer(typeof(JsonMonitorData));
            // The string is handed to the reader as UTF-16 bytes, which works because the JSON
            // reader detects the encoding from the stream.
            MemoryStream ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(inJsonString));

            var ret = (JsonMonitorData)data.ReadObject(ms);
            return ret;
        }

        /// <summary>
        /// データのJSONのための文字列を生成します。
        /// </summary>
        /// <param name="inJsonMonitorData">データオブジェクト</param>
        public static String GetJsonString(JsonMonitorData inJsonMonitorData)
        {

            var data = new DataContractJsonSerializer(typeof(JsonMonitorData));

            var ms = new MemoryStream();
            data.WriteObject(ms, inJsonMonitorData);

            // Rewinding after WriteObject is required; otherwise ReadToEnd starts at the end and
            // returns an empty string.
            ms.Position = 0;
            var sr = new StreamReader(ms);
            return sr.ReadToEnd();

        }

        #region Constructor
        /// <summary>
        /// 通常用のコンストラクタです。
        /// </summary>
        public JsonMonitorData()
        {
        }
        #endregion

        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// 監視データです。
        /// </summary>
        [DataMember()]
        public string[] MonitorData
        {
            // Written as a JSON array in element order, with the contents left uninterpreted; a
            // null array is written as null.
            get;
            set;
        }
    }
}
