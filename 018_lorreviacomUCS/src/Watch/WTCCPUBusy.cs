/*
 * CPU busy watch built on WTCBase_Monitor. The static Install, Uninstall and EnableCPUBusyWatch
 * register, remove and test its task in the watch service configuration. The instance overrides
 * choose which Processor counter instances to read and turn each reading into a CPU busy record.
 * Monitor_GetInstances rereads the CPU busy settings on every call and picks instances either
 * automatically or from configured names. Monitor_WriteInstance takes the single % Processor Time
 * value and hands the record to the instance's stock monitor, creating that monitor on first use.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Common.Helper;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Resource;
using lorrevia.com.UCS.Watch.Resource;

// 【アセンブリ】UCSAzureWatchLib
// 【概要】AzureAppServicePlanのCPUビジー監視クラス。
namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// ＣＰＵビジー監視DLLスレッドクラス
    /// </summary>
    public class WTCCPUBusy : WTCBase_Monitor
    {
        private const string c_MyTaskCD = "UCSCPUBusyWatch";

        private const string c_MyTaskName = "CPU Busy Watching";

        // PerformanceCounterCategory カテゴリ

        internal const string c_CategoryProcessor = "Processor";

        // PerformanceCounterCategory カウンター 0

        private const string c_CounterProcessorTime = "% Processor Time";

        private const int c_CounterProcessorTime_Index = 0;

        // ------------------------------------
        //  プロパティ
        // ------------------------------------

        private static string[] s_CounterNames = new string[] { c_CounterProcessorTime };

        /// <summary>
        /// このウォッチでのタスクCD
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
                return WTCCPUBusy.MyTaskCD;
            }
        }

        /// <summary>
        /// タスクネーム
        /// </summary>
        public override string TaskName
        {
            get
            {
                return WTCCPUBusy.MyTaskName;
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
            // The task is built on a separate INIWatchSRV's task collection, filled with this
            // watch's code, name, module type and DLL type, then registered with the service
            // passed in. The -1 interval and runtime values select the defaults, and return code 0
            // becomes the only normal code.
            INIWatchTask tINIWatchTask = new INIWatchTask(tSRV.INIWatchTasks);
            {
                // タスクCD
                tINIWatchTask.TaskCD = c_MyTaskCD;
                // タスクネーム
                tINIWatchTask.TaskName = c_MyTaskName;
                // モジュール種別
                tINIWatchTask.ModuleType = INIWatchTask.ModuleTypeCode.DLL;
                // WatchDLLType
                tINIWatchTask.WatchDLLType = INIWatchTask.WatchDLLTypeCode.UCSCPUBusyWatch;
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
            // Returns the same task object that was registered.
            return tINIWatchTask;
        }

        // アンインストールプロシージャ
        public static void Uninstall(INIWatchSRV inINIWatchSRV)
        {
            // INIウォッチサービスへのタスク解除
            inINIWatchSRV.UninstallTask(c_MyTaskCD);
        }

        // EnableCPUBusyWatch
        public static bool EnableCPUBusyWatch(INIWatchSRV inINIWatchSRV)
        {
            // Enabled means only that a task with this code is registered; no watch settings are
            // read.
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
        public WTCCPUBusy(INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, NTServiceBase inNTServiceBase, string inOwnerCD)
            : base(inINIWatchSRV, inINIWatchTask, inNTServiceBase, "UCSCPUBusyWatch", inOwnerCD)
        {
        }

        /// <summary>
        /// 監視スレッドの初期化
        /// </summary>
        public override void Initialize()
        {
            // Logs the start message at initialization; Finally logs the matching end message.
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
            INICPUBusyWatch.Refresh();
            // The two flags give four cases. Automatic with Average passes an empty instance name
            // to GetInstanceMonitors. Automatic without Average passes the configured average
            // instance name. Manual with Average watches only that average instance. Manual
            // without Average creates one monitor per configured CPU name, giving an empty array
            // when none are configured.
            if (INICPUBusyWatch.Automatic == true)
            {
                // 自動取得された合成インスタンス情報に基づく監視インスタンスの送出
                if (INICPUBusyWatch.Average == true)
                {
                    return InstanceMonitor.GetInstanceMonitors(c_MyTaskCD, c_CategoryProcessor, WTCCPUBusy.s_CounterNames, string.Empty);
                }
                else
                {
                    return InstanceMonitor.GetInstanceMonitors(c_MyTaskCD, c_CategoryProcessor, WTCCPUBusy.s_CounterNames, INICPUBusyWatch.AverageInstanceName);
                }
            }
            else
            {
                // INIファイル情報に基づく監視インスタンスの送出
                if (INICPUBusyWatch.Average == true)
                {
                    // 設定された合成インスタンス情報に基づく監視インスタンスの送出
                    return new InstanceMonitor[] { new InstanceMonitor(c_MyTaskCD, c_CategoryProcessor, INICPUBusyWatch.AverageInstanceName, WTCCPUBusy.s_CounterNames) };
                }
                else
                {
                    // 設定されたCPU情報に基づく監視インスタンスの送出
                    List<InstanceMonitor> tInstanceMonitorList = new List<InstanceMonitor>();
                    foreach (string tCPUName in INICPUBusyWatch.CPUNames)
                    {
                        tInstanceMonitorList.Add(new InstanceMonitor(c_MyTaskCD, c_CategoryProcessor, tCPUName, WTCCPUBusy.s_CounterNames));
                    }
                    return tInstanceMonitorList.ToArray();
                }
            }
        }

        // 出力プロシージャ
        protected override void Monitor_WriteInstance(InstanceMonitor inInstanceMonitor)
        {
            // 平均のときのCPU名変換
            string tCPUName;
            // The average instance is written under a separate name meant for monitor data. Every
            // other instance keeps its counter instance name.
            if (inInstanceMonitor.InstanceName == INICPUBusyWatch.AverageInstanceName)
            {
                tCPUName = INICPUBusyWatch.AverageInstanceName4MonitorData;
            }
            else
            {
                tCPUName = inInstanceMonitor.InstanceName;
            }
            // ウォッチャー種別設定、取込時刻、プロセッサコード、CPU名、使用率、収集日時を渡し、CPUビジーモニタのインスタンス生成
            MNTCPUBusy tMNTCPUBusy = new MNTCPUBusy(WatcherTypeCode.UCSWindowsWatcher, inInstanceMonitor.LastMonitorTime, tCPUName, inInstanceMonitor.CounterMonitors[0].Value, inInstanceMonitor.MonitorTime);
            // The first reading is passed to the StockMonitor_CPUBusy constructor and later
            // readings to StockAndWrite, so the stock object stays on the instance monitor between
            // calls.
            if (inInstanceMonitor.StockMonitor == null)
            {
                // 新規生成して送出
                inInstanceMonitor.StockMonitor = new StockMonitor_CPUBusy(this, tMNTCPUBusy);
            }
            else
            {
                // 送出
                inInstanceMonitor.StockMonitor.StockAndWrite(tMNTCPUBusy);
            }
        }


    }

}
