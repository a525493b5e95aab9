/*
 * Defines the owner-level JSON types: JsonOwner holds an owner's settings and node status totals,
 * JsonAppOwner holds an owner's application entry, and JsonOwners holds a page of JsonOwner
 * objects with a hasNext flag. Each round-trips through DataContractJsonSerializer by parsing the
 * UTF-16 bytes of a string and by writing to a rewound memory stream. Start and end dates are kept
 * as SaveLocalDate strings, with an empty EndDate meaning open-ended, and are parsed lazily into
 * cached UTCDateTime values. JsonOwner.SetStatusCount queries the node and monitor tables through
 * the given connection to total the node states.
 */
namespace lorrevia.com.UCS.Json
{
    using Bridge.Common;
    using Bridge.Json;
    using BCL.DB;
    using System;
    using System.Data;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;
    using System.Text;
    using UCS.Central;
    using UCS.Common;

    [DataContract]
    public class JsonOwner : JsonBase
    {
        #region 公開メソッド
        /// <summary>
        /// The serializer does not run the constructors, so members missing from the JSON keep
        /// their type defaults and the cached date fields start as null.
        /// </summary>
        public static JsonOwner GetObject(string inJsonString)
        {
            // フォーマッタータイプ作成
            DataContractJsonSerializer
                TFormatter = new DataContractJsonSerializer(typeof(JsonOwner));

            // 文字列を配列に格納し
            MemoryStream TMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            return (JsonOwner)TFormatter.ReadObject(TMemoryStream);
        }

        /// <summary>
        /// The position reset matters here: WriteObject leaves the stream at its end, and reading
        /// from there would return an empty string.
        /// </summary>
        public static string GetJsonString(JsonOwner inJsonOwner)
        {
            // フォーマッタータイプ作成
            DataContractJsonSerializer
                TFormatter = new DataContractJsonSerializer(typeof(JsonOwner));

            // メモリストリーム作成
            MemoryStream TMemoryStream = new MemoryStream();

            // 文字列に変換する
            TFormatter.WriteObject(TMemoryStream, inJsonOwner);

            // ポジションを巻き戻す
            TMemoryStream.Position = 0;

            // 文字列を返却する
            return new StreamReader(TMemoryStream).ReadToEnd();
        }
        #endregion

        #region 唯一のコンストラクタ(コピー)
        public JsonOwner() { }

        /// <summary>
        /// Copies identity and flags from the owner record and stores the dates as SaveLocalDate
        /// strings. Status starts as Unknown, and the node counts and UnconfirmMessage start at -1
        /// until SetStatusCount runs, so NodeCount reads -4 before then.
        /// </summary>
        public JsonOwner(TBLOwner inTBLOwner)
        {
            OwnerID = inTBLOwner.OwnerID;
            OwnerCD = inTBLOwner.OwnerCD;
            OwnerName = inTBLOwner.OwnerName;

            StartDate = inTBLOwner.PutMessageStartTime.SaveLocalDate;
            // An end time equal to UTCDateTime.MaxDateTime becomes an empty EndDate, which
            // EndDate_UTCDateTime turns back into MaxDateTime.
            if (inTBLOwner.PutMessageEndTime.DateTime == UTCDateTime.MaxDateTime.DateTime)
                EndDate = string.Empty;
            else
                EndDate = inTBLOwner.PutMessageEndTime.SaveLocalDate;

            UseHeartBeatWatch = inTBLOwner.UseHeartBeatWatch;
            PutMessage = inTBLOwner.IsEnablePutMessages;
            UseMail = inTBLOwner.UseMail;
            UsePhone = inTBLOwner.UsePhone;
            UseKicker = inTBLOwner.UseKicker;
            SystemMessageVersion = inTBLOwner.SystemMessageVersion;

            Status = StatusCode.Unknown;
            GoodNode = -1;
            WarningNode = -1;
            ErrorNode = -1;
            UnknownNode = -1;
            UnconfirmMessage = -1;
        }
        #endregion

        #region JSONに変換
        public override string GetJsonString() => GetJsonString(this);
        #endregion

