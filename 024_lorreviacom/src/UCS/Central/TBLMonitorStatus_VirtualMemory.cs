/*
 * Holds a virtual-memory monitor status on the shared monitor-status base, keeping capacity, free
 * space and the time a limit was exceeded. Both constructors decode MonitorData after base
 * construction. Each then registers GetMonitorKeyAndData as the callback that writes the three
 * values back as a three-item Base64Extension string with an empty key.
 */
using System;
using System.Data.SqlClient;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLMonitorStatus_VirtualMemory : TBLMonitorStatus
    {
        private long m_CapacityBytes;
        private long m_FreeSpaceBytes;
        private UTCDateTime m_LimitOverTime;
        public long CapacityBytes
        {
            get { return m_CapacityBytes; }
            set { m_CapacityBytes= value; }
        }
        public long FreeSpaceBytes
        {
            get { return m_FreeSpaceBytes; }
            set { m_FreeSpaceBytes = value; }
        }
        public UTCDateTime LimitOverTime
        {
            get { return m_LimitOverTime; }
            set { m_LimitOverTime = value; }
        }
        public String EditLimitOverTime()
        {
            // The initial date-time marks that no limit-over time has been recorded, so a fixed
            // text is shown instead of a converted local time.
            if (m_LimitOverTime.DateTime == UTCDateTime.InitialDateTime.DateTime) return "not occurred";
            return m_LimitOverTime.ToDisplayLocalDateTime();
        }

        #region コンストラクタ Public
        public TBLMonitorStatus_VirtualMemory(string inNodeID, string inNodeInstanceID)
            : base(inNodeID, inNodeInstanceID, MonitorTypeCode.VirtualMemory)
        {
            SetMonitorKeyAndData();
            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }

        public TBLMonitorStatus_VirtualMemory(SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetMonitorKeyAndData();
            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }
        #endregion コンストラクタ Public
        #region Private Method SetMonitorKeyAndData, GetMonitorKeyAndData
        private void SetMonitorKeyAndData()
        {
            //MonitorKeyには特に情報はない。

            if (MonitorData.Length == 0)
            {
                // With no data, -1 marks capacity and free space as unknown, and the limit time
                // gets the initial "not occurred" value.
                m_CapacityBytes = -1;
                m_FreeSpaceBytes = -1;
                m_LimitOverTime = UTCDateTime.InitialDateTime;
                return;
            }
            BSTRX bData = new BSTRX(MonitorData, BSTRX.StringStyle.Base64Extension);
            // The data must hold at least three items in the order capacity, free space, time;
            // long.Parse throws on a non-numeric item.
            m_CapacityBytes = long.Parse(bData[0]);
            m_FreeSpaceBytes = long.Parse(bData[1]);
            m_LimitOverTime = new UTCDateTime(bData[2]);

        }

        private void GetMonitorKeyAndData()
        {
            // This monitor keeps nothing in the key, so it is cleared on every pack.
            MonitorKey = string.Empty;

            BSTRX bData = new BSTRX(3);
            bData[0] = m_CapacityBytes.ToString();
            bData[1] = m_FreeSpaceBytes.ToString();
            // The time is saved with milliseconds and read back through the UTCDateTime string
            // constructor in SetMonitorKeyAndData.
            bData[2] = m_LimitOverTime.SaveDateTimeWithMillisec;
            MonitorData = bData.Base64Extension;

        }
        #endregion
        protected override int GetSortKey2() { return SortKey2; }
        /// <summary>
        /// Exposed as a static value so the sort position 1200 can be read without an instance;
        /// GetSortKey2 returns the same number.
        /// </summary>
        public static int SortKey2 { get { return 1200; } }
        /// <summary>
        /// An empty third sort key gives virtual-memory records of one node no further ordering of
        /// their own.
        /// </summary>
        protected override string GetSortKey3() { return string.Empty; }

    }
}
