/*
 * Holds one disk-busy monitor status row. A drive name is its key, and its data is a busy
 * percentage plus the time a limit was exceeded. Constructors unpack the base's MonitorKey and
 * MonitorData into fields and register GetMonitorKeyAndData to pack them back in the same item
 * order. The hex-encoded drive name is the third sort key.
 */
using System;
using lorrevia.com.Bridge.Common;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
    public class TBLMonitorStatus_DiskBusy : TBLMonitorStatus
    {
        private string m_DriveName;
        private float m_BusyPercent;
        private UTCDateTime m_LimitOverTime;

        public string DriveName
        {
            get
            {
                return m_DriveName;
            }
            set
            {
                m_DriveName = value;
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
        /// the value empty data leaves behind; otherwise it returns the local display form.
        /// </summary>
        public string EditLimitOverTime()
        {
            if (m_LimitOverTime.DateTime == UTCDateTime.InitialDateTime.DateTime)
                return "not occurred";
            return m_LimitOverTime.ToDisplayLocalDateTime();
        }


        public TBLMonitorStatus_DiskBusy(string inNodeID, string inNodeInstanceID)
            : base(inNodeID, inNodeInstanceID, MonitorTypeCode.DiskBusy)
        {
            SetMonitorKeyAndData();

            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }
        public TBLMonitorStatus_DiskBusy(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetMonitorKeyAndData();

            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }

        /// <summary>
        /// An empty key gives an empty drive name, and empty data gives 0 percent and the initial
        /// time. Otherwise data item 0 is parsed with float.Parse and item 1 becomes the limit
        /// time.
        /// </summary>
        private void SetMonitorKeyAndData()
        {
            if (MonitorKey.Length == 0)
                m_DriveName = string.Empty;
            else
            {
                BSTRX sBsKey = new BSTRX(MonitorKey, BSTRX.StringStyle.Base64Extension);

                m_DriveName = sBsKey[0];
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
        /// Item positions must match SetMonitorKeyAndData: one key item, then the percentage and
        /// the time with milliseconds as data items 0 and 1.
        /// </summary>
        private void GetMonitorKeyAndData()
        {
            BSTRX sBsKey = new BSTRX(1);

            sBsKey[0] = m_DriveName;

            MonitorKey = sBsKey.Base64Extension;

            BSTRX sBsData = new BSTRX(2);

            sBsData[0] = m_BusyPercent.ToString();
            sBsData[1] = m_LimitOverTime.SaveDateTimeWithMillisec;

            MonitorData = sBsData.Base64Extension;
        }

        protected override int GetSortKey2()
        {
            return SortKey2;
        }
        /// <summary>
        /// GetSortKey2 returns this same value, 1300.
        /// </summary>
        public static int SortKey2
        {
            get
            {
                return 1300;
            }
        }
        protected override string GetSortKey3()
        {
            return GetKeyHex(DriveName);
        }
        /// <summary>
        /// No name is swapped before encoding, so DriveName maps straight to its hex form.
        /// </summary>
        public static string GetKeyHex(string inDriveName)
        {
            return ConvertMethod.String2HexString(inDriveName);
        }
    }
}
