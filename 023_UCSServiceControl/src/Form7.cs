/*
 * Shows and stores the disk space watch settings. LoadData refreshes INIDiskSpaceWatch and lists
 * this machine's fixed drives. It hands the mode, those drives and the stored drive names to the
 * base SetData, and the four interval values to groupIntervals. SaveData reads the same controls
 * back into INIDiskSpaceWatch and then saves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using lorrevia.com.UCS.Watch;

namespace UCSServiceControl
{
    /// <summary>
    /// Setting > Watch > Disk Space: UCSDiskSpaceWatch.ini (INIDiskSpaceWatch). Automatic watches
    /// every fixed drive; otherwise the checked drives.
    /// </summary>
    public partial class Form7 : FormWatchInstance
    {
        public Form7() : base("drive")
        {
            InitializeComponent();
        }

        protected override void LoadData()
        {
            // Refresh runs before any property is read, so every value below is taken after it.
            INIDiskSpaceWatch.Refresh();

            // The fixed drives, as WTCDiskSpace watches them in automatic mode.
            List<string> localDriveNames = new List<string>();
            foreach (DriveInfo localDriveInfo in DriveInfo.GetDrives())
            {
                // Only Fixed drives count; removable, network and CD-ROM drives are left out, so a
                // fixed C:\ and a CD-ROM D:\ give an array holding only C:\.
                if (localDriveInfo.DriveType == DriveType.Fixed) localDriveNames.Add(localDriveInfo.Name);
            }

            SetData(INIDiskSpaceWatch.Automatic, localDriveNames.ToArray(), INIDiskSpaceWatch.DriveNames);
            groupIntervals.SetData(INIDiskSpaceWatch.WatchIntervalSeconds, INIDiskSpaceWatch.WriteMonitorIntervalSeconds, INIDiskSpaceWatch.WriteMonitorIntervalSeconds_Short, INIDiskSpaceWatch.WriteMonitorShortIntervalOutputNumber);
        }

        protected override void SaveData()
        {
            INIDiskSpaceWatch.Automatic = radioAutomatic.Checked;
            // The checked names are stored in either mode, automatic or not.
            INIDiskSpaceWatch.DriveNames = CheckedNames;
            INIDiskSpaceWatch.WatchIntervalSeconds = groupIntervals.WatchIntervalSeconds;
            INIDiskSpaceWatch.WriteMonitorIntervalSeconds = groupIntervals.WriteMonitorIntervalSeconds;
            INIDiskSpaceWatch.WriteMonitorIntervalSeconds_Short = groupIntervals.WriteMonitorIntervalSeconds_Short;
            INIDiskSpaceWatch.WriteMonitorShortIntervalOutputNumber = groupIntervals.WriteMonitorShortIntervalOutputNumber;
            // Save runs only after all six properties are assigned.
            INIDiskSpaceWatch.Save();
        }
    }
}
