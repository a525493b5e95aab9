/*
 * Holds the status of one monitored instance in the form sent as JSON, filled from a JsonNode,
 * from a TBLNode with its TBLMonitorNode, or from a TBLMonitorInstance. Each constructor maps the
 * source's status type onto StatusCode and leaves the cloud fields empty unless the source carries
 * them. Times travel as long numbers in which -1 means no time, and the _UTCDateTime properties
 * convert between that number and UTCDateTime, turning UTCDateTime.InitialDateTime into -1 and
 * back. SetStatusCount is a separate step, called after construction, that fills UnconfirmMessage
 * from a database count; until then it stays -1.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;

using rum = System.Runtime.Serialization;//Alias
using cte = lorrevia.com.UCS.Central;//Alias

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// インスタンスのステータス情報
    /// </summary>
    [rum.DataContract]
    public class JsonInstance : JsonBase
    {
        /// <summary>
        /// Jsonの文字列からJsonObjectを取得 
        /// </summary>
        public static JsonInstance GetObject(string inJsonString)
        {
            rum.Json.DataContractJsonSerializer aDataContractJsonSerializer = new rum.Json.DataContractJsonSerializer(typeof(JsonInstance));
            MemoryStream aMemoryStream = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            // The serializer does not run the default constructor, so a member missing from the
            // JSON stays null or 0 instead of taking the constructor's value. InstanceName is
            // patched to an empty string here, while an absent UnconfirmMessage comes back as 0,
            // not -1.
            JsonInstance aJsonInstance = (JsonInstance)aDataContractJsonSerializer.ReadObject(aMemoryStream);

            //1.0.21 #0006対応 追加
            if(aJsonInstance.InstanceName==null) aJsonInstance.InstanceName=string.Empty;

            return aJsonInstance;
        }

        /// <summary>
        /// JsonObjectからJsonの文字列取得 
        /// </summary>
        public static string GetJsonString(JsonInstance inJsonInstance)
        {
            rum.Json.DataContractJsonSerializer aDataContractJsonSerializer = new rum.Json.DataContractJsonSerializer(typeof(JsonInstance));
            MemoryStream aMemoryStream = new MemoryStream();
            aDataContractJsonSerializer.WriteObject(aMemoryStream, inJsonInstance);
            aMemoryStream.Position = 0;
            return new StreamReader(aMemoryStream).ReadToEnd();
        }

        /// <summary>
        /// デフォルトコンストラクター
        /// </summary>
        public JsonInstance()
        {
            // -1 marks that no count has been selected yet; SetStatusCount replaces it.
            UnconfirmMessage = -1;
        }

        /// <summary>
        /// JsonNodeからのインスタンス作成：UseAgent==falseのケースで使用
        /// </summary>
        /// <param name="inJsonNode"></param>
        public JsonInstance(JsonNode inJsonNode)
        {
            // Only the ID and status come from the node. Every text field is empty and both times
            // are -1, which the getters turn into UTCDateTime.InitialDateTime.
            InstanceID = inJsonNode.NodeID;
            InstanceName = string.Empty;
            Status = inJsonNode.Status;
            AmazonInstanceID = string.Empty;
            AzureRoleName = string.Empty;
            AzureDeploymentID = string.Empty;
            AzureInstanceName = string.Empty;
            Monitor1stTime = -1;
            MonitorLastTime = -1;
            UnconfirmMessage = -1;
        }

        /// <summary>
        /// TBLNodeとTBLMonitorNodeからのインスタンス作成
        /// </summary>
        /// <param name="inTBLNode"></param>
        /// <param name="inTBLMonitorNode"></param>
        public JsonInstance(cte.TBLNode inTBLNode, cte.TBLMonitorNode inTBLMonitorNode)
        {
            // The ID comes from the monitor row, and inTBLNode is read only for UseAgent further
            // down. Status then maps Good to Good, Attention to Warning, Trouble to Error, and any
            // other value to Unknown.
            InstanceID = inTBLMonitorNode.NodeID;
            InstanceName = string.Empty;

            //ステータスセット
            if (inTBLMonitorNode.NodeStatusType == cte.NodeStatusTypeCode.Good)       Status = StatusCode.Good;
            else if (inTBLMonitorNode.NodeStatusType == cte.NodeStatusTypeCode.Attention)    Status = StatusCode.Warning;
            else if (inTBLMonitorNode.NodeStatusType == cte.NodeStatusTypeCode.Trouble)    Status = StatusCode.Error;
            else                                Status = StatusCode.Unknown;

            AmazonInstanceID = string.Empty;
            AzureRoleName = string.Empty;
            AzureDeploymentID = string.Empty;
            AzureInstanceName = string.Empty;

            //1.0.21 #0006 修正 UseAgent==falseのケースが省かれていたのを追加
            //1.0.25 #0014 修正 monitor起動情報がTBLMonitorNodeの取得に基づくように変更
            if(inTBLMonitorNode.IsStartedWatching)
            {
                // Times are filled only when watching has started and the node uses an agent. For
                // example, IsStartedWatching true with UseAgent false gives Monitor1stTime =
                // MonitorLastTime = -1, and so does IsStartedWatching false.
                if(inTBLNode.UseAgent)
                {
                    // Going through the setters means a heartbeat time equal to
                    // UTCDateTime.InitialDateTime is stored as -1 rather than as a number.
                    Monitor1stTime_UTCDateTime = inTBLMonitorNode.HeartBeat1stTime;
                    MonitorLastTime_UTCDateTime = inTBLMonitorNode.HeartBeatTime;
                }
                else
                {
                    Monitor1stTime = -1;
                    MonitorLastTime = -1;
                }
            }
            else
            {
                Monitor1stTime = -1;
                MonitorLastTime = -1;
            }
            UnconfirmMessage = -1;
        }

        /// <summary>
        /// TBLMonitorInstanceからインスタンス作成：UseAgent==trueのケースで使用
        /// </summary>
        public JsonInstance(cte.TBLMonitorInstance inTBLMonitorInstance)
        {
            InstanceID = inTBLMonitorInstance.NodeInstanceID;
            InstanceName = inTBLMonitorInstance.NodeInstanceName;

            //ステータスセット
            if (inTBLMonitorInstance.NodeStatusType == cte.NodeStatusTypeCode.Good)       Status = StatusCode.Good;
            else if (inTBLMonitorInstance.NodeStatusType == cte.NodeStatusTypeCode.Attention)    Status = StatusCode.Warning;
            else if (inTBLMonitorInstance.NodeStatusType == cte.NodeStatusTypeCode.Trouble)    Status = StatusCode.Error;
            else                                Status = StatusCode.Unknown;

            // Only the fields of the source's cloud type are copied. The other cloud's fields, and
            // all four for any other type, are set to empty strings, so none is left null.
            if (inTBLMonitorInstance.NodeInstanceAdditionalType == cte.NodeInstanceAdditionalTypeCode.Amazon)
            {
                AmazonInstanceID = inTBLMonitorInstance.Amazon_InstanceID;
                AzureRoleName = string.Empty;
                AzureDeploymentID = string.Empty;
                AzureInstanceName = string.Empty;
            }
            else if (inTBLMonitorInstance.NodeInstanceAdditionalType == cte.NodeInstanceAdditionalTypeCode.Azure)
            {
                AmazonInstanceID = string.Empty;
                AzureRoleName = inTBLMonitorInstance.Azure_RoleName;
                AzureDeploymentID = inTBLMonitorInstance.Azure_DeploymentID;
                AzureInstanceName = inTBLMonitorInstance.Azure_InstanceName;
            }
            else
            {
                AmazonInstanceID = string.Empty;
                AzureRoleName = string.Empty;
                AzureDeploymentID = string.Empty;
                AzureInstanceName = string.Empty;
            }

            // Unlike the TBLMonitorNode constructor, the first time here is the row's CreateTime
            // rather than a heartbeat time, and both times are set whatever the watching state.
            Monitor1stTime_UTCDateTime = inTBLMonitorInstance.CreateTime;
            MonitorLastTime_UTCDateTime = inTBLMonitorInstance.HeartBeatTime;
            UnconfirmMessage = -1;
        }


        /// <summary>
        /// このクラスから、Jsonの文字列取得
        /// </summary>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// インスタンスNo:CPPは1に固定
        /// </summary>
        [rum.DataMember]
        public String InstanceID { get; set; }

        /// <summary>
        /// インスタンス名:CPV4以前は存在しない
        /// </summary>
        [rum.DataMember]
        public String InstanceName { get; set; }

        /// <summary>
        /// このインスタンスのステータス
        /// </summary>
        [rum.DataMember]
        public StatusCode Status { get; set; }

        /// <summary>
        /// Amazon Instance ID: Amazon以外はEmpty
        /// </summary>
        [rum.DataMember]
        public string AmazonInstanceID { get; set; }

        /// <summary>
        /// Azure Role Name:Azure以外はEmpty
        /// </summary>
        [rum.DataMember]
        public string AzureRoleName { get; set; }

        /// <summary>
        /// Azure Deployment ID:Azure以外はEmpty
        /// </summary>
        [rum.DataMember]
        public string AzureDeploymentID { get; set; }

        /// <summary>
        /// Azure Instance Name:Azure以外はEmpty
        /// </summary>
        [rum.DataMember]
        public string AzureInstanceName { get; set; }

        /// <summary>
        /// agent存在時の監視開始時刻UTC：Monitor起動不可としたものは-1
        /// </summary>
        [rum.DataMember]
        public long Monitor1stTime { get; set; }

        /// <summary>
        /// agent存在時の監視開始時刻UTC：Monitor起動不可としたものは初期化
        /// </summary>
        [rum.IgnoreDataMember]
        public UTCDateTime Monitor1stTime_UTCDateTime
        {
            // Maps the -1 sentinel back to UTCDateTime.InitialDateTime and passes any other number
            // to GetUTCDateTime.
            get
            {
                if (Monitor1stTime == -1) return UTCDateTime.InitialDateTime;
                return GetUTCDateTime(Monitor1stTime);
            }
            set
            {
                // The comparison uses the DateTime values, so any UTCDateTime holding the initial
                // date maps to -1. A round trip of InitialDateTime through the setter and getter
                // gives InitialDateTime back.
                if (value.DateTime == UTCDateTime.InitialDateTime.DateTime) Monitor1stTime = -1;
                else Monitor1stTime = GetTimeNumber(value);
            }
        }

        /// <summary>
        /// agent存在時の最終監視時刻UTC：Monitorが切れており最終時刻が不明なものは-1
        /// </summary>
        [rum.DataMember]
        public long MonitorLastTime { get; set; }

        /// <summary>
        /// agent存在時の最終監視時刻UTC：Monitorが切れており最終時刻が不明なものは初期化
        /// </summary>
        [rum.IgnoreDataMember]
        public UTCDateTime MonitorLastTime_UTCDateTime
        {
            get
            {
                // Uses the same -1 mapping as Monitor1stTime_UTCDateTime; here -1 means the last
                // monitoring time is unknown.
                if (MonitorLastTime == -1) return UTCDateTime.InitialDateTime;
                return GetUTCDateTime(MonitorLastTime);
            }
            set
            {
                if (value.DateTime == UTCDateTime.InitialDateTime.DateTime) MonitorLastTime = -1;
                else MonitorLastTime = GetTimeNumber(value);
            }
        }

        /// <summary>
        /// 未確認メッセージ数：セレクトを実施しないなら-1
        /// </summary>
        [rum.DataMember]
        public Int32 UnconfirmMessage { get; set; }

        /// <summary>
        /// 未確認メッセージ数を格納する
        /// </summary>
        public void SetStatusCount(cte.TBLNode inTBLNode, cte.UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // For a multi-instance node, the count is narrowed to this InstanceID as well as the
            // node ID; otherwise InstanceID is not used and only the node ID filters the rows.
            string aSelectCommand;
            // Both values pass through EscapeSqlLiteral before being placed between quotes, so a
            // value such as ab'c is written as 'ab''c' in the command text.
            if (inTBLNode.IsMultiInstanceNode)  aSelectCommand = string.Format("select count(*) from C01T where C01001 = '{0}' and C01801 = '{1}' and C01002 = 1000", EscapeSqlLiteral(inTBLNode.NodeID), EscapeSqlLiteral(this.InstanceID));//1.0.25 #0014対応 countの不具合を修正
            else aSelectCommand = string.Format("select count(*) from C01T where C01001 = '{0}' and C01002 = 1000", EscapeSqlLiteral(inTBLNode.NodeID));//1.0.25 #0014対応 countの不具合を修正

            // The count returned by JsonCommon.GetCount overwrites the -1 set by the constructors.
            UnconfirmMessage = JsonCommon.GetCount(inUCSDBConnectOwner,aSelectCommand);
        }

        /// <summary>
        /// SQLの文字列リテラル用にシングルクォートをエスケープする
        /// </summary>
        private static string EscapeSqlLiteral(object inValue)
        {
            // Convert.ToString turns a null object into an empty string before the quotes are
            // doubled; for example, x'y becomes x''y.
            return Convert.ToString(inValue).Replace("'", "''");
        }
    }
}