        #region プロパティ
        /// <summary>
        /// 保存用ID
        /// </summary>
        [DataMember]
        public string OwnerID { get; set; }

        /// <summary>
        /// オーナー番号[1〜]
        /// </summary>
        [DataMember]
        public string OwnerCD { get; set; }

        /// <summary>
        /// オーナー名
        /// </summary>
        [DataMember]
        public string OwnerName { get; set; }

        /// <summary>
        /// 送信開始日
        /// </summary>
        [DataMember]
        public string StartDate { get; set; }

        /// <summary>
        /// 送信開始日
        /// </summary>
        private UTCDateTime m_StartDate_UTCDateTime;

        /// <summary>
        /// 送信開始日
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime StartDate_UTCDateTime
        {
            get
            {
                // Parsed once from StartDate and cached, so later assignments to StartDate do not
                // change what this returns.
                if (m_StartDate_UTCDateTime == null)
                    m_StartDate_UTCDateTime = new UTCDateTime(StartDate, true);
                return m_StartDate_UTCDateTime;
            }
        }

        /// <summary>
        /// 送信終了日
        /// </summary>
        [DataMember]
        public string EndDate { get; set; }

        /// <summary>
        /// 送信終了日
        /// </summary>
        private UTCDateTime m_EndDate_UTCDateTime;

        /// <summary>
        /// 送信終了日
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime EndDate_UTCDateTime
        {
            get
            {
                // Caches like the start date, so the first read fixes the value; an empty or null
                // EndDate gives UTCDateTime.MaxDateTime.
                if (m_EndDate_UTCDateTime == null)
                {
                    if (string.IsNullOrEmpty(EndDate))
                        m_EndDate_UTCDateTime = UTCDateTime.MaxDateTime;
                    else
                        m_EndDate_UTCDateTime = new UTCDateTime(EndDate, true);
                }

                return m_EndDate_UTCDateTime;
            }
        }

        [IgnoreDataMember]
        public bool Removed
        {
            get
            {
                // True once the end date is at or before now; an owner with an empty EndDate is
                // not removed.
                if (EndDate_UTCDateTime.DateTime > UTCDateTime.NowDateTime.DateTime)
                    return false;

                return true;
            }
        }

        [DataMember]
        public bool UseHeartBeatWatch { get; set; }

        [DataMember]
        public bool PutMessage { get; set; }

        [DataMember]
        public bool UseMail { get; set; }

        [DataMember]
        public bool UsePhone { get; set; }

        [DataMember]
        public bool UseKicker { get; set; }

        [DataMember]
        public SystemMessageVersionCode SystemMessageVersion { get; set; }


        /// <summary>
        /// ステータス
        /// </summary> 
        [DataMember]
        public StatusCode Status { get; set; }

        [IgnoreDataMember]
        public int NodeCount => GoodNode + WarningNode + ErrorNode + UnknownNode;

        [DataMember]
        public int GoodNode { get; set; }

        [DataMember]
        public int WarningNode { get; set; }

        [DataMember]
        public int ErrorNode { get; set; }

        [DataMember]
        public int UnknownNode { get; set; }

        [DataMember]
        public int UnconfirmMessage { get; set; }
        #endregion

