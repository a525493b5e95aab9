using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
    ///====================================================
    /// ClassID : INICommonDB
    /// <summary>
    /// BRGCommonDB.ini: where the three databases of the control system are (Bridge store
    /// "SmallStore", UCS common DB, BCL DB), their logins, and the timeouts and pool size of
    /// every connection. Every key has a default; the file is read when the object is made.
    /// </summary>
    public class INICommonDB
    {
        /// <summary>
        /// INI file name
        /// </summary>
        private const string c_FileName = "BRGCommonDB.ini";

        private const string c_ConnectionTimeoutSeconds = "ConnectionTimeoutSeconds";
        private const string c_CommandTimeoutSeconds = "CommandTimeoutSeconds";
        private const string c_CreateDBTimeoutSeconds = "CreateDBTimeoutSeconds";
        private const string c_MaxPoolSize = "MaxPoolSize";

        private const string c_BRGDB_FQDN = "BRGDB_FQDN";
        private const string c_BRGDB_Port = "BRGDB_Port";
        private const string c_BRGDB_DBName = "BRGDB_DBName";
        private const string c_BRGDB_User = "BRGDB_User";
        private const string c_BRGDB_Password = "BRGDB_Password";

        private const string c_UCSCommonDB_FQDN = "UCSCommonDB_FQDN";
        private const string c_UCSCommonDB_Port = "UCSCommonDB_Port";
        private const string c_UCSCommonDB_DBName = "UCSCommonDB_DBName";
        private const string c_UCSCommonDB_User = "UCSCommonDB_User";
        private const string c_UCSCommonDB_Password = "UCSCommonDB_Password";

        private const string c_BCLDB_FQDN = "BCLDB_FQDN";
        private const string c_BCLDB_Port = "BCLDB_Port";
        private const string c_BCLDB_DBName = "BCLDB_DBName";
        private const string c_BCLDB_User = "BCLDB_User";
        private const string c_BCLDB_Password = "BCLDB_Password";

        /// <summary>
        /// Reads BRGCommonDB.ini from the INI folder of the Bridge system; a missing file
        /// gives the defaults.
        /// </summary>
        public INICommonDB()
        {
            INIFile l_INIFile = new INIFile((new BRGEnvironments(BRGEnvironments.BridgeSystemCD)).INIFileFolderPath, c_FileName, false, false);

            ConnectionTimeoutSeconds = l_INIFile[c_ConnectionTimeoutSeconds].GetIntSingleValue(30);
            CommandTimeoutSeconds = l_INIFile[c_CommandTimeoutSeconds].GetIntSingleValue(60);
            CreateDBTimeoutSeconds = l_INIFile[c_CreateDBTimeoutSeconds].GetIntSingleValue(600);
            MaxPoolSize = l_INIFile[c_MaxPoolSize].GetIntSingleValue(100);

            BRGDB_FQDN = l_INIFile[c_BRGDB_FQDN].GetStringSingleValue("localhost");
            BRGDB_Port = l_INIFile[c_BRGDB_Port].GetIntSingleValue(1433);
            BRGDB_DBName = l_INIFile[c_BRGDB_DBName].GetStringSingleValue("SmallStore");
            BRGDB_User = l_INIFile[c_BRGDB_User].GetStringSingleValue("BRGUserSmallStore");
            BRGDB_Password = l_INIFile[c_BRGDB_Password].GetStringSingleValue(string.Empty);

            UCSCommonDB_FQDN = l_INIFile[c_UCSCommonDB_FQDN].GetStringSingleValue("localhost");
            UCSCommonDB_Port = l_INIFile[c_UCSCommonDB_Port].GetIntSingleValue(1433);
            UCSCommonDB_DBName = l_INIFile[c_UCSCommonDB_DBName].GetStringSingleValue("UCSCommon");
            UCSCommonDB_User = l_INIFile[c_UCSCommonDB_User].GetStringSingleValue("UCSUserCommon");
            UCSCommonDB_Password = l_INIFile[c_UCSCommonDB_Password].GetStringSingleValue(string.Empty);

            BCLDB_FQDN = l_INIFile[c_BCLDB_FQDN].GetStringSingleValue("localhost");
            BCLDB_Port = l_INIFile[c_BCLDB_Port].GetIntSingleValue(1433);
            BCLDB_DBName = l_INIFile[c_BCLDB_DBName].GetStringSingleValue("BCL");
            BCLDB_User = l_INIFile[c_BCLDB_User].GetStringSingleValue("BCLUser");
            BCLDB_Password = l_INIFile[c_BCLDB_Password].GetStringSingleValue(string.Empty);
        }

        /// <summary>Connection timeout (seconds), 30 by default</summary>
        public int ConnectionTimeoutSeconds { get; private set; }
        /// <summary>Command timeout (seconds), 60 by default</summary>
        public int CommandTimeoutSeconds { get; private set; }
        /// <summary>Command timeout of CREATE DATABASE (seconds), 600 by default</summary>
        public int CreateDBTimeoutSeconds { get; private set; }
        /// <summary>Max Pool Size of the connection string, 100 by default</summary>
        public int MaxPoolSize { get; private set; }

        /// <summary>Bridge store DB (SmallStore)</summary>
        public string BRGDB_FQDN { get; private set; }
        public int BRGDB_Port { get; private set; }
        public string BRGDB_DBName { get; private set; }
        public string BRGDB_User { get; private set; }
        public string BRGDB_Password { get; private set; }

        /// <summary>UCS common DB</summary>
        public string UCSCommonDB_FQDN { get; private set; }
        public int UCSCommonDB_Port { get; private set; }
        public string UCSCommonDB_DBName { get; private set; }
        public string UCSCommonDB_User { get; private set; }
        public string UCSCommonDB_Password { get; private set; }

        /// <summary>BCL DB</summary>
        public string BCLDB_FQDN { get; private set; }
        public int BCLDB_Port { get; private set; }
        public string BCLDB_DBName { get; private set; }
        public string BCLDB_User { get; private set; }
        public string BCLDB_Password { get; private set; }

        /// <summary>
        /// Connection string to the master database of a server, with the login of
        /// BRGDBMasterConnect.ini, for creating a database, its login and its tables.
        /// </summary>
        /// <param name="inAppName">application name</param>
        /// <param name="inFQDN">server</param>
        /// <param name="inPort">port</param>
        /// <remarks>
        /// As INIDBMasterConnect says, master is reached without the failover partner.
        /// </remarks>
        public string GetDBCreateConnectString(string inAppName, string inFQDN, int inPort)
        {
            return string.Format(
                  "Application Name={0};" +
                  "Data Source=tcp:{1};" +
                  "Database=master;" +
                  "Persist Security Info=true;" +
                  "Connection Timeout={2};" +
                  "User ID={3};" +
                  "Password={4}",

                  inAppName,
                  DBConnectionSQL.GetConnectServer("master", inFQDN, inPort.ToString()),
                  ConnectionTimeoutSeconds.ToString(),
                  INIDBMasterConnect.SQLUserID,
                  INIDBMasterConnect.SQLUserPassword);
        }
    }
}
