/*
 * JSON notice that a data download finished, carrying its start and end times. Times travel as
 * long numbers. Each has a UTCDateTime companion property that converts through JsonBase's
 * GetUTCDateTime and GetTimeNumber and is not serialized.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

using System.Runtime.Serialization;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonDataDownloadComplete : JsonBase
    {
        #region Getter/Setter

        /// <summary>
        /// JsonDataDownloadComplete 変換（Object⇒Json）
        /// </summary>
        /// <param name="inJsonDataDownloadComplete"></param>
        /// <returns></returns>
        public static string GetJsonString(JsonDataDownloadComplete inJsonDataDownloadComplete) { return Serialize(inJsonDataDownloadComplete); }

        /// <summary>
        /// JsonDataDownloadComplete インスタンス生成（Json⇒Object）
        /// </summary>
        /// <param name="inJsonString"></param>
        /// <returns></returns>
        public static JsonDataDownloadComplete GetObject(string inJsonString) { return Deserialize<JsonDataDownloadComplete>(inJsonString); }

        #endregion Getter/Setter


        #region コンストラクター

        /// <summary>
        /// コンストラクター
        /// </summary>
        public JsonDataDownloadComplete()
        {
        }

        #endregion コンストラクター

        #region serialize methods

        /// <summary>
        /// Object -> Json 文字列
        /// </summary>
        /// <returns></returns>
        public override string GetJsonString() { return GetJsonString(this); }

        #endregion serialize methods

        #region プロパティ

        /// <summary>
        /// Required, and written even when zero.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public long TransportStartTime { get; set; }

        /// <summary>
        /// Excluded from JSON. Reads and writes go straight through TransportStartTime, so both
        /// views share one stored value.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime TransportStartTime_UTCDateTime
        {
            get { return GetUTCDateTime(TransportStartTime); }
            // Assigning here overwrites the numeric field with the result of GetTimeNumber.
            set { TransportStartTime = GetTimeNumber(value); }
        }

        /// <summary>
        /// The end time follows the same numeric-plus-companion pattern as the start time.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public long TransportEndTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime TransportEndTime_UTCDateTime
        {
            get { return GetUTCDateTime(TransportEndTime); }
            set { TransportEndTime = GetTimeNumber(value); }
        }

        #endregion プロパティ
    }
}