        #region メソッド
        /// <summary>
        /// Totals the nodes by monitor status and derives the owner's Status from those totals.
        /// Nodes without a monitor record are skipped and add to no counter, so NodeCount can be
        /// smaller than the number of nodes read.
        /// </summary>
        public void SetStatusCount(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            GoodNode = 0;
            WarningNode = 0;
            ErrorNode = 0;
            UnknownNode = 0;

            // Reads the node rows whose A01802 value is greater than the current time, formatted
            // with SaveDateTimeWithMillisec and compared as a quoted string.
            TBLNode[] TTBLNodes =
                TBLNode.GetTBLNodes(
                    string.Format(
                        @"Select * From A01T Where A01802 > '{0}'",
                        UTCDateTime.NowDateTime.SaveDateTimeWithMillisec
                ), inUCSDBConnectOwner);

            // With no such nodes, the counts stay 0, Status becomes Unknown, and the method
            // returns before UnconfirmMessage is counted. UnconfirmMessage therefore keeps its
            // earlier value, which is -1 after the table constructor.
            if (TTBLNodes.Length == 0)
            {
                Status = StatusCode.Unknown;
                return;
            }

            foreach (TBLNode TTBLNode in TTBLNodes)
            {
                TBLMonitorNode TTBLMonitorNode = TBLMonitorNode.GetTBLMonitorNode(inUCSDBConnectOwner, TTBLNode.NodeID);

                if (TTBLMonitorNode != null)
                {
                    if (TTBLMonitorNode.NodeStatusType == NodeStatusTypeCode.Good)
                        GoodNode += 1;
                    else if (TTBLMonitorNode.NodeStatusType == NodeStatusTypeCode.Attention)
                        WarningNode += 1;
                    else if (TTBLMonitorNode.NodeStatusType == NodeStatusTypeCode.Trouble)
                        ErrorNode += 1;
                    else
                        UnknownNode += 1;
                }
            }

            // The worst state wins: any Error gives Error, then any Warning gives Warning, then
            // any Unknown gives Unknown, and otherwise Good. For example, 3 Good and 1 Unknown
            // give Unknown. If every node lacked a monitor record, all counts stay 0 and Status is
            // Good.
            if (ErrorNode > 0)
                Status = StatusCode.Error;
            else if (WarningNode > 0)
                Status = StatusCode.Warning;
            else if (UnknownNode > 0)
                Status = StatusCode.Unknown;
            else
                Status = StatusCode.Good;

            // Unlike the per-node count in JsonNode, this counts every C01T row whose C01002 is
            // 1000, with no node filter.
            UnconfirmMessage = JsonCommon.GetCount(inUCSDBConnectOwner,
                @"select count(*) from C01T where C01002 = 1000");
        }
        #endregion
    }

    [DataContract]
    public class JsonAppOwner : JsonBase
    {
        #region 公開メソッド
        public static JsonAppOwner GetObject(string inJsonString)
        {
            // フォーマッタータイプ作成
            DataContractJsonSerializer
                TFormatter = new DataContractJsonSerializer(typeof(JsonAppOwner));

            // 文字列を配列に格納し
            MemoryStream TMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            return (JsonAppOwner)TFormatter.ReadObject(TMemoryStream);
        }

        public static string GetJsonString(JsonAppOwner inJsonAppOwner)
        {
            // フォーマッタータイプ作成
            DataContractJsonSerializer
                TFormatter = new DataContractJsonSerializer(typeof(JsonAppOwner));

            // メモリストリーム作成
            MemoryStream TMemoryStream = new MemoryStream();

            // 文字列に変換する
            TFormatter.WriteObject(TMemoryStream, inJsonAppOwner);

            // ポジションを巻き戻す
            TMemoryStream.Position = 0;

            // 文字列を返却する
            return new StreamReader(TMemoryStream).ReadToEnd();
        }

        /// <summary>
        /// Orders application owners by AppOwnerCD with the culture-sensitive string.Compare, in
        /// the Comparison&lt;JsonAppOwner&gt; shape used for sorting. Both arguments must be
        /// non-null.
        /// </summary>
        public static int Compare(JsonAppOwner inX, JsonAppOwner inY)
        {
            return string.Compare(inX.AppOwnerCD, inY.AppOwnerCD);
        }
        #endregion

        #region 唯一のコンストラクタ(コピー)
        public JsonAppOwner() { }

        /// <summary>
        /// Takes the ID from the application record but the code and name from the owner record.
        /// The dates come from AppStartTime and AppEndTime, and a MaxDateTime end is stored as an
        /// empty EndDate.
        /// </summary>
        public JsonAppOwner(TBLOwnerApp inTBLOwnerApp, TBLOwner inTBLOwner)
        {
            AppOwnerID = inTBLOwnerApp.AppOwnerID;
            AppOwnerCD = inTBLOwner.OwnerCD;
            AppOwnerName = inTBLOwner.OwnerName;

            StartDate = inTBLOwnerApp.AppStartTime.SaveLocalDate;
            if (inTBLOwnerApp.AppEndTime.DateTime == UTCDateTime.MaxDateTime.DateTime)
                EndDate = string.Empty;
            else
                EndDate = inTBLOwnerApp.AppEndTime.SaveLocalDate;

            WebGateRouteCD = inTBLOwner.WebGateRouteCD;
            OwnerAttributeCD = inTBLOwner.OwnerAttributeCD;
        }
        #endregion

