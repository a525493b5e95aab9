/*
 * Accumulates disk space usage for one drive, turning byte counts from monitor records into used
 * percentages. The constructor and Add both use the three private helpers to derive a
 * count-weighted used total and the percentages for minimum and maximum use. Add sums the count
 * and the total and widens the minimum and maximum. The reader constructor and GetStatisticsData
 * move the five fields to and from StatisticsData in a fixed order.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
	public class TBLStatisticsSum_DiskSpace : TBLStatisticsSum
	{
		private string m_DriveName;
		private int m_WatchCount;
		private float m_MinimumUsedPercent;
		private float m_MaximumUsedPercent;
		private double m_TotalUsedPercent;//平均値算出用

		#region プロパティ
		public string DriveName
		{
			get { return m_DriveName; }
		}
		
		public int WatchCount
		{
			get { return m_WatchCount; }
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
				// The total was multiplied by each record's WatchCount, so dividing by the summed
				// count gives a weighted mean. With a WatchCount of 0 this double division gives
				// NaN or infinity instead of throwing.
				return m_TotalUsedPercent / m_WatchCount;
			}
		}
		#endregion

		#region プロパティ

		//呼出元：必ず初期化をコーデイングすること
		public TBLStatisticsSum_DiskSpace(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_DiskSpace inTBLStatisticsMonitor_DiskSpace, int inStatisticsTimeZoneMinutes)
			:base(inStatisticsSumType,(TBLStatisticsMonitor)inTBLStatisticsMonitor_DiskSpace,inStatisticsTimeZoneMinutes)
		{
			m_DriveName = inTBLStatisticsMonitor_DiskSpace.MNTDiskSpace.DriveName;
			m_WatchCount = inTBLStatisticsMonitor_DiskSpace.MNTDiskSpace.WatchCount;
			// The total is derived through the helper rather than copied, so this value is already
			// a used percent times the watch count.
			m_TotalUsedPercent = GetUsePercent_Total(inTBLStatisticsMonitor_DiskSpace.MNTDiskSpace);
			m_MinimumUsedPercent = GetUsePercent_Min(inTBLStatisticsMonitor_DiskSpace.MNTDiskSpace);
			m_MaximumUsedPercent = GetUsePercent_Max(inTBLStatisticsMonitor_DiskSpace.MNTDiskSpace);
		}
		private double GetUsePercent_Total(MNTDiskSpace inMNTDiskSpace)
		{
			// Used percent times count: with average capacity 1000, average free space 250 and
			// count 4, this gives 750 × 100 × 4 / 1000 = 300, and 300 / 4 = 75 as the average.
			return (inMNTDiskSpace.CapacityBytes_Average - inMNTDiskSpace.FreeSpaceBytes_Average) * 100d * inMNTDiskSpace.WatchCount / inMNTDiskSpace.CapacityBytes_Average;
		}
		private float GetUsePercent_Min(MNTDiskSpace inMNTDiskSpace)
		{
			// The lowest use comes from the largest free space, for example capacity 1000 with
			// free space 600 gives 40.
			return (float)((inMNTDiskSpace.CapacityBytes_Max - inMNTDiskSpace.FreeSpaceBytes_Max) * 100d / inMNTDiskSpace.CapacityBytes_Max);
		}
		private float GetUsePercent_Max(MNTDiskSpace inMNTDiskSpace)
		{
			// The highest use comes from the smallest free space, for example capacity 1000 with
			// free space 100 gives 90.
			return (float)((inMNTDiskSpace.CapacityBytes_Min - inMNTDiskSpace.FreeSpaceBytes_Min) * 100d / inMNTDiskSpace.CapacityBytes_Min);
		}
		public void Add(TBLStatisticsMonitor_DiskSpace inTBLStatisticsMonitor_DiskSpace)
		{
			// The count and the weighted total must both be added so that AverageUsedPercent stays
			// consistent.
			m_WatchCount += inTBLStatisticsMonitor_DiskSpace.MNTDiskSpace.WatchCount;
			m_TotalUsedPercent += GetUsePercent_Total(inTBLStatisticsMonitor_DiskSpace.MNTDiskSpace);

			float rValue;
			rValue = GetUsePercent_Min(inTBLStatisticsMonitor_DiskSpace.MNTDiskSpace);
			if (m_MinimumUsedPercent > rValue)
				m_MinimumUsedPercent = rValue;
			
			rValue = GetUsePercent_Max(inTBLStatisticsMonitor_DiskSpace.MNTDiskSpace);
			if (m_MaximumUsedPercent < rValue)
				m_MaximumUsedPercent = rValue;
		}
		
		//呼出元：必ず初期化をコーデイングすること
		public TBLStatisticsSum_DiskSpace(JxxConst inJxxConst, SqlDataReader inSqlReader)
			:base(inJxxConst, inSqlReader)
		{
			// Position 1 is an integer count here, not a double watch time as in the busy
			// summaries.
			BSTRX rStrList = new BSTRX(base.StatisticsData, BSTRX.StringStyle.Base64Extension);
			m_DriveName = rStrList[0];
			m_WatchCount = int.Parse(rStrList[1]);
			m_MinimumUsedPercent = float.Parse(rStrList[2]);
			m_MaximumUsedPercent = float.Parse(rStrList[3]);
			m_TotalUsedPercent = double.Parse(rStrList[4]);
		}
		protected override void GetStatisticsData()
		{
			BSTRX rStrList = new BSTRX(5);
			rStrList[0] = m_DriveName;
			rStrList[1] = m_WatchCount.ToString();
			rStrList[2] = m_MinimumUsedPercent.ToString();
			rStrList[3] = m_MaximumUsedPercent.ToString();
			rStrList[4] = m_TotalUsedPercent.ToString();
			StatisticsData = rStrList.Base64Extension;
		}
		#endregion

		#region JxxConstリンク用
		public override int GetJxx401()
		{
			return TBLMonitorStatus_DiskSpace.SortKey2;
		}
		public override string GetJxx405()
		{
			return TBLMonitorStatus_DiskSpace.GetKeyHex(this.DriveName);
		}

		public static void DecodeInstanceSortKey(string inJxx404, string inJxx405, out string outDriveName)
		{
			outDriveName = ConvertMethod.HexString2String(inJxx405);
		}
		#endregion
	}
}
