/*
 * Defines JsonNode, a data-contract object that carries one monitored node's settings, status and
 * instance counts to and from JSON. The table-based constructor copies configuration from a
 * TBLNode and its TBLOwner, and sets every status counter and heartbeat time to a -1 placeholder.
 * SetStatusCount then fills those placeholders from the monitor tables through the given database
 * connection. Times are held as long time numbers for serialization, and paired UTCDateTime
 * properties convert them through JsonBase, mapping -1 to a fixed sentinel date. GetObject and
 * GetJsonString round-trip instances through DataContractJsonSerializer.
 */
namespace lorrevia.com.UCS.Json
{
    using Bridge.Common;
    using Bridge.Json;
    using System;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;
    using System.Text;
    using UCS.Central;
    using UCS.Common;

    [DataContract]
    public class JsonNode : JsonNodeBase
    {
        #region 公開メソッド
        /// <summary>
        /// Parses JSON text into a JsonNode; new hides the base class's static method of the same
        /// name so calls on this type return a JsonNode. The string is turned into UTF-16 bytes
        /// because the serializer reads from a stream. The serializer does not run the
        /// constructors, so members missing from the JSON keep their type defaults (0, false, null)
        /// rather than the -1 placeholders.
        /// </summary>
        public static new JsonNode GetObject(string inJsonString)
        {
            // フォーマッタータイプ作成
            DataContractJsonSerializer
                TFormatter = new DataContractJsonSerializer(typeof(JsonNode));

            // 文字列を配列に格納し
            MemoryStream TMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            return (JsonNode)TFormatter.ReadObject(TMemoryStream);
        }

        /// <summary>
        /// Serializes the node into a memory stream and reads it back as text. The position must be
        /// reset to 0 after WriteObject, which leaves the stream at its end; reading from there
        /// would give an empty string.
        /// </summary>
        public static new string GetJsonString(JsonNode inJsonNode)
        {
            // フォーマッタータイプ作成
            DataContractJsonSerializer
                TFormatter = new DataContractJsonSerializer(typeof(JsonNode));

            // メモリストリーム作成
            MemoryStream TMemoryStream = new MemoryStream();

            // 文字列に変換する
            TFormatter.WriteObject(TMemoryStream, inJsonNode);

            // ポジションを巻き戻す
            TMemoryStream.Position = 0;

            // 文字列を返却する
            return new StreamReader(TMemoryStream).ReadToEnd();
        }
        #endregion

        #region 唯一のコンストラクタ(コピー)
        /// <summary>
        /// Leaves every member at its default, so the counters read 0 rather than -1, and EndTime 0
        /// is taken as a real time number, not the open-ended marker.
        /// </summary>
        public JsonNode() { }

