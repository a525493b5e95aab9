/*
 * Accumulates per-hour hit counts for one calendar month. Each record passed to AddRecord holds
 * one flag per hour, and every set flag adds one to that hour's slot and to TotalCount.
 */
using System;
using System.Data.SqlTypes;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    public class HourlyCount
    {
        public int YYYY { get; private set; }
        public int MM { get; private set; }
        public int RecordCount { get; private set; }
        public int TotalCount { get; private set; }
        public int[] Counts { get; private set; }

        public HourlyCount(int inYYYY, int inMM)
        {
            YYYY = inYYYY;
            MM = inMM;
            RecordCount = 0;
            TotalCount = 0;
            // There is one slot per hour of the month, so February 2024 gives 29 * 24 = 696 slots.
            // DateTime.DaysInMonth throws if MM is outside 1..12.
            Counts = new int[DateTime.DaysInMonth(YYYY, MM) * 24];
            for (int i = 0; i < Counts.Length; i++)
                Counts[i] = 0;
        }

        internal void AddRecord(bool[] inBitOn)
        {
            // RecordCount is incremented before the length check, so a record rejected by the
            // check below is still counted.
            RecordCount++;
            if (Counts.Length != inBitOn.Length)
                throw new UserException("HourlyCount Bit Length Unmatch");

            for (int i = 0; i < inBitOn.Length; i++)
                if (inBitOn[i])
                {
                    TotalCount++;
                    Counts[i]++;
                }
        }
    }
}
