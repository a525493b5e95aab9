/*
 * Tests the database layer with no server. A dictionary-backed reader feeds rows to TBLHoliday,
 * and a subclass exposes its protected insert, update, delete and recover steps so the SQL text
 * can be compared. Other tests cover the locked read refused outside a transaction, owner-table
 * prefixing for a shared database, reader-value conversions including DBNull, culture-independent
 * decimals, connection strings built from BRGDBEnvironments.ini, and the embedded templates and
 * create scripts.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Central;
using Xunit;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// The database layer without a server: the SQL the row classes build, their rules, and the
    /// conversions of the values a reader returns.
    /// </summary>
    public class DBTests
    {
        public DBTests()
        {
            TestEnvironment.Ensure();
        }

        /// <summary>A row of a query: column name to value (DBNull.Value for NULL).</summary>
        private class RowReader : DBReaderBase
        {
            /// <summary>
            /// Maps column names to values; a column missing from the dictionary throws
            /// KeyNotFoundException, so a row must list every column the row class reads.
            /// </summary>
            private readonly Dictionary<string, object> m_Row;

            public RowReader(Dictionary<string, object> inRow)
            {
                m_Row = inRow;
            }

            protected override object GetField(string inColumnName)
            {
                return m_Row[inColumnName];
            }
        }

        /// <summary>A connection outside a transaction (nothing is sent to a server).</summary>
        private class NoTransactionConnection : DBConnectionBase
        {
            /// <summary>
            /// Empty overrides, so no transaction is ever begun and nothing reaches a server.
            /// </summary>
            public override void BeginTransaction() { }
            public override void CommitTransaction() { }
            public override void RollbackTransaction() { }
        }

        /// <summary>TBLHoliday with the statements DBTableSQLBase would run.</summary>
        private class Holiday : TBLHoliday
        {
            public Holiday() { }
            public Holiday(DBReaderBase inReader) : base(inReader) { }
            /// <summary>
            /// Each wrapper returns the statement built by the protected interface, so the test
            /// reads the SQL instead of sending it.
            /// </summary>
            public string Insert() { return InsertInterface(); }
            public string Update() { return UpdateInterface(); }
            public string Delete() { return DeleteInterface(); }
            public void Recover() { RecoverInterface(); }
        }

        private static Dictionary<string, object> HolidayRow(int inUpdateCount)
        {
            // T02004 holds the days unsorted and T02903 the update count the row is read with.
            return new Dictionary<string, object>
            {
                { "T02000", "H1" }, { "T02002", "CAL1" }, { "T02003", "202401" }, { "T02004", "12,3,7" },
                { "T02901", "20240101000000000" }, { "T02902", "20240102030405678" }, { "T02903", inUpdateCount },
            };
        }

        [Fact]
        public void RowReadFromReader_UpdateAndDeleteCarryTheUpdateCount()
        {
            Holiday l_Holiday = new Holiday(new RowReader(HolidayRow(4)));

            // Days come back sorted: 12,3,7 reads as 3, 7, 12.
            Assert.Equal(new[] { 3, 7, 12 }, l_Holiday.Days);
            // The last three digits of the stored timestamp text are milliseconds, 678 here.
            Assert.Equal(new DateTime(2024, 1, 2, 3, 4, 5, 678), l_Holiday.UpdateTime.DateTime);

            string l_Update = l_Holiday.Update();
            Assert.Contains("T02004='3,7,12'", l_Update);
            // The statement sets the count to 5 and only matches the row while it still has the
            // count 4 it was read with, so a row changed by someone else in the meantime is left
            // alone.
            Assert.EndsWith("T02903=5 WHERE T02000 = 'H1' AND T02903 = 4", l_Update);
            // A statement that changed no row gives the count back, so the row can be retried.
            l_Holiday.Recover();
            Assert.Equal(4, l_Holiday.UpdateCount);

            // Delete also checks the read count of 4, so a row changed since it was read is not
            // deleted.
            Assert.EndsWith("WHERE T02000 = 'H1' AND T02903 = 4", l_Holiday.Delete());
        }

        [Fact]
        public void NewRow_InsertQuotesItsValues()
        {
            // HolidayID is not set here; the row provides it, and the insert uses that value.
            Holiday l_Holiday = new Holiday { CalendarID = "O'Neil", YYYYMM = "202402", Days = new[] { 11 } };

            string l_Insert = l_Holiday.Insert();

            // The apostrophe in O'Neil is doubled inside the quoted value.
            Assert.StartsWith("INSERT INTO T02T (T02000,T02002,T02003,T02004,T02901,T02902,T02903) VALUES ('" + l_Holiday.HolidayID + "','O''Neil','202402','11','", l_Insert);
            // A new row starts with update count 0.
            Assert.EndsWith("',0)", l_Insert);
        }

        [Fact]
        public void LockedRead_IsRefusedOutsideATransaction()
        {
            using (NoTransactionConnection l_Connection = new NoTransactionConnection())
            {
                // Without an open transaction the locked read throws a UserException with this
                // message.
                UserException l_Error = Assert.Throws<UserException>(() => TBLHoliday.GetTBLHolidayWithLock("H1", l_Connection));
                Assert.Equal("Transaction Error", l_Error.Message);
                // The BCL table class refuses the same case with DBUserException instead.
                Assert.Throws<DBUserException>(() => lorrevia.com.BCL.DB.TBLUser.GetTBLUserWithLock("U1", l_Connection));
            }
        }

        [Fact]
        public void SharedOwnerDB_OwnerTablesArePrefixed()
        {
            // The owner tables A01T and A03T get the X1_ prefix, while D99T, the column names and
            // the X1 inside the quoted literal stay as they are.
            string l_SQL = TBLBaseOwner.SQLQualification(
                "SELECT A03T.* FROM A03T INNER JOIN A01T ON A03001 = A01000 WHERE A03002 = '1' AND NOT EXISTS(SELECT NULL FROM D99T WHERE D99001 = 'X1')", "X1");

            Assert.Equal(
                "SELECT X1_A03T.* FROM X1_A03T INNER JOIN X1_A01T ON A03001 = A01000 WHERE A03002 = '1' AND NOT EXISTS(SELECT NULL FROM D99T WHERE D99001 = 'X1')", l_SQL);
        }

        [Fact]
        public void ColumnConversions_NullsFlagsAndNumbers()
        {
            Assert.Equal("12", DBSQLControl.GetDBString(12));
            // DBNull becomes, depending on the getter, an empty string, false, the given default,
            // null, the initial time or an empty array.
            Assert.Equal(string.Empty, DBSQLControl.GetDBString(DBNull.Value));
            Assert.True(DBSQLControl.GetDBBoolString("1"));
            Assert.True(DBSQLControl.GetDBBoolString(true));
            Assert.False(DBSQLControl.GetDBBoolString(DBNull.Value));
            Assert.Equal(100, DBSQLControl.GetDBInt_Null(DBNull.Value, 100));
            Assert.Null(DBSQLControl.GetDBUTCDateTime_Null(DBNull.Value));
            Assert.Equal(UTCDateTime.InitialDateTime.DateTime, DBSQLControl.GetDBUTCDateTime(DBNull.Value).DateTime);
            Assert.Empty(DBSQLControl.GetDBBinary(DBNull.Value));
            // A Base64 extension string read from a column is decoded back to its text.
            Assert.Equal("Zürich", DBSQLControl.GetDBBase64ExtensionString(ConvertMethod.String2Base64Extension_UNICODE("Zürich")));
        }

        [Fact]
        public void Decimals_AreWrittenWithAPointInAnyCulture()
        {
            CultureInfo l_Culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // German culture uses a comma as the decimal separator, so these checks show the
                // values are written with a point whatever the thread's culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Assert.Equal("1.5", DBTableSQLBase.SetDBDecimal(1.5m));
                Assert.Equal("0.25", DBTableSQLBase.SetDBDouble(0.25));
            }
            finally
            {
                // Culture is set per thread, so it is restored in finally before the thread runs
                // anything else.
                Thread.CurrentThread.CurrentCulture = l_Culture;
            }
        }

        [Fact]
        public void ConnectionString_UsesTcpAndTheRegisteredFailoverPartner()
        {
            // The Bridge system's INI folder comes from the test environment and may not exist
            // yet.
            string l_INIFolder = new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath;
            Directory.CreateDirectory(l_INIFolder);
            // Server sql1 has a primary and a failover address, and database store maps to sql1.
            // The Store lookup finds it despite the difference in case.
            File.WriteAllText(Path.Combine(l_INIFolder, "BRGDBEnvironments.ini"), "[Servers]\nsql1,10.0.0.5,10.0.0.6\n[Databases]\nstore,sql1\n");

            string l_Registered = DBConnectionSQL.GetDBConnectString("Test", "db.example", "1433", "Store", 30, 100, "u", "p");
            // Other has no entry, so the given host and port are used unchanged.
            string l_Plain = DBConnectionSQL.GetDBConnectString("Test", "db.example", "1433", "Other", 30, 100, "u", "p");

            // Mono's SqlClient accepts both (it refuses "Network Library").
            SqlConnectionStringBuilder l_Builder = new SqlConnectionStringBuilder(l_Registered);
            // Each address gets the tcp: prefix and the port after a comma.
            Assert.Equal("tcp:10.0.0.5,1433", l_Builder.DataSource);
            Assert.Equal("tcp:10.0.0.6,1433", l_Builder.FailoverPartner);
            Assert.Equal("tcp:db.example,1433", new SqlConnection(l_Plain).DataSource);
        }

        [Fact]
        public void EmbeddedData_TemplatesAndCreateScripts()
        {
            // The expected text builds its line breaks from Environment.NewLine, so the template
            // must carry the line ending of the running platform.
            Assert.StartsWith("Dear %OwnerName%," + Environment.NewLine + Environment.NewLine + "Thank you", TextResource.Default_OwnerEntryMail_Body);

            // Resource names are read from StoreDBCreator's assembly, and each of the three
            // scripts must exist under both namespaces.
            string[] l_Names = typeof(StoreDBCreator).Assembly.GetManifestResourceNames();
            foreach (string l_Prefix in new[] { "lorrevia.com.Bridge.Common.", "lorrevia.com.BCL.DB." })
                foreach (string l_Script in new[] { "CreateDB.sql", "CreateUser.sql", "CreateTBL.sql" })
                    Assert.Contains(l_Prefix + l_Script, l_Names);
        }
    }
}