        /// <summary>
        /// Copies configuration from the node record and asks the owner record for the flags that
        /// depend on the owner: agent resource, process and log, custom watch and TCP port watch.
        /// Live values are not read here; Status starts as Unknown, and the counters and heartbeat
        /// times start at -1 until SetStatusCount runs.
        /// </summary>
        public JsonNode(TBLOwner inTBLOwner, TBLNode inTBLNode)
        {
            NodeID = inTBLNode.NodeID;
            NodeCD = inTBLNode.NodeCD;
            NodeName = inTBLNode.NodeName;
            SetAllowSalesNodeType(inTBLNode.AllowSalesNodeType);

            // InstanceType decides how SetStatusCount counts: Single counts the node itself once,
            // and Multi reads one row per instance.
            if (inTBLNode.IsMultiInstanceNode)
            {
                InstanceType = InstanceTypeCode.Multi;
            }
            else
            {
                InstanceType = InstanceTypeCode.Single;
            }
            LimitDays = inTBLNode.StatisticsLimitDays;
            EndpointNumber = inTBLNode.EndpointWatchMaxNumber;
            AllowAPIWatch = inTBLNode.AllowAPIWatch;
            AllowAgentResource = inTBLNode.GetAllowAgentResource(inTBLOwner);
            AllowAgentProcess = inTBLNode.GetAllowAgentProcess(inTBLOwner);
            AllowAgentLog = inTBLNode.GetAllowAgentLog(inTBLOwner);
            PingWatchMaxNumber = inTBLNode.PingWatchMaxNumber;
            HttpWatchMaxNumber = inTBLNode.HttpWatchMaxNumber;
            TCPPortWatchMaxNumber = inTBLNode.TCPPortWatchMaxNumber;
            AllowPhoneCall = inTBLNode.AllowPhoneCall;
            AllowCustomWatch = inTBLNode.UseCustomWatch(inTBLOwner);
            IntranetPingWatch = inTBLNode.UsePing;
            IntranetHttpWatch = inTBLNode.UseHttp;
            IntranetTCPPortWatch = inTBLNode.UseTCPPort(inTBLOwner);

            // These assignments go through the UTCDateTime setters, so a PutMessageEndTime equal
            // to UTCDateTime.MaxDateTime is stored as EndTime -1.
            StartTime_UTCDateTime = inTBLNode.PutMessageStartTime;
            EndTime_UTCDateTime = inTBLNode.PutMessageEndTime;

            Status = StatusCode.Unknown;
            // -1 marks the counts as not yet computed. InstanceCount adds the four instance
            // fields, so it reads -4 until SetStatusCount replaces them.
            GoodInstance = -1;
            WarningInstance = -1;
            ErrorInstance = -1;
            UnknownInstance = -1;
            UnconfirmMessage = -1;

            UseHeartBeatWatch = inTBLNode.UseHeartBeatWatch;
            HeartBeatWatchTimeout = inTBLNode.HeartBeatIntervalMinutes;
            UseHeartBeatRepeat = inTBLNode.UseHeartBeatRepeat;
            HeartBeatRepeatTimeout = inTBLNode.HeartBeatRepeatMinutes;
            PutMessage = inTBLNode.IsEnablePutMessages;

            UseMail = inTBLNode.UseMail;
            UsePhone = inTBLNode.UsePhone;
            UseKicker = inTBLNode.UseKicker;

            Tags = inTBLNode.SelectTags;

            // -1 is the stored form of the sentinel dates that the heartbeat UTCDateTime
            // properties below return.
            HeartBeat1stTime = -1;
            HeartBeatTime = -1;
            HeartBeatErrorTime = -1;
            HeartBeatErrorNextTime = -1;
        }
        #endregion

        #region JSONに変換
        /// <summary>
        /// Instance form of the static serializer, so a caller holding a JsonNodeBase reference
        /// still gets this type's JSON.
        /// </summary>
        public override string GetJsonString() => GetJsonString(this);
        #endregion

        #region プロパティ
        /// <summary>
        /// 保存用ID
        /// </summary>
        [DataMember]
        public string NodeID { get; set; }

        /// <summary>
        /// ノード番号(01〜)
        /// </summary> 
        [DataMember]
        public string NodeCD { get; set; }

        /// <summary>
        /// ノード名
        /// </summary> 
        [DataMember]
        public string NodeName { get; set; }



        /// <summary>
        /// These three members only forward to the base class's Base_ fields, so setting them here
        /// or through JsonNodeBase changes the same value.
        /// </summary>
        [DataMember]
        public NodeTypeCode NodeType { get => Base_NodeType; set => Base_NodeType = value; }

        [DataMember]
        public CloudTypeCode CloudType { get => Base_CloudType; set => Base_CloudType = value; }

        [DataMember]
        public CloudSubTypeCode CloudSubType { get => Base_CloudSubType; set => Base_CloudSubType = value; }



        /// <summary>
        /// インスタンスタイプ
        /// </summary> 
        [DataMember]
        public InstanceTypeCode InstanceType
        {
            get;
            set;
        }

        /// <summary>
        /// 集計対象期間
        /// </summary> 
        [DataMember]
        public int LimitDays
        {
            get;
            set;
        }

        /// <summary>
        /// エンドポイント制限数
        /// </summary> 
        [DataMember]
        public int EndpointNumber
        {
            get;
            set;
        }

