using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// Accumulates HTTP check results for one endpoint: success and failure counts, minimum and
	/// maximum response time, and a summed response time for averaging. The first constructor seeds
	/// these from one monitor record. Add merges later records, but takes timings only from records
	/// that have successes, and seeds them fresh when nothing has succeeded yet. The reader
	/// constructor and GetStatisticsData convert six fields to and from StatisticsData. The key is
	/// the hex-encoded display endpoint.
	/// </summary>
	public class TBLStatisticsSum_Http : TBLStatisticsSum
	{
		private string m_ForDisplayEndpoint;
		private int m_SuccessCount;
		private int m_FailCount;
		private long m_MinimumResponseTimeMilliSeconds;
		private long m_MaximumResponseTimeMilliSeconds;
		/// <summary>
		/// Sum of per-record response values; AverageResponseTimeMilliSeconds divides it by the
		/// total success count.
		/// </summary>
		private long m_TotalAverageResponseTimeMilliSeconds;

		#region プロパティ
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
		
		public long AverageResponseTimeMilliSeconds
		{
			get
			{
				// With no successes the result is 0. Otherwise this is integer division, so a
				// total of 901 over 4 successes gives 225, not 225.25.
				if (m_SuccessCount == 0)
					return 0;
				else
					return m_TotalAverageResponseTimeMilliSeconds / m_SuccessCount;
			}
		}
		#endregion

		#region プロパティ

		//呼出元：必ず初期化をコーデイングすること
		public TBLStatisticsSum_Http(StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsMonitor_Http inTBLStatisticsMonitor_Http, int inStatisticsTimeZoneMinutes)
			:base(inStatisticsSumType,(TBLStatisticsMonitor)inTBLStatisticsMonitor_Http,inStatisticsTimeZoneMinutes)
		{
			m_ForDisplayEndpoint = inTBLStatisticsMonitor_Http.MNTHttp.ForDisplayEndpoint;
			m_SuccessCount = inTBLStatisticsMonitor_Http.MNTHttp.SuccessCount;
			m_FailCount = inTBLStatisticsMonitor_Http.MNTHttp.FailCount;
			m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Http.MNTHttp.MinimumResponseTimeMilliSeconds;
			m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Http.MNTHttp.MaximumResponseTimeMilliSeconds;
			m_TotalAverageResponseTimeMilliSeconds = inTBLStatisticsMonitor_Http.MNTHttp.TotalAverageResponseTimeMilliSeconds;
		}
		public void Add(TBLStatisticsMonitor_Http inTBLStatisticsMonitor_Http)
		{
			m_ForDisplayEndpoint = inTBLStatisticsMonitor_Http.MNTHttp.ForDisplayEndpoint;//Endpointは常時変わりそうなので毎回更新する

			// Records with no successes contribute no timings, so their minimum and maximum cannot
			// skew the results.
			if (inTBLStatisticsMonitor_Http.MNTHttp.SuccessCount != 0)
			{
				// While the accumulated success count is still 0, the stored timings are replaced
				// rather than compared, so the values seeded from a record without successes are
				// discarded.
				if (m_SuccessCount == 0)
				{
					m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Http.MNTHttp.MinimumResponseTimeMilliSeconds;
					m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Http.MNTHttp.MaximumResponseTimeMilliSeconds;
					m_TotalAverageResponseTimeMilliSeconds = inTBLStatisticsMonitor_Http.MNTHttp.TotalAverageResponseTimeMilliSeconds;
				}
				else
				{
					// Only reached when both sides have successes; the minimum moves down, the
					// maximum moves up, and the totals add.
					if (m_MinimumResponseTimeMilliSeconds > inTBLStatisticsMonitor_Http.MNTHttp.MinimumResponseTimeMilliSeconds)
						m_MinimumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Http.MNTHttp.MinimumResponseTimeMilliSeconds;

					if (m_MaximumResponseTimeMilliSeconds < inTBLStatisticsMonitor_Http.MNTHttp.MaximumResponseTimeMilliSeconds)
						m_MaximumResponseTimeMilliSeconds = inTBLStatisticsMonitor_Http.MNTHttp.MaximumResponseTimeMilliSeconds;

					m_TotalAverageResponseTimeMilliSeconds += inTBLStatisticsMonitor_Http.MNTHttp.TotalAverageResponseTimeMilliSeconds;
				}
			}

			// Counts are added after the timing branch because the branch tests the old
			// m_SuccessCount. Moving these lines up would skip the first-success seeding.
			m_SuccessCount += inTBLStatisticsMonitor_Http.MNTHttp.SuccessCount;
			m_FailCount += inTBLStatisticsMonitor_Http.MNTHttp.FailCount;
		}

		//呼出元：必ず初期化をコーデイングすること
		public TBLStatisticsSum_Http(JxxConst inJxxConst, SqlDataReader inSqlReader)
			:base(inJxxConst, inSqlReader)
		{
			// Six positions: endpoint, success count, failure count, minimum, maximum, total. They
			// must match GetStatisticsData.
			BSTRX rStrList = new BSTRX(base.StatisticsData, BSTRX.StringStyle.Base64Extension);
			m_ForDisplayEndpoint = rStrList[0];
			m_SuccessCount = int.Parse(rStrList[1]);
			m_FailCount = int.Parse(rStrList[2]);
			m_MinimumResponseTimeMilliSeconds = long.Parse(rStrList[3]);
			m_MaximumResponseTimeMilliSeconds = long.Parse(rStrList[4]);
			m_TotalAverageResponseTimeMilliSeconds = long.Parse(rStrList[5]);
		}
		protected override void GetStatisticsData()
		{
			BSTRX rStrList = new BSTRX(6);
			rStrList[0] = m_ForDisplayEndpoint;
			rStrList[1] = m_SuccessCount.ToString();
			rStrList[2] = m_FailCount.ToString();
			rStrList[3] = m_MinimumResponseTimeMilliSeconds.ToString();
			rStrList[4] = m_MaximumResponseTimeMilliSeconds.ToString();
			rStrList[5] = m_TotalAverageResponseTimeMilliSeconds.ToString();
			StatisticsData = rStrList.Base64Extension;
		}
		#endregion

		#region JxxConstリンク用
		public override int GetJxx401()
		{
			return TBLMonitorStatus_Http.SortKey2;
		}
		public override string GetJxx405()
		{
			// The endpoint string itself, hex-encoded, forms the key. Because Add overwrites the
			// endpoint, the key follows the last record added.
			return ConvertMethod.String2HexString(this.ForDisplayEndpoint);
		}

		public static void DecodeInstanceSortKey(string inJxx404, string inJxx405, out string outForDisplayEndpoint)
		{
			outForDisplayEndpoint = ConvertMethod.HexString2String(inJxx405);
		}
		#endregion
	}
}
