using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// Fixed names of the UCS system: system code, folder names, service names.
    /// </summary>
    public class UCSEnvironments
    {
        /// <summary>
        /// System code of UCS (names its INI folder, log folder and registry key)
        /// </summary>
        public static string SystemCD { get { return "UCS"; } }

        private static BRGEnvironments s_BRGEnvironments;

        /// <summary>
        /// Bridge environment of the UCS system (INI, log, temp folders under the Bridge root)
        /// </summary>
        public static BRGEnvironments BRGEnvironments
        {
            get
            {
                if (s_BRGEnvironments == null)
                {
                    s_BRGEnvironments = new BRGEnvironments(SystemCD);
                }
                return s_BRGEnvironments;
            }
        }

        /// <summary>
        /// Folder of the monitor files under the UCS root
        /// </summary>
        public static string PoolFolderName { get { return "Pool"; } }
        /// <summary>
        /// Folder of the queued monitor files under Pool/&lt;OwnerCD&gt;
        /// </summary>
        public static string PoolQueueFolderName { get { return "Queue"; } }
        /// <summary>
        /// Folder of the monitor files being sent under Pool/&lt;OwnerCD&gt;
        /// </summary>
        public static string PoolTempFolderName { get { return "Temp"; } }
        /// <summary>
        /// Folder of the sent monitor files under Pool/&lt;OwnerCD&gt;
        /// </summary>
        public static string PoolTrashFolderName { get { return "Trash"; } }
        /// <summary>
        /// Folder of the mail files under the UCS root
        /// </summary>
        public static string MailFolderName { get { return "Mail"; } }
        /// <summary>
        /// Folder of the web hook files under the UCS root
        /// </summary>
        public static string WebHookFolderName { get { return "WebHook"; } }
        /// <summary>
        /// Folder of the statistics files under the UCS root
        /// </summary>
        public static string StatisticsFolderName { get { return "Statistics"; } }
        /// <summary>
        /// Folder of the counter files under the UCS root
        /// </summary>
        public static string CounterFolderName { get { return "Counter"; } }

        /// <summary>
        /// Windows service name of the agent service
        /// </summary>
        public static string AgentServiceName { get { return BRGEnvironments_Service.UCSAgentSRV; } }
        /// <summary>
        /// Windows service name of the watch service
        /// </summary>
        public static string WatchServiceName { get { return BRGEnvironments_Service.UCSWatchSRV; } }
        /// <summary>
        /// Windows service name of the condition service
        /// </summary>
        public static string ConditionServiceName { get { return BRGEnvironments_Service.UCSConditionSRV; } }
        /// <summary>
        /// Windows service name of the leading service
        /// </summary>
        public static string LeadingServiceName { get { return BRGEnvironments_Service.UCSLeadingSRV; } }
        /// <summary>
        /// Process name of the agent service on Linux
        /// </summary>
        public static string AgentServiceName_Linux { get { return BRGEnvironments_Service.UCSAgentSRV_ProjectName; } }
        /// <summary>
        /// Process name of the watch service on Linux
        /// </summary>
        public static string WatchServiceName_Linux { get { return BRGEnvironments_Service.UCSWatchSRV_ProjectName; } }
        /// <summary>
        /// Process name of the condition service on Linux
        /// </summary>
        public static string ConditionServiceName_Linux { get { return BRGEnvironments_Service.UCSConditionSRV_ProjectName; } }

        /// <summary>
        /// Mutex held while the UCS services are being stopped
        /// </summary>
        public static string UCSServiceStop_MutexString { get { return "lorrevia.com.UCS.Common.UCSEnvironments.UCSServiceStop"; } }

        /// <summary>
        /// Placeholder SMTP server name (accepted with a warning, never connected to)
        /// </summary>
        public static string DummyFQDN { get { return "smtp.example.com"; } }
    }
}
