/*
 * Maps a CloudWatch alarm notification to and from JSON through the JsonBase Deserialize and
 * Serialize helpers, with each DataMember name given explicitly as the JSON key. Trigger holds a
 * nested JsonAWSCloudWatchTrigger. The state-change time is kept as the received text, and a
 * parsed UTCDateTime is made from it on demand.
 */
using System.Runtime.Serialization;

using Bridge = lorrevia.com.Bridge;
using Common = lorrevia.com.Bridge.Common;
using Json = lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Json
{
    [DataContract]
    public class JsonAWSCloudWatchMessage : Json::JsonBase
    {

        #region JSON 文字列からオブジェクトを生成
        public static JsonAWSCloudWatchMessage GetObject(string inJsonString)
        {
            return Json::JsonBase.Deserialize<JsonAWSCloudWatchMessage>(inJsonString);
        }
        #endregion

        #region オブジェクトから JSON 文字列を生成
        public static string GetJsonString(JsonAWSCloudWatchMessage inJsonAWSNotificationMessage)
        {
            // Serialize is called unqualified and resolves to the inherited JsonBase helper.
            return Serialize<JsonAWSCloudWatchMessage>(inJsonAWSNotificationMessage);
        }
        #endregion

        #region コンストラクタ

        public JsonAWSCloudWatchMessage()
        {
        }

        #endregion

        #region 公開メソッド

        public override string GetJsonString() { return GetJsonString(this); }

        #endregion

        #region 公開プロパティ

        [DataMember(Name = "AlarmName")]
        public string AlarmName { get; set; }

        [DataMember(Name = "AlarmDescription")]
        public string AlarmDescription { get; set; }

        [DataMember(Name = "AWSAccountId")]
        public string AWSAccountId { get; set; }

        [DataMember(Name = "NewStateValue")]
        public string NewStateValue { get; set; }

        [DataMember(Name = "NewStateReason")]
        public string NewStateReason { get; set; }

        [DataMember(Name = "StateChangeTime")]
        public string StateChangeTime { get; set; }

        /// <summary>
        /// Cache for the parsed time. It is not serialized, since only StateChangeTime carries a
        /// DataMember.
        /// </summary>
        private Common::UTCDateTime m_StateChangeTime_UTCDateTime;

        [IgnoreDataMember]
        public Common::UTCDateTime StateChangeTime_UTCDateTime
        {
            get
            {
                // Parsed on first read and cached. Changing StateChangeTime afterwards leaves the
                // cached value as it was. What happens when the text is null or malformed depends
                // on the UTCDateTime constructor.
                if (m_StateChangeTime_UTCDateTime == null)
                {
                    m_StateChangeTime_UTCDateTime = new Common::UTCDateTime(StateChangeTime);
                }

                return m_StateChangeTime_UTCDateTime;
            }
        }

        [DataMember(Name = "Region")]
        public string Region { get; set; }

        [DataMember(Name = "OldStateValue")]
        public string OldStateValue { get; set; }

        [DataMember(Name = "Trigger")]
        public JsonAWSCloudWatchTrigger Trigger { get; set; }

        #endregion

    }
}
