/*
 * Accumulates CPU busy statistics for one named CPU into a single summary record. The first
 * constructor seeds every field from one monitor record, and Add folds in later records: it keeps
 * the lowest minimum and the highest maximum, and adds to the running watch time and busy total.
 * The second constructor rebuilds the same fields from a database row by parsing StatisticsData.
 * GetStatisticsData writes the fields back in the same positional order. The Jxx methods supply
 * sort keys; one of them is built from the CPU name.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
	public class TBLStatisticsSum_CPUBusy : TBLStatisticsSum
	{
		private string m_CPUName;
		private double m_WatchTimeMilliSeconds;
		private float m_MinimumBusyPercent;
		private float m_MaximumBusyPercent;
		/// <summary>
		/// Running sum of the monitor busy totals. AverageBusyPercent divides it by the summed
		/// watch time, so the two fields must keep growing together.
		/// </summary>
		private double m_TotalBusyPercent;

		#region プロパティ
		public string CPUName
		{
			get { return m_CPUName; }
		}

		public double WatchTimeMilliSeconds
		{
			get { return m_WatchTimeMilliSeconds; }
		}

		public float MinimumBusyPercent
		{
			get { return m_MinimumBusyPercent; }
		}
		
		public float MaximumBusyPercent
		{
			get { return m_MaximumBusyPercent; }
		}
		
		public double AverageBusyPercent
		{
			get
			{
				// With no watch time recorded the average is 0 rather than a division by zero;
				// otherwise, for example, a total of 90000 over 1800 ms gives 50.
				if (m_WatchTimeMilliSeconds == 0)
					return 0;
				else
					return m_TotalBusyPercent / m_WatchTimeMilliSeconds;
			}
		}
		#endregion

		#region プロパティ

		//呼出元：必ず初期化をコーデイングすること
		public TBLStatisticsSum_CPUBusy(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_CPUBusy inTBLStatisticsMonitor_CPUBusy, int inStatisticsTimeZoneMinutes)
			:base(inStatisticsSumType,(TBLStatisticsMonitor)inTBLStatisticsMonitor_CPUBusy,inStatisticsTimeZoneMinutes)
		{
			m_CPUName = inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.CPUName;
			m_WatchTimeMilliSeconds = inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.WatchMilliSeconds;
			m_MinimumBusyPercent = inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.BusyPercent_Min;
			m_MaximumBusyPercent = inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.BusyPercent_Max;
			m_TotalBusyPercent = inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.BusyPercent_Total;
		}
		public void Add(TBLStatisticsMonitor_CPUBusy inTBLStatisticsMonitor_CPUBusy)
		{
			// Watch time and busy total are both added, while minimum and maximum are only
			// compared, so the average stays a ratio over the whole period.
			m_WatchTimeMilliSeconds += inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.WatchMilliSeconds;

			if (m_MinimumBusyPercent > inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.BusyPercent_Min)
				m_MinimumBusyPercent = inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.BusyPercent_Min;

			if (m_MaximumBusyPercent < inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.BusyPercent_Max)
				m_MaximumBusyPercent = inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.BusyPercent_Max;

			m_TotalBusyPercent += inTBLStatisticsMonitor_CPUBusy.MNTCPUBusy.BusyPercent_Total;
		}

		//呼出元：必ず初期化をコーデイングすること
		public TBLStatisticsSum_CPUBusy(JxxConst inJxxConst, SqlDataReader inSqlReader)
			:base(inJxxConst, inSqlReader)
		{
			// Fields are read by position: 0 name, 1 watch time, 2 minimum, 3 maximum, 4 total.
			// This order must match GetStatisticsData or values land in the wrong fields.
			BSTRX rStrList = new BSTRX(base.StatisticsData, BSTRX.StringStyle.Base64Extension);
			m_CPUName = rStrList[0];
			m_WatchTimeMilliSeconds = double.Parse(rStrList[1]);
			m_MinimumBusyPercent = float.Parse(rStrList[2]);
			m_MaximumBusyPercent = float.Parse(rStrList[3]);
			m_TotalBusyPercent = double.Parse(rStrList[4]);
		}
		protected override void GetStatisticsData()
		{
			// Packs exactly five items; adding a field means resizing this list and extending the
			// reader constructor in the same order.
			BSTRX rStrList = new BSTRX(5);
			rStrList[0] = m_CPUName;
			rStrList[1] = m_WatchTimeMilliSeconds.ToString();
			rStrList[2] = m_MinimumBusyPercent.ToString();
			rStrList[3] = m_MaximumBusyPercent.ToString();
			rStrList[4] = m_TotalBusyPercent.ToString();
			StatisticsData = rStrList.Base64Extension;
		}
		#endregion

		#region JxxConstリンク用
		public override int GetJxx401()
		{
			return TBLMonitorStatus_CPUBusy.SortKey2;
		}
		public override string GetJxx405()
		{
			// The CPU name is hex-encoded into the key string; DecodeInstanceSortKey turns such a
			// key back into the name.
			return TBLMonitorStatus_CPUBusy.GetKeyHex(this.CPUName);
		}

		public static void DecodeInstanceSortKey(string inJxx404, string inJxx405, out string outCPUName)
		{
			outCPUName = TBLMonitorStatus_CPUBusy.DecodeKeyHex(inJxx405);
		}
		#endregion
	}
}
