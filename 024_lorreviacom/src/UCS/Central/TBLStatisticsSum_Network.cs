/*
 * Accumulates network throughput for one network adapter, separately for received and sent bytes
 * per second. The first constructor sets both the minimum and the maximum of each direction to the
 * record's single rate, and takes the running totals from the record's total fields. Add then sums
 * watch minutes and totals and widens the minimum and maximum. The reader constructor and
 * GetStatisticsData move eight fields to and from StatisticsData in one fixed order. The key is
 * the hex-encoded adapter name.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
	public class TBLStatisticsSum_Network : TBLStatisticsSum
	{
		private string m_NICName;
		private double m_WatchMinutes;
		private float m_MinimumReceiveBytesPerSec;
		private float m_MaximumReceiveBytesPerSec;
		/// <summary>
		/// Running total of received rates; divided by the summed watch minutes to give
		/// AverageReceiveBytesPerSec.
		/// </summary>
		private double m_TotalReceiveBytesPerSec;
		private float m_MinimumSentBytesPerSec;
		private float m_MaximumSentBytesPerSec;
		private double m_TotalSentBytesPerSec;

		#region プロパティ
		public string NICName
		{
			get { return m_NICName; }
		}
		
		public double WatchMinutes
		{
			get { return m_WatchMinutes; }
		}

		public float MinimumReceiveBytesPerSec
		{
			get { return m_MinimumReceiveBytesPerSec; }
		}

		public float MaximumReceiveBytesPerSec
		{
			get { return m_MaximumReceiveBytesPerSec; }
		}
		
		public double TotalReceiveBytesPerSec
		{
			get { return m_TotalReceiveBytesPerSec; }
		}
		
		public double AverageReceiveBytesPerSec
		{
			get
			{
				// No watch minutes means an average of 0. Otherwise, for example, a total of 6000
				// over 60 minutes gives 100.
				if (m_WatchMinutes == 0)
					return 0;
				else
					return m_TotalReceiveBytesPerSec / m_WatchMinutes;
			}
		}

		public float MinimumSentBytesPerSec
		{
			get { return m_MinimumSentBytesPerSec; }
		}

		public float MaximumSentBytesPerSec
		{
			get { return m_MaximumSentBytesPerSec; }
		}
		
		public double TotalSentBytesPerSec
		{
			get { return m_TotalSentBytesPerSec; }
		}
		
		public double AverageSentBytesPerSec
		{
			get
			{
				if (m_WatchMinutes == 0)
					return 0;
				else
					return m_TotalSentBytesPerSec / m_WatchMinutes;
			}
		}
		#endregion

		#region プロパティ

		//呼出元：必ず初期化をコーデイングすること
		public TBLStatisticsSum_Network(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_Network inTBLStatisticsMonitor_Network, int inStatisticsTimeZoneMinutes)
			:base(inStatisticsSumType,(TBLStatisticsMonitor)inTBLStatisticsMonitor_Network,inStatisticsTimeZoneMinutes)
		{
			m_NICName = inTBLStatisticsMonitor_Network.MNTNetwork.NICName;
			m_WatchMinutes = inTBLStatisticsMonitor_Network.MNTNetwork.WatchMinutes;

			// One record has a single rate, so it starts as both the minimum and the maximum;
			// later records widen the range through Add.
			m_MinimumReceiveBytesPerSec = inTBLStatisticsMonitor_Network.MNTNetwork.ReceivedBytesPerSec;
			m_MaximumReceiveBytesPerSec = inTBLStatisticsMonitor_Network.MNTNetwork.ReceivedBytesPerSec;
			m_TotalReceiveBytesPerSec = inTBLStatisticsMonitor_Network.MNTNetwork.TotalReceivedBytesPerSec;

			// Sent values are seeded the same way as received, from SentBytesPerSec for the range
			// and TotalSentBytesPerSec for the sum.
			m_MinimumSentBytesPerSec = inTBLStatisticsMonitor_Network.MNTNetwork.SentBytesPerSec;
			m_MaximumSentBytesPerSec = inTBLStatisticsMonitor_Network.MNTNetwork.SentBytesPerSec;
			m_TotalSentBytesPerSec = inTBLStatisticsMonitor_Network.MNTNetwork.TotalSentBytesPerSec;
		}
		public void Add(TBLStatisticsMonitor_Network inTBLStatisticsMonitor_Network)
		{
			// Watch minutes are the shared divisor for both averages, so they are added once per
			// record.
			m_WatchMinutes += inTBLStatisticsMonitor_Network.MNTNetwork.WatchMinutes;

			// The minimum and maximum are compared against the record's single rate, not against
			// its total.
			if(m_MinimumReceiveBytesPerSec > inTBLStatisticsMonitor_Network.MNTNetwork.ReceivedBytesPerSec)
				m_MinimumReceiveBytesPerSec = inTBLStatisticsMonitor_Network.MNTNetwork.ReceivedBytesPerSec;

			if (m_MaximumReceiveBytesPerSec < inTBLStatisticsMonitor_Network.MNTNetwork.ReceivedBytesPerSec)
				m_MaximumReceiveBytesPerSec = inTBLStatisticsMonitor_Network.MNTNetwork.ReceivedBytesPerSec;

			m_TotalReceiveBytesPerSec += inTBLStatisticsMonitor_Network.MNTNetwork.TotalReceivedBytesPerSec;

			if(m_MinimumSentBytesPerSec > inTBLStatisticsMonitor_Network.MNTNetwork.SentBytesPerSec)
				m_MinimumSentBytesPerSec = inTBLStatisticsMonitor_Network.MNTNetwork.SentBytesPerSec;

			if (m_MaximumSentBytesPerSec < inTBLStatisticsMonitor_Network.MNTNetwork.SentBytesPerSec)
				m_MaximumSentBytesPerSec = inTBLStatisticsMonitor_Network.MNTNetwork.SentBytesPerSec;

			// The sent total is added on the same call as the received total, so both averages
			// share one period.
			m_TotalSentBytesPerSec += inTBLStatisticsMonitor_Network.MNTNetwork.TotalSentBytesPerSec;
		}
		
		//呼出元：必ず初期化をコーデイングすること
		public TBLStatisticsSum_Network(JxxConst inJxxConst, SqlDataReader inSqlReader)
			:base(inJxxConst, inSqlReader)
		{
			// Positions: 0 name, 1 watch minutes, 2 to 4 received minimum, maximum and total, 5 to
			// 7 sent minimum, maximum and total. They must match GetStatisticsData.
			BSTRX rStrList = new BSTRX(base.StatisticsData, BSTRX.StringStyle.Base64Extension);
			m_NICName = rStrList[0];
			m_WatchMinutes = double.Parse(rStrList[1]);
			m_MinimumReceiveBytesPerSec = float.Parse(rStrList[2]);
			m_MaximumReceiveBytesPerSec = float.Parse(rStrList[3]);
			m_TotalReceiveBytesPerSec = double.Parse(rStrList[4]);
			m_MinimumSentBytesPerSec = float.Parse(rStrList[5]);
			m_MaximumSentBytesPerSec = float.Parse(rStrList[6]);
			m_TotalSentBytesPerSec = double.Parse(rStrList[7]);
		}
		protected override void GetStatisticsData()
		{
			// Eight slots, filled in the same order the reader constructor parses them.
			BSTRX rStrList = new BSTRX(8);
			rStrList[0] = m_NICName;
			rStrList[1] = m_WatchMinutes.ToString();
			rStrList[2] = m_MinimumReceiveBytesPerSec.ToString();
			rStrList[3] = m_MaximumReceiveBytesPerSec.ToString();
			rStrList[4] = m_TotalReceiveBytesPerSec.ToString();
			rStrList[5] = m_MinimumSentBytesPerSec.ToString();
			rStrList[6] = m_MaximumSentBytesPerSec.ToString();
			rStrList[7] = m_TotalSentBytesPerSec.ToString();
			StatisticsData = rStrList.Base64Extension;
		}
		#endregion

		#region JxxConstリンク用
		public override int GetJxx401()
		{
			// A fixed literal value, not read from a status class as the other summaries do.
			return 3900;
		}
		public override string GetJxx405()
		{
			// The adapter name is hex-encoded to form the key; DecodeInstanceSortKey reverses it
			// with HexString2String.
			return ConvertMethod.String2HexString(this.NICName);
		}
		
		public static void DecodeInstanceSortKey(string inJxx404, string inJxx405, out string outNICName)
		{
			outNICName = ConvertMethod.HexString2String(inJxx405);
		}
		#endregion
	}
}
