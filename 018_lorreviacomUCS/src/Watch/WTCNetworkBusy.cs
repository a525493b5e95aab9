/*
 * Watches network interface throughput through the "Network Interface" performance-counter
 * category and manages the "UCSNetworkBusyWatch" task entry. Monitor_GetInstances reloads
 * ININetworkBusyWatch on each refresh. In automatic mode it takes every instance of the category;
 * otherwise it builds monitors only for the configured NIC names. Monitor_WriteInstance saves the
 * bandwidth, the received and sent rates and the sample times of each written instance directly
 * through MNTNetwork, without a stock monitor.
 */
using System.Collections.Generic;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Resource;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// WTCNetworkBusy
    /// </summary>
    public class WTCNetworkBusy : WTCBase_Monitor
    {
        #region constants...
        //====================================================================
        // constants
        //====================================================================
        private const string c_MyTaskCD = "UCSNetworkBusyWatch";
        private const string c_MyTaskName = "Network Busy Watching";

        private const string c_CategoryNetworkIF = "Network Interface";

        private const string c_CounterBytesReceived = "Bytes Received/sec";
        private const string c_CounterBytesSent = "Bytes Sent/sec";
        private const string c_CounterCurrentBandwidth = "Current Bandwidth";

        private const int c_CounterCurrentBandwidth_Index = 0;
        private const int c_CounterBytesReceived_Index = 1;
        private const int c_CounterBytesSent_Index = 2;

        /// <summary>
        /// Array order sets the indexes: 0 is bandwidth, 1 is bytes received and 2 is bytes sent.
        /// </summary>
        private static string[] s_CounterNames = { c_CounterCurrentBandwidth, c_CounterBytesReceived, c_CounterBytesSent };

        #endregion
        #region properties...
        //====================================================================
        // properties
        //====================================================================
        public static string MyTaskCD
        {
            get
            {
                return c_MyTaskCD;
            }
        }

        public static string MyTaskName
        {
            get
            {
                return c_MyTaskName;
            }
        }

        /// <summary>
        /// The instance overrides return the static constants, so the running watcher and its entry
        /// share one task code.
        /// </summary>
        public override string TaskCD
        {
            get { return MyTaskCD; }
        }

        public override string TaskName
        {
            get { return MyTaskName; }
        }

        #endregion

        #region static methods...
        //====================================================================
        // static methods
        //====================================================================
        public static INIWatchTask Install(INIWatchSRV inINIWatchSRV)
        {
            INIWatchSRV localINIWatchSRV = new INIWatchSRV();
            INIWatchTask localINIWatchTask = new INIWatchTask(localINIWatchSRV.INIWatchTasks);
            localINIWatchTask.TaskCD = c_MyTaskCD;
            localINIWatchTask.TaskName = c_MyTaskName;
            localINIWatchTask.ModuleType = INIWatchTask.ModuleTypeCode.DLL;
            localINIWatchTask.WatchDLLType = INIWatchTask.WatchDLLTypeCode.UCSNetworkBusyWatch;
            // The entry runs every 900 seconds, and return code 0 is its only normal code.
            localINIWatchTask.IntervalSeconds = 900;
            localINIWatchTask.UseReturnCodeCheck = true;
            localINIWatchTask.NormalCodeList.Clear();
            localINIWatchTask.NormalCodeList.Add(0);
            localINIWatchTask.MaximumRuntimeSeconds = -1;

            inINIWatchSRV.InstallTask(localINIWatchTask);

            return localINIWatchTask;
        }

        public static void Uninstall(INIWatchSRV inINIWatchSRV)
        {
            inINIWatchSRV.UninstallTask(c_MyTaskCD);
        }

        public static bool EnableNetworkBusyWatch(INIWatchSRV inINIWatchSRV)
        {
            // Returns true exactly when an entry with this code exists.
            if (inINIWatchSRV.FoundINIWatchTask(c_MyTaskCD) == null)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region ctor...
        //====================================================================
        // ctor
        //====================================================================
        public WTCNetworkBusy(INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, NTServiceBase inNTServiceBase, string inOwnerCD)
            : base(inINIWatchSRV, inINIWatchTask, inNTServiceBase, c_MyTaskCD, inOwnerCD)
        {
        }
        #endregion

        #region Overriden methods
        //====================================================================
        // Overriden methods
        //====================================================================
        public override void Initialize()
        {
            LogWriterForWTC.WriteLogInformationMessage(1000);
        }

        public override void Finally()
        {
            LogWriterForWTC.WriteLogInformationMessage(9000);
        }

        override protected InstanceMonitor[] Monitor_GetInstances()
        {
            // Settings are reloaded on each call. A NIC name dropped from the list is no longer
            // fetched, so the base refresh removes it as a missing instance.
            ININetworkBusyWatch.Refresh();

            if (ININetworkBusyWatch.Automatic == true)
            {
                // This overload passes no instance name and is called in automatic mode for every
                // instance in the category.
                return InstanceMonitor.GetInstanceMonitors(c_MyTaskCD, c_CategoryNetworkIF, s_CounterNames);
            }
            else
            {
                List<InstanceMonitor> instanceMonitors = new List<InstanceMonitor>();

                foreach (string nICName in ININetworkBusyWatch.NICNames)
                {
                    // Configured names are used as given. If a name appears twice, the base
                    // refresh keeps only one entry for it, because it matches by name.
                    instanceMonitors.Add(new InstanceMonitor(c_MyTaskCD, c_CategoryNetworkIF, nICName, s_CounterNames));
                }

                return instanceMonitors.ToArray();
            }
        }

        override protected void Monitor_WriteInstance(InstanceMonitor inInstanceMonitor)
        {
            // Bandwidth is cast to long, while the two rates are passed without a cast.
            MNTNetwork localUCSMonitorNetwork = new MNTNetwork
                (
                WatcherTypeCode.UCSWindowsWatcher,
                inInstanceMonitor.LastMonitorTime,
                inInstanceMonitor.InstanceName,
                (long)inInstanceMonitor.CounterMonitors[c_CounterCurrentBandwidth_Index].Value,
                inInstanceMonitor.CounterMonitors[c_CounterBytesReceived_Index].Value,
                inInstanceMonitor.CounterMonitors[c_CounterBytesSent_Index].Value,
                inInstanceMonitor.MonitorTime
                );

            // A file is saved for every written sample, with no stock monitor in between.
            localUCSMonitorNetwork.SaveUCSMonitorFile();
        }
        #endregion
    }
}
