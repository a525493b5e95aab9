/*
 * Models one monitoring message as a data contract and converts it to and from JSON with
 * DataContractJsonSerializer. Deserialization fills the object through its members. A second
 * constructor copies a TBLConsoleInfo record from the central console and translates each of that
 * record's enums into this namespace's codes. It throws UserException when the status or the
 * monitor kind has no counterpart. Times travel as long numbers, while the *_UTCDateTime
 * properties are unserialized views that convert through JsonBase.GetUTCDateTime and GetTimeNumber
 * on every get and set. The instance GetJsonString override forwards to the static writer.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Text;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// 監視データ送信用のJSONでのデータ形式です。
    /// </summary>
    [DataContract]
    public class JsonMessage : Bridge.Json.JsonBase
    {

        #region Static

        /// <summary>
        /// Json文字列からオブジェクトを作ります。
        /// </summary>
        /// <param name="inJsonString">Json文字列</param>
        /// <returns>データオブジェクト</returns>
        public static JsonMessage GetObject(String inJsonString)
        {
            var data = new DataContractJsonSerializer(typeof(JsonMessage));

            // Reading adds no checks or normalisation. Any member missing from the JSON keeps its
            // default: null for strings, zero for numbers and enums, false for bools.
            var ms = new MemoryStream(System.Text.Encoding.Unicode.GetBytes(inJsonString));
            return (JsonMessage)data.ReadObject(ms);
        }

        /// <summary>
        /// データのJSONのための文字列を生成します。
        /// </summary>
        /// <param name="inJsonMessage">データオブジェクト</param>
        public static String GetJsonString(JsonMessage inJsonMessage)
        {
            var data = new DataContractJsonSerializer(typeof(JsonMessage));

            var ms = new MemoryStream();
            data.WriteObject(ms, inJsonMessage);

            // Rewinding is required because WriteObject leaves the stream at its end, and
            // ReadToEnd would otherwise return an empty string.
            ms.Position = 0;
            var sr = new StreamReader(ms);
            return sr.ReadToEnd();
        }
        #endregion

        #region Constructor
        /// <summary>
        /// 通常用のコンストラクタです。
        /// </summary>
        public JsonMessage()
        {
        }

        /// <summary>
        /// 中央管理コンソールからの変換用のコンストラクタです。
        /// </summary>
        public JsonMessage(TBLConsoleInfo inTBLConsoleInfo)
        {
            // Assigning through the UTCDateTime view stores the converted number in CreateTime,
            // which is the member that is actually serialized.
            this.CreateTime_UTCDateTime = inTBLConsoleInfo.MessageCreateTime;
            this.CreateSequence = inTBLConsoleInfo.MessageCreateSequence;
            this.MessageID = inTBLConsoleInfo.ConsoleID;
            this.NodeID = inTBLConsoleInfo.NodeID;
            this.InstanceID = inTBLConsoleInfo.NodeInstanceID;
            // Only Error and Information are matched explicitly. Every other console message type
            // becomes Warning rather than raising an error.
            if (inTBLConsoleInfo.ConsoleMessageType == ConsoleMessageTypeCode.Error)
            {
                this.MessageType = MessageTypeCode.Error;
            }
            else if (inTBLConsoleInfo.ConsoleMessageType == ConsoleMessageTypeCode.Information)
            {
                this.MessageType = MessageTypeCode.Information;
            }
            else
            {
                this.MessageType = MessageTypeCode.Warning;
            }
            // The two same-named OccurrenceReasonCode enums are namespace-qualified to keep them
            // apart. Five reasons map by name, and anything else falls through to SystemMessage,
            // so this step never throws. For example, MessageAccept maps to
            // Json.OccurrenceReasonCode.MessageAccept, while any unlisted value becomes
            // SystemMessage.
            if (inTBLConsoleInfo.OccurrenceReason == Central.OccurrenceReasonCode.ErrorOccurred)
            {
                this.OccurrenceReason = Json.OccurrenceReasonCode.ErrorOccurred;
            }
            else if (inTBLConsoleInfo.OccurrenceReason == Central.OccurrenceReasonCode.ErrorRecovery)
            {
                this.OccurrenceReason = Json.OccurrenceReasonCode.ErrorRecovery;
            }
            else if (inTBLConsoleInfo.OccurrenceReason == Central.OccurrenceReasonCode.WarningOccurred)
            {
                this.OccurrenceReason = Json.OccurrenceReasonCode.WarningOccurred;
            }
            else if (inTBLConsoleInfo.OccurrenceReason == Central.OccurrenceReasonCode.WarningRecovery)
            {
                this.OccurrenceReason = Json.OccurrenceReasonCode.WarningRecovery;
            }
            else if (inTBLConsoleInfo.OccurrenceReason == Central.OccurrenceReasonCode.MessageAccept)
            {
                this.OccurrenceReason = Json.OccurrenceReasonCode.MessageAccept;
            }
            else
            {
                this.OccurrenceReason = Json.OccurrenceReasonCode.SystemMessage;
            }
            // Unlike type and reason, status has no fallback, and note the renames ExceptMessage
            // to ExceptedMessage and ExceptConfirm to ExceptedConfirm. A value outside the four
            // listed throws UserException. Because that happens inside the constructor, the caller
            // gets no instance even though the ID, type and reason fields were already set.
            if (inTBLConsoleInfo.ConsoleStatusType == ConsoleStatusTypeCode.ConfirmError)
            {
                this.MessageStatus = MessageStatusCode.ConfirmError;
            }
            else if (inTBLConsoleInfo.ConsoleStatusType == ConsoleStatusTypeCode.UnconfirmError)
            {
                this.MessageStatus = MessageStatusCode.UnconfirmError;
            }
            else if (inTBLConsoleInfo.ConsoleStatusType == ConsoleStatusTypeCode.ExceptMessage)
            {
                this.MessageStatus = MessageStatusCode.ExceptedMessage;
            }
            else if (inTBLConsoleInfo.ConsoleStatusType == ConsoleStatusTypeCode.ExceptConfirm)
            {
                this.MessageStatus = MessageStatusCode.ExceptedConfirm;
            }
            else
            {
                throw new UserException("Unknown ConsoleStatusType : " + inTBLConsoleInfo.ConsoleStatusType.ToString());
            }
            // The monitor kind must also be known, or UserException is thrown. Most names carry
            // over unchanged, but several are renamed. NTService becomes Service, and Ping, Http
            // and TCPPort gain the EndPoint_ prefix. VMWatch_Amazon becomes API_AmazonEC2,
            // VMWatch_Azure becomes API_AzureIaaS, and AzureInstance becomes API_AzurePaaS.
            if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.CPUBusy)
            {
                this.MonitorType = MonitorTypeCode.CPUBusy;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.DiskBusy)
            {
                this.MonitorType = MonitorTypeCode.DiskBusy;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.DiskSpace)
            {
                this.MonitorType = MonitorTypeCode.DiskSpace;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.PhysicalMemory)
            {
                this.MonitorType = MonitorTypeCode.PhysicalMemory;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.VirtualMemory)
            {
                this.MonitorType = MonitorTypeCode.VirtualMemory;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.NTService)
            {
                this.MonitorType = MonitorTypeCode.Service;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.Process)
            {
                this.MonitorType = MonitorTypeCode.Process;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.Ping)
            {
                this.MonitorType = MonitorTypeCode.EndPoint_Ping;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.Http)
            {
                this.MonitorType = MonitorTypeCode.EndPoint_HTTP;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.TCPPort)
            {
                this.MonitorType = MonitorTypeCode.EndPoint_TCPPort;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.VMWatch_Amazon)
            {
                this.MonitorType = MonitorTypeCode.API_AmazonEC2;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.VMWatch_Azure)
            {
                this.MonitorType = MonitorTypeCode.API_AzureIaaS;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.AzureInstance)
            {
                this.MonitorType = MonitorTypeCode.API_AzurePaaS;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.DBSpace)
            {
                this.MonitorType = MonitorTypeCode.DBSpace;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.DBQuery)
            {
                this.MonitorType = MonitorTypeCode.DBQuery;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.EventLog)
            {
                this.MonitorType = MonitorTypeCode.EventLog;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.TextLog)
            {
                this.MonitorType = MonitorTypeCode.TextLog;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.Message)
            {
                this.MonitorType = MonitorTypeCode.Message;
            }
            else if (inTBLConsoleInfo.ConsoleInfoType == ConsoleInfoTypeCode.Custom)
            {
                this.MonitorType = MonitorTypeCode.Custom;
            }
            else
            {
                throw new UserException("Unknown MonitorType : " + inTBLConsoleInfo.ConsoleInfoType.ToString());
            }
            // Stored as a number through the same UTCDateTime conversion used for CreateTime.
            this.OccurredTime_UTCDateTime = inTBLConsoleInfo.OccurredTime;
            this.MessageCD = inTBLConsoleInfo.MessageCD;
            this.Subject = inTBLConsoleInfo.Subject;
            this.Body = inTBLConsoleInfo.Body;
            // The console record carries no notification data, so every route, mail and phone
            // field is set explicitly to false, String.Empty or PhoneNotificationTypeCode.None. As
            // a result these strings serialize as empty rather than as null.
            this.NotificationRoute = false;
            this.NotificationRouteID = String.Empty;
            this.NotificationRouteCD = String.Empty;
            this.MailNotification = false;
            this.MailNotificationID = String.Empty;
            this.MailNotificationCD = String.Empty;
            this.PhoneNotificationType = PhoneNotificationTypeCode.None;
            this.PhoneNotificationID = String.Empty;
            this.PhoneNotificationCD = String.Empty;
            this.PhoneIncidentID = String.Empty;
        }
        #endregion

        /// <summary>
        /// Lets code holding a JsonBase reference serialize this message through the same static
        /// writer.
        /// </summary>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// 生成の時刻（タイムスタンプ）です。
        /// </summary>
        [DataMember()]
        public long CreateTime
        {
            // Serialized form of the creation time, in whatever numeric form
            // JsonBase.GetTimeNumber produces.
            get;
            set;
        }

        /// <summary>
        /// 生成の時刻（タイムスタンプ）です。
        /// </summary>
        [IgnoreDataMember()]
        public UTCDateTime CreateTime_UTCDateTime
        {
            // Nothing is cached. Each read builds a new UTCDateTime from CreateTime and each write
            // overwrites CreateTime, so the view and the stored number cannot disagree.
            get
            {
                return Bridge.Json.JsonBase.GetUTCDateTime(this.CreateTime);
            }
            set
            {
                this.CreateTime = Bridge.Json.JsonBase.GetTimeNumber(value);
            }
        }

        /// <summary>
        /// 生成の順番です。
        /// </summary>
        [DataMember()]
        public int CreateSequence
        {
            // Taken from the record's MessageCreateSequence, alongside the creation time.
            get;
            set;
        }

        /// <summary>
        /// メッセージID―です。
        /// </summary>
        [DataMember()]
        public string MessageID
        {
            // The console-record constructor fills this with the record's ConsoleID; it is not a
            // separately generated identifier.
            get;
            set;
        }

        /// <summary>
        /// ノードID―です。
        /// </summary>
        [DataMember()]
        public string NodeID
        {
            get;
            set;
        }

        /// <summary>
        /// インスタンスID―です。
        /// </summary>
        [DataMember()]
        public string InstanceID
        {
            // The console-record constructor fills this from the record's NodeInstanceID.
            get;
            set;
        }

        /// <summary>
        /// メッセージの種類です。
        /// </summary>
        [DataMember()]
        public MessageTypeCode MessageType
        {
            get;
            set;
        }

        /// <summary>
        /// 発生理由です。
        /// </summary>
        [DataMember()]
        public OccurrenceReasonCode OccurrenceReason
        {
            get;
            set;
        }

        /// <summary>
        /// メッセージの状態です。
        /// </summary>
        [DataMember()]
        public MessageStatusCode MessageStatus
        {
            get;
            set;
        }

        /// <summary>
        /// 監視の種類です。
        /// </summary>
        [DataMember()]
        public MonitorTypeCode MonitorType
        {
            get;
            set;
        }

        /// <summary>
        /// 発生の時刻（タイムスタンプ）です。
        /// </summary>
        [DataMember()]
        public long OccurredTime
        {
            get;
            set;
        }
        /// <summary>
        /// 発生の時刻（タイムスタンプ）です。
        /// </summary>
        [IgnoreDataMember()]
        public UTCDateTime OccurredTime_UTCDateTime
        {
            // Same behaviour as CreateTime_UTCDateTime: each get and set converts through
            // OccurredTime with nothing cached.
            get
            {
                return Bridge.Json.JsonBase.GetUTCDateTime(this.OccurredTime);
            }
            set
            {
                this.OccurredTime = Bridge.Json.JsonBase.GetTimeNumber(value);
            }
        }

        /// <summary>
        /// メッセージのコードです。
        /// </summary>
        [DataMember()]
        public string MessageCD
        {
            get;
            set;
        }

        /// <summary>
        /// メッセージの件名です。
        /// </summary>
        [DataMember()]
        public string Subject
        {
            get;
            set;
        }

        /// <summary>
        /// メッセージ本文です。
        /// </summary>
        [DataMember()]
        public string Body
        {
            get;
            set;
        }

        /// <summary>
        /// 通知ルートが指定されているかです。
        /// </summary>
        [DataMember()]
        public bool NotificationRoute
        {
            get;
            set;
        }

        /// <summary>
        /// 通知ルートのＩＤです。
        /// </summary>
        [DataMember()]
        public string NotificationRouteID
        {
            get;
            set;
        }

        /// <summary>
        /// 通知ルートのコードです。
        /// </summary>
        [DataMember()]
        public string NotificationRouteCD
        {
            get;
            set;
        }

        /// <summary>
        /// メール送信がされたかどうかです。
        /// </summary>
        [DataMember()]
        public bool MailNotification
        {
            get;
            set;
        }

        /// <summary>
        /// メール送信先のＩＤです。
        /// </summary>
        [DataMember()]
        public string MailNotificationID
        {
            get;
            set;
        }

        /// <summary>
        /// メール送信先のコードです。
        /// </summary>
        [DataMember()]
        public string MailNotificationCD
        {
            get;
            set;
        }

        /// <summary>
        /// 電話送信がされたかどうかです。
        /// </summary>
        [DataMember()]
        public PhoneNotificationTypeCode PhoneNotificationType
        {
            // An enum rather than a bool, unlike the route and mail flags. None is the value the
            // console-record constructor assigns.
            get;
            set;
        }

        /// <summary>
        /// 電話送信先のＩＤです。
        /// </summary>
        [DataMember()]
        public string PhoneNotificationID
        {
            get;
            set;
        }

        /// <summary>
        /// 電話送信先のコードです。
        /// </summary>
        [DataMember()]
        public string PhoneNotificationCD
        {
            get;
            set;
        }

        /// <summary>
        /// インシデントのＩＤです。
        /// </summary>
        [DataMember()]
        public string PhoneIncidentID
        {
            get;
            set;
        }
    }
}
