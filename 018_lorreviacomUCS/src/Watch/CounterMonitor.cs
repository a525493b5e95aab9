using System.Diagnostics;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// 対象となるInstanceのカウンタ１つを監視する (パフォーマンスカウンタの値と監視日時)
    /// </summary>
    public class CounterMonitor
    {
        InstanceMonitor m_InstanceMonitor;
        string m_CounterName;
        PerformanceCounter m_PerformanceCounter;
        ProcCounter m_ProcCounter;

        /// <summary>
        /// コンストラクタ: opens the counter and takes the first sample (rate counters need two)
        /// </summary>
        /// <param name="inInstanceMonitor">インスタンス監視</param>
        /// <param name="inCounterName">カウンタ名</param>
        public CounterMonitor(InstanceMonitor inInstanceMonitor, string inCounterName)
        {
            m_InstanceMonitor = inInstanceMonitor;
            m_CounterName = inCounterName;
            // 単一インスタンスのカテゴリはインスタンス名なし (InstanceName is a display name then)
            string localInstanceName = string.Empty;
            if (inInstanceMonitor.PerformanceCounterCategory == PerformanceCounterCategoryType.MultiInstance)
            {
                localInstanceName = inInstanceMonitor.InstanceName;
            }
            // Linux (Mono): Mono lacks these categories; they are read from /proc (ProcCounter)
            if (ProcCounter.Serves(inInstanceMonitor.CategoryName))
            {
                m_ProcCounter = new ProcCounter(inInstanceMonitor.CategoryName, inCounterName, localInstanceName);
            }
            else
            {
                m_PerformanceCounter = new PerformanceCounter(inInstanceMonitor.CategoryName, inCounterName, localInstanceName, true);
            }
            doNextValue();
            MonitorTime = UTCDateTime.NowDateTime;
            LastMonitorTime = MonitorTime;
        }

        private float doNextValue()
        {
            if (m_ProcCounter != null)
            {
                return m_ProcCounter.NextValue();
            }
            return m_PerformanceCounter.NextValue();
        }

        /// <summary>
        /// 監視実施: 前回の監視日時を残し、値を取得する
        /// </summary>
        public void Monitor()
        {
            LastMonitorTime = MonitorTime;
            MonitorTime = UTCDateTime.NowDateTime;
            Value = doNextValue();
        }

        /// <summary>
        /// インスタンス監視
        /// </summary>
        public InstanceMonitor InstanceMonitor
        {
            get { return m_InstanceMonitor; }
        }

        /// <summary>
        /// カウンタ名
        /// </summary>
        public string CounterName
        {
            get { return m_CounterName; }
        }

        /// <summary>
        /// 値
        /// </summary>
        public float Value { get; private set; }

        /// <summary>
        /// 監視日時
        /// </summary>
        public UTCDateTime MonitorTime { get; private set; }

        /// <summary>
        /// 前回監視日時
        /// </summary>
        public UTCDateTime LastMonitorTime { get; private set; }
    }
}
