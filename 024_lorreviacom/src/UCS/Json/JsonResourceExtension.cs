/*
 * Turns aggregated statistics rows into flat resource records and converts those records to and
 * from JSON text. AddJsonResourceExtension creates one record from a TBLStatisticsSum and stamps
 * it with the row's date, hour and minute. It then gives every key, count and value slot a
 * placeholder, fills only the slots that the row's concrete subtype supplies, and appends the
 * record to the caller's list. The generic slots mean different things for each MonitorType, so a
 * reader must interpret them through MonitorType and MonitorUnit. GetObject and GetJsonString do
 * the JSON conversion with DataContractJsonSerializer over an in-memory stream.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// リソース
    /// </summary>
    [DataContract]
    public class JsonResourceExtension : JsonBase
    {
        /// <summary>
        /// 文字列からオブジェクトを生成
        /// </summary>
        /// <param name="inJsonString">文字列</param>
        /// <returns>オブジェクト</returns>
        public static JsonResourceExtension GetObject(string inJsonString)
        {
            // The serializer is built for this exact contract type, so only the [DataMember]
            // properties below are read. A null inJsonString makes GetBytes throw before parsing
            // starts, and malformed JSON makes ReadObject throw rather than return null.
            DataContractJsonSerializer wDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonResourceExtension));
            // The text is encoded as UTF-16 little-endian bytes, which DataContractJsonSerializer
            // detects without extra settings. Members absent from the JSON keep their default
            // values: null for strings and zero for numbers and enums.
            MemoryStream wMemoryStreamb = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            return (JsonResourceExtension)(wDataContractJsonSerializer.ReadObject(wMemoryStreamb));
        }
        /// <summary>
        /// オブジェクトから文字列を取得
        /// </summary>
        /// <param name="inJsonResourceExtension">JsonResource</param>
        /// <returns>JsonString</returns>
        public static string GetJsonString(JsonResourceExtension inJsonResourceExtension)
        {
            DataContractJsonSerializer wDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonResourceExtension));
            MemoryStream wMemoryStreamb = new MemoryStream();
            wDataContractJsonSerializer.WriteObject(wMemoryStreamb, inJsonResourceExtension);
            // WriteObject leaves the stream positioned at its end. Rewinding to 0 is what lets
            // ReadToEnd see the written JSON; without it the result would be an empty string.
            wMemoryStreamb.Position = 0;
            // The serializer writes UTF-8 by default and StreamReader reads UTF-8 by default, so
            // the bytes come back as the same text.
            return new StreamReader(wMemoryStreamb).ReadToEnd(); 
        }

        /// <summary>
        /// JsonResourceExtensionのListに追加できる形のオブジェクトを追加する。
        /// </summary>
        /// <param name="inJsonResourceExtensionList">追加先</param>
        /// <param name="inTBLStatisticsSum">追加分</param>
        public static void AddJsonResourceExtension(List<JsonResourceExtension> inJsonResourceExtensionList, TBLStatisticsSum inTBLStatisticsSum)
        {
            // A fresh record is built on each call, and the caller's list is only touched after
            // the type switch succeeds. An unsupported statistics subtype therefore throws
            // UserException with the row's StatisticsMonitorType and leaves the list unchanged.
            JsonResourceExtension wJsonResourceExtension = new JsonResourceExtension();

            // The date and the time of day both come from OccurredTime. SaveDate supplies the date
            // string, and the DateTime part supplies hour and minute, so 14:05 gives ResourceHour
            // 14 and ResourceMinute 5; seconds are dropped.
            wJsonResourceExtension.ResourceDate = inTBLStatisticsSum.OccurredTime.SaveDate;
            wJsonResourceExtension.ResourceHour = inTBLStatisticsSum.OccurredTime.DateTime.Hour;
            wJsonResourceExtension.ResourceMinute = inTBLStatisticsSum.OccurredTime.DateTime.Minute;

            // パラメタの初期化
            wJsonResourceExtension.MonitorKey1 = string.Empty;
            // Every slot gets a placeholder before the type switch because each branch fills only
            // a subset. No branch writes MonitorKey3 or MonitorKey4, and the two memory branches
            // also leave MonitorKey1 empty.
            wJsonResourceExtension.MonitorKey2 = string.Empty;
            wJsonResourceExtension.MonitorKey3 = string.Empty;
            wJsonResourceExtension.MonitorKey4 = string.Empty;
            // Counts start at -1 rather than 0, so an unset count differs from a real zero. Only
            // the Ping, HTTP, TCP port and DB query branches overwrite MonitorCount1 and
            // MonitorCount2.
            wJsonResourceExtension.MonitorCount1 = -1;
            wJsonResourceExtension.MonitorCount2 = -1;
            wJsonResourceExtension.MonitorCount3 = -1;
            wJsonResourceExtension.MonitorCount4 = -1;
            // Value slots default to empty strings. Most branches fill only MonitorValue1-3 as
            // minimum, maximum and average, Network and DB space use more slots, and MonitorValue8
            // through MonitorValueC are never set here.
            wJsonResourceExtension.MonitorValue1 = string.Empty;
            wJsonResourceExtension.MonitorValue2 = string.Empty;
            wJsonResourceExtension.MonitorValue3 = string.Empty;
            wJsonResourceExtension.MonitorValue4 = string.Empty;
            wJsonResourceExtension.MonitorValue5 = string.Empty;
            wJsonResourceExtension.MonitorValue6 = string.Empty;
            wJsonResourceExtension.MonitorValue7 = string.Empty;
            wJsonResourceExtension.MonitorValue8 = string.Empty;
            wJsonResourceExtension.MonitorValue9 = string.Empty;
            wJsonResourceExtension.MonitorValueA = string.Empty;
            wJsonResourceExtension.MonitorValueB = string.Empty;
            wJsonResourceExtension.MonitorValueC = string.Empty;

            // 集計値
            if (inTBLStatisticsSum is TBLStatisticsSum_CPUBusy)
            {
                // The is-tests run in order and the first match wins, so if one listed class
                // derived from another, the earlier test would capture it. CPU rows are keyed by
                // CPU name and store busy percentages in Value1-3.
                TBLStatisticsSum_CPUBusy wTBLStatisticsSum = (TBLStatisticsSum_CPUBusy)inTBLStatisticsSum;
                wJsonResourceExtension.MonitorType = MonitorTypeCode.CPUBusy;
                wJsonResourceExtension.MonitorKey1 = wTBLStatisticsSum.CPUName;
                wJsonResourceExtension.MonitorUnit = MonitorUnitCode.Percent;
                wJsonResourceExtension.MonitorValue1 = wTBLStatisticsSum.MinimumBusyPercent.ToString();
                wJsonResourceExtension.MonitorValue2 = wTBLStatisticsSum.MaximumBusyPercent.ToString();
                wJsonResourceExtension.MonitorValue3 = wTBLStatisticsSum.AverageBusyPercent.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_DiskBusy)
            {
                // Same layout as CPU busy, but keyed by drive name.
                TBLStatisticsSum_DiskBusy wTBLStatisticsSum = (TBLStatisticsSum_DiskBusy)inTBLStatisticsSum;
                wJsonResourceExtension.MonitorType = MonitorTypeCode.DiskBusy;
                wJsonResourceExtension.MonitorKey1 = wTBLStatisticsSum.DriveName;
                wJsonResourceExtension.MonitorUnit = MonitorUnitCode.Percent;
                wJsonResourceExtension.MonitorValue1 = wTBLStatisticsSum.MinimumBusyPercent.ToString();
                wJsonResourceExtension.MonitorValue2 = wTBLStatisticsSum.MaximumBusyPercent.ToString();
                wJsonResourceExtension.MonitorValue3 = wTBLStatisticsSum.AverageBusyPercent.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_DiskSpace)
            {
                // Disk space stores used percentages, rather than busy time, in the same
                // minimum/maximum/average order.
                TBLStatisticsSum_DiskSpace wTBLStatisticsSum = (TBLStatisticsSum_DiskSpace)inTBLStatisticsSum;
                wJsonResourceExtension.MonitorType = MonitorTypeCode.DiskSpace;
                wJsonResourceExtension.MonitorKey1 = wTBLStatisticsSum.DriveName;
                wJsonResourceExtension.MonitorUnit = MonitorUnitCode.Percent;
                wJsonResourceExtension.MonitorValue1 = wTBLStatisticsSum.MinimumUsedPercent.ToString();
                wJsonResourceExtension.MonitorValue2 = wTBLStatisticsSum.MaximumUsedPercent.ToString();
                wJsonResourceExtension.MonitorValue3 = wTBLStatisticsSum.AverageUsedPercent.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_PhysicalMemory)
            {
                // Memory rows have no per-instance key, so MonitorKey1 stays the empty string set
                // above.
                TBLStatisticsSum_PhysicalMemory wTBLStatisticsSum = (TBLStatisticsSum_PhysicalMemory)inTBLStatisticsSum;
                wJsonResourceExtension.MonitorType = MonitorTypeCode.PhysicalMemory;
                wJsonResourceExtension.MonitorUnit = MonitorUnitCode.Percent;
                wJsonResourceExtension.MonitorValue1 = wTBLStatisticsSum.MinimumUsedPercent.ToString();
                wJsonResourceExtension.MonitorValue2 = wTBLStatisticsSum.MaximumUsedPercent.ToString();
                wJsonResourceExtension.MonitorValue3 = wTBLStatisticsSum.AverageUsedPercent.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_VirtualMemory)
            {
                TBLStatisticsSum_VirtualMemory wTBLStatisticsSum = (TBLStatisticsSum_VirtualMemory)inTBLStatisticsSum;
                wJsonResourceExtension.MonitorType = MonitorTypeCode.VirtualMemory;
                wJsonResourceExtension.MonitorUnit = MonitorUnitCode.Percent;
                wJsonResourceExtension.MonitorValue1 = wTBLStatisticsSum.MinimumUsedPercent.ToString();
                wJsonResourceExtension.MonitorValue2 = wTBLStatisticsSum.MaximumUsedPercent.ToString();
                wJsonResourceExtension.MonitorValue3 = wTBLStatisticsSum.AverageUsedPercent.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_Network)
            {
                // Network is the only branch that fills six values. Received bytes per second go
                // to Value1-3 and sent bytes per second to Value4-6, each as minimum, maximum and
                // average, and the unit is Float rather than Percent.
                TBLStatisticsSum_Network wTBLStatisticsSum = (TBLStatisticsSum_Network)inTBLStatisticsSum;
                wJsonResourceExtension.ResourceDate = wJsonResourceExtension.ResourceDate;
                wJsonResourceExtension.ResourceHour = wJsonResourceExtension.ResourceHour;
                wJsonResourceExtension.ResourceMinute = wJsonResourceExtension.ResourceMinute;
                wJsonResourceExtension.MonitorType = MonitorTypeCode.Network;
                wJsonResourceExtension.MonitorKey1 = wTBLStatisticsSum.NICName;
                wJsonResourceExtension.MonitorUnit = MonitorUnitCode.Float;
                wJsonResourceExtension.MonitorValue1 = wTBLStatisticsSum.MinimumReceiveBytesPerSec.ToString();
                wJsonResourceExtension.MonitorValue2 = wTBLStatisticsSum.MaximumReceiveBytesPerSec.ToString();
                wJsonResourceExtension.MonitorValue3 = wTBLStatisticsSum.AverageReceiveBytesPerSec.ToString();
                wJsonResourceExtension.MonitorValue4 = wTBLStatisticsSum.MinimumSentBytesPerSec.ToString();
                wJsonResourceExtension.MonitorValue5 = wTBLStatisticsSum.MaximumSentBytesPerSec.ToString();
                wJsonResourceExtension.MonitorValue6 = wTBLStatisticsSum.AverageSentBytesPerSec.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_Ping)
            {
                // Ping, HTTP and TCP port checks share one layout. MonitorKey1 holds the display
                // endpoint, MonitorCount1 the successes and MonitorCount2 the failures. Value1-3
                // hold the minimum, maximum and average response time in milliseconds, with unit
                // Long.
                TBLStatisticsSum_Ping wTBLStatisticsSum = (TBLStatisticsSum_Ping)inTBLStatisticsSum;
                wJsonResourceExtension.MonitorType = MonitorTypeCode.EndPoint_Ping;
                wJsonResourceExtension.MonitorKey1 = wTBLStatisticsSum.ForDisplayEndpoint;
                wJsonResourceExtension.MonitorCount1 = wTBLStatisticsSum.SuccessCount;
                wJsonResourceExtension.MonitorCount2 = wTBLStatisticsSum.FailCount;
                wJsonResourceExtension.MonitorUnit = MonitorUnitCode.Long;
                wJsonResourceExtension.MonitorValue1 = wTBLStatisticsSum.MinimumResponseTimeMilliSeconds.ToString();
                wJsonResourceExtension.MonitorValue2 = wTBLStatisticsSum.MaximumResponseTimeMilliSeconds.ToString();
                wJsonResourceExtension.MonitorValue3 = wTBLStatisticsSum.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_Http)
            {
                // The mapping is identical to Ping, and only MonitorType differs, so consumers
                // must check MonitorType to tell the endpoint kinds apart.
                TBLStatisticsSum_Http wTBLStatisticsSum = (TBLStatisticsSum_Http)inTBLStatisticsSum;
                wJsonResourceExtension.MonitorType = MonitorTypeCode.EndPoint_HTTP;
                wJsonResourceExtension.MonitorKey1 = wTBLStatisticsSum.ForDisplayEndpoint;
                wJsonResourceExtension.MonitorUnit = MonitorUnitCode.Long;
                wJsonResourceExtension.MonitorCount1 = wTBLStatisticsSum.SuccessCount;
                wJsonResourceExtension.MonitorCount2 = wTBLStatisticsSum.FailCount;
                wJsonResourceExtension.MonitorValue1 = wTBLStatisticsSum.MinimumResponseTimeMilliSeconds.ToString();
                wJsonResourceExtension.MonitorValue2 = wTBLStatisticsSum.MaximumResponseTimeMilliSeconds.ToString();
                wJsonResourceExtension.MonitorValue3 = wTBLStatisticsSum.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_TCPPort)
            {
                TBLStatisticsSum_TCPPort wTBLStatisticsSum = (TBLStatisticsSum_TCPPort)inTBLStatisticsSum;
                wJsonResourceExtension.MonitorType = MonitorTypeCode.EndPoint_TCPPort;
                wJsonResourceExtension.MonitorKey1 = wTBLStatisticsSum.ForDisplayEndpoint;
                wJsonResourceExtension.MonitorUnit = MonitorUnitCode.Long;
                wJsonResourceExtension.MonitorCount1 = wTBLStatisticsSum.SuccessCount;
                wJsonResourceExtension.MonitorCount2 = wTBLStatisticsSum.FailCount;
                wJsonResourceExtension.MonitorValue1 = wTBLStatisticsSum.MinimumResponseTimeMilliSeconds.ToString();
                wJsonResourceExtension.MonitorValue2 = wTBLStatisticsSum.MaximumResponseTimeMilliSeconds.ToString();
                wJsonResourceExtension.MonitorValue3 = wTBLStatisticsSum.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_DBSpace)
            {
                // DB space does not follow the minimum/maximum/average pattern in Value1-3. Value1
                // holds MaximumKB, Value2/Value3 the minimum used and allocated KB, Value4/Value5
                // the maximum used and allocated, and Value6/Value7 the average used and
                // allocated, all under unit Long. The property summaries for Value1-3 do not
                // describe this layout.
                TBLStatisticsSum_DBSpace wTBLStatisticsSum = (TBLStatisticsSum_DBSpace)inTBLStatisticsSum;
                wJsonResourceExtension.MonitorType = MonitorTypeCode.DBSpace;
                wJsonResourceExtension.MonitorKey1 = wTBLStatisticsSum.DBNameForDisplay;
                wJsonResourceExtension.MonitorUnit = MonitorUnitCode.Long;
                wJsonResourceExtension.MonitorValue1 = wTBLStatisticsSum.MaximumKB.ToString();
                wJsonResourceExtension.MonitorValue2 = wTBLStatisticsSum.MinimumUsedKB.ToString();
                wJsonResourceExtension.MonitorValue3 = wTBLStatisticsSum.MinimumAllocateKB.ToString();
                wJsonResourceExtension.MonitorValue4 = wTBLStatisticsSum.MaximumUsedKB.ToString();
                wJsonResourceExtension.MonitorValue5 = wTBLStatisticsSum.MaximumAllocateKB.ToString();
                wJsonResourceExtension.MonitorValue6 = wTBLStatisticsSum.AverageUsedKB.ToString();
                wJsonResourceExtension.MonitorValue7 = wTBLStatisticsSum.AverageAllocateKB.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_DBQuery)
            {
                // DB query uses two keys, the database display name in MonitorKey1 and the query
                // code in MonitorKey2. It also uses the same success/failure counts and
                // response-time values as the endpoint checks.
                TBLStatisticsSum_DBQuery wTBLStatisticsSum = (TBLStatisticsSum_DBQuery)inTBLStatisticsSum;
                wJsonResourceExtension.MonitorType = MonitorTypeCode.DBQuery;
                wJsonResourceExtension.MonitorKey1 = wTBLStatisticsSum.DBNameForDisplay;
                wJsonResourceExtension.MonitorKey2 = wTBLStatisticsSum.QueryCDForDisplay;
                wJsonResourceExtension.MonitorCount1 = wTBLStatisticsSum.SuccessCount;
                wJsonResourceExtension.MonitorCount2 = wTBLStatisticsSum.FailCount;
                wJsonResourceExtension.MonitorUnit = MonitorUnitCode.Long;
                wJsonResourceExtension.MonitorValue1 = wTBLStatisticsSum.MinimumResponseTimeMilliSeconds.ToString();
                wJsonResourceExtension.MonitorValue2 = wTBLStatisticsSum.MaximumResponseTimeMilliSeconds.ToString();
                wJsonResourceExtension.MonitorValue3 = wTBLStatisticsSum.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_Custom1)
            {
                // Custom rows are keyed by the custom order name and the key string. The unit is
                // Percent only when GraphType is Rate, and Float for every other graph type.
                TBLStatisticsSum_Custom1 wTBLStatisticsSum = (TBLStatisticsSum_Custom1)inTBLStatisticsSum;
                wJsonResourceExtension.MonitorType = MonitorTypeCode.Custom;
                wJsonResourceExtension.MonitorKey1 = wTBLStatisticsSum.CustomOrderName;
                wJsonResourceExtension.MonitorKey2 = wTBLStatisticsSum.CustomKeyString;
                if (wTBLStatisticsSum.GraphType == GraphTypeCode.Rate) wJsonResourceExtension.MonitorUnit = MonitorUnitCode.Percent;
                else wJsonResourceExtension.MonitorUnit = MonitorUnitCode.Float;
                wJsonResourceExtension.MonitorValue1 = wTBLStatisticsSum.MinimumCustomValue.ToString();
                wJsonResourceExtension.MonitorValue2 = wTBLStatisticsSum.MaximumCustomValue.ToString();
                wJsonResourceExtension.MonitorValue3 = wTBLStatisticsSum.AverageCustomValue.ToString();
            }
            else throw new UserException("Unknown ResourceType : " + inTBLStatisticsSum.StatisticsMonitorType.ToString());

            // Listに追加する
            inJsonResourceExtensionList.Add(wJsonResourceExtension);
        }

        #region インスタンス
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JsonResourceExtension()
        {
        }
        /// <summary>
        /// It passes this to the static serializer, so callers that hold the object as JsonBase
        /// still get JSON written with this class's contract.
        /// </summary>
        public override string GetJsonString()
        {
            return GetJsonString(this);
        }

        /// <summary>
        /// リソース取得日
        /// </summary>
        [DataMember]
        public string ResourceDate { get; set; }
        /// <summary>
        /// リソース取得時間(時) 
        /// </summary>
        [DataMember]
        public int ResourceHour { get; set; }
        /// <summary>
        /// リソース取得時間(分) 
        /// </summary>
        [DataMember]
        public int ResourceMinute { get; set; }
        /// <summary>
        /// リソースの種類
        /// </summary>
        [DataMember]
        public MonitorTypeCode MonitorType { get; set; }
        /// <summary>
        /// 回線名等
        /// </summary>
        [DataMember]
        public string MonitorKey1 { get; set; }
        /// <summary>
        /// MonitorKey2 holds the query code for DB query rows and the key string for Custom rows;
        /// it is empty for every other type.
        /// </summary>
        [DataMember]
        public string MonitorKey2 { get; set; }
        /// <summary>
        /// MonitorKey3 and MonitorKey4 are never assigned by AddJsonResourceExtension, so the
        /// records it builds carry empty strings here.
        /// </summary>
        [DataMember]
        public string MonitorKey3 { get; set; }
        [DataMember]
        public string MonitorKey4 { get; set; }
        /// <summary>
        /// ヘルスチェックの成功回数の集計値
        /// </summary>
        [DataMember]
        public int MonitorCount1 { get; set; }
        /// <summary>
        /// ヘルスチェックの失敗回数の集計値        
        /// </summary>
        [DataMember]
        public int MonitorCount2 { get; set; }
        /// <summary>
        /// AddJsonResourceExtension leaves MonitorCount3 and MonitorCount4 at -1 for every type.
        /// </summary>
        [DataMember]
        public int MonitorCount3 { get; set; }
        [DataMember]
        public int MonitorCount4 { get; set; }
        /// <summary>
        /// 単位
        /// </summary>
        [DataMember]
        public MonitorUnitCode MonitorUnit { get; set; }
        /// <summary>
        /// リソースの集計値最小
        /// </summary>
        [DataMember]
        public string MonitorValue1 { get; set; }
        /// <summary>
        /// リソースの集計値最大
        /// </summary>
        [DataMember]
        public string MonitorValue2 { get; set; }
        /// <summary>
        /// リソースの集計値平均
        /// </summary>
        [DataMember]
        public string MonitorValue3 { get; set; }
        /// <summary>
        /// Value4 to Value7 are used only by Network (sent-bytes figures in 4-6) and DB space (KB
        /// figures in 4-7).
        /// </summary>
        [DataMember]
        public string MonitorValue4 { get; set; }
        [DataMember]
        public string MonitorValue5 { get; set; }
        [DataMember]
        public string MonitorValue6 { get; set; }
        [DataMember]
        public string MonitorValue7 { get; set; }
        /// <summary>
        /// MonitorValue8 through MonitorValueC are not filled by any branch of
        /// AddJsonResourceExtension and stay empty strings.
        /// </summary>
        [DataMember]
        public string MonitorValue8 { get; set; }
        [DataMember]
        public string MonitorValue9 { get; set; }
        [DataMember]
        public string MonitorValueA { get; set; }
        [DataMember]
        public string MonitorValueB { get; set; }
        [DataMember]
        public string MonitorValueC { get; set; }
        #endregion
    }
}
