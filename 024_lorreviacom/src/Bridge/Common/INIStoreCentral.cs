/*
 * Holds static settings for the store database and related defaults, read from
 * SmallStoreCentral.ini in the INI folder that BRGEnvironments gives for BridgeSystemCD. Each
 * setting has a key constant, a value field and an updated flag. doLoad fills the values and
 * clears the flags, a setter that changes a value raises its flag, and Save writes only flagged
 * keys before saving the file and clearing the flags. StoreDBConnect and INIStore read these
 * values when they are created, so changes apply only to connections and stores created
 * afterwards.
 */
namespace lorrevia.com.Bridge.Common
{
    public class INIStoreCentral
    {
        private const string c_FileName = "SmallStoreCentral.ini";
        /// <summary>
        /// Replaced on each Reload, and the static fields take their values from it only through
        /// doLoad.
        /// </summary>
        private static INIFile s_INIFile;
        public static INIFile INIFile { get { return s_INIFile; } }

        /// <summary>
        /// Runs once on first use of the class. When the file does not exist yet, Save runs right
        /// after loading, and with every flag just cleared by doLoad it sets no keys and only calls
        /// s_INIFile.Save.
        /// </summary>
        static INIStoreCentral()
        {
            Reload();
            if (!s_INIFile.INIAttribute.Exists) Save();
        }
        /// <summary>
        /// Builds a new INIFile and reloads every value, so property changes not yet saved are
        /// lost.
        /// </summary>
        public static void Reload()
        {
            s_INIFile = new INIFile(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath, c_FileName, false, false);
            doLoad();
        }
        /// <summary>
        /// Reloads the values only when s_INIFile.Refresh returns true; in that case unsaved
        /// property changes are overwritten and their flags cleared.
        /// </summary>
        public static void Refresh() { if (!s_INIFile.Refresh()) return; doLoad(); }
        /// <summary>
        /// Each key constant names an INI entry, and each s_Updated flag records that the matching
        /// property changed since the last load or save.
        /// </summary>
        private const string c_ConnectionTimeoutSeconds = "ConnectionTimeoutSeconds";
        private static int s_ConnectionTimeoutSeconds;
        private static bool s_UpdatedConnectionTimeoutSeconds;
        private const string c_CommandTimeoutSeconds = "CommandTimeoutSeconds";
        private static int s_CommandTimeoutSeconds;
        private static bool s_UpdatedCommandTimeoutSeconds;
        private const string c_DBCreateCommandTimeoutSeconds = "DBCreateCommandTimeoutSeconds";
        private static int s_DBCreateCommandTimeoutSeconds;
        private static bool s_UpdatedDBCreateCommandTimeoutSeconds;
        private const string c_MaxPoolSize = "MaxPoolSize";
        private static int s_MaxPoolSize;
        private static bool s_UpdatedMaxPoolSize;
        private const string c_StoreDBFQDN = "StoreDBFQDN";
        private static string s_StoreDBFQDN;
        private static bool s_UpdatedStoreDBFQDN;
        private const string c_StoreDBPort = "StoreDBPort";
        private static int s_StoreDBPort;
        private static bool s_UpdatedStoreDBPort;
        private const string c_StoreDBName = "StoreDBName";
        private static string s_StoreDBName;
        private static bool s_UpdatedStoreDBName;
        private const string c_StoreDBUser = "StoreDBUser";
        private static string s_StoreDBUser;
        private static bool s_UpdatedStoreDBUser;
        private const string c_StoreDBPassword = "StoreDBPassword";
        private static string s_StoreDBPassword;
        private static bool s_UpdatedStoreDBPassword;
        private const string c_MaxGenCount = "MaxGenCount";
        private static int s_MaxGenCount;
        private static bool s_UpdatedMaxGenCount;
        private const string c_CheckWebPassword = "CheckWebPassword";
        private static bool s_CheckWebPassword;
        private static bool s_UpdatedCheckWebPassword;
        private const string c_DelayRefreshTimeSeconds = "DelayRefreshTimeSeconds";
        private static int s_DelayRefreshTimeSeconds;
        private static bool s_UpdatedDelayRefreshTimeSeconds;

        private const string c_DefaultAzureAccessFQDN = "DefaultAzureAccessFQDN";
        private static string s_DefaultAzureAccessFQDN;
        private static bool s_UpdatedDefaultAzureAccessFQDN;
        private const string c_DefaultAzureAccessPort = "DefaultAzureAccessPort";
        private static int s_DefaultAzureAccessPort;
        private static bool s_UpdatedDefaultAzureAccessPort;
        private const string c_DefaultAzureAccessMSVersion = "DefaultAzureAccessMSVersion";
        private static string s_DefaultAzureAccessMSVersion;
        private static bool s_UpdatedDefaultAzureAccessMSVersion;