        /// <summary>
        /// 拡張監視使用可否
        /// </summary> 
        [DataMember]
        public bool AllowAPIWatch
        {
            get;
            set;
        }

        [DataMember]
        public bool AllowAgentResource
        {
            get;
            set;
        }

        [DataMember]
        public bool AllowAgentProcess
        {
            get;
            set;
        }

        [DataMember]
        public bool AllowAgentLog
        {
            get;
            set;
        }

        [DataMember]
        public int PingWatchMaxNumber
        {
            get;
            set;
        }

        [DataMember]
        public int HttpWatchMaxNumber
        {
            get;
            set;
        }

        [DataMember]
        public int TCPPortWatchMaxNumber
        {
            get;
            set;
        }

        /// <summary>
        /// 電話通知使用可否
        /// </summary> 
        [DataMember]
        public bool AllowPhoneCall
        {
            get;
            set;
        }

        /// <summary>
        /// アプリケーション監視使用可否
        /// </summary> 
        [DataMember]
        public bool AllowCustomWatch
        {
            get;
            set;
        }

        /// <summary>
        /// 社内Ping監視
        /// </summary> 
        [DataMember]
        public bool IntranetPingWatch
        {
            get;
            set;
        }

        [DataMember]
        public bool IntranetHttpWatch
        {
            get;
            set;
        }

        [DataMember]
        public bool IntranetTCPPortWatch
        {
            get;
            set;
        }

        [DataMember]
        public bool UseHeartBeatWatch
        {
            get;
            set;
        }

        [DataMember]
        public int HeartBeatWatchTimeout
        {
            get;
            set;
        }

        [DataMember]
        public bool UseHeartBeatRepeat
        {
            get;
            set;
        }

        [DataMember]
        public int HeartBeatRepeatTimeout
        {
            get;
            set;
        }

        [DataMember]
        public bool PutMessage
        {
            get;
            set;
        }

        [DataMember]
        public bool UseMail
        {
            get;
            set;
        }

        [DataMember]
        public bool UsePhone
        {
            get;
            set;
        }

        [DataMember]
        public bool UseKicker
        {
            get;
            set;
        }

        [DataMember]
        public string[] Tags { get; set; }



        /// <summary>
        /// 送信開始日時
        /// </summary> 
        [DataMember]
        public long StartTime { get; set; }

        /// <summary>
        /// 送信開始日時
        /// </summary> 
        [IgnoreDataMember]
        public UTCDateTime StartTime_UTCDateTime
        {
            // Converts between the stored long and UTCDateTime with the JsonBase helpers. Unlike
            // EndTime there is no -1 sentinel, so every value is treated as a real time number.
            get => JsonBase.GetUTCDateTime(StartTime);
            set => StartTime = JsonBase.GetTimeNumber(value);
        }

        /// <summary> 
        /// 送信終了日時
        /// </summary> 
        [DataMember]
        public long EndTime { get; set; }

        /// <summary>
        /// 送信終了日時
        /// </summary> 
        [IgnoreDataMember]
        public UTCDateTime EndTime_UTCDateTime
        {
            // EndTime -1 means no end and reads back as UTCDateTime.MaxDateTime; any other value
            // is converted by JsonBase.
            get
            {
                if (EndTime == -1)
                    return UTCDateTime.MaxDateTime;

                return JsonBase.GetUTCDateTime(EndTime);
            }
            set
            {
                // Compares the underlying DateTime values, so any UTCDateTime equal to the maximum
                // date is stored as -1. This keeps the round trip MaxDateTime to -1 to MaxDateTime
                // exact.
                if (value.DateTime == UTCDateTime.MaxDateTime.DateTime)
                {
                    EndTime = -1;
                    return;
                }

                EndTime = JsonBase.GetTimeNumber(value);
            }
        }

        [IgnoreDataMember]
        public bool Removed
        {
            // True once the end time is at or before the current time. An open-ended node (EndTime
            // -1) maps to the maximum date and is not removed. For example, an end time one hour
            // ago makes the comparison false, so Removed is true.
            get
            {
                if (EndTime_UTCDateTime.DateTime > UTCDateTime.NowDateTime.DateTime)
                    return false;

                return true;
            }
        }



