/*
 * Carries a client state-change message as a data contract, plus a batch wrapper that groups such
 * messages under an owner code, and converts both to and from JSON with
 * DataContractJsonSerializer. Time fields travel as long numbers. Properties marked
 * IgnoreDataMember convert those numbers to and from UTCDateTime through the JsonBase helpers. A
 * relay message can be built by copying a JsonMessage. Each class implements the base
 * GetJsonString override by calling its own static serializer.
 */
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;

namespace lorrevia.com.UCS.Json
{
    // B-05; 状態変更メッセージ（クライアント）

    [DataContract]
    public class JsonRelayMessage : lorrevia.com.Bridge.Json.JsonBase
    {

        #region " DataMember " // ******************************************


        [DataMember]
        public long CreateTime { get; set; }

        /// <summary>
        /// Not serialized. Reading converts the stored CreateTime number through
        /// JsonBase.GetUTCDateTime, and setting overwrites CreateTime with GetTimeNumber, so the
        /// number is the only stored state.
        /// </summary>
        [IgnoreDataMember]
        public lorrevia.com.Bridge.Common.UTCDateTime CreateTime_UTCDateTime
        {
            get { return lorrevia.com.Bridge.Json.JsonBase.GetUTCDateTime(this.CreateTime); }
            set { this.CreateTime = lorrevia.com.Bridge.Json.JsonBase.GetTimeNumber(value); }
        }


        [DataMember]
        public int CreateSequence { get; set; }


        [DataMember]
        public string NodeID { get; set; }


        [DataMember]
        public string NodeCD { get; set; }



        [DataMember]
        public string InstanceID { get; set; }



        [DataMember]
        public MessageTypeCode MessageType { get; set; }


        [DataMember]
        public OccurrenceReasonCode OccurrenceReason { get; set; }


        [DataMember]
        public MessageStatusCode MessageStatus { get; set; }


        [DataMember]
        public MonitorTypeCode MonitorType { get; set; }


        [DataMember]
        public long OccurredTime { get; set; }

        /// <summary>
        /// Same pairing as CreateTime_UTCDateTime: OccurredTime is the serialized value, and this
        /// property only converts it on each get and set.
        /// </summary>
        [IgnoreDataMember]
        public lorrevia.com.Bridge.Common.UTCDateTime OccurredTime_UTCDateTime
        {
            get { return lorrevia.com.Bridge.Json.JsonBase.GetUTCDateTime(this.OccurredTime); }
            set { this.OccurredTime = lorrevia.com.Bridge.Json.JsonBase.GetTimeNumber(value); }
        }


        [DataMember]
        public string MessageID { get; set; }


        [DataMember]
        public string MessageCD { get; set; }


        [DataMember]
        public string Subject { get; set; }


        [DataMember]
        public string Body { get; set; }


        [DataMember]
        public bool MailNotification { get; set; }


        [DataMember]
        public PhoneNotificationTypeCode PhoneNotificationType { get; set; }


        [DataMember]
        public string PhoneIncidentID { get; set; }


        #endregion


        #region " 共有Method " // *************************************

        /// <summary>
        /// Encodes the text as UTF-16 bytes before reading, which DataContractJsonSerializer
        /// accepts as it does UTF-8. Malformed JSON makes ReadObject throw a SerializationException
        /// instead of returning null.
        /// </summary>
        public static JsonRelayMessage GetObject(string inJsonString)
        {
            var jsonser = new DataContractJsonSerializer(typeof(JsonRelayMessage));
            var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            return (JsonRelayMessage)jsonser.ReadObject(ms);
        }

        /// <summary>
        /// WriteObject emits UTF-8 into the stream. The position is rewound to 0 so the
        /// StreamReader, which defaults to UTF-8, reads the whole output back as text.
        /// </summary>
        public static string GetJsonString(JsonRelayMessage inJsonRelayMessage)
        {
            var jsonser = new DataContractJsonSerializer(typeof(JsonRelayMessage));
            var ms = new MemoryStream();
            jsonser.WriteObject(ms, inJsonRelayMessage);
            ms.Position = 0;
            return new StreamReader(ms).ReadToEnd();
        }
        #endregion

        #region " コンストラクタ " // ***************************************

        public JsonRelayMessage() { }

        /// <summary>
        /// Copies every field from the JsonMessage except NodeCD, which is set to an empty string
        /// instead of being taken from the source. A null inJsonMessage throws
        /// NullReferenceException on the first read.
        /// </summary>
        public JsonRelayMessage(JsonMessage inJsonMessage)
        {
            this.CreateTime = inJsonMessage.CreateTime;
            this.CreateSequence = inJsonMessage.CreateSequence;
            this.NodeID = inJsonMessage.NodeID;
            this.NodeCD = string.Empty;
            this.InstanceID = inJsonMessage.InstanceID;
            this.MessageType = inJsonMessage.MessageType;
            this.OccurrenceReason = inJsonMessage.OccurrenceReason;
            this.MessageStatus = inJsonMessage.MessageStatus;
            this.MonitorType = inJsonMessage.MonitorType;
            this.OccurredTime = inJsonMessage.OccurredTime;
            this.MessageID = inJsonMessage.MessageID;
            this.MessageCD = inJsonMessage.MessageCD;
            this.Subject = inJsonMessage.Subject;
            this.Body = inJsonMessage.Body;
            this.MailNotification = inJsonMessage.MailNotification;
            this.PhoneNotificationType = inJsonMessage.PhoneNotificationType;
            this.PhoneIncidentID = inJsonMessage.PhoneIncidentID;
        }

        #endregion


        #region " override Method " // **************************************

        /// <summary>
        /// Instance form required by JsonBase; it delegates to the static serializer with this
        /// object.
        /// </summary>
        public override string GetJsonString() { return GetJsonString(this); }

        #endregion

    }


    // B-05; 状態変更メッセージ（クライアント）複数

    [DataContract]
    public class JsonRelayMessages : lorrevia.com.Bridge.Json.JsonBase
    {

        #region " DataMember " // ******************************************

        [DataMember]
        public string OwnerCD { get; set; }


        /// <summary>
        /// Serialized as a JSON array of relay-message objects, each with the members of
        /// JsonRelayMessage; a null array is written as JSON null.
        /// </summary>
        [DataMember]
        public JsonRelayMessage[] RelayMessages { get; set; }


        #endregion


        #region " 共有Method " // *************************************

        /// <summary>
        /// Same conversion as JsonRelayMessage.GetObject, except that the nested RelayMessages
        /// array is also materialized, each element through the JsonRelayMessage contract.
        /// </summary>
        public static JsonRelayMessages GetObject(string inJsonString)
        {
            var jsonser = new DataContractJsonSerializer(typeof(JsonRelayMessages));
            var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            return (JsonRelayMessages)jsonser.ReadObject(ms);
        }

        public static string GetJsonString(JsonRelayMessages inJsonRelayMessages)
        {
            var jsonser = new DataContractJsonSerializer(typeof(JsonRelayMessages));
            var ms = new MemoryStream();
            jsonser.WriteObject(ms, inJsonRelayMessages);
            ms.Position = 0;
            return new StreamReader(ms).ReadToEnd();
        }
        #endregion


        #region " コンストラクタ " // ***************************************

        public JsonRelayMessages() { }


        #endregion


        #region " override Method " // **************************************

        public override string GetJsonString() { return GetJsonString(this); }

        #endregion

    }

}