        /// <summary>
        /// Every field is overwritten from the file, so values set through the properties since the
        /// last Save do not survive a load.
        /// </summary>
        private static void doLoad()
        {
            // The connection defaults for the SmallStore database come from INICommonDB_AccessInfo
            // and are passed as the argument of each read. The object is disposed before the
            // remaining settings are read.
            using (lorrevia.com.Bridge.DB.INICommonDB_AccessInfo w_IAI = new DB.INICommonDB_AccessInfo(DB.INICommonDB_AccessInfo.DatabaseIDCode.SmallStore))
            {
                s_ConnectionTimeoutSeconds = s_INIFile[c_ConnectionTimeoutSeconds].GetIntSingleValue(w_IAI.ConnectionTimeoutSeconds);
                s_CommandTimeoutSeconds = s_INIFile[c_CommandTimeoutSeconds].GetIntSingleValue(w_IAI.CommandTimeoutSeconds);
                s_DBCreateCommandTimeoutSeconds = s_INIFile[c_DBCreateCommandTimeoutSeconds].GetIntSingleValue(w_IAI.CreateDBTimeoutSeconds);
                s_MaxPoolSize = s_INIFile[c_MaxPoolSize].GetIntSingleValue(w_IAI.MaxPoolSize);
                s_StoreDBFQDN = s_INIFile[c_StoreDBFQDN].GetStringSingleValue(w_IAI.FQDN);
                s_StoreDBPort = s_INIFile[c_StoreDBPort].GetIntSingleValue(w_IAI.Port);
                s_StoreDBName = s_INIFile[c_StoreDBName].GetStringSingleValue(w_IAI.DBName);
                s_StoreDBUser = s_INIFile[c_StoreDBUser].GetStringSingleValue(w_IAI.DBUser);
                s_StoreDBPassword = s_INIFile[c_StoreDBPassword].GetStringSingleValue(w_IAI.DBPassword);
            }
            // Fixed arguments here are 5 for MaxGenCount, true for CheckWebPassword and 120
            // seconds for DelayRefreshTimeSeconds.
            s_MaxGenCount = s_INIFile[c_MaxGenCount].GetIntSingleValue(5);
            s_CheckWebPassword = s_INIFile[c_CheckWebPassword].GetBoolSingleValue(true);
            s_DelayRefreshTimeSeconds = s_INIFile[c_DelayRefreshTimeSeconds].GetIntSingleValue(120);


            s_DefaultAzureAccessFQDN = s_INIFile[c_DefaultAzureAccessFQDN].GetStringSingleValue("management.core.windows.net");
            s_DefaultAzureAccessPort = s_INIFile[c_DefaultAzureAccessPort].GetIntSingleValue(443);
            s_DefaultAzureAccessMSVersion = s_INIFile[c_DefaultAzureAccessMSVersion].GetStringSingleValue("2012-03-01");
            // Clearing the flags last makes the loaded values count as unchanged, so a following
            // Save sets none of them.
            doClearUpdated();
        }
        private static void doClearUpdated()
        {
            s_UpdatedConnectionTimeoutSeconds = false;
            s_UpdatedCommandTimeoutSeconds = false;
            s_UpdatedDBCreateCommandTimeoutSeconds = false;
            s_UpdatedMaxPoolSize = false;
            s_UpdatedStoreDBFQDN = false;
            s_UpdatedStoreDBPort = false;
            s_UpdatedStoreDBName = false;
            s_UpdatedStoreDBUser = false;
            s_UpdatedStoreDBPassword = false;
            s_UpdatedMaxGenCount = false;
            s_UpdatedCheckWebPassword = false;
            s_UpdatedDelayRefreshTimeSeconds = false;

            s_UpdatedDefaultAzureAccessFQDN = false;
            s_UpdatedDefaultAzureAccessPort = false;
            s_UpdatedDefaultAzureAccessMSVersion = false;
        }
        /// <summary>
        /// Example: setting MaxGenCount from 5 to 7 raises its flag, and Save writes 7 under
        /// MaxGenCount. Setting it to 5 when it already holds 5 raises nothing, so Save writes
        /// nothing for that key.
        /// </summary>
        public static void Save()
        {
            if (s_UpdatedConnectionTimeoutSeconds) s_INIFile[c_ConnectionTimeoutSeconds].SetIntSingleValue(s_ConnectionTimeoutSeconds);
            if (s_UpdatedCommandTimeoutSeconds) s_INIFile[c_CommandTimeoutSeconds].SetIntSingleValue(s_CommandTimeoutSeconds);
            if (s_UpdatedDBCreateCommandTimeoutSeconds) s_INIFile[c_DBCreateCommandTimeoutSeconds].SetIntSingleValue(s_DBCreateCommandTimeoutSeconds);
            if (s_UpdatedMaxPoolSize) s_INIFile[c_MaxPoolSize].SetIntSingleValue(s_MaxPoolSize);
            if (s_UpdatedStoreDBFQDN) s_INIFile[c_StoreDBFQDN].SetStringSingleValue(s_StoreDBFQDN);
            if (s_UpdatedStoreDBPort) s_INIFile[c_StoreDBPort].SetIntSingleValue(s_StoreDBPort);
            if (s_UpdatedStoreDBName) s_INIFile[c_StoreDBName].SetStringSingleValue(s_StoreDBName);
            if (s_UpdatedStoreDBUser) s_INIFile[c_StoreDBUser].SetStringSingleValue(s_StoreDBUser);
            if (s_UpdatedStoreDBPassword) s_INIFile[c_StoreDBPassword].SetStringSingleValue(s_StoreDBPassword);
            if (s_UpdatedMaxGenCount) s_INIFile[c_MaxGenCount].SetIntSingleValue(s_MaxGenCount);
            if (s_UpdatedCheckWebPassword) s_INIFile[c_CheckWebPassword].SetBoolSingleValue(s_CheckWebPassword);
            if (s_UpdatedDelayRefreshTimeSeconds) s_INIFile[c_DelayRefreshTimeSeconds].SetIntSingleValue(s_DelayRefreshTimeSeconds);


            if (s_UpdatedDefaultAzureAccessFQDN) s_INIFile[c_DefaultAzureAccessFQDN].SetStringSingleValue(s_DefaultAzureAccessFQDN);
            if (s_UpdatedDefaultAzureAccessPort) s_INIFile[c_DefaultAzureAccessPort].SetIntSingleValue(s_DefaultAzureAccessPort);
            if (s_UpdatedDefaultAzureAccessMSVersion) s_INIFile[c_DefaultAzureAccessMSVersion].SetStringSingleValue(s_DefaultAzureAccessMSVersion);


            // Flags are cleared only after the file save returns, so if it throws they stay set
            // and a later Save sets the same keys again.
            s_INIFile.Save(BRGEnvironments.BridgeSystemCD);
            doClearUpdated();
        }

