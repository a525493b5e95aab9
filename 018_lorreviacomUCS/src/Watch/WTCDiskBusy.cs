/*
 * Disk busy watch built on WTCBase_Monitor, parallel to the CPU busy watch. Static methods
 * register, remove and test its task, and the overrides choose PhysicalDisk counter instances and
 * write one disk busy record per instance. Each instance reads two counters, % Disk Time and %
 * Idle Time, and the write step derives a single use rate from them.
 * GetPhysicalDiskInstanceMonitor gives callers the automatic instance lookup without rereading the
 * settings.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.Bridge.Common.Helper;
using lorrevia.com.UCS.Resource;
using lorrevia.com.UCS.Watch.Resource;

// 【アセンブリ】UCSAzureWatchLib
// 【概要】AzureAppServicePlanのDiskビジー監視クラス。
namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// Disk ビジー監視DLLスレッドクラス
    /// </summary>
    public class WTCDiskBusy : WTCBase_Monitor
    {
        private const string c_MyTaskCD = "UCSDiskBusyWatch";

        private const string c_MyTaskName = "Disk Busy Watching";

        // PerformanceCounterCategory カテゴリ
        private const string c_CategoryPhysicalDisk = "PhysicalDisk";

        // PerformanceCounterCategory カウンター 0
        private const string c_CounterDiskTime = "% Disk Time";

        // PerformanceCounterCategory カウンター 1
        private const string c_CounterIdleTime = "% Idle Time";

        /// <summary>
        /// These index into CounterMonitors and must match the order of the names in
        /// s_CounterNames.
        /// </summary>
        private const int c_CounterDiskTime_Index = 0;
        private const int c_CounterIdleTime_Index = 1;

        // ------------------------------------
        //  プロパティ
        // ------------------------------------

        private static string[] s_CounterNames = new string[] { c_CounterDiskTime, c_CounterIdleTime };

        /// <summary>
        /// このウォッチでのタスクID
        /// </summary>
        public static string MyTaskCD
        {
            get
            {
                return c_MyTaskCD;
            }
        }

        /// <summary>
        /// このウォッチでのタスクネーム
        /// </summary>
        public static string MyTaskName
        {
            get
            {
                return c_MyTaskName;
            }
        }

        /// <summary>
        /// タスクCD
        /// </summary>
        public override string TaskCD
        {
            get
            {
                return WTCDiskBusy.MyTaskCD;
            }
        }

        /// <summary>
        /// タスクネーム
        /// </summary>
        public override string TaskName
        {
            get
            {
                return WTCDiskBusy.MyTaskName;
            }
        }

        // ------------------------------------
        //  スタティックプロシージャ
        // ------------------------------------

        // インストールプロシージャ
        public static INIWatchTask Install(INIWatchSRV inINIWatchSRV)
        {
            // ＤＦレイアウト値取得
            INIWatchSRV tSRV = new INIWatchSRV();
            // Same registration as the CPU watch apart from code, name and DLL type: default
            // interval and runtime, with return code 0 as the only normal code.
            INIWatchTask tINIWatchTask = new INIWatchTask(tSRV.INIWatchTasks);
            {
                // タスクCD
                tINIWatchTask.TaskCD = c_MyTaskCD;
                // タスクネーム
                tINIWatchTask.TaskName = c_MyTaskName;
                // モジュール種別
                tINIWatchTask.ModuleType = INIWatchTask.ModuleTypeCode.DLL;
                // WatchDLLType
                tINIWatchTask.WatchDLLType = INIWatchTask.WatchDLLTypeCode.UCSDiskBusyWatch;
                // 起動間隔時間（秒） -1以下はTask作成時のデフォルト値を使用する
                tINIWatchTask.IntervalSeconds = -1;
                // 戻り値チェックの使用
                tINIWatchTask.UseReturnCodeCheck = true;
                // 正常終了コードのリセットと追加
                tINIWatchTask.NormalCodeList.Clear();
                tINIWatchTask.NormalCodeList.Add(0);
                // 最大起動時間（秒） -1以下はTask作成時のデフォルト値を使用する
                tINIWatchTask.MaximumRuntimeSeconds = -1;
                // INIウォッチサービスへのタスク登録
                inINIWatchSRV.InstallTask(tINIWatchTask);
            }
            return tINIWatchTask;
        }

        // アンインストールプロシージャ
        public static void Uninstall(INIWatchSRV inINIWatchSRV)
        {
            // INIウォッチサービスへのタスク解除
            inINIWatchSRV.UninstallTask(c_MyTaskCD);
        }

        // EnableDiskBusyWatch
        public static bool EnableDiskBusyWatch(INIWatchSRV inINIWatchSRV)
        {
            // True as soon as a task with this code is registered.
            if (inINIWatchSRV.FoundINIWatchTask(c_MyTaskCD) == null)
            {
                return false;
            }
            return true;
        }

        // -------------------------------------------
        //  プロシージャ
        // -------------------------------------------

        // インスタンスの生成
        public WTCDiskBusy(INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, NTServiceBase inNTServiceBase, string inOwnerCD)
            : base(inINIWatchSRV, inINIWatchTask, inNTServiceBase, "UCSDiskBusyWatch", inOwnerCD)
        {
        }

        /// <summary>
        /// 監視スレッドの初期化
        /// </summary>
        public override void Initialize()
        {
            this.LogWriterForWTC.WriteLogInformationMessage(Message.MessageID1000);
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        public override void Finally()
        {
            // 終了メッセージ出力
            this.LogWriterForWTC.WriteLogInformationMessage(Message.MessageID9000);
        }

        // プロシージャ
        protected override InstanceMonitor[] Monitor_GetInstances()
        {
            // INI情報の再読込
            INIDiskBusyWatch.Refresh();
            // Unlike the CPU watch there is no Average switch. Automatic mode always passes the
            // configured average instance name, and manual mode creates one monitor per configured
            // physical disk name.
            if (INIDiskBusyWatch.Automatic == true)
            {
                return InstanceMonitor.GetInstanceMonitors(c_MyTaskCD, c_CategoryPhysicalDisk, WTCDiskBusy.s_CounterNames, INIDiskBusyWatch.AverageInstanceName);
            }
            else
            {
                // 設定された物理ディスク情報に基づく監視インスタンスの送出
                List<InstanceMonitor> tInstanceMonitorList = new List<InstanceMonitor>();
                foreach (string tCPUName in INIDiskBusyWatch.PhysicalDiskNames)
                {
                    tInstanceMonitorList.Add(new InstanceMonitor(c_MyTaskCD, c_CategoryPhysicalDisk, tCPUName, WTCDiskBusy.s_CounterNames));
                }
                return tInstanceMonitorList.ToArray();
            }
        }

        // 出力プロシージャ
        protected override void Monitor_WriteInstance(InstanceMonitor inInstanceMonitor)
        {
            // if CounterName[% Disk Time] Value less 100% then % Disk Time else 100% - ( % Idle Time )
            float tUseRate;
            // % Disk Time is used as is up to 100; above that the rate comes from % Idle Time
            // instead. Example: Disk Time 40 gives 40, while Disk Time 180 with Idle Time 25 gives
            // 100 - 25 = 75.
            if (inInstanceMonitor.CounterMonitors[c_CounterDiskTime_Index].Value <= 100)
            {
                tUseRate = inInstanceMonitor.CounterMonitors[c_CounterDiskTime_Index].Value;
            }
            else
            {
                tUseRate = 100 - inInstanceMonitor.CounterMonitors[c_CounterIdleTime_Index].Value;
            }
            // The instance name is written unchanged; there is no average-name substitution as in
            // the CPU watch.
            MNTDiskBusy tMNTDiskBusy = new MNTDiskBusy(WatcherTypeCode.UCSWindowsWatcher, inInstanceMonitor.LastMonitorTime, inInstanceMonitor.InstanceName, tUseRate, inInstanceMonitor.MonitorTime);
            // The first reading creates the stock monitor with the record, and later readings go
            // through StockAndWrite on the kept monitor.
            if (inInstanceMonitor.StockMonitor == null)
            {
                // 新規生成して送出
                inInstanceMonitor.StockMonitor = new StockMonitor_DiskBusy(this, tMNTDiskBusy);
            }
            else
            {
                // 送出
                inInstanceMonitor.StockMonitor.StockAndWrite(tMNTDiskBusy);
            }


        }

        /// <summary>
        /// Same call as the automatic branch of Monitor_GetInstances, but static and without
        /// calling Refresh first.
        /// </summary>
        public static InstanceMonitor[] GetPhysicalDiskInstanceMonitor()
        {
            return InstanceMonitor.GetInstanceMonitors(c_MyTaskCD, c_CategoryPhysicalDisk, WTCDiskBusy.s_CounterNames, INIDiskBusyWatch.AverageInstanceName);
        }

    }

}
