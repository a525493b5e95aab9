/*
 * Represents the current state of one monitored item as JSON, built from a TBLMonitorStatus row.
 * The row-based constructor maps the row's status type to a StatusCode and copies the heartbeat
 * time. It then chooses a branch by the row's concrete subtype to set the type, key, unit and a
 * single current value. Where the row gives raw bytes, it computes the usage percentage from
 * capacity and free space. GetObject and GetJsonString convert to and from JSON, and Compare
 * orders instances by status, then type, then key.
 */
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
    /// 監視対象
    /// </summary>
    [DataContract]
    public class JsonStatus : JsonBase
    {
        /// <summary>
        /// 文字列からオブジェクトを生成
        /// </summary>
        /// <param name="inJsonString">文字列</param>
        /// <returns>オブジェクト</returns>
        public static JsonStatus GetObject(string inJsonString)
        {
            DataContractJsonSerializer wDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonStatus));
            MemoryStream wMemoryStreamb = new MemoryStream(Encoding.Unicode.GetBytes(inJsonString));
            return (JsonStatus)(wDataContractJsonSerializer.ReadObject(wMemoryStreamb));
        }
        /// <summary>
        /// オブジェクトから文字列を取得
        /// </summary>
        /// <param name="inJsonStatus">JsonStatus</param>
        /// <returns>JsonString</returns>
        public static string GetJsonString(JsonStatus inJsonStatus)
        {
            DataContractJsonSerializer wDataContractJsonSerializer = new DataContractJsonSerializer(typeof(JsonStatus));
            MemoryStream wMemoryStreamb = new MemoryStream();
            wDataContractJsonSerializer.WriteObject(wMemoryStreamb, inJsonStatus);
            wMemoryStreamb.Position = 0;
            return new StreamReader(wMemoryStreamb).ReadToEnd(); 
        }

        #region インスタンス
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public JsonStatus()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inTBLMonitorStatus">DBの値からセット</param>
        public JsonStatus(TBLMonitorStatus inTBLMonitorStatus)
        {
            // Only Good, Attention and Trouble have a mapping, to Good, Warning and Error. Any
            // other status type becomes Unknown rather than causing an error.
            if (inTBLMonitorStatus.MonitorStatusType == MonitorStatusTypeCode.Good) MonitorStatus = StatusCode.Good;
            else if (inTBLMonitorStatus.MonitorStatusType == MonitorStatusTypeCode.Attention) MonitorStatus = StatusCode.Warning;
            else if (inTBLMonitorStatus.MonitorStatusType == MonitorStatusTypeCode.Trouble) MonitorStatus = StatusCode.Error;
            else MonitorStatus = StatusCode.Unknown;

            // The time is stored through the ignored wrapper property, so only the numeric
            // MonitorLastTime is serialized.
            MonitorLastTime_UTCDateTime = inTBLMonitorStatus.HeartBeatTime;

            // The order name defaults to empty, so every type except Custom, which overwrites it,
            // serializes an empty string instead of null.
            MonitorOrderName = string.Empty;

            // The first matching is-test wins. A row whose type is not listed reaches the final
            // else, and the constructor throws UserException with the row's MonitorType after
            // status and time were already assigned.
            if (inTBLMonitorStatus is TBLMonitorStatus_CPUBusy)
            {
                TBLMonitorStatus_CPUBusy wTBLMonitorStatus = (TBLMonitorStatus_CPUBusy)inTBLMonitorStatus;
                MonitorType = MonitorTypeCode.CPUBusy;
                MonitorKey = wTBLMonitorStatus.CPUName;
                MonitorUnit = MonitorUnitCode.Percent;
                MonitorValue = wTBLMonitorStatus.BusyPercent.ToString();
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_DiskBusy)
            {
                TBLMonitorStatus_DiskBusy wTBLMonitorStatus = (TBLMonitorStatus_DiskBusy)inTBLMonitorStatus;
                MonitorType = MonitorTypeCode.DiskBusy;
                MonitorKey = wTBLMonitorStatus.DriveName;
                MonitorUnit = MonitorUnitCode.Percent;
                MonitorValue = wTBLMonitorStatus.BusyPercent.ToString();
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_DiskSpace)
            {
                TBLMonitorStatus_DiskSpace wTBLMonitorStatus = (TBLMonitorStatus_DiskSpace)inTBLMonitorStatus;
                MonitorType = MonitorTypeCode.DiskSpace;
                MonitorKey = wTBLMonitorStatus.DriveName;
                MonitorUnit = MonitorUnitCode.Percent;
                // Disk space has no stored percentage, so the used share is derived from capacity
                // and free bytes through doGetUsePercent.
                MonitorValue = doGetUsePercent(wTBLMonitorStatus.CapacityBytes, wTBLMonitorStatus.FreeSpaceBytes);
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_PhysicalMemory)
            {
                TBLMonitorStatus_PhysicalMemory wTBLMonitorStatus = (TBLMonitorStatus_PhysicalMemory)inTBLMonitorStatus;
                MonitorType = MonitorTypeCode.PhysicalMemory;
                MonitorKey = string.Empty;
                MonitorUnit = MonitorUnitCode.Percent;
                MonitorValue = doGetUsePercent(wTBLMonitorStatus.CapacityBytes, wTBLMonitorStatus.FreeSpaceBytes);
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_VirtualMemory)
            {
                TBLMonitorStatus_VirtualMemory wTBLMonitorStatus = (TBLMonitorStatus_VirtualMemory)inTBLMonitorStatus;
                MonitorType = MonitorTypeCode.VirtualMemory;
                MonitorKey = string.Empty;
                MonitorUnit = MonitorUnitCode.Percent;
                MonitorValue = doGetUsePercent(wTBLMonitorStatus.CapacityBytes, wTBLMonitorStatus.FreeSpaceBytes);
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_NTService)
            {
                // Service rows carry only their state, so the unit is NoData and the value is
                // empty.
                TBLMonitorStatus_NTService wTBLMonitorStatus = (TBLMonitorStatus_NTService)inTBLMonitorStatus;
                MonitorType = MonitorTypeCode.Service;
                MonitorKey = wTBLMonitorStatus.ServiceName;
                MonitorUnit = MonitorUnitCode.NoData;
                MonitorValue = string.Empty;
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_Process)
            {
                TBLMonitorStatus_Process wTBLMonitorStatus = (TBLMonitorStatus_Process)inTBLMonitorStatus;
                MonitorType = MonitorTypeCode.Process;
                MonitorKey = wTBLMonitorStatus.ProcessName;
                MonitorUnit = MonitorUnitCode.Int;
                // For process rows, the current value is the process count, formatted as an Int.
                MonitorValue = wTBLMonitorStatus.ProcessCount.ToString();
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_Ping)
            {
                TBLMonitorStatus_Ping wTBLMonitorStatus = (TBLMonitorStatus_Ping)inTBLMonitorStatus;
                MonitorType = MonitorTypeCode.EndPoint_Ping;
                MonitorKey = wTBLMonitorStatus.ForDisplayEndpoint;
                MonitorUnit = MonitorUnitCode.Long;
                // Endpoint checks show their average response time in milliseconds as the current
                // value.
                MonitorValue = wTBLMonitorStatus.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_Http)
            {
                TBLMonitorStatus_Http wTBLMonitorStatus = (TBLMonitorStatus_Http)inTBLMonitorStatus;
                MonitorType = MonitorTypeCode.EndPoint_HTTP;
                MonitorKey = wTBLMonitorStatus.ForDisplayEndpoint;
                MonitorUnit = MonitorUnitCode.Long;
                MonitorValue = wTBLMonitorStatus.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_TCPPort)
            {
                TBLMonitorStatus_TCPPort wTBLMonitorStatus = (TBLMonitorStatus_TCPPort)inTBLMonitorStatus;
                MonitorType = MonitorTypeCode.EndPoint_TCPPort;
                MonitorKey = wTBLMonitorStatus.ForDisplayEndpoint;
                MonitorUnit = MonitorUnitCode.Long;
                MonitorValue = wTBLMonitorStatus.AverageResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_VMWatch_Amazon)
            {
                // The cloud API watch types carry no key or value, so only type, status and time
                // are meaningful. The row is not cast because no subtype field is read.
                MonitorType = MonitorTypeCode.API_AmazonEC2;
                MonitorKey = string.Empty;
                MonitorUnit = MonitorUnitCode.NoData;
                MonitorValue = string.Empty;
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_VMWatch_Azure)
            {
                MonitorType = MonitorTypeCode.API_AzureIaaS;
                MonitorKey = string.Empty;
                MonitorUnit = MonitorUnitCode.NoData;
                MonitorValue = string.Empty;
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_AzureInstance)
            {
                MonitorType = MonitorTypeCode.API_AzurePaaS;
                MonitorKey = string.Empty;
                MonitorUnit = MonitorUnitCode.NoData;
                MonitorValue = string.Empty;
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_DBSpace)
            {
                TBLMonitorStatus_DBSpace wTBLMonitorStatus = (TBLMonitorStatus_DBSpace)inTBLMonitorStatus;
                MonitorType = MonitorTypeCode.DBSpace;
                MonitorKey = wTBLMonitorStatus.DBNameForDisplay;
                MonitorUnit = MonitorUnitCode.Percent;
                // DB space uses MaximumBytes as the capacity, so the percentage is of the maximum
                // size, not of the space allocated now.
                MonitorValue = doGetUsePercent(wTBLMonitorStatus.MaximumBytes, wTBLMonitorStatus.FreeSpaceBytes);
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_DBQuery)
            {
                TBLMonitorStatus_DBQuery wTBLMonitorStatus = (TBLMonitorStatus_DBQuery)inTBLMonitorStatus;
                MonitorType = MonitorTypeCode.DBQuery;
                // The database and query display names are joined with a slash into one key, so
                // "sales" and "Q1" give "sales/Q1".
                MonitorKey = wTBLMonitorStatus.DBNameForDisplay + "/" + wTBLMonitorStatus.QueryCDForDisplay;
                MonitorUnit = MonitorUnitCode.Long;
                MonitorValue = wTBLMonitorStatus.ResponseTimeMilliSeconds.ToString();
            }
            else if (inTBLMonitorStatus is TBLMonitorStatus_Custom)
            {
                TBLMonitorStatus_Custom wTBLMonitorStatus = (TBLMonitorStatus_Custom)inTBLMonitorStatus;
                MonitorType = MonitorTypeCode.Custom;
                MonitorOrderName = wTBLMonitorStatus.CustomOrderName;
                MonitorKey = wTBLMonitorStatus.CustomKeyString;
                // Rate graphs report a percentage; every other graph type is shown as Float.
                if (wTBLMonitorStatus.GraphType == GraphTypeCode.Rate) MonitorUnit = MonitorUnitCode.Percent;
                else MonitorUnit = MonitorUnitCode.Float;
                MonitorValue = wTBLMonitorStatus.CustomValue.ToString();
            }
            else throw new UserException("Unknown MonitorType : " + inTBLMonitorStatus.MonitorType.ToString());
        }
        private string doGetUsePercent(long inCapacity, long inFree)
        {
            // The used percentage is computed as (capacity - free) * 100 / capacity in long
            // arithmetic, so the quotient is truncated before the float cast. Capacity 1000 and
            // free 333 give 66700 / 1000 = 66, returned as "66". A capacity of zero makes the long
            // division throw DivideByZeroException.
            return (((float)((inCapacity - inFree) * 100 / inCapacity)).ToString());
        }
        public override string GetJsonString()
        {
            // It passes this to the static serializer, so callers holding the object as JsonBase
            // get this class's contract.
            return GetJsonString(this);
        }

        /// <summary>
        /// 監視対象の種別
        /// </summary>
        [DataMember]
        public MonitorTypeCode MonitorType { get; set; }
		/// <summary>
        /// Customのグラフ名
        /// </summary>
        [DataMember]
        public string MonitorOrderName { get; set; }
        /// <summary>
        /// 監視対象のキー(インスタンス名等) 
        /// </summary>
        [DataMember]
        public string MonitorKey { get; set; }
        /// <summary>
        /// 現在の判定
        /// </summary>
        [DataMember]
        public StatusCode MonitorStatus { get; set; }
        /// <summary>
        /// 値の単位
        /// </summary>
        [DataMember]
        public MonitorUnitCode MonitorUnit { get; set; }
        /// <summary>
        /// 値
        /// </summary>
        [DataMember]
        public string MonitorValue { get; set; }
        /// <summary>
        /// 最終更新日時
        /// </summary>
        [DataMember]
        public long MonitorLastTime { get; set; }
        /// <summary>
        /// 最終更新日時
        /// </summary>
        [IgnoreDataMember]
        public UTCDateTime MonitorLastTime_UTCDateTime
        {
            // The property is [IgnoreDataMember], so JSON carries only the long MonitorLastTime.
            // These accessors convert through the GetUTCDateTime and GetTimeNumber helpers on
            // every get and set.
            get { return GetUTCDateTime(MonitorLastTime); }
            set { MonitorLastTime = GetTimeNumber(value); }
        }

        /// <summary>
        /// 3つめのキーまで含めたソート用
        /// </summary>
        /// <param name="inX">X</param>
        /// <param name="inY">Y</param>
        /// <returns>結果</returns>
        public static int Compare(JsonStatus inX, JsonStatus inY)
        {
            int wR;
            // Enum values are compared by their integer difference, so a lower status value sorts
            // first, and ties fall through to the type, then to a case-insensitive key comparison.
            // A null key sorts before any non-null key. The signature matches
            // Comparison<JsonStatus>, so the method can be passed directly to
            // List<JsonStatus>.Sort.
            wR = (int)inX.MonitorStatus - (int)inY.MonitorStatus;
            if (wR != 0)
                return wR;
            wR = (int)inX.MonitorType - (int)inY.MonitorType;
            if (wR != 0)
                return wR;
            return string.Compare(inX.MonitorKey, inY.MonitorKey, true);
        }
        #endregion
    }
}
