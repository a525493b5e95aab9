using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Watch;
using Xunit;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// The SQL Server stand-in (stubs/SqlServer), started from bin/ on a free port of 127.0.0.1 with its own data
    /// folder, and stopped by its process id.
    /// </summary>
    public sealed class SqlServerStandIn : IDisposable
    {
        public const string MasterLogin = "sa";
        public const string MasterPassword = "Master-Pass1";

        private readonly Process m_Process;

        public SqlServerStandIn()
        {
            TestEnvironment.Ensure();
            m_Process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" -port 0 -data \"{1}\" -login {2}={3}",
                Path.Combine(TestEnvironment.RepoFolder, "bin", "SqlServerStandIn.exe"), TestEnvironment.NewFolder("sql"), MasterLogin, MasterPassword))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Port 0: the system picks a free port; the stand-in prints the one it listens on.
            Match l_Listening = Regex.Match(m_Process.StandardOutput.ReadLine() ?? string.Empty, @"listening on 127\.0\.0\.1:(\d+)");
            Assert.True(l_Listening.Success, "the stand-in did not start");
            Port = int.Parse(l_Listening.Groups[1].Value);
        }

        public int Port { get; private set; }

        /// <summary>Runs T-SQL as the master login in a database of the stand-in.</summary>
        public void Execute(string inDatabase, string inSQL)
        {
            using (SqlConnection l_Connection = new SqlConnection(string.Format("Data Source=tcp:127.0.0.1,{0};Database={1};User ID={2};Password={3}", Port, inDatabase, MasterLogin, MasterPassword)))
            {
                l_Connection.Open();
                new SqlCommand(inSQL, l_Connection).ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            if (!m_Process.HasExited) m_Process.Kill();
            m_Process.WaitForExit();
            m_Process.Dispose();
        }
    }

    /// <summary>
    /// A stand-in with a store database made by StoreDBCreator, for the rules the row classes rest on.
    /// </summary>
    public sealed class SqlServerStoreFixture : IDisposable
    {
        public readonly SqlServerStandIn Server = new SqlServerStandIn();

        public SqlServerStoreFixture()
        {
            INIDBMasterConnect.SQLUserID = SqlServerStandIn.MasterLogin;
            INIDBMasterConnect.SQLUserPassword = SqlServerStandIn.MasterPassword;
            INIStoreCentral.StoreDBFQDN = "127.0.0.1";
            INIStoreCentral.StoreDBPort = Server.Port;
            INIStoreCentral.StoreDBName = "RuleStore";
            INIStoreCentral.StoreDBUser = "RuleStoreUser";
            INIStoreCentral.StoreDBPassword = "Rule-Pass1";
            StoreDBCreator.CreateDB(TestEnvironment.NewFolder("store"));
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    /// <summary>
    /// The database layer on the SQL Server stand-in: the README example as a program, then the rules the rows
    /// rest on (update count, rollback on Dispose, page reads).
    /// </summary>
    public class SqlServerTests : IClassFixture<SqlServerStoreFixture>
    {
        private readonly SqlServerStandIn m_Server;

        public SqlServerTests(SqlServerStoreFixture inFixture)
        {
            TestEnvironment.Ensure();
            m_Server = inFixture.Server;
        }

        /// <summary>
        /// README's example in a machine of its own (registry, Bridge root, INI files as README says): store
        /// database created, INI store values kept in two generations, a row's life with a stale update refused.
        /// </summary>
        [Fact]
        public void Example_StoreDatabaseINIStoreAndARow()
        {
            {
                SqlServerStandIn l_Server = m_Server;
                string l_Machine = TestEnvironment.NewFolder("example");
                string l_Key = Path.Combine(l_Machine, "registry", "LocalMachine", "software", "bridge", "commonvalues");
                Directory.CreateDirectory(l_Key);
                File.WriteAllText(Path.Combine(l_Key, "values.xml"), "<values>\n<value name=\"RootFolderPath\"\ntype=\"string\">" + Path.Combine(l_Machine, "root") + "</value>\n</values>\n");
                string l_INI = Path.Combine(l_Machine, "root", "INIFile", "BRIDGECOMMON");
                Directory.CreateDirectory(l_INI);
                File.WriteAllText(Path.Combine(l_INI, "BRGCommonDB.ini"),
                    "[BRGDB_FQDN]\n127.0.0.1\n[BRGDB_Port]\n" + l_Server.Port + "\n[BRGDB_DBName]\nSmallStore\n[BRGDB_User]\nBRGUserSmallStore\n[BRGDB_Password]\nStore-Pass1\n");
                File.WriteAllText(Path.Combine(l_INI, "BRGDBMasterConnect.ini"), "[SQLUserID]\nsa\n[SQLUserPassword]\n" + SqlServerStandIn.MasterPassword + "\n");
                string l_Files = Path.Combine(l_Machine, "db");
                Directory.CreateDirectory(l_Files);

                string l_Stdout;
                string l_Stderr;
                int l_Exit = TestEnvironment.Run(Path.Combine("..", "examples", "SqlServerExample", "bin", "SqlServerExample.exe"), "\"" + l_Files + "\"", string.Empty, out l_Stdout, out l_Stderr,
                    new System.Collections.Generic.Dictionary<string, string> { { "MONO_REGISTRY_PATH", Path.Combine(l_Machine, "registry") } });

                Assert.True(l_Exit == 0, l_Stderr);
                Assert.Equal(new[]
                {
                    "Created database SmallStore",
                    "Mail_SubjectPrefix: Example:",
                    "Generations: 2",
                    "Read: 3,6 count 0",
                    "Updated: count 1",
                    "Stale update refused: Update Error : UpCount=0",
                    "Deleted: True",
                }, l_Stdout.Trim().Split(new[] { Environment.NewLine }, StringSplitOptions.None));
                Assert.True(File.Exists(Path.Combine(l_Files, "SmallStore.mdf")));
            }
        }

        private static TBLHoliday doInsert(StoreDBConnect inConnection, string inCalendarID, string inMonth)
        {
            TBLHoliday l_Holiday = new TBLHoliday { CalendarID = inCalendarID, YYYYMM = inMonth, Days = new[] { 1 } };
            l_Holiday.Insert(inConnection);
            return l_Holiday;
        }

        [Fact]
        public void StaleUpdate_IsRefusedAndLeavesTheRowAndTheCount()
        {
            using (StoreDBConnect l_Connection = new StoreDBConnect("SqlServerTests"))
            {
                string l_ID = doInsert(l_Connection, "STALE", "202401").HolidayID;
                TBLHoliday l_First = TBLHoliday.GetTBLHoliday(l_ID, l_Connection);
                TBLHoliday l_Second = TBLHoliday.GetTBLHoliday(l_ID, l_Connection);
                l_First.Days = new[] { 2 };
                l_First.Update(l_Connection);

                l_Second.Days = new[] { 9 };
                Assert.Throws<SQLNonQueryException>(() => l_Second.Update(l_Connection));

                Assert.Equal(0, l_Second.UpdateCount);
                TBLHoliday l_Stored = TBLHoliday.GetTBLHoliday(l_ID, l_Connection);
                Assert.Equal(new[] { 2 }, l_Stored.Days);
                Assert.Equal(1, l_Stored.UpdateCount);
                Assert.Throws<SQLNonQueryException>(() => l_Second.Delete(l_Connection));
            }
        }

        /// <summary>
        /// A transaction left open is rolled back when the connection is disposed, also after an earlier transaction
        /// on the same connection was committed.
        /// </summary>
        [Fact]
        public void OpenTransaction_IsRolledBackOnDispose()
        {
            string l_Committed;
            string l_Open;
            using (StoreDBConnect l_Connection = new StoreDBConnect("SqlServerTests"))
            {
                l_Connection.BeginTransaction();
                l_Committed = doInsert(l_Connection, "TXN", "202402").HolidayID;
                l_Connection.CommitTransaction();
                l_Connection.BeginTransaction();
                l_Open = doInsert(l_Connection, "TXN", "202403").HolidayID;
                Assert.NotNull(TBLHoliday.GetTBLHolidayWithLock(l_Open, l_Connection));
            }
            using (StoreDBConnect l_Connection = new StoreDBConnect("SqlServerTests"))
            {
                Assert.NotNull(TBLHoliday.GetTBLHoliday(l_Committed, l_Connection));
                Assert.Null(TBLHoliday.GetTBLHoliday(l_Open, l_Connection));
            }
        }

        /// <summary>A page read gives inOffset rows from the start row (1 = the first), fewer at the end.</summary>
        [Fact]
        public void PageRead_GivesTheRowsFromTheStartRow()
        {
            using (StoreDBConnect l_Connection = new StoreDBConnect("SqlServerTests"))
            {
                for (int i = 1; i <= 5; i++) doInsert(l_Connection, "PAGE", "20240" + i);
                const string c_Select = "Select * From T02T Where T02002 = 'PAGE' Order By T02003";

                TBLHoliday[] l_Page = TBLHoliday.GetTBLHolidaysPage(c_Select, 2, 2, l_Connection);
                TBLHoliday[] l_Last = TBLHoliday.GetTBLHolidaysPage(c_Select, 4, 3, l_Connection);

                Assert.Equal(new[] { "202402", "202403" }, Array.ConvertAll(l_Page, h => h.YYYYMM));
                Assert.Equal(new[] { "202404", "202405" }, Array.ConvertAll(l_Last, h => h.YYYYMM));
            }
        }

        /// <summary>A connection saved by an older version with 21 fields loads and takes the default list timeout.</summary>
        [Fact]
        public void SQLConnection_AnOlderSavedStringWith21FieldsLoads()
        {
            INISQLConnection l_New = new INISQLConnection(SQLHostTypeCode.Local_SQLServer) { FQDN = "oldhost", GetAllDBCommandTimeoutSeconds = 99 };
            string[] l_Items = new BSTRX(l_New.EncodeString, BSTRX.StringStyle.Plain).Items.Take(21).ToArray();
            l_Items[1] = "101";
            INISQLConnection l_Old = new INISQLConnection(new BSTRX(l_Items).Plain);
            Assert.Equal("oldhost", l_Old.FQDN);
            Assert.Equal(INISQLServerWatch.DefaultCommandTimeoutSeconds, l_Old.GetAllDBCommandTimeoutSeconds);
        }

        /// <summary>A password with a semicolon and an equals sign still opens a connection of the SQL Server watch.</summary>
        [Fact]
        public void SQLConnection_APasswordWithASemicolonConnects()
        {
            m_Server.Execute("master", "CREATE LOGIN semiwatch WITH PASSWORD = 'Semi;Pass=1'");
            INISQLConnection l_Connection = new INISQLConnection(SQLHostTypeCode.Local_SQLServer)
            {
                FQDN = "127.0.0.1",
                Port = m_Server.Port,
                UserCD = "semiwatch",
                Password = "Semi;Pass=1",
                ConnectionString = "Data Source=tcp:%FQDN%,%Port%;Database=%DBName%;User ID=%UserCD%;Password=%Password%;Connection Timeout=%Timeout%;",
            };
            using (SqlConnection l_SqlConnection = new SqlConnection(l_Connection.EditedConnectionString4Master))
            {
                l_SqlConnection.Open();
            }
        }

        /// <summary>A console information page gives every row of the page, as the page read above: each FETCH is a result set of its own.</summary>
        [Fact]
        public void ConsoleInfoPage_GivesEveryRowOfThePage()
        {
            m_Server.Execute("master", "CREATE DATABASE PageOwner");
            m_Server.Execute("PageOwner", File.ReadAllText(Path.Combine(TestEnvironment.RepoFolder, "024_lorreviacom", "src", "UCS", "Central", "CreateOwnerTBL.sql")));
            using (UCSDBConnectOwner l_Connection = new UCSDBConnectOwner("SqlServerTests", "127.0.0.1", m_Server.Port.ToString(), "PageOwner", SqlServerStandIn.MasterLogin, SqlServerStandIn.MasterPassword))
            {
                for (int i = 1; i <= 3; i++) new TBLConsoleInfo(ConsoleInfoTypeCode.Common) { MessageCD = "M" + i }.Insert(l_Connection);

                TBLConsoleInfo[] l_Page = TBLConsoleInfo.GetTBLConsoleInfoPage("Select * From C01T Order By C01100", 2, 2, l_Connection);

                Assert.Equal(new[] { "M2", "M3" }, Array.ConvertAll(l_Page, c => c.MessageCD));
            }
        }

        /// <summary>A memo read back and left unchanged has nothing to save when it is disposed.</summary>
        [Fact]
        public void ShortMemoStore_ReadBackUnchanged_IsNotUpdated()
        {
            string l_MemoID;
            using (ShortMemoStore l_Store = new ShortMemoStore())
            {
                l_Store["Message"] = "Saved";
                l_MemoID = l_Store.MemoID;
            }
            using (ShortMemoStore l_Store = new ShortMemoStore(l_MemoID))
            {
                Assert.Equal("Saved", l_Store["Message"]);
                Assert.False(l_Store.Updated);
            }
        }
    
        /// <summary>
        /// The Watch service (started with the Leading stand-in, QuickStart) runs its SQL Server watch with two
        /// connections to the stand-in: the right password gives the database's size record and its query's
        /// record; the wrong password gives an error record.
        /// </summary>
        [Fact]
        public void SQLServerWatch_WritesSizeAndQueryRecords_AndAnErrorForAWrongPassword()
        {
            // The services' machine: UCS root and agent owner (ServiceTests sets them up once).
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ServiceTests).TypeHandle);
            m_Server.Execute("master", "CREATE DATABASE WatchDB");
            m_Server.Execute("WatchDB", "CREATE TABLE W (a int) INSERT INTO W VALUES (1) INSERT INTO W VALUES (2) INSERT INTO W VALUES (3)");
            INISQLServerWatch.INISQLConnectionList.Clear();
            foreach (string l_Password in new[] { SqlServerStandIn.MasterPassword, "Wrong-Pass" })
            {
                INISQLConnection l_Connection = new INISQLConnection(SQLHostTypeCode.Local_SQLServer)
                {
                    NodeID = "NODE-SQL",
                    FQDN = "127.0.0.1",
                    Port = m_Server.Port,
                    UserCD = SqlServerStandIn.MasterLogin,
                    Password = l_Password,
                    ConnectionString = "Data Source=tcp:%FQDN%,%Port%;Database=%DBName%;User ID=%UserCD%;Password=%Password%;Connection Timeout=%Timeout%;",
                    SelectDB_Enable = true,
                    SelectDatabases = new[] { "WatchDB" },
                };
                l_Connection.INISQLQueryList.Add(new INISQLQuery { QueryCD = "Q1", QueryString = "select * from W" });
                INISQLServerWatch.INISQLConnectionList.Add(l_Connection);
            }
            INISQLServerWatch.UpdateDBInformations();
            INISQLServerWatch.Save();
            INIWatchSRV l_INIWatchSRV = new INIWatchSRV();
            WTCSQLServer.Install(l_INIWatchSRV);
            l_INIWatchSRV.Save();
            string l_Queue = Path.Combine(INISystem.PoolFolderPath, INIAgentENV.OwnerCD, "Queue");
            if (Directory.Exists(l_Queue)) Directory.Delete(l_Queue, true);
            Func<MNTBase[]> l_Records = () => new DirectoryInfo(l_Queue).GetFiles().SelectMany(f => MNTBase.GetUCSMonitorFile(f.FullName)).ToArray();
            doRunWatchService(l_INIWatchSRV, WTCSQLServer.Uninstall, () => Directory.Exists(l_Queue) && l_Records().OfType<MNTDBQuery>().Count() >= 3);
            MNTDBSpace l_Space = Assert.Single(l_Records().OfType<MNTDBSpace>());
            Assert.Equal("watchdb", l_Space.DBName);
            Assert.True(l_Space.AllocateBytes > 0 && l_Space.UsedBytes > 0);
            MNTDBQuery[] l_Queries = l_Records().OfType<MNTDBQuery>().ToArray();
            // The watch keeps database names and query codes in lower case.
            Assert.Contains(l_Queries, q => q.DBName == "watchdb" && q.QueryCD == "q1" && q.ResultCount == 3);
            Assert.Contains(l_Queries, q => q.DBName == "master" && q.Message.Contains("Login failed for user 'sa'"));
        }

        /// <summary>
        /// The Watch service in DB mode (WatchLocationType EachServer) reads the owners of the common database
        /// whose end has not passed and the TCP-port endpoints of their live nodes from each owner's database,
        /// and checks them: records for the live owner's two ports, none for the ended owner's. The owner attributes
        /// (INISystemValues) come from the fixture's store database.
        /// </summary>
        [Fact]
        public void WatchServiceInDBMode_ChecksTheEndpointsOfTheOwnersThatHaveNotEnded()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ServiceTests).TypeHandle);
            string l_Scripts = Path.Combine(TestEnvironment.RepoFolder, "024_lorreviacom", "src", "UCS", "Central");
            m_Server.Execute("master", "CREATE DATABASE UCSCommon");
            m_Server.Execute("UCSCommon", File.ReadAllText(Path.Combine(l_Scripts, "CreateCommonTBL.sql")));
            TcpListener[] l_Listeners = { new TcpListener(IPAddress.Loopback, 0), new TcpListener(IPAddress.Loopback, 0) };
            foreach (TcpListener l_Listener in l_Listeners) l_Listener.Start();
            int[] l_Ports = l_Listeners.Select(l => ((IPEndPoint)l.LocalEndpoint).Port).ToArray();
            const string c_Past = "20200101000000000";
            const string c_Future = "29991231000000000";
            // B001 is live, B002 ended; each has a live node with an endpoint on each port.
            foreach (string[] l_Owner in new[] { new[] { "B001", c_Future }, new[] { "B002", c_Past } })
            {
                string l_DB = "UCSOwner_" + l_Owner[0];
                m_Server.Execute("master", "CREATE DATABASE " + l_DB);
                m_Server.Execute(l_DB, File.ReadAllText(Path.Combine(l_Scripts, "CreateOwnerTBL.sql")));
                // Z01101: owner name, then the owner database's host, port, name, login and password (TBLOwner.Information).
                string l_Information = new BSTRX(new[] { l_Owner[0], "127.0.0.1", m_Server.Port.ToString(), l_DB, SqlServerStandIn.MasterLogin, SqlServerStandIn.MasterPassword,
                    "", "", "", "", "", "False" }).Base64Extension;
                m_Server.Execute("UCSCommon", string.Format("INSERT INTO Z01T VALUES ('{0}', '{1}', 1, '{2}', NULL, NULL, '{3}', '{4}', '{3}', '{3}', 0)", Code_OwnerCD.GetID(l_Owner[0]), l_Owner[0], l_Information, c_Past, l_Owner[1]));
                m_Server.Execute(l_DB, string.Format("INSERT INTO A01T VALUES ('NODEID-{0}', 'node', 1, '', 0, 0, '{1}', '{2}', NULL, '{1}', '{1}', 0)", l_Owner[0], c_Past, c_Future));
                foreach (int l_Port in l_Ports)
                {
                    string l_Endpoint = new BSTRX(new[] { "port " + l_Port, new TCPPortInfo { FQDN = "127.0.0.1", PortType = TCPPortInfo.PortTypeCode.TCP, PortNumber = l_Port }.EncodeString, "False" }).Base64Extension;
                    m_Server.Execute(l_DB, string.Format("INSERT INTO A03T VALUES ('EP-{0}-{1}', 'NODEID-{0}', 1, {2}, {3}, '{4}', '{5}', '{5}', 0)",
                        l_Owner[0], l_Port, (int)EndpointTypeCode.TCPPort, (int)WatchLocationTypeCode.EachServer, l_Endpoint, c_Past));
                }
            }
            File.WriteAllText(Path.Combine(INISystem.INIFileFolderPath, "UCSCentralENV.ini"), string.Format("[CommonDBHost]\n127.0.0.1\n[CommonDBPort]\n{0}\n[CommonDBName]\nUCSCommon\n[CommonDBUser]\n{1}\n[CommonDBPassword]\n{2}\n",
                m_Server.Port, SqlServerStandIn.MasterLogin, SqlServerStandIn.MasterPassword));
            File.WriteAllText(Path.Combine(INISystem.INIFileFolderPath, INITCPPortWatch.c_FileName), "[WatchLocationType]\n1001\n[CheckCount]\n2\n[RetryIntervalMilliSeconds]\n10\n");
            INIWatchSRV l_INIWatchSRV = new INIWatchSRV();
            l_INIWatchSRV.ServiceStartWaitSeconds_Quick = 0;
            WTCTCPPort.Install(l_INIWatchSRV);
            l_INIWatchSRV.Save();
            Func<string, MNTTCPPort[]> l_Records = inOwnerCD =>
            {
                string l_Queue = Path.Combine(INISystem.PoolFolderPath, inOwnerCD, UCSEnvironments.PoolQueueFolderName);
                return Directory.Exists(l_Queue) ? new DirectoryInfo(l_Queue).GetFiles().SelectMany(f => MNTBase.GetUCSMonitorFile(f.FullName)).OfType<MNTTCPPort>().ToArray() : new MNTTCPPort[0];
            };
            // BRGOwner.ini selects both owners (for this run only: Reload drops the selection again).
            INIOwner.SelectOwnerCDs = new[] { "B001", "B002" };
            INIOwner.Enable = true;
            try
            {
                doRunWatchService(l_INIWatchSRV, WTCTCPPort.Uninstall, () => l_Records("B001").Length >= 2);
            }
            finally
            {
                INIOwner.Reload();
                foreach (TcpListener l_Listener in l_Listeners) l_Listener.Stop();
            }
            Assert.Equal(l_Ports.Select(p => "port " + p + " 2/0").OrderBy(t => t),
                l_Records("B001").Select(r => r.ForDisplayEndpoint + " " + r.SuccessCount + "/" + r.FailCount).OrderBy(t => t));
            Assert.Empty(l_Records("B002"));
        }

        /// <summary>
        /// Runs the Watch service in this process (after the Leading service, both QuickStart) until inDone,
        /// then stops both and takes the installed task out of the task list again.
        /// </summary>
        private static void doRunWatchService(INIWatchSRV inINIWatchSRV, Action<INIWatchSRV> inUninstall, Func<bool> inDone)
        {
            var l_Leading = new UCSLeadingSRV.UCSLeadingSRV();
            var l_Watch = new UCSWatchSRV.UCSWatchSRV();
            ServiceTests.Start(l_Leading, "QuickStart");
            try
            {
                ServiceTests.WaitFor(() => lorrevia.com.UCS.Leading.INILeadingReady.Ready);
                ServiceTests.Start(l_Watch, "QuickStart");
                ServiceTests.WaitFor(inDone, 60);
            }
            finally
            {
                ServiceTests.Stop(l_Watch);
                ServiceTests.Stop(l_Leading);
                inUninstall(inINIWatchSRV);
                inINIWatchSRV.Save();
            }
        }
    }
}
