using System;
using lorrevia.com.UCS.Watch;

namespace UCSServiceControl
{
    /// <summary>
    /// Setting > Watch > CPU Busy: UCSCPUBusyWatch.ini (INICPUBusyWatch). Automatic watches every
    /// Processor instance (with the average instance only when Average is on); otherwise the average
    /// instance alone, or the checked CPUs.
    /// </summary>
    public partial class FormF : FormWatchInstance
    {
        /// <summary>
        /// Performance counter category of the CPUs (the one WTCCPUBusy samples).
        /// </summary>
        private const string c_CategoryProcessor = "Processor";

        public FormF() : base("CPU")
        {
            InitializeComponent();
        }

        protected override bool UseInstanceList
        {
            get { return radioSelect.Checked && !checkAverage.Checked; }
        }

        protected override void LoadData()
        {
            INICPUBusyWatch.Refresh();

            checkAverage.Text = "Watch the average of all CPUs (" + INICPUBusyWatch.AverageInstanceName + ")";
            checkAverage.Checked = INICPUBusyWatch.Average;
            SetData(INICPUBusyWatch.Automatic, GetInstanceNames(c_CategoryProcessor, INICPUBusyWatch.AverageInstanceName), INICPUBusyWatch.CPUNames);
            groupIntervals.SetData(INICPUBusyWatch.WatchIntervalSeconds, INICPUBusyWatch.WriteMonitorIntervalSeconds, INICPUBusyWatch.WriteMonitorIntervalSeconds_Short, INICPUBusyWatch.WriteMonitorShortIntervalOutputNumber);
        }

        protected override void SaveData()
        {
            INICPUBusyWatch.Automatic = radioAutomatic.Checked;
            INICPUBusyWatch.Average = checkAverage.Checked;
            INICPUBusyWatch.CPUNames = CheckedNames;
            INICPUBusyWatch.WatchIntervalSeconds = groupIntervals.WatchIntervalSeconds;
            INICPUBusyWatch.WriteMonitorIntervalSeconds = groupIntervals.WriteMonitorIntervalSeconds;
            INICPUBusyWatch.WriteMonitorIntervalSeconds_Short = groupIntervals.WriteMonitorIntervalSeconds_Short;
            INICPUBusyWatch.WriteMonitorShortIntervalOutputNumber = groupIntervals.WriteMonitorShortIntervalOutputNumber;
            INICPUBusyWatch.Save();
        }
    }
}