        #region JSONに変換
        public override string GetJsonString() => GetJsonString(this);
        #endregion

        #region プロパティ
        [DataMember]
        public string AppOwnerID { get; set; }

        /// <summary>
        /// オーナー番号[1〜]
        /// </summary>
        [DataMember]
        public string AppOwnerCD { get; set; }

        [DataMember]
        public string AppOwnerName { get; set; }

        [DataMember]
        public string WebGateRouteCD { get; set; }

        [DataMember]
        public string OwnerAttributeCD { get; set; }

        /// <summary>
        /// 送信開始日
        /// </summary>
        [DataMember]
        public string StartDate { get; set; }

        /// <summary>
        /// 送信開始日
        /// </summary>
        private UTCDateTime m_StartDate_UTCDateTime;

        /// <summary>
        /// 送信開始日
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime StartDate_UTCDateTime
        {
            get
            {
                // Parsed once from StartDate and cached, as in JsonOwner.
                if (m_StartDate_UTCDateTime == null)
                    m_StartDate_UTCDateTime = new UTCDateTime(StartDate, true);
                return m_StartDate_UTCDateTime;
            }
        }

        /// <summary>
        /// 送信終了日
        /// </summary>
        [DataMember]
        public string EndDate { get; set; }

        /// <summary>
        /// 送信終了日
        /// </summary>
        private UTCDateTime m_EndDate_UTCDateTime;

        /// <summary>
        /// 送信終了日
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime EndDate_UTCDateTime
        {
            get
            {
                // As in JsonOwner, an empty or null EndDate means open-ended and gives the
                // maximum date.
                if (m_EndDate_UTCDateTime == null)
                {
                    if (string.IsNullOrEmpty(EndDate))
                        m_EndDate_UTCDateTime = UTCDateTime.MaxDateTime;
                    else
                        m_EndDate_UTCDateTime = new UTCDateTime(EndDate, true);
                }
                return m_EndDate_UTCDateTime;
            }
        }
        #endregion
    }

    [DataContract]
    public class JsonOwners : JsonBase
    {
        #region 公開メソッド
        public static JsonOwners GetObject(string inJsonString)
        {
            // フォーマッタータイプ作成
            DataContractJsonSerializer
                TFormatter = new DataContractJsonSerializer(typeof(JsonOwners));

            // 文字列を配列に格納し
            MemoryStream TMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));

            return (JsonOwners)TFormatter.ReadObject(TMemoryStream);
        }

        public static string GetJsonString(JsonOwners inJsonOwners)
        {
            // フォーマッタータイプ作成
            DataContractJsonSerializer
                TFormatter = new DataContractJsonSerializer(typeof(JsonOwners));

            // メモリストリーム作成
            MemoryStream TMemoryStream = new MemoryStream();

            // 文字列に変換する
            TFormatter.WriteObject(TMemoryStream, inJsonOwners);

            // ポジションを巻き戻す
            TMemoryStream.Position = 0;

            // 文字列を返却する
            return new StreamReader(TMemoryStream).ReadToEnd();
        }
        #endregion

        #region 唯一のコンストラクタ(コピー)
        /// <summary>
        /// Leaves Owners null and hasNext false until they are assigned.
        /// </summary>
        public JsonOwners() { }
        #endregion

        #region JSONに変換
        public override string GetJsonString() => GetJsonString(this);
        #endregion

        #region プロパティ
        [DataMember]
        public JsonOwner[] Owners { get; set; }

        [DataMember]
        public bool hasNext { get; set; }
        #endregion
    }
}
