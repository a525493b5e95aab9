using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
    ///====================================================
    /// ClassID : INICommonDB_AccessInfo
    /// <summary>
    /// Access data of one database of INICommonDB (server, port, name, login) with the
    /// common timeouts: the defaults of the INI files of each database (SmallStoreCentral.ini,
    /// UCSCentralENV.ini, BCLDB.ini). Use it in a using block: Dispose drops the login data.
    /// </summary>
    public class INICommonDB_AccessInfo : DisposeBase
    {
        /// <summary>
        /// Database of the control system
        /// </summary>
        public enum DatabaseIDCode
        {
            /// <summary>Bridge store DB (StoreDBConnect)</summary>
            SmallStore = 100,
            /// <summary>UCS common DB (UCSDBConnectCommon)</summary>
            UCSCommon = 200,
            /// <summary>BCL DB (BCLDBConnect)</summary>
            BCL = 300,
        }

        /// <summary>
        /// Settings read once per process
        /// </summary>
        private static INICommonDB s_INICommonDB = null;

        /// <summary>
        /// BRGCommonDB.ini, read at first use
        /// </summary>
        public static INICommonDB INICommonDB
        {
            get
            {
                if (s_INICommonDB == null)
                    s_INICommonDB = new INICommonDB();
                return s_INICommonDB;
            }
        }

        /// <summary>
        /// Access data of inDatabaseID
        /// </summary>
        public INICommonDB_AccessInfo(DatabaseIDCode inDatabaseID)
        {
            AddRelease(new ReleaseMethod(Release));

            INICommonDB l_INI = INICommonDB;
            switch (inDatabaseID)
            {
                case DatabaseIDCode.SmallStore:
                    FQDN = l_INI.BRGDB_FQDN;
                    Port = l_INI.BRGDB_Port;
                    DBName = l_INI.BRGDB_DBName;
                    DBUser = l_INI.BRGDB_User;
                    DBPassword = l_INI.BRGDB_Password;
                    break;
                case DatabaseIDCode.UCSCommon:
                    FQDN = l_INI.UCSCommonDB_FQDN;
                    Port = l_INI.UCSCommonDB_Port;
                    DBName = l_INI.UCSCommonDB_DBName;
                    DBUser = l_INI.UCSCommonDB_User;
                    DBPassword = l_INI.UCSCommonDB_Password;
                    break;
                case DatabaseIDCode.BCL:
                    FQDN = l_INI.BCLDB_FQDN;
                    Port = l_INI.BCLDB_Port;
                    DBName = l_INI.BCLDB_DBName;
                    DBUser = l_INI.BCLDB_User;
                    DBPassword = l_INI.BCLDB_Password;
                    break;
            }
            ConnectionTimeoutSeconds = l_INI.ConnectionTimeoutSeconds;
            CommandTimeoutSeconds = l_INI.CommandTimeoutSeconds;
            CreateDBTimeoutSeconds = l_INI.CreateDBTimeoutSeconds;
            MaxPoolSize = l_INI.MaxPoolSize;
        }

        public string FQDN { get; private set; }
        public int Port { get; private set; }
        public string DBName { get; private set; }
        public string DBUser { get; private set; }
        public string DBPassword { get; private set; }
        public int ConnectionTimeoutSeconds { get; private set; }
        public int CommandTimeoutSeconds { get; private set; }
        public int CreateDBTimeoutSeconds { get; private set; }
        public int MaxPoolSize { get; private set; }

        /// <summary>
        /// Drops the login data
        /// </summary>
        private void Release()
        {
            DBUser = null;
            DBPassword = null;
        }
    }
}
