/*
 * Maps two tables, C21T and C22T, to row objects that read, insert, update and delete themselves
 * with SQL text built from their own property values. Each class has static readers that run a
 * command obtained from GetSQLCommand and turn each reader row into an object through SetRecord.
 * New objects get a fresh GUID key and defaults from ClearRecord. Update and Delete match on the
 * key and on the stored update count, so they fail when the row has been deleted or its count has
 * moved on. Every write must affect exactly one row or it throws SQLNonQueryException.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// C21T
    /// </summary>
    public class TBLPhoneNotification : TBLBaseOwner
    {
        /// <summary>
        /// Template for the unique readers: {0} receives the key after DBTableSQLBase.SetDBString
        /// has formatted it, and this text becomes the whole statement.
        /// </summary>
        private const string c_UniqueSelect     = "Select * From C21T Where C21000 = {0}";
        /// <summary>
        /// Same query with the SQL Server UPDLOCK hint, which keeps an update lock on the selected
        /// row until the enclosing transaction ends. Only the WithLock readers use it, and they
        /// accept only a transaction owner.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From C21T with (UPDLOCK) Where C21000 = {0}";


        #region GetPhoneNotifications Method - Multiple

        /// <summary>
        /// Get TBLPhoneNotification Rows by Specific SQL
        /// </summary>
        /// <param name="inSelect">AND / ORDER ...</param>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <returns>Multiple Rows</returns>
        public static TBLPhoneNotification[] GetTBLPhoneNotifications(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // The caller's text goes to GetSQLCommand unchanged, so the filter and ordering of the
            // rows depend entirely on it.
            return doGetTBLPhoneNotifications(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }

        /// <summary>
        /// Get TBLPhoneNotification Rows by Specific SQL
        /// </summary>
        /// <param name="inSelect">AND / ORDER ...</param>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <param name="inCommandTimeout">CommandTimeout(s)</param>
        /// <returns>Multiple Rows</returns>
        public static TBLPhoneNotification[] GetTBLPhoneNotifications(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            // The timeout is in seconds, as documented, and is passed with the command instead of
            // the inherited CommandTimeout.
            return doGetTBLPhoneNotifications(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }

        /// <summary>
        /// Get PhoneNotification Rows by Specific SQL
        /// </summary>
        /// <param name="inSelect">AND / ORDER ...</param>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <returns>Multiple Rows</returns>
        public static TBLPhoneNotification[] GetTBLPhoneNotifications(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Same as the connection overload, except that the command is built from a transaction
            // owner, the kind of owner every write method in this class requires.
            return doGetTBLPhoneNotifications(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }

        /// <summary>
        /// Get PhoneNotification Rows by Specific SQL
        /// </summary>
        /// <param name="inSelect">AND / ORDER ...</param>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inCommandTimeout">CommandTimeout(s)</param>
        /// <returns>Multiple Rows</returns>
        public static TBLPhoneNotification[] GetTBLPhoneNotifications(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLPhoneNotifications(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }


        /// <summary>
        /// Get TBLPhoneNotification Rows
        /// </summary>
        /// <param name="incmd">SqlCommand</param>
        /// <returns>Multiple Rows</returns>
        private static TBLPhoneNotification[] doGetTBLPhoneNotifications(SqlCommand incmd)
        {
            // An ArrayList collects rows because their count is unknown until the reader is
            // exhausted. If there are no rows, the result is an empty array, not null.
            ArrayList tALResult = new ArrayList();

            // The using block disposes the reader even when mapping a row throws, and then the
            // caller receives no partial result.
            using (SqlDataReader reader = incmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // The reader constructor maps the current row through SetRecord. A bad column
                    // value throws here and aborts the whole read.
                    TBLPhoneNotification tACInfo = new TBLPhoneNotification(reader);

                    tALResult.Add(tACInfo);
                }

                reader.Close();
                // The cast to a typed array is valid because only TBLPhoneNotification instances
                // were added.
                return (TBLPhoneNotification[])tALResult.ToArray(typeof(TBLPhoneNotification));
            }
        }
        #endregion


        #region GetPhoneNotification Method - Unique
        /// <summary>
        /// Get TBLPhoneNotification Row by Unique key
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <param name="inPrimaryKey">C21000</param>
        /// <returns>TBLPhoneNotification or null</returns>
        public static TBLPhoneNotification GetTBLPhoneNotification(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            // The key is run through SetDBString before it is substituted into the template, and
            // the result is passed to doGetTBLPhoneNotification, which returns null when nothing
            // matches.
            return doGetTBLPhoneNotification(GetSQLCommand(
                string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)),
                inUCSDBConnectOwner));
        }

        /// <summary>
        /// Get TBLPhoneNotification Row by Unique key
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <param name="inPrimaryKey">C21000</param>
        /// <param name="inCommandTimeout">CommandTimeout(s)</param>
        /// <returns>TBLPhoneNotification or null</returns>
        public static TBLPhoneNotification GetTBLPhoneNotification(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLPhoneNotification(GetSQLCommand(
                string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)),
                inUCSDBConnectOwner, inCommandTimeout));
        }

        /// <summary>
        /// Get TBLPhoneNotification Row by Unique key
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inPrimaryKey">C21000</param>
        /// <returns>TBLPhoneNotification or null</returns>
        public static TBLPhoneNotification GetTBLPhoneNotification(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLPhoneNotification(GetSQLCommand(
                string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)),
                inUCSDBTransactionOwner));
        }

        /// <summary>
        /// Get TBLPhoneNotification Row by Unique key
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inPrimaryKey">C21000</param>
        /// <param name="inCommandTimeout">CommandTimeout(s)</param>
        /// <returns>TBLPhoneNotification or null</returns>
        public static TBLPhoneNotification GetTBLPhoneNotification(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLPhoneNotification(GetSQLCommand(
                string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)),
                inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Reads one row with UPDLOCK inside the caller's transaction. This suits a
        /// read-then-Update sequence where another transaction taking the same lock must wait until
        /// this one ends.
        /// </summary>
        public static TBLPhoneNotification GetTBLPhoneNotificationWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLPhoneNotification(GetSQLCommand(
                string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)),
                inUCSDBTransactionOwner));
        }

        public static TBLPhoneNotification GetTBLPhoneNotificationWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLPhoneNotification(GetSQLCommand(
                string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)),
                inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Returns an object for the first row of the result, or null when there is none. Any
        /// further rows are ignored.
        /// </summary>
        private static TBLPhoneNotification doGetTBLPhoneNotification(SqlCommand incmd)
        {
            using (SqlDataReader reader = incmd.ExecuteReader())
            {
                // An empty result returns null at once. The Read check below is a second guard
                // that also yields null.
                if (reader.HasRows == false)
                    return null;

                if (reader.Read() == false)
                    return null;

                // The reader is still positioned on the first row while the constructor copies it.
                // The using block disposes the reader after the object is built.
                return new TBLPhoneNotification(reader);
            }
        }
        #endregion

        #region Insert Method

        /// <summary>
        /// Insert this Row
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Uses the default CommandTimeout inherited from TBLBaseOwner.
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }
            
        /// <summary>
        /// Insert this Row
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inCommandTimeout">CommandTimeout(s)</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            // InsertSQL runs before execution and stamps CreateTime and UpdateTime. Unlike Update,
            // this method does not put those stamps back if the command fails.
            using (SqlCommand tCommand = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int tUpCount = tCommand.ExecuteNonQuery();

                // Exactly one row must be inserted. Any other count, including 0, is turned into
                // SQLNonQueryException.
                if (tUpCount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + tUpCount.ToString());
                }
            }
        }

        /// <summary>
        /// Builds a literal INSERT with every value encoded by a DBTableSQLBase helper. The column
        /// list and the value list must stay in the same order.
        /// </summary>
        private string InsertSQL()
        {
            // Creation and update times are set to the same moment, so a newly inserted row has
            // equal C21901 and C21902.
            CreateTime         = UTCDateTime.NowDateTime;
            UpdateTime.DateTime = CreateTime.DateTime;

            // UpdateCount is written as it stands, which is 0 for an object made by the default
            // constructor. C21101 receives the packed string produced by the Information getter.
            return "insert into C21T " +
                    "(" +
                    "C21000," +
                    "C21001," +
                "C21002," +
                    "C21003," +
                "C21101," +
                    "C21901," +
                "C21902," +
                    "C21903" +
                    ")" +
                    " values " +
                    "(" +
                    DBTableSQLBase.SetDBString(PhoneNotificationID) + "," +
                    DBTableSQLBase.SetDBString(PhoneNotificationCD) + "," +
                DBTableSQLBase.SetDBBoolString(IsEnable) + "," +
                    DBTableSQLBase.SetDBInt((int)(PhoneCallType)) + "," +
                DBTableSQLBase.SetDBString(Information) + "," +
                    DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," +
                DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
                    DBTableSQLBase.SetDBInt(UpdateCount) +
                    ")";
        }

        #endregion

        #region Update Methods

        /// <summary>
        /// Update this Row
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Passes the object's current UpdateCount as the expected value, that is, the count
            // last loaded or written by this object.
            Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
        }

        /// <summary>
        /// Update this Row
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inUpCount">UpdateCount</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            // Lets the caller supply the expected count, for example one obtained from a different
            // read of the row.
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// Update this Row
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inUpCount">UpdateCount</param>
        /// <param name="inCommandTimeout">CommandTimeout(s)</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // UpdateSQL changes UpdateCount and UpdateTime before the command runs, so the old
            // values are saved here for restoring on failure.
            int saveUpdateCount   = UpdateCount;
            // The time is copied into a new UTCDateTime, so the snapshot is a separate instance
            // from the one UpdateSQL replaces.
            UTCDateTime saveUpdateTime = new UTCDateTime(UpdateTime.DateTime);

            try
            {
                // UpdateSQL is called inside the try, so its increment is covered by the catch
                // below.
                using (SqlCommand tCommand = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int tUpCount = tCommand.ExecuteNonQuery();

                    // Worked case: the object holds count 3, UpdateSQL sets 4 and the statement is
                    // SET C21903=4 WHERE C21903=3. If another writer already set the count to 4,
                    // no row matches, the count is 0, the object returns to 3 and an exception is
                    // thrown.
                    if (tUpCount != 1)
                    {
                        UpdateCount = saveUpdateCount;
                        UpdateTime  = saveUpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + tUpCount.ToString());
                    }
                }
            }
            catch
            {
                // Restores the count and time for any exception, including a timeout, a SQL error
                // or the exception thrown above, then rethrows it with its original stack.
                UpdateCount = saveUpdateCount;
                UpdateTime  = saveUpdateTime;
                throw;
            }
        }

        /// <summary>
        /// Increments the count and stamps the time, then builds an UPDATE whose SET writes the new
        /// count while its WHERE requires the old one. C21000 is never in the SET clause, so the
        /// key does not change.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            UpdateCount++;
            UpdateTime = UTCDateTime.NowDateTime;

            return "UPDATE C21T SET " +
                        "C21001=" + DBTableSQLBase.SetDBString(PhoneNotificationCD) + "," +
                    "C21002=" + DBTableSQLBase.SetDBBoolString(IsEnable) + "," +
                        "C21003=" + DBTableSQLBase.SetDBInt((int)(PhoneCallType)) + "," +
                    "C21101=" + DBTableSQLBase.SetDBString(Information) + "," +
                        "C21901=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," +
                    "C21902=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
                        "C21903=" + DBTableSQLBase.SetDBInt(UpdateCount) +
                    " WHERE C21000 = " + DBTableSQLBase.SetDBString(PhoneNotificationID) +
                    " and   C21903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }

        #endregion

        #region Delete Methods

        /// <summary>
        /// Delete this Row
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Uses the current UpdateCount as the expected count, so the delete fails if the
            // stored row has been updated since this object read or wrote it.
            Delete(inUCSDBTransactionOwner, UpdateCount);
        }

        /// <summary>
        /// Delete this Row
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inUpCount">UpdateCount</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
            
        /// <summary>
        /// Delete this Row
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inUpCount">UpdateCount</param>
        /// <param name="inCommandTimeout">CommandTimeout(s)</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // Matches on both the key and the expected count. No property of the object is
            // changed, so it keeps its values after a successful delete.
            using (SqlCommand tCommand = GetSQLCommand("Delete from C21T " +
                "WHERE C21000 = " + DBTableSQLBase.SetDBString(PhoneNotificationID) +
                " and C21903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int tUpCount = tCommand.ExecuteNonQuery();

                // A count of 0 means the row is gone or its count differs from inUpCount. Either
                // way, an exception is thrown.
                if (tUpCount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + tUpCount.ToString());
                }
            }
        }
        #endregion

        #region Constructor and Column Initialize
        /// <summary>
        /// Creates a row object that has not been saved yet, with a fresh GUID key and the defaults
        /// from ClearRecord. Insert must be called to store it.
        /// </summary>
        public TBLPhoneNotification()
        {
            // all set to default and clear
            ClearRecord();
        }

        /// <summary>
        /// TBLPhoneNotification
        /// </summary>
        /// <param name="inSqlReader">SqlDataReader</param>
        public TBLPhoneNotification(SqlDataReader inSqlReader)
        {
            // The reader must already be on a row, because SetRecord reads its columns by name
            // without calling Read.
            SetRecord(inSqlReader);
        }

        /// <summary>
        /// clear all member
        /// </summary>
        private void ClearRecord()
        {
            // Information
            PhoneNotificationID                = GUID.GetGUID();
            PhoneNotificationCD                = string.Empty;
            IsEnable                        = true;
            PhoneCallType                    = PhoneCallTypeCode.Automatic;
            PhoneNotificationName            = string.Empty;
            // Defaults are an interval of 30 minutes, 5 retries and a retry interval of 0. These
            // values reach the database only inside the packed Information string.
            PhoneIntervalMinutes            = 30;
            PhoneIntervalTarget                = PhoneIntervalTargetCode.Any;
            PhoneRetryCount                    = 5;
            PhoneRetryIntervalMinutes        = 0;
            // Times stay at the initial value and the count stays at 0 until InsertSQL stamps the
            // times.
            CreateTime                        = UTCDateTime.InitialDateTime;
            UpdateTime                        = UTCDateTime.InitialDateTime;
            UpdateCount                        = 0;
        }

        /// <summary>
        /// set ResultSet of SqlDataReader to Memebr
        /// </summary>
        /// <param name="inSqlReader">SqlDataReader</param>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            // Copies each column into its property by column name. A missing column makes the
            // reader indexer throw.
            PhoneNotificationID                = DBSQLControl.GetDBString(inSqlReader["C21000"]);
            PhoneNotificationCD                = DBSQLControl.GetDBString(inSqlReader["C21001"]);
            IsEnable                        = DBSQLControl.GetDBBoolString(inSqlReader["C21002"]);
            // C# does not range-check an int cast to an enum, so an unexpected stored number is
            // kept as it is.
            PhoneCallType                    = (PhoneCallTypeCode)DBSQLControl.GetDBInt(inSqlReader["C21003"]);
            // Assigning Information runs its setter, which unpacks the name and the four numbers
            // from this single column.
            Information                        = DBSQLControl.GetDBString(inSqlReader["C21101"]);
            CreateTime                        = DBSQLControl.GetDBUTCDateTime(inSqlReader["C21901"]);
            UpdateTime                        = DBSQLControl.GetDBUTCDateTime(inSqlReader["C21902"]);
            UpdateCount                        = DBSQLControl.GetDBInt(inSqlReader["C21903"]);
        }
        #endregion


        #region Public Properties
        /// <summary>
        /// The key is set only by ClearRecord or SetRecord, and Update and Delete use it in their
        /// WHERE clauses.
        /// </summary>
        public string PhoneNotificationID {get; private set;}

        public string PhoneNotificationCD {get; set;}

        public bool IsEnable {get; set;}

        public PhoneCallTypeCode PhoneCallType {get; set;}

        /// <summary>
        /// The timestamps change only through loading, clearing, InsertSQL, UpdateSQL and the
        /// restore in Update.
        /// </summary>
        public UTCDateTime CreateTime {get; private set;}
        public UTCDateTime UpdateTime {get; private set;}

        /// <summary>
        /// This value is the concurrency counter that Update and Delete match against C21903.
        /// UpdateSQL increments it by one on each update.
        /// </summary>
        public int UpdateCount {get; private set;}
        #endregion



        #region Information Methods

        /// <summary>
        /// Information
        /// </summary>
        private string Information
        {
            // Packs five values into one string by slot position. The setter reads back the same
            // slot numbers, so their order must stay in step.
            get
            {
                BSTRX tInformation = new BSTRX(5);

                tInformation[0]    = PhoneNotificationName;
                tInformation[1]    = PhoneIntervalMinutes.ToString();
                tInformation[2]    = ((int)PhoneIntervalTarget).ToString();
                tInformation[3]    = PhoneRetryCount.ToString();
                tInformation[4]    = PhoneRetryIntervalMinutes.ToString();

                // The Base64Extension form is what InsertSQL and UpdateSQL write to C21101.
                return tInformation.Base64Extension;
            }

            set
            {
                // Parses the stored string in the same Base64Extension style that the getter
                // produces.
                BSTRX tInformation = new BSTRX(value, BSTRX.StringStyle.Base64Extension);

                PhoneNotificationName         = tInformation[0];
                // int.Parse throws FormatException when a slot is not an integer, which makes the
                // whole row load fail.
                PhoneIntervalMinutes         = int.Parse(tInformation[1]);
                PhoneIntervalTarget          = (PhoneIntervalTargetCode)int.Parse(tInformation[2]);
                PhoneRetryCount                = int.Parse(tInformation[3]);
                // A string with only four items leaves PhoneRetryIntervalMinutes at 0 instead of
                // reading a fifth slot.
                if (tInformation.Items.Length > 4)
                {
                    PhoneRetryIntervalMinutes = int.Parse(tInformation[4]);
                }
                else
                {
                    PhoneRetryIntervalMinutes = 0;
                }
            }
        }

        /// <summary>
        /// These five properties have no columns of their own. They are stored and loaded only
        /// through Information.
        /// </summary>
        public string PhoneNotificationName {get; set;}

        public int PhoneIntervalMinutes {get; set;}
        public PhoneIntervalTargetCode PhoneIntervalTarget {get; set;}

        public int PhoneRetryCount {get; set;}
        public int PhoneRetryIntervalMinutes {get; set;}
        #endregion
    }


    /// <summary>
    /// C22T
    /// </summary>
    public class TBLPhoneNotificationLink : TBLBaseOwner
    {
        /// <summary>
        /// Templates for C22T keyed on C22000. The locking variant uses the same UPDLOCK hint as
        /// C21T and is used only with a transaction owner.
        /// </summary>
        private const string c_UniqueSelect     = "Select * From C22T Where C22000 = {0}";
        private const string c_UniqueSelectLock = "Select * From C22T with (UPDLOCK) Where C22000 = {0}";


        #region GetPhoneNotificationLinks Method - Multiple

        /// <summary>
        /// Get TBLPhoneNotificationLink Rows by Specific SQL
        /// </summary>
        /// <param name="inSelect">AND / ORDER ...</param>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <returns>Multiple Rows</returns>
        public static TBLPhoneNotificationLink[] GetTBLPhoneNotificationLinks(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // The select text is passed to GetSQLCommand unchanged, as in the C21T readers.
            return doGetTBLPhoneNotificationLinks(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }

        /// <summary>
        /// Get TBLPhoneNotificationLink Rows by Specific SQL
        /// </summary>
        /// <param name="inSelect">AND / ORDER ...</param>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <param name="inCommandTimeout">CommandTimeout(s)</param>
        /// <returns>Multiple Rows</returns>
        public static TBLPhoneNotificationLink[] GetTBLPhoneNotificationLinks(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLPhoneNotificationLinks(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }

        /// <summary>
        /// Get PhoneNotificationLink Rows by Specific SQL
        /// </summary>
        /// <param name="inSelect">AND / ORDER ...</param>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <returns>Multiple Rows</returns>
        public static TBLPhoneNotificationLink[] GetTBLPhoneNotificationLinks(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLPhoneNotificationLinks(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }

        /// <summary>
        /// Get PhoneNotificationLink Rows by Specific SQL
        /// </summary>
        /// <param name="inSelect">AND / ORDER ...</param>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inCommandTimeout">CommandTimeout(s)</param>
        /// <returns>Multiple Rows</returns>
        public static TBLPhoneNotificationLink[] GetTBLPhoneNotificationLinks(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLPhoneNotificationLinks(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }


        /// <summary>
        /// Get TBLPhoneNotificationLink Rows
        /// </summary>
        /// <param name="incmd">SqlCommand</param>
        /// <returns>Multiple Rows</returns>
        private static TBLPhoneNotificationLink[] doGetTBLPhoneNotificationLinks(SqlCommand incmd)
        {
            // Rows are collected in an ArrayList. An empty result produces an empty array, not
            // null.
            ArrayList tALResult = new ArrayList();

            using (SqlDataReader reader = incmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Each row is mapped through SetRecord. A non-integer C22101 makes int.Parse
                    // throw and aborts the whole read.
                    TBLPhoneNotificationLink tACInfo = new TBLPhoneNotificationLink(reader);

                    tALResult.Add(tACInfo);
                }

                reader.Close();
                // The cast is valid because only TBLPhoneNotificationLink instances were added.
                return (TBLPhoneNotificationLink[])tALResult.ToArray(typeof(TBLPhoneNotificationLink));
            }
        }
        #endregion


        #region GetPhoneNotificationLink Method - Unique
        /// <summary>
        /// Get TBLPhoneNotificationLink Row by Unique key
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <param name="inPrimaryKey">C22000</param>
        /// <returns>TBLPhoneNotificationLink or null</returns>
        public static TBLPhoneNotificationLink GetTBLPhoneNotificationLink(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            // The key is formatted by SetDBString and substituted into c_UniqueSelect. The result
            // is null when nothing matches.
            return doGetTBLPhoneNotificationLink(GetSQLCommand(
                string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)),
                inUCSDBConnectOwner));
        }

        /// <summary>
        /// Get TBLPhoneNotificationLink Row by Unique key
        /// </summary>
        /// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
        /// <param name="inPrimaryKey">C22000</param>
        /// <param name="inCommandTimeout">CommandTimeout(s)</param>
        /// <returns>TBLPhoneNotificationLink or null</returns>
        public static TBLPhoneNotificationLink GetTBLPhoneNotificationLink(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLPhoneNotificationLink(GetSQLCommand(
                string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)),
                inUCSDBConnectOwner, inCommandTimeout));
        }

        /// <summary>
        /// Get TBLPhoneNotificationLink Row by Unique key
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inPrimaryKey">C22000</param>
        /// <returns>TBLPhoneNotificationLink or null</returns>
        public static TBLPhoneNotificationLink GetTBLPhoneNotificationLink(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLPhoneNotificationLink(GetSQLCommand(
                string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)),
                inUCSDBTransactionOwner));
        }

        /// <summary>
        /// Get TBLPhoneNotificationLink Row by Unique key
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inPrimaryKey">C22000</param>
        /// <param name="inCommandTimeout">CommandTimeout(s)</param>
        /// <returns>TBLPhoneNotificationLink or null</returns>
        public static TBLPhoneNotificationLink GetTBLPhoneNotificationLink(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLPhoneNotificationLink(GetSQLCommand(
                string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)),
                inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Locking read for a read-then-Update within the caller's transaction, as on C21T.
        /// </summary>
        public static TBLPhoneNotificationLink GetTBLPhoneNotificationLinkWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLPhoneNotificationLink(GetSQLCommand(
                string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)),
                inUCSDBTransactionOwner));
        }

        public static TBLPhoneNotificationLink GetTBLPhoneNotificationLinkWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLPhoneNotificationLink(GetSQLCommand(
                string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)),
                inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Returns the first row as an object, or null. Any further rows are ignored.
        /// </summary>
        private static TBLPhoneNotificationLink doGetTBLPhoneNotificationLink(SqlCommand incmd)
        {
            using (SqlDataReader reader = incmd.ExecuteReader())
            {
                if (reader.HasRows == false)
                    return null;

                if (reader.Read() == false)
                    return null;

                return new TBLPhoneNotificationLink(reader);
            }
        }
        #endregion

        #region Insert Method

        /// <summary>
        /// Insert this Row
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Uses the inherited default CommandTimeout.
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }
            
        /// <summary>
        /// Insert this Row
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inCommandTimeout">CommandTimeout(s)</param>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            // InsertSQL stamps the times before execution, and a failed insert leaves those stamps
            // in place.
            using (SqlCommand tCommand = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int tUpCount = tCommand.ExecuteNonQuery();

                if (tUpCount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + tUpCount.ToString());
                }
            }
        }

        /// <summary>
        /// Writes the key, PhoneNotificationID into C22001, UserID into C22002 and SequenceNumber
        /// as an integer into C22101, then both timestamps and the count.
        /// </summary>
        private string InsertSQL()
        {
            // Creation and update times are set to the same moment for a newly inserted row.
            CreateTime         = UTCDateTime.NowDateTime;
            UpdateTime.DateTime = CreateTime.DateTime;

            return "insert into C22T " +
                    "(" +
                    "C22000," +
                    "C22001," +
                "C22002," +
                    "C22101," +
                    "C22901," +
                "C22902," +
                    "C22903" +
                    ")" +
                    " values " +
                    "(" +
                    DBTableSQLBase.SetDBString(PhoneNotificationLinkID) + "," +
                    DBTableSQLBase.SetDBString(PhoneNotificationID) + "," +
                DBTableSQLBase.SetDBString(UserID) + "," +
                    DBTableSQLBase.SetDBInt(SequenceNumber) + "," +
                    DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," +
                DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
                    DBTableSQLBase.SetDBInt(UpdateCount) +
                    ")";
        }

        #endregion

        #region Update Methods

        /// <summary>
        /// Update this Row
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Expects the object's own current UpdateCount.
            Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
        }

        /// <summary>
        /// Update this Row
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inUpCount">UpdateCount</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// Update this Row
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inUpCount">UpdateCount</param>
        /// <param name="inCommandTimeout">CommandTimeout(s)</param>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // The count and time are saved because UpdateSQL changes them before execution.
            int saveUpdateCount   = UpdateCount;
            UTCDateTime saveUpdateTime = new UTCDateTime(UpdateTime.DateTime);

            try
            {
                using (SqlCommand tCommand = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int tUpCount = tCommand.ExecuteNonQuery();

                    // Zero rows means the row was deleted or its C22903 no longer equals
                    // inUpCount. The saved values are put back before throwing.
                    if (tUpCount != 1)
                    {
                        UpdateCount = saveUpdateCount;
                        UpdateTime  = saveUpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + tUpCount.ToString());
                    }
                }
            }
            catch
            {
                // Any exception restores the saved count and time, then is rethrown unchanged.
                UpdateCount = saveUpdateCount;
                UpdateTime  = saveUpdateTime;
                throw;
            }
        }

        /// <summary>
        /// The SET clause includes PhoneNotificationID and UserID, so an update can point the link
        /// at different values, while the key C22000 stays fixed in the WHERE clause.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            UpdateCount++;
            UpdateTime = UTCDateTime.NowDateTime;

            return "UPDATE C22T SET " +
                        "C22001=" + DBTableSQLBase.SetDBString(PhoneNotificationID) + "," +
                    "C22002=" + DBTableSQLBase.SetDBString(UserID) + "," +
                        "C22101=" + DBTableSQLBase.SetDBInt(SequenceNumber) + "," +
                        "C22901=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," +
                    "C22902=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
                        "C22903=" + DBTableSQLBase.SetDBInt(UpdateCount) +
                    " WHERE C22000 = " + DBTableSQLBase.SetDBString(PhoneNotificationLinkID) +
                    " and   C22903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }

        #endregion

        #region Delete Methods

        /// <summary>
        /// Delete this Row
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Defaults to the current UpdateCount as the expected count.
            Delete(inUCSDBTransactionOwner, UpdateCount);
        }

        /// <summary>
        /// Delete this Row
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inUpCount">UpdateCount</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
            
        /// <summary>
        /// Delete this Row
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inUpCount">UpdateCount</param>
        /// <param name="inCommandTimeout">CommandTimeout(s)</param>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            // Deletes only when both the key and the count match, and leaves the object's
            // properties unchanged.
            using (SqlCommand tCommand = GetSQLCommand("Delete from C22T " +
                "WHERE C22000 = " + DBTableSQLBase.SetDBString(PhoneNotificationLinkID) +
                " and C22903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int tUpCount = tCommand.ExecuteNonQuery();

                // Any count other than one throws, as in Insert and Update.
                if (tUpCount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + tUpCount.ToString());
                }
            }
        }
        #endregion

        #region Constructor and Column Initialize
        /// <summary>
        /// Creates a link with a fresh GUID key and empty references that has not been saved yet.
        /// </summary>
        public TBLPhoneNotificationLink()
        {
            // all set to default and clear
            ClearRecord();
        }

        /// <summary>
        /// TBLPhoneNotificationLink
        /// </summary>
        /// <param name="inSqlReader">SqlDataReader</param>
        public TBLPhoneNotificationLink(SqlDataReader inSqlReader)
        {
            SetRecord(inSqlReader);
        }

        /// <summary>
        /// clear all member
        /// </summary>
        private void ClearRecord()
        {
            // Information
            PhoneNotificationLinkID        = GUID.GetGUID();
            PhoneNotificationID                = string.Empty;
            UserID                            = string.Empty;
            // The sequence starts at 1, and the two reference strings start empty until the caller
            // sets them.
            SequenceNumber                    = 1;
            CreateTime                        = UTCDateTime.InitialDateTime;
            UpdateTime                        = UTCDateTime.InitialDateTime;
            UpdateCount                        = 0;
        }

        /// <summary>
        /// set ResultSet of SqlDataReader to Memebr
        /// </summary>
        /// <param name="inSqlReader">SqlDataReader</param>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            // Maps columns by name from the row the reader is currently on.
            PhoneNotificationLinkID        = DBSQLControl.GetDBString(inSqlReader["C22000"]);
            PhoneNotificationID                = DBSQLControl.GetDBString(inSqlReader["C22001"]);
            UserID                            = DBSQLControl.GetDBString(inSqlReader["C22002"]);
            // The column is read as a string and parsed, although it is written with SetDBInt.
            // Text that is not an integer throws FormatException.
            SequenceNumber                    = int.Parse(DBSQLControl.GetDBString(inSqlReader["C22101"]));
            CreateTime                        = DBSQLControl.GetDBUTCDateTime(inSqlReader["C22901"]);
            UpdateTime                        = DBSQLControl.GetDBUTCDateTime(inSqlReader["C22902"]);
            UpdateCount                        = DBSQLControl.GetDBInt(inSqlReader["C22903"]);
        }
        #endregion


        #region Public Properties
        /// <summary>
        /// The key is set only by ClearRecord or SetRecord and identifies the row in Update and
        /// Delete.
        /// </summary>
        public string PhoneNotificationLinkID {get; private set;}
        /// <summary>
        /// Written to C22001. Nothing here checks that a C21T row with this value exists.
        /// </summary>
        public string PhoneNotificationID {get; set;}
        public string UserID {get; set;}
        public int SequenceNumber {get; set;}

        public UTCDateTime CreateTime {get; private set;}
        public UTCDateTime UpdateTime {get; private set;}

        /// <summary>
        /// This counter is matched against C22903 by Update and Delete, and UpdateSQL increments it
        /// on each update.
        /// </summary>
        public int UpdateCount {get; private set;}
        #endregion
    }
}
