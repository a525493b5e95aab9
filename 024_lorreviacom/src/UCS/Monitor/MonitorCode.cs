namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// Kind of a monitor record; stored as a number in item 0 of every record, and
    /// MNTBase.GetUCSMonitorFile picks the subclass from it.
    /// </summary>
    public enum MonitorRecTypeCode : int
    {
        /// <summary>
        /// Ping response watch (messages 0010-010)
        /// </summary>
        Ping = 100,
        /// <summary>
        /// HTTP response watch (messages 0010-020)
        /// </summary>
        Http = 200,
        /// <summary>
        /// TCP port response watch (messages 0010-030)
        /// </summary>
        TCPPort = 300,
        /// <summary>
        /// Azure role instances (messages 0010-900)
        /// </summary>
        AzureInstance = 400,
        /// <summary>
        /// Azure virtual machine (messages 0010-910)
        /// </summary>
        VMWatch_Azure = 410,
        /// <summary>
        /// Amazon virtual machine (messages 0010-920)
        /// </summary>
        VMWatch_Amazon = 420,
        /// <summary>
        /// Event log entry (messages 0020)
        /// </summary>
        EventLog = 500,
        /// <summary>
        /// Windows service status (messages 0030)
        /// </summary>
        NTService = 600,
        /// <summary>
        /// Process count (messages 0040)
        /// </summary>
        Process = 700,
        /// <summary>
        /// Disk free space (messages 0050)
        /// </summary>
        DiskSpace = 800,
        /// <summary>
        /// Disk busy rate (messages 0060)
        /// </summary>
        DiskBusy = 900,
        /// <summary>
        /// CPU busy rate (messages 0070)
        /// </summary>
        CPUBusy = 1000,
        /// <summary>
        /// Physical memory (messages 0080)
        /// </summary>
        PhysicalMemory = 1100,
        /// <summary>
        /// Virtual memory (messages 0090)
        /// </summary>
        VirtualMemory = 1200,
        /// <summary>
        /// Text log line (messages 0100)
        /// </summary>
        TextLog = 1300,
        /// <summary>
        /// Error message (messages 0110)
        /// </summary>
        ErrorMessage = 1400,
        /// <summary>
        /// Warning message (messages 0110)
        /// </summary>
        WarningMessage = 1410,
        /// <summary>
        /// Information message (messages 0110)
        /// </summary>
        InformationMessage = 1420,
        /// <summary>
        /// Database space (messages 0120)
        /// </summary>
        DBSpace = 1500,
        /// <summary>
        /// Database query (messages 0130)
        /// </summary>
        DBQuery = 1600,
        /// <summary>
        /// Network traffic
        /// </summary>
        Network = 1700,
        /// <summary>
        /// Custom watch without a graph (messages 0200)
        /// </summary>
        Custom0 = 2000,
        /// <summary>
        /// Custom watch with a graph (messages 0200)
        /// </summary>
        Custom1 = 2010,
        /// <summary>
        /// Operation request (change notification)
        /// </summary>
        Operation = 9000,
        /// <summary>
        /// Record without content
        /// </summary>
        Dummy = 9900,
    }

    /// <summary>
    /// Program that wrote a monitor record; stored as a number in item 2.
    /// Every value other than UCSWindowsWatcher counts as a non-Windows agent in MNTService.
    /// </summary>
    public enum WatcherTypeCode : int
    {
        /// <summary>
        /// Watch service of the Windows agent
        /// </summary>
        UCSWindowsWatcher = 100,
        /// <summary>
        /// HTTP endpoint watcher
        /// </summary>
        UCSHttpWatcher = 200,
        /// <summary>
        /// Ping endpoint watcher
        /// </summary>
        UCSPingWatcher = 210,
        /// <summary>
        /// TCP port endpoint watcher
        /// </summary>
        UCSTCPPortWatcher = 220,
        /// <summary>
        /// Send commands (SendInfo, SendWarning, SendError, SendCustom0, ChangeNotification)
        /// </summary>
        UCSCommand = 300,
        /// <summary>
        /// Event log raising of the watch service
        /// </summary>
        EventLog_Watch = 310,
        /// <summary>
        /// Interop library called from other programs
        /// </summary>
        Exe_Interop = 320,
        /// <summary>
        /// Central unit: intelligence
        /// </summary>
        UCSIntelligence = 900,
        /// <summary>
        /// Central unit: database monitor
        /// </summary>
        UCSDBMonitor = 910,
        /// <summary>
        /// Central unit: database cleaner
        /// </summary>
        UCSDBCleaner = 920,
        /// <summary>
        /// Central unit: web hook worker
        /// </summary>
        UCSWebHookWorker = 930,
        /// <summary>
        /// Central unit: phone monitor
        /// </summary>
        UCSPhoneMonitor = 940,
        /// <summary>
        /// Central unit: transport monitor
        /// </summary>
        UCSTransportMonitor = 950,
    }

    /// <summary>
    /// Result the watcher itself gives a measured record (MNTBase_WithStatus).
    /// </summary>
    public enum WatcherStatusCode : int
    {
        /// <summary>
        /// Good
        /// </summary>
        Good = 100,
        /// <summary>
        /// Error
        /// </summary>
        Error = 900,
        /// <summary>
        /// Not judged
        /// </summary>
        Unknown = 999,
    }

    /// <summary>
    /// Kind of the cloud details in item 14 of a record.
    /// </summary>
    public enum AdditionalInfoTypeCode : int
    {
        /// <summary>
        /// No cloud details
        /// </summary>
        None = 100,
        /// <summary>
        /// Azure role, deployment and instance name
        /// </summary>
        Azure = 200,
        /// <summary>
        /// Amazon instance ID
        /// </summary>
        Amazon = 300,
    }

    /// <summary>
    /// Azure deployment slot of a watched cloud service.
    /// </summary>
    public enum AzureDeploymentSlotTypeCode : int
    {
        /// <summary>
        /// Production slot
        /// </summary>
        Production = 100,
    }

    /// <summary>
    /// Type of an event log entry; the values are those of EventLogData.EntryTypeCode,
    /// because MNTEventLog casts one to the other.
    /// </summary>
    public enum EventLogTypeCode : int
    {
        Unknown = 0,
        Information = 10,
        Warning = 20,
        Error = 30,
        SuccessAudit = 100,
        FailureAudit = 110,
        LogAlways = 200,
        Verbose = 210,
        Critical = 220,
    }

    /// <summary>
    /// Status of a Windows service; the values are those of
    /// System.ServiceProcess.ServiceControllerStatus.
    /// </summary>
    public enum ServiceStatusCode : int
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7,
    }

    /// <summary>
    /// Status of a watched virtual machine; written and read back as a number, the text
    /// travels separately in the record.
    /// </summary>
    public enum VMWatchStatusCode : int
    {
    }
}
