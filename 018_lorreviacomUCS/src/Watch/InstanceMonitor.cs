/*
 * Watches one performance-counter instance, or a whole single-instance category, by keeping one
 * CounterMonitor per counter name. The static GetInstanceMonitors overloads read the category's
 * instance names, from ProcCounter when it serves the category and otherwise from
 * PerformanceCounterCategory. They return one monitor for a single-instance category, or one per
 * instance, minus an excluded name, for a multi-instance one. Monitor builds the counter monitors
 * on first use and then samples each of them; SetBeforeExceptionMessage discards them so the next
 * Monitor call builds them again. Times are read from the first counter monitor, and the remaining
 * flags, StockMonitor and Option are only stored here for the owning code to set and read.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// 対待象となるInstance１つを監視・管理する
    /// </summary>
    public class InstanceMonitor
    {
        string m_TaskCD;
        string m_TaskSubCD;
        PerformanceCounterCategoryType m_PerformanceCounterCategory;
        string m_CategoryName;
        string m_InstanceName;
        string[] m_CounterNames;
        /// <summary>
        /// Null until the first Monitor call, and set back to null by SetBeforeExceptionMessage.
        /// </summary>
        CounterMonitor[] m_CounterMonitors;

        /// <summary>
        /// Set by SetBeforeExceptionMessage, which also drops the counter monitors, and cleared
        /// only by ClearBeforeMessage.
        /// </summary>
        bool m_BeforeExceptionMessage;
        bool m_Checked;
        StockMonitorBase m_StockMonitor;
        /// <summary>
        /// These two flags start as true and false and change only through their setters.
        /// </summary>
        bool m_JustCreate;
        bool m_ToRemove;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public InstanceMonitor(string inTaskCD, string inCategoryName, string inInstanceName, string[] inCounterNames)
            : this(inTaskCD, string.Empty, inCategoryName, inInstanceName, inCounterNames)
        {
        }

        /// <summary>
        /// inInstanceName must not be null, since its Length is read first. An empty name gives a
        /// single-instance monitor, which is how GetInstanceMonitors builds the one monitor for
        /// such a category; any non-empty name is treated as multi-instance.
        /// </summary>
        public InstanceMonitor(string inTaskCD, string inTaskSubCD, string inCategoryName, string inInstanceName, string[] inCounterNames)
        {
            if (inInstanceName.Length == 0)
            {
                m_PerformanceCounterCategory = PerformanceCounterCategoryType.SingleInstance;
            }
            else
            {
                m_PerformanceCounterCategory = PerformanceCounterCategoryType.MultiInstance;
            }
            m_TaskCD = inTaskCD;
            m_TaskSubCD = inTaskSubCD;
            m_CategoryName = inCategoryName;
            m_InstanceName = inInstanceName;
            m_CounterNames = inCounterNames;

            m_BeforeExceptionMessage = false;
            m_Checked = false;
            m_StockMonitor = null;
            m_JustCreate = true;
            m_ToRemove = false;

            Option = null;  // Owner　Class Only
        }

        /// <summary>
        /// 監視実施
        /// </summary>
        public void Monitor()
        {
            // Counter monitors are built lazily, one per counter name in the given order, so a
            // monitor whose counters were dropped after an exception gets new ones on its next
            // call.
            if (m_CounterMonitors == null)
            {
                List<CounterMonitor> aList = new List<CounterMonitor>();
                foreach (string aCounterName in m_CounterNames)
                {
                    aList.Add(new CounterMonitor(this, aCounterName));
                }
                m_CounterMonitors = aList.ToArray();
                // The pause runs only on calls that build the monitors, so the first sampling
                // starts DefaultServiceSleepIntervalMilliSeconds after building; it blocks the
                // calling thread.
                Thread.Sleep(BRGEnvironments.DefaultServiceSleepIntervalMilliSeconds);
            }
            // Counter monitors are sampled in turn; nothing here catches exceptions, so one thrown
            // by a counter monitor ends the loop and reaches the caller.
            foreach (CounterMonitor aCounterMonitor in m_CounterMonitors)
            {
                aCounterMonitor.Monitor();
            }
        }

        /// <summary>
        /// タスクCDとカテゴリ名から、監視インスタンスの配列を取得する
        /// </summary>
        public static InstanceMonitor[] GetInstanceMonitors(string inTaskCD, string inCategoryName, string[] inCounterNames)
        {
            // The shorter overloads pass empty strings for the task sub code and the excluded
            // name; an empty exclusion skips only an instance whose own name is empty.
            return GetInstanceMonitors(inTaskCD, string.Empty, inCategoryName, inCounterNames, string.Empty);
        }

        public static InstanceMonitor[] GetInstanceMonitors(string inTaskCD, string inTaskSubCD, string inCategoryName, string[] inCounterNames)
        {
            return GetInstanceMonitors(inTaskCD, inTaskSubCD, inCategoryName, inCounterNames, string.Empty);
        }

        /// <summary>
        /// タスクCDとカテゴリ名から、監視インスタンスの配列を取得する
        /// </summary>
        public static InstanceMonitor[]
            GetInstanceMonitors(string inTaskCD, string inCategoryName, string[] inCounterNames,
                string inExceptInstanceName)
        {
            return GetInstanceMonitors(inTaskCD, string.Empty, inCategoryName, inCounterNames, inExceptInstanceName);
        }

        public static InstanceMonitor[]
            GetInstanceMonitors(string inTaskCD, string inTaskSubCD, string inCategoryName, string[] inCounterNames,
                string inExceptInstanceName)
        {
            // Reading the category from the system throws if no category by this name exists; the
            // exception is not caught here.
            // Linux (Mono): the /proc categories of ProcCounter list their own instances; Mono's
            // CategoryType is always Unknown, so a category with instances counts as multi-instance.
            string[] aInstanceNames;
            PerformanceCounterCategoryType aCategoryType;
            // For categories served by ProcCounter, the instance list alone decides the type: no
            // instances means single-instance.
            if (ProcCounter.Serves(inCategoryName))
            {
                aInstanceNames = ProcCounter.GetInstanceNames(inCategoryName);
                aCategoryType = aInstanceNames.Length == 0 ? PerformanceCounterCategoryType.SingleInstance : PerformanceCounterCategoryType.MultiInstance;
            }
            else
            {
                PerformanceCounterCategory aPerformanceCounterCategory
                    = new PerformanceCounterCategory(inCategoryName);
                aCategoryType = aPerformanceCounterCategory.CategoryType;
                // Instance names are not fetched for a single-instance category.
                aInstanceNames = aCategoryType == PerformanceCounterCategoryType.SingleInstance ? new string[0] : aPerformanceCounterCategory.GetInstanceNames();
                // An Unknown type is settled the same way as for ProcCounter, by whether any
                // instances exist.
                if (aCategoryType == PerformanceCounterCategoryType.Unknown)
                {
                    aCategoryType = aInstanceNames.Length == 0 ? PerformanceCounterCategoryType.SingleInstance : PerformanceCounterCategoryType.MultiInstance;
                }
            }
            InstanceMonitor[] aInstanceMonitors;
            // A single-instance category gives exactly one monitor, with an empty instance name.
            if (aCategoryType == PerformanceCounterCategoryType.SingleInstance)
            {
                aInstanceMonitors = new InstanceMonitor[1];
                aInstanceMonitors[0] = new InstanceMonitor(inTaskCD, inTaskSubCD, inCategoryName, string.Empty, inCounterNames);
            }
            else if (aCategoryType == PerformanceCounterCategoryType.MultiInstance)
            {
                // A multi-instance category with no instances left after the exclusion gives an
                // empty array.
                aInstanceMonitors = doGetInstanceMonitors(inTaskCD, inTaskSubCD,
                    inCategoryName, aInstanceNames, inCounterNames,
                    inExceptInstanceName);
            }
            else
            {
                // Any other category type value gives an empty array.
                aInstanceMonitors = new InstanceMonitor[0];
            }
            return aInstanceMonitors;
        }

        static InstanceMonitor[] doGetInstanceMonitors(string inTaskCD, string inTaskSubCD, string inCategoryName,
            string[] inInstanceNames, string[] inCounterNames,
            string inExceptInstanceName)
        {
            List<InstanceMonitor> aList = new List<InstanceMonitor>();
            // Example: instances "A", "B" and "_Total" with "_Total" excluded give two monitors,
            // for A and B, in the order the names were returned.
            foreach (string aInstanceName in inInstanceNames)
            {
                if (aInstanceName != inExceptInstanceName)
                {
                    aList.Add(new InstanceMonitor(inTaskCD, inTaskSubCD, inCategoryName, aInstanceName, inCounterNames));
                }
            }
            return aList.ToArray();
        }

        #region get set

        /// <summary>
        /// タスクコード
        /// </summary>
        public string TaskCD
        {
            get
            {
                return m_TaskCD;
            }
        }

        /// <summary>
        /// タスクサブコード
        /// </summary>
        public string TaskSubCD
        {
            get
            {
                return m_TaskSubCD;
            }
        }

        /// <summary>
        /// カテゴリタイプ
        /// </summary>
        public PerformanceCounterCategoryType PerformanceCounterCategory
        {
            get
            {
                return m_PerformanceCounterCategory;
            }
        }

        /// <summary>
        /// カテゴリ名
        /// </summary>
        public string CategoryName
        {
            get
            {
                return m_CategoryName;
            }
        }

        /// <summary>
        /// インスタンス名
        /// </summary>
        public string InstanceName
        {
            get
            {
                // For the memory watch task, the sub codes PhysicalMemory and VirtualMemory are
                // reported as the instance name in place of the stored one; for example, sub code
                // VirtualMemory gives "VirtualMemory" even though the stored name is empty. Any
                // other task or sub code returns the stored name.
                if (m_TaskCD == WTCMemory.MyTaskCD)
                {
                    switch (m_TaskSubCD)
                    {
                        case "PhysicalMemory":
                            return "PhysicalMemory";
                        case "VirtualMemory":
                            return "VirtualMemory";
                    }
                }
                return m_InstanceName;
            }
        }

        /// <summary>
        /// カウンタ名
        /// </summary>
        public string[] CounterNames
        {
            get
            {
                return m_CounterNames;
            }
        }

        /// <summary>
        /// カウンタ監視
        /// </summary>
        public CounterMonitor[] CounterMonitors
        {
            get
            {
                return m_CounterMonitors;
            }
        }

        /// <summary>
        /// 監視日時
        /// </summary>
        public UTCDateTime MonitorTime
        {
            get
            {
                // Needs a prior Monitor call and at least one counter name: with m_CounterMonitors
                // null this throws NullReferenceException, and with no counters
                // IndexOutOfRangeException.
                return m_CounterMonitors[0].MonitorTime;
            }
        }

        /// <summary>
        /// 前回監視日時
        /// </summary>
        public UTCDateTime LastMonitorTime
        {
            get
            {
                // Same precondition as MonitorTime.
                return m_CounterMonitors[0].LastMonitorTime;
            }
        }

        /// <summary>
        /// 実施前に、前回Exceptionメッセージを破棄する
        /// </summary>
        public void ClearBeforeMessage()
        {
            // Clears only the flag; counter monitors dropped by SetBeforeExceptionMessage stay
            // null until Monitor builds them again.
            m_BeforeExceptionMessage = false;
        }

        /// <summary>
        /// 前回Exceptionメッセージ
        /// </summary>
        public bool BeforeExceptionMessage
        {
            get
            {
                return m_BeforeExceptionMessage;
            }
        }
        /// <summary>
        /// Dropping the counter monitors here makes the next Monitor call rebuild them and pause
        /// again before sampling.
        /// </summary>
        public void SetBeforeExceptionMessage()
        {
            m_BeforeExceptionMessage = true;
            m_CounterMonitors = null;
            // CounterMonitorが１つでもExceptionを起こしたら、再度BeginInitが必要
        }

        /// <summary>
        /// チェック済
        /// </summary>
        public bool Checked
        {
            get
            {
                return m_Checked;
            }
            set
            {
                m_Checked = value;
            }
        }

        public StockMonitorBase StockMonitor
        {
            get
            {
                return m_StockMonitor;
            }
            set
            {
                m_StockMonitor = value;
            }
        }

        /// <summary>
        /// 生成直後であるか否か
        /// </summary>
        public bool JustCreate
        {
            get
            {
                return m_JustCreate;
            }
            set
            {
                m_JustCreate = value;
            }
        }

        /// <summary>
        /// 削除用にマークされているか否か
        /// </summary>
        public bool ToRemove
        {
            get
            {
                return m_ToRemove;
            }
            set
            {
                m_ToRemove = value;
            }
        }

        /// <summary>
        /// オプション情報
        /// </summary>
        /// <remarks>
        /// Owner Classのみが使用するフィールド。Publicアクセスとする
        /// </remarks>
        public object Option
        {
            get;
            set;
        }

        #endregion
    }
}
