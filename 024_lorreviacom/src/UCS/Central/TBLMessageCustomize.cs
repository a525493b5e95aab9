/*
 * Maps rows of table C99T, keyed by C99000, to TBLMessageCustomize objects and writes them back.
 * Static Get methods run a select through TBLBaseOwner.GetSQLCommand on either a connection owner
 * or a transaction owner, and build one object per row with SetRecord. Instance Insert, Update and
 * Delete build SQL text from the properties. C99903 serves as a row version: Update and Delete
 * only touch the row whose C99903 equals the expected count. Every write raises
 * SQLNonQueryException unless exactly one row changes. Subject and Body are packed together into
 * column C99301 by the private Information property.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    public class TBLMessageCustomize : TBLBaseOwner
    {
        // ----- SELECT文 -----
        // ----- GET関係 -----
        // 検索文字列　ユニークなフィールド、もしくはフィールド列でWhere条件に利用する箇所  C99000 が プライマリ
        private const string c_UniqueSelect = "Select * From C99T Where C99000 = {0}";
        /// <summary>
        /// UPDLOCK keeps an update lock on the row until the transaction ends, so only the
        /// overloads taking a transaction owner use this query.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From C99T with (UPDLOCK) Where C99000 = {0}"; // WITH(UPDLOCK)


        /// <summary>
        /// inSelect is a complete query run as given. Every row it returns becomes one object, so
        /// it must return the C99 columns SetRecord reads.
        /// </summary>
        public static TBLMessageCustomize[] GetTBLMessageCustomizes(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return doGetTBLMessageCustomizes(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }

        public static TBLMessageCustomize[] GetTBLMessageCustomizes(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLMessageCustomizes(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLMessageCustomize[] GetTBLMessageCustomizes(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLMessageCustomizes(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }

        public static TBLMessageCustomize[] GetTBLMessageCustomizes(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLMessageCustomizes(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Reads all rows into a list before returning, so the reader is closed once the array
        /// exists. No rows gives an empty array, not null.
        /// </summary>
        private static TBLMessageCustomize[] doGetTBLMessageCustomizes(SqlCommand incmd)
        {
            List<TBLMessageCustomize> aList = new List<TBLMessageCustomize>();

            using (SqlDataReader aSqlReader = incmd.ExecuteReader())
            while (aSqlReader.Read())
            {
                TBLMessageCustomize aTBLMessageCustomize = new TBLMessageCustomize(aSqlReader);
                aList.Add(aTBLMessageCustomize);
            }

            return aList.ToArray();
        }

        public static TBLMessageCustomize GetTBLMessageCustomize(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            // The key is formatted into the query through DBTableSQLBase.SetDBString, not passed
            // as a parameter.
            return doGetTBLMessageCustomize(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }

        public static TBLMessageCustomize GetTBLMessageCustomize(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLMessageCustomize(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }

        public static TBLMessageCustomize GetTBLMessageCustomize(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLMessageCustomize(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLMessageCustomize GetTBLMessageCustomize(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLMessageCustomize(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Must run inside a transaction so that the update lock lasts until that transaction
        /// commits or rolls back.
        /// </summary>
        public static TBLMessageCustomize GetTBLMessageCustomizeWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLMessageCustomize(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }

        public static TBLMessageCustomize GetTBLMessageCustomizeWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLMessageCustomize(TBLBaseOwner.GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Returns null when the key matches no row. Only the first row read is used.
        /// </summary>
        private static TBLMessageCustomize doGetTBLMessageCustomize(SqlCommand incmd)
        {
            using (SqlDataReader aSqlReader = incmd.ExecuteReader())
            {
                if (!aSqlReader.HasRows) return null;
                if (!aSqlReader.Read()) return null;
                return new TBLMessageCustomize(aSqlReader);
            }
        }

        // 使い方は、GetDataReaderActionを参照願います。
        public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, string inSelect)
        {
            // The reader is returned open, so the caller owns it and must dispose it.
            return TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBConnectOwner).ExecuteReader();
        }

        // 使い方は、GetDataReaderActionを参照願います。
        public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, string inSelect, int inCommandTimeout)
        {
            return TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout).ExecuteReader();
        }

        // 使い方は、GetDataReaderActionを参照願います。
        public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect)
        {
            return TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBTransactionOwner).ExecuteReader();
        }

        // 使い方は、GetDataReaderActionを参照願います。
        public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect, int inCommandTimeout)
        {
            return TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout).ExecuteReader();
        }

        // ----- 基本メソッド -----
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            this.Insert(inUCSDBConnectOwner, CommandTimeout);
        }

        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            // InsertSQL also sets CreateTime and UpdateTime on this object, even if the insert
            // then fails.
            using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
            {
                int aUpCount = cmd.ExecuteNonQuery();
                // Anything other than exactly one inserted row is reported as an error.
                if (aUpCount != 1) throw new SQLNonQueryException("Insert Error : UpCount=" + aUpCount.ToString());
            }
        }

        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            this.Insert(inUCSDBTransactionOwner, CommandTimeout);
        }

        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int aUpCount = cmd.ExecuteNonQuery();
                if (aUpCount != 1) throw new SQLNonQueryException("Insert Error : UpCount=" + aUpCount.ToString());
            }
        }

        // 使い方は、StatusUpdateActionを参照願います。
        public static void StatusUpdate(UCSDBConnectOwner inUCSDBConnectOwner, string inMessageCustomizeID, ConsoleStatusTypeCode inConsoleStatusType, string inRemarks)
        {
            // Static and bound only to the key. It raises C99903 by one in SQL and checks no
            // version. An instance loaded earlier still holds the old count, so its later Update
            // or Delete matches no row and throws.
            using (SqlCommand cmd = GetSQLCommand(string.Format(
                "UPDATE C99T SET C99002={0}, C99201={1}, C99902={2}, C99903=C99903+1 WHERE C99000={3}",
                ((int)inConsoleStatusType).ToString(),
                DBTableSQLBase.SetDBBase64ExtensionString(inRemarks),
                DBTableSQLBase.SetDBUTCDateTime(UTCDateTime.NowDateTime),
                DBTableSQLBase.SetDBString(inMessageCustomizeID))
                , inUCSDBConnectOwner))
            {
                int aUpCount = cmd.ExecuteNonQuery();
                // A key that matches no row gives a count of 0 and throws.
                if (aUpCount != 1) throw new SQLNonQueryException("StatusUpdate Error UpdateCount=" + aUpCount.ToString());
            }
        }

        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
        {
            this.Update(inUCSDBConnectOwner, inUpCount, CommandTimeout);
        }

        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
        {
            // UpdateSQL raises UpdateCount and replaces UpdateTime before the command runs. These
            // saved copies let a failed update leave the object as it was, so it can be retried.
            int aStoreUpdateCount = this.UpdateCount;
            UTCDateTime aStoreTime = new UTCDateTime(this.UpdateTime.DateTime);
            try
            {
                // Example: with UpdateCount 3 and inUpCount 3, the SQL sets C99903=4 where
                // C99903=3. If another writer has already moved the row to 4, no row matches, the
                // count 0 throws, and UpdateCount goes back to 3.
                using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
                {
                    int aUpCount = cmd.ExecuteNonQuery();
                    if (aUpCount != 1)
                    {
                        this.UpdateCount = aStoreUpdateCount;
                        this.UpdateTime = aStoreTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + aUpCount.ToString());
                    }
                }
            }
            catch
            {
                // Also covers exceptions from building or running the command. After the explicit
                // throw above, this restores the same values a second time, which has no further
                // effect.
                this.UpdateCount = aStoreUpdateCount;
                this.UpdateTime = aStoreTime;
                throw;
            }
        }

        public void Update(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // The count loaded from the row is the expected version, so this succeeds only if no
            // one else has updated the row since it was read.
            this.Update(inUCSDBConnectOwner, this.UpdateCount);
        }

        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            this.Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            int aStoreUpdateCount = this.UpdateCount;
            UTCDateTime aStoreTime = new UTCDateTime(this.UpdateTime.DateTime);
            try
            {
                // Same optimistic check as the connection overload, run inside the caller's
                // transaction. Rolling back is left to the transaction owner.
                using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int aUpCount = cmd.ExecuteNonQuery();
                    if (aUpCount != 1)
                    {
                        this.UpdateCount = aStoreUpdateCount;
                        this.UpdateTime = aStoreTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + aUpCount.ToString());
                    }
                }
            }
            catch
            {
                this.UpdateCount = aStoreUpdateCount;
                this.UpdateTime = aStoreTime;
                throw;
            }
        }

        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            this.Update(inUCSDBTransactionOwner, this.UpdateCount, CommandTimeout);
        }

        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
        {
            this.Delete(inUCSDBConnectOwner, inUpCount, CommandTimeout);
        }

        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
        {
            // The row is deleted only if C99903 still equals inUpCount. A stale count or a missing
            // key deletes nothing and throws.
            using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand("Delete from C99T where C99000 = " + DBTableSQLBase.SetDBString(this.MessageCustomizeID) + " and C99903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
            {
                int aUpCount = cmd.ExecuteNonQuery();
                if (aUpCount != 1) throw new SQLNonQueryException("Delete Error : UpCount=" + aUpCount.ToString());
            }
        }

        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Uses the count held by this object. After a successful Update that count already
            // includes its increment, so it matches the row.
            this.Delete(inUCSDBConnectOwner, this.UpdateCount);
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            this.Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand("Delete from C99T where C99000 = " + DBTableSQLBase.SetDBString(this.MessageCustomizeID) + " and C99903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int aUpCount = cmd.ExecuteNonQuery();
                if (aUpCount != 1) throw new SQLNonQueryException("Delete Error : UpCount=" + aUpCount.ToString());
            }
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            this.Delete(inUCSDBTransactionOwner, this.UpdateCount);
        }

        // ----- コンストラクタ関連 -----
        public TBLMessageCustomize()
        {
            // A new record gets a fresh ID from GUID.GetGUID, empty text, IsEnable true, initial
            // times and UpdateCount 0.
            this.ClearRecord();
        }

        public TBLMessageCustomize(SqlDataReader inSqlReader)
        {
            this.SetRecord(inSqlReader);
        }

        // ----- ServiceSQL文 -----
        private string InsertSQL()
        {
            // Both columns get the same instant. UpdateTime keeps its object and only its DateTime
            // value is replaced.
            CreateTime = UTCDateTime.NowDateTime; // CreateTime と UpdateTimeを合わせる
            UpdateTime.DateTime = CreateTime.DateTime;

            // UpdateCount is written as it stands, 0 for a record made by the default constructor.
            // C99301 holds Subject and Body, packed by Information.
            string aSQL = "insert into C99T (C99000,C99001,C99002,C99301,C99901,C99902,C99903) values (" +
                DBTableSQLBase.SetDBString(this.MessageCustomizeID) + "," +
                DBTableSQLBase.SetDBString(this.MessageCD) + "," +
                DBTableSQLBase.SetDBBoolString(this.IsEnable) + "," +
                DBTableSQLBase.SetDBString(this.Information) + "," +
                DBTableSQLBase.SetDBUTCDateTime(this.CreateTime) + "," +
                DBTableSQLBase.SetDBUTCDateTime(this.UpdateTime) + "," +
                DBTableSQLBase.SetDBInt(this.UpdateCount) + ")";

            return aSQL;
        }

        private string UpdateSQL(int inUpCount)
        {
            // These changes happen before the SQL runs. This is why the Update methods save and
            // restore UpdateCount and UpdateTime.
            UpdateCount += 1;
            UpdateTime = UTCDateTime.NowDateTime;

            // CreateTime is written back unchanged. The WHERE clause pairs the key with the
            // expected count, while the SET clause writes the raised count.
            string aSQL = "UPDATE C99T SET " + 
                "C99001=" + DBTableSQLBase.SetDBString(this.MessageCD) + "," +
                "C99002=" + DBTableSQLBase.SetDBBoolString(this.IsEnable) + "," +
                "C99301=" + DBTableSQLBase.SetDBString(this.Information) + "," +
                "C99901=" + DBTableSQLBase.SetDBUTCDateTime(this.CreateTime) + "," +
                "C99902=" + DBTableSQLBase.SetDBUTCDateTime(this.UpdateTime) + "," +
                "C99903=" + DBTableSQLBase.SetDBInt(this.UpdateCount) + 
                " WHERE C99000 = " + DBTableSQLBase.SetDBString(this.MessageCustomizeID) + 
                " and   C99903 = " + DBTableSQLBase.SetDBInt(inUpCount);

            return aSQL;
        }

        // ----- 基本メソッド -----
        private void ClearRecord()
        {
            // Subject and Body are set directly, because Information is computed from them.
            this.MessageCustomizeID = GUID.GetGUID();
            this.MessageCD = string.Empty;
            this.IsEnable = true;
            this.Subject = string.Empty;
            this.Body = string.Empty;
            this.CreateTime = UTCDateTime.InitialDateTime;
            this.UpdateTime = UTCDateTime.InitialDateTime;
            this.UpdateCount = 0;
        }

        private void SetRecord(SqlDataReader inSqlReader)
        {
            // The column names must match the select used to read the row; a missing column makes
            // the reader indexer throw.
            this.MessageCustomizeID = DBSQLControl.GetDBString(inSqlReader["C99000"]);
            this.MessageCD = DBSQLControl.GetDBString(inSqlReader["C99001"]);
            this.IsEnable = DBSQLControl.GetDBBoolString(inSqlReader["C99002"]);
            // The Information setter splits C99301 back into Subject and Body.
            this.Information = DBSQLControl.GetDBString(inSqlReader["C99301"]);
            this.CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C99901"]);
            this.UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C99902"]);
            this.UpdateCount = DBSQLControl.GetDBInt(inSqlReader["C99903"]);
        }

        // ----- Property関連 -----
        // =====  C99 MessageCustomize　=====
        // C99000 
        public string MessageCustomizeID
        {
            get;
            private set;
        }

        // C99001
        public string MessageCD
        {
            get;
            set;
        }

        // C99002
        public bool IsEnable
        {
            get;
            set;
        }

        // C99901
        public UTCDateTime CreateTime
        {
            get;
            private set;
        }

        // C99902
        public UTCDateTime UpdateTime
        {
            get;
            private set;
        }

        // C99903
        public int UpdateCount
        {
            get;
            private set;
        }

        // C99301
        private string Information
        {
            get
            {
                // Item 0 is Subject and item 1 is Body, the same order the setter reads.
                BSTRX aEncoder = new BSTRX(2);
                aEncoder[0] = this.Subject;
                aEncoder[1] = this.Body;

                return aEncoder.Base64Extension;
            }
            set
            {
                // An empty or null column gives empty Subject and Body, not a decode error.
                if (string.IsNullOrEmpty(value))
                {
                    this.Subject = string.Empty;
                    this.Body = string.Empty;
                    return;
                }

                BSTRX aDecoder = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                this.Subject = aDecoder[0];
                this.Body = aDecoder[1];
            }
        }

        // Information(Subject)
        public string Subject
        {
            get;
            set;
        }

        // Information(Body)
        public string Body
        {
            get;
            set;
        }

        // ----- Order-By Select -----
        public static TBLMessageCustomize[] GetTBLMessageCustomizePage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return GetTBLMessageCustomizePage(inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, CommandTimeout);
        }

        public static TBLMessageCustomize[] GetTBLMessageCustomizePage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            List<TBLMessageCustomize> aList = new List<TBLMessageCustomize>();
            // PageControl.GetPageControlSelectString builds the paged query from inSelect,
            // inRowNumber and inOffset.
            using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset), inUCSDBConnectOwner, inCommandTimeout))
            {
                using (SqlDataReader aDataReader = cmd.ExecuteReader())
                {
                    while (aDataReader.Read()) { aList.Add(new TBLMessageCustomize(aDataReader)); aDataReader.NextResult(); }
                }
            }

            return aList.ToArray();
        }
    }
}
