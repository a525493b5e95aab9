/*
 * Accumulates physical memory usage for the host, turning capacity and free-byte figures into used
 * percentages weighted by watch minutes. The constructor and Add derive the total, the minimum and
 * the maximum through the three helpers. Add then sums minutes and totals and widens the minimum
 * and maximum. The reader constructor and GetStatisticsData convert four fields to and from
 * StatisticsData with no name field. Only GetJxx401 is overridden in the link region.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
	public class TBLStatisticsSum_PhysicalMemory : TBLStatisticsSum
	{
		private double m_WatchMinutes;
		private float m_MinimumUsedPercent;
		private float m_MaximumUsedPercent;
		private double m_TotalUsedPercent;//平均値算出用

		#region プロパティ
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
		
		public double AverageUsedPercent
		{
			get
			{
				// The total was weighted by minutes, so dividing by the summed minutes gives the
				// mean percent. With 0 minutes this double division yields NaN or infinity instead
				// of throwing.
				return m_TotalUsedPercent / m_WatchMinutes;
			}
		}
		#endregion

		#region プロパティ

		//呼出元：必ず初期化をコーデイングすること
		public TBLStatisticsSum_PhysicalMemory(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_PhysicalMemory inTBLStatisticsMonitor_PhysicalMemory, int inStatisticsTimeZoneMinutes)
			:base(inStatisticsSumType,(TBLStatisticsMonitor)inTBLStatisticsMonitor_PhysicalMemory,inStatisticsTimeZoneMinutes)
		{
			m_WatchMinutes = inTBLStatisticsMonitor_PhysicalMemory.MNTPhysicalMemory.WatchMinutes;
			// The total must be derived with the same minutes weighting that Add uses, or the
			// average drifts.
			m_TotalUsedPercent = GetUsePercent_Total(inTBLStatisticsMonitor_PhysicalMemory.MNTPhysicalMemory);
			m_MinimumUsedPercent = GetUsePercent_Min(inTBLStatisticsMonitor_PhysicalMemory.MNTPhysicalMemory);
			m_MaximumUsedPercent = GetUsePercent_Max(inTBLStatisticsMonitor_PhysicalMemory.MNTPhysicalMemory);
		}
		private double GetUsePercent_Total(MNTPhysicalMemory inMNTPhysicalMemory)
		{
			// For example, capacity 8000, average free space 2000 and 10 minutes gives 6000 × 100
			// × 10 / 8000 = 750, which averages to 75.
			return (inMNTPhysicalMemory.CapacityBytes - inMNTPhysicalMemory.FreeSpaceBytes_Average) * 100d * inMNTPhysicalMemory.WatchMinutes / inMNTPhysicalMemory.CapacityBytes;
		}
		private float GetUsePercent_Min(MNTPhysicalMemory inMNTPhysicalMemory)
		{
			// The lowest use comes from the most free memory, so capacity 8000 with 4000 free
			// gives 50.
			return (float)((inMNTPhysicalMemory.CapacityBytes - inMNTPhysicalMemory.FreeSpaceBytes_Max) * 100d / inMNTPhysicalMemory.CapacityBytes);
		}
		private float GetUsePercent_Max(MNTPhysicalMemory inMNTPhysicalMemory)
		{
			// The highest use comes from the least free memory, so capacity 8000 with 800 free
			// gives 90.
			return (float)((inMNTPhysicalMemory.CapacityBytes - inMNTPhysicalMemory.FreeSpaceBytes_Min) * 100d / inMNTPhysicalMemory.CapacityBytes);
		}
		public void Add(TBLStatisticsMonitor_PhysicalMemory inTBLStatisticsMonitor_PhysicalMemory)
		{
			// Minutes and the weighted total are added together; the minimum and maximum are only
			// compared.
			m_WatchMinutes += inTBLStatisticsMonitor_PhysicalMemory.MNTPhysicalMemory.WatchMinutes;
			m_TotalUsedPercent += GetUsePercent_Total(inTBLStatisticsMonitor_PhysicalMemory.MNTPhysicalMemory);

			float rValue;
			rValue = GetUsePercent_Min(inTBLStatisticsMonitor_PhysicalMemory.MNTPhysicalMemory);
			if (m_MinimumUsedPercent > rValue)
				m_MinimumUsedPercent = rValue;
			
			rValue = GetUsePercent_Max(inTBLStatisticsMonitor_PhysicalMemory.MNTPhysicalMemory);
			if (m_MaximumUsedPercent < rValue)
				m_MaximumUsedPercent = rValue;
		}

		//呼出元：必ず初期化をコーデイングすること
		public TBLStatisticsSum_PhysicalMemory(JxxConst inJxxConst, SqlDataReader inSqlReader)
			:base(inJxxConst, inSqlReader)
		{
			// There is no name here, so position 0 is watch minutes, followed by minimum, maximum
			// and total, as written by GetStatisticsData.
			BSTRX rStrList = new BSTRX(base.StatisticsData, BSTRX.StringStyle.Base64Extension);
			m_WatchMinutes = double.Parse(rStrList[0]);
			m_MinimumUsedPercent = float.Parse(rStrList[1]);
			m_MaximumUsedPercent = float.Parse(rStrList[2]);
			m_TotalUsedPercent = double.Parse(rStrList[3]);
		}
		protected override void GetStatisticsData()
		{
			// Four slots, in the same order that the reader constructor parses them.
			BSTRX rStrList = new BSTRX(4);
			rStrList[0] = m_WatchMinutes.ToString();
			rStrList[1] = m_MinimumUsedPercent.ToString();
			rStrList[2] = m_MaximumUsedPercent.ToString();
			rStrList[3] = m_TotalUsedPercent.ToString();
			StatisticsData = rStrList.Base64Extension;
		}
		#endregion

		#region JxxConstリンク用
		public override int GetJxx401()
		{
			// The sort key comes from the physical memory status class.
			return TBLMonitorStatus_PhysicalMemory.SortKey2;
		}
		#endregion
	}
}
