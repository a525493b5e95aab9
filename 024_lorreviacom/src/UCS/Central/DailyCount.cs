/*
 * Holds one month's per-day counters for one counter type, with TotalCount giving their sum.
 */
using System;

namespace lorrevia.com.UCS.Central
{
    public class DailyCount
    {
        public int YYYY { get; private set; }
        public int MM { get; private set; }
        public CounterTypeCode CounterType { get; private set; }
        
        private int? m_TotalCount;
        /// <summary>
        /// Summed on first read and cached in m_TotalCount; later reads return the cached sum
        /// without looking at Counts again.
        /// </summary>
        public int TotalCount
        {
            get
            {
                if (!m_TotalCount.HasValue)
                {
                    int TotalCount = 0;
                    foreach (int x in this.Counts)
                    {
                        TotalCount += x;
                        }
                    m_TotalCount = TotalCount;
                    }
                return m_TotalCount.Value;
            }
        }

        public int[] Counts { get; set; }

        public DailyCount(int inYYYY, int inMM, CounterTypeCode inCounterType)
        {
            this.YYYY = inYYYY;
            this.MM = inMM;
            this.CounterType = inCounterType;
            // One zeroed slot per day of the month, so year 2024 and month 2 give 29 slots.
            // DaysInMonth throws ArgumentOutOfRangeException for a month outside 1 to 12.
            this.Counts = new int[DateTime.DaysInMonth(this.YYYY, this.MM)];
            for (int i = 0; i < this.Counts.Length; i++)
            {
                this.Counts[i] = 0;
                }
            }
    }
}
