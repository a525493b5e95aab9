/*
 * Maps rows of table E01T to TBLDTSDataset objects and writes them back using SQL text built by
 * string concatenation. Reads build a command with the inherited GetSQLCommand, then fill one
 * object per row through the SqlDataReader constructor. Writes require exactly one affected row.
 * Column E01903 (UpdateCount) acts as a row version: Update and Delete match on an expected count,
 * and Update raises the count before sending. The private Information property packs thirteen
 * settings into column E01900, and EncodeString packs the whole record into an encrypted string
 * that Restore_Insert and Restore_Update unpack.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
    public class TBLDTSDataset : TBLBaseOwner
	{
		#region Read
		#region GetRecord
        /// <summary>
        /// The {0} placeholder receives the output of DBTableSQLBase.SetDBString for the primary
        /// key, so that helper decides how the key appears in the SQL text.
        /// </summary>
        private const string c_UniqueSelect = "Select * From E01T Where E01000 = {0}";
        /// <summary>
        /// UPDLOCK holds an update lock on the matched row until the enclosing transaction ends,
        /// which is why only the transaction-owner overloads use this text.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From E01T with (UPDLOCK) Where E01000 = {0}";
        /// <summary>
        /// EncodeString and doSetEncodeString both pass this key to CryptoP2, so a string can be
        /// restored only if it was encoded with the same key.
        /// </summary>
        private const string c_EncodeKey = "ENCODE_KEY_PLACEHOLDER";
		#endregion
        #region List
		/// <summary>
		/// inSelect runs as given, so its result must contain every column SetRecord reads;
		/// otherwise the SqlDataReader indexer throws.
		/// </summary>
		public static TBLDTSDataset[] GetTBLDTSDatasets(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
		{
			return doGetTBLDTSDatasets(GetSQLCommand(inSelect,inUCSDBConnectOwner));
		}

		public static TBLDTSDataset[] GetTBLDTSDatasets(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
		{
			return doGetTBLDTSDatasets(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
		}

		public static TBLDTSDataset[] GetTBLDTSDatasets(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			return doGetTBLDTSDatasets(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
		}

		public static TBLDTSDataset[] GetTBLDTSDatasets(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
			return doGetTBLDTSDatasets(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
		}

		/// <summary>
		/// The list-returning overloads all funnel through this method; an empty result gives a
		/// zero-length array, not null.
		/// </summary>
		private static TBLDTSDataset[] doGetTBLDTSDatasets(SqlCommand incmd)
		{
            List<TBLDTSDataset> lt = new List<TBLDTSDataset>();
			using (SqlDataReader sqlReader = incmd.ExecuteReader())
			{
				while(sqlReader.Read())
				{
                    TBLDTSDataset rec = new TBLDTSDataset(sqlReader);
                    lt.Add(rec);
                }
            }
			return lt.ToArray();
		}
		#endregion
		#region Single
        public static TBLDTSDataset GetTBLDTSDataset(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
		{
            return doGetTBLDTSDataset(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
		}

        public static TBLDTSDataset GetTBLDTSDataset(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
		{
            return doGetTBLDTSDataset(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
		}

        public static TBLDTSDataset GetTBLDTSDataset(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
            return doGetTBLDTSDataset(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
		}

        public static TBLDTSDataset GetTBLDTSDataset(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
            return doGetTBLDTSDataset(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        public static TBLDTSDataset GetTBLDTSDatasetWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
            return doGetTBLDTSDataset(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
		}

        public static TBLDTSDataset GetTBLDTSDatasetWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
            return doGetTBLDTSDataset(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Returns null when nothing matches; if several rows match, only the first becomes a
        /// record and the rest are dropped when the reader is disposed.
        /// </summary>
        private static TBLDTSDataset doGetTBLDTSDataset(SqlCommand incmd)
		{
            using (SqlDataReader sqlReader = incmd.ExecuteReader())
			{
				if (!sqlReader.HasRows) return null;
				if (!sqlReader.Read()) return null;
                TBLDTSDataset rec = new TBLDTSDataset(sqlReader);
                return rec;
			}
		}
		#endregion
		#endregion
        #region Edit
        /// <summary>
        /// Uses the inherited CommandTimeout.
        /// </summary>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Insert(inUCSDBTransactionOwner, CommandTimeout);
		}

		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
			string UseSQL = InsertSQL();
			using (SqlCommand cmd = GetSQLCommand(UseSQL, inUCSDBTransactionOwner, inCommandTimeout))
			{
				int UpCount = cmd.ExecuteNonQuery();
				// Any count other than one, including zero, becomes an SQLNonQueryException.
				if (UpCount != 1)
				{
					throw new SQLNonQueryException("Insert Error : UpCount=" + UpCount.ToString());
				}
			}
		}

		/// <summary>
		/// Stamps CreateTime with the current time and copies that same instant into UpdateTime, so
		/// both columns start equal; UpdateCount is sent unchanged (0 for a record built by the
		/// parameterless constructor).
		/// </summary>
		private string InsertSQL()
		{
            CreateTime = UTCDateTime.NowDateTime;
            UpdateTime.DateTime = CreateTime.DateTime;
            return doGetInserSQL();
        }

        /// <summary>
        /// The column list and the value list must stay in the same order, because values are
        /// matched to columns by position only.
        /// </summary>
        private string doGetInserSQL()
        {
            return "insert into E01T (" +
                   "E01000" +
                   ",E01001" +
                   ",E01002" +
                   ",E01003" +
                   ",E01100" +
                   ",E01110" +
                   ",E01900" +
                   ",E01901" +
                   ",E01902" +
                   ",E01903" +
                   ") values (" +
                   DBTableSQLBase.SetDBString(DatasetID) +
                   "," + DBTableSQLBase.SetDBString(DatasetCD) +
                   "," + DBTableSQLBase.SetDBBoolString(AllowUpload) +
                   "," + DBTableSQLBase.SetDBInt((int)DTSDatasetType) +
                   "," + DBTableSQLBase.SetDBInt((int)DTSStorageType) +
                   "," + DBTableSQLBase.SetDBString_Null(AWSCertificateID) +
                   "," + DBTableSQLBase.SetDBString(Information) +
                   "," + DBTableSQLBase.SetDBUTCDateTime(CreateTime) +
                   "," + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) +
                   "," + DBTableSQLBase.SetDBInt(UpdateCount) +
                   ")";
        }

        /// <summary>
        /// Sends the object's own UpdateCount as the expected version, so the update succeeds only
        /// if the row still holds the count this object last read or wrote.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
        }

        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// Saves the count and a copy of UpdateTime so both can be put back on failure, leaving the
        /// object ready to retry with the same expected count. Example: the object holds 4,
        /// UpdateSQL raises it to 5 and the WHERE clause matches E01903 = 4; if another writer
        /// already moved the row to 5, zero rows match, the exception is thrown, and the object
        /// holds 4 again.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            int OldUpdateCount = UpdateCount;
            UTCDateTime OldUpdateTime = new UTCDateTime(UpdateTime.DateTime);
            try
            {
                string UseSQL = UpdateSQL(inUpCount);
                using (SqlCommand cmd = GetSQLCommand(UseSQL, inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int UpCount = cmd.ExecuteNonQuery();
                    if (UpCount != 1)
                    {
                        // Restores before throwing; the catch below restores again and rethrows,
                        // so exceptions raised by ExecuteNonQuery also leave the object unchanged.
                        UpdateCount = OldUpdateCount;
                        UpdateTime = OldUpdateTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + UpCount.ToString());
                    }
                }
            }
            catch
            {
                UpdateCount = OldUpdateCount;
                UpdateTime = OldUpdateTime;
                throw;
            }
        }

        /// <summary>
        /// Must run before doGetUpadateSQL because the SET clause writes the raised count and new
        /// time, while the WHERE clause uses the caller's inUpCount.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            UpdateCount++;
            UpdateTime = UTCDateTime.NowDateTime;
            return doGetUpadateSQL(inUpCount);
        }

        /// <summary>
        /// E01000 appears only in the WHERE clause, so an update never changes the key; CreateTime
        /// is rewritten with whatever value the object holds.
        /// </summary>
        private string doGetUpadateSQL(int inUpCount)
        {
            return "UPDATE E01T SET " +
                   "E01001=" + DBTableSQLBase.SetDBString(DatasetCD) +
                   ",E01002=" + DBTableSQLBase.SetDBBoolString(AllowUpload) +
                   ",E01003=" + DBTableSQLBase.SetDBInt((int)DTSDatasetType) +
                   ",E01100=" + DBTableSQLBase.SetDBInt((int)DTSStorageType) +
                   ",E01110=" + DBTableSQLBase.SetDBString_Null(AWSCertificateID) +
                   ",E01900=" + DBTableSQLBase.SetDBString(Information) +
                   ",E01901=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime) +
                   ",E01902=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) +
                   ",E01903=" + DBTableSQLBase.SetDBInt(UpdateCount) +
                   " WHERE " +
                   "E01000 = " + DBTableSQLBase.SetDBString(DatasetID) +
                   " and   E01903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Delete(inUCSDBTransactionOwner, UpdateCount);
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }

        /// <summary>
        /// The object itself is not changed; zero matching rows, meaning the row is gone or its
        /// version has moved, throws an SQLNonQueryException.
        /// </summary>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            string UseSQL = "Delete from E01T WHERE " +
                            "E01000 = " + DBTableSQLBase.SetDBString(DatasetID) +
                            " and E01903 = " + DBTableSQLBase.SetDBInt(inUpCount);
            using (SqlCommand cmd = GetSQLCommand(UseSQL, inUCSDBTransactionOwner, inCommandTimeout))
            {
                int UpCount = cmd.ExecuteNonQuery();
                if (UpCount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + UpCount.ToString());
                }
            }
        }

        /// <summary>
        /// Overwrites the column-backed properties from the decoded string, including DatasetID,
        /// the two times and UpdateCount, and inserts them as they are; unlike Insert, no
        /// timestamps are stamped.
        /// </summary>
        public void Restore_Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, string inDatasetID, string inEncodeString)
        {
            doSetEncodeString(inDatasetID, inEncodeString);
            using (SqlCommand cmd = GetSQLCommand(doGetInserSQL(), inUCSDBTransactionOwner, CommandTimeout))
            {
                int UpCount = cmd.ExecuteNonQuery();
                if (UpCount != 1)
                {
                    throw new SQLNonQueryException("Restore_Insert  Error : UpCount=" + UpCount.ToString());
                }
            }
        }

        public void Restore_Update(UCSDBTransactionOwner inUCSDBTransactionOwner, string inDatasetID, string inEncodeString)
        {
            // Captured before decoding, so the WHERE clause matches the version this object held,
            // while the SET clause writes the count carried in the string. Example: the object
            // holds 7 and the string carries 3, giving SET E01903=3 ... WHERE E01903 = 7. No
            // object state is rolled back on failure.
            int OldUpdateCount = UpdateCount;
            doSetEncodeString(inDatasetID, inEncodeString);
            using (SqlCommand cmd = GetSQLCommand(doGetUpadateSQL(OldUpdateCount), inUCSDBTransactionOwner, CommandTimeout))
            {
                int UpCount = cmd.ExecuteNonQuery();
                if (UpCount != 1)
                {
                    throw new SQLNonQueryException("Restore_Update Error : UpCount=" + UpCount.ToString());
                }
            }
        }

        /// <summary>
        /// Field positions mirror EncodeString: slots 0 to 5 hold core columns, 6 to 8 are skipped,
        /// 9 holds Information, and 10 to 12 hold the times and count. bool.Parse and int.Parse
        /// throw FormatException on a malformed field.
        /// </summary>
        private void doSetEncodeString(string inDatasetID, string inEncodeString)
        {
            CryptoP2 lcrypto = new CryptoP2(c_EncodeKey);
            BSTRX lb = new BSTRX(lcrypto.Decode(inEncodeString), BSTRX.StringStyle.Plain);
            DatasetID = lb[0];
            DatasetCD = lb[1];
            AllowUpload = bool.Parse(lb[2]);
            DTSDatasetType = (DTSDatasetTypeCode)int.Parse(lb[3]);
            DTSStorageType = (DTSStorageTypeCode)int.Parse(lb[4]);
            AWSCertificateID = lb[5];
            // Assigning Information runs its setter, which fills all thirteen settings properties
            // from the packed value.
            Information = lb[9];
            CreateTime = new UTCDateTime(lb[10]);
            UpdateTime = new UTCDateTime(lb[11]);
            UpdateCount = int.Parse(lb[12]);
        }
        #endregion
        #region constructor
        /// <summary>
        /// A new record gets a fresh GUID as DatasetID plus default settings; Information is
        /// computed from those defaults whenever it is read.
        /// </summary>
        public TBLDTSDataset()
        {
            ClearRecord();
        }

        public TBLDTSDataset(SqlDataReader inSqlReader)
        {
            SetRecord(inSqlReader);
        }

        /// <summary>
        /// Information is not assigned here because its getter builds the value from the settings
        /// properties set below.
        /// </summary>
        private void ClearRecord()
        {
            DatasetID = GUID.GetGUID();
            DatasetCD = string.Empty;
            AllowUpload = true;
            DTSDatasetType = DTSDatasetTypeCode.Standard;
            DTSStorageType = DTSStorageTypeCode.Standard;
            AWSCertificateID = string.Empty;
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            UpdateCount = 0;
            DatasetName = string.Empty;
            UploadTimeoutMinutes = 10;
            UploadTimeoutRepeatMinutes = 30;
            DownloadTimeoutMinutes = 10;
            DownloadTimeoutRepeatMinutes = 30;
            AllowUploadOtherLinkUsers = false;
            AllowDownloadOtherLinkUsers = false;
            DataExpireDays = -1;
            DataMaximumGeneration = -1;
            AllowPipelineDownload = false;
            S3ServerSideEncoding = false;
            S3RegionSystemName = string.Empty;
            S3BucketName = string.Empty;
        }

        /// <summary>
        /// Only the ten E01T columns are read; the settings properties are filled indirectly when
        /// Information's setter unpacks column E01900.
        /// </summary>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            DatasetID = DBSQLControl.GetDBString(inSqlReader["E01000"]);
            DatasetCD = DBSQLControl.GetDBString(inSqlReader["E01001"]);
            AllowUpload = DBSQLControl.GetDBBoolString(inSqlReader["E01002"]);
            DTSDatasetType = (DTSDatasetTypeCode)DBSQLControl.GetDBInt(inSqlReader["E01003"]);
            DTSStorageType = (DTSStorageTypeCode)DBSQLControl.GetDBInt(inSqlReader["E01100"]);
            // A database null in E01110 becomes an empty string.
            AWSCertificateID = DBSQLControl.GetDBString_Null(inSqlReader["E01110"], string.Empty);
            Information = DBSQLControl.GetDBString(inSqlReader["E01900"]);
            CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["E01901"]);
            UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["E01902"]);
            UpdateCount = DBSQLControl.GetDBInt(inSqlReader["E01903"]);
        }
        #endregion
        #region AllEncode/Decode
        /// <summary>
        /// Builds a new encrypted string on every read. Slots 6 to 8 are written empty so that
        /// later slots keep the positions doSetEncodeString expects. SaveDateTimeWithMillisec keeps
        /// milliseconds, so restored times can match the stored row.
        /// </summary>
        public string EncodeString
        {
            get
            {
                BSTRX lb = new BSTRX(13);
                lb[0] = DatasetID;
                lb[1] = DatasetCD;
                lb[2] = AllowUpload.ToString();
                lb[3] = ((int)DTSDatasetType).ToString();
                lb[4] = ((int)DTSStorageType).ToString();
                lb[5] = AWSCertificateID;
                lb[6] = string.Empty;
                lb[7] = string.Empty;
                lb[8] = string.Empty;
                lb[9] = Information;
                lb[10] = CreateTime.SaveDateTimeWithMillisec;
                lb[11] = UpdateTime.SaveDateTimeWithMillisec;
                lb[12] = UpdateCount.ToString();
                CryptoP2 lcrypto = new CryptoP2(c_EncodeKey);
                return lcrypto.Encode(lb.Plain);
            }
        }
        #endregion
        #region property
        #region NotManage
        /// <summary>
        /// Only ClearRecord, SetRecord and doSetEncodeString assign the key.
        /// </summary>
        public string DatasetID
        {
            get;
            private set;
        }

        public string DatasetCD
        {
            get;
            set;
        }

        #endregion
        public bool AllowUpload
        {
            get;
            set;
        }

        public DTSDatasetTypeCode DTSDatasetType
        {
            get;
            set;
        }

        public DTSStorageTypeCode DTSStorageType
        {
            get;
            set;
        }

        public string AWSCertificateID
        {
            get;
            set;
        }

        #region NotManage
        public UTCDateTime CreateTime
        {
            get;
            private set;
        }

        public UTCDateTime UpdateTime
        {
            get;
            private set;
        }

        /// <summary>
        /// Row version; only SetRecord, ClearRecord, doSetEncodeString, UpdateSQL and Update's
        /// rollback change it.
        /// </summary>
        public int UpdateCount
        {
            get;
            private set;
        }

        /// <summary>
        /// Has no backing field: each read packs the thirteen settings into one Base64Extension
        /// string, and each write splits one back out in the same order. Reordering either side
        /// breaks values already stored.
        /// </summary>
        private string Information
        {
            get
            {
                BSTRX lb = new BSTRX(13);
                lb[0] = DatasetName;
                lb[1] = UploadTimeoutMinutes.ToString();
                lb[2] = UploadTimeoutRepeatMinutes.ToString();
                lb[3] = DownloadTimeoutMinutes.ToString();
                lb[4] = DownloadTimeoutRepeatMinutes.ToString();
                lb[5] = AllowUploadOtherLinkUsers.ToString();
                lb[6] = AllowDownloadOtherLinkUsers.ToString();
                lb[7] = DataExpireDays.ToString();
                lb[8] = DataMaximumGeneration.ToString();
                lb[9] = AllowPipelineDownload.ToString();
                lb[10] = S3ServerSideEncoding.ToString();
                lb[11] = S3RegionSystemName;
                lb[12] = S3BucketName;
                return lb.Base64Extension;
            }

            set
            {
                BSTRX lb = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                DatasetName = lb[0];
                UploadTimeoutMinutes = int.Parse(lb[1]);
                UploadTimeoutRepeatMinutes = int.Parse(lb[2]);
                DownloadTimeoutMinutes = int.Parse(lb[3]);
                DownloadTimeoutRepeatMinutes = int.Parse(lb[4]);
                AllowUploadOtherLinkUsers = bool.Parse(lb[5]);
                AllowDownloadOtherLinkUsers = bool.Parse(lb[6]);
                DataExpireDays = int.Parse(lb[7]);
                DataMaximumGeneration = int.Parse(lb[8]);
                AllowPipelineDownload = bool.Parse(lb[9]);
                S3ServerSideEncoding = bool.Parse(lb[10]);
                S3RegionSystemName = lb[11];
                S3BucketName = lb[12];
            }
        }

        #endregion
        public string DatasetName
        {
            get;
            set;
        }

        public int UploadTimeoutMinutes
        {
            get;
            set;
        }

        public int UploadTimeoutRepeatMinutes
        {
            get;
            set;
        }

        public int DownloadTimeoutMinutes
        {
            get;
            set;
        }

        public int DownloadTimeoutRepeatMinutes
        {
            get;
            set;
        }

        public bool AllowUploadOtherLinkUsers
        {
            get;
            set;
        }

        public bool AllowDownloadOtherLinkUsers
        {
            get;
            set;
        }

        public int DataExpireDays
        {
            get;
            set;
        }

        public int DataMaximumGeneration
        {
            get;
            set;
        }

        public bool AllowPipelineDownload
        {
            get;
            set;
        }

        public bool S3ServerSideEncoding
        {
            get;
            set;
        }

        public string S3RegionSystemName
        {
            get;
            set;
        }

        public string S3BucketName
        {
            get;
            set;
        }
        #endregion
        /// <summary>
        /// Uses the inherited CommandTimeout.
        /// </summary>
        public static TBLDTSDataset[] GetTBLDTSDatasetPage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return GetTBLDTSDatasetPage(inSelect,inRowNumber, inOffset,inUCSDBConnectOwner, CommandTimeout);
        }

        /// <summary>
        /// The paged SQL comes from PageControl.GetPageControlSelectString, which receives
        /// inRowNumber and inOffset unchanged; rows are turned into records the same way as in
        /// doGetTBLDTSDatasets.
        /// </summary>
        public static TBLDTSDataset[] GetTBLDTSDatasetPage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            List<TBLDTSDataset> lt = new List<TBLDTSDataset>();
            using (SqlCommand cmd = GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset), inUCSDBConnectOwner, inCommandTimeout))
            {
                using (SqlDataReader sqlReader = cmd.ExecuteReader())
                {
                    while (sqlReader.Read())
                    {
                        TBLDTSDataset rec = new TBLDTSDataset(sqlReader);
                        lt.Add(rec);
                        sqlReader.NextResult();
                    }
                }
            }
            return lt.ToArray();
        }
    }
}
