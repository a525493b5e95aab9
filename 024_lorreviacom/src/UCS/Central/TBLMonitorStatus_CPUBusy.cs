/*
 * Holds one CPU-busy monitor status row. The CPU name is its key, and the data is a busy
 * percentage plus the time a limit was exceeded. Both constructors let the base class fill
 * MonitorKey and MonitorData, unpack them into fields with SetMonitorKeyAndData, then register
 * GetMonitorKeyAndData, which packs the fields back into the same two strings in the same item
 * order. Sorting uses a fixed second key and a hex form of the CPU name, where the name "Average"
 * is swapped for "+A" before encoding.
 */
using System;
using lorrevia.com.Bridge.Common;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
    public class TBLMonitorStatus_CPUBusy : TBLMonitorStatus
    {
        private string m_CPUName;
        private float m_BusyPercent;
        private UTCDateTime m_LimitOverTime;

        /// <summary>
        /// c_Average and c_pA are swapped by GetKeyHex and DecodeKeyHex, so the pair must stay in
        /// step in both methods.
        /// </summary>
        private const string c_Average = "Average";
        private const string c_pA = "+A";

        public string CPUName
        {
            get
            {
                return m_CPUName;
            }
            set
            {
                m_CPUName = value;
            }
        }
        public float BusyPercent
        {
            get
            {
                return m_BusyPercent;
            }
            set
            {
                m_BusyPercent = value;
            }
        }
        public UTCDateTime LimitOverTime
        {
            get
            {
                return m_LimitOverTime;
            }
            set
            {
                m_LimitOverTime = value;
            }
        }

        /// <summary>
        /// Returns "not occurred" while the limit time still equals UTCDateTime.InitialDateTime,
        /// which is what SetMonitorKeyAndData stores for empty data; any other time is shown as a
        /// local date and time.
        /// </summary>
        public string EditLimitOverTime()
        {
            if (m_LimitOverTime.DateTime == UTCDateTime.InitialDateTime.DateTime)
                return "not occurred";
            return m_LimitOverTime.ToDisplayLocalDateTime();
        }


        public TBLMonitorStatus_CPUBusy(string inNodeID, string inNodeInstanceID)
            : base(inNodeID, inNodeInstanceID, MonitorTypeCode.CPUBusy)
        {
            // Runs after the base constructor, so it reads the key and data the base has already
            // set.
            SetMonitorKeyAndData();

            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }
        public TBLMonitorStatus_CPUBusy(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetMonitorKeyAndData();

            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }

        /// <summary>
        /// Key item 0 is the CPU name. Data item 0 is the busy percentage, parsed with float.Parse,
        /// and data item 1 is the limit-over time. Empty strings give an empty name, 0 percent and
        /// the initial time.
        /// </summary>
        private void SetMonitorKeyAndData()
        {
            if (MonitorKey.Length == 0)
                m_CPUName = string.Empty;
            else
            {
                BSTRX sBsKey = new BSTRX(MonitorKey, BSTRX.StringStyle.Base64Extension);

                m_CPUName = sBsKey[0];
            }

            if (MonitorData.Length == 0)
            {
                m_BusyPercent = 0;
                m_LimitOverTime = UTCDateTime.InitialDateTime;
            }
            else
            {
                BSTRX sBsData = new BSTRX(MonitorData, BSTRX.StringStyle.Base64Extension);

                m_BusyPercent = float.Parse(sBsData[0]);
                m_LimitOverTime = new UTCDateTime(sBsData[1]);
            }
        }

        /// <summary>
        /// Writes the items in exactly the positions SetMonitorKeyAndData reads: one key item and
        /// two data items, the time saved with milliseconds.
        /// </summary>
        private void GetMonitorKeyAndData()
        {
            BSTRX sBsKey = new BSTRX(1);

            sBsKey[0] = m_CPUName;

            MonitorKey = sBsKey.Base64Extension;

            BSTRX sBsData = new BSTRX(2);

            sBsData[0] = m_BusyPercent.ToString();
            sBsData[1] = m_LimitOverTime.SaveDateTimeWithMillisec;

            MonitorData = sBsData.Base64Extension;
        }

        /// <summary>
        /// Returns the value of the static SortKey2, 1000, so code without an instance can use the
        /// same number.
        /// </summary>
        protected override int GetSortKey2()
        {
            return SortKey2;
        }
        public static int SortKey2
        {
            get
            {
                return 1000;
            }
        }
        protected override string GetSortKey3()
        {
            return GetKeyHex(CPUName);
        }
        /// <summary>
        /// For example, "Average" encodes the hex of "+A", and DecodeKeyHex turns that back into
        /// "Average"; a CPU whose name is itself "+A" also decodes to "Average".
        /// </summary>
        public static string GetKeyHex(string inCPUName)
        {
            if (inCPUName == c_Average)
                return ConvertMethod.String2HexString(c_pA);
            return ConvertMethod.String2HexString(inCPUName);
        }
        public static string DecodeKeyHex(string inHexString)
        {
            string sKey = ConvertMethod.HexString2String(inHexString);
            if (sKey == c_pA)
                return c_Average;
            return sKey;
        }
    }
}
