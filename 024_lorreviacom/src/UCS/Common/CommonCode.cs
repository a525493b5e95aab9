namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// Kind of machine the agent runs on; stored as a number in UCSDownload.ini (item 13)
    /// and in UCSAgentENV.ini. The numbers follow the central NodeTypeCode.
    /// </summary>
    public enum AgentNodeTypeCode : int
    {
        /// <summary>
        /// Windows server (default)
        /// </summary>
        Windows = 100,
        /// <summary>
        /// Azure cloud service role
        /// </summary>
        Azure = 110,
        /// <summary>
        /// Azure virtual machine
        /// </summary>
        AzureVM = 120,
        /// <summary>
        /// Windows on Amazon EC2 (multi-instance)
        /// </summary>
        WindowsAmazon = 130,
        /// <summary>
        /// Amazon EC2 virtual machine
        /// </summary>
        AWSEC2 = 140,
        /// <summary>
        /// Intelligence agent for Azure SQL databases
        /// </summary>
        UCS_AZURE_SQL_DATABASES_INTELLIGENCE_AGENT = 300,
    }

    /// <summary>
    /// Node type the agent is sold as; stored as a number in UCSDownload.ini (item 17).
    /// The numbers are those of the central SalesNodeTypeCode; the old numbers 190 and 290 are
    /// read as Windows and Linux.
    /// </summary>
    public enum AgentSalesNodeTypeCode : int
    {
        /// <summary>
        /// Windows server
        /// </summary>
        Windows = 100,
        /// <summary>
        /// Windows on an Azure cloud service role
        /// </summary>
        WindowsOnAzureRole = 110,
        /// <summary>
        /// Windows on an Azure virtual machine
        /// </summary>
        WindowsOnAzureVM = 120,
        /// <summary>
        /// Windows on Amazon
        /// </summary>
        WindowsOnAmazon = 130,
        /// <summary>
        /// Linux server
        /// </summary>
        Linux = 200,
    }

    /// <summary>
    /// Send command; the name is part of the command's mutex and of its history file
    /// UCSSendCommand_&lt;name&gt;.ini.
    /// </summary>
    public enum CommandNameCode : int
    {
        ChangeNotification = 100,
        SendInfo = 200,
        SendWarning = 210,
        SendError = 220,
        SendCustom0 = 300,
        SendCustom1 = 310,
    }

    /// <summary>
    /// Kind of a watched endpoint (DB column A03101).
    /// </summary>
    public enum EndpointTypeCode : int
    {
        Ping = 100,
        HttpSite = 200,
        TCPPort = 300,
    }

    /// <summary>
    /// Where an endpoint is watched from (DB column A03110); a watch settings file
    /// without the key reads 1001.
    /// </summary>
    public enum WatchLocationTypeCode : int
    {
        /// <summary>
        /// Every agent watches the endpoint itself
        /// </summary>
        EachServer = 1001,
        /// <summary>
        /// Watched from the internet by the central unit
        /// </summary>
        Internet = 1002,
    }

    /// <summary>
    /// Rules of the folder path match of text log conditions, by the version that brought them
    /// ("010500", "010600", "010700" in UCSTextLogWatch.ini).
    /// </summary>
    public enum FolderPathMatchVersionCode : int
    {
        v010500 = 100,
        v010600 = 200,
        v010700 = 300,
    }

    /// <summary>
    /// State of the master watch service seen from a slave.
    /// </summary>
    public enum MasterStatusTypeCode : int
    {
        /// <summary>
        /// The master has not started
        /// </summary>
        NotMasterStart = 100,
        /// <summary>
        /// The master is paused
        /// </summary>
        MasterPause = 200,
        /// <summary>
        /// The master is stopped
        /// </summary>
        MasterStop = 300,
    }

    /// <summary>
    /// Version of the system message texts of an owner; new owners get 200.
    /// </summary>
    public enum SystemMessageVersionCode : int
    {
        /// <summary>
        /// Texts before version 1.12
        /// </summary>
        v011200_Less = 100,
        /// <summary>
        /// Texts from version 1.12
        /// </summary>
        v011200 = 200,
    }
}