        /// <summary>
        /// ステータス
        /// </summary> 
        [DataMember]
        public StatusCode Status { get; set; }

        /// <summary>
        /// Derived and not serialized. It only gives a real total after SetStatusCount has replaced
        /// the -1 placeholders.
        /// </summary>
        [IgnoreDataMember]
        public int InstanceCount => GoodInstance + WarningInstance + ErrorInstance + UnknownInstance;

        [DataMember]
        public int GoodInstance { get; set; }

        [DataMember]
        public int WarningInstance { get; set; }

        [DataMember]
        public int ErrorInstance { get; set; }

        [DataMember]
        public int UnknownInstance { get; set; }

        [DataMember]
        public int UnconfirmMessage { get; set; }

        [DataMember]
        public long HeartBeat1stTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime HeartBeat1stTime_UTCDateTime
        {
            // HeartBeat1stTime, HeartBeatTime and HeartBeatErrorTime use -1 for
            // UTCDateTime.InitialDateTime, and the setters store InitialDateTime back as -1.
            get
            {
                if (HeartBeat1stTime == -1)
                    return UTCDateTime.InitialDateTime;

                return JsonBase.GetUTCDateTime(HeartBeat1stTime);
            }
            set
            {
                if (value.DateTime == UTCDateTime.InitialDateTime.DateTime)
                {
                    HeartBeat1stTime = -1;
                    return;
                }

                HeartBeat1stTime = JsonBase.GetTimeNumber(value);
            }
        }

        [DataMember]
        public long HeartBeatTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime HeartBeatTime_UTCDateTime
        {
            get
            {
                if (HeartBeatTime == -1)
                    return UTCDateTime.InitialDateTime;

                return JsonBase.GetUTCDateTime(HeartBeatTime);
            }
            set
            {
                if (value.DateTime == UTCDateTime.InitialDateTime.DateTime)
                {
                    HeartBeatTime = -1;
                    return;
                }

                HeartBeatTime = JsonBase.GetTimeNumber(value);
            }
        }

        [DataMember]
        public long HeartBeatErrorTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime HeartBeatErrorTime_UTCDateTime
        {
            get
            {
                if (HeartBeatErrorTime == -1)
                    return UTCDateTime.InitialDateTime;

                return JsonBase.GetUTCDateTime(HeartBeatErrorTime);
            }
            set
            {
                if (value.DateTime == UTCDateTime.InitialDateTime.DateTime)
                {
                    HeartBeatErrorTime = -1;
                    return;
                }

                HeartBeatErrorTime = JsonBase.GetTimeNumber(value);
            }
        }

        [DataMember]
        public long HeartBeatErrorNextTime { get; set; }

