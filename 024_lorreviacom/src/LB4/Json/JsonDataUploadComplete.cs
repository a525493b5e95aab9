/*
 * JSON notice that a data upload finished, giving the start and end times, the transported length,
 * a base key, the piece count and the piece size. Times are long numbers with non-serialized
 * UTCDateTime companions that convert through JsonBase's GetUTCDateTime and GetTimeNumber. The
 * static GetJsonString and GetObject handle conversion to and from JSON.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;

using System.Runtime.Serialization;

namespace lorrevia.com.LB4.Json
{
    [DataContract]
    public class JsonDataUploadComplete : JsonBase
    {
        #region Getter/Setter

        /// <summary>
        /// JsonDataUploadComplete 変換（Object⇒Json）
        /// </summary>
        /// <param name="inJsonDataUploadComplete"></param>
        /// <returns></returns>
        public static string GetJsonString(JsonDataUploadComplete inJsonDataUploadComplete) { return Serialize(inJsonDataUploadComplete); }

        /// <summary>
        /// JsonDataUploadComplete インスタンス生成（Json⇒Object）
        /// </summary>
        /// <param name="inJsonString"></param>
        /// <returns></returns>
        public static JsonDataUploadComplete GetObject(string inJsonString) { return Deserialize<JsonDataUploadComplete>(inJsonString); }

        #endregion Getter/Setter


        #region コンストラクター

        /// <summary>
        /// コンストラクター
        /// </summary>
        public JsonDataUploadComplete()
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
        #region User

        /// <summary>
        /// Required, and written even when zero.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public long TransportStartTime { get; set; }

        /// <summary>
        /// Ignored by serialization. Reads and writes go through TransportStartTime, so there is
        /// only one stored value.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime TransportStartTime_UTCDateTime
        {
            get { return GetUTCDateTime(TransportStartTime); }
            set { TransportStartTime = GetTimeNumber(value); }
        }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public long TransportEndTime { get; set; }

        /// <summary>
        /// Works the same way for the end time.
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime TransportEndTime_UTCDateTime
        {
            get { return GetUTCDateTime(TransportEndTime); }
            set { TransportEndTime = GetTimeNumber(value); }
        }

        /// <summary>
        /// The required transport length, written even when zero.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public long TransportLength { get; set; }

        /// <summary>
        /// Optional, yet emitted when null, so an unset key appears as an explicit null.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = false)]
        public string DataUploadBaseKey { get; set; }

        /// <summary>
        /// These are plain required ints, always written. Unlike the nullable PieceCount and
        /// PieceSizeMB in JsonDataTransport, zero here cannot be told apart from unset.
        /// </summary>
        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int DataUploadPieceCount { get; set; }

        [DataMember(EmitDefaultValue = true, IsRequired = true)]
        public int DataUploadPieceSizeMB { get; set; }

        #endregion User
        #endregion プロパティ
    }
}
