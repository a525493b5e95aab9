/*
 * Holds a physical-memory monitor status row that keeps nothing in its key. Its data is capacity
 * bytes, free bytes and the time a limit was exceeded. Constructors unpack MonitorData after the
 * base constructor sets it, then register GetMonitorKeyAndData, which clears MonitorKey and writes
 * the three data items back.
 */
using System;
using lorrevia.com.Bridge.Common;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
    public class TBLMonitorStatus_PhysicalMemory : TBLMonitorStatus
    {
        private long m_CapacityBytes;
        private long m_FreeSpaceBytes;
        private UTCDateTime m_LimitOverTime;

        public long CapacityBytes
        {
            get
            {
                return m_CapacityBytes;
            }
            set
            {
                m_CapacityBytes = value;
            }
        }
        public long FreeSpaceBytes
        {
            get
            {
                return m_FreeSpaceBytes;
            }
            set
            {
                m_FreeSpaceBytes = value;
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
        /// Gives "not occurred" while the limit time equals UTCDateTime.InitialDateTime, which
        /// empty data sets; otherwise it gives the local display form.
        /// </summary>
        public string EditLimitOverTime()
        {
            if (m_LimitOverTime.DateTime == UTCDateTime.InitialDateTime.DateTime)
                return "not occurred";
            return m_LimitOverTime.ToDisplayLocalDateTime();
        }

        public TBLMonitorStatus_PhysicalMemory(string inNodeID, string inNodeInstanceID)
            : base(inNodeID, inNodeInstanceID, MonitorTypeCode.PhysicalMemory)
        {
            SetMonitorKeyAndData();

            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }
        public TBLMonitorStatus_PhysicalMemory(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetMonitorKeyAndData();

            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }

        /// <summary>
        /// MonitorKey is never read here. Empty data gives -1 for both byte counts and the initial
        /// time; otherwise items 0 to 2 are capacity, free space and limit time.
        /// </summary>
        private void SetMonitorKeyAndData()
        {
            if (MonitorData.Length == 0)
            {
                m_CapacityBytes = -1;
                m_FreeSpaceBytes = -1;
                m_LimitOverTime = UTCDateTime.InitialDateTime;
            }
            else
            {
                BSTRX sBsData = new BSTRX(MonitorData, BSTRX.StringStyle.Base64Extension);

                m_CapacityBytes = long.Parse(sBsData[0]);
                m_FreeSpaceBytes = long.Parse(sBsData[1]);
                m_LimitOverTime = new UTCDateTime(sBsData[2]);
            }
        }

        private void GetMonitorKeyAndData()
        {
            // The key is always written as empty, whatever MonitorKey held when the row was
            // loaded.
            MonitorKey = string.Empty;

            BSTRX sBsData = new BSTRX(3);

            sBsData[0] = m_CapacityBytes.ToString();
            sBsData[1] = m_FreeSpaceBytes.ToString();
            sBsData[2] = m_LimitOverTime.SaveDateTimeWithMillisec;

            MonitorData = sBsData.Base64Extension;
        }

        protected override int GetSortKey2()
        {
            return SortKey2;
        }
        public static int SortKey2
        {
            get
            {
                return 1100;
            }
        }
        protected override string GetSortKey3()
        {
            // Every row of this type returns the same empty third sort key.
            return string.Empty;
        }
    }
}
