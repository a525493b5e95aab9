/*
 * Reads the % Disk Time and % Idle Time counters of the PhysicalDisk performance category for each
 * chosen disk. It passes one busy percentage per reading to a StockMonitor_DiskBusy. Install,
 * Uninstall and EnableDiskBusyWatch manage and test this task's entry in INIWatchSRV under its
 * fixed task code. Monitor_GetInstances picks disks from INIDiskBusyWatch, either listed
 * automatically or named by hand. Monitor_WriteInstance turns the two counter values into a single
 * MNTDiskBusy sample.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using lorrevia.com.Bridge.Common;

using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// Disk Busy監視用WTCクラスです。
    /// </summary>
    public class WTCDiskBusy : WTCBase_Monitor
    {
        /// <summary>
        /// このタスクの内部名称です。
        /// </summary>
        private const string c_MyTaskCD = "UCSDiskBusyWatch";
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
        private const string c_MyTaskName = "Disk Busy Watching";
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
        private const string c_CategoryPhysicalDisk = "PhysicalDisk";
        /// <summary>
        /// カウンタ名です。
        /// </summary>
        private const string c_CounterDiskTime = "% Disk Time";
        /// <summary>
        /// The second counter; it is only used when the disk time value is above 100.
        /// </summary>
        private const string c_CounterIdleTime = "% Idle Time";

        /// <summary>
        /// カウンタ名のインデックスです。
        /// </summary>
        private const Int32 c_CounterDiskTime_Index = 0;
        /// <summary>
        /// Positions in s_CounterNames and thus in CounterMonitors. Monitor_WriteInstance reads
        /// indexes 0 and 1, so the array must keep disk time first and idle time second.
        /// </summary>
        private const Int32 c_CounterIdleTime_Index = 1;

        /// <summary>
        /// 監視するカウンタ名の文字列配列です。
        /// </summary>
        private static String[] s_CounterNames = new String[] { c_CounterDiskTime, c_CounterIdleTime };

        /// <summary>
        /// Disk Busy監視タスクのインストールを行います。
        /// </summary>
        /// <param name="inINIWatchSRV"></param>
        /// <returns></returns>
        public static INIWatchTask Install(INIWatchSRV inINIWatchSRV)
        {
            // As in the CPU watch, the entry is created on the task list of a new INIWatchSRV and
            // then installed into the caller's one.
            INIWatchSRV tmpINIWatchSRV = new INIWatchSRV();
            INIWatchTask tmpINIWatchTask = new INIWatchTask(tmpINIWatchSRV.INIWatchTasks);

            tmpINIWatchTask.TaskCD = c_MyTaskCD;
            tmpINIWatchTask.TaskName = c_MyTaskName;
            tmpINIWatchTask.ModuleType = INIWatchTask.ModuleTypeCode.DLL;
            tmpINIWatchTask.WatchDLLType = INIWatchTask.WatchDLLTypeCode.UCSDiskBusyWatch;
            tmpINIWatchTask.IntervalSeconds = -1;
            tmpINIWatchTask.UseReturnCodeCheck = true;
            // Clearing first leaves 0 as the single normal return code for this task.
            tmpINIWatchTask.NormalCodeList.Clear();
            tmpINIWatchTask.NormalCodeList.Add(0);

            tmpINIWatchTask.MaximumRuntimeSeconds = -1;

            // The returned object is the one that was installed, so later changes to it by the
            // caller act on that entry.
            inINIWatchSRV.InstallTask(tmpINIWatchTask);

            return tmpINIWatchTask;
        }

        /// <summary>
        /// Disk Busy監視タスクのアンインストールを行います。
        /// </summary>
        /// <param name="inINIWatchSRV"></param>
        public static void Uninstall(INIWatchSRV inINIWatchSRV)
        {
            inINIWatchSRV.UninstallTask(c_MyTaskCD);
        }
        #endregion

        /// <summary>
        /// True only when a task with this task code is present in the given settings.
        /// </summary>
        public static bool EnableDiskBusyWatch(INIWatchSRV inINIWatchSRV)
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
        public WTCDiskBusy(INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, NTServiceBase inNTServiceBase, string inOwnerCD)
            : base(inINIWatchSRV, inINIWatchTask, inNTServiceBase, "UCSDiskBusyWatch", inOwnerCD)
        {
        }

        /// <summary>
        /// Watchの初期化処理です。
        /// </summary>
        public override void Initialize()
        {
            // Writes information message 1000 with no arguments; Finally writes 9000.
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
            // Called before Automatic is read, so each listing uses the state left by this
            // refresh.
            INIDiskBusyWatch.Refresh();
            // Unlike the CPU watch there is no Average switch. Automatic mode always passes
            // AverageInstanceName to the instance lookup, and manual mode builds one monitor per
            // name in PhysicalDiskNames.
            if (INIDiskBusyWatch.Automatic)
            {
                return InstanceMonitor.GetInstanceMonitors(c_MyTaskCD, c_CategoryPhysicalDisk, s_CounterNames, INIDiskBusyWatch.AverageInstanceName);
            }
            else
            {
                //  手動
                var tmpList = new List<InstanceMonitor>();
                foreach (string tmpName in INIDiskBusyWatch.PhysicalDiskNames)
                {
                    tmpList.Add(new InstanceMonitor(c_MyTaskCD, c_CategoryPhysicalDisk, tmpName, s_CounterNames));
                }
                // An empty PhysicalDiskNames yields an empty array, and no disk is sampled in that
                // pass.
                return tmpList.ToArray();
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
            float tmpTimeValue;
            // Disk time can exceed 100, so values above 100 are replaced by 100 minus idle time.
            // For example, disk time 180 with idle time 35 gives 65, while disk time 70 is kept as
            // 70. A value of exactly 100 still comes from disk time.
            if (inInstanceMonitor.CounterMonitors[0].Value <= 100)
            {
                //  Disk Time を採用する。
                tmpTimeValue = inInstanceMonitor.CounterMonitors[0].Value;
            }
            else
            {
                //  Idle Time を 100% より減算して採用する。
                tmpTimeValue = 100 - inInstanceMonitor.CounterMonitors[1].Value;
            }
            // The counter instance name is stored unchanged; AverageInstanceName is not renamed as
            // it is in the CPU watch.
            MNTDiskBusy tmpMNTDiskBusy = new MNTDiskBusy(WatcherTypeCode.UCSWindowsWatcher, inInstanceMonitor.LastMonitorTime, inInstanceMonitor.InstanceName,
                                                        tmpTimeValue, inInstanceMonitor.MonitorTime);

            //  StockMonitorに格納、判定、出力
            if (null == inInstanceMonitor.StockMonitor)
            {
                // The first reading creates the stock monitor from this sample. Later readings go
                // through StockAndWrite on the monitor kept on the InstanceMonitor.
                inInstanceMonitor.StockMonitor = new StockMonitor_DiskBusy(this, tmpMNTDiskBusy);
            }
            else
            {
                inInstanceMonitor.StockMonitor.StockAndWrite(tmpMNTDiskBusy);
            }
        }

        /// <summary>
        /// PhysicalDiskのインスタンス一覧を取得します。
        /// ※主にUCSDFInformationの表示用メソッドです。
        /// </summary>
        /// <returns></returns>
        public static InstanceMonitor[] GetPhysicalDiskInstanceMonitor()
        {
            // Uses the same category, counters and AverageInstanceName as automatic mode but does
            // not call INIDiskBusyWatch.Refresh first. Being static, it needs no task instance.
            return InstanceMonitor.GetInstanceMonitors(c_MyTaskCD, c_CategoryPhysicalDisk, s_CounterNames, INIDiskBusyWatch.AverageInstanceName);
        }
    }
}
