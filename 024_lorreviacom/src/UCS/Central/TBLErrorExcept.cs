/*
 * Maps rows of table A21T to objects and back by building SQL text for select, insert, update and
 * delete. Every read goes through DB2Object, which picks the TBLErrorExcept_EventLog or
 * TBLErrorExcept_TextLog subclass from column A21101. Every write runs on a transaction owner,
 * requires exactly one affected row, and then calls TBLDefineUp.UpdateDefineUp for the node and
 * select tags involved. The NodeID and SelectTags setters keep the first earlier value, so Update
 * can also report the old node and tags; these before-values are cleared after writes. The
 * callback registered through SetCallBack is invoked first by InsertSQL, UpdateSQL and the
 * EncodeString getter, so it must be set before any of them runs.
 */
using System;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// A21 ErrorExcept Table
	/// </summary>
	public class TBLErrorExcept : TBLBaseOwner_SelectTags
	{
		//Constants
		private const string c_UniqueSelect = "Select * From A21T Where A21000 = {0}";
		/// <summary>
		/// Same single-row select with an UPDLOCK hint, used only by GetTBLErrorExceptWithLock,
		/// which always runs it on the caller's transaction so the lock lasts as long as that
		/// transaction.
		/// </summary>
		private const string c_UniqueSelectLock = "Select * From A21T with (UPDLOCK) Where A21000 = {0}";
		//DB SelectTags
		private CallBackMethod m_GetErrorExceptValue;
		//DB Table
		private string m_ErrorExceptID;
		private string m_NodeID;
		private bool m_IsEnable;
		private ErrorExceptTypeCode m_ErrorExceptType;
		private string m_ErrorExceptValue;
		private UTCDateTime m_ServiceStartTime;
		private UTCDateTime m_ServiceEndTime;
		private UTCDateTime m_CreateTime;
		private UTCDateTime m_UpdateTime;
		/// <summary>
		/// Optimistic concurrency counter: Update and Delete match it in their WHERE clause against
		/// column A21903, and UpdateSQL raises it by one before writing.
		/// </summary>
		private int m_UpdateCount;
		//Before Record
		private string m_BeforeNodeID;
		/// <summary>
		/// A null before-value means that field has not changed since the last write; the setters
		/// fill it at most once, and doClearBefore resets both fields.
		/// </summary>
		private string[] m_BeforeSelectTags;

		#region GetRecords

		/// <summary>
		/// SQLSelect Command
		/// </summary>
		public static TBLErrorExcept[] GetTBLErrorExcepts(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
			=> doGetTBLErrorExcepts(GetSQLCommand(inSelect, inUCSDBConnectOwner));

		/// <summary>
		/// SQLSelect Command
		/// </summary>
		public static TBLErrorExcept[] GetTBLErrorExcepts(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
			=> doGetTBLErrorExcepts(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));

		/// <summary>
		/// SQLSelect Command
		/// </summary>
		public static TBLErrorExcept[] GetTBLErrorExcepts(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
			=> doGetTBLErrorExcepts(GetSQLCommand(inSelect, inUCSDBTransactionOwner));

		/// <summary>
		/// SQLSelect Command
		/// </summary>
		public static TBLErrorExcept[] GetTBLErrorExcepts(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
			=> doGetTBLErrorExcepts(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));

		/// <summary>
		/// Reads every row the command returns, in reader order, and returns an empty array when
		/// there are none.
		/// </summary>
		private static TBLErrorExcept[] doGetTBLErrorExcepts(SqlCommand incmd)
		{
			System.Collections.Generic.List<TBLErrorExcept> tmpRecords = new System.Collections.Generic.List<TBLErrorExcept>();

			using (SqlDataReader tmpSqlReader = incmd.ExecuteReader())
			{
				while (tmpSqlReader.Read())
				{
					TBLErrorExcept tmpRecord = DB2Object(tmpSqlReader);

					tmpRecords.Add(tmpRecord);
				}
			}//using

			return tmpRecords.ToArray();
		}

		private static TBLErrorExcept DB2Object(SqlDataReader inSqlReader)
		{
			// The stored type code alone decides which subclass is built; the subclass
			// constructors receive the reader positioned on the current row.
			ErrorExceptTypeCode tmpErrorExceptType = (ErrorExceptTypeCode)DBSQLControl.GetDBInt(inSqlReader["A21101"]);

			if (tmpErrorExceptType == ErrorExceptTypeCode.EventLog)
			{
				return new TBLErrorExcept_EventLog(inSqlReader);
			}
			if (tmpErrorExceptType == ErrorExceptTypeCode.TextLog)
			{
				return new TBLErrorExcept_TextLog(inSqlReader);
			}

			// Any other type code throws, so one unexpected row makes the whole list read fail
			// instead of being skipped.
			throw new DBUserException("TBLErrorExcept ErrorExceptType Error");
		}

		/// <summary>
		/// Get Unique Record
		/// </summary>
		public static TBLErrorExcept GetTBLErrorExcept(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
			=> doGetTBLErrorExcept(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));

		/// <summary>
		/// Get Unique Record
		/// </summary>
		public static TBLErrorExcept GetTBLErrorExcept(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
			=> doGetTBLErrorExcept(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));

		/// <summary>
		/// Get Unique Record
		/// </summary>
		public static TBLErrorExcept GetTBLErrorExcept(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
			=> doGetTBLErrorExcept(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));

		/// <summary>
		/// Get Unique Record
		/// </summary>
		public static TBLErrorExcept GetTBLErrorExcept(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
			=> doGetTBLErrorExcept(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));

		/// <summary>
		/// Get Unique Record with Lock
		/// </summary>
		public static TBLErrorExcept GetTBLErrorExceptWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
			=> doGetTBLErrorExcept(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));

		/// <summary>
		/// Get Unique Record with Lock
		/// </summary>
		public static TBLErrorExcept GetTBLErrorExceptWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
			=> doGetTBLErrorExcept(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));

		/// <summary>
		/// Returns null when the query gives no row; if more than one row matches, only the first
		/// is turned into an object.
		/// </summary>
		private static TBLErrorExcept doGetTBLErrorExcept(SqlCommand incmd)
		{
			using (SqlDataReader tmpSqlReader = incmd.ExecuteReader())
			{
				if (tmpSqlReader.HasRows == false)
				{
					return null;
				}

				if (tmpSqlReader.Read() == false)
				{
					return null;
				}

				return DB2Object(tmpSqlReader);
			}//using
		}

		#endregion

		#region Update

		/// <summary>
		/// Insert this Record
		/// </summary>
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
			=> Insert(inUCSDBTransactionOwner, CommandTimeout);

		/// <summary>
		/// Insert this Record
		/// </summary>
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
			// The command always uses a transaction owner, so the insert and the DefineUp
			// notification that follows are part of the same transaction.
			using (SqlCommand tmpSQLCommand = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
			{
				int tmpUpCount = tmpSQLCommand.ExecuteNonQuery();

				// Anything other than one affected row throws here, before the DefineUp
				// notification runs and before the before-values are cleared.
				if (tmpUpCount != 1)
					throw new SQLNonQueryException("Insert Error : UpCount=" + tmpUpCount.ToString());
			}//using

			TBLDefineUp.UpdateDefineUp(NodeID, SelectTags, inUCSDBTransactionOwner, TBLDefineUp.DefineUpTypeCode.ErrorExcept);

			// Clears any recorded old node or tags, because the inserted row already holds the
			// current values and a later Update must not report the old ones.
			doClearBefore();
		}

		/// <summary>
		/// InsertSQL
		/// </summary>
		private string InsertSQL()
		{
			//Invocation
			m_GetErrorExceptValue();

			// Create and update time get the same instant; m_UpdateCount is written unchanged,
			// which is 0 for a record set up by ClearRecord.
			m_CreateTime = UTCDateTime.NowDateTime;
			m_UpdateTime.DateTime = m_CreateTime.DateTime;

			return "insert into A21T"
					+ " (A21000,A21001,A21002,A21101,A21102,A21802,A21803,A21851,A21901,A21902,A21903)"
					+ " values ("
						+ DBTableSQLBase.SetDBString(m_ErrorExceptID) + ","
						+ DBTableSQLBase.SetDBString(m_NodeID) + ","
						+ DBTableSQLBase.SetDBBoolString(m_IsEnable) + ","
						+ ((int)m_ErrorExceptType).ToString() + ","
						+ DBTableSQLBase.SetDBString(m_ErrorExceptValue) + ","
						+ DBTableSQLBase.SetDBUTCDateTime(m_ServiceStartTime) + ","
						+ DBTableSQLBase.SetDBUTCDateTime(m_ServiceEndTime) + ","
						+ DBTableSQLBase.SetDBBase64ExtensionString_Null(SelectTag_DBString) + ","
						+ DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + ","
						+ DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + ","
						+ DBTableSQLBase.SetDBInt(m_UpdateCount)
					+ ")";
		}

		/// <summary>
		/// Update this Record
		/// </summary>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
			=> Update(inUCSDBTransactionOwner, m_UpdateCount, CommandTimeout);

		/// <summary>
		/// Update this Record
		/// </summary>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
			=> Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);

		/// <summary>
		/// Update this Record
		/// </summary>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			// UpdateSQL raises m_UpdateCount and resets m_UpdateTime before the SQL runs, so both
			// are saved here and restored in the catch block to keep the object in step with the
			// row.
			int tmpBackUpdateCount = m_UpdateCount;
			UTCDateTime tmpBackUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);

			try
			{
				// UpdateSQL is called while the command is built, and its side effects on count
				// and time happen even if execution then fails.
				using (SqlCommand tmpSQLCommand = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
				{
					int tmpUpCount = tmpSQLCommand.ExecuteNonQuery();

					// Zero rows means the id is gone or A21903 no longer equals inUpCount.
					// Example: the object holds 3 while another writer has already stored 4, so
					// WHERE A21903 = 3 matches nothing and this throws.
					if (tmpUpCount != 1)
						throw new SQLNonQueryException("Update Error : UpCount=" + tmpUpCount.ToString());
				}//using

				// When the node or the tags changed since the last write, the old combination is
				// reported as well as the new one.
				if (doCheckBeforeUpdate())
				{
					// Only one of the two fields may have changed, so the unchanged one is taken
					// from its current value to give UpdateDefineUp a complete node and tag pair.
					if (m_BeforeNodeID == null)
						m_BeforeNodeID = NodeID;

					if (m_BeforeSelectTags == null)
						m_BeforeSelectTags = SelectTags;

					TBLDefineUp.UpdateDefineUp(m_BeforeNodeID, m_BeforeSelectTags, inUCSDBTransactionOwner, TBLDefineUp.DefineUpTypeCode.ErrorExcept);

					doClearBefore();
				}

				// The current node and tags are always reported, whether or not an old pair was
				// reported first.
				TBLDefineUp.UpdateDefineUp(NodeID, SelectTags, inUCSDBTransactionOwner, TBLDefineUp.DefineUpTypeCode.ErrorExcept);
			}
			catch
			{
				// Restores the values saved before UpdateSQL, then rethrows the original exception
				// unchanged.
				m_UpdateCount = tmpBackUpdateCount;
				m_UpdateTime = tmpBackUpdateTime;

				throw;
			}
		}

		/// <summary>
		/// UpdateSQL
		/// </summary>
		private string UpdateSQL(int inUpCount)
		{
			//Invocation
			m_GetErrorExceptValue();

			// The count goes up before the SQL is built, so SET writes the new value while WHERE
			// compares inUpCount. Example: with the default overload and a count of 5, the
			// argument 5 is evaluated first, and the SQL becomes SET A21903=6 ... WHERE A21903 =
			// 5.
			++m_UpdateCount;
			m_UpdateTime = UTCDateTime.NowDateTime;

			return "UPDATE A21T SET"
						+ " A21001=" + DBTableSQLBase.SetDBString(m_NodeID) + ","
						+ "A21002=" + DBTableSQLBase.SetDBBoolString(m_IsEnable) + ","
						+ "A21101=" + ((int)m_ErrorExceptType).ToString() + ","
						+ "A21102=" + DBTableSQLBase.SetDBString(m_ErrorExceptValue) + ","
						+ "A21802=" + DBTableSQLBase.SetDBUTCDateTime(m_ServiceStartTime) + ","
						+ "A21803=" + DBTableSQLBase.SetDBUTCDateTime(m_ServiceEndTime) + ","
						+ "A21851=" + DBTableSQLBase.SetDBBase64ExtensionString_Null(SelectTag_DBString) + ","
						+ "A21901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + ","
						+ "A21902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + ","
						+ "A21903=" + DBTableSQLBase.SetDBInt(m_UpdateCount)
					+ " WHERE A21000 = " + DBTableSQLBase.SetDBString(m_ErrorExceptID) + " and"
					+ "   A21903 = " + DBTableSQLBase.SetDBInt(inUpCount);
		}

		/// <summary>
		/// Delete this Record
		/// </summary>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
			=> Delete(inUCSDBTransactionOwner, m_UpdateCount, CommandTimeout);

		/// <summary>
		/// Delete this Record
		/// </summary>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
			=> Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);

		/// <summary>
		/// Delete this Record
		/// </summary>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			// Like Update, this matches both the id and the update count, so a row changed by
			// someone else gives zero affected rows and throws.
			string tmpSQL = "Delete from A21T"
						+ " WHERE A21000 = " + DBTableSQLBase.SetDBString(m_ErrorExceptID) + " and"
						+ " A21903 = " + DBTableSQLBase.SetDBInt(inUpCount);

			using (SqlCommand tmpSQLCommand = GetSQLCommand(tmpSQL, inUCSDBTransactionOwner, inCommandTimeout))
			{
				int tmpUpCount = tmpSQLCommand.ExecuteNonQuery();

				if (tmpUpCount != 1)
					throw new SQLNonQueryException("Delete Error : UpCount=" + tmpUpCount.ToString());
			}//using

			// Only the current node and tags are reported; any recorded old values are dropped
			// without being reported.
			TBLDefineUp.UpdateDefineUp(NodeID, SelectTags, inUCSDBTransactionOwner, TBLDefineUp.DefineUpTypeCode.ErrorExcept);

			doClearBefore();
		}

		#endregion

		#region Constructor/Set/Clear

		/// <summary>
		/// Callback to refresh ErrorExceptValue
		/// </summary>
		protected delegate void CallBackMethod();

		/// <summary>
		/// Value returned by ErrorConditionLevel, which derives it from how much of NodeID and
		/// SelectTags is filled.
		/// </summary>
		public enum ErrorExceptLevelCode
		{
			/// <summary>
			/// Node ErrorException
			/// </summary>
			Node = 100,
			/// <summary>
			/// TagCoupler ErrorException
			/// </summary>
			Tag = 200,
			/// <summary>
			/// Owner ErrorException
			/// </summary>
			Owner = 900
		}

		/// <summary>
		/// Clear Constructor
		/// </summary>
		public TBLErrorExcept(ErrorExceptTypeCode inErrorExceptType)
			=> ClearRecord(inErrorExceptType);

		/// <summary>
		/// DB2Object Constructor
		/// </summary>
		public TBLErrorExcept(SqlDataReader inSqlReader)
			=> SetRecord(inSqlReader);

		/// <summary>
		/// EncodeString Constructor
		/// </summary>
		public TBLErrorExcept(string inEncodeString)
			=> EncodeString = inEncodeString;

		/// <summary>
		/// Clear this Record
		/// </summary>
		private void ClearRecord(ErrorExceptTypeCode inErrorExceptType)
		{
			// Each cleared record gets a fresh id from GUID.GetGUID, so two new objects never
			// share a primary key value from this path.
			m_ErrorExceptID = GUID.GetGUID();
			m_NodeID = string.Empty;
			m_IsEnable = true;
			m_ErrorExceptType = inErrorExceptType;
			m_ErrorExceptValue = string.Empty;
			// Service start comes from the current local time, passed through SetServiceStartTime.
			// The end time is set to UTCDateTime.MaxDateTime, which EditServiceEndTime shows as
			// "Unlimited".
			SetServiceStartTime(UTCDateTime.NowLocalDateTime.DateTime);
			SetServiceEndTimeMaximum();
			SelectTag_DBString = null;
			// Both times stay at the initial value until InsertSQL stamps them, and the count
			// starts at 0, so the first Update compares A21903 against 0.
			m_CreateTime = UTCDateTime.InitialDateTime;
			m_UpdateTime = UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;
		}

		/// <summary>
		/// Set this Record
		/// </summary>
		private void SetRecord(SqlDataReader inSqlReader)
		{
			// Reads the same columns that InsertSQL writes, so a record loaded here and saved with
			// Update keeps every field it does not change.
			m_ErrorExceptID = DBSQLControl.GetDBString(inSqlReader["A21000"]);
			m_NodeID = DBSQLControl.GetDBString(inSqlReader["A21001"]);
			m_IsEnable = DBSQLControl.GetDBBoolString(inSqlReader["A21002"]);
			m_ErrorExceptType = (ErrorExceptTypeCode)DBSQLControl.GetDBInt(inSqlReader["A21101"]);
			m_ErrorExceptValue = DBSQLControl.GetDBString(inSqlReader["A21102"]);
			m_ServiceStartTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A21802"]);
			m_ServiceEndTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A21803"]);
			// Column A21851 holds the select tags in the base-64 extension form; the null passed
			// as the default is used when the column gives nothing.
			SelectTag_DBString = DBSQLControl.GetDBBase64ExtensionString_Null(inSqlReader["A21851"], null);
			m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A21901"]);
			m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["A21902"]);
			m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["A21903"]);
		}

		/// <summary>
		/// Subclasses call this to supply the method that refreshes m_ErrorExceptValue before the
		/// value is saved or encoded.
		/// </summary>
		protected void SetCallBack(CallBackMethod inGetErrorExceptValue)
			=> m_GetErrorExceptValue = inGetErrorExceptValue;

		/// <summary>
		/// EncodeString Save/Load
		/// </summary>
		public string EncodeString
		{
			// Runs the callback first so m_ErrorExceptValue is current, then packs ten fields at
			// fixed positions; select tags are not among them.
			get
			{
				//Invocation
				m_GetErrorExceptValue();

				BSTRX tmpEncode = new BSTRX(10);

				tmpEncode[0] = m_ErrorExceptID;
				tmpEncode[1] = m_NodeID;
				tmpEncode[2] = m_IsEnable.ToString();
				tmpEncode[3] = ((int)m_ErrorExceptType).ToString();
				tmpEncode[4] = m_ErrorExceptValue;
				tmpEncode[5] = m_ServiceStartTime.SaveDateTimeWithMillisec;
				tmpEncode[6] = m_ServiceEndTime.SaveDateTimeWithMillisec;
				tmpEncode[7] = m_CreateTime.SaveDateTimeWithMillisec;
				tmpEncode[8] = m_UpdateTime.SaveDateTimeWithMillisec;
				tmpEncode[9] = m_UpdateCount.ToString();

				return tmpEncode.Base64Extension;
			}
			set
			{
				// Reads back the same ten positions the getter writes. bool.Parse and int.Parse
				// throw on malformed text, and the before-values and select tags are left as they
				// were.
				BSTRX tmpEncode = new BSTRX(value, BSTRX.StringStyle.Base64Extension);

				m_ErrorExceptID = tmpEncode[0];
				m_NodeID = tmpEncode[1];
				m_IsEnable = bool.Parse(tmpEncode[2]);
				m_ErrorExceptType = (ErrorExceptTypeCode)int.Parse(tmpEncode[3]);
				m_ErrorExceptValue = tmpEncode[4];
				m_ServiceStartTime = new UTCDateTime(tmpEncode[5]);
				m_ServiceEndTime = new UTCDateTime(tmpEncode[6]);
				m_CreateTime = new UTCDateTime(tmpEncode[7]);
				m_UpdateTime = new UTCDateTime(tmpEncode[8]);
				m_UpdateCount = int.Parse(tmpEncode[9]);
			}
		}

		#endregion

		#region PropertyRead

		/// <summary>
		/// ErrorExceptID
		/// </summary>
		public string ErrorExceptID
			=> m_ErrorExceptID;

		#endregion

		#region PropertyWrite/Read

		/// <summary>
		/// Marks node and tags as unchanged; it is called after each write that has completed.
		/// </summary>
		private void doClearBefore()
		{
			m_BeforeNodeID = null;
			m_BeforeSelectTags = null;
		}

		/// <summary>
		/// True when either old value was recorded, meaning Update must report the earlier node or
		/// tag combination.
		/// </summary>
		private bool doCheckBeforeUpdate()
		{
			if (m_BeforeNodeID != null)
				return true;

			if (m_BeforeSelectTags != null)
				return true;

			return false;
		}

		/// <summary>
		/// NodeID
		/// </summary>
		public string NodeID
		{
			get { return m_NodeID; }
			set
			{
				// Only the first change since the last write is kept, and setting an equal value
				// records nothing. Example: A set to B and then to C keeps A as the before-value.
				if (m_BeforeNodeID == null && m_NodeID != value)
					m_BeforeNodeID = m_NodeID;

				m_NodeID = value;
			}
		}

		/// <summary>
		/// SelectTags
		/// </summary>
		public override string[] SelectTags
		{
			get => base.SelectTags;
			set
			{
				// The old tags are captured before the base setter runs, and the comparison reads
				// SelectTags back afterwards, so it compares the stored result rather than the raw
				// argument.
				string[] tmpBeforeSelectTags = SelectTags;

				base.SelectTags = value;

				// As with NodeID, an existing recorded value is never overwritten, so it still
				// holds the tags from before the first change.
				if (m_BeforeSelectTags == null && CheckMethod.CompareStrings(tmpBeforeSelectTags, SelectTags, false) == false)
					m_BeforeSelectTags = tmpBeforeSelectTags;
			}
		}

		/// <summary>
		/// IsEnable
		/// </summary>
		public bool IsEnable
		{
			get { return m_IsEnable; }
			set { m_IsEnable = value; }
		}

		/// <summary>
		/// ErrorExceptType
		/// </summary>
		public ErrorExceptTypeCode ErrorExceptType
			=> m_ErrorExceptType;

		/// <summary>
		/// ErrorExceptValue for Edit
		/// </summary>
		protected string ErrorExceptValue
		{
			get { return m_ErrorExceptValue; }
			set { m_ErrorExceptValue = value; }
		}

		/// <summary>
		/// ServiceStartTime
		/// </summary>
		public UTCDateTime ServiceStartTime
			=> m_ServiceStartTime;

		/// <summary>
		/// ServiceStartTime Write DisplayLocalTime
		/// </summary>
		public void SetServiceStartTime(DateTime inLocalDateTime)
			=> m_ServiceStartTime = new UTCDateTime(
				inLocalDateTime.Year.ToString("0000")
				+ inLocalDateTime.Month.ToString("00")
				+ inLocalDateTime.Day.ToString("00")
				+ inLocalDateTime.Hour.ToString("00")
				+ inLocalDateTime.Minute.ToString("00")
				+ "00000"
				, true);
		/// <summary>
		/// ServiceStartTime Read DisplayLocalTime
		/// </summary>
		public string EditServiceStartTime()
			=> m_ServiceStartTime.ToDisplayLocalDateTime();

		/// <summary>
		/// ServiceEndTime
		/// </summary>
		public UTCDateTime ServiceEndTime
			=> m_ServiceEndTime;

		/// <summary>
		/// ServiceEndTime Write DisplayLocalTime
		/// </summary>
		public void SetServiceEndTime(DateTime inLocalDateTime)
			=> m_ServiceEndTime = new UTCDateTime(
				inLocalDateTime.Year.ToString("0000")
				+ inLocalDateTime.Month.ToString("00")
				+ inLocalDateTime.Day.ToString("00")
				+ inLocalDateTime.Hour.ToString("00")
				+ inLocalDateTime.Minute.ToString("00")
				+ "59999"
				, true);
		/// <summary>
		/// ServiceEndTime Write MaxDate : Unlimited
		/// </summary>
		public void SetServiceEndTimeMaximum()
			=> m_ServiceEndTime = UTCDateTime.MaxDateTime;
		/// <summary>
		/// ServiceEndTime Read DisplayLocalTime
		/// </summary>
		public string EditServiceEndTime()
		{
			// Compares against the same sentinel that SetServiceEndTimeMaximum stores, and shows
			// the text "Unlimited" instead of a date.
			if (m_ServiceEndTime.DateTime == UTCDateTime.MaxDateTime.DateTime)
				return "Unlimited";
			return m_ServiceEndTime.ToDisplayLocalDateTime();
		}

		/// <summary>
		/// CreateTime
		/// </summary>
		public UTCDateTime CreateTime
			=> m_CreateTime;

		/// <summary>
		/// UpdateTime
		/// </summary>
		public UTCDateTime UpdateTime
			=> m_UpdateTime;

		/// <summary>
		/// UpdateCount
		/// </summary>
		public int UpdateCount
			=> m_UpdateCount;

		/// <summary>
		/// ErrorConditionLevel
		/// </summary>
		public ErrorExceptLevelCode ErrorConditionLevel
		{
			get
			{
				// A null or empty NodeID falls through to the tag check, and any non-empty NodeID
				// gives Node whatever tags are set. Example: NodeID empty with two tags gives Tag;
				// NodeID empty with no tags gives Owner.
				if (string.IsNullOrEmpty(NodeID))
				{
					if (SelectTags.Length == 0)
						return ErrorExceptLevelCode.Owner;

					return ErrorExceptLevelCode.Tag;
				}

				return ErrorExceptLevelCode.Node;
			}
		}

		#endregion
	}

}
