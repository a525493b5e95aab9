/*
 * Keeps a running summary of TCP port connection checks for one endpoint. It holds connection
 * success and fail counts, the smallest and largest response times, and a summed response-time
 * total. A TBLStatisticsMonitor_TCPPort's MNTTCPPort record seeds the summary in the first
 * constructor, and Add folds in each further record. For storage, GetStatisticsData writes the six
 * fields to StatisticsData as Base64Extension text. The constructor that takes a SqlDataReader
 * rebuilds them from those same six slots in the same order. GetJxx405 turns the endpoint into a
 * hex key, and DecodeInstanceSortKey reverses it.
 */
namespace lorrevia.com.UCS.Central
{
	/// <summary>
    /// TCP|[g õ
	/// </summary>
	public class TBLStatisticsSum_TCPPort : TBLStatisticsSum
	{
#region Member
        /// <summary>
        /// úÉInh
        /// </summary>
        private string m_ForDisplayEndpoint;

        /// <summary>
        /// Ú±¬÷ñ
        /// </summary>
        private int m_SuccessCount;

        /// <summary>
        /// Ú±¸sñ
        /// </summary>
        private int m_FailCount;

        /// <summary>
        /// Å¬``ÔiP: ~b
        /// </summary>
        private long m_MinimumResponseTimeMilliSeconds;

        /// <summary>
        /// Å\``ÔiP: ~b
        /// </summary>
        private long m_MaximumResponseTimeMilliSeconds;

