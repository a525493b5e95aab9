namespace lorrevia.com.UCS.Json
{
    /// <summary>
    /// Kind of a watched resource in the REST contract; the numbers of the central
    /// MonitorTypeCode / ErrorConditionTypeCode / StatisticsMonitorTypeCode.
    /// </summary>
    public enum MonitorTypeCode : int
    {
        CPUBusy = 100,
        DiskBusy = 110,
        DiskSpace = 120,
        PhysicalMemory = 130,
        VirtualMemory = 140,
        Network = 150,
        Network_Receved = 151,
        Network_Sent = 152,
        Service = 200,
        Process = 210,
        EventLog = 220,
        TextLog = 230,
        EndPoint_Ping = 300,
        EndPoint_HTTP = 310,
        EndPoint_TCPPort = 320,
        API_AmazonEC2 = 400,
        API_AzurePaaS = 410,
        API_AzureIaaS = 420,
        DBSpace = 500,
        DBQuery = 510,
        Custom = 600,
        Message = 900,
    }

    /// <summary>
    /// Kind of a console message in the REST contract.
    /// </summary>
    public enum MessageTypeCode : int
    {
        Information = 100,
        Warning = 200,
        Error = 300,
    }

    /// <summary>
    /// Confirmation state of a console message in the REST contract.
    /// </summary>
    public enum MessageStatusCode : int
    {
        UnconfirmError = 100,
        ConfirmError = 200,
        ExceptedMessage = 300,
        ExceptedConfirm = 400,
    }

    /// <summary>
    /// Why a console message was raised; MessageAccept has the number of the central copy.
    /// </summary>
    public enum OccurrenceReasonCode : int
    {
        ErrorOccurred = 100,
        ErrorRecovery = 110,
        WarningOccurred = 120,
        WarningRecovery = 130,
        MessageAccept = 200,
        SystemMessage = 900,
    }

    /// <summary>
    /// Operating system of a node; the numbers of JsonAgentInfo.NodeTypeCode.
    /// </summary>
    public enum NodeTypeCode : int
    {
        Windows = 100,
        Linux = 200,
        SQLAzure = 300,
        NetworkDevice = 400,
    }

    /// <summary>
    /// Cloud a node runs on; the numbers of JsonAgentInfo.CloudTypeCode and of the central
    /// CloudTypeCode (None = Other).
    /// </summary>
    public enum CloudTypeCode : int
    {
        Default = 0,
        AmazonEC2 = 100,
        AzurePaaS = 200,
        AzureIaaS = 210,
        None = 900,
    }

    /// <summary>
    /// Single or multi-instance node; the numbers of JsonAgentInfo.InstanceTypeCode.
    /// </summary>
    public enum InstanceTypeCode : int
    {
        Single = 100,
        Multi = 200,
    }

    /// <summary>
    /// Place of a node that is not on a public cloud.
    /// </summary>
    public enum CloudSubTypeCode : int
    {
        None = 0,
        NotUse = 100,
        OnPremises = 200,
        DraviriaCloud = 300,
    }

    /// <summary>
    /// Status of a node, instance or resource; the numbers of the central MonitorStatusTypeCode.
    /// </summary>
    public enum StatusCode : int
    {
        Good = 100,
        Warning = 200,
        Error = 900,
        Unknown = 999,
    }

    /// <summary>
    /// Which messages a web hook is sent for.
    /// </summary>
    public enum NotificationTypeCode : int
    {
        Information = 100,
        Warning = 200,
        Error = 300,
    }

    /// <summary>
    /// Billing of an owner in the REST contract (mapped to the database copy by JsonCommon;
    /// Online is the database's SDE, the numbers are the same).
    /// </summary>
    public enum BillingTypeCode : int
    {
        Sales = 100,
        Online = 200,
        Internal = 300,
        Admin = 900,
    }

    /// <summary>
    /// Role of a user; the numbers of the database copy (BCL.DB.UserRoleTypeCode) and of
    /// JsonLogin_API.LoginUserRoleTypeCode.
    /// </summary>
    public enum UserRoleTypeCode : int
    {
        FullController = 100,
        Controller = 200,
        EnterpriseAdmin = 1000,
        NodeAdmin = 1050,
        ServiceAdmin = 1100,
        User = 1200,
        Sales = 2000,
    }

    /// <summary>
    /// Kicker plan of an owner; cast from the database copy, so the numbers are the same.
    /// </summary>
    public enum KickerPlanCode : int
    {
        Plan_A = 100,
    }

    /// <summary>
    /// How a console message was passed to the phone notification.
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
    /// Unit of a resource value.
    /// </summary>
    public enum MonitorUnitCode : int
    {
        NoData = 0,
        Percent = 100,
        Long = 200,
        Int = 210,
        Float = 300,
    }

    /// <summary>
    /// Action on a phone number; checked as a defined number only.
    /// </summary>
    public enum PhoneNumberActionCode : int
    {
    }

    /// <summary>
    /// Order of shared resources; carried as a number only.
    /// </summary>
    public enum SharedOrderTypeCode : int
    {
    }
}
