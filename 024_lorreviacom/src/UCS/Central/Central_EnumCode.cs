namespace lorrevia.com.UCS.Central
{
    // Codes of the central database. Their numbers are stored (DB columns, packed records,
    // INI lists), so they must not change once data exists. Where the code shows a number it
    // is used; elsewhere the 100-step convention of the tree is followed, and a twin of the
    // same name in UCS.Json (JsonCode.cs) gets the same number.

    /// <summary>
    /// Node type offered for sale, per OS and cloud (TBLNode slot 33, INI
    /// Node_Allows_MultiInstance whose default is "100,110,120,130,190,200,220,230,290")
    /// </summary>
    public enum AllowSalesNodeTypeCode : int
    {
        Windows = 100,
        WindowsOnAzureRole = 110,
        WindowsOnAzureVM = 120,
        WindowsOnAmazon = 130,
        WindowsOnHitachiCloud = 180,
        /// <summary>190: TBLNode reads a stored sales type 190 as Windows</summary>
        WindowsOnDraviriaCloud = 190,
        Linux = 200,
        LinuxOnAzureVM = 220,
        LinuxOnAmazon = 230,
        LinuxOnHitachiCloud = 280,
        /// <summary>290: TBLNode reads a stored sales type 290 as Linux</summary>
        LinuxOnDraviriaCloud = 290,
        SQLAzure = 300,
        NetworkDevice = 400,
    }

    /// <summary>
    /// Node type for billing (TBLNode slot 32); same numbers as AllowSalesNodeTypeCode
    /// </summary>
    public enum SalesNodeTypeCode : int
    {
        Windows = 100,
        WindowsOnAzureRole = 110,
        WindowsOnAzureVM = 120,
        WindowsOnAmazon = 130,
        Linux = 200,
        LinuxOnAzureVM = 220,
        LinuxOnAmazon = 230,
        SQLAzure = 300,
        NetworkDevice = 400,
    }

    /// <summary>
    /// Agent type of a node (TBLNode slot 1)
    /// </summary>
    public enum NodeTypeCode : int
    {
        Agent_Windows = 100,
        Agent_Azure = 110,
        Agent_WindowsAmazon = 130,
        Agent_Linux = 200,
        Agent_LinuxAmazon = 230,
        Agent_SQLAzure = 300,
        NetworkDevice = 400,
    }

    /// <summary>
    /// Cloud a node runs on
    /// </summary>
    public enum CloudTypeCode : int
    {
        Amazon = 100,
        AzureRole = 200,
        AzureVM = 210,
        Other = 900,
    }

    /// <summary>
    /// OS of a node
    /// </summary>
    public enum NodeOSTypeCode : int
    {
        Windows = 100,
        Linux = 200,
        SQLAzure = 300,
        NetworkDevice = 400,
    }

    /// <summary>
    /// State of a node or node instance (B02101, B03101); numbers of Json StatusCode
    /// </summary>
    public enum NodeStatusTypeCode : int
    {
        Good = 100,
        Attention = 200,
        Trouble = 900,
        Unknown = 999,
    }

    /// <summary>
    /// State of one monitor (B01201); numbers of Json StatusCode
    /// </summary>
    public enum MonitorStatusTypeCode : int
    {
        Good = 100,
        Attention = 200,
        Trouble = 900,
        Unknown = 999,
    }

    /// <summary>
    /// Additional information of a node instance (B03401; NULL reads as 100)
    /// </summary>
    public enum NodeInstanceAdditionalTypeCode : int
    {
        None = 100,
        Azure = 200,
        Amazon = 300,
    }

    /// <summary>
    /// Monitor of a monitor status row (B01102); numbers of the Json MonitorTypeCode twin
    /// </summary>
    public enum MonitorTypeCode : int
    {
        CPUBusy = 100,
        DiskBusy = 110,
        DiskSpace = 120,
        PhysicalMemory = 130,
        VirtualMemory = 140,
        NTService = 200,
        Process = 210,
        Ping = 300,
        Http = 310,
        TCPPort = 320,
        VMWatch_Amazon = 400,
        AzureInstance = 410,
        VMWatch_Azure = 420,
        DBSpace = 500,
        DBQuery = 510,
        Custom = 600,
    }

    /// <summary>
    /// Graph of a custom monitor value; numbers of MNTCustom1.GraphTypeCode, which
    /// TBLStatisticsSum_Custom1 maps to it
    /// </summary>
    public enum GraphTypeCode : int
    {
        Plain = 100,
        Rate = 200,
    }

    /// <summary>
    /// Kind of error condition (A11101)
    /// </summary>
    public enum ErrorConditionTypeCode : int
    {
        CPUBusy = 100,
        DiskBusy = 110,
        DiskSpace = 120,
        PhysicalMemory = 130,
        VirtualMemory = 140,
        Process = 210,
        EventLog = 220,
        TextLog = 230,
        Ping = 300,
        Http = 310,
        TCPPort = 320,
        DBSpace = 500,
        Custom = 600,
    }

    /// <summary>
    /// Kind of error exception (A21101)
    /// </summary>
    public enum ErrorExceptTypeCode : int
    {
        EventLog = 220,
        TextLog = 230,
    }

    /// <summary>
    /// Comparison of a custom error condition
    /// </summary>
    public enum ConditionalOperatorCode : int
    {
        Equal = 100,
        Greater = 200,
        GreaterEqual = 210,
        Less = 300,
        LessEqual = 310,
    }

    /// <summary>
    /// Value a custom error condition compares
    /// </summary>
    public enum ConditionalTargetCode : int
    {
        Average = 100,
        Minimum = 200,
    }

    /// <summary>
    /// Kind of custom activity row (J97103; NULL reads as 200)
    /// </summary>
    public enum CustomActiveTypeCode : int
    {
        Custom0_DisActive = 100,
        Custom1_BillingTarget = 200,
    }

    /// <summary>
    /// Monitor of a statistics row (J01102, Jxx102)
    /// </summary>
    public enum StatisticsMonitorTypeCode : int
    {
        CPUBusy = 100,
        DiskBusy = 110,
        DiskSpace = 120,
        PhysicalMemory = 130,
        VirtualMemory = 140,
        Network = 150,
        Ping = 300,
        Http = 310,
        TCPPort = 320,
        DBSpace = 500,
        DBQuery = 510,
        Custom1 = 610,
    }

    /// <summary>
    /// Period of a statistics sum: Hour in J11T, Date in J13T (JxxConst)
    /// </summary>
    public enum StatisticsSumTypeCode : int
    {
        Hour = 100,
        Date = 200,
    }

    /// <summary>
    /// Deployment slot a node follows
    /// </summary>
    public enum FollowupAzureDeploymentSlotTypeCode : int
    {
        NoFollowup = 0,
    }

    /// <summary>
    /// Occurrence reason a notification route reacts to
    /// </summary>
    public enum OccurrenceReasonConditionCode : int
    {
        Any = 0,
    }

    /// <summary>
    /// What the call interval of a phone notification applies to
    /// </summary>
    public enum PhoneIntervalTargetCode : int
    {
        Any = 0,
    }

    /// <summary>
    /// Address field of a mail notification link (C12101)
    /// </summary>
    public enum MailDestinationCode : int
    {
        To = 100,
    }

    /// <summary>
    /// Address field of an on-demand mail notification
    /// </summary>
    public enum OnDemandDestinationCode : int
    {
        To = 100,
    }

    /// <summary>
    /// State of one phone call (D02002)
    /// </summary>
    public enum PhoneCallStatusCode : int
    {
        InProgress = 100,
        Completed = 200,
        Busy = 300,
        NoAnswer = 310,
        Canceled = 320,
        Failed = 900,
    }

    /// <summary>
    /// How a phone call was started (D01003)
    /// </summary>
    public enum PhoneCallTypeCode : int
    {
        Automatic = 100,
    }

    /// <summary>
    /// Why a phone incident failed (D01004)
    /// </summary>
    public enum PhoneFailureReasonCode : int
    {
        None = 0,
    }

    /// <summary>
    /// Why a phone incident was opened (D01002; TBLNode deletes the rows with 100)
    /// </summary>
    public enum PhoneIncidentReasonCode : int
    {
        Notification = 100,
    }

    /// <summary>
    /// State of a phone incident
    /// </summary>
    public enum PhoneIncidentStatusCode : int
    {
        InProgress = 100,
    }

    /// <summary>
    /// Phone notification of a console notification (C02302); numbers of the Json twin
    /// </summary>
    public enum PhoneNotificationTypeCode : int
    {
        None = 0,
        Automatic = 100,
        Manual = 200,
        Skip_Interval = 300,
        Skip_NoMember = 310,
    }

    /// <summary>
    /// Kind of DTS data set (E01003)
    /// </summary>
    public enum DTSDatasetTypeCode : int
    {
        Standard = 100,
    }

    /// <summary>
    /// Storage of a DTS data set (E01100)
    /// </summary>
    public enum DTSStorageTypeCode : int
    {
        Standard = 100,
    }

    /// <summary>
    /// Access to the storage of a DTS data set
    /// </summary>
    public enum DTSStorageAccessTypeCode : int
    {
    }

    /// <summary>
    /// Agent that uploads DTS data (E02002)
    /// </summary>
    public enum DTSUploadAgentTypeCode : int
    {
        WindowsCommand = 100,
    }

    /// <summary>
    /// Agent that downloads DTS data (E03003)
    /// </summary>
    public enum DTSDownloadAgentTypeCode : int
    {
        WindowsCommand = 100,
    }

    /// <summary>
    /// State of a DTS upload (E02200)
    /// </summary>
    public enum DTSUploadStatusCode : int
    {
        Uploading = 100,
        Complete = 200,
    }

    /// <summary>
    /// State of a DTS download (E03200)
    /// </summary>
    public enum DTSDownloadStatusCode : int
    {
        Downloading = 100,
    }

    /// <summary>
    /// Removal request of a DTS upload (E02400)
    /// </summary>
    public enum DTSRemoveRequestCode : int
    {
        NoRequest = 0,
    }

    /// <summary>
    /// Daily usage counter (DailyCounts); the number is the J98T column that holds the count
    /// </summary>
    public enum CounterTypeCode : int
    {
        Resource = 100,
        Process_Service = 101,
        Log = 102,
        EndpointWatch = 103,
        APIWatch = 104,
        Custom0 = 105,
        SendCommand = 106,
        Custom1 = 107,
        Notification = 200,
        SendMail = 201,
        CallPhone_Japan = 202,
        CallPhone_Other = 203,
        CallPhone_Request_Automatic = 204,
        AccessAPI = 205,
        WebHook = 206,
        CallPhone_Request_Manual = 207,
        CallPhone_Request_NumberCheck = 208,
    }

    /// <summary>
    /// A record with a string key, RecordID (TBLExtension and its Json form JsonExRecord)
    /// </summary>
    public interface IRecordID
    {
        string RecordID { get; }
    }
}
