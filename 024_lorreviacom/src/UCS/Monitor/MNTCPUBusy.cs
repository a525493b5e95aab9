/*
 * Records CPU busy percentages over a watch window as a time-weighted sum, so that records can be
 * merged and averaged without losing their durations. Each constructor turns one sampled
 * percentage into a total of percent multiplied by milliseconds, and uses the sample as both the
 * minimum and the maximum. AppendMonitor folds a later record into this one, and
 * BusyPercent_Average divides the total back by the summed duration. The BSTRX constructor and
 * SetItem read and write the same item positions, and both also handle shorter, older records.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Monitor
{
    // --------------------------------------------------------------------------------------------
    public class MNTCPUBusy : MNTBase_WithStatus
    {
        private string m_CPUName;
        /// <summary>
        /// Holds percent times milliseconds, not a percentage; for example, 40 percent over 60000
        /// ms is stored as 2400000.
        /// </summary>
        private double m_BusyPercent_Total = 0.0;  
        private float m_BusyPercent_Min = 0.0f;    
        private float m_BusyPercent_Max = 0.0f;
        /// <summary>
        /// Summed length of every merged window in ms; it is the divisor for BusyPercent_Average.
        /// </summary>
        private double m_WatchMilliSeconds = 0.0f;
        /// <summary>
        /// Set only by the constructors and left alone by AppendMonitor, so a merged record runs
        /// from the first record's start to the last appended record's OccurredTime.
        /// </summary>
        override public UTCDateTime WatchStartTime { get; protected set; }
        public string CPUName { get => m_CPUName; }
        public double BusyPercent_Total { get => m_BusyPercent_Total; }
        public float BusyPercent_Average
        {
            get
            {
                // A zero-length window returns 0 instead of dividing, for example when the first
                // constructor gets the same start and occurred time.
                if (m_WatchMilliSeconds == 0.0) return 0.0f;
                // Worked example: 40 percent over 60000 ms merged with 80 percent over 60000 ms
                // gives 7200000 / 120000 = 60.
                return (float)(BusyPercent_Total / m_WatchMilliSeconds);
            }
        }
        public float BusyPercent_Min { get => m_BusyPercent_Min; }
        public float BusyPercent_Max { get => m_BusyPercent_Max; }
        public double WatchMilliSeconds { get => m_WatchMilliSeconds; }
        public override void AppendMonitor(MNTBase inMNTBase)
        {
            // The cast throws InvalidCastException for any other record type, so only CPU busy
            // records can be merged here.
            MNTCPUBusy i_MNTCPUBusy = (MNTCPUBusy)inMNTBase;
            // The merged record takes the appended record's OccurredTime, so records are appended
            // in time order to keep the latest time.
            this.OccurredTime = i_MNTCPUBusy.OccurredTime;
            m_WatchMilliSeconds += i_MNTCPUBusy.WatchMilliSeconds;
            m_BusyPercent_Total += i_MNTCPUBusy.BusyPercent_Total;
            // Minimum and maximum are widened independently of each other; the totals above stay
            // comparable because both are sums over durations.
            if (m_BusyPercent_Min > i_MNTCPUBusy.BusyPercent_Min) m_BusyPercent_Min = i_MNTCPUBusy.BusyPercent_Min;
            if (m_BusyPercent_Max < i_MNTCPUBusy.BusyPercent_Max) m_BusyPercent_Max = i_MNTCPUBusy.BusyPercent_Max;
        }
        // ----------------------------------------------------------------------------------------
        public MNTCPUBusy(WatcherTypeCode inWatcherType, UTCDateTime inWatchStartTime,
                          string inCPUName, float inBusyPercent, UTCDateTime inOccurredTime)
            : base(MonitorRecTypeCode.CPUBusy, inWatcherType,
                   MNTBase.NewestVersionBaseItemCount + 7/*追加項目の個数*/, null, null, null,
                   inOccurredTime)
        {
            // The window length is taken from the two times as given, with no clamp on this path.
            TimeSpan i_Span = inOccurredTime.DateTime - inWatchStartTime.DateTime;
            this.m_WatchMilliSeconds = i_Span.TotalMilliseconds;
            this.WatchStartTime = inWatchStartTime;
            this.m_CPUName = inCPUName;
            this.m_BusyPercent_Total = inBusyPercent * this.m_WatchMilliSeconds;
            this.m_BusyPercent_Min = inBusyPercent;
            this.m_BusyPercent_Max = inBusyPercent;
        }
        // ----------------------------------------------------------------------------------------
        public MNTCPUBusy(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID,
                          string inCPUName, float inBusyPercent, UTCDateTime inOccurredTime)
            : base(MonitorRecTypeCode.CPUBusy, inWatcherType,
                   MNTBase.NewestVersionBaseItemCount + 7/*追加項目の個数*/, inOwnerID, inOwnerCD, inNodeID,
                   inOccurredTime)
        {
            // Without a start time the record gets a 1 ms window, so the total equals the sampled
            // percentage and the average returns it unchanged.
            this.m_WatchMilliSeconds = 1;
            // The start time is derived as one millisecond before OccurredTime, so it agrees with
            // the 1 ms duration.
            this.WatchStartTime = new UTCDateTime(inOccurredTime.DateTime.AddMilliseconds(-1));
            this.m_CPUName = inCPUName;
            this.m_BusyPercent_Total = inBusyPercent * this.m_WatchMilliSeconds;
            this.m_BusyPercent_Min = inBusyPercent;
            this.m_BusyPercent_Max = inBusyPercent;
        }
        // ----------------------------------------------------------------------------------------
        public MNTCPUBusy(BSTRX inBSTRX)
            : base(inBSTRX)
        {
            // Item layout after the base items: +0 start time, +1 CPU name, +2 busy total, +3
            // minimum, +4 maximum, +5 duration in ms, +6 watcher status.
            this.WatchStartTime = new UTCDateTime(inBSTRX[BaseItemCount]);
            this.m_CPUName = inBSTRX[BaseItemCount + 1];
            this.m_BusyPercent_Total = double.Parse(inBSTRX[BaseItemCount + 2]);
            // Records with fewer than BaseItemCount + 6 items have no minimum, maximum or
            // duration, and their +2 item is treated as a single percentage.
            if (inBSTRX.Items.Length < BaseItemCount + 6 /*旧項目の個数*/)
            {
                this.m_BusyPercent_Min = (float)this.m_BusyPercent_Total;
                this.m_BusyPercent_Max = (float)this.m_BusyPercent_Total;
                TimeSpan i_Span = this.OccurredTime.DateTime - this.WatchStartTime.DateTime;
                this.m_WatchMilliSeconds = i_Span.TotalMilliseconds;
                // The duration is clamped to at least 1 ms so the average never divides by zero;
                // for example, a stored 25 over a 30000 ms span becomes total 750000, which
                // averages back to 25.
                if (this.m_WatchMilliSeconds < 1.0) this.m_WatchMilliSeconds = 1.0;
                this.m_BusyPercent_Total *= this.m_WatchMilliSeconds;
            }
            else
            {
                this.m_BusyPercent_Min = float.Parse(inBSTRX[BaseItemCount + 3]);
                this.m_BusyPercent_Max = float.Parse(inBSTRX[BaseItemCount + 4]);
                this.m_WatchMilliSeconds = double.Parse(inBSTRX[BaseItemCount + 5]);
            }
            // A status item exists only from BaseItemCount + 7 items onward, so shorter records
            // get Unknown.
            if (inBSTRX.Items.Length < BaseItemCount + 7 /*旧項目の個数*/)
            {   // 旧バージョンのファイルを読み込んだ場合は、ステータスを設定
                this.WatcherStatus = WatcherStatusCode.Unknown;
            }
            else
            {
                // The status is stored as the enum's integer value, and int.Parse throws
                // FormatException on non-numeric text.
                this.WatcherStatus = (WatcherStatusCode)int.Parse(inBSTRX[BaseItemCount + 6]);
            }
        }
        // ----------------------------------------------------------------------------------------
        public override void SetItem()
        {
            // Writes to the positions the BSTRX constructor reads; the total is written as percent
            // times milliseconds, not as the average.
            this.BSTRX[BaseItemCount] = this.WatchStartTime.SaveDateTimeWithMillisec;
            this.BSTRX[BaseItemCount + 1] = this.m_CPUName;
            this.BSTRX[BaseItemCount + 2] = this.m_BusyPercent_Total.ToString();

            // The appended items land at +3, +4 and +5 only when the list currently ends at +2, as
            // in records read from the shorter layout.
            if (this.BSTRX.Items.Length < BaseItemCount + 6 /*旧項目の個数*/)
            {   // 新バージョン追加の項目が定義されていない場合
                this.BSTRX.ItemList.Add(this.m_BusyPercent_Min.ToString());
                this.BSTRX.ItemList.Add(this.m_BusyPercent_Max.ToString());
                this.BSTRX.ItemList.Add(this.m_WatchMilliSeconds.ToString());
            }
            else
            {
                this.BSTRX[BaseItemCount + 3] = this.m_BusyPercent_Min.ToString();
                this.BSTRX[BaseItemCount + 4] = this.m_BusyPercent_Max.ToString();
                this.BSTRX[BaseItemCount + 5] = this.m_WatchMilliSeconds.ToString();
            }
            if (this.BSTRX.Items.Length < BaseItemCount + 7 /*旧項目の個数*/)
            {   // 旧バージョンのファイルを読み込んだ場合は、ステータスを設定
                // This item is appended after any added above, so the status lands at +6 only when
                // the list then ends at +5.
                this.BSTRX.ItemList.Add(((int)this.WatcherStatus).ToString());
            }
            else
            {
                this.BSTRX[BaseItemCount + 6] = ((int)this.WatcherStatus).ToString();
            }
        }
        // ----------------------------------------------------------------------------------------
        public override string MessageCD_A { get => "0070-010-A"; }
        public override string MessageCD_B { get => "0070-010-B"; }
        public override string MessageCD_C { get => "0070-010-C"; }
        public override string MessageCD_D { get => "0070-010-D"; }
        // ----------------------------------------------------------------------------------------
        public override Common.AlterString[] GetAlterStrings()
        {
            // Fills the message placeholders; the percent is the time-weighted average with one
            // decimal, so 57.26 becomes 57.3.
            return new Common.AlterString[] 
            {
                new Common.AlterString("%CPUName%", m_CPUName),
                new Common.AlterString("%CPUBusyPercent%", this.BusyPercent_Average.ToString("##0.0")),
            }; ;
        }
        public override void CleanupData()
        {
            // The base cleanup runs first, and then the CPU name goes through the same cleanup
            // helper.
            base.CleanupData();
            m_CPUName = ConvertMethod.CleanupString(m_CPUName);
        }
    }
}