        /// <summary>
        /// This setter and each one down to DefaultAzureAccessFQDN store the value and raise the
        /// flag only when it differs from the current one; strings are compared by value.
        /// </summary>
        public static int ConnectionTimeoutSeconds { get { return s_ConnectionTimeoutSeconds; } set { if (s_ConnectionTimeoutSeconds != value) { s_ConnectionTimeoutSeconds = value; s_UpdatedConnectionTimeoutSeconds = true; } } }
        public static int CommandTimeoutSeconds { get { return s_CommandTimeoutSeconds; } set { if (s_CommandTimeoutSeconds != value) { s_CommandTimeoutSeconds = value; s_UpdatedCommandTimeoutSeconds = true; } } }
        public static int DBCreateCommandTimeoutSeconds { get { return s_DBCreateCommandTimeoutSeconds; } set { if (s_DBCreateCommandTimeoutSeconds != value) { s_DBCreateCommandTimeoutSeconds = value; s_UpdatedDBCreateCommandTimeoutSeconds = true; } } }
        public static int MaxPoolSize { get { return s_MaxPoolSize; } set { if (s_MaxPoolSize != value) { s_MaxPoolSize = value; s_UpdatedMaxPoolSize = true; } } }
        public static string StoreDBFQDN { get { return s_StoreDBFQDN; } set { if (s_StoreDBFQDN != value) { s_StoreDBFQDN = value; s_UpdatedStoreDBFQDN = true; } } }
        public static int StoreDBPort { get { return s_StoreDBPort; } set { if (s_StoreDBPort != value) { s_StoreDBPort = value; s_UpdatedStoreDBPort = true; } } }
        public static string StoreDBName { get { return s_StoreDBName; } set { if (s_StoreDBName != value) { s_StoreDBName = value; s_UpdatedStoreDBName = true; } } }
        public static string StoreDBUser { get { return s_StoreDBUser; } set { if (s_StoreDBUser != value) { s_StoreDBUser = value; s_UpdatedStoreDBUser = true; } } }
        public static string StoreDBPassword { get { return s_StoreDBPassword; } set { if (s_StoreDBPassword != value) { s_StoreDBPassword = value; s_UpdatedStoreDBPassword = true; } } }
        public static int MaxGenCount { get { return s_MaxGenCount; } set { if (s_MaxGenCount != value) { s_MaxGenCount = value; s_UpdatedMaxGenCount = true; } } }
        public static bool CheckWebPassword { get { return s_CheckWebPassword; } set { if (s_CheckWebPassword != value) { s_CheckWebPassword = value; s_UpdatedCheckWebPassword = true; } } }
        /// <summary>
        /// Only INIStore instances created after a change pick up the new value, because each
        /// copies it once at creation.
        /// </summary>
        public static int DelayRefreshTimeSeconds { get { return s_DelayRefreshTimeSeconds; } set { if (s_DelayRefreshTimeSeconds != value) { s_DelayRefreshTimeSeconds = value; s_UpdatedDelayRefreshTimeSeconds = true; } } }


        public static string DefaultAzureAccessFQDN { get { return s_DefaultAzureAccessFQDN; } set { if (s_DefaultAzureAccessFQDN != value) { s_DefaultAzureAccessFQDN = value; s_UpdatedDefaultAzureAccessFQDN = true; } } }
        public static int DefaultAzureAccessPort { get { return s_DefaultAzureAccessPort; } set { s_DefaultAzureAccessPort = value; s_UpdatedDefaultAzureAccessPort = true; } }
        public static string DefaultAzureAccessMSVersion { get { return s_DefaultAzureAccessMSVersion; } set { s_DefaultAzureAccessMSVersion = value; s_UpdatedDefaultAzureAccessMSVersion = true; } }
    }
}
