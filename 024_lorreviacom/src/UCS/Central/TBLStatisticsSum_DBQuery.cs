/*
 * Accumulates database query monitor results for one database name and query code. A negative
 * response time counts as a failure. Successes keep a count plus minimum, maximum and total
 * response times, and the display names follow the most recent monitor. The state is packed into
 * StatisticsData as nine items. Older rows with fewer items fall back to the raw names for
 * display. GetJxx404 keys on the display names and GetJxx405 on the raw names.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    public class TBLStatisticsSum_DBQuery : TBLStatisticsSum
    {
        #region Public Data Structure Section

        private string m_DBName;
        private string m_QueryCD;
        private int m_SuccessCount;
        private int m_FailCount;
        /// <summary>
        /// The minimum, maximum and total are meaningful only while m_SuccessCount is above 0; with
        /// no successes all three are 0.
        /// </summary>
        private long m_MinimumResponseTimeMilliSeconds;
        private long m_MaximumResponseTimeMilliSeconds;
        private long m_TotalResponseTimeMilliSeconds;
        private string m_DBNameForDisplay;
        private string m_QueryCDForDisplay;

        public string DBName
        {
            get { return m_DBName; }
        }

        public string QueryCD
        {
            get { return m_QueryCD; }
        }

        public int SuccessCount
        {
            get { return m_SuccessCount; }
        }

        public int FailCount
        {
            get { return m_FailCount; }
        }

        public long MinimumResponseTimeMilliSeconds
        {
            get { return m_MinimumResponseTimeMilliSeconds; }
        }

        public long MaximumResponseTimeMilliSeconds
        {
            get { return m_MaximumResponseTimeMilliSeconds; }
        }

        public long AverageResponseTimeMilliSeconds
        {
            get
            {
                // Uses integer division of the total by the success count. For example, 250 ms
                // over 3 successes gives 83. No successes returns 0 rather than dividing by zero.
                if (m_SuccessCount == 0) return 0;
                else return (m_TotalResponseTimeMilliSeconds / m_SuccessCount);
            }
        }

        public string DBNameForDisplay
        {
            get { return m_DBNameForDisplay; }
        }

        public string QueryCDForDisplay
        {
            get { return m_QueryCDForDisplay; }
        }
        #endregion

        #region Public Method Section

        public TBLStatisticsSum_DBQuery(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_DBQuery inTBLStatisticsMonitor_DBQuery, int inStatisticsTimeZoneMinutes)
            : base(inStatisticsSumType, inTBLStatisticsMonitor_DBQuery, inStatisticsTimeZoneMinutes)
        {
            m_DBName = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.DBName;
            m_QueryCD = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.QueryCD;
            // A negative response time marks the query as failed, so the sum starts with one
            // failure and zeroed timings.
            if (inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds < 0)
            {
                m_SuccessCount = 0;
                m_FailCount = 1;
                m_MinimumResponseTimeMilliSeconds = 0;
                m_MaximumResponseTimeMilliSeconds = 0;
                m_TotalResponseTimeMilliSeconds = 0;
            }
            else
            {
                m_SuccessCount = 1;
                m_FailCount = 0;
                m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds;
                m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds;
                m_TotalResponseTimeMilliSeconds = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds;
            }
            m_DBNameForDisplay = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.DBNameForDisplay;
            m_QueryCDForDisplay = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.QueryCDForDisplay;
        }

        public void Add(TBLStatisticsMonitor_DBQuery inTBLStatisticsMonitor_DBQuery)
        {
            // Display names are overwritten even when the result being added is a failure.
            m_DBNameForDisplay = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.DBNameForDisplay;
            m_QueryCDForDisplay = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.QueryCDForDisplay;
            // A failure only raises the failure count; the timings are left untouched.
            if (inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds < 0)
            {
                m_FailCount++;
                return;
            }
            // After failures only, the zeros are placeholders, not real readings. Without this
            // branch the minimum would wrongly stay 0.
            if (m_SuccessCount == 0)
            {
                m_SuccessCount = 1;
                m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds;
                m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds;
                m_TotalResponseTimeMilliSeconds = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds;
            }
            else
            {
                m_SuccessCount++;
                m_TotalResponseTimeMilliSeconds += inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds;
                // For example, with a minimum of 40 and a maximum of 90, a new 25 ms result gives
                // a minimum of 25, leaves the maximum at 90 and adds 25 to the total.
                if (m_MinimumResponseTimeMilliSeconds > inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds) m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds;
                if (m_MaximumResponseTimeMilliSeconds < inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds) m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_DBQuery.MNTDBQuery.ResponseTimeMilliSeconds;
            }
        }

        public TBLStatisticsSum_DBQuery(JxxConst inJxxConst, SqlDataReader inSqlReader)
            : base(inJxxConst, inSqlReader)
        {
            // Items 0 to 6 must be present; int.Parse and long.Parse throw on a malformed value.
            BSTRX l_BSTRX = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            m_DBName = l_BSTRX[0];
            m_QueryCD = l_BSTRX[1];
            m_SuccessCount = int.Parse(l_BSTRX[2]);
            m_FailCount = int.Parse(l_BSTRX[3]);
            m_MinimumResponseTimeMilliSeconds = long.Parse(l_BSTRX[4]);
            m_MaximumResponseTimeMilliSeconds = long.Parse(l_BSTRX[5]);
            m_TotalResponseTimeMilliSeconds = long.Parse(l_BSTRX[6]);
            // Rows written in the shorter layout have no display names, so the raw database name
            // and query code stand in.
            if (l_BSTRX.Items.Length < 9)
            {
                m_DBNameForDisplay = m_DBName;
                m_QueryCDForDisplay = m_QueryCD;
            }
            else
            {
                m_DBNameForDisplay = l_BSTRX[7];
                m_QueryCDForDisplay = l_BSTRX[8];
            }
        }

        #endregion

        #region Protected Method Section

        protected override void GetStatisticsData()
        {
            // Nine items in the order the reader constructor expects, always including the display
            // names.
            BSTRX l_BSTRX = new BSTRX(9);
            l_BSTRX[0] = m_DBName;
            l_BSTRX[1] = m_QueryCD;
            l_BSTRX[2] = m_SuccessCount.ToString();
            l_BSTRX[3] = m_FailCount.ToString();
            l_BSTRX[4] = m_MinimumResponseTimeMilliSeconds.ToString();
            l_BSTRX[5] = m_MaximumResponseTimeMilliSeconds.ToString();
            l_BSTRX[6] = m_TotalResponseTimeMilliSeconds.ToString();
            l_BSTRX[7] = m_DBNameForDisplay;
            l_BSTRX[8] = m_QueryCDForDisplay;
            StatisticsData = l_BSTRX.Base64Extension;
        }

        public override int GetJxx401()
        {
            // Shares SortKey2 with TBLMonitorStatus_DBQuery, so these sums sort alongside DB query
            // statuses.
            return TBLMonitorStatus_DBQuery.SortKey2;
        }

        public override string GetJxx404()
        {
            // Built from the display names, whereas GetJxx405 uses the raw names.
            return TBLMonitorStatus_DBQuery.GetKeyHex(DBNameForDisplay, QueryCDForDisplay);
        }

        public override string GetJxx405()
        {
            return TBLMonitorStatus_DBQuery.GetKeyHex(DBName, QueryCD);
        }

        public static void DecodeInstanceSortKey(string inJxx404, string inJxx405, out string outDBNameForDisplay, out string outQueryCDForDisplay)
        {
            // The decoded keys are taken as display database name, then display query code, the
            // order GetJxx404 passes them in.
            string[] l_HexSource = TBLMonitorStatus.HexString2Keys(inJxx404);
            outDBNameForDisplay = l_HexSource[0];
            outQueryCDForDisplay = l_HexSource[1];
        }

        #endregion

    }
}
