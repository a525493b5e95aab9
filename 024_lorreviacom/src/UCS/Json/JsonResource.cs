/*
 * Turns one aggregated statistics record into one or two JsonResource entries and serializes such
 * entries to and from JSON. Each entry holds a date, hour and minute, a monitor type, a key such
 * as a NIC, drive or endpoint name, a unit code, and minimum, maximum and average values as
 * strings. AddJsonResource picks a branch by the record's runtime type and fills a shared working
 * entry that starts with the common time fields. It appends that entry to the caller's list at the
 * end, and the network branch also appends a separate receive entry first. Database space figures
 * go through doGetUsePercent to become used-percent values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.IO;

using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Json
{

    // J-03; リソースメッセージ

    [DataContract]
    public class JsonResource : lorrevia.com.Bridge.Json.JsonBase
    {

        #region " DataMember " // ******************************************

        /// <summary>
        /// Copied from OccurredTime.SaveDate in AddJsonResource, so its text format is whatever
        /// SaveDate produces.
        /// </summary>
        [DataMember]
        public string ResourceDate { get; set; }


        /// <summary>
        /// Hour and minute come from OccurredTime.DateTime, so a record at 14:05 yields 14 and 5;
        /// seconds are not kept.
        /// </summary>
        [DataMember]
        public int ResourceHour { get; set; }


        [DataMember]
        public int ResourceMinute { get; set; }


        [DataMember]
        public MonitorTypeCode MonitorType { get; set; }


				/// <summary>
				/// Set to empty on the working entry and filled from CustomOrderName only in the
				/// Custom branch.
				/// </summary>
				[DataMember]
				public string MonitorOrderName { get; set; }


				[DataMember]
				public string MonitorKey { get; set; }


				[DataMember]
				public MonitorUnitCode MonitorUnit { get; set; }


				/// <summary>
				/// Minimum, maximum and average are stored as text so that one shape fits percent,
				/// float and long figures. MonitorUnit records which kind of number they hold.
				/// </summary>
				[DataMember]
				public string MonitorValueMinimum { get; set; }


				[DataMember]
				public string MonitorValueMaximum { get; set; }


				[DataMember]
				public string MonitorValueAverage { get; set; }


        #endregion


        #region " 共有Method " // *************************************

        /// <summary>
        /// Reads UTF-16 bytes of the given text. Invalid JSON throws from ReadObject instead of
        /// returning null.
        /// </summary>
        public static JsonResource GetObject(string inJsonString)
        {
            var jsonser = new DataContractJsonSerializer(typeof(JsonResource));
            var ms = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            return (JsonResource)jsonser.ReadObject(ms);
        }

        /// <summary>
        /// Rewinds the stream after writing so the UTF-8 output is read back from its start.
        /// </summary>
        public static string GetJsonString(JsonResource inJsonResource)
        {
            var jsonser = new DataContractJsonSerializer(typeof(JsonResource));
            var ms = new MemoryStream();
            jsonser.WriteObject(ms, inJsonResource);
            ms.Position = 0;
            return new StreamReader(ms).ReadToEnd();
        }

        /// <summary>
        /// Appends to the caller's list instead of returning a value, so repeated calls accumulate
        /// entries in one list. Any record type not matched below throws UserException naming its
        /// StatisticsMonitorType, and in that case nothing is added. A null record throws at the
        /// first field read.
        /// </summary>
        public static void AddJsonResource(List<JsonResource> inJsonResourceList, TBLStatisticsSum inTBLStatisticsSum)
        {
            var tmpJsonResource = new JsonResource();

            // The time fields are read once onto the working entry, so the network branch can copy
            // them into its extra entry.
            tmpJsonResource.ResourceDate = inTBLStatisticsSum.OccurredTime.SaveDate;
            tmpJsonResource.ResourceHour = inTBLStatisticsSum.OccurredTime.DateTime.Hour;
            tmpJsonResource.ResourceMinute = inTBLStatisticsSum.OccurredTime.DateTime.Minute;
            tmpJsonResource.MonitorOrderName = string.Empty;

            // The is checks run in order and the first match decides, so each record fills the
            // fields of exactly one branch.
            if (inTBLStatisticsSum is TBLStatisticsSum_Network)
            {
                var StatisticsSum_Network = (TBLStatisticsSum_Network)inTBLStatisticsSum;

                //ネットワーク受信のサマリーを作る
                var val = new JsonResource();
                // Receive figures go into a fresh entry that is added at once. Send figures reuse
                // tmpJsonResource, which is added after the chain. A network record therefore
                // yields two entries with the same key and time, receive first and sent second.
                val.ResourceDate = tmpJsonResource.ResourceDate;
                val.ResourceHour = tmpJsonResource.ResourceHour;
                val.ResourceMinute = tmpJsonResource.ResourceMinute;
                val.MonitorType = MonitorTypeCode.Network_Receved;
                val.MonitorKey = StatisticsSum_Network.NICName;
                // Network rates use Float, while the busy and used-percent monitors use Percent
                // and response times use Long.
                val.MonitorUnit = MonitorUnitCode.Float;
                val.MonitorValueMinimum = StatisticsSum_Network.MinimumReceiveBytesPerSec.ToString();
                val.MonitorValueMaximum = StatisticsSum_Network.MaximumReceiveBytesPerSec.ToString();
                val.MonitorValueAverage = StatisticsSum_Network.AverageReceiveBytesPerSec.ToString();
                inJsonResourceList.Add(val);

                //ネットワーク送信のサマリーを作る
                tmpJsonResource.MonitorType = MonitorTypeCode.Network_Sent;
                tmpJsonResource.MonitorKey = StatisticsSum_Network.NICName;
                tmpJsonResource.MonitorUnit = MonitorUnitCode.Float;
                tmpJsonResource.MonitorValueMinimum = StatisticsSum_Network.MinimumSentBytesPerSec.ToString();
                tmpJsonResource.MonitorValueMaximum = StatisticsSum_Network.MaximumSentBytesPerSec.ToString();
                tmpJsonResource.MonitorValueAverage = StatisticsSum_Network.AverageSentBytesPerSec.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_CPUBusy)
            {
                var StatisticsSum_CPUBusy = (TBLStatisticsSum_CPUBusy)inTBLStatisticsSum;

                //CPU使用率のサマリーをつくる
                tmpJsonResource.MonitorType = MonitorTypeCode.CPUBusy;
                tmpJsonResource.MonitorKey = StatisticsSum_CPUBusy.CPUName;
                tmpJsonResource.MonitorUnit = MonitorUnitCode.Percent;
                tmpJsonResource.MonitorValueMinimum = StatisticsSum_CPUBusy.MinimumBusyPercent.ToString();
                tmpJsonResource.MonitorValueMaximum = StatisticsSum_CPUBusy.MaximumBusyPercent.ToString();
                tmpJsonResource.MonitorValueAverage = StatisticsSum_CPUBusy.AverageBusyPercent.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_DiskBusy)
            {
                var StatisticsSum_DiskBusy = (TBLStatisticsSum_DiskBusy)inTBLStatisticsSum;

                //ディスク使用率のサマリーをつくる
                tmpJsonResource.MonitorType = MonitorTypeCode.DiskBusy;
                tmpJsonResource.MonitorKey = StatisticsSum_DiskBusy.DriveName;
                tmpJsonResource.MonitorUnit = MonitorUnitCode.Percent;
                tmpJsonResource.MonitorValueMinimum = StatisticsSum_DiskBusy.MinimumBusyPercent.ToString();
                tmpJsonResource.MonitorValueMaximum = StatisticsSum_DiskBusy.MaximumBusyPercent.ToString();
                tmpJsonResource.MonitorValueAverage = StatisticsSum_DiskBusy.AverageBusyPercent.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_DiskSpace)
            {
                var StatisticsSum_DiskSpace = (TBLStatisticsSum_DiskSpace)inTBLStatisticsSum;

                //ディスク残量のサマリーをつくる
                tmpJsonResource.MonitorType = MonitorTypeCode.DiskSpace;
                tmpJsonResource.MonitorKey = StatisticsSum_DiskSpace.DriveName;
                tmpJsonResource.MonitorUnit = MonitorUnitCode.Percent;
                // The values are the used percentages from the record, so a fuller drive gives a
                // larger number.
                tmpJsonResource.MonitorValueMinimum = StatisticsSum_DiskSpace.MinimumUsedPercent.ToString();
                tmpJsonResource.MonitorValueMaximum = StatisticsSum_DiskSpace.MaximumUsedPercent.ToString();
                tmpJsonResource.MonitorValueAverage = StatisticsSum_DiskSpace.AverageUsedPercent.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_PhysicalMemory)
            {
                var StatisticsSum_PhysicalMemory = (TBLStatisticsSum_PhysicalMemory)inTBLStatisticsSum;

                //物理メモリ残量のサマリーをつくる
                tmpJsonResource.MonitorType = MonitorTypeCode.PhysicalMemory;
                // Memory has no per-instance key, so the key is an empty string instead of null.
                tmpJsonResource.MonitorKey = string.Empty;
                tmpJsonResource.MonitorUnit = MonitorUnitCode.Percent;
                tmpJsonResource.MonitorValueMinimum = StatisticsSum_PhysicalMemory.MinimumUsedPercent.ToString();
                tmpJsonResource.MonitorValueMaximum = StatisticsSum_PhysicalMemory.MaximumUsedPercent.ToString();
                tmpJsonResource.MonitorValueAverage = StatisticsSum_PhysicalMemory.AverageUsedPercent.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_VirtualMemory)
            {
                var StatisticsSum_VirtualMemory = (TBLStatisticsSum_VirtualMemory)inTBLStatisticsSum;

                //仮想メモリ残量のサマリーをつくる
                tmpJsonResource.MonitorType = MonitorTypeCode.VirtualMemory;
                tmpJsonResource.MonitorKey = string.Empty;
                tmpJsonResource.MonitorUnit = MonitorUnitCode.Percent;
                tmpJsonResource.MonitorValueMinimum = StatisticsSum_VirtualMemory.MinimumUsedPercent.ToString();
                tmpJsonResource.MonitorValueMaximum = StatisticsSum_VirtualMemory.MaximumUsedPercent.ToString();
                tmpJsonResource.MonitorValueAverage = StatisticsSum_VirtualMemory.AverageUsedPercent.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_Ping)
            {
                var StatisticsSum_Ping = (TBLStatisticsSum_Ping)inTBLStatisticsSum;

                //Pingのサマリーをつくる
                tmpJsonResource.MonitorType = MonitorTypeCode.EndPoint_Ping;
                tmpJsonResource.MonitorKey = StatisticsSum_Ping.ForDisplayEndpoint;
                // Ping, HTTP, TCP port and DB query figures are response times in milliseconds and
                // use the Long unit.
                tmpJsonResource.MonitorUnit = MonitorUnitCode.Long;
                tmpJsonResource.MonitorValueMinimum = StatisticsSum_Ping.MinimumResponseTimeMilliSeconds.ToString();
                tmpJsonResource.MonitorValueMaximum = StatisticsSum_Ping.MaximumResponseTimeMilliSeconds.ToString();
                tmpJsonResource.MonitorValueAverage = StatisticsSum_Ping.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_Http)
            {
                var StatisticsSum_Http = (TBLStatisticsSum_Http)inTBLStatisticsSum;

                //HTTP応答のサマリーをつくる
                tmpJsonResource.MonitorType = MonitorTypeCode.EndPoint_HTTP;
                tmpJsonResource.MonitorKey = StatisticsSum_Http.ForDisplayEndpoint;
                tmpJsonResource.MonitorUnit = MonitorUnitCode.Long;
                tmpJsonResource.MonitorValueMinimum = StatisticsSum_Http.MinimumResponseTimeMilliSeconds.ToString();
                tmpJsonResource.MonitorValueMaximum = StatisticsSum_Http.MaximumResponseTimeMilliSeconds.ToString();
                tmpJsonResource.MonitorValueAverage = StatisticsSum_Http.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_TCPPort)
            {
                var StatisticsSum_TCPPort = (TBLStatisticsSum_TCPPort)inTBLStatisticsSum;

                //TCPPortのサマリーをつくる
                tmpJsonResource.MonitorType = MonitorTypeCode.EndPoint_TCPPort;
                tmpJsonResource.MonitorKey = StatisticsSum_TCPPort.ForDisplayEndpoint;
                tmpJsonResource.MonitorUnit = MonitorUnitCode.Long;
                tmpJsonResource.MonitorValueMinimum = StatisticsSum_TCPPort.MinimumResponseTimeMilliSeconds.ToString();
                tmpJsonResource.MonitorValueMaximum = StatisticsSum_TCPPort.MaximumResponseTimeMilliSeconds.ToString();
                tmpJsonResource.MonitorValueAverage = StatisticsSum_TCPPort.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_DBSpace)
            {
                var StatisticsSum_DBSpace = (TBLStatisticsSum_DBSpace)inTBLStatisticsSum;

                //DBSpaceのサマリーをつくる
                tmpJsonResource.MonitorType = MonitorTypeCode.DBSpace;
                tmpJsonResource.MonitorKey = StatisticsSum_DBSpace.DBNameForDisplay;
                tmpJsonResource.MonitorUnit = MonitorUnitCode.Percent;
                // Passes free as MaximumBytes minus used, so that capacity minus free inside
                // doGetUsePercent gives back the used bytes. With MaximumBytes 2000 and
                // MinimumUsedBytes 500, free is 1500 and the result is "25".
                tmpJsonResource.MonitorValueMinimum = doGetUsePercent(StatisticsSum_DBSpace.MaximumBytes, StatisticsSum_DBSpace.MaximumBytes - StatisticsSum_DBSpace.MinimumUsedBytes);
                tmpJsonResource.MonitorValueMaximum = doGetUsePercent(StatisticsSum_DBSpace.MaximumBytes, StatisticsSum_DBSpace.MaximumBytes - StatisticsSum_DBSpace.MaximumUsedBytes);
                tmpJsonResource.MonitorValueAverage = doGetUsePercent(StatisticsSum_DBSpace.MaximumBytes, StatisticsSum_DBSpace.MaximumBytes - StatisticsSum_DBSpace.AverageUsedBytes);
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_DBQuery)
            {
                var StatisticsSum_DBQuery = (TBLStatisticsSum_DBQuery)inTBLStatisticsSum;

                //DBQueryのサマリーをつくる
                tmpJsonResource.MonitorType = MonitorTypeCode.DBQuery;
                // The key joins the display database name and the query code with a slash, for
                // example "DB1/Q01".
                tmpJsonResource.MonitorKey = StatisticsSum_DBQuery.DBNameForDisplay + "/" + StatisticsSum_DBQuery.QueryCDForDisplay;
                tmpJsonResource.MonitorUnit = MonitorUnitCode.Long;
                tmpJsonResource.MonitorValueMinimum = StatisticsSum_DBQuery.MinimumResponseTimeMilliSeconds.ToString();
                tmpJsonResource.MonitorValueMaximum = StatisticsSum_DBQuery.MaximumResponseTimeMilliSeconds.ToString();
                tmpJsonResource.MonitorValueAverage = StatisticsSum_DBQuery.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLStatisticsSum is TBLStatisticsSum_Custom1)
            {
                var StatisticsSum_Custom1 = (TBLStatisticsSum_Custom1)inTBLStatisticsSum;

                //Customのサマリーをつくる
                tmpJsonResource.MonitorType = MonitorTypeCode.Custom;
                tmpJsonResource.MonitorOrderName = StatisticsSum_Custom1.CustomOrderName;
                tmpJsonResource.MonitorKey = StatisticsSum_Custom1.CustomKeyString;

                // Rate graphs are reported as Percent; any other graph type falls back to Float.
                if (StatisticsSum_Custom1.GraphType == GraphTypeCode.Rate)
                    tmpJsonResource.MonitorUnit = MonitorUnitCode.Percent;
                else
                    tmpJsonResource.MonitorUnit = MonitorUnitCode.Float;

                tmpJsonResource.MonitorValueMinimum = StatisticsSum_Custom1.MinimumCustomValue.ToString();
                tmpJsonResource.MonitorValueMaximum = StatisticsSum_Custom1.MaximumCustomValue.ToString();
                tmpJsonResource.MonitorValueAverage = StatisticsSum_Custom1.AverageCustomValue.ToString();
            }
            else throw new Bridge.Common.UserException("Unknown ResourceType : " + inTBLStatisticsSum.StatisticsMonitorType.ToString());

            // Reached by every branch except the unknown-type throw. For network records this adds
            // the send entry after the receive entry.
            inJsonResourceList.Add(tmpJsonResource);
        }

        /// <summary>
        /// Returns the used share of capacity as a whole-number string. The long arithmetic divides
        /// before the float cast, so capacity 1000 with free 333 gives 66700 / 1000 = 66, not 66.7.
        /// Zero capacity returns "0", which avoids a DivideByZeroException.
        /// </summary>
        private static string doGetUsePercent(long inCapacity, long inFree)
        {
            if (inCapacity == 0) return "0";
            return ((float)((inCapacity - inFree) * 100 / inCapacity)).ToString();
        }
        #endregion


        #region " コンストラクタ " // ***************************************


        public JsonResource() { }

        #endregion


        #region " override Method " // **************************************

        /// <summary>
        /// Satisfies the JsonBase instance method by delegating to the static serializer with this
        /// object.
        /// </summary>
        public override string GetJsonString() { return GetJsonString(this); }

        #endregion
    }

}
