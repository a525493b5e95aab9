/*
 * Per-month usage counters: DailyCount holds one int per day of a month for one CounterTypeCode,
 * and DailyCounts bundles seventeen such counters, all for the same year and month.
 */
using System;

namespace lorrevia.com.UCS.Central
{
	public class DailyCount
	{
		/// <summary>
		/// Null until TotalCount is first read; it then keeps that sum and is never recomputed, so
		/// later changes to Counts or its elements do not change TotalCount.
		/// </summary>
		private int? m_TotalCount;
		public int YYYY { get; private set; }
		public int MM { get; private set; }
		public CounterTypeCode CounterType { get; private set; }
		public int TotalCount
		{
			get
			{
				if( !m_TotalCount.HasValue )
				{
					int lSumCount = 0;
					foreach( int lCount in this.Counts )
					{
						lSumCount += lCount;
					}
					m_TotalCount = lSumCount;
				}
				return m_TotalCount.Value;
			}
		}
		/// <summary>
		/// Index 0 is the first day of the month, and the length set by the constructor equals the
		/// number of days in that month.
		/// </summary>
		public int[] Counts { get; set; }

		public DailyCount( int inYYYY, int inMM, CounterTypeCode inCounterType )
		{
			this.YYYY = inYYYY;
			this.MM = inMM;
			this.CounterType = inCounterType;
			// DaysInMonth gives 28 to 31, for example 29 for February of a leap year; a month
			// outside 1 to 12 or a year outside 1 to 9999 makes it throw
			// ArgumentOutOfRangeException.
			this.Counts = new int[DateTime.DaysInMonth( this.YYYY, this.MM )];

			for( int i=0; i < Counts.Length; i++ )
			{
				Counts[i] = 0;
			}
		}
	}
	public class DailyCounts
	{
		/// <summary>
		/// Every counter is built here with the same year and month, so an invalid month throws
		/// from the first DailyCount before any property is set.
		/// </summary>
		public DailyCounts( int inYYYY, int inMM )
		{
			this.Resource = new DailyCount( inYYYY, inMM, CounterTypeCode.Resource );
			this.Process_Service = new DailyCount( inYYYY, inMM, CounterTypeCode.Process_Service );
			this.Log = new DailyCount( inYYYY, inMM, CounterTypeCode.Log );
			this.SendCommand = new DailyCount( inYYYY, inMM, CounterTypeCode.SendCommand );
			this.Custom0 = new DailyCount( inYYYY, inMM, CounterTypeCode.Custom0 );
			this.Custom1 = new DailyCount( inYYYY, inMM, CounterTypeCode.Custom1 );
			this.EndpointWatch = new DailyCount( inYYYY, inMM, CounterTypeCode.EndpointWatch );
			this.APIWatch = new DailyCount( inYYYY, inMM, CounterTypeCode.APIWatch );
			this.Notification = new DailyCount( inYYYY, inMM, CounterTypeCode.Notification );
			this.SendMail = new DailyCount( inYYYY, inMM, CounterTypeCode.SendMail );
			this.WebHook = new DailyCount( inYYYY, inMM, CounterTypeCode.WebHook );
			this.CallPhone_Japan = new DailyCount( inYYYY, inMM, CounterTypeCode.CallPhone_Japan );
			this.CallPhone_Other = new DailyCount( inYYYY, inMM, CounterTypeCode.CallPhone_Other );
			this.CallPhone_Request_Automatic = new DailyCount( inYYYY, inMM, CounterTypeCode.CallPhone_Request_Automatic );
			this.CallPhone_Request_Manual = new DailyCount( inYYYY, inMM, CounterTypeCode.CallPhone_Request_Manual );
			this.CallPhone_Request_NumberCheck = new DailyCount( inYYYY, inMM, CounterTypeCode.CallPhone_Request_NumberCheck );
			this.AccessAPI = new DailyCount( inYYYY, inMM, CounterTypeCode.AccessAPI );
		}
		public DailyCount Resource { get; private set; }
		public DailyCount Process_Service { get; private set; }
		public DailyCount Log { get; private set; }
		public DailyCount SendCommand { get; private set; }
		public DailyCount Custom0 { get; private set; }
		public DailyCount Custom1 { get; private set; }
		public DailyCount EndpointWatch { get; private set; }
		public DailyCount APIWatch { get; private set; }
		public DailyCount Notification { get; private set; }
		public DailyCount SendMail { get; private set; }
		public DailyCount WebHook { get; private set; }
		public DailyCount CallPhone_Japan { get; private set; }
		public DailyCount CallPhone_Other { get; private set; }
		public DailyCount CallPhone_Request_Automatic { get; private set; }
		public DailyCount CallPhone_Request_Manual { get; private set; }
		public DailyCount CallPhone_Request_NumberCheck { get; private set; }
		public DailyCount AccessAPI { get; private set; }
	}
}