        /// <summary>
        /// ½Ï``ÔiP: ~b
        /// </summary>
        private long m_TotalAverageResponseTimeMilliSeconds;
#endregion // Member

#region Property
        public string ForDisplayEndpoint
        {
            get { return m_ForDisplayEndpoint; }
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
        /// <summary>
        /// Divides the summed total by the success count in long arithmetic and truncates, so 250
        /// over 3 gives 83. When no connection has succeeded it returns 0 rather than dividing by
        /// zero.
        /// </summary>
        public long AverageResponseTimeMilliSeconds
        {
            get
            {
                if (m_SuccessCount == 0)
                    return 0;

                return m_TotalAverageResponseTimeMilliSeconds / m_SuccessCount;
            }
        }
#endregion // Property

#region Constructor
		/// <summary>
        /// RXgN^  TCP|[g õ
		/// </summary>
		/// <param name="inStatisticsSumType">vÛÇoÝP</param>
        /// <param name="inTBLStatisticsMonitor_TCPPort">CfNX</param>
		/// <param name="inStatisticsTimeZoneMinutes">õæ¾TCY(P: ªÔ)</param>
        public TBLStatisticsSum_TCPPort(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_TCPPort inTBLStatisticsMonitor_TCPPort, int inStatisticsTimeZoneMinutes)
            : base(inStatisticsSumType, inTBLStatisticsMonitor_TCPPort, inStatisticsTimeZoneMinutes)
        {
            // Takes all six values from the first record as they are. Merging of later records
            // happens only in Add.
            m_ForDisplayEndpoint = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.ForDisplayEndpoint;
            m_SuccessCount = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.SuccessCount;
            m_FailCount = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.FailCount;
            m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.MinimumResponseTimeMilliSeconds;
            m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.MaximumResponseTimeMilliSeconds;
            m_TotalAverageResponseTimeMilliSeconds = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.TotalAverageResponseTimeMilliSeconds;
        }

        /// <summary>
        /// õÏùÌÇÁ
        /// </summary>
        /// <param name="inTBLStatisticsMonitor_TCPPort">Æ¯}]XÊõ</param>
        public void Add(TBLStatisticsMonitor_TCPPort inTBLStatisticsMonitor_TCPPort)
        {
            // The endpoint is replaced on every Add, so the summary shows whichever record came
            // last.
            m_ForDisplayEndpoint = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.ForDisplayEndpoint;

            // If the incoming record had no successful connection, its timing fields are skipped
            // entirely. Only its success and fail counts are merged, after this block.
            if (inTBLStatisticsMonitor_TCPPort.MNTTCPPort.SuccessCount != 0)
            {
                // This checks the summary's success count before this record's count is added.
                // While it is still zero, the stored min and max came from records without
                // successes and are not timings. Copying the incoming values avoids a stale 0
                // winning every later minimum comparison.
                if (m_SuccessCount == 0)
                {
                    m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.MinimumResponseTimeMilliSeconds;
                    m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.MaximumResponseTimeMilliSeconds;
                    m_TotalAverageResponseTimeMilliSeconds = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.TotalAverageResponseTimeMilliSeconds;
                }
                else
                {
                    // Widens the range: a stored max of 40 and an incoming max of 55 leaves max at
                    // 55, and the min is kept only when it is smaller.
                    if (m_MinimumResponseTimeMilliSeconds > inTBLStatisticsMonitor_TCPPort.MNTTCPPort.MinimumResponseTimeMilliSeconds)
                        m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.MinimumResponseTimeMilliSeconds;

                    if (m_MaximumResponseTimeMilliSeconds < inTBLStatisticsMonitor_TCPPort.MNTTCPPort.MaximumResponseTimeMilliSeconds)
                        m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_TCPPort.MNTTCPPort.MaximumResponseTimeMilliSeconds;

                    // Summing the totals across records keeps the average correct once it is
                    // divided by the summed success count.
                    m_TotalAverageResponseTimeMilliSeconds += inTBLStatisticsMonitor_TCPPort.MNTTCPPort.TotalAverageResponseTimeMilliSeconds;
                }
            }
            // The counts must be added after the branch above, because that branch depends on the
            // success count from before this record.
            m_SuccessCount += inTBLStatisticsMonitor_TCPPort.MNTTCPPort.SuccessCount;
            m_FailCount += inTBLStatisticsMonitor_TCPPort.MNTTCPPort.FailCount;
        }

        /// <summary>
        /// RXgN^(IuWFNg¶¬)
        /// </summary>
        public TBLStatisticsSum_TCPPort(JxxConst inJxxConst, System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inJxxConst, inSqlReader)
        {
            // Decodes StatisticsData from Base64Extension into slots. Each index below must match
            // what GetStatisticsData wrote there, and a malformed number makes int.Parse or
            // long.Parse throw FormatException.
            lorrevia.com.Bridge.Common.BSTRX x = new lorrevia.com.Bridge.Common.BSTRX(this.StatisticsData, lorrevia.com.Bridge.Common.BSTRX.StringStyle.Base64Extension);

            m_ForDisplayEndpoint = x[0];
            m_SuccessCount = int.Parse(x[1]);
            m_FailCount = int.Parse(x[2]);
            m_MinimumResponseTimeMilliSeconds = long.Parse(x[3]);
            m_MaximumResponseTimeMilliSeconds = long.Parse(x[4]);
            m_TotalAverageResponseTimeMilliSeconds = long.Parse(x[5]);
        }
#endregion // Constructor

        /// <summary>
        /// Ä¶Ài(StatisticsDataÌZbg)
        /// </summary>
        protected override void GetStatisticsData()
        {
            // Builds a six-slot container in a fixed order: endpoint, success, fail, min, max,
            // total. The reader constructor parses the slots back by the same indices.
            lorrevia.com.Bridge.Common.BSTRX x = new lorrevia.com.Bridge.Common.BSTRX(6);
            x[0] = m_ForDisplayEndpoint;
            x[1] = m_SuccessCount.ToString();
            x[2] = m_FailCount.ToString();
            x[3] = m_MinimumResponseTimeMilliSeconds.ToString();
            x[4] = m_MaximumResponseTimeMilliSeconds.ToString();
            x[5] = m_TotalAverageResponseTimeMilliSeconds.ToString();

			this.StatisticsData = x.Base64Extension;
        }

        #region Jxx

        /// <summary>
        /// Jxx403ot®æ¾(IuWFNgPÊÅ\[g)
        /// </summary>
        /// <returns>Jxx403ot</returns>
        public override int GetJxx401() { return TBLMonitorStatus_TCPPort.SortKey2; }

        /// <summary>
        /// Jxx404L[¶¬(IuWFNgPÊÅ\[g)
        /// </summary>
        /// <returns>Jxx404L[</returns>
        public override string GetJxx405() { return lorrevia.com.Bridge.Common.ConvertMethod.String2HexString(this.ForDisplayEndpoint); }

        /// <summary>
        /// Jxx404L[ð
        /// </summary>
        /// <param name="inJxx404">Jxx404L[</param>
        /// <param name="outForDisplayEndpoint">úÉInh</param>
        public static void DecodeInstanceSortKey(string inJxx404, string inJxx405, out string outForDisplayEndpoint)
        {
            // Converts the hex key back into the endpoint text, undoing the String2HexString call
            // in GetJxx405.
            outForDisplayEndpoint = lorrevia.com.Bridge.Common.ConvertMethod.HexString2String(inJxx405);
        }
        #endregion // Jxx
    }
}
