/*
 * Summarises virtual memory usage over time for one monitored source, as watched minutes, minimum
 * and maximum used percent, and a minute-weighted percent total. Each
 * TBLStatisticsMonitor_VirtualMemory record is converted from its capacity and free-space bytes
 * into percentages. The first record seeds the summary and Add merges later ones. The four values
 * round-trip through StatisticsData as Base64Extension text, so GetStatisticsData and the reader
 * constructor must keep the same slot order.
 */
namespace lorrevia.com.UCS.Central
{
	/// <summary>
    /// z[XÌvZ õ
	/// </summary>
	public class TBLStatisticsSum_VirtualMemory : TBLStatisticsSum
	{
#region Member
        /// <summary>
        /// m§sÂ ÔiP: ª
        /// </summary>
        private double m_WatchMinutes;

        /// <summary>
        /// gpáPüid³ÊPÊÅi[j
        /// </summary>
        private float m_MinimumUsedPercent;

        /// <summary>
        /// gpáÅÊid³ÊPÊÅion
        /// </summary>
        private float m_MaximumUsedPercent;

        /// <summary>
        /// gpáÏÍdx(P: %ÜÅ)
        /// </summary>
        private double m_TotalUsedPercent;
#endregion // Member

#region Property
        public double WatchMinutes
        {
            get { return m_WatchMinutes; }
        }
        public float MinimumUsedPercent
        {
            get { return m_MinimumUsedPercent; }
        }
        public float MaximumUsedPercent
        {
            get { return m_MaximumUsedPercent; }
        }
        /// <summary>
        /// This is a minute-weighted mean. A 10-minute record at 75% adds 750 and a 30-minute
        /// record at 50% adds 1500, so 2250 over 40 minutes gives 56.25. With zero watch minutes
        /// this double division yields NaN or Infinity instead of throwing.
        /// </summary>
        public double AverageUsedPercent
        {
            get { return (m_TotalUsedPercent / m_WatchMinutes); }
        }
#endregion // Property

#region Constructor
		/// <summary>
        /// RXgN^  z[Xv õ
		/// </summary>
		/// <param name="inStatisticsSumType">vÛÇoÝP</param>
        /// <param name="inTBLStatisticsMonitor_VirtualMemory">CfNX</param>
		/// <param name="inStatisticsTimeZoneMinutes">õæ¾TCY(P: ªÔ)</param>
        public TBLStatisticsSum_VirtualMemory(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_VirtualMemory inTBLStatisticsMonitor_VirtualMemory, int inStatisticsTimeZoneMinutes)
            : base(inStatisticsSumType, inTBLStatisticsMonitor_VirtualMemory, inStatisticsTimeZoneMinutes)
        {
            m_WatchMinutes = inTBLStatisticsMonitor_VirtualMemory.MNTVirtualMemory.WatchMinutes;
            m_TotalUsedPercent = GetUsePercent_Total(inTBLStatisticsMonitor_VirtualMemory.MNTVirtualMemory);
            m_MinimumUsedPercent = GetUsePercent_Min(inTBLStatisticsMonitor_VirtualMemory.MNTVirtualMemory);
            m_MaximumUsedPercent = GetUsePercent_Max(inTBLStatisticsMonitor_VirtualMemory.MNTVirtualMemory);
        }

