/*
 * Holds the shared task code, task name and performance-counter category "Memory" for memory
 * watching. It also provides static methods that add, remove and detect the "UCSMemoryWatch" task
 * entry. It contains no watch logic of its own. WTCMemory_Physical and WTCMemory_Virtual both pass
 * its MyTaskCD and CategoryName when building their instance monitors, so they read the same
 * category under one task code.
 */
using System;

using lorrevia.com.Bridge.Common;

using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// 監視タスクセットアップインスールクラス
    /// </summary>
    public class WTCMemory
    {
        #region constants...
        //====================================================================
        // constants
        //====================================================================
        private const string c_CategoryMemory = @"Memory";

        private const string c_MyTaskCD = "UCSMemoryWatch";
        private const string c_MyTaskName = "Memory Watching";

        #endregion
        #region properties...
        //====================================================================
        // properties
        //====================================================================
        public static string CategoryName
        {
            get
            {
                // Both memory watchers pass this to InstanceMonitor.GetInstanceMonitors as the
                // counter category.
                return c_CategoryMemory;
            }
        }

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

        #endregion

        #region static methods...
        //====================================================================
        // static methods
        //====================================================================
        public static INIWatchTask Install(INIWatchSRV inINIWatchSRV)
        {
            INIWatchSRV localINIWatchSRV = new INIWatchSRV();
            INIWatchTask localINIWatchTask = new INIWatchTask(localINIWatchSRV.INIWatchTasks);
            // The entry runs as the UCSMemoryWatch DLL type, and return code 0 is its only normal
            // code.
            localINIWatchTask.TaskCD = c_MyTaskCD;
            localINIWatchTask.TaskName = c_MyTaskName;
            localINIWatchTask.ModuleType = INIWatchTask.ModuleTypeCode.DLL;
            localINIWatchTask.WatchDLLType = INIWatchTask.WatchDLLTypeCode.UCSMemoryWatch;
            localINIWatchTask.IntervalSeconds = -1;
            localINIWatchTask.UseReturnCodeCheck = true;
            localINIWatchTask.NormalCodeList.Clear();
            localINIWatchTask.NormalCodeList.Add(0);
            localINIWatchTask.MaximumRuntimeSeconds = -1;

            // Returns the same entry object that was handed to InstallTask.
            inINIWatchSRV.InstallTask(localINIWatchTask);

            return localINIWatchTask;
        }

        public static void Uninstall(INIWatchSRV inINIWatchSRV)
        {
            inINIWatchSRV.UninstallTask(c_MyTaskCD);
        }

        public static bool EnableMemoryWatch(INIWatchSRV inINIWatchSRV)
        {
            // Returns true exactly when an entry with code "UCSMemoryWatch" is found.
            if (inINIWatchSRV.FoundINIWatchTask(c_MyTaskCD) == null)
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
