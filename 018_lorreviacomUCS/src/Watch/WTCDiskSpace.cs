/*
 * Measures free space on disk drives and manages its own watch-task entry under the code
 * "UCSDiskSpaceWatch". The static Install, Uninstall and EnableDiskSpaceWatch add, remove and
 * detect that entry in the INIWatchSRV configuration. The overrides of Object_GetInstances and
 * Object_WriteInstance supply the drive list and handle each drive. The list holds either every
 * fixed drive on the machine or the drive names set in INIDiskSpaceWatch. The first measurement of
 * a drive creates a StockMonitor_DiskSpace, and later measurements are passed to its
 * StockAndWrite.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.ServiceProcess;
using System.IO;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Resource;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// WTCDiskSpace
    /// </summary>
    public class WTCDiskSpace : WTCBase_Object
    {
        #region constants...
        //====================================================================
        // constants
        //====================================================================
        private const string c_MyTaskCD = "UCSDiskSpaceWatch";
        private const string c_MyTaskName = "Disk Space Watching";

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
        /// The instance overrides return the static constants, so a running watcher and its
        /// installed entry share one task code and name.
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
        #region fields...
        //====================================================================
        // fields
        //====================================================================
        private List<InstanceObject_DiskSpace> m_InstanceDiskSpaceList;

        #endregion

        #region static methods...
        //====================================================================
        // static methods
        //====================================================================
        public static INIWatchTask Install(INIWatchSRV inINIWatchSRV)
        {
            INIWatchSRV localINIWatchSRV = new INIWatchSRV();
            INIWatchTask localINIWatchTask = new INIWatchTask(localINIWatchSRV.INIWatchTasks);
            // The entry runs as the UCSDiskSpaceWatch DLL type, and return code 0 is its only
            // normal code.
            localINIWatchTask.TaskCD = c_MyTaskCD;
            localINIWatchTask.TaskName = c_MyTaskName;
            localINIWatchTask.ModuleType = INIWatchTask.ModuleTypeCode.DLL;
            localINIWatchTask.WatchDLLType = INIWatchTask.WatchDLLTypeCode.UCSDiskSpaceWatch;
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

        public static bool EnableDiskSpaceWatch(INIWatchSRV inINIWatchSRV)
        {
            // Enabled means only that a task entry with this code exists; the INIDiskSpaceWatch
            // settings are not consulted.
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
        public WTCDiskSpace(INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, NTServiceBase inNTServiceBase, string inOwnerCD)
            : base(inINIWatchSRV, inINIWatchTask, inNTServiceBase, c_MyTaskCD, inOwnerCD)
        {
        }

        #endregion
        #region WCTBase methods
        //====================================================================
        // WCTBase methods
        //====================================================================
        public override void Initialize()
        {
            LogWriterForWTC.WriteLogInformationMessage(1000);

            m_InstanceDiskSpaceList = new List<InstanceObject_DiskSpace>();
        }

        public override void Finally()
        {
            LogWriterForWTC.WriteLogInformationMessage(9000);
        }

        #endregion
        #region Object Watching Callback Mehthod
        //====================================================================
        // Object Watching Callback Mehthod
        //====================================================================
        protected override InstanceObject[] Object_GetInstances()
        {
            // Settings are reloaded on each call, so changes to Automatic or DriveNames apply to
            // the next fetch.
            INIDiskSpaceWatch.Refresh();
            List<InstanceObject_DiskSpace> localInstanceObject_DiskSpaceList = new List<InstanceObject_DiskSpace>();

            if (INIDiskSpaceWatch.Automatic == true)
            {
                //--------------------
                foreach (DriveInfo localDriveInfo in DriveInfo.GetDrives())
                {
                    if (this.StateOfStopDemand == true)
                    {
                        // On a stop request an empty array is returned instead of the partial
                        // list.
                        return new InstanceObject[] { };
                    }

                    // Automatic mode keeps only fixed drives; every other DriveType is skipped.
                    if (localDriveInfo.DriveType != DriveType.Fixed)
                    {
                        continue;
                    }

                    // The instance name is the drive name as edited by MNTDiskSpace.EditDriveName,
                    // and the DriveInfo is kept for the write.
                    localInstanceObject_DiskSpaceList.Add(new InstanceObject_DiskSpace(MNTDiskSpace.EditDriveName(localDriveInfo.Name), localDriveInfo));
                }
            }
            else
            {
                //--------------------
                foreach (string localDriveName in INIDiskSpaceWatch.DriveNames)
                {
                    if (this.StateOfStopDemand == true)
                    {
                        return new InstanceObject[] { };
                    }

                    // In manual mode the configured names are used as given, with no DriveInfo
                    // attached.
                    localInstanceObject_DiskSpaceList.Add(new InstanceObject_DiskSpace(localDriveName, null));
                }
            }

            //--------------------
            return localInstanceObject_DiskSpaceList.ToArray();
        }

        protected override bool Object_WriteInstance(InstanceObject inInstanceObject, out string outErrorMessage)
        {
            // On success outErrorMessage stays empty. A false return comes with a message naming
            // the instance.
            outErrorMessage = string.Empty;

            InstanceObject_DiskSpace localInstanceObject_DiskSpace = (InstanceObject_DiskSpace)inInstanceObject;

            // A drive whose type is no longer Fixed is reported by name instead of being measured.
            if (localInstanceObject_DiskSpace.DriveInfo.DriveType != DriveType.Fixed)
            {
                outErrorMessage = "Not Fixed Disk : " + localInstanceObject_DiskSpace.InstanceName;
                return false;
            }

            // A new measurement is built from the drive's state on every call.
            MNTDiskSpace localMNTDiskSpace = new MNTDiskSpace(WatcherTypeCode.UCSWindowsWatcher, localInstanceObject_DiskSpace.DriveInfo);

            // The first measurement goes to the StockMonitor_DiskSpace constructor. Each later one
            // goes to StockAndWrite on the same object, which is kept on the instance between
            // calls.
            if (localInstanceObject_DiskSpace.StockMonitor == null)
            {
                localInstanceObject_DiskSpace.StockMonitor = new StockMonitor_DiskSpace(this, localMNTDiskSpace);
            }
            else
            {
                localInstanceObject_DiskSpace.StockMonitor.StockAndWrite(localMNTDiskSpace);
            }

            return true;
        }

        #endregion
    }
}
