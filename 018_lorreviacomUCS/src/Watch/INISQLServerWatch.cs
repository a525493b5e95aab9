/*
 * Holds SQL Server watch settings read from an INI file, and runs the monitoring queries whose
 * results are written out as monitor files. INISQLServerWatch loads every key in its static
 * constructor and keeps each value in a static field with a matching Updated flag. Save writes
 * back only the flagged keys and then clears all flags. The encrypted DBInformations entries are
 * decoded into an INISQLConnection list, and UpdateDBInformations re-encodes that list so that
 * Save can persist it. SQLAzure_DBSpace and SQLQuery extend SQLRetryBase through DoAccess, calling
 * SQLCommon helpers on an open SqlConnection and recording MNTDBSpace and MNTDBQuery results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lorrevia.com.Bridge.Database;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using System.Data.SqlClient;
using lorrevia.com.UCS.Model;
using lorrevia.com.UCS.Monitor.ENV;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Monitor.DB;
using System.IO;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// Static-only settings holder. The first access to any member runs the static constructor,
    /// which opens the file and loads every value, so callers need no separate initialise call.
    /// </summary>
    public class INISQLServerWatch
    {
        /// <summary>
        /// File name joined with INISystem.INIFileFolderPath in the static constructor.
        /// </summary>
        public const string c_FileName = "UCSSQLServerWatch.ini";

        private static INIFile s_INIFile;
        public static INIFile INIFile
        {
            get
            {
                return s_INIFile;
            }
        }

        /// <summary>
        /// Each setting follows one pattern: an INI key constant, a backing field filled by Load, a
        /// public property, and an Updated flag that tells Save whether to write that key.
        /// </summary>
        private const string c_DefaultConnectionTimeoutSeconds = "DefaultConnectionTimeoutSeconds";
        private static int s_DefaultConnectionTimeoutSeconds;
        public static int DefaultConnectionTimeoutSeconds
        {
            get
            {
                return s_DefaultConnectionTimeoutSeconds;
            }
            // The flag is raised only when the value actually changes, so assigning the current
            // value leaves the key out of the next Save.
            set
            {
                if (s_DefaultConnectionTimeoutSeconds != value)
                {
                    s_DefaultConnectionTimeoutSeconds = value;
                    s_UpdatedDefaultConnectionTimeoutSeconds = true;
                }
            }
        }
        private static bool s_UpdatedDefaultConnectionTimeoutSeconds;

        private const string c_DefaultCommandTimeoutSeconds = "DefaultCommandTimeoutSeconds";
        private static int s_DefaultCommandTimeoutSeconds;
        public static int DefaultCommandTimeoutSeconds
        {
            get
            {
                return s_DefaultCommandTimeoutSeconds;
            }
            set
            {
                if (s_DefaultCommandTimeoutSeconds != value)
                {
                    s_DefaultCommandTimeoutSeconds = value;
                    s_UpdatedDefaultCommandTimeoutSeconds = true;
                }
            }
        }
        private static bool s_UpdatedDefaultCommandTimeoutSeconds;

        private const string c_UseINIDownload = "UseINIDownload";
        private static bool s_UseINIDownload;
        public static bool UseINIDownload
        {
            get
            {
                return s_UseINIDownload;
            }
            set
            {
                if (s_UseINIDownload != value)
                {
                    s_UseINIDownload = value;
                    s_UpdatedUseINIDownload = true;
                }
            }
        }
        private static bool s_UpdatedUseINIDownload;

        private const string c_AllowWindowsAuthentication = "AllowWindowsAuthentication";
        private static bool s_AllowWindowsAuthentication;
        public static bool AllowWindowsAuthentication
        {
            get
            {
                return s_AllowWindowsAuthentication;
            }
            set
            {
                if (s_AllowWindowsAuthentication != value)
                {
                    s_AllowWindowsAuthentication = value;
                    s_UpdatedAllowWindowsAuthentication = true;
                }
            }
        }
        private static bool s_UpdatedAllowWindowsAuthentication;

        /// <summary>
        /// The two Azure templates differ only in their Application Name value, and Load falls back
        /// to the Ver0103 form when the key is absent. The %...% tokens are kept verbatim by Load
        /// and Save.
        /// </summary>
        internal const string c_DefaultConnectionString_Azure_Ver0102 = "Application Name=AppBridge;Server=tcp:%FQDN%,%Port%;Database=%DBName%;User ID=%UserCD%;Password=%Password%;Trusted_Connection=False;Encrypt=True;Connection Timeout=%Timeout%;";
        internal const string c_DefaultConnectionString_Azure_Ver0103 = "Application Name=AppBridgeMonitor;Server=tcp:%FQDN%,%Port%;Database=%DBName%;User ID=%UserCD%;Password=%Password%;Trusted_Connection=False;Encrypt=True;Connection Timeout=%Timeout%;";
        private const string c_ConnectionString_Azure = "ConnectionString_Azure";
        private static string s_ConnectionString_Azure;
        public static string ConnectionString_Azure
        {
            get
            {
                return s_ConnectionString_Azure;
            }
            set
            {
                if (s_ConnectionString_Azure != value)
                {
                    s_ConnectionString_Azure = value;
                    s_UpdatedConnectionString_Azure = true;
                }
            }
        }
        private static bool s_UpdatedConnectionString_Azure;

        /// <summary>
        /// The Windows authentication templates use Integrated Security and carry no Database, user
        /// or password tokens, only server and timeout.
        /// </summary>
        internal const string c_DefaultConnectionString_WindowsAuth_Ver0102 = "Application Name=AppBridge;Server=%FQDN%;Integrated Security=SSPI;Connection Timeout=%Timeout%;";
        internal const string c_DefaultConnectionString_WindowsAuth_Ver0103 = "Application Name=AppBridgeMonitor;Server=%FQDN%;Integrated Security=SSPI;Connection Timeout=%Timeout%;";
        private const string c_ConnectionString_WindowsAuth = "ConnectionString_WindowsAuth";
        private static string s_ConnectionString_WindowsAuth;
        public static string ConnectionString_WindowsAuth
        {
            get
            {
                return s_ConnectionString_WindowsAuth;
            }
            set
            {
                if (s_ConnectionString_WindowsAuth != value)
                {
                    s_ConnectionString_WindowsAuth = value;
                    s_UpdatedConnectionString_WindowsAuth = true;
                }
            }
        }
        private static bool s_UpdatedConnectionString_WindowsAuth;

        /// <summary>
        /// The SQL authentication templates name the server through Data Source and carry user and
        /// password tokens, with Persist Security Info=false.
        /// </summary>
        internal const string c_DefaultConnectionString_SQLAuth_Ver0102 = "Application Name=AppBridge;Data Source=%FQDN%;Database=%DBName%;Persist Security Info=false;User ID=%UserCD%;Password=%Password%;Connection Timeout=%Timeout%;";
        internal const string c_DefaultConnectionString_SQLAuth_Ver0103 = "Application Name=AppBridgeMonitor;Data Source=%FQDN%;Database=%DBName%;Persist Security Info=false;User ID=%UserCD%;Password=%Password%;Connection Timeout=%Timeout%;";
        private const string c_ConnectionString_SQLAuth = "ConnectionString_SQLAuth";
        private static string s_ConnectionString_SQLAuth;
        public static string ConnectionString_SQLAuth
        {
            get
            {
                return s_ConnectionString_SQLAuth;
            }
            set
            {
                if (s_ConnectionString_SQLAuth != value)
                {
                    s_ConnectionString_SQLAuth = value;
                    s_UpdatedConnectionString_SQLAuth = true;
                }
            }
        }
        private static bool s_UpdatedConnectionString_SQLAuth;


        private const string c_DBInformations = "DBInformations";
        /// <summary>
        /// One encrypted string per connection. Right after Load, entry i matches
        /// s_INISQLConnectionList[i].
        /// </summary>
        private static string[] s_DBInformations;
        public static string[] DBInformations
        {
            get
            {
                return s_DBInformations;
            }
            // Unlike the timeout and connection string setters, this one flags the key on every
            // assignment, even when the same array is passed in.
            set
            {
                s_DBInformations = value;
                s_UpdatedDBInformations = true;
            }
        }
        private static bool s_UpdatedDBInformations;

        /// <summary>
        /// Load defaults this to true when the key is missing.
        /// </summary>
        private const string c_IsAlwaysRequiredAzureConnectionRetry = "IsAlwaysRequiredAzureConnectionRetry";
        private static bool s_IsAlwaysRequiredAzureConnectionRetry;
        public static bool IsAlwaysRequiredAzureConnectionRetry
        {
            get
            {
                return s_IsAlwaysRequiredAzureConnectionRetry;
            }
            set
            {
                s_IsAlwaysRequiredAzureConnectionRetry = value;
                s_UpdatedIsAlwaysRequiredAzureConnectionRetry = true;
            }
        }
        private static bool s_UpdatedIsAlwaysRequiredAzureConnectionRetry;

        private const string c_AzureRetryErrorCodes = "AzureRetryErrorCodes";
        /// <summary>
        /// Held as integers in memory and as comma-separated text in the INI file. Load converts
        /// from text and Save converts back.
        /// </summary>
        private static int[] s_AzureRetryErrorCodes;
        public static int[] AzureRetryErrorCodes
        {
            get
            {
                return s_AzureRetryErrorCodes;
            }
            set
            {
                s_AzureRetryErrorCodes = value;
                s_UpdatedAzureRetryErrorCodes = true;
            }
        }
        private static bool s_UpdatedAzureRetryErrorCodes;

        private const string c_AzureRetryErrorMaximumCount = "AzureRetryErrorMaximumCount";
        private static int s_AzureRetryErrorMaximumCount;
        public static int AzureRetryErrorMaximumCount
        {
            get
            {
                return s_AzureRetryErrorMaximumCount;
            }
            set
            {
                s_AzureRetryErrorMaximumCount = value;
                s_UpdatedAzureRetryErrorMaximumCount = true;
            }
        }
        private static bool s_UpdatedAzureRetryErrorMaximumCount;

        private const string c_AzureRetryConnectionErrorIntervalSeconds = "AzureRetryConnectionErrorIntervalSeconds";
        private static int s_AzureRetryConnectionErrorIntervalSeconds;
        public static int AzureRetryConnectionErrorIntervalSeconds
        {
            get
            {
                return s_AzureRetryConnectionErrorIntervalSeconds;
            }
            set
            {
                s_AzureRetryConnectionErrorIntervalSeconds = value;
                s_UpdatedAzureRetryConnectionErrorIntervalSeconds = true;
            }
        }
        private static bool s_UpdatedAzureRetryConnectionErrorIntervalSeconds;

        private const string c_AzureRetryQueryErrorIntervalSeconds = "AzureRetryQueryErrorIntervalSeconds";
        private static int s_AzureRetryQueryErrorIntervalSeconds;
        public static int AzureRetryQueryErrorIntervalSeconds
        {
            get
            {
                return s_AzureRetryQueryErrorIntervalSeconds;
            }
            set
            {
                s_AzureRetryQueryErrorIntervalSeconds = value;
                s_UpdatedAzureRetryQueryErrorIntervalSeconds = true;
            }
        }
        private static bool s_UpdatedAzureRetryQueryErrorIntervalSeconds;


        /// <summary>
        /// Built only by Load. The getter hands out the live list, so callers can edit it directly
        /// and then call UpdateDBInformations followed by Save to persist the change.
        /// </summary>
        private static List<INISQLConnection> s_INISQLConnectionList;
        public static List<INISQLConnection> INISQLConnectionList
        {
            get
            {
                return s_INISQLConnectionList;
            }
        }


        /// <summary>
        /// Rebuilds DBInformations from the connection list in list order, encrypting each
        /// connection's EncodeString with a CryptoP2 keyed by INIAgentENV.WebServicePassword. Load
        /// decodes with the same key. The result goes through the property setter, so it is flagged
        /// but stays in memory until Save.
        /// </summary>
        public static void UpdateDBInformations()
        {
            CryptoP2 tCrypto = new CryptoP2(INIAgentENV.WebServicePassword);

            List<string> tDBInformations = new List<string>();
            foreach (INISQLConnection tINISQLConnection in s_INISQLConnectionList)
            {
                tDBInformations.Add(tCrypto.Encode(tINISQLConnection.EncodeString));
            }
            DBInformations = tDBInformations.ToArray();
        }

        /// <summary>
        /// Empties only the persisted array, so the next Save writes an empty DBInformations key.
        /// s_INISQLConnectionList is left as it is, so a later UpdateDBInformations would bring the
        /// entries back from the list.
        /// </summary>
        public static void Clear()
        {
            DBInformations = new string[] { };
        }

        /// <summary>
        /// Runs once, before the first use of the type. If Load throws, for example on a
        /// non-numeric retry code, the runtime reports a TypeInitializationException and the type
        /// stays unusable for the rest of the process.
        /// </summary>
        static INISQLServerWatch()
        {
            s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false);

            Load();
        }

        /// <summary>
        /// Assigns the backing fields directly rather than through the setters, so reading values
        /// never raises an Updated flag. Flags already raised stay as they are, so a later Save
        /// writes those keys with the freshly loaded values.
        /// </summary>
        private static void Load()
        {
            s_UseINIDownload = s_INIFile[c_UseINIDownload].GetBoolSingleValue(false);
            s_AllowWindowsAuthentication = s_INIFile[c_AllowWindowsAuthentication].GetBoolSingleValue(false);

            s_DefaultConnectionTimeoutSeconds = s_INIFile[c_DefaultConnectionTimeoutSeconds].GetIntSingleValue(30);
            s_DefaultCommandTimeoutSeconds = s_INIFile[c_DefaultCommandTimeoutSeconds].GetIntSingleValue(30);

            s_ConnectionString_Azure = s_INIFile[c_ConnectionString_Azure].GetStringSingleValue(c_DefaultConnectionString_Azure_Ver0103);
            s_ConnectionString_WindowsAuth = s_INIFile[c_ConnectionString_WindowsAuth].GetStringSingleValue(c_DefaultConnectionString_WindowsAuth_Ver0103);
            s_ConnectionString_SQLAuth = s_INIFile[c_ConnectionString_SQLAuth].GetStringSingleValue(c_DefaultConnectionString_SQLAuth_Ver0103);

            // All values of the key are taken as an array. The decoding loop at the end of Load
            // depends on this array being read first.
            s_DBInformations = s_INIFile[c_DBInformations].Params;

            s_IsAlwaysRequiredAzureConnectionRetry = s_INIFile[c_IsAlwaysRequiredAzureConnectionRetry].GetBoolSingleValue(true);

            // The default list is used only when the key is absent. Each CSV item goes through
            // int.Parse, so a single non-numeric entry throws a FormatException and aborts the
            // rest of Load.
            CSV tCSV = new CSV(s_INIFile[c_AzureRetryErrorCodes].GetStringSingleValue("40197,40501,40544,40549,40550,40551,40552,40553,40613,20,64,233,10053,10054,10060"));
            s_AzureRetryErrorCodes = new int[tCSV.Items.Length];
            for (int i = 0; i < tCSV.Items.Length; i++)
            {
                s_AzureRetryErrorCodes[i] = int.Parse(tCSV.Items[i]);
            }

            s_AzureRetryErrorMaximumCount = s_INIFile[c_AzureRetryErrorMaximumCount].GetIntSingleValue(5);
            s_AzureRetryConnectionErrorIntervalSeconds = s_INIFile[c_AzureRetryConnectionErrorIntervalSeconds].GetIntSingleValue(5);
            s_AzureRetryQueryErrorIntervalSeconds = s_INIFile[c_AzureRetryQueryErrorIntervalSeconds].GetIntSingleValue(10);

            // The list is replaced on every Load, so after a Refresh that reloads, any edits to
            // the old list that were not yet passed through UpdateDBInformations and Save are
            // gone.
            s_INISQLConnectionList = new List<INISQLConnection>();
            // Uses the same key as UpdateDBInformations. Each decoded string is passed to the
            // INISQLConnection constructor, one connection per stored entry.
            CryptoP2 tCrypto = new CryptoP2(INIAgentENV.WebServicePassword);
            foreach (string tDBInformation in s_DBInformations)
            {
                s_INISQLConnectionList.Add(new INISQLConnection(tCrypto.Decode(tDBInformation)));
            }
        }

        /// <summary>
        /// Reloads only when INIFile.Refresh returns true. Otherwise the in-memory values,
        /// including unsaved edits, are kept.
        /// </summary>
        public static void Refresh()
        {
            if (s_INIFile.Refresh())
            {
                Load();
            }
        }

        /// <summary>
        /// Copies only flagged values into the INIFile object, persists the file, and then clears
        /// every flag. If s_INIFile.Save throws, the flags stay raised, so the next Save writes the
        /// same keys again.
        /// </summary>
        public static void Save()
        {

            if (s_UpdatedUseINIDownload)
            {
                s_INIFile[c_UseINIDownload].SetBoolSingleValue(s_UseINIDownload);
            }
            if (s_UpdatedAllowWindowsAuthentication)
            {
                s_INIFile[c_AllowWindowsAuthentication].SetBoolSingleValue(s_AllowWindowsAuthentication);
            }

            if (s_UpdatedDefaultConnectionTimeoutSeconds)
            {
                s_INIFile[c_DefaultConnectionTimeoutSeconds].SetIntSingleValue(s_DefaultConnectionTimeoutSeconds);
            }
            if (s_UpdatedDefaultCommandTimeoutSeconds)
            {
                s_INIFile[c_DefaultCommandTimeoutSeconds].SetIntSingleValue(s_DefaultCommandTimeoutSeconds);
            }

            if (s_UpdatedConnectionString_Azure)
            {
                s_INIFile[c_ConnectionString_Azure].SetStringSingleValue(s_ConnectionString_Azure);
            }
            if (s_UpdatedConnectionString_WindowsAuth)
            {
                s_INIFile[c_ConnectionString_WindowsAuth].SetStringSingleValue(s_ConnectionString_WindowsAuth);
            }
            if (s_UpdatedConnectionString_SQLAuth)
            {
                s_INIFile[c_ConnectionString_SQLAuth].SetStringSingleValue(s_ConnectionString_SQLAuth);
            }

            if (s_UpdatedIsAlwaysRequiredAzureConnectionRetry)
            {
                s_INIFile[c_IsAlwaysRequiredAzureConnectionRetry].SetBoolSingleValue(s_IsAlwaysRequiredAzureConnectionRetry);
            }
            if (s_UpdatedAzureRetryErrorCodes)
            {
                // One CSV item per code, for example {40501, 10054} gives the two items "40501"
                // and "10054". Plain supplies the text stored under the key, which Load reads back
                // through CSV.Items.
                CSV tCSV = new CSV(s_AzureRetryErrorCodes.Length);
                for (int i = 0; i < s_AzureRetryErrorCodes.Length; i++)
                {
                    tCSV[i] = s_AzureRetryErrorCodes[i].ToString();
                }
                s_INIFile[c_AzureRetryErrorCodes].SetStringSingleValue(tCSV.Plain);
            }
            if (s_UpdatedAzureRetryErrorMaximumCount)
            {
                s_INIFile[c_AzureRetryErrorMaximumCount].SetIntSingleValue(s_AzureRetryErrorMaximumCount);
            }
            if (s_UpdatedAzureRetryConnectionErrorIntervalSeconds)
            {
                s_INIFile[c_AzureRetryConnectionErrorIntervalSeconds].SetIntSingleValue(s_AzureRetryConnectionErrorIntervalSeconds);
            }
            if (s_UpdatedAzureRetryQueryErrorIntervalSeconds)
            {
                s_INIFile[c_AzureRetryQueryErrorIntervalSeconds].SetIntSingleValue(s_AzureRetryQueryErrorIntervalSeconds);
            }

            if (s_UpdatedDBInformations)
            {
                // The whole array replaces the key's previous values. An empty array from Clear
                // leaves the key with no entries.
                s_INIFile[c_DBInformations].Params = s_DBInformations;
            }

            // Flags are cleared only after this call returns, so changes are never marked as saved
            // before the file is written.
            s_INIFile.Save(UCSEnvironments.SystemCD);

            s_UpdatedUseINIDownload = false;
            s_UpdatedAllowWindowsAuthentication = false;

            s_UpdatedDefaultConnectionTimeoutSeconds = false;
            s_UpdatedDefaultCommandTimeoutSeconds = false;

            s_UpdatedConnectionString_Azure = false;
            s_UpdatedConnectionString_WindowsAuth = false;
            s_UpdatedConnectionString_SQLAuth = false;

            s_UpdatedIsAlwaysRequiredAzureConnectionRetry = false;
            s_UpdatedAzureRetryErrorCodes = false;
            s_UpdatedAzureRetryErrorMaximumCount = false;
            s_UpdatedAzureRetryConnectionErrorIntervalSeconds = false;
            s_UpdatedAzureRetryQueryErrorIntervalSeconds = false;

            s_UpdatedDBInformations = false;
        }
    }

    /// <summary>
    /// Measures database space on a connection supplied by SQLRetryBase and records both the space
    /// figures and the timing of the measuring query.
    /// </summary>
    public class SQLAzure_DBSpace : SQLRetryBase
    {
        private long m_AllocatedDBSize = 0;
        private long m_MaximumDBSize = 0;

        public long AllocatedDBSize
        {
            get
            {
                return m_AllocatedDBSize;
            }
        }
        public long MaximumDBSize
        {
            get
            {
                return m_MaximumDBSize;
            }
        }

        /// <summary>
        /// Passing -1 as inAllocatedDBSize makes DoAccess report the measured reserved size
        /// instead. Any other value is reported exactly as given. inMaximumDBSize is always passed
        /// through unchanged.
        /// </summary>
        public SQLAzure_DBSpace(WTCSQLServer inWTCSQLServer, INISQLConnection inINISQLConnection, long inAllocatedDBSize, long inMaximumDBSize)
            : base(inWTCSQLServer, inINISQLConnection)
        {
            m_AllocatedDBSize = inAllocatedDBSize;
            m_MaximumDBSize = inMaximumDBSize;
        }

        /// <summary>
        /// Runs GetDBSpace with the connection's DBSpaceMonitorCommandTimeoutSeconds and writes two
        /// monitor files. Query or parse errors propagate out of DoAccess before either file is
        /// written.
        /// </summary>
        public override void DoAccess(SqlConnection inSqlConnection)
        {
            long tAllocatedDBSize;
            long tUsedDBSize;
            string tQueryString;
            int tResultCount;
            long tAccessMilliSeconds;

            SQLCommon.GetDBSpace(inSqlConnection
                                , INISQLConnection.DBSpaceMonitorCommandTimeoutSeconds
                                , out tAllocatedDBSize
                                , out tUsedDBSize
                                , out tQueryString
                                , out tResultCount
                                , out tAccessMilliSeconds
                                );

            // The measured size replaces -1 in the field itself, so later DoAccess calls on the
            // same instance keep reporting this first measurement instead of measuring again.
            if (m_AllocatedDBSize == -1)
            {
                m_AllocatedDBSize = tAllocatedDBSize;
            }

            // The space record carries maximum, allocated and used bytes. The query record then
            // logs GetDBSpace's own query text, row count and elapsed milliseconds under
            // DBSpaceMonitorQueryCD. It is written only if the space record was saved without
            // throwing.
            new MNTDBSpace(WatcherTypeCode.UCSWindowsWatcher, INISQLConnection.NodeID, INISQLConnection.DoingDBName, m_MaximumDBSize, m_AllocatedDBSize, tUsedDBSize).SaveUCSMonitorFile();
            new MNTDBQuery(WatcherTypeCode.UCSWindowsWatcher, INISQLConnection.NodeID, INISQLConnection.DoingDBName, INISQLConnection.DBSpaceMonitorQueryCD, tQueryString, tResultCount, tAccessMilliSeconds, string.Empty).SaveUCSMonitorFile();
        }
    }
    public class SQLLogSpace_Member
    {
        public SQLLogSpace_Member()
        {
        }

        public string DBName { get; set; }
        public double LogSizeMB { get; set; }
        public double LogUsedPercent { get; set; }
    }

    /// <summary>
    /// Runs one configured query set and records its result count and duration.
    /// </summary>
    public class SQLQuery : SQLRetryBase
    {
        private INISQLQuery m_INISQLQuery;
        public INISQLQuery INISQLQuery
        {
            get
            {
                return m_INISQLQuery;
            }
        }

        public SQLQuery(WTCSQLServer inWTCSQLServer, INISQLConnection inINISQLConnection, INISQLQuery inINISQLQuery)
            : base(inWTCSQLServer, inINISQLConnection)
        {
            m_INISQLQuery = inINISQLQuery;
        }

        /// <summary>
        /// Executes every string in m_INISQLQuery.Querys with that query's own timeout. It then
        /// writes a single MNTDBQuery record holding QueryString together with the row count and
        /// elapsed time summed over all the strings.
        /// </summary>
        public override void DoAccess(SqlConnection inSqlConnection)
        {
            int tResultCount;
            long tAccessMilliSeconds;
            SQLCommon.Query(inSqlConnection
                                , m_INISQLQuery.CommandTimeoutSeconds
                                , m_INISQLQuery.Querys
                                , out tResultCount
                                , out tAccessMilliSeconds
                                );
            new MNTDBQuery(WatcherTypeCode.UCSWindowsWatcher, INISQLConnection.NodeID, INISQLConnection.DoingDBName, m_INISQLQuery.QueryCD, m_INISQLQuery.QueryString, tResultCount, tAccessMilliSeconds, string.Empty).SaveUCSMonitorFile();
        }
    }

    public class SQLCommon
    {
        /// <summary>
        /// Reads the edition and the maximum size in bytes for one database in a single round trip.
        /// A null name is sent as DBNull, so SQL sees NULL. A NULL MaxSizeInBytes then reads as an
        /// empty string, fails TryParse and raises a UserException.
        /// </summary>
        public static void GetAzureMaximumSize(SqlConnection inSqlConnection
                                , int inCommandTimeoutSeconds
                                , string inDBName
                                , out string outEdition
                                , out long outMaximumSizeBytes
                                )
        {
            // Out parameters must be assigned before any return. These defaults stand until the
            // row is read, and callers only see values when the method completes without throwing.
            outEdition = string.Empty;
            outMaximumSizeBytes = -1;

            SqlCommand tCommand = new SqlCommand("select DATABASEPROPERTYEX(@DBName,'Edition'), DATABASEPROPERTYEX(@DBName,'MaxSizeInBytes')", inSqlConnection);
            tCommand.Parameters.AddWithValue("@DBName", (object)inDBName ?? DBNull.Value);
            tCommand.CommandTimeout = inCommandTimeoutSeconds;
            using (SqlDataReader tDataReader = tCommand.ExecuteReader())
            {
                // HasRows and Read are checked separately so that an empty result and a failed
                // read give different messages. Only the first row is used.
                if (!tDataReader.HasRows)
                {
                    throw new UserException("DATABASEPROPERTYEX Error --- No Rows");
                }
                if (!tDataReader.Read())
                {
                    throw new UserException("DATABASEPROPERTYEX Error --- Read Rows");
                }
                outEdition = tDataReader[0].ToString().Trim();
                if (!long.TryParse(tDataReader[1].ToString().Trim(), out outMaximumSizeBytes))
                {
                    throw new UserException("DATABASEPROPERTYEX Error --- Invalid MaxSizeInBytes:" + tDataReader[1].ToString());
                }
            }

        }

        /// <summary>
        /// Sums reserved and used pages over every row of sys.dm_db_partition_stats joined to
        /// sys.objects. It returns the bytes along with the exact query text, row count and timing,
        /// so that callers can log the query itself.
        /// </summary>
        public static void GetDBSpace(SqlConnection inSqlConnection
                                    , int inCommandTimeoutSeconds
                                    , out long outAllocateSizeBytes
                                    , out long outUsedSizeBytes
                                    , out string outQueryString
                                    , out int outResultCount
                                    , out long outAccessMilliSeconds
                                    )
        {
            outQueryString = "select name, type, index_id, row_count, reserved_page_count, used_page_count from sys.dm_db_partition_stats, sys.objects where sys.dm_db_partition_stats.object_id = sys.objects.object_id order by name";
            SqlCommand tCommand = new SqlCommand(outQueryString, inSqlConnection);
            tCommand.CommandTimeout = inCommandTimeoutSeconds;
            long tAllocateSizePage = 0;
            long tUsedPage = 0;

            // The timer covers executing the command and reading every row. The byte conversion
            // after the loop is not timed.
            UTCDateTime tStart = UTCDateTime.NowDateTime;
            outResultCount = 0;
            using (SqlDataReader tDataReader = tCommand.ExecuteReader())
            {
                while (tDataReader.Read())
                {
                    outResultCount++;

                    int tAllocateSize;

                    // The value is parsed as int but accumulated in a long. A single row whose
                    // count exceeds int.MaxValue fails TryParse and throws, with the value and the
                    // query text in the message.
                    if (!int.TryParse(tDataReader["reserved_page_count"].ToString(), out tAllocateSize))
                    {
                        throw new UserException("Value Error -- DB Space : reserved_page_count : " + tDataReader["reserved_page_count"].ToString() + " : " + outQueryString);
                    }

                    tAllocateSizePage += tAllocateSize;

                    int tUsedPageSize;

                    if (!int.TryParse(tDataReader["used_page_count"].ToString(), out tUsedPageSize))
                    {
                        throw new UserException("Value Error -- DB Space : used_page_count : " + tDataReader["used_page_count"].ToString() + " : " + outQueryString);
                    }

                    tUsedPage += tUsedPageSize;
                }
            }
            UTCDateTime tFinish = UTCDateTime.NowDateTime;


            // Pages are converted to bytes at 8192 bytes each, for example 1,000 reserved pages
            // give 8,192,000 bytes. A result with no rows gives 0 for both sizes.
            outAllocateSizeBytes = tAllocateSizePage * 8 * 1024;   //  8KBytes/page
            outUsedSizeBytes = tUsedPage * 8 * 1024;   //  8KBytes/page
            // The elapsed time is truncated to whole milliseconds.
            outAccessMilliSeconds = (long)(tFinish.DateTime - tStart.DateTime).TotalMilliseconds;
        }

        /// <summary>
        /// Totals the data files and log files of the connected database from sys.database_files,
        /// in bytes. A maximum of -1 means at least one file in that group has no limit.
        /// </summary>
        public static void GetDBFileSpace(SqlConnection inSqlConnection
                                    , int inCommandTimeoutSeconds
                                    , out long outRowsFileSizeBytes
                                    , out long outRowsMaxSizeBytes
                                    , out long outLogFileSizeBytes
                                    , out long outLogMaxSizeBytes
                                    )
        {
            // Only files with state 0 are counted. The same query text is repeated in the error
            // messages below.
            SqlCommand tCommand = new SqlCommand("SELECT name, type, type_desc, state, state_desc, size, max_size, growth, physical_name FROM sys.database_files WHERE state = 0", inSqlConnection);
            tCommand.CommandTimeout = inCommandTimeoutSeconds;
            outRowsFileSizeBytes = 0;
            outRowsMaxSizeBytes = 0;
            outLogFileSizeBytes = 0;
            outLogMaxSizeBytes = 0;

            using (SqlDataReader tDataReader = tCommand.ExecuteReader())
            {
                while (tDataReader.Read())
                {
                    string tType = tDataReader["type"].ToString();
                    int tSize;
                    if (!int.TryParse(tDataReader["size"].ToString(), out tSize))
                    {
                        throw new UserException("Value Error -- DB File : size : " + tDataReader["size"].ToString() + " : SELECT name, type, type_desc, state, state_desc, size, max_size, growth, physical_name FROM sys.database_files WHERE state = 0");
                    }
                    int tMaxSize;
                    if (!int.TryParse(tDataReader["max_size"].ToString(), out tMaxSize))
                    {
                        throw new UserException("Value Error -- DB File : max_size : " + tDataReader["max_size"].ToString() + " : SELECT name, type, type_desc, state, state_desc, size, max_size, growth, physical_name FROM sys.database_files WHERE state = 0");
                    }
                    // max_size is in pages. A limit larger than the whole drive, also counted in 8
                    // KB pages, is treated as no limit. For example, 268,435,456 pages on a 500 GB
                    // drive of 65,536,000 pages becomes -1. An unlimited file skips the drive
                    // lookup entirely, and an unknown drive size keeps the limit as read.
                    if (tMaxSize != -1)
                    {
                        long tDrivePageSize = doGetDrivePageSize(tDataReader);
                        if (tDrivePageSize != -1 && tMaxSize > tDrivePageSize)
                        {
                            tMaxSize = -1;
                        }
                    }

                    // Type "0" is counted as a data file. Every other type value is added to the
                    // log totals.
                    if (tType == "0")
                    {
                        outRowsFileSizeBytes += tSize;
                        // -1 is sticky for the group. With data files limited to 1,000, -1 and 500
                        // pages, the total becomes 1,000, then -1, and the third file is skipped,
                        // leaving -1. File sizes are still summed for every file.
                        if (outRowsMaxSizeBytes != -1)
                        {
                            if (tMaxSize == -1)
                            {
                                outRowsMaxSizeBytes = -1;
                            }
                            else
                            {
                                outRowsMaxSizeBytes += tMaxSize;
                            }
                        }
                    }
                    else
                    {
                        outLogFileSizeBytes += tSize;
                        if (outLogMaxSizeBytes != -1)
                        {
                            if (tMaxSize == -1)
                            {
                                outLogMaxSizeBytes = -1;
                            }
                            else
                            {
                                outLogMaxSizeBytes += tMaxSize;
                            }
                        }
                    }
                }
            }

            // The conversion happens after the loop and skips -1 totals, so "no limit" is never
            // multiplied. For example, data files of 1,000 and 24 pages give 1,024 × 8192 =
            // 8,388,608 bytes.
            outRowsFileSizeBytes *= (8 * 1024);   //  8KBytes/page
            if (outRowsMaxSizeBytes != -1)
            {
                outRowsMaxSizeBytes *= (8 * 1024);   //  8KBytes/page
            }
            outLogFileSizeBytes *= (8 * 1024);   //  8KBytes/page
            if (outLogMaxSizeBytes != -1)
            {
                outLogMaxSizeBytes *= (8 * 1024);   //  8KBytes/page
            }
        }

        /// <summary>
        /// Returns the total size of the drive holding a database file, in 8192-byte pages with the
        /// fraction dropped. An invalid physical_name throws, because the path check sits outside
        /// the try. A file that does not exist from this process's view, or any failure in the
        /// drive lookup, returns -1, which the caller treats as "size unknown".
        /// </summary>
        private static long doGetDrivePageSize(SqlDataReader inSqlDataReader)
        {
            FileInfo tFileInfo;
            if (FileControl.CheckFilePath(inSqlDataReader["physical_name"].ToString(), out tFileInfo) != CheckPathResultCode.OK)
            {
                throw new UserException("Value Error -- DB File : physical_name : " + inSqlDataReader["physical_name"].ToString());
            }
            try
            {
                if (!tFileInfo.Exists)
                {
                    return -1;
                }
                // The directory root, for example "C:\", names the drive that DriveInfo measures.
                DriveInfo tDriveInfo = new DriveInfo(tFileInfo.Directory.Root.Name);
                return (long)(tDriveInfo.TotalSize / 8192.0);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Runs each query string in order on one connection and counts, then discards, every
        /// returned row. An empty array gives a count of 0 and an elapsed time of almost nothing.
        /// </summary>
        public static void Query(SqlConnection inSqlConnection
                                        , int inCommandTimeoutSeconds
                                        , string[] inQuerys
                                        , out int outResultCount
                                        , out long outAccessMilliSeconds
                                        )
        {
            UTCDateTime tStart = UTCDateTime.NowDateTime;
            outResultCount = 0;

            foreach (string tQueryString in inQuerys)
            {

                SqlCommand tCommand = new SqlCommand(tQueryString, inSqlConnection);
                tCommand.CommandTimeout = inCommandTimeoutSeconds;

                // Each reader is disposed before the next command starts. A SqlConnection without
                // multiple active result sets allows only one open reader at a time.
                using (SqlDataReader tDataReader = tCommand.ExecuteReader())
                {
                    while (tDataReader.Read())
                    {
                        outResultCount++;
                    }
                }
            }
            // One elapsed time covers all the queries together. There is no per-query timing.
            outAccessMilliSeconds = (long)(UTCDateTime.NowDateTime.DateTime - tStart.DateTime).TotalMilliseconds;
        }
    }
}
