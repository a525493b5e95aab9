/*
 * Loads the watch service settings from UCSWatchSRV.ini, either in the shared INI folder or in a
 * given folder. doLoad reads the service start waits, the watch interval, exception handling, the
 * raw WatchTasks lines and the event-log watch settings. As its last step it builds INIWatchTasks
 * from this instance. Only four settings have setters with update flags, so Save writes just those
 * that changed, saves the file, then has INIWatchTasks save. InstallTask and UninstallTask edit
 * the in-memory task list by TaskCD, and nothing reaches disk until Save.
 */
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Watch
{
    public class INIWatchSRV
    {
        public const string c_FileName = "UCSWatchSRV.ini";
        /// <summary>INIFile参照</summary>
        private INIFile m_INIFile;
        /// <summary>
        /// Exposes the same file object that Save writes, so keys changed through it are saved
        /// along with this instance's own values.
        /// </summary>
        public INIFile INIFile { get { return m_INIFile; } }

        /// <summary>サービス開始要求（起動から対象サービス開始要求までの待機秒数）</summary>
        private const string c_ServiceStartWaitSeconds_Boot = "ServiceStartWaitSeconds_Boot";
        /// <summary>サービス開始要求（起動から対象サービス開始要求までの待機秒数）</summary>
        private int m_ServiceStartWaitSeconds_Boot;
        /// <summary>サービス開始要求（起動から対象サービス開始要求までの待機秒数）</summary>
        public int ServiceStartWaitSeconds_Boot
        {
            get { return m_ServiceStartWaitSeconds_Boot; }
            set
            {
                // Setting the same value again leaves the flag false, so Save skips a key that was
                // only reassigned its current value.
                if (m_ServiceStartWaitSeconds_Boot != value)
                {
                    m_ServiceStartWaitSeconds_Boot = value;
                    m_UpdatedServiceStartWaitSeconds_Boot = true;
                }
            }
        }
        private bool m_UpdatedServiceStartWaitSeconds_Boot;
        /// <summary>サービス開始要求（再開から対象サービス開始要求までの待機秒数）</summary>
        private const string c_ServiceStartWaitSeconds_Quick = "ServiceStartWaitSeconds_Quick";
        /// <summary>サービス開始要求（再開から対象サービス開始要求までの待機秒数）</summary>
        private int m_ServiceStartWaitSeconds_Quick;
        /// <summary>サービス開始要求（再開から対象サービス開始要求までの待機秒数）</summary>
        public int ServiceStartWaitSeconds_Quick
        {
            get { return m_ServiceStartWaitSeconds_Quick; }
            set
            {
                if (m_ServiceStartWaitSeconds_Quick != value)
                {
                    m_ServiceStartWaitSeconds_Quick = value;
                    m_UpdatedServiceStartWaitSeconds_Quick = true;
                }
            }
        }
        private bool m_UpdatedServiceStartWaitSeconds_Quick;

        /// <summary>サービス起動からの監視開始待機秒数</summary>
        private const string c_ServiceWatchIntervalSeconds = "ServiceWatchIntervalSeconds";
        /// <summary>サービス起動からの監視開始待機秒数</summary>
        private int m_ServiceWatchIntervalSeconds;
        /// <summary>サービス起動からの監視開始待機秒数</summary>
        public int ServiceWatchIntervalSeconds
        {
            get { return m_ServiceWatchIntervalSeconds; }
            set
            {
                if (m_ServiceWatchIntervalSeconds != value)
                {
                    m_ServiceWatchIntervalSeconds = value;
                    m_UpdatedServiceWatchIntervalSeconds = true;
                }
            }
        }
        private bool m_UpdatedServiceWatchIntervalSeconds;

        /// <summary>監視タスク定義の配列</summary>
        private const string c_WatchTasks = "WatchTasks";
        /// <summary>WatchTasks ParamsのString[]</summary>
        internal string[] WatchTaskStrings { get; private set; }
        /// <summary>
        /// Built by doLoad from this instance; InstallTask, UninstallTask and FoundINIWatchTask all
        /// work on its INIWatchTaskList.
        /// </summary>
        public INIWatchTasks INIWatchTasks { get; private set; }

        /// <summary>監視タスク実行時発生例外の無視</summary>
        private const string c_IgnoreWatchException = "IgnoreWatchException";
        /// <summary>監視タスク実行時発生例外の無視</summary>
        private bool m_IgnoreWatchException;
        /// <summary>監視タスク実行時発生例外の無視</summary>
        public bool IgnoreWatchException
        {
            get { return m_IgnoreWatchException; }
            set
            {
                if (m_IgnoreWatchException != value)
                {
                    m_IgnoreWatchException = value;
                    m_UpdatedIgnoreWatchException = true;
                }
            }
        }
        private bool m_UpdatedIgnoreWatchException;

        #region EventLogWatch
        /// <summary>EventLog監視を利用するか</summary>
        private const string c_EnableEventLogWatch = "EnableEventLogWatch";
        /// <summary>EventLog監視を利用するか</summary>
        private bool m_EnableEventLogWatch;
        /// <summary>EventLog監視を利用するか</summary>
        internal bool EnableEventLogWatch { get { return m_EnableEventLogWatch; } }

        /// <summary>監視対象EventLogを本機とする。→SelectEventLog_TargetComputerNameは設定値を破棄する。</summary>
        private const string c_SelectEventLog_MyComputer = "SelectEventLog_MyComputer";
        /// <summary>監視対象EventLogを本機とする。→SelectEventLog_TargetComputerNameは設定値を破棄する。</summary>
        private bool m_SelectEventLog_MyComputer;
        /// <summary>監視対象EventLogを本機とする。→SelectEventLog_TargetComputerNameは設定値を破棄する。</summary>
        internal bool SelectEventLog_MyComputer { get { return m_SelectEventLog_MyComputer; } }

        /// <summary>対象となるイベントログのマシーン名</summary>
        private const string c_SelectEventLog_TargetComputerName = "SelectEventLog_TargetComputerName";
        /// <summary>対象となるイベントログのマシーン名</summary>
        private string m_SelectEventLog_TargetComputerName;
        /// <summary>対象となるイベントログのマシーン名</summary>
        internal string SelectEventLog_TargetComputerName { get { return m_SelectEventLog_TargetComputerName; } }

        /// <summary>旧標準機能でのイベントログ監視</summary>
        private const string c_EnforceOldEventLogWatch = "EnforceOldEventLogWatch";
        /// <summary>旧標準機能でのイベントログ監視</summary>
        private bool m_EnforceOldEventLogWatch;
        /// <summary>旧標準機能でのイベントログ監視</summary>
        internal bool EnforceOldEventLogWatch { get { return m_EnforceOldEventLogWatch; } }

        /// <summary>起動するイベントの定義</summary>
        private const string c_WatchEventRaisings = "WatchEventRaisings";
        /// <summary>起動するイベントの定義</summary>
        private string[] m_WatchEventRaisings;
        /// <summary>起動するイベントの定義</summary>
        internal string[] WatchEventRaisings { get { return m_WatchEventRaisings; } }

        /// <summary>簡潔メッセージの設定時間間隔(ミリ秒)</summary>
        private const string c_WatchEventShrinkMessageMilliSeconds = "WatchEventShrinkMessageMilliSeconds";
        /// <summary>簡潔メッセージの設定時間間隔(ミリ秒)</summary>
        private int m_WatchEventShrinkMessageMilliSeconds;
        /// <summary>簡潔メッセージの設定時間間隔(ミリ秒)</summary>
        internal int WatchEventShrinkMessageMilliSeconds { get { return m_WatchEventShrinkMessageMilliSeconds; } }
        #endregion

        /// <summary>
        /// Checks only the shared INI folder, never a folder passed to the second constructor, and
        /// opens nothing.
        /// </summary>
        public static bool ExistsFile()
        {
            return System.IO.File.Exists(System.IO.Path.Combine(lorrevia.com.UCS.Common.INISystem.INIFileFolderPath, c_FileName));
        }

        public INIWatchSRV()
        {
            // The settings are read once here, and nothing in this class reads the file again, so
            // later edits to the file are not seen by this instance.
            m_INIFile = new INIFile(lorrevia.com.UCS.Common.INISystem.INIFileFolderPath, c_FileName, false);
            doLoad();
        }

        public INIWatchSRV(string inFolderPath)
        {
            m_INIFile = new INIFile(inFolderPath, c_FileName, false);
            doLoad();
        }

        private void doLoad()
        {
            // Values go straight into the fields, not through the setters, so loading leaves every
            // update flag false; the defaults passed are 60, 10 and 15 seconds.
            this.m_ServiceStartWaitSeconds_Boot = m_INIFile[c_ServiceStartWaitSeconds_Boot].GetIntSingleValue(60);
            this.m_ServiceStartWaitSeconds_Quick = m_INIFile[c_ServiceStartWaitSeconds_Quick].GetIntSingleValue(10);
            this.m_ServiceWatchIntervalSeconds = m_INIFile[c_ServiceWatchIntervalSeconds].GetIntSingleValue(15);

            // true is the default passed for ignoring exceptions raised by watch tasks.
            m_IgnoreWatchException = m_INIFile[c_IgnoreWatchException].GetBoolSingleValue(true);

            // Kept as the raw lines of the WatchTasks key, with no parsing here.
            this.WatchTaskStrings = m_INIFile[c_WatchTasks].Params;

            // The event-log settings have no setters or flags, so Save never writes them. The
            // defaults passed are: watch enabled, local computer, empty target name, old watch off
            // and 5000 ms for the shrink interval.
            this.m_EnableEventLogWatch = m_INIFile[c_EnableEventLogWatch].GetBoolSingleValue(true);
            this.m_SelectEventLog_MyComputer = m_INIFile[c_SelectEventLog_MyComputer].GetBoolSingleValue(true);
            this.m_SelectEventLog_TargetComputerName = m_INIFile[c_SelectEventLog_TargetComputerName].GetStringSingleValue(string.Empty);
            this.m_EnforceOldEventLogWatch = m_INIFile[c_EnforceOldEventLogWatch].GetBoolSingleValue(false);
            this.m_WatchEventRaisings = m_INIFile[c_WatchEventRaisings].Params;
            this.m_WatchEventShrinkMessageMilliSeconds = m_INIFile[c_WatchEventShrinkMessageMilliSeconds].GetIntSingleValue(5000);

            // Constructed last and given this instance, so every value above, including
            // WatchTaskStrings, is already set when it is created.
            this.INIWatchTasks = new INIWatchTasks(this);

            doClearUpdate();
        }

        private void doClearUpdate()
        {
            m_UpdatedServiceStartWaitSeconds_Boot = false;
            m_UpdatedServiceStartWaitSeconds_Quick = false;
            m_UpdatedServiceWatchIntervalSeconds = false;
            m_UpdatedIgnoreWatchException = false;
        }

        /// <summary>
        /// Changed keys are set on the file object before it is saved with
        /// UCSEnvironments.SystemCD, then INIWatchTasks saves. Flags are cleared only after both
        /// calls return, so an exception leaves them marked for the next Save.
        /// </summary>
        public void Save()
        {
            if (m_UpdatedServiceStartWaitSeconds_Boot)
            {
                m_INIFile[c_ServiceStartWaitSeconds_Boot].SetIntSingleValue(m_ServiceStartWaitSeconds_Boot);
            }

            if (m_UpdatedServiceStartWaitSeconds_Quick)
            {
                m_INIFile[c_ServiceStartWaitSeconds_Quick].SetIntSingleValue(m_ServiceStartWaitSeconds_Quick);
            }

            if (m_UpdatedServiceWatchIntervalSeconds)
            {
                m_INIFile[c_ServiceWatchIntervalSeconds].SetIntSingleValue(m_ServiceWatchIntervalSeconds);
            }

            if (m_UpdatedIgnoreWatchException)
            {
                m_INIFile[c_IgnoreWatchException].SetBoolSingleValue(m_IgnoreWatchException);
            }

            m_INIFile.Save(lorrevia.com.UCS.Common.UCSEnvironments.SystemCD);

            // Runs even when no flag was set, so task changes made through InstallTask or
            // UninstallTask are saved by this call.
            this.INIWatchTasks.Save();

            doClearUpdate();
        }

        /// <summary>
        /// Adds the given object itself when no task has its TaskCD; otherwise copies nine fields
        /// onto the existing entry, which keeps its place in the list and any field not listed
        /// here. Example: installing a task with an existing code but a new IntervalSeconds updates
        /// that entry in place instead of adding a second one.
        /// </summary>
        public void InstallTask(INIWatchTask inINIWatchTask)
        {
            INIWatchTask nINIWatchTask = FoundINIWatchTask(inINIWatchTask.TaskCD);
            if (nINIWatchTask == null)
            {
                // The caller's object is stored by reference, so later changes to it show up in
                // the list.
                INIWatchTasks.INIWatchTaskList.Add(inINIWatchTask);
            }
            else
            {
                nINIWatchTask.TaskCD = inINIWatchTask.TaskCD;
                nINIWatchTask.TaskName = inINIWatchTask.TaskName;
                nINIWatchTask.ModuleType = inINIWatchTask.ModuleType;
                nINIWatchTask.ModulePath = inINIWatchTask.ModulePath;
                nINIWatchTask.WatchDLLType = inINIWatchTask.WatchDLLType;
                nINIWatchTask.IntervalSeconds = inINIWatchTask.IntervalSeconds;
                nINIWatchTask.UseReturnCodeCheck = inINIWatchTask.UseReturnCodeCheck;
                nINIWatchTask.NormalCodeList = inINIWatchTask.NormalCodeList;
                nINIWatchTask.MaximumRuntimeSeconds = inINIWatchTask.MaximumRuntimeSeconds;
            }
        }
        /// <summary>WatchTasksのあるINIWatchTaskのTaskCDと一致するもの（同一CD）を探す</summary>
        /// <param name="inTaskCD">TaskCD指定</param>
        /// <returns>なし→null、あり→そのINIWatchTaskへの参照</returns>
        public INIWatchTask FoundINIWatchTask(string inTaskCD)
        {
            // Uses string ==, so matching is ordinal and case-sensitive. If several entries share
            // the code, only the first is returned; null is returned when none matches.
            foreach (INIWatchTask tINIWatchTask in INIWatchTasks.INIWatchTaskList)
            {
                if (tINIWatchTask.TaskCD == inTaskCD)
                {
                    return tINIWatchTask;
                }
            }
            return null;
        }
        /// <summary>WatchTasksのあるINIWatchTaskのTaskCDと一致するもの（同一CD）を除去する</summary>
        /// <param name="inTaskCD">TaskCD指定</param>
        public void UninstallTask(string inTaskCD)
        {
            // Removes only the first entry with that code, found by reference above, and does
            // nothing when none matches.
            INIWatchTask tINIWatchTask = FoundINIWatchTask(inTaskCD);
            if (tINIWatchTask != null)
            {
                this.INIWatchTasks.INIWatchTaskList.Remove(tINIWatchTask);
            }
        }
    }
}