        [IgnoreDataMember]
        public UTCDateTime HeartBeatErrorNextTime_UTCDateTime
        {
            get
            {
                // Unlike the other heartbeat times, -1 here stands for UTCDateTime.MaxDateTime, so
                // an unset next error time reads as far in the future.
                if (HeartBeatErrorNextTime == -1)
                    return UTCDateTime.MaxDateTime;

                return JsonBase.GetUTCDateTime(HeartBeatErrorNextTime);
            }
            set
            {
                if (value.DateTime == UTCDateTime.MaxDateTime.DateTime)
                {
                    HeartBeatErrorNextTime = -1;
                    return;
                }

                HeartBeatErrorNextTime = JsonBase.GetTimeNumber(value);
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// Fills Status, the heartbeat times, the instance counts and UnconfirmMessage from the
        /// monitor records. It reads NodeID and InstanceType, so call it after those are set, for
        /// example by the table constructor. A null monitor record is allowed; it yields Unknown
        /// status and clears the heartbeat times.
        /// </summary>
        public void SetStatusCount(TBLNode inTBLNode, TBLMonitorNode inTBLMonitorNode, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Maps the monitor node's status onto StatusCode: Good to Good, Attention to Warning,
            // Trouble to Error, and anything else to Unknown.
            if (inTBLMonitorNode == null)
                Status = StatusCode.Unknown;
            else if (inTBLMonitorNode.NodeStatusType == NodeStatusTypeCode.Good)
                Status = StatusCode.Good;
            else if (inTBLMonitorNode.NodeStatusType == NodeStatusTypeCode.Attention)
                Status = StatusCode.Warning;
            else if (inTBLMonitorNode.NodeStatusType == NodeStatusTypeCode.Trouble)
                Status = StatusCode.Error;
            else
                Status = StatusCode.Unknown;

            // Heartbeat times are copied only for nodes that use the agent and have a monitor
            // record. Otherwise all four are reset to -1, which the UTCDateTime properties read
            // back as their sentinel dates.
            if (inTBLNode.UseAgent && inTBLMonitorNode != null)
            {
                HeartBeat1stTime_UTCDateTime = inTBLMonitorNode.HeartBeat1stTime;
                HeartBeatTime_UTCDateTime = inTBLMonitorNode.HeartBeatTime;
                HeartBeatErrorTime_UTCDateTime = inTBLMonitorNode.HeartBeatErrorTime;
                // The monitor's HeartBeatTimeout fills the next error time, so a MaxDateTime
                // timeout is stored as -1.
                HeartBeatErrorNextTime_UTCDateTime = inTBLMonitorNode.HeartBeatTimeout;
            }
            else
            {
                HeartBeat1stTime = -1;
                HeartBeatTime = -1;
                HeartBeatErrorTime = -1;
                HeartBeatErrorNextTime = -1;
            }

            // Counters restart at 0 so that repeated calls do not add onto earlier results or onto
            // the -1 placeholders.
            GoodInstance = 0;
            WarningInstance = 0;
            ErrorInstance = 0;
            UnknownInstance = 0;

            // Single quotes in the node ID are doubled before the ID is placed inside the quoted
            // SQL literals below; a null NodeID becomes an empty string.
            string TSafeNodeID = (NodeID ?? string.Empty).Replace("'", "''");

            // A single-instance node counts itself once under its own Status, so InstanceCount
            // becomes 1. For example, a Trouble monitor status gives ErrorInstance 1 and 0 for the
            // others.
            if (InstanceType == InstanceTypeCode.Single)
            {
                if (Status == StatusCode.Good)
                    GoodInstance += 1;
                else if (Status == StatusCode.Warning)
                    WarningInstance += 1;
                else if (Status == StatusCode.Error)
                    ErrorInstance += 1;
                else
                    UnknownInstance += 1;
            }
            else
            {
                // A multi-instance node reads every B03T row whose B03001 equals the node ID and
                // tallies each row by its own status. For example, statuses Good, Good, Trouble
                // give GoodInstance 2, ErrorInstance 1 and InstanceCount 3. Status itself stays as
                // derived from the node's monitor record, not from these rows.
                TBLMonitorInstance[] TTBLMonitorInstances =
                    TBLMonitorInstance.GetTBLMonitorInstances(
                        string.Format(
                            @"Select * From B03T Where B03001 = '{0}'",
                            TSafeNodeID
                    ), inUCSDBConnectOwner);

                foreach (TBLMonitorInstance TTBLMonitorInstance in TTBLMonitorInstances)
                {
                    if (TTBLMonitorInstance.NodeStatusType == NodeStatusTypeCode.Good)
                        GoodInstance += 1;
                    else if (TTBLMonitorInstance.NodeStatusType == NodeStatusTypeCode.Attention)
                        WarningInstance += 1;
                    else if (TTBLMonitorInstance.NodeStatusType == NodeStatusTypeCode.Trouble)
                        ErrorInstance += 1;
                    else
                        UnknownInstance += 1;
                }
            }

            // Counts the C01T rows whose C01001 equals the node ID and whose C01002 is 1000, using
            // the JsonCommon helper on the same connection.
            UnconfirmMessage = JsonCommon.GetCount(inUCSDBConnectOwner,
                string.Format(
                    @"select count(*) from C01T where C01001 = '{0}' and C01002 = 1000",
                    TSafeNodeID
            ));
        }
        #endregion
    }
}
