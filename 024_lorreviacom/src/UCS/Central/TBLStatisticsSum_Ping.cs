/*
 * Accumulates ping results for one endpoint into a single summary row. The first constructor seeds
 * the success and fail counts and the response-time figures from a TBLStatisticsMonitor_Ping's
 * MNTPing, and each later Add merges another such record into them. GetStatisticsData packs the
 * six fields into a BSTRX and stores them in StatisticsData as Base64Extension text. The reader
 * constructor unpacks the same six slots, so both must keep one slot order. The average is not
 * stored: it is derived on read by dividing the summed response-time total by the success count.
 */
namespace lorrevia.com.UCS.Central
{
	/// <summary>
    ///  ping õ│x
	/// </summary>
	public class TBLStatisticsSum_Ping : TBLStatisticsSum
	{
#region Member
        /// <summary>
        /// úÉInh
        /// </summary>
        private string m_ForDisplayEndpoint;

        /// <summary>
        /// I¹ñ
        /// </summary>
        private int m_SuccessCount;

        /// <summary>
        /// sñ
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
        /// Uses integer division, so a total of 300 over 4 successes gives 75, and 302 over 4 also
        /// gives 75 because the remainder is dropped. With no successes it returns 0 instead of
        /// dividing, which would throw DivideByZeroException.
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
        /// RXgN^  ping õ
		/// </summary>
		/// <param name="inStatisticsSumType">vÛÇoÝP</param>
        /// <param name="inTBLStatisticsMonitor_Ping">CfNX</param>
		/// <param name="inStatisticsTimeZoneMinutes">õæ¾TCY(P: ªÔ)</param>
        public TBLStatisticsSum_Ping(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_Ping inTBLStatisticsMonitor_Ping, int inStatisticsTimeZoneMinutes)
            : base(inStatisticsSumType, inTBLStatisticsMonitor_Ping, inStatisticsTimeZoneMinutes)
        {
            // Every field is copied straight from the first monitor record. Later records for the
            // same group are merged through Add.
            m_ForDisplayEndpoint = inTBLStatisticsMonitor_Ping.MNTPing.ForDisplayEndpoint;
            m_SuccessCount = inTBLStatisticsMonitor_Ping.MNTPing.SuccessCount;
            m_FailCount = inTBLStatisticsMonitor_Ping.MNTPing.FailCount;
            m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Ping.MNTPing.MinimumResponseTimeMilliSeconds;
            m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Ping.MNTPing.MaximumResponseTimeMilliSeconds;
            m_TotalAverageResponseTimeMilliSeconds = inTBLStatisticsMonitor_Ping.MNTPing.TotalAverageResponseTimeMilliSeconds;
		}

        /// <summary>
        /// õÏùÌÇÁ
        /// </summary>
        /// <param name="inTBLStatisticsMonitor_Ping">Æ¯}]XÊõ</param>
        public void Add(TBLStatisticsMonitor_Ping inTBLStatisticsMonitor_Ping)
        {
            // Each added record overwrites the endpoint text, so the last record added wins.
            m_ForDisplayEndpoint = inTBLStatisticsMonitor_Ping.MNTPing.ForDisplayEndpoint;

            // A record with zero successes leaves min, max and total untouched, so its
            // response-time fields never reach the summary. Its counts are still added below.
            if (inTBLStatisticsMonitor_Ping.MNTPing.SuccessCount != 0)
            {
                // This runs before the counts are added at the end of the method, so it tests
                // whether the summary so far had any success. If it had none, its min and max are
                // not real measurements, such as a 0 from a record with only failures. They are
                // replaced outright, because comparing against them would keep that 0 as the
                // minimum.
                if (m_SuccessCount == 0)
                {
                    m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Ping.MNTPing.MinimumResponseTimeMilliSeconds;
                    m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Ping.MNTPing.MaximumResponseTimeMilliSeconds;
                    m_TotalAverageResponseTimeMilliSeconds = inTBLStatisticsMonitor_Ping.MNTPing.TotalAverageResponseTimeMilliSeconds;
                }
                else
                {
                    // Keeps the smaller minimum and the larger maximum. For example, a stored min
                    // of 20 and an incoming min of 12 gives 12.
                    if (m_MinimumResponseTimeMilliSeconds > inTBLStatisticsMonitor_Ping.MNTPing.MinimumResponseTimeMilliSeconds)
                        m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Ping.MNTPing.MinimumResponseTimeMilliSeconds;

                    if (m_MaximumResponseTimeMilliSeconds < inTBLStatisticsMonitor_Ping.MNTPing.MaximumResponseTimeMilliSeconds)
                        m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Ping.MNTPing.MaximumResponseTimeMilliSeconds;

                    // The totals are summed so that AverageResponseTimeMilliSeconds can divide
                    // them by the summed success count.
                    m_TotalAverageResponseTimeMilliSeconds += inTBLStatisticsMonitor_Ping.MNTPing.TotalAverageResponseTimeMilliSeconds;
                }
            }
            // The counts are added for every record. This has to come after the branch above,
            // which reads the old success count.
            m_SuccessCount += inTBLStatisticsMonitor_Ping.MNTPing.SuccessCount;
            m_FailCount += inTBLStatisticsMonitor_Ping.MNTPing.FailCount;
        }

        /// <summary>
        /// RXgN^(IuWFNg¶¬)
        /// </summary>
        public TBLStatisticsSum_Ping(JxxConst inJxxConst, System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inJxxConst, inSqlReader)
        {
            // Reads the StatisticsData text as Base64Extension and splits it into the slots that
            // GetStatisticsData wrote. Slots 0 to 5 must match that order exactly, and int.Parse
            // or long.Parse throws FormatException on any slot that is not a number.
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
            // Six slots, one per field. The reader constructor depends on this order, and each
            // number is written with ToString so that the Parse calls there can read it back.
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
        public override int GetJxx401() { return TBLMonitorStatus_Ping.SortKey2; }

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
            // Reverses GetJxx405 by converting the hex text made by String2HexString back into the
            // display endpoint.
            outForDisplayEndpoint = lorrevia.com.Bridge.Common.ConvertMethod.HexString2String(inJxx405);
        }
        #endregion // Jxx
    }
}
