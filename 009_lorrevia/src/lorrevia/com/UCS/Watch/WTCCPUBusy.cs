/*
 * Samples the processor time counter of the Processor performance category for the chosen
 * instances and feeds each reading to a StockMonitor_CPUBusy. The static Install, Uninstall and
 * EnableCPUBusyWatch add, remove and test for this task's entry in an INIWatchSRV by its fixed
 * task code. Monitor_GetInstances chooses which processor instances to watch from
 * INICPUBusyWatch's Automatic and Average switches. Monitor_WriteInstance wraps the first counter
 * value of each instance in an MNTCPUBusy sample and stores it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using lorrevia.com.Bridge.Common;

using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// CPU Busy監視用WTCクラスです。
    /// </summary>
    public class WTCCPUBusy : WTCBase_Monitor
    {
        /// <summary>
        /// このタスクの内部名称です。
        /// </summary>
        private const string c_MyTaskCD = "UCSCPUBusyWatch";
        /// <summary>
        /// このタスクの内部名称を取得します。
        /// </summary>
        public static string MyTaskCD
        {
            get { return c_MyTaskCD; }
        }

        /// <summary>
        /// このタスクの表示用名称です。
        /// </summary>
        private const string c_MyTaskName = "CPU Busy Watching";
        /// <summary>
        /// このタスクの表示用名称を取得します。
        /// </summary>
        public static string MyTaskName
        {
            get { return c_MyTaskName; }
        }

        /// <summary>
        /// 事象監視タスクの内部識別子を取得します。
        /// </summary>
        public override string TaskCD
        {
            get { return MyTaskCD; }
        }

        /// <summary>
        /// 事象監視タスクの表示名を取得します。
        /// </summary>
        public override string TaskName
        {
            get { return MyTaskName; }
        }

        #region SystemConfiguration 処理です。

        /// <summary>
        /// カテゴリ名です。
        /// </summary>
        internal const string c_CategoryProcessor = "Processor";
        /// <summary>
        /// カウンタ名です。
        /// </summary>
        private const string c_CounterProcessorTime = "% Processor Time";

        /// <summary>
        /// カウンタ名のインデックスです。
        /// </summary>
        private const Int32 c_CounterProcessorTime_Index = 0;

        /// <summary>
        /// 監視するカウンタ名の文字列配列です。
        /// </summary>
        private static String[] s_CounterNames = new String[]	{	c_CounterProcessorTime	};

        /// <summary>
        /// CPU Busy監視タスクのインストールを行います。
        /// </summary>
        /// <param name="inINIWatchSRV"></param>
        /// <returns></returns>
        public static INIWatchTask Install(INIWatchSRV inINIWatchSRV)
        {
            // The task entry is built against the task list of a fresh INIWatchSRV and then
            // installed into the one passed in.
            INIWatchSRV tmpINIWatchSRV = new INIWatchSRV();
            INIWatchTask tmpINIWatchTask = new INIWatchTask(tmpINIWatchSRV.INIWatchTasks);

            tmpINIWatchTask.TaskCD = c_MyTaskCD;
            tmpINIWatchTask.TaskName = c_MyTaskName;
            tmpINIWatchTask.ModuleType = INIWatchTask.ModuleTypeCode.DLL;
            tmpINIWatchTask.WatchDLLType = INIWatchTask.WatchDLLTypeCode.UCSCPUBusyWatch;
            tmpINIWatchTask.IntervalSeconds = -1;
            tmpINIWatchTask.UseReturnCodeCheck = true;
            // The list is cleared before 0 is added, so 0 is the only return code accepted as
            // normal when return-code checking is on.
            tmpINIWatchTask.NormalCodeList.Clear();
            tmpINIWatchTask.NormalCodeList.Add(0);

            tmpINIWatchTask.MaximumRuntimeSeconds = -1;

            // Returns the same entry that was handed to InstallTask, so the caller sees the
            // settings that were installed.
            inINIWatchSRV.InstallTask(tmpINIWatchTask);

            return tmpINIWatchTask;
        }

        /// <summary>
        /// CPU Busy監視タスクのアンインストールを行います。
        /// </summary>
        /// <param name="inINIWatchSRV"></param>
        public static void Uninstall(INIWatchSRV inINIWatchSRV)
        {
            inINIWatchSRV.UninstallTask(c_MyTaskCD);
        }
        #endregion

        /// <summary>
        /// Only checks whether a task with this task code exists in the given settings; no other
        /// property of that task is looked at.
        /// </summary>
        public static bool EnableCPUBusyWatch(INIWatchSRV inINIWatchSRV)
        {
            if (null == inINIWatchSRV.FoundINIWatchTask(c_MyTaskCD))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 指定コンストラクタ
        /// </summary>
        /// <param name="inINIWatchSRV"></param>
        /// <param name="inINIWatchTask"></param>
        /// <param name="inNTServiceBase"></param>
        /// <param name="inOwnerCD"></param>
        public WTCCPUBusy(INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, NTServiceBase inNTServiceBase, string inOwnerCD)
            : base(inINIWatchSRV, inINIWatchTask, inNTServiceBase, "UCSCPUBusyWatch", inOwnerCD)
        {
        }

		/// <summary>
		/// Watchの初期化処理です。
		/// </summary>
		public override void Initialize()
		{
			// Writes information message 1000 with no arguments; Finally writes 9000 in the same
			// way.
			this.LogWriterForWTC.WriteLogInformationMessage(1000, new string[0]);
		}

		/// <summary>
		/// Watchの破棄処理です。
		/// </summary>
		public override void Finally()
		{
			this.LogWriterForWTC.WriteLogInformationMessage(9000, new string[0]);
		}

        /// <summary>
        /// インスタンスの一覧を取得します。
        /// </summary>
        /// <returns></returns>
        protected override InstanceMonitor[] Monitor_GetInstances()
        {
            // INICPUBusyWatch.Refresh is called before any switch is read, so each listing uses
            // the state that refresh leaves.
            INICPUBusyWatch.Refresh();
            // There are four cases. Automatic with Average lists category instances and passes
            // string.Empty as the last argument. Automatic without Average passes
            // AverageInstanceName there instead. Manual with Average watches only
            // AverageInstanceName. Manual without Average builds one monitor per name in CPUNames.
            if (INICPUBusyWatch.Automatic)
            {
                if (INICPUBusyWatch.Average)
                {
                    return InstanceMonitor.GetInstanceMonitors(c_MyTaskCD, c_CategoryProcessor, s_CounterNames, string.Empty);
                }
                else
                {
                    return InstanceMonitor.GetInstanceMonitors(c_MyTaskCD, c_CategoryProcessor, s_CounterNames, INICPUBusyWatch.AverageInstanceName);
                }
            }
            else
            {
                if (INICPUBusyWatch.Average)
                {
                    // A one-element array, so only the AverageInstanceName instance is sampled.
                    return new InstanceMonitor[] { new InstanceMonitor(c_MyTaskCD, c_CategoryProcessor, INICPUBusyWatch.AverageInstanceName, s_CounterNames) };
                }
                else
                {
                    var tmpList = new List<InstanceMonitor>();
                    foreach (string tmpName in INICPUBusyWatch.CPUNames)
                    {
                        tmpList.Add(new InstanceMonitor(c_MyTaskCD, c_CategoryProcessor, tmpName, s_CounterNames));
                    }
                    // An empty CPUNames gives an empty array, and nothing is sampled in that pass.
                    return tmpList.ToArray();
                }
            }
        }
        /// <summary>
        /// インスタンスの書込みを行います。
        /// 監視データのDBへの書込みと不要になったStockMonitorクラスの削除も行います。
        /// </summary>
        /// <param name="inInstanceMonitor"></param>
        protected override void Monitor_WriteInstance(InstanceMonitor inInstanceMonitor)
        {
            //  監視データの生成
            string tmpInstanceName;
            // The comparison is an exact, case-sensitive string match. An instance whose name
            // differs only in case keeps its own name.
            if (inInstanceMonitor.InstanceName == INICPUBusyWatch.AverageInstanceName)
            {
                tmpInstanceName = INICPUBusyWatch.AverageInstanceName4MonitorData; //_Total → ALL_CPUs に変換してMonitorBaseを生成
            }
            else
            {
                tmpInstanceName = inInstanceMonitor.InstanceName;
            }
            // Only the first counter is read, which matches the one-element s_CounterNames. The
            // sample carries both LastMonitorTime and MonitorTime from the instance monitor.
            MNTCPUBusy tmpMNTCPUBusy = new MNTCPUBusy(WatcherTypeCode.UCSWindowsWatcher, inInstanceMonitor.LastMonitorTime, tmpInstanceName,
                                                        inInstanceMonitor.CounterMonitors[0].Value, inInstanceMonitor.MonitorTime);

            //  StockMonitorに格納、判定、出力
            if (null == inInstanceMonitor.StockMonitor)
            {
                // The first reading creates the stock monitor from that sample and does not call
                // StockAndWrite here. Later readings go through StockAndWrite on the monitor that
                // stays attached to this InstanceMonitor.
                inInstanceMonitor.StockMonitor = new StockMonitor_CPUBusy(this, tmpMNTCPUBusy);
            }
            else
            {
                inInstanceMonitor.StockMonitor.StockAndWrite(tmpMNTCPUBusy);
            }
        }
    }
}
