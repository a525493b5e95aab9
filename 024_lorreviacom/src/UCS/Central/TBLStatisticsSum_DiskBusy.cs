/*
 * Accumulates disk busy statistics for one drive into a single summary record. The monitor-record
 * constructor seeds the fields, and Add merges later records by keeping the extreme minimum and
 * maximum and summing watch time and busy total. The reader constructor and GetStatisticsData
 * convert the same five fields to and from the packed StatisticsData string in a fixed order. Keys
 * for linking are built from the drive name.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
	public class TBLStatisticsSum_DiskBusy : TBLStatisticsSum
	{
		private string m_DriveName;
		private double m_WatchTimeMilliSeconds;
		private float m_MinimumBusyPercent;
		private float m_MaximumBusyPercent;
		/// <summary>
		/// Summed busy total; divided by the summed watch time in AverageBusyPercent.
		/// </summary>
		private double m_TotalBusyPercent;

		#region プロパティ
		public string DriveName
		{
			get { return m_DriveName; }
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
				// Zero watch time yields 0 instead of dividing; for example, a total of 4000 over
				// 200 ms gives 20.
				if (m_WatchTimeMilliSeconds == 0)
					return 0;
				else
					return m_TotalBusyPercent / m_WatchTimeMilliSeconds;
			}
		}
		#endregion

		#region プロパティ

		//呼出元：必ず初期化をコーデイングすること
		public TBLStatisticsSum_DiskBusy(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_DiskBusy inTBLStatisticsMonitor_DiskBusy, int inStatisticsTimeZoneMinutes)
			:base(inStatisticsSumType,(TBLStatisticsMonitor)inTBLStatisticsMonitor_DiskBusy,inStatisticsTimeZoneMinutes)
		{
			m_DriveName = inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.DriveName;
			m_WatchTimeMilliSeconds = inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.WatchMilliSeconds;
			m_MinimumBusyPercent = inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.BusyPercent_Min;
			m_MaximumBusyPercent = inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.BusyPercent_Max;
			m_TotalBusyPercent = inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.BusyPercent_Total;
		}
		public void Add(TBLStatisticsMonitor_DiskBusy inTBLStatisticsMonitor_DiskBusy)
		{
			// Watch time and total accumulate across records so the average reflects the whole
			// period.
			m_WatchTimeMilliSeconds += inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.WatchMilliSeconds;

			// The minimum only moves down and the maximum only moves up, so the order in which
			// records are added does not change them.
			if(m_MinimumBusyPercent > inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.BusyPercent_Min)
				m_MinimumBusyPercent = inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.BusyPercent_Min;

			if (m_MaximumBusyPercent < inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.BusyPercent_Max)
				m_MaximumBusyPercent = inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.BusyPercent_Max;

			m_TotalBusyPercent += inTBLStatisticsMonitor_DiskBusy.MNTDiskBusy.BusyPercent_Total;
		}

		//呼出元：必ず初期化をコーデイングすること
		public TBLStatisticsSum_DiskBusy(JxxConst inJxxConst, SqlDataReader inSqlReader)
			:base(inJxxConst, inSqlReader)
		{
			// Positions 0 to 4 hold name, watch time, minimum, maximum and total, written in that
			// order by GetStatisticsData.
			BSTRX rStrList = new BSTRX(base.StatisticsData, BSTRX.StringStyle.Base64Extension);
			m_DriveName = rStrList[0];
			m_WatchTimeMilliSeconds = double.Parse(rStrList[1]);
			m_MinimumBusyPercent = float.Parse(rStrList[2]);
			m_MaximumBusyPercent = float.Parse(rStrList[3]);
			m_TotalBusyPercent = double.Parse(rStrList[4]);
		}
		protected override void GetStatisticsData()
		{
			// The five slots here must stay in step with the parse order in the reader
			// constructor.
			BSTRX rStrList = new BSTRX(5);
			rStrList[0] = m_DriveName;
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
			return TBLMonitorStatus_DiskBusy.SortKey2;
		}
		public override string GetJxx405()
		{
			// The key comes from the status class helper, while DecodeInstanceSortKey below
			// reverses a key with ConvertMethod.HexString2String.
			return TBLMonitorStatus_DiskBusy.GetKeyHex(this.DriveName);
		}

		public static void DecodeInstanceSortKey(string inJxx404, string inJxx405, out string outDriveName)
		{
			outDriveName = ConvertMethod.HexString2String(inJxx405);
		}
		#endregion
	}
}
