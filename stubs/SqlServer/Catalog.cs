// Stand-in for SQL Server's master database: which databases exist (one SQLite file each), which logins may
// connect, and the catalogue views and properties this code asks about (sys.databases, sys.database_files,
// sys.objects, sys.dm_db_partition_stats, DATABASEPROPERTYEX), read from the SQLite files themselves.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    internal class Catalog
    {
        /// <summary>SQL Server counts file sizes in pages of 8 KB.</summary>
        private const long c_PageBytes = 8192;

        /// <summary>The one catalogue of this process (DATABASEPROPERTYEX is called without context).</summary>
        public static Catalog Current;

        private readonly string m_DataFolder;
        private readonly Dictionary<string, string> m_ConfiguredLogins;
        private readonly SqliteConnection m_Master;
        private readonly object m_Lock = new object();

        /// <summary>
        /// Opens (or makes) master.mdf in the data folder: its tables standin_databases and standin_logins
        /// hold the databases and the logins made with CREATE DATABASE and CREATE LOGIN.
        /// </summary>
        public Catalog(string inDataFolder, Dictionary<string, string> inConfiguredLogins)
        {
            m_DataFolder = Path.GetFullPath(inDataFolder);
            Directory.CreateDirectory(m_DataFolder);
            m_ConfiguredLogins = new Dictionary<string, string>(inConfiguredLogins, StringComparer.OrdinalIgnoreCase);
            string l_MasterFile = Path.Combine(m_DataFolder, "master.mdf");
            m_Master = Open(l_MasterFile);
            Execute(m_Master, "CREATE TABLE IF NOT EXISTS standin_databases (name TEXT COLLATE NOCASE PRIMARY KEY, filename TEXT NOT NULL)");
            Execute(m_Master, "CREATE TABLE IF NOT EXISTS standin_logins (name TEXT COLLATE NOCASE PRIMARY KEY, password TEXT NOT NULL, default_database TEXT NOT NULL)");
            Execute(m_Master, "INSERT OR IGNORE INTO standin_databases VALUES ('master', @file)", "@file", l_MasterFile);
            Current = this;
        }

        /// <summary>A connection to a database file: write-ahead log (the database's log file), waits for locks.</summary>
        public static SqliteConnection Open(string inFile)
        {
            SqliteConnection l_Connection = new SqliteConnection("Data Source=" + inFile + ";Version=3;Journal Mode=WAL");
            l_Connection.Open();
            Execute(l_Connection, "PRAGMA busy_timeout = 30000");
            return l_Connection;
        }

        public static void Execute(SqliteConnection inConnection, string inSQL, params object[] inParameters)
        {
            using (SqliteCommand l_Command = new SqliteCommand(inSQL, inConnection))
            {
                for (int i = 0; i + 1 < inParameters.Length; i += 2) l_Command.Parameters.Add(new SqliteParameter((string)inParameters[i], inParameters[i + 1]));
                l_Command.ExecuteNonQuery();
            }
        }

        private List<object[]> doQuery(string inSQL, params object[] inParameters)
        {
            lock (m_Lock)
            {
                List<object[]> l_Rows = new List<object[]>();
                using (SqliteCommand l_Command = new SqliteCommand(inSQL, m_Master))
                {
                    for (int i = 0; i + 1 < inParameters.Length; i += 2) l_Command.Parameters.Add(new SqliteParameter((string)inParameters[i], inParameters[i + 1]));
                    using (SqliteDataReader l_Reader = l_Command.ExecuteReader())
                    {
                        while (l_Reader.Read())
                        {
                            object[] l_Row = new object[l_Reader.FieldCount];
                            l_Reader.GetValues(l_Row);
                            l_Rows.Add(l_Row);
                        }
                    }
                }
                return l_Rows;
            }
        }

        /// <summary>
        /// The login's default database when the password is the one configured (-login) or given to CREATE LOGIN;
        /// else the error SQL Server gives, 18456.
        /// </summary>
        public string CheckLogin(string inUser, string inPassword)
        {
            string l_Password;
            if (m_ConfiguredLogins.TryGetValue(inUser, out l_Password) && l_Password == inPassword) return "master";
            foreach (object[] l_Row in doQuery("SELECT password, default_database FROM standin_logins WHERE name = @name", "@name", inUser))
            {
                if ((string)l_Row[0] == inPassword) return (string)l_Row[1];
            }
            throw new StandInException(18456, 14, string.Format("Login failed for user '{0}'.", inUser));
        }

        /// <summary>The file of a database (null if there is none) and its name as it was created.</summary>
        public string FindDatabase(string inName, out string outName)
        {
            outName = inName;
            foreach (object[] l_Row in doQuery("SELECT name, filename FROM standin_databases WHERE name = @name", "@name", inName))
            {
                outName = (string)l_Row[0];
                return (string)l_Row[1];
            }
            return null;
        }

        /// <summary>Every database: name and file, by name.</summary>
        public List<object[]> Databases()
        {
            return doQuery("SELECT name, filename FROM standin_databases ORDER BY name");
        }

        /// <summary>
        /// CREATE DATABASE: a new SQLite file at the data file path given (its folder must exist), else
        /// &lt;name&gt;.mdf in the data folder.
        /// </summary>
        public void CreateDatabase(string inName, string inFile)
        {
            string l_Existing;
            if (FindDatabase(inName, out l_Existing) != null) throw new StandInException(1801, string.Format("Database '{0}' already exists. Choose a different database name.", inName));
            string l_File = inFile ?? Path.Combine(m_DataFolder, inName + ".mdf");
            if (!Path.IsPathRooted(l_File) || !Directory.Exists(Path.GetDirectoryName(l_File)) || File.Exists(l_File))
                throw new StandInException(5133, string.Format("Directory lookup for the file \"{0}\" failed, or the file exists already.", l_File));
            Open(l_File).Dispose();
            lock (m_Lock) Execute(m_Master, "INSERT INTO standin_databases VALUES (@name, @file)", "@name", inName, "@file", l_File);
        }

        /// <summary>CREATE LOGIN … WITH PASSWORD = '…' [, DEFAULT_DATABASE = …].</summary>
        public void CreateLogin(string inName, string inPassword, string inDefaultDatabase)
        {
            if (m_ConfiguredLogins.ContainsKey(inName) || doQuery("SELECT name FROM standin_logins WHERE name = @name", "@name", inName).Count > 0)
                throw new StandInException(15025, string.Format("The server principal '{0}' already exists.", inName));
            lock (m_Lock) Execute(m_Master, "INSERT INTO standin_logins VALUES (@name, @password, @db)", "@name", inName, "@password", inPassword, "@db", inDefaultDatabase ?? "master");
        }

        /// <summary>The sys schema (an in-memory database attached to each session) with the catalogue views used.</summary>
        public static void AttachSys(SqliteConnection inConnection)
        {
            Execute(inConnection, "ATTACH DATABASE ':memory:' AS sys");
            Execute(inConnection, "CREATE TABLE sys.databases (name TEXT COLLATE NOCASE, database_id INTEGER, state INTEGER, state_desc TEXT, physical_name TEXT)");
            Execute(inConnection, "CREATE TABLE sys.database_files (file_id INTEGER, type INTEGER, type_desc TEXT, name TEXT COLLATE NOCASE, state INTEGER, state_desc TEXT, size INTEGER, max_size INTEGER, growth INTEGER, physical_name TEXT)");
            Execute(inConnection, "CREATE TABLE sys.objects (object_id INTEGER, name TEXT COLLATE NOCASE, type TEXT, type_desc TEXT)");
            Execute(inConnection, "CREATE TABLE sys.dm_db_partition_stats (partition_id INTEGER, object_id INTEGER, index_id INTEGER, row_count INTEGER, reserved_page_count INTEGER, used_page_count INTEGER)");
        }

        /// <summary>
        /// Fills the sys views for a session in database inFile: the databases; the current database's data file
        /// and its log (the write-ahead log); its tables with their rows and pages (SQLite's dbstat, counted in 8 KB pages).
        /// </summary>
        public void FillSys(SqliteConnection inConnection, string inFile)
        {
            foreach (string l_Table in new[] { "databases", "database_files", "objects", "dm_db_partition_stats" }) Execute(inConnection, "DELETE FROM sys." + l_Table);
            int l_ID = 1;
            foreach (object[] l_Database in Databases())
                Execute(inConnection, "INSERT INTO sys.databases VALUES (@name, @id, 0, 'ONLINE', @file)", "@name", l_Database[0], "@id", l_ID++, "@file", l_Database[1]);

            long l_PageSize = doPragma(inConnection, "page_size");
            long l_MaxBytes = doPragma(inConnection, "max_page_count") * l_PageSize;
            string l_Name = Path.GetFileNameWithoutExtension(inFile);
            Execute(inConnection, "INSERT INTO sys.database_files VALUES (1, 0, 'ROWS', @name, 0, 'ONLINE', @size, @max, @growth, @file)",
                "@name", l_Name, "@size", doPages(doFileBytes(inFile)), "@max", l_MaxBytes / c_PageBytes, "@growth", doPages(l_PageSize), "@file", inFile);
            // The write-ahead log has no size limit of its own (journal_size_limit -1): max_size -1.
            Execute(inConnection, "INSERT INTO sys.database_files VALUES (2, 1, 'LOG', @name, 0, 'ONLINE', @size, -1, @growth, @file)",
                "@name", l_Name + "_log", "@size", doPages(doFileBytes(inFile + "-wal")), "@growth", doPages(l_PageSize), "@file", inFile + "-wal");

            Execute(inConnection,
                "INSERT INTO sys.objects SELECT m.rootpage, m.name, CASE WHEN m.name LIKE 'sqlite\\_%' ESCAPE '\\' THEN 'S' ELSE 'U' END, " +
                "CASE WHEN m.name LIKE 'sqlite\\_%' ESCAPE '\\' THEN 'SYSTEM_TABLE' ELSE 'USER_TABLE' END FROM main.sqlite_master m WHERE m.type = 'table'");
            Execute(inConnection, "INSERT INTO sys.objects VALUES (1, 'sqlite_schema', 'S', 'SYSTEM_TABLE')");
            List<object[]> l_Trees = new List<object[]>();
            using (SqliteCommand l_Command = new SqliteCommand(
                "SELECT s.name, COALESCE(m.tbl_name, s.name), COALESCE(m.type, 'table'), COUNT(*), SUM(s.pgsize - s.unused) FROM dbstat('main') s " +
                "LEFT JOIN main.sqlite_master m ON m.name = s.name GROUP BY s.name", inConnection))
            using (SqliteDataReader l_Reader = l_Command.ExecuteReader())
            {
                while (l_Reader.Read()) l_Trees.Add(new object[] { l_Reader.GetString(0), l_Reader.GetString(1), l_Reader.GetString(2), l_Reader.GetInt64(3), l_Reader.GetInt64(4) });
            }
            // A table is a heap (index 0); its indexes are numbered from 2 as nonclustered indexes are.
            Dictionary<string, int> l_NextIndex = new Dictionary<string, int>();
            int l_Partition = 1;
            foreach (object[] l_Tree in l_Trees)
            {
                string l_Table = (string)l_Tree[1];
                int l_Index = 0;
                if ((string)l_Tree[2] == "index")
                {
                    if (!l_NextIndex.TryGetValue(l_Table, out l_Index)) l_Index = 2;
                    l_NextIndex[l_Table] = l_Index + 1;
                }
                long l_Rows = Convert.ToInt64(doScalar(inConnection, "SELECT COUNT(*) FROM main.\"" + l_Table.Replace("\"", "\"\"") + "\""));
                Execute(inConnection,
                    "INSERT INTO sys.dm_db_partition_stats SELECT @partition, object_id, @index, @rows, @reserved, @used FROM sys.objects WHERE name = @table",
                    "@partition", l_Partition, "@index", l_Index, "@rows", l_Rows,
                    "@reserved", doPages((long)l_Tree[3] * l_PageSize), "@used", doPages((long)l_Tree[4]), "@table", l_Table);
                l_Partition++;
            }
        }

        /// <summary>
        /// DBCC SQLPERF(LOGSPACE): per database its log (the write-ahead log file) in MB and the share of it that
        /// holds the log's current frames (those whose salts match the log header; the rest is reusable).
        /// </summary>
        public ResultSet LogSpace()
        {
            ResultSet l_Set = new ResultSet();
            l_Set.Columns.Add(new ResultColumn("Database Name", ColumnKind.NVarChar));
            l_Set.Columns.Add(new ResultColumn("Log Size (MB)", ColumnKind.Float));
            l_Set.Columns.Add(new ResultColumn("Log Space Used (%)", ColumnKind.Float));
            l_Set.Columns.Add(new ResultColumn("Status", ColumnKind.Int));
            foreach (object[] l_Database in Databases())
            {
                byte[] l_Log = doReadShared((string)l_Database[1] + "-wal");
                long l_Used = 0;
                if (l_Log.Length >= 32)
                {
                    // WAL header: page size at 8, salts at 16; each frame: 24-byte header (salts at 8) and a page.
                    int l_PageSize = doBigEndian(l_Log, 8);
                    long l_Frame = 24 + l_PageSize;
                    for (long l_At = 32; l_At + l_Frame <= l_Log.Length; l_At += l_Frame)
                    {
                        if (doBigEndian(l_Log, (int)l_At + 8) != doBigEndian(l_Log, 16) || doBigEndian(l_Log, (int)l_At + 12) != doBigEndian(l_Log, 20)) break;
                        l_Used += l_Frame;
                    }
                }
                l_Set.Rows.Add(new object[] { l_Database[0], l_Log.Length / 1048576.0, l_Log.Length == 0 ? 0.0 : 100.0 * (l_Used + (l_Used > 0 ? 32 : 0)) / l_Log.Length, 0L });
            }
            return l_Set;
        }

        private static byte[] doReadShared(string inFile)
        {
            if (!File.Exists(inFile)) return new byte[0];
            using (FileStream l_Stream = new FileStream(inFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                byte[] l_Bytes = new byte[l_Stream.Length];
                int l_Done = 0;
                while (l_Done < l_Bytes.Length)
                {
                    int l_Read = l_Stream.Read(l_Bytes, l_Done, l_Bytes.Length - l_Done);
                    if (l_Read <= 0) break;
                    l_Done += l_Read;
                }
                return l_Bytes;
            }
        }

        private static int doBigEndian(byte[] inBytes, int inAt)
        {
            return (inBytes[inAt] << 24) | (inBytes[inAt + 1] << 16) | (inBytes[inAt + 2] << 8) | inBytes[inAt + 3];
        }

        /// <summary>DATABASEPROPERTYEX(name, property) of a database file: Edition, MaxSizeInBytes, Status.</summary>
        public object DatabaseProperty(string inName, string inProperty)
        {
            string l_Name;
            string l_File = inName == null ? null : FindDatabase(inName, out l_Name);
            if (l_File == null || inProperty == null) return null;
            switch (inProperty.ToLowerInvariant())
            {
                case "status":
                    return "ONLINE";
                case "edition":
                    return "SQLite " + SqliteConnection.SQLiteVersion;
                case "maxsizeinbytes":
                    using (SqliteConnection l_Connection = Open(l_File))
                        return doPragma(l_Connection, "max_page_count") * doPragma(l_Connection, "page_size");
                default:
                    return null;
            }
        }

        private static object doScalar(SqliteConnection inConnection, string inSQL)
        {
            using (SqliteCommand l_Command = new SqliteCommand(inSQL, inConnection)) return l_Command.ExecuteScalar();
        }

        private static long doPragma(SqliteConnection inConnection, string inName)
        {
            return Convert.ToInt64(doScalar(inConnection, "PRAGMA main." + inName), CultureInfo.InvariantCulture);
        }

        private static long doFileBytes(string inFile)
        {
            return File.Exists(inFile) ? new FileInfo(inFile).Length : 0;
        }

        private static long doPages(long inBytes)
        {
            return (inBytes + c_PageBytes - 1) / c_PageBytes;
        }
    }

    /// <summary>DATABASEPROPERTYEX as a SQLite function, answered by the catalogue.</summary>
    [SqliteFunction(Name = "DATABASEPROPERTYEX", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class DatabasePropertyFunction : SqliteFunction
    {
        public override object Invoke(object[] inArguments)
        {
            return Catalog.Current.DatabaseProperty(inArguments[0] as string, inArguments[1] as string);
        }
    }
}
