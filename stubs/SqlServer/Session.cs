// Stand-in for one SQL Server session: its current database (a SQLite connection), its transaction, and the
// running of a batch statement by statement, with the statements SQLite has no form for (USE, CREATE DATABASE,
// CREATE LOGIN, CREATE USER, sp_addrolemember, the scroll-cursor paging batch) done here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>What one statement gave: a result set, a row count (-1: none) or a change of database.</summary>
    internal class Outcome
    {
        public ResultSet Rows;
        public long Count = -1;
        /// <summary>DONE's current command: 0xC1 SELECT, 0xC3 INSERT, 0xC4 DELETE, 0xC5 UPDATE.</summary>
        public int Command;
        public string NewDatabase;
        public string OldDatabase;
    }

    internal class Session : IDisposable
    {
        /// <summary>The paging batch of DBTableSQLBase.GetTBL and PageControl: a scroll cursor read with FETCH ABSOLUTE/NEXT.</summary>
        private static readonly Regex s_PagingBatch = new Regex(
            @"^\s*DECLARE\s+@(?<v>\w+)\s+int\s+DECLARE\s+(?<c>\w+)\s+cursor\s+SCROLL\s+READ_ONLY\s+FOR\s+(?<select>.+?)\s+OPEN\s+\k<c>\s+" +
            @"SET\s+@\k<v>\s*=\s*(?<start>-?\d+)\s+FETCH\s+ABSOLUTE\s+@\k<v>\s+FROM\s+\k<c>\s+SET\s+@\k<v>\s*=\s*@\k<v>\s*\+\s*1\s+" +
            @"WHILE\s+@\k<v>\s*<\s*(?<end>-?\d+)\s*BEGIN\s+FETCH\s+NEXT\s+FROM\s+\k<c>\s+SET\s+@\k<v>\s*=\s*@\k<v>\s*\+\s*1\s+" +
            @"IF\s+@@FETCH_STATUS\s*!=\s*0\s+BREAK\s+END\s+CLOSE\s+\k<c>\s+DEALLOCATE\s+\k<c>\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private readonly Catalog m_Catalog;
        private readonly string m_LoginDatabase;
        private string m_Database;
        private string m_File;
        private SqliteConnection m_Connection;
        private long m_TransactionID;
        private static long s_LastTransactionID;

        public Session(Catalog inCatalog, string inDatabase)
        {
            m_Catalog = inCatalog;
            doUse(inDatabase);
            m_LoginDatabase = m_Database;
        }

        public string Database
        {
            get { return m_Database; }
        }

        public bool InTransaction
        {
            get { return m_TransactionID != 0; }
        }

        public void Dispose()
        {
            if (InTransaction) RollbackTransaction();
            if (m_Connection != null) m_Connection.Dispose();
            m_Connection = null;
        }

        /// <summary>A pooled connection is reused: its transaction ends (unless kept) and its database is the login's again.</summary>
        public void Reset(bool inKeepTransaction)
        {
            if (inKeepTransaction && InTransaction) return;
            if (InTransaction) RollbackTransaction();
            if (!string.Equals(m_Database, m_LoginDatabase, StringComparison.OrdinalIgnoreCase)) doUse(m_LoginDatabase);
        }

        private void doUse(string inDatabase)
        {
            string l_Name;
            string l_File = m_Catalog.FindDatabase(inDatabase, out l_Name);
            if (l_File == null) throw new StandInException(911, string.Format("Database '{0}' does not exist. Make sure that the name is entered correctly.", inDatabase));
            // SQL Server lets USE run inside a transaction, but here it fails with 3902. The
            // transaction belongs to the SQLite connection, and a change of database disposes that
            // connection and opens another.
            if (InTransaction) throw new StandInException(3902, "The stand-in cannot change the database inside a transaction.");
            if (m_Connection != null) m_Connection.Dispose();
            m_Connection = Catalog.Open(l_File);
            Catalog.AttachSys(m_Connection);
            m_Database = l_Name;
            m_File = l_File;
        }

        #region Transactions (TDS transaction manager requests)

        /// <summary>
        /// BEGIN IMMEDIATE: the database is reserved for this transaction's writes at once, as UPDLOCK/TABLOCKX
        /// reads in it expect; other sessions still read committed data.
        /// </summary>
        public byte[] BeginTransaction()
        {
            if (InTransaction) throw new StandInException(3902, "The stand-in does not nest transactions.");
            Catalog.Execute(m_Connection, "BEGIN IMMEDIATE");
            m_TransactionID = System.Threading.Interlocked.Increment(ref s_LastTransactionID);
            return BitConverter.GetBytes(m_TransactionID);
        }

        public byte[] CommitTransaction()
        {
            if (!InTransaction) throw new StandInException(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            byte[] l_ID = BitConverter.GetBytes(m_TransactionID);
            Catalog.Execute(m_Connection, "COMMIT");
            m_TransactionID = 0;
            return l_ID;
        }

        public byte[] RollbackTransaction()
        {
            if (!InTransaction) throw new StandInException(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            byte[] l_ID = BitConverter.GetBytes(m_TransactionID);
            m_TransactionID = 0;
            Catalog.Execute(m_Connection, "ROLLBACK");
            return l_ID;
        }

        #endregion

        /// <summary>
        /// Runs a batch (with the parameters of sp_executesql, if any) and adds what each statement gave to
        /// outOutcomes; the first error stops the batch (StandInException).
        /// </summary>
        public void Execute(string inSQL, Dictionary<string, object> inParameters, List<Outcome> outOutcomes)
        {
            Match l_Paging = s_PagingBatch.Match(inSQL);
            if (l_Paging.Success)
            {
                doPage(l_Paging.Groups["select"].Value, int.Parse(l_Paging.Groups["start"].Value, CultureInfo.InvariantCulture), int.Parse(l_Paging.Groups["end"].Value, CultureInfo.InvariantCulture), inParameters, outOutcomes);
                return;
            }
            foreach (List<Token> l_Statement in SqlText.Split(SqlText.Tokenize(inSQL)))
            {
                Outcome l_Outcome = doStatement(l_Statement, inParameters);
                if (l_Outcome != null) outOutcomes.Add(l_Outcome);
            }
        }

        /// <summary>
        /// The cursor batch as T-SQL runs it: FETCH ABSOLUTE start, then FETCH NEXT while the row number stays below
        /// end, each FETCH a result set of its own (empty when the cursor is off the rows; the loop stops there).
        /// </summary>
        private void doPage(string inSelect, int inStart, int inEnd, Dictionary<string, object> inParameters, List<Outcome> outOutcomes)
        {
            List<List<Token>> l_Statements = SqlText.Split(SqlText.Tokenize(inSelect));
            if (l_Statements.Count != 1) throw new StandInException(16950, "The cursor's query must be one SELECT.");
            ResultSet l_All = doStatement(l_Statements[0], inParameters).Rows;
            if (l_All == null) throw new StandInException(16950, "The cursor's query gives no rows.");
            int l_Position = inStart;
            bool l_Found = doFetch(l_All, ref l_Position, outOutcomes);
            int l_Row = inStart + 1;
            while (l_Row < inEnd)
            {
                l_Position++;
                l_Found = doFetch(l_All, ref l_Position, outOutcomes);
                l_Row++;
                if (!l_Found) break;
            }
        }

        /// <summary>One FETCH at inPosition (1-based): a result set with that row, or an empty one past the rows.</summary>
        private static bool doFetch(ResultSet inAll, ref int ioPosition, List<Outcome> outOutcomes)
        {
            ResultSet l_Set = new ResultSet();
            l_Set.Columns.AddRange(inAll.Columns);
            bool l_Found = ioPosition >= 1 && ioPosition <= inAll.Rows.Count;
            if (l_Found) l_Set.Rows.Add(inAll.Rows[ioPosition - 1]);
            else if (ioPosition > inAll.Rows.Count) ioPosition = inAll.Rows.Count + 1;
            else ioPosition = 0;
            outOutcomes.Add(new Outcome { Rows = l_Set, Count = l_Set.Rows.Count, Command = 0xC1 });
            return l_Found;
        }

        private Outcome doStatement(List<Token> inStatement, Dictionary<string, object> inParameters)
        {
            string l_First = inStatement[0].Word;
            string l_Second = inStatement.Count > 1 ? inStatement[1].Word : null;
            if (l_First == "USE")
            {
                string l_Old = m_Database;
                doUse(inStatement[1].Name);
                return new Outcome { NewDatabase = m_Database, OldDatabase = l_Old };
            }
            if (l_First == "CREATE" && l_Second == "DATABASE")
            {
                if (InTransaction) throw new StandInException(226, "CREATE DATABASE statement not allowed within multi-statement transaction.");
                // ON PRIMARY ( NAME = …, FILENAME = N'…', … ): the first FILENAME is the data file.
                int l_FileName = inStatement.FindIndex(t => t.Word == "FILENAME");
                string l_File = l_FileName >= 0 && l_FileName + 2 < inStatement.Count ? inStatement[l_FileName + 2].StringValue : null;
                m_Catalog.CreateDatabase(inStatement[2].Name, l_File);
                return null;
            }
            if (l_First == "CREATE" && l_Second == "LOGIN")
            {
                int l_Password = inStatement.FindIndex(t => t.Word == "PASSWORD");
                int l_Default = inStatement.FindIndex(t => t.Word == "DEFAULT_DATABASE");
                if (l_Password < 0 || l_Password + 2 >= inStatement.Count || inStatement[l_Password + 2].Kind != TokenKind.String)
                    throw new StandInException(102, "The stand-in takes SQL logins only: CREATE LOGIN name WITH PASSWORD = '…'.");
                m_Catalog.CreateLogin(inStatement[2].Name, inStatement[l_Password + 2].StringValue, l_Default >= 0 ? inStatement[l_Default + 2].Name : null);
                return null;
            }
            if (l_First == "DBCC")
            {
                if (SqlText.Join(inStatement).ToUpperInvariant().Replace(" ", string.Empty) != "DBCCSQLPERF(LOGSPACE)")
                    throw new StandInException(2526, "The stand-in takes only DBCC SQLPERF(LOGSPACE).");
                ResultSet l_LogSpace = m_Catalog.LogSpace();
                return new Outcome { Rows = l_LogSpace, Count = l_LogSpace.Rows.Count, Command = 0xC1 };
            }
            // Every login may use every database of the stand-in, so database users and roles need no record.
            if (l_First == "CREATE" && l_Second == "USER") return null;
            if ((l_First == "EXEC" || l_First == "EXECUTE") && inStatement.Count > 1)
            {
                // sp_addrolemember succeeds without recording anything, where SQL Server adds the
                // user to the role, so role membership changes nothing in this stub.
                if (string.Equals(inStatement[1].Name, "sp_addrolemember", StringComparison.OrdinalIgnoreCase)) return null;
                // Every other procedure fails with 2812, system procedures included, where SQL
                // Server runs any procedure that exists.
                throw new StandInException(2812, string.Format("Could not find stored procedure '{0}'.", inStatement[1].Name));
            }
            return doSQLite(inStatement, inParameters);
        }

        /// <summary>A statement run by SQLite after its rewrite; SQLite's errors become SQL Server's.</summary>
        private Outcome doSQLite(List<Token> inStatement, Dictionary<string, object> inParameters)
        {
            string l_SQL = SqlText.ToSQLite(inStatement);
            if (inStatement.Exists(t => string.Equals(t.Name, "sys", StringComparison.OrdinalIgnoreCase))) m_Catalog.FillSys(m_Connection, m_File);
            try
            {
                using (SqliteCommand l_Command = new SqliteCommand(l_SQL, m_Connection))
                {
                    foreach (string l_Name in SqlText.ParameterNames(inStatement))
                    {
                        object l_Value;
                        if (inParameters == null || !inParameters.TryGetValue(l_Name, out l_Value))
                            throw new StandInException(137, string.Format("Must declare the scalar variable \"{0}\".", l_Name));
                        l_Command.Parameters.Add(new SqliteParameter(l_Name, l_Value ?? DBNull.Value));
                    }
                    using (SqliteDataReader l_Reader = l_Command.ExecuteReader())
                    {
                        if (l_Reader.FieldCount > 0) return doResult(l_Reader);
                        string l_First = inStatement[0].Word;
                        int l_Verb = l_First == "INSERT" ? 0xC3 : l_First == "DELETE" ? 0xC4 : l_First == "UPDATE" ? 0xC5 : 0;
                        return new Outcome { Count = l_Verb == 0 ? -1 : l_Reader.RecordsAffected, Command = l_Verb };
                    }
                }
            }
            catch (SqliteException l_Error)
            {
                throw doError(l_Error);
            }
        }

        private static Outcome doResult(SqliteDataReader inReader)
        {
            ResultSet l_Set = new ResultSet();
            string[] l_Types = new string[inReader.FieldCount];
            for (int i = 0; i < inReader.FieldCount; i++) l_Types[i] = inReader.GetDataTypeName(i) ?? string.Empty;
            while (inReader.Read())
            {
                object[] l_Row = new object[inReader.FieldCount];
                for (int i = 0; i < l_Row.Length; i++)
                {
                    object l_Value = inReader.GetValue(i);
                    if (l_Value is DBNull) l_Value = null;
                    // Dates leave as text shaped yyyy-MM-dd HH:mm:ss.fff, and doKind types date
                    // and time columns as NVarChar. Clients therefore get strings where SQL Server
                    // sends datetime values.
                    if (l_Value is DateTime) l_Value = ((DateTime)l_Value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                    l_Row[i] = l_Value;
                }
                l_Set.Rows.Add(l_Row);
            }
            for (int i = 0; i < l_Types.Length; i++) l_Set.Columns.Add(new ResultColumn(inReader.GetName(i), doKind(l_Types[i], l_Set.Rows, i)));
            return new Outcome { Rows = l_Set, Count = l_Set.Rows.Count, Command = 0xC1 };
        }

        /// <summary>
        /// The column's type from its declared type (int, bigint, bit, char/text, binary, float), or for an
        /// expression from its values.
        /// </summary>
        private static ColumnKind doKind(string inDeclared, List<object[]> inRows, int inColumn)
        {
            string l_Type = inDeclared.ToLowerInvariant();
            bool l_Wide = inRows.Exists(r => r[inColumn] is long && ((long)r[inColumn] > int.MaxValue || (long)r[inColumn] < int.MinValue));
            if (l_Type.Contains("bigint")) return ColumnKind.BigInt;
            // An int column is sent as BigInt when any of its values falls outside the 32-bit
            // range, since SQLite stores any 64-bit integer in it. SQL Server instead fixes a
            // column's type by its declaration. Example: one value of 3000000000 in an int column
            // makes the whole column BigInt.
            if (l_Type.Contains("int")) return l_Wide ? ColumnKind.BigInt : ColumnKind.Int;
            if (l_Type.StartsWith("bit", StringComparison.Ordinal)) return ColumnKind.Bit;
            // char, varchar, nchar, text, date and time columns all go out as NVarChar, where SQL
            // Server keeps varchar and nvarchar apart and sends dates as dates.
            if (l_Type.Contains("char") || l_Type.Contains("text") || l_Type.Contains("clob") || l_Type.Contains("date") || l_Type.Contains("time")) return ColumnKind.NVarChar;
            if (l_Type.Contains("binary") || l_Type.Contains("blob") || l_Type.Contains("image")) return ColumnKind.VarBinary;
            // decimal, numeric and money columns go out as Float, where SQL Server sends exact
            // decimal and money values.
            if (l_Type.Contains("real") || l_Type.Contains("floa") || l_Type.Contains("doub") || l_Type.Contains("dec") || l_Type.Contains("num") || l_Type.Contains("money")) return ColumnKind.Float;
            List<object> l_Values = inRows.ConvertAll(r => r[inColumn]).FindAll(v => v != null);
            if (l_Values.Count == 0) return ColumnKind.NVarChar;
            if (l_Values.TrueForAll(v => v is long)) return l_Wide ? ColumnKind.BigInt : ColumnKind.Int;
            if (l_Values.TrueForAll(v => v is long || v is double)) return ColumnKind.Float;
            if (l_Values.TrueForAll(v => v is bool)) return ColumnKind.Bit;
            if (l_Values.TrueForAll(v => v is byte[])) return ColumnKind.VarBinary;
            return ColumnKind.NVarChar;
        }

        /// <summary>SQLite's message as the SQL Server error of the same meaning.</summary>
        private static StandInException doError(SqliteException inError)
        {
            string[] l_Lines = inError.Message.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            string l_Message = l_Lines[l_Lines.Length - 1];
            Match l_Match;
            if ((l_Match = Regex.Match(l_Message, "no such table: (?:main\\.)?(.+)")).Success)
                return new StandInException(208, string.Format("Invalid object name '{0}'.", l_Match.Groups[1].Value));
            if ((l_Match = Regex.Match(l_Message, "no such column: (.+)")).Success)
                return new StandInException(207, string.Format("Invalid column name '{0}'.", l_Match.Groups[1].Value));
            // A UNIQUE failure is also reported as a PRIMARY KEY violation, and the message names
            // no constraint. SQL Server's 2627 message names the constraint and says UNIQUE KEY
            // for a unique constraint.
            if ((l_Match = Regex.Match(l_Message, "(?:UNIQUE|PRIMARY KEY) constraint failed: (\\w+)")).Success)
                return new StandInException(2627, 14, string.Format("Violation of PRIMARY KEY constraint. Cannot insert duplicate key in object '{0}'.", l_Match.Groups[1].Value));
            if ((l_Match = Regex.Match(l_Message, "NOT NULL constraint failed: (\\w+)\\.(\\w+)")).Success)
                return new StandInException(515, string.Format("Cannot insert the value NULL into column '{1}', table '{0}'; column does not allow nulls.", l_Match.Groups[1].Value, l_Match.Groups[2].Value));
            if ((l_Match = Regex.Match(l_Message, "table (\\S+) already exists")).Success)
                return new StandInException(2714, string.Format("There is already an object named '{0}' in the database.", l_Match.Groups[1].Value.Trim('"')));
            if (l_Message.Contains("locked") || l_Message.Contains("busy"))
                return new StandInException(1222, "Lock request time out period exceeded.");
            if ((l_Match = Regex.Match(l_Message, "near \"(.*)\": syntax error")).Success)
                return new StandInException(102, 15, string.Format("Incorrect syntax near '{0}'.", l_Match.Groups[1].Value));
            return new StandInException(50000, l_Message);
        }
    }
}
