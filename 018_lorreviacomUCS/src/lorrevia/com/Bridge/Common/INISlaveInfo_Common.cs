/*
 * Holds the settings a slave uses to reach and ping its master, read from an INIFile under keys
 * that may carry a prefix; with prefix X_, IsSlave is read as X_IsSlave. The constructor loads
 * every key through LoadItem and then clears the change marks. Subclasses extend loading, clearing
 * and writing by overriding those steps. Only IsSlave and MasterFQDN track changes and are written
 * by Save; the port and ping values are read from the file and never written back here.
 */
namespace lorrevia.com.Bridge.Common
{
    public class INISlaveInfo_Common
    {
        public string SystemCD { get; private set; }
        /// <summary>
        /// Set by the constructor; subclasses may replace it through the protected setter.
        /// </summary>
        public INIFile INIFile { get; protected set; }
        public string INIFieldPrefix { get; private set; }

        #region "IsSlave"

        private const string c_IsSlave = "IsSlave";
        private bool m_UpdatedIsSlave;
        private bool m_IsSlave;
        public bool IsSlave
        {
            get
            {
                return m_IsSlave;
            }
            set
            {
                if (m_IsSlave != value)
                {
                    m_UpdatedIsSlave = true;
                    m_IsSlave = value;
                }
            }
        }
        #endregion
        #region "MasterFQDN"

        private const string c_MasterFQDN = "MasterFQDN";
        private bool m_UpdatedMasterFQDN;
        private string m_MasterFQDN;
        public string MasterFQDN
        {
            get
            {
                return m_MasterFQDN;
            }
            set
            {
                if (m_MasterFQDN != value)
                {
                    m_UpdatedMasterFQDN = true;
                    m_MasterFQDN = value;
                }
            }
        }
        #endregion
        #region "MasterPort"
        private const string c_MasterPort = "MasterPort";
        /// <summary>
        /// Subclasses can change this and the ping values below through protected setters, but
        /// SetUpdate never writes them to the file.
        /// </summary>
        public int MasterPort { get; protected set; }
        #endregion
        #region "MasterPingTimeoutMilliSeconds"
        private const string c_MasterPingTimeoutMilliSeconds = "MasterPingTimeoutMilliSeconds";
        public int MasterPingTimeoutMilliSeconds { get; protected set; }
        #endregion
        #region "MasterPingBufferSizeBytes"
        private const string c_MasterPingBufferSizeBytes = "MasterPingBufferSizeBytes";
        public int MasterPingBufferSizeBytes { get; protected set; }
        #endregion
        #region "MasterPingTTL"
        private const string c_MasterPingTTL = "MasterPingTTL";
        public int MasterPingTTL { get; protected set; }
        #endregion
        #region "MasterPingFragment"
        private const string c_MasterPingFragment = "MasterPingFragment";
        public bool MasterPingFragment { get; protected set; }
        #endregion
        #region "MasterPingRetryCount"
        private const string c_MasterPingRetryCount = "MasterPingRetryCount";
        public int MasterPingRetryCount { get; protected set; }
        #endregion
        #region "MasterPingRetryIntervalMilliSeconds"
        private const string c_MasterPingRetryIntervalMilliSeconds = "MasterPingRetryIntervalMilliSeconds";
        public int MasterPingRetryIntervalMilliSeconds { get; protected set; }
        #endregion

        public INISlaveInfo_Common(string inSystemCD, INIFile inINIFile)
            : this(inSystemCD, inINIFile, string.Empty)
        {
        }
        public INISlaveInfo_Common(string inSystemCD, INIFile inINIFile, string inINIFieldPrefix)
        {
            SystemCD = inSystemCD;
            INIFile = inINIFile;
            INIFieldPrefix = inINIFieldPrefix;
            // LoadItem is virtual, so a subclass override runs here before the subclass
            // constructor body. ClearUpdate must follow, because LoadItem assigns through setters
            // that mark changed values.
            LoadItem();
            ClearUpdate();

        }
        protected virtual void LoadItem()
        {
            // Assigning through the property marks IsSlave when the loaded value is true, since
            // the field starts false; the constructor's ClearUpdate removes that mark.
            IsSlave = INIFile[INIFieldPrefix + c_IsSlave].GetBoolSingleValue(false);
            MasterFQDN = INIFile[INIFieldPrefix + c_MasterFQDN].GetStringSingleValue(string.Empty);
            // The value passed with this key is INILeadRemoting.LeadRemotingPort, so this read
            // runs that class's static load of UCSLeadRemoting.ini if it has not run yet.
            MasterPort = INIFile[INIFieldPrefix + c_MasterPort].GetIntSingleValue(INILeadRemoting.LeadRemotingPort);
            MasterPingTimeoutMilliSeconds = INIFile[INIFieldPrefix + c_MasterPingTimeoutMilliSeconds].GetIntSingleValue(1000);
            MasterPingBufferSizeBytes = INIFile[INIFieldPrefix + c_MasterPingBufferSizeBytes].GetIntSingleValue(32);
            MasterPingTTL = INIFile[INIFieldPrefix + c_MasterPingTTL].GetIntSingleValue(255);
            MasterPingFragment = INIFile[INIFieldPrefix + c_MasterPingFragment].GetBoolSingleValue(true);
            MasterPingRetryCount = INIFile[INIFieldPrefix + c_MasterPingRetryCount].GetIntSingleValue(3);
            MasterPingRetryIntervalMilliSeconds = INIFile[INIFieldPrefix + c_MasterPingRetryIntervalMilliSeconds].GetIntSingleValue(500);
        }
        protected virtual void ClearUpdate()
        {
            m_UpdatedIsSlave = false;
            m_UpdatedMasterFQDN = false;
        }
        protected virtual void SetUpdate()
        {
            if (m_UpdatedIsSlave)
            {
                INIFile[INIFieldPrefix + c_IsSlave].SetBoolSingleValue(IsSlave);
            }
            if (m_UpdatedMasterFQDN)
            {
                INIFile[INIFieldPrefix + c_MasterFQDN].SetStringSingleValue(MasterFQDN);
            }
            // The call is virtual, so marks kept by a subclass are dropped as well once
            // base.SetUpdate runs.
            ClearUpdate();
        }
        public virtual void Save()
        {
            SetUpdate();
            // The file is saved with SystemCD even when nothing was marked.
            INIFile.Save(SystemCD);
        }
    }

}
