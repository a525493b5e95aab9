/*
 * Holds one ping monitor status row: an endpoint to use, an endpoint to display, success and
 * failure counts, and minimum, maximum and average response times. Two key layouts are read. In
 * the first, a one-item key holds the endpoint to use and data item 0 holds the display endpoint.
 * In the second, the key's second item is the display endpoint and data item 0 holds the endpoint
 * to use. GetMonitorKeyAndData always writes the two-item layout, so a row loaded in the first
 * layout is saved back in the second.
 */
using lorrevia.com.Bridge.Common;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
    public class TBLMonitorStatus_Ping : TBLMonitorStatus
    {
        private string m_ForUseEndpoint;
        private string m_ForDisplayEndpoint;
        private int m_SuccessCount;
        private int m_FailureCount;
        private long m_MinimumResponseTimeMilliSeconds;
        private long m_MaximumResponseTimeMilliSeconds;
        private long m_AverageResponseTimeMilliSeconds;

        public string ForUseEndpoint
        {
            get
            {
                return m_ForUseEndpoint;
            }
            set
            {
                m_ForUseEndpoint = value;
            }
        }

        // ver.017000
        public string ForDisplayEndpoint
        {
            get
            {
                return m_ForDisplayEndpoint;
            }
            set
            {
                m_ForDisplayEndpoint = value;
            }
        }

        public int SuccessCount
        {
            get
            {
                return m_SuccessCount;
            }
            set
            {
                m_SuccessCount = value;
            }
        }
        public int FailCount
        {
            get
            {
                return m_FailureCount;
            }
            set
            {
                m_FailureCount = value;
            }
        }
        public long MinimumResponseTimeMilliSeconds
        {
            get
            {
                return m_MinimumResponseTimeMilliSeconds;
            }
            set
            {
                m_MinimumResponseTimeMilliSeconds = value;
            }
        }
        public long MaximumResponseTimeMilliSeconds
        {
            get
            {
                return m_MaximumResponseTimeMilliSeconds;
            }
            set
            {
                m_MaximumResponseTimeMilliSeconds = value;
            }
        }
        public long AverageResponseTimeMilliSeconds
        {
            get
            {
                return m_AverageResponseTimeMilliSeconds;
            }
            set
            {
                m_AverageResponseTimeMilliSeconds = value;
            }
        }


        public TBLMonitorStatus_Ping(string inNodeID, string inNodeInstanceID)
            : base(inNodeID, inNodeInstanceID, MonitorTypeCode.Ping)
        {
            SetMonitorKeyAndData();

            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }
        public TBLMonitorStatus_Ping(System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetMonitorKeyAndData();

            SetCallBack(new CallBackMethod(GetMonitorKeyAndData));
        }

        private void SetMonitorKeyAndData()
        {
            // An empty key resets every field and returns at once, so MonitorData is not read even
            // if it holds items.
            if (MonitorKey.Length == 0)
            {
                m_ForUseEndpoint = string.Empty;

                // ver.017000
                m_ForDisplayEndpoint = string.Empty;

                m_SuccessCount = 0;
                m_FailureCount = 0;
                m_MinimumResponseTimeMilliSeconds = 0;
                m_MaximumResponseTimeMilliSeconds = 0;
                m_AverageResponseTimeMilliSeconds = 0;

                return;
            }

            BSTRX sBsKey = new BSTRX(MonitorKey, BSTRX.StringStyle.Base64Extension);
            // The number of key items, not their text, chooses the layout: exactly one item is the
            // first layout, two or more the second. The counts and times sit at data items 1 to 5
            // in both layouts.
            if (sBsKey.Items.Length == 1)
            {
                // ver.010600, ver.010700
                m_ForUseEndpoint = sBsKey[0];

                BSTRX sBsData = new BSTRX(MonitorData, BSTRX.StringStyle.Base64Extension);

                // ver.017000
                m_ForDisplayEndpoint = sBsData[0];

                m_SuccessCount = int.Parse(sBsData[1]);
                m_FailureCount = int.Parse(sBsData[2]);
                m_MinimumResponseTimeMilliSeconds = long.Parse(sBsData[3]);
                m_MaximumResponseTimeMilliSeconds = long.Parse(sBsData[4]);
                m_AverageResponseTimeMilliSeconds = long.Parse(sBsData[5]);
            }
            else
            {
                // ver.017000
                m_ForDisplayEndpoint = sBsKey[1];

                BSTRX sBsData = new BSTRX(MonitorData, BSTRX.StringStyle.Base64Extension);

                m_ForUseEndpoint = sBsData[0];

                m_SuccessCount = int.Parse(sBsData[1]);
                m_FailureCount = int.Parse(sBsData[2]);
                m_MinimumResponseTimeMilliSeconds = long.Parse(sBsData[3]);
                m_MaximumResponseTimeMilliSeconds = long.Parse(sBsData[4]);
                m_AverageResponseTimeMilliSeconds = long.Parse(sBsData[5]);
            }
        }

        // ver.017000
        public static string KeyVersion_010700
        {
            get
            {
                return "010700";
            }
        }
        /// <summary>
        /// Key item 0 is the fixed string from KeyVersion_010700. SetMonitorKeyAndData does not
        /// read it back; it only makes the key two items long so that the second layout is chosen.
        /// Data item 0 holds the endpoint to use.
        /// </summary>
        private void GetMonitorKeyAndData()
        {
            BSTRX sBsKey = new BSTRX(2);

            // ver.017000
            sBsKey[0] = KeyVersion_010700;
            sBsKey[1] = m_ForDisplayEndpoint;

            MonitorKey = sBsKey.Base64Extension;

            BSTRX sBsData = new BSTRX(6);

            // ver.017000
            sBsData[0] = m_ForUseEndpoint;
            sBsData[1] = m_SuccessCount.ToString();

            sBsData[2] = m_FailureCount.ToString();
            sBsData[3] = m_MinimumResponseTimeMilliSeconds.ToString();
            sBsData[4] = m_MaximumResponseTimeMilliSeconds.ToString();
            sBsData[5] = m_AverageResponseTimeMilliSeconds.ToString();

            MonitorData = sBsData.Base64Extension;
        }

        protected override int GetSortKey2()
        {
            return SortKey2;
        }
        /// <summary>
        /// GetSortKey2 returns this same value, 3000.
        /// </summary>
        public static int SortKey2
        {
            get
            {
                return 3000;
            }
        }
        /// <summary>
        /// Sorts by the display endpoint, not the endpoint to use.
        /// </summary>
        protected override string GetSortKey3()
        {
            // ver.017000
            return ConvertMethod.String2HexString(ForDisplayEndpoint);
        }
    }
}