        /// <summary>
        /// Multiplies used percent by minutes before dividing by capacity. For example, capacity
        /// 1000, average free 250 and 10 minutes gives 750*100*10/1000 = 750.
        /// </summary>
        private double GetUsePercent_Total(lorrevia.com.UCS.Monitor.MNTVirtualMemory inMNTVirtualMemory) { return (inMNTVirtualMemory.CapacityBytes - inMNTVirtualMemory.FreeSpaceBytes_Average) * 100d * inMNTVirtualMemory.WatchMinutes / inMNTVirtualMemory.CapacityBytes; }
        /// <summary>
        /// The lowest use comes from the highest free space: capacity 1000 with a maximum free of
        /// 400 gives 60. GetUsePercent_Max likewise uses the minimum free space.
        /// </summary>
        private float GetUsePercent_Min(lorrevia.com.UCS.Monitor.MNTVirtualMemory inMNTVirtualMemory) { return (float)((inMNTVirtualMemory.CapacityBytes - inMNTVirtualMemory.FreeSpaceBytes_Max) * 100d / inMNTVirtualMemory.CapacityBytes); }
        private float GetUsePercent_Max(lorrevia.com.UCS.Monitor.MNTVirtualMemory inMNTVirtualMemory) { return (float)((inMNTVirtualMemory.CapacityBytes - inMNTVirtualMemory.FreeSpaceBytes_Min) * 100d / inMNTVirtualMemory.CapacityBytes); }

        /// <summary>
        /// õÏùÌÇÁ
        /// </summary>
        /// <param name="inTBLStatisticsMonitor_VirtualMemory">Æ¯}]XÊõ</param>
        public void Add(TBLStatisticsMonitor_VirtualMemory inTBLStatisticsMonitor_VirtualMemory)
        {
            // Minutes and the weighted total grow together, so AverageUsedPercent stays total over
            // minutes. There is no zero-success branch here: min and max are compared against the
            // values seeded by the first constructor.
            m_WatchMinutes += inTBLStatisticsMonitor_VirtualMemory.MNTVirtualMemory.WatchMinutes;

            m_TotalUsedPercent += GetUsePercent_Total(inTBLStatisticsMonitor_VirtualMemory.MNTVirtualMemory);

            float x = GetUsePercent_Min(inTBLStatisticsMonitor_VirtualMemory.MNTVirtualMemory);
            if (m_MinimumUsedPercent > x)
                m_MinimumUsedPercent = x;

            float x2 = GetUsePercent_Max(inTBLStatisticsMonitor_VirtualMemory.MNTVirtualMemory);
            if (m_MaximumUsedPercent < x2)
                m_MaximumUsedPercent = x2;
        }

        /// <summary>
        /// RXgN^(IuWFNg¶¬)
        /// </summary>
        public TBLStatisticsSum_VirtualMemory(JxxConst inJxxConst, System.Data.SqlClient.SqlDataReader inSqlReader)
            : base(inJxxConst, inSqlReader)
        {
            lorrevia.com.Bridge.Common.BSTRX x = new lorrevia.com.Bridge.Common.BSTRX(this.StatisticsData, lorrevia.com.Bridge.Common.BSTRX.StringStyle.Base64Extension);

            // The slots are read in the order GetStatisticsData writes them. double.Parse and
            // float.Parse use the current culture, as ToString does, so the decimal separator must
            // match the culture that wrote the text.
            m_WatchMinutes = double.Parse(x[0]);
            m_MinimumUsedPercent = float.Parse(x[1]);
            m_MaximumUsedPercent = float.Parse(x[2]);
            m_TotalUsedPercent = double.Parse(x[3]);
        }
#endregion // Constructor

        /// <summary>
        /// Ä¶Ài(StatisticsDataÌZbg)
        /// </summary>
        protected override void GetStatisticsData()
        {
            // Four slots, in the order minutes, min, max, weighted total. Reordering them would
            // break the reader constructor.
            lorrevia.com.Bridge.Common.BSTRX x = new lorrevia.com.Bridge.Common.BSTRX(4);
            x[0] = m_WatchMinutes.ToString();
            x[1] = m_MinimumUsedPercent.ToString();
            x[2] = m_MaximumUsedPercent.ToString();
            x[3] = m_TotalUsedPercent.ToString();

            this.StatisticsData = x.Base64Extension;
        }

        #region Jxx

        /// <summary>
        /// Jxx403ot®æ¾(IuWFNgPÊÅ\[g)
        /// </summary>
        /// <returns>Jxx403ot</returns>
        public override int GetJxx401() { return TBLMonitorStatus_VirtualMemory.SortKey2; }
        #endregion // Jxx
    }
}
