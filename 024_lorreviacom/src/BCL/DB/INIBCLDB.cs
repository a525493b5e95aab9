using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// BCLDB.ini: where the BCL database is and how it is reached (BCLDBConnect,
    /// BCLDBCreateClass). Every key defaults to the BCL entry of the common DB settings.
    /// The file is read once per process.
    /// </summary>
    public static class INIBCLDB
    {
        private const string c_FileName = "BCLDB.ini";

        private const string c_DBFQDN = "DBFQDN";
        private const string c_DBPort = "DBPort";
        private const string c_DBName = "DBName";
        private const string c_DBUser = "DBUser";
        private const string c_DBPassword = "DBPassword";
        private const string c_ConnectionTimeoutSeconds = "ConnectionTimeoutSeconds";
        private const string c_CommandTimeoutSeconds = "CommandTimeoutSeconds";
        private const string c_MaxPoolSize = "MaxPoolSize";

        static INIBCLDB()
        {
            INIFile l_INIFile = new INIFile(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath, c_FileName, false, false);
            using (INICommonDB_AccessInfo l_IAI = new INICommonDB_AccessInfo(INICommonDB_AccessInfo.DatabaseIDCode.BCL))
            {
                DBFQDN = l_INIFile[c_DBFQDN].GetStringSingleValue(l_IAI.FQDN);
                DBPort = l_INIFile[c_DBPort].GetIntSingleValue(l_IAI.Port);
                DBName = l_INIFile[c_DBName].GetStringSingleValue(l_IAI.DBName);
                DBUser = l_INIFile[c_DBUser].GetStringSingleValue(l_IAI.DBUser);
                DBPassword = l_INIFile[c_DBPassword].GetStringSingleValue(l_IAI.DBPassword);
                ConnectionTimeoutSeconds = l_INIFile[c_ConnectionTimeoutSeconds].GetIntSingleValue(l_IAI.ConnectionTimeoutSeconds);
                CommandTimeoutSeconds = l_INIFile[c_CommandTimeoutSeconds].GetIntSingleValue(l_IAI.CommandTimeoutSeconds);
                MaxPoolSize = l_INIFile[c_MaxPoolSize].GetIntSingleValue(l_IAI.MaxPoolSize);
            }
        }

        /// <summary>server (name or address)</summary>
        public static string DBFQDN { get; private set; }
        /// <summary>port</summary>
        public static int DBPort { get; private set; }
        /// <summary>database name</summary>
        public static string DBName { get; private set; }
        /// <summary>login</summary>
        public static string DBUser { get; private set; }
        /// <summary>password of the login</summary>
        public static string DBPassword { get; private set; }
        /// <summary>connection timeout (seconds)</summary>
        public static int ConnectionTimeoutSeconds { get; private set; }
        /// <summary>command timeout (seconds)</summary>
        public static int CommandTimeoutSeconds { get; private set; }
        /// <summary>Max Pool Size of the connection string</summary>
        public static int MaxPoolSize { get; private set; }
    }
}
