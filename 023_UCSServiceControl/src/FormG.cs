using System;
using lorrevia.com.UCS.Watch;

namespace UCSServiceControl
{
    /// <summary>
    /// Setting > Watch > Disk Busy: UCSDiskBusyWatch.ini (INIDiskBusyWatch). Automatic watches every
    /// PhysicalDisk instance but the average one; otherwise the checked disks.
    /// </summary>
    public partial class FormG : FormWatchInstance
    {
        /// <summary>
        /// Performance counter category of the disks (the one WTCDiskBusy samples).
        /// </summary>
        private const string c_CategoryPhysicalDisk = "PhysicalDisk";

        public FormG() : base("disk")
        {
            InitializeComponent();
        }

        protected override void LoadData()
        {
            INIDiskBusyWatch.Refresh();

            SetData(INIDiskBusyWatch.Automatic, GetInstanceNames(c_CategoryPhysicalDisk, INIDiskBusyWatch.AverageInstanceName), INIDiskBusyWatch.PhysicalDiskNames);
            groupIntervals.SetData(INIDiskBusyWatch.WatchIntervalSeconds, INIDiskBusyWatch.WriteMonitorIntervalSeconds, INIDiskBusyWatch.WriteMonitorIntervalSeconds_Short, INIDiskBusyWatch.WriteMonitorShortIntervalOutputNumber);
        }

        protected override void SaveData()
        {
            INIDiskBusyWatch.Automatic = radioAutomatic.Checked;
            INIDiskBusyWatch.PhysicalDiskNames = CheckedNames;
            INIDiskBusyWatch.WatchIntervalSeconds = groupIntervals.WatchIntervalSeconds;
            INIDiskBusyWatch.WriteMonitorIntervalSeconds = groupIntervals.WriteMonitorIntervalSeconds;
            INIDiskBusyWatch.WriteMonitorIntervalSeconds_Short = groupIntervals.WriteMonitorIntervalSeconds_Short;
            INIDiskBusyWatch.WriteMonitorShortIntervalOutputNumber = groupIntervals.WriteMonitorShortIntervalOutputNumber;
            INIDiskBusyWatch.Save();
        }
    }
}
