/*
 * Holds the lead remoting port and timeout as process-wide static values read from
 * UCSLeadRemoting.ini, in the folder that BRGEnvironments gives for BridgeSystemCD. The static
 * constructor builds the INIFile and loads both values the first time any member of the class is
 * touched, so callers never see unloaded fields. A setter marks its key only when the new value
 * differs from the current one. Save writes just the marked keys, saves the file and clears the
 * marks.
 */
namespace lorrevia.com.Bridge.Common
{
    public class INILeadRemoting
    {
        #region 共通部
        public static INIFile INIFile
        {
            get { return s_INIFile; }
        }
        /// <summary>
        /// Created once by the static constructor and shared by every caller; Save writes back
        /// through this same instance.
        /// </summary>
        private static INIFile s_INIFile;
        private const string c_FileName = "UCSLeadRemoting.ini";
        #endregion


        #region "LeadRemotingPort"


        private const string c_LeadRemotingPort = "LeadRemotingPort";
        public static int LeadRemotingPort
        {
            get
            {
                return s_LeadRemotingPort;
            }
            set
            {
                if (s_LeadRemotingPort != value)
                {
                    s_LeadRemotingPort = value;
                    // The flag is not reset when a value is put back, so changing 2470 to 2471 and
                    // back to 2470 still writes 2470 on the next Save.
                    s_UpdatedLeadRemotingPort = true;
                }
            }
        }
        private static int s_LeadRemotingPort;
        private static bool s_UpdatedLeadRemotingPort;
        #endregion
        #region "strLeadRemotingTimeoutMilliSeconds"
        private const string c_LeadRemotingTimeoutMilliSeconds = "LeadRemotingTimeoutMilliSeconds";
        public static int LeadRemotingTimeoutMilliSeconds
        {
            get
            {
                return s_LeadRemotingTimeoutMilliSeconds;
            }
            set
            {
                if (s_LeadRemotingTimeoutMilliSeconds != value)
                {
                    s_LeadRemotingTimeoutMilliSeconds = value;
                    s_UpdatedLeadRemotingTimeoutMilliSeconds = true;
                }
            }
        }
        private static int s_LeadRemotingTimeoutMilliSeconds;
        private static bool s_UpdatedLeadRemotingTimeoutMilliSeconds;
        #endregion

        static INILeadRemoting()
        {
            var l_Environments = new BRGEnvironments(BRGEnvironments.BridgeSystemCD);
            s_INIFile = new INIFile(l_Environments.INIFileFolderPath, c_FileName, false, false);
            doLoad();
        }

        private static void doLoad()
        {
            // The values passed with the keys are 2470 and 15000. INISlaveInfo_Common reads
            // LeadRemotingPort as the value it passes with MasterPort, so that read triggers this
            // load.
            s_LeadRemotingPort = s_INIFile[c_LeadRemotingPort].GetIntSingleValue(2470);
            s_LeadRemotingTimeoutMilliSeconds = s_INIFile[c_LeadRemotingTimeoutMilliSeconds].GetIntSingleValue(15000);
            // Loading assigns the fields directly, not through the setters, and the flags are
            // cleared anyway so that freshly loaded values count as unchanged.
            doClearUpdate();
        }
        private static void doClearUpdate()
        {
            s_UpdatedLeadRemotingPort = false;
            s_UpdatedLeadRemotingTimeoutMilliSeconds = false;
        }
        public static void Save()
        {
            #region 共通部
            if (s_UpdatedLeadRemotingPort)
            {
                s_INIFile[c_LeadRemotingPort].SetIntSingleValue(s_LeadRemotingPort);
            }
            if (s_UpdatedLeadRemotingTimeoutMilliSeconds)
            {
                s_INIFile[c_LeadRemotingTimeoutMilliSeconds].SetIntSingleValue(s_LeadRemotingTimeoutMilliSeconds);
            }
            #endregion
            s_INIFile.Save(BRGEnvironments.BridgeSystemCD);
            doClearUpdate();
        }
    }
}
