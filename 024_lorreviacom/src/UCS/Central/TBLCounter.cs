/*
 * Reads and writes rows of the J98T table, each keyed by year, month and day strings and holding a
 * set of int counters, two timestamps and an update count. The static readers run a select through
 * the base class's GetSQLCommand and turn each row into a TBLCounter with SetRecord; one variant
 * puts a summed day "00" row first, and GetDailyCounts folds a month's rows into DailyCounts
 * arrays indexed by day. Insert, Update and Delete run one statement and throw
 * SQLNonQueryException unless exactly one row is affected. Update and Delete match the row only
 * while its stored J98903 equals the expected update count; Update raises that count and puts it
 * back if the statement fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
// The SQL value conversions of DBTableSQLBase are called without their class name.
using static lorrevia.com.Bridge.DB.DBTableSQLBase;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central {
    /// <summary>
    /// One J98T row in memory. Year, Month and Day are fixed once built, the counters can be
    /// changed freely, and UpdateCount records which stored version the object was read from or
    /// last wrote.
    /// </summary>
    public class TBLCounter : TBLBaseOwner
    {
        private const string c_Select_WithTotal = "Select * From J98T Where J98000 = @Year and J98001 = @Month order by J98002";
        private const string c_UniqueSelect = "Select * From J98T Where J98000 = @Year and J98001 = @Month and J98002 = @Day";
        /// <summary>
        /// The UPDLOCK hint keeps an update lock on the matched row until the transaction ends, so
        /// only the transaction overloads use it. A second caller doing the same read waits here
        /// rather than reading the same version and then losing its Update.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From J98T with (UPDLOCK) Where J98000 = @Year and J98001 = @Month and J98002 = @Day";
        /// <summary>
        /// {0} is filled by string.Format with the expected update count. The key comes in as
        /// parameters through SetKeyParameters.
        /// </summary>
        private const string c_Delete = "Delete From J98T Where J98000 = @Year and J98001 = @Month and J98002 = @Day and J98903 = {0}";

        #region Public Static Methods

        /// <summary>
        /// The year and month are put into the SQL text through DBControl.SetDBInt rather than
        /// bound as parameters. The rows are then folded by doGetDailyCounters.
        /// </summary>
        public static DailyCounts GetDailyCounts( int inYYYY, int inMM, UCSDBConnectOwner inUCSDBConnectOwner ) {
            TBLCounter[] Records = GetTBLCounters( string.Format( "Select * From J98T Where J98000 = {0} and J98001 = {1}", DBControl.SetDBInt(inYYYY), DBControl.SetDBInt(inMM) ), inUCSDBConnectOwner);

            return doGetDailyCounters(inYYYY, inMM, Records);
        }
        /// <summary>
        /// Adds each row's counters into the bucket for its day, using +=, so two rows with the
        /// same day are summed. Some bucket names differ from the property names they read, and
        /// OperationDataCount is not carried over at all, so keep this mapping in step when a
        /// counter is added.
        /// </summary>
        private static DailyCounts doGetDailyCounters( int inYYYY, int inMM, TBLCounter[] inTBLCounters ) {
            DailyCounts Records = new DailyCounts(inYYYY, inMM);

            foreach (TBLCounter counter in inTBLCounters) {
                // The day string is parsed and made zero-based: "05" gives index 4. A total row
                // with day "00" would give -1, so the rows built by doGetTBLCounters_WithTotal
                // must not be passed in here.
                int rIdx = int.Parse( counter.Day ) - 1;
                Records.Resource.Counts[rIdx] += counter.ResourceDataCount;
                Records.Process_Service.Counts[rIdx] += counter.ProcessDataCount;
                Records.Log.Counts[rIdx] += counter.LogDataCount;
                Records.SendCommand.Counts[rIdx] += counter.MessageDataCount;

                Records.Custom0.Counts[rIdx] += counter.Custom0DataCount;
                Records.Custom1.Counts[rIdx] += counter.Custom1DataCount;

                // External and API counts feed the EndpointWatch and APIWatch buckets.
                Records.EndpointWatch.Counts[rIdx] += counter.ExternalDataCount;
                Records.APIWatch.Counts[rIdx] += counter.APIDataCount;

                // InsertC01TCount feeds the Notification bucket.
                Records.Notification.Counts[rIdx] += counter.InsertC01TCount;
                Records.SendMail.Counts[rIdx] += counter.SendMailCount;
                Records.WebHook.Counts[rIdx] += counter.WebHookCount;
                Records.CallPhone_Japan.Counts[rIdx] += counter.CallPhoneCount_Japan;
                Records.CallPhone_Other.Counts[rIdx] += counter.CallPhoneCount_OtherCountries;
                Records.CallPhone_Request_Automatic.Counts[rIdx] += counter.CallPhoneCount_Request_Automatic;
                Records.CallPhone_Request_Manual.Counts[rIdx] += counter.CallPhoneCount_Request_Manual;
                Records.CallPhone_Request_NumberCheck.Counts[rIdx] += counter.CallPhoneCount_Request_NumberCheck;

                Records.AccessAPI.Counts[rIdx] += counter.AccessAPICount;
            }

            return Records;
        }

        /// <summary>
        /// Runs the caller's select text as given. The four overloads differ only in whether a
        /// connection or a transaction owner supplies the command, and in an optional timeout.
        /// </summary>
        public static TBLCounter[] GetTBLCounters( string inSelect, UCSDBConnectOwner inUCSDBConnectOwner ) {
            return doGetTBLCounters( GetSQLCommand( inSelect, inUCSDBConnectOwner ) );
        }
        public static TBLCounter[] GetTBLCounters( string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout ) {
            return doGetTBLCounters( GetSQLCommand( inSelect, inUCSDBConnectOwner, inCommandTimeout ) );
        }
        public static TBLCounter[] GetTBLCounters( string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner ) {
            return doGetTBLCounters( GetSQLCommand( inSelect, inUCSDBTransactionOwner ) );
        }
        public static TBLCounter[] GetTBLCounters( string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout ) {
            return doGetTBLCounters( GetSQLCommand( inSelect, inUCSDBTransactionOwner, inCommandTimeout ) );
        }
        /// <summary>
        /// Builds one object per row and disposes the reader before returning. An empty result
        /// gives an empty array. The command itself is not disposed here.
        /// </summary>
        private static TBLCounter[] doGetTBLCounters( SqlCommand incmd ) {
            List<TBLCounter> Records = new List<TBLCounter>();
            using (SqlDataReader SqlReader = incmd.ExecuteReader()) {
                while (SqlReader.Read()) {
                    TBLCounter toAdd = new TBLCounter(SqlReader);
                    Records.Add( toAdd );
                }
            }
            return Records.ToArray();
        }

        /// <summary>
        /// Element 0 of the result is a total row, and the month's own rows follow it in day order.
        /// </summary>
        public static TBLCounter[] GetTBLCounters_WithTotal( string inYear, string inMonth, UCSDBConnectOwner inUCSDBConnectOwner ) {
            return doGetTBLCounters_WithTotal( inYear, inMonth, SetKeyParameters( GetSQLCommand( c_Select_WithTotal, inUCSDBConnectOwner ), inYear, inMonth, null ) );
        }
        public static TBLCounter[] GetTBLCounters_WithTotal( string inYear, string inMonth, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout ) {
            return doGetTBLCounters_WithTotal( inYear, inMonth, SetKeyParameters( GetSQLCommand( c_Select_WithTotal, inUCSDBConnectOwner, inCommandTimeout ), inYear, inMonth, null ) );
        }
        /// <summary>
        /// The total row is made with the key constructor, so its times and UpdateCount stay at
        /// their initial values, and AddRecord sums only its counters. Example: two rows for days
        /// "01" and "02" with ResourceDataCount 3 and 4 give [total 7, 3, 4]. With no rows the
        /// result is a single all-zero total.
        /// </summary>
        private static TBLCounter[] doGetTBLCounters_WithTotal( string inYear, string inMonth, SqlCommand incmd ) {
            List<TBLCounter> Records = new List<TBLCounter>();

            // Day "00" marks the sum row, apart from the real days "01" and up.
            TBLCounter TotalData = new TBLCounter(inYear, inMonth, "00");
            Records.Add( TotalData );

            using( SqlDataReader SqlReader = incmd.ExecuteReader() ) {
                while( SqlReader.Read() ) {
                    TBLCounter toAdd = new TBLCounter(SqlReader);
                    Records.Add( toAdd );
                    // Each row is added to the list and also summed into the same total object
                    // that already sits at index 0.
                    TotalData.AddRecord( toAdd );
                }
            }
            return Records.ToArray();
        }

        /// <summary>
        /// Looks up one row by full key and returns null when none matches.
        /// </summary>
        public static TBLCounter GetTBLCounter( UCSDBConnectOwner inUCSDBConnectOwner, string inYear, string inMonth, string inDay ) {
            return doGetTBLCounter( SetKeyParameters( GetSQLCommand( c_UniqueSelect, inUCSDBConnectOwner ), inYear, inMonth, inDay ) );
        }
        public static TBLCounter GetTBLCounter( UCSDBConnectOwner inUCSDBConnectOwner, string inYear, string inMonth, string inDay, int inCommandTimeout ) {
            return doGetTBLCounter( SetKeyParameters( GetSQLCommand( c_UniqueSelect, inUCSDBConnectOwner, inCommandTimeout ), inYear, inMonth, inDay ) );
        }
        public static TBLCounter GetTBLCounter( UCSDBTransactionOwner inUCSDBTransactionOwner, string inYear, string inMonth, string inDay ) {
            return doGetTBLCounter( SetKeyParameters( GetSQLCommand( c_UniqueSelect, inUCSDBTransactionOwner ), inYear, inMonth, inDay ) );
        }
        public static TBLCounter GetTBLCounter( UCSDBTransactionOwner inUCSDBTransactionOwner, string inYear, string inMonth, string inDay, int inCommandTimeout ) {
            return doGetTBLCounter( SetKeyParameters( GetSQLCommand( c_UniqueSelect, inUCSDBTransactionOwner, inCommandTimeout ), inYear, inMonth, inDay ) );
        }
        /// <summary>
        /// Same lookup with the UPDLOCK select. Only transaction overloads exist, since the lock
        /// lasts only as long as the transaction.
        /// </summary>
        public static TBLCounter GetTBLCounterWithLock( UCSDBTransactionOwner inUCSDBTransactionOwner, string inYear, string inMonth, string inDay ) {
            return doGetTBLCounter( SetKeyParameters( GetSQLCommand( c_UniqueSelectLock, inUCSDBTransactionOwner ), inYear, inMonth, inDay ) );
        }
        public static TBLCounter GetTBLCounterWithLock( UCSDBTransactionOwner inUCSDBTransactionOwner, string inYear, string inMonth, string inDay, int inCommandTimeout ) {
            return doGetTBLCounter( SetKeyParameters( GetSQLCommand( c_UniqueSelectLock, inUCSDBTransactionOwner, inCommandTimeout ), inYear, inMonth, inDay ) );
        }
        /// <summary>
        /// Either the HasRows check or the failed Read gives null for no match. When rows exist,
        /// only the first one is turned into an object.
        /// </summary>
        private static TBLCounter doGetTBLCounter( SqlCommand incmd ) {
            using( SqlDataReader SqlReader = incmd.ExecuteReader() ) {
                if( ! SqlReader.HasRows ) {
                    return null;
                }
                if( ! SqlReader.Read() ) {
                    return null;
                }
                return new TBLCounter(SqlReader);
            }
        }

        private static SqlCommand SetKeyParameters( SqlCommand inCmd, string inYear, string inMonth, string inDay ) {
            inCmd.Parameters.AddWithValue( "@Year", inYear ?? string.Empty );
            inCmd.Parameters.AddWithValue( "@Month", inMonth ?? string.Empty );
            if (inDay != null) {
                inCmd.Parameters.AddWithValue( "@Day", inDay );
            }
            return inCmd;
        }

        /// <summary>
        /// Hands the caller an open reader over its own select, and the caller must consume and
        /// dispose it. The command is not disposed here.
        /// </summary>
        public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, string inSelect) {
            return GetSQLCommand(inSelect, inUCSDBConnectOwner).ExecuteReader(); // コネクション側でCloseConnection指定しない場合は、.Close()してはいけない。
        }
        public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, string inSelect, int inCommandTimeout) {
            return GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout).ExecuteReader(); // コネクション側でCloseConnection指定しない場合は、.Close()してはいけない。
        }
        public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect) {
            return GetSQLCommand(inSelect, inUCSDBTransactionOwner).ExecuteReader(); // コネクション側でCloseConnection指定しない場合は、.Close()してはいけない。
        }
        public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect, int inCommandTimeout) {
            return GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout).ExecuteReader(); // コネクション側でCloseConnection指定しない場合は、.Close()してはいけない。
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Falls back to the base class's CommandTimeout.
        /// </summary>
        public void Insert( UCSDBConnectOwner inUCSDBConnectOwner ) {
            Insert( inUCSDBConnectOwner, CommandTimeout );
        }
        /// <summary>
        /// InsertSQL stamps CreateTime and UpdateTime on this object before the statement runs, so
        /// those stay changed even if the insert throws. Any affected count other than 1 is an
        /// error.
        /// </summary>
        public void Insert( UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout ) {
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout)) {
                int UpCount = cmd.ExecuteNonQuery();
                if (UpCount != 1) {
                    throw new Bridge.DB.SQLNonQueryException("Insert Error : UpCount=" + UpCount.ToString());
                }
            }
        }
        public void Insert( UCSDBTransactionOwner inUCSDBTransactionOwner ) {
            Insert( inUCSDBTransactionOwner, CommandTimeout );
        }
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout) {
            using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout)) {
                int UpCount = cmd.ExecuteNonQuery();
                if (UpCount != 1) {
                    throw new Bridge.DB.SQLNonQueryException("Insert Error : UpCount=" + UpCount.ToString());
                }
            }
        }


        /// <summary>
        /// The caller gives the version they expect the stored row to have.
        /// </summary>
        public void Update( UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount ) {
            Update( inUCSDBConnectOwner, inUpCount, CommandTimeout );
        }
        /// <summary>
        /// Saves UpdateCount and UpdateTime before UpdateSQL changes them. The time is copied into
        /// a new UTCDateTime so the saved value does not share an object that InsertSQL changes in
        /// place.
        /// </summary>
        public void Update( UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout ) {
            int nowUpCount = UpdateCount;
            UTCDateTime nowUp = new UTCDateTime(this.UpdateTime.DateTime);

            // Zero affected rows means the stored version no longer equals inUpCount, or the row
            // is gone. Example: read with UpdateCount 5, Update passes 5, UpdateSQL writes 6 where
            // J98903 = 5. If another writer already made it 6, nothing matches, the count goes
            // back to 5 and the call throws.
            try {
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout)) {
                    int UpCount = cmd.ExecuteNonQuery();
                    if (UpCount != 1) {
                        UpdateCount = nowUpCount;
                        this.UpdateTime = nowUp;
                        throw new Bridge.DB.SQLNonQueryException("Update Error : UpCount=" + UpCount.ToString());
                    }
                }
            } catch {
                UpdateCount = nowUpCount;
                this.UpdateTime = nowUp;
                throw;
            }
        }
        /// <summary>
        /// Uses this object's own UpdateCount as the expected version.
        /// </summary>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner) {
            Update(inUCSDBConnectOwner, UpdateCount);
        }
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount) {
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// Same steps as the connection overload. After GetTBLCounterWithLock in the same
        /// transaction, no other writer can change the row between the read and this update.
        /// </summary>
        public void Update( UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout ) {
            int nowUpCount = UpdateCount;
            UTCDateTime nowUp = new UTCDateTime(this.UpdateTime.DateTime);

            try {
                using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout)) {
                    int UpCount = cmd.ExecuteNonQuery();
                    if (UpCount != 1) {
                        UpdateCount = nowUpCount;
                        this.UpdateTime = nowUp;
                        throw new Bridge.DB.SQLNonQueryException("Update Error : UpCount=" + UpCount.ToString());
                    }
                }
            } catch {
                UpdateCount = nowUpCount;
                this.UpdateTime = nowUp;
                throw;
            }
        }
        /// <summary>
        /// Calls the timeout overload directly with the default timeout.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner) {
            Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
        }


        public void Delete( UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount ) {
            Delete( inUCSDBConnectOwner, inUpCount, CommandTimeout );
        }
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout) {
            using (SqlCommand cmd = SetKeyParameters(GetSQLCommand(string.Format(c_Delete, inUpCount.ToString()), inUCSDBConnectOwner, inCommandTimeout), Year, Month, Day ?? string.Empty)) {
                int UpCount = cmd.ExecuteNonQuery();
                if (UpCount != 1) {
                    throw new Bridge.DB.SQLNonQueryException("Delete Error : UpCount=" + UpCount.ToString());
                }
            }
        }
        /// <summary>
        /// Deletes only if the stored row still has this object's UpdateCount.
        /// </summary>
        public void Delete( UCSDBConnectOwner inUCSDBConnectOwner ) {
            Delete( inUCSDBConnectOwner, UpdateCount );
        }
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount) {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        public void Delete( UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout ) {
            using (SqlCommand cmd = SetKeyParameters(GetSQLCommand(string.Format(c_Delete, inUpCount.ToString()), inUCSDBTransactionOwner, inCommandTimeout), Year, Month, Day ?? string.Empty)) {
                int UpCount = cmd.ExecuteNonQuery();
                if (UpCount != 1) {
                    throw new Bridge.DB.SQLNonQueryException("Delete Error : UpCount=" + UpCount.ToString());
                }
            }
        }
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner) {
            Delete(inUCSDBTransactionOwner, UpdateCount);
        }
        #endregion

        #region Public Propertys

        /// <summary>
        /// The key is only set by ClearRecord or SetRecord and is held as the stored strings, such
        /// as "00" for a total row.
        /// </summary>
        public string Year { get; private set; }
        public string Month { get; private set; }
        public string Day { get; private set; }

        /// <summary>
        /// Callers change these counters and then call Update or Insert. Each one maps to a fixed
        /// J98 column in SetRecord, InsertSQL and UpdateSQL.
        /// </summary>
        public int ResourceDataCount { get; set; }
        public int ProcessDataCount { get; set; }
        public int LogDataCount { get; set; }
        public int ExternalDataCount { get; set; }
        public int APIDataCount { get; set; }
        public int Custom0DataCount { get; set; }
        public int MessageDataCount { get; set; }
        public int Custom1DataCount { get; set; }
        /// <summary>
        /// Stored in J98199 and summed by AddRecord, but not carried into DailyCounts.
        /// </summary>
        public int OperationDataCount { get; set; }
        public int InsertC01TCount { get; set; }
        public int SendMailCount { get; set; }
        public int CallPhoneCount_Japan { get; set; }
        public int CallPhoneCount_OtherCountries { get; set; }
        public int CallPhoneCount_Request_Automatic { get; set; }
        public int CallPhoneCount_Request_Manual { get; set; }
        public int CallPhoneCount_Request_NumberCheck { get; set; }
        public int AccessAPICount { get; set; }
        public int WebHookCount { get; set; }
        public UTCDateTime CreateTime { get; private set; }
        public UTCDateTime UpdateTime { get; private set; }
        /// <summary>
        /// The version counter: read from J98903, raised by one in UpdateSQL, and written as-is by
        /// Insert, so a new record starts at 0.
        /// </summary>
        public int UpdateCount { get; private set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Makes a zeroed record for the given key, ready for Insert, or used as an accumulator for
        /// AddRecord.
        /// </summary>
        public TBLCounter(string inYear, string inMonth, string inDay) {
            ClearRecord(inYear,inMonth,inDay);
        }
        public TBLCounter( SqlDataReader inSqlReader ) {
            SetRecord( inSqlReader );
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Sets CreateTime to now and copies that instant into UpdateTime in place, so both columns
        /// are stored equal. The value list must line up with the column list. The three literal
        /// zeros fill J98108, J98109 and J98209, and the rest match the columns SetRecord reads.
        /// </summary>
        private string InsertSQL() {
            CreateTime = UTCDateTime.NowDateTime;
            UpdateTime.DateTime = CreateTime.DateTime;

            string toRet;
            toRet  = "insert into J98T (";
            toRet += "J98000,J98001,J98002";
            toRet += ",J98100,J98101,J98102,J98103,J98104,J98105,J98106,J98107,J98108,J98109";
            toRet += ",J98199,J98200,J98201,J98202,J98203,J98204,J98205,J98206,J98207,J98208,J98209";
            toRet += ",J98901,J98902,J98903";
            toRet += ") values (";
            toRet += SetDBString( Year );
            toRet += "," + SetDBString( Month );
            toRet += "," + SetDBString( Day);

            toRet += "," + SetDBInt(ResourceDataCount);
            toRet += "," + SetDBInt(ProcessDataCount);
            toRet += "," + SetDBInt(LogDataCount);
            toRet += "," + SetDBInt(ExternalDataCount);
            toRet += "," + SetDBInt(APIDataCount);
            toRet += "," + SetDBInt(Custom0DataCount);
            toRet += "," + SetDBInt(MessageDataCount);
            toRet += "," + SetDBInt(Custom1DataCount);
            // These two zeros fill J98108 and J98109.
            toRet += "," + SetDBInt(0); // Not Used.
            toRet += "," + SetDBInt(0); // Not Used.
            toRet += "," + SetDBInt(OperationDataCount);
            toRet += "," + SetDBInt(InsertC01TCount);
            toRet += "," + SetDBInt(SendMailCount);
            toRet += "," + SetDBInt(CallPhoneCount_Japan);
            toRet += "," + SetDBInt(CallPhoneCount_OtherCountries);
            toRet += "," + SetDBInt(CallPhoneCount_Request_Automatic);
            toRet += "," + SetDBInt(AccessAPICount);
            toRet += "," + SetDBInt(WebHookCount);
            toRet += "," + SetDBInt(CallPhoneCount_Request_Manual);
            toRet += "," + SetDBInt(CallPhoneCount_Request_NumberCheck);
            // Fills J98209.
            toRet += "," + SetDBInt(0); // Not Used.
            toRet += "," + SetDBUTCDateTime( CreateTime );
            toRet += "," + SetDBUTCDateTime( UpdateTime );
            toRet += "," + SetDBInt( UpdateCount );
            toRet += ")";
            return toRet;
        }
        /// <summary>
        /// Raises UpdateCount and sets UpdateTime before building the text, so the SET part writes
        /// the new version while the WHERE part matches inUpCount. CreateTime and the unused
        /// columns are left as stored. Key values are placed in the text through SetDBString.
        /// </summary>
        private string UpdateSQL( int inUpCount ) {
            UpdateCount += 1;
            this.UpdateTime = UTCDateTime.NowDateTime;

            string toRet;
            toRet  = "UPDATE J98T SET ";
            toRet += "J98100=" + SetDBInt(ResourceDataCount);
            toRet += ",J98101=" + SetDBInt(ProcessDataCount);
            toRet += ",J98102=" + SetDBInt(LogDataCount);
            toRet += ",J98103=" + SetDBInt(ExternalDataCount);
            toRet += ",J98104=" + SetDBInt(APIDataCount);
            toRet += ",J98105=" + SetDBInt(Custom0DataCount);
            toRet += ",J98106=" + SetDBInt(MessageDataCount);
            toRet += ",J98107=" + SetDBInt(Custom1DataCount);
            toRet += ",J98199=" + SetDBInt(OperationDataCount);
            toRet += ",J98200=" + SetDBInt(InsertC01TCount);
            toRet += ",J98201=" + SetDBInt(SendMailCount);
            toRet += ",J98202=" + SetDBInt(CallPhoneCount_Japan);
            toRet += ",J98203=" + SetDBInt(CallPhoneCount_OtherCountries);
            toRet += ",J98204=" + SetDBInt(CallPhoneCount_Request_Automatic);
            toRet += ",J98205=" + SetDBInt(AccessAPICount);
            toRet += ",J98206=" + SetDBInt(WebHookCount);
            toRet += ",J98207=" + SetDBInt(CallPhoneCount_Request_Manual);
            toRet += ",J98208=" + SetDBInt(CallPhoneCount_Request_NumberCheck);
            toRet += ",J98902=" + SetDBUTCDateTime( UpdateTime );
            toRet += ",J98903=" + SetDBInt( UpdateCount );
            toRet += " WHERE J98000 = " + SetDBString( Year );
            toRet += " and   J98001 = " + SetDBString( Month );
            toRet += " and   J98002 = " + SetDBString( Day );
            toRet += " and   J98903 = " + SetDBInt( inUpCount );
            return toRet;
        }

        #endregion

        #region Record Control Methods

        // 各レコードの初期化
        private void ClearRecord(string inYear, string inMonth, string inDay) {
            // Sets the key as given, zeroes every counter, and puts both times at
            // UTCDateTime.InitialDateTime and UpdateCount at 0.
            this.Year = inYear;
            this.Month = inMonth;
            this.Day = inDay;

            ResourceDataCount = 0;
            ProcessDataCount = 0;
            LogDataCount = 0;
            ExternalDataCount = 0;
            APIDataCount = 0;
            Custom0DataCount = 0;
            Custom1DataCount = 0;
            MessageDataCount = 0;
            OperationDataCount = 0;
            InsertC01TCount = 0;
            SendMailCount = 0;
            CallPhoneCount_Japan = 0;
            CallPhoneCount_OtherCountries = 0;
            CallPhoneCount_Request_Automatic = 0;
            CallPhoneCount_Request_Manual = 0;
            CallPhoneCount_Request_NumberCheck = 0;
            AccessAPICount = 0;
            WebHookCount = 0;
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            UpdateCount = 0;
        }

        /// <summary>
        /// Adds every counter of the given record into this one, OperationDataCount included. The
        /// key, times and UpdateCount are left unchanged.
        /// </summary>
        public void AddRecord( TBLCounter inTBLCounter ) {
            ResourceDataCount += inTBLCounter.ResourceDataCount;
            ProcessDataCount += inTBLCounter.ProcessDataCount;
            LogDataCount += inTBLCounter.LogDataCount;
            ExternalDataCount += inTBLCounter.ExternalDataCount;
            APIDataCount += inTBLCounter.APIDataCount;
            Custom0DataCount += inTBLCounter.Custom0DataCount;
            MessageDataCount += inTBLCounter.MessageDataCount;
            Custom1DataCount += inTBLCounter.Custom1DataCount;
            OperationDataCount += inTBLCounter.OperationDataCount;
            InsertC01TCount += inTBLCounter.InsertC01TCount;
            SendMailCount += inTBLCounter.SendMailCount;
            CallPhoneCount_Japan += inTBLCounter.CallPhoneCount_Japan;
            CallPhoneCount_OtherCountries += inTBLCounter.CallPhoneCount_OtherCountries;
            CallPhoneCount_Request_Automatic += inTBLCounter.CallPhoneCount_Request_Automatic;
            CallPhoneCount_Request_Manual += inTBLCounter.CallPhoneCount_Request_Manual;
            CallPhoneCount_Request_NumberCheck += inTBLCounter.CallPhoneCount_Request_NumberCheck;
            AccessAPICount += inTBLCounter.AccessAPICount;
            WebHookCount += inTBLCounter.WebHookCount;
        }

        /// <summary>
        /// Reads columns by name, so the select's column order does not matter. A caller-supplied
        /// select that leaves one of these columns out makes the reader's indexer throw. The column
        /// for each property must match InsertSQL and UpdateSQL.
        /// </summary>
        private void SetRecord( SqlDataReader inSqlReader) {
            Year = DBSQLControl.GetDBString( inSqlReader["J98000"] );
            Month = DBSQLControl.GetDBString( inSqlReader["J98001"] );
            Day = DBSQLControl.GetDBString( inSqlReader["J98002"] );
            ResourceDataCount = DBSQLControl.GetDBInt( inSqlReader["J98100"] );
            ProcessDataCount = DBSQLControl.GetDBInt( inSqlReader["J98101"] );
            LogDataCount = DBSQLControl.GetDBInt( inSqlReader["J98102"] );
            ExternalDataCount = DBSQLControl.GetDBInt( inSqlReader["J98103"] );
            APIDataCount = DBSQLControl.GetDBInt( inSqlReader["J98104"] );
            Custom0DataCount = DBSQLControl.GetDBInt( inSqlReader["J98105"] );
            MessageDataCount = DBSQLControl.GetDBInt( inSqlReader["J98106"] );
            Custom1DataCount = DBSQLControl.GetDBInt( inSqlReader["J98107"] );
            OperationDataCount = DBSQLControl.GetDBInt( inSqlReader["J98199"] );
            InsertC01TCount = DBSQLControl.GetDBInt( inSqlReader["J98200"] );
            SendMailCount = DBSQLControl.GetDBInt( inSqlReader["J98201"] );
            CallPhoneCount_Japan = DBSQLControl.GetDBInt( inSqlReader["J98202"] );
            CallPhoneCount_OtherCountries = DBSQLControl.GetDBInt( inSqlReader["J98203"] );
            CallPhoneCount_Request_Automatic = DBSQLControl.GetDBInt( inSqlReader["J98204"] );
            AccessAPICount = DBSQLControl.GetDBInt( inSqlReader["J98205"] );
            WebHookCount = DBSQLControl.GetDBInt( inSqlReader["J98206"] );
            CallPhoneCount_Request_Manual = DBSQLControl.GetDBInt( inSqlReader["J98207"] );
            CallPhoneCount_Request_NumberCheck = DBSQLControl.GetDBInt( inSqlReader["J98208"] );
            CreateTime = DBSQLControl.GetDBUTCDateTime( inSqlReader["J98901"] );
            UpdateTime = DBSQLControl.GetDBUTCDateTime( inSqlReader["J98902"] );
            UpdateCount = DBSQLControl.GetDBInt( inSqlReader["J98903"] );
        }

        #endregion
    }
}
