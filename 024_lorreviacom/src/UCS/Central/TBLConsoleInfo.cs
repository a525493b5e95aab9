/*
 * Maps rows of table C01T to TBLConsoleInfo objects and writes them back. The static readers build
 * SELECT text by status, by time window, by primary key (optionally with UPDLOCK) or by page. They
 * run it through GetSQLCommand and turn each row into an object with SetRecord. Insert, Update and
 * Delete write the object back using optimistic concurrency on C01903 (UpdateCount): Update and
 * Delete match both the key and an expected count, and any result other than exactly one affected
 * row throws SQLNonQueryException. Subject, body and remarks are capped by byte length and packed
 * into the single column C01301 through the Information property, while the older separate text
 * columns are written blank.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// Stored as an int in C01002. The readers below filter on 1000, on 3000 and on "&lt; 9000".
	/// Confirm and ConfirmError share 3000, so they are one value and compare equal.
	/// </summary>
	public enum ConsoleStatusTypeCode
	{
		UnconfirmError = 1000,		// まだ、確認していないエラー
		UnconfirmWarning = 2000,	// まだ、確認していない警告
		Confirm = 3000,			// 確認済
		Priority = 7000,			// 優先度高
		// Names the message screens (JsonMessage) use; excepted messages are 9000 and over, so
		// the "C01002 < 9000" lists leave them out.
		ConfirmError = 3000,
		ExceptMessage = 9000,
		ExceptConfirm = 9100
	}

	/// <summary>
	/// Stored as an int in C01003. It is set only by the ClearRecord constructor or by SetRecord,
	/// because the property setter is private.
	/// </summary>
	public enum ConsoleInfoTypeCode	
	{
		Common = 100,	// 共通
		Message = 200,	// メッセージ関連
		Cluster = 300,	// クラスター関連
		Job = 400,		// ジョブ関連
		// Monitors a message comes from (JsonMessage); the last digits follow MonitorTypeCode.
		CPUBusy = 1100,
		DiskBusy = 1110,
		DiskSpace = 1120,
		PhysicalMemory = 1130,
		VirtualMemory = 1140,
		NTService = 1200,
		Process = 1210,
		EventLog = 1220,
		TextLog = 1230,
		Ping = 1300,
		Http = 1310,
		TCPPort = 1320,
		VMWatch_Amazon = 1400,
		AzureInstance = 1410,
		VMWatch_Azure = 1420,
		DBSpace = 1500,
		DBQuery = 1510,
		Custom = 1600
	}

	/// <summary>
	/// Stored in C01005. Info and Information share 700. SetRecord falls back to Error when the
	/// column is NULL.
	/// </summary>
	public enum ConsoleMessageTypeCode	
	{
		Error = 900,	// Error message
		Warning = 800,	// Warning message
		Info = 700,		// Information message
		Information = 700	// name JsonMessage uses
	}

	/// <summary>
	/// Stored in C01006. SetRecord falls back to MessageAccept when the column is NULL.
	/// </summary>
	public enum OccurrenceReasonCode
	{
		MessageAccept = 200,	// メッセージ受付
		MessageAnalyze = 300,	// メッセージ分析
		ClusterShutdown = 400,	// クラスター停止コマンドの受付
		JobStart = 500,	// ジョブ開始コマンドの受付
		JobJobAddCancel = 510,	// ジョブ登録キャンセル
		// Reasons JsonMessage maps to the Json OccurrenceReasonCode of the same numbers.
		ErrorOccurred = 100,
		ErrorRecovery = 110,
		WarningOccurred = 120,
		WarningRecovery = 130

	}

	/// <summary>
	/// Row object for C01T. GetSQLCommand and CommandTimeout are not declared here, so they come
	/// from TBLBaseOwner.
	/// </summary>
	public class TBLConsoleInfo : TBLBaseOwner
	{
		#region SQLConstant
		/// <summary>
		/// {0} receives a value already quoted by DBTableSQLBase.SetDBString, so the format adds no
		/// quotes of its own.
		/// </summary>
		private const string c_UniqueSelect = "Select * From C01T Where C01000 = {0}";
		/// <summary>
		/// UPDLOCK keeps the row locked until the surrounding transaction ends, which is why only
		/// the transaction-owner overloads use this text.
		/// </summary>
		private const string c_UniqueSelectLock = "Select * From C01T with (UPDLOCK) Where C01000 = {0}";
		#endregion

		#region static
		// ステータスで絞り込んだ情報を取得する
		public static TBLConsoleInfo[] GetTBLConsoleInfos(bool inIncludeUnconfirm, bool inIncludeConfirm, int inUpperLineCount, UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Status filter chosen from the two flags. Both true gives "< 9000". Unconfirmed only
			// gives "= 1000". Confirmed only gives "= 3000". Neither returns an empty array
			// without touching the database.
			string aStatueCondition;

			if (inIncludeUnconfirm)
			{
				if (inIncludeConfirm)
				{
					// Every status below 9000: this includes unconfirmed warnings and priority
					// entries, not only errors and confirmed ones, and leaves out the excepted
					// messages (9000 and over).
					aStatueCondition = "C01002 < 9000";
				}
				else
				{
					// Matches UnconfirmError alone, so unconfirmed warnings (2000) and priority
					// entries (7000) are not returned here.
					aStatueCondition = "C01002 = 1000";
				}
			}
			else
			{
				if (inIncludeConfirm)
				{
					aStatueCondition = "C01002 = 3000";
				}
				else
				{
					// No query is built or run for this combination.
					return new TBLConsoleInfo[0];
				}
			}

			// Newest OccurredTime first, capped at inUpperLineCount rows. For example, 50 with
			// only unconfirmed selected gives "Select Top 50 * From C01T Where C01002 = 1000 ORDER
			// BY C01004 DESC".
			return GetTBLConsoleInfos(string.Format("Select Top {0} * From C01T Where {1} ORDER BY C01004 DESC", inUpperLineCount.ToString(), aStatueCondition), inUCSDBConnectOwner);
		}

		// 特定時間の情報を取得する
		public static TBLConsoleInfo[] GetTBLConsoleInfos(bool inIncludeUnconfirm, bool inIncludeConfirm, string inFromTime, string inToTime, int inUpperLineCount, UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Null bounds become empty strings, and each single quote is doubled so the value
			// stays one SQL literal ("it's" becomes 'it''s'). Both ends are inclusive, and SQL
			// Server must be able to compare the text with C01004.
			string aTimeCondition = "C01004 >= '" + (inFromTime ?? string.Empty).Replace("'", "''") + "' and C01004 <= '" + (inToTime ?? string.Empty).Replace("'", "''") + "'";
			string aStatueCondition;

			if (inIncludeUnconfirm)
			{
				if (inIncludeConfirm)
				{
					// Same status mapping as the overload above: every status under 9000.
					aStatueCondition = "C01002 < 9000";
				}
				else
				{
					aStatueCondition = "C01002 = 1000";
				}
			}
			else
			{
				if (inIncludeConfirm)
				{
					aStatueCondition = "C01002 = 3000"; 
				}
				else
				{
					return new TBLConsoleInfo[0];
				}
			}

			// The time window and the status filter are joined with "and", so a row must satisfy
			// both.
			return GetTBLConsoleInfos(string.Format("Select Top {0} * From C01T Where {1} and {2} ORDER BY C01004 DESC", inUpperLineCount.ToString(), aTimeCondition, aStatueCondition), inUCSDBConnectOwner);
		}

		/// <summary>
		/// Runs the caller's SELECT unchanged. It must return the C01T columns that SetRecord
		/// reads, or the constructor fails on a missing column.
		/// </summary>
		public static TBLConsoleInfo[] GetTBLConsoleInfos(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
		{
			return doGetTBLConsoleInfos(GetSQLCommand(inSelect, inUCSDBConnectOwner));
		}

		public static TBLConsoleInfo[] GetTBLConsoleInfos(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
		{
			return doGetTBLConsoleInfos(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
		}

		public static TBLConsoleInfo[] GetTBLConsoleInfos(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			return doGetTBLConsoleInfos(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
		}

		public static TBLConsoleInfo[] GetTBLConsoleInfos(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
			return doGetTBLConsoleInfos(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
		}

		/// <summary>
		/// Builds one object per row in reader order. An empty result gives an empty array, and the
		/// reader is closed before returning.
		/// </summary>
		private static TBLConsoleInfo[] doGetTBLConsoleInfos(SqlCommand incmd)
		{
			List<TBLConsoleInfo> aList = new List<TBLConsoleInfo>();

			using (SqlDataReader aSqlReader = incmd.ExecuteReader())
			{
				TBLConsoleInfo aTBLConsoleInfo;
				while (aSqlReader.Read())
				{
					aTBLConsoleInfo = new TBLConsoleInfo(aSqlReader);
					aList.Add(aTBLConsoleInfo);
				}
			}
			return aList.ToArray();
		}

		/// <summary>
		/// Looks a row up by primary key. Returns null when no row has that C01000.
		/// </summary>
		public static TBLConsoleInfo GetTBLConsoleInfo(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
		{
			return doGetTBLConsoleInfo(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
		}

		public static TBLConsoleInfo GetTBLConsoleInfo(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLConsoleInfo(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
		}

		public static TBLConsoleInfo GetTBLConsoleInfo(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
			return doGetTBLConsoleInfo(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
		}

		public static TBLConsoleInfo GetTBLConsoleInfo(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLConsoleInfo(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
		}

		/// <summary>
		/// Locked variant: it exists only for a transaction owner, so the update lock lasts until
		/// commit or rollback.
		/// </summary>
		public static TBLConsoleInfo GetTBLConsoleInfoWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
			return doGetTBLConsoleInfo(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
		}

		public static TBLConsoleInfo GetTBLConsoleInfoWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLConsoleInfo(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
		}

		/// <summary>
		/// Only the first row is used, and any further rows are ignored. Null is returned both when
		/// the result is empty and when Read finds nothing.
		/// </summary>
		private static TBLConsoleInfo doGetTBLConsoleInfo(SqlCommand incmd)
		{
			using (SqlDataReader aSqlReader = incmd.ExecuteReader())
			{
				if (!aSqlReader.HasRows) return null;
				if (!aSqlReader.Read()) return null;
				return new TBLConsoleInfo(aSqlReader);
			}
		}

		// DataReader取得
		public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, string inSelect)
		{
			// Returns an open reader. The caller owns it and must dispose it to release the
			// connection for other commands.
			SqlCommand aSqlCommand = GetSQLCommand(inSelect, inUCSDBConnectOwner);
			return aSqlCommand.ExecuteReader();
		}

		public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, string inSelect, int inCommandTimeout)
		{
			SqlCommand aSqlCommand = GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout);
			return aSqlCommand.ExecuteReader();
		}

		public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect)
		{
			SqlCommand aSqlCommand = GetSQLCommand(inSelect, inUCSDBTransactionOwner);
			return aSqlCommand.ExecuteReader();
		}

		public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect, int inCommandTimeout)
		{
			SqlCommand aSqlCommand = GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout);
			return aSqlCommand.ExecuteReader();
		}

		#endregion

		#region public Method
		public void Insert(UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Uses the default CommandTimeout.
			Insert(inUCSDBConnectOwner, CommandTimeout);
		}

		public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
		{
			// InsertSQL stamps CreateTime and UpdateTime on this object before the command runs,
			// and they stay stamped even if the insert throws.
			using (SqlCommand aSqlCommand = GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
			{
				int aUpdCount = aSqlCommand.ExecuteNonQuery();
				// Any count other than exactly one row is treated as a failure.
				if (aUpdCount == 1) return;
				throw new SQLNonQueryException("Insert Error : UpCount=" + aUpdCount.ToString());
			}
		}

		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Insert(inUCSDBTransactionOwner, CommandTimeout);
		}

		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
			using (SqlCommand aSqlCommand = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
			{
				int aUpdCount = aSqlCommand.ExecuteNonQuery();
				if (aUpdCount == 1) return;
				throw new SQLNonQueryException("Insert Error : UpCount=" + aUpdCount.ToString());
			}
		}

		/// <summary>
		/// ステータス更新
		/// </summary>
		public static void StatusUpdate(UCSDBConnectOwner inUCSDBConnectOwner, string inConsoleID, ConsoleStatusTypeCode inConsoleStatusType, string inRemarks)
		{
			// C01903 is bumped inside SQL and no in-memory object is touched, so any instance
			// loaded earlier now holds a stale UpdateCount; its later Update or Delete matches
			// zero rows and throws. The remarks are written into the packed C01301 column, which
			// SetRecord reads first.
			TBLConsoleInfo aTBLConsoleInfo = GetTBLConsoleInfo(inUCSDBConnectOwner, inConsoleID);
			// A missing key throws the same exception type as a failed update, with a count of 0.
			if (aTBLConsoleInfo == null) throw new SQLNonQueryException("StatusUpdate Error UpdateCount=0");
			// The setter trims the text to 800 bytes and sets the overflow flag. Subject and body
			// are kept from the loaded row, so inside C01301 only the remarks change.
			aTBLConsoleInfo.Remarks = inRemarks;
			// The WHERE clause matches on the key alone, not on C01903, so this write does not
			// depend on the count the row had when it was read.
			using (SqlCommand aSqlCommand = GetSQLCommand(
				string.Format("UPDATE C01T SET C01002={0}, C01301={1}, C01902={2}, C01903=C01903+1 WHERE C01000={3}",
					((int)inConsoleStatusType).ToString(), DBTableSQLBase.SetDBString(aTBLConsoleInfo.Information), DBTableSQLBase.SetDBUTCDateTime(UTCDateTime.NowDateTime), DBTableSQLBase.SetDBString(inConsoleID))
				, inUCSDBConnectOwner))
			{
				int aUpdCount = aSqlCommand.ExecuteNonQuery();
				if (aUpdCount == 1) return;
				throw new SQLNonQueryException("StatusUpdate Error UpdateCount=" + aUpdCount.ToString());
			}
		}

		/// <summary>
		/// The empty-ID case mirrors UpdateStringNodeInstanceID, which stores an empty
		/// NodeInstanceID as NULL, so "=" could never match it. A null argument throws on Length.
		/// </summary>
		public static string GetSelectStringNodeInstanceID( string inInstanceID )
		{
			if (inInstanceID.Length == 0) return "C01801 is NULL";
			return "C01801 = " + DBTableSQLBase.SetDBString(inInstanceID);
		}

		public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
		{
			Update(inUCSDBConnectOwner, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// UpdateSQL increments UpdateCount and replaces UpdateTime before the command runs. The
		/// saved copies put them back on any failure, so the object keeps matching the stored row.
		/// For example, with a count of 4 the SQL sets C01903=5 WHERE C01903=4; if no row matches,
		/// the count returns to 4 and the method throws.
		/// </summary>
		public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
		{
			int bkUpdateCount = UpdateCount;
			// Copied into a new UTCDateTime so the backup keeps its value even if the old instance
			// is later changed in place.
			UTCDateTime bkUpdateTime = new UTCDateTime(UpdateTime.DateTime);
			try
			{
				using (SqlCommand aSqlCommand = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
				{
					int aUpdCount = aSqlCommand.ExecuteNonQuery();
					if (aUpdCount == 1) return;
					// This restore covers the zero-row or multi-row case. The catch below covers
					// exceptions thrown while building or executing the command.
					UpdateCount = bkUpdateCount;
					UpdateTime = bkUpdateTime;
					throw new SQLNonQueryException("Update Error : UpCount=" + aUpdCount.ToString());
				}
			}
			catch
			{
				UpdateCount = bkUpdateCount;
				UpdateTime = bkUpdateTime;
				// A bare throw rethrows the original exception with its stack trace.
				throw;
			}
		}

		public void Update(UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Uses the object's current UpdateCount as the expected C01903.
			Update(inUCSDBConnectOwner, UpdateCount);
		}

		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
		{
			Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// Same flow as the connection overload. Rolling back the transaction later does not undo
		/// the incremented UpdateCount or the new UpdateTime held in memory.
		/// </summary>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			int bkUpdateCount = UpdateCount;
			UTCDateTime bkUpdateTime = new UTCDateTime(UpdateTime.DateTime);
			try
			{
				using (SqlCommand aSqlCommand = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
				{
					int aUpdCount = aSqlCommand.ExecuteNonQuery();
					if (aUpdCount == 1) return;
					UpdateCount = bkUpdateCount;
					UpdateTime = bkUpdateTime;
					throw new SQLNonQueryException("Update Error : UpCount=" + aUpdCount.ToString());
				}
			}
			catch
			{
				UpdateCount = bkUpdateCount;
				UpdateTime = bkUpdateTime;
				throw;
			}
		}

		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
		}

		public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
		{
			Delete(inUCSDBConnectOwner, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// Deletes only when both the key and C01903 equal inUpCount, and requires exactly one row.
		/// No in-memory field is changed.
		/// </summary>
		public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
		{
			using (SqlCommand aSqlCommand = GetSQLCommand(
				"Delete from C01T where C01000 = " + DBTableSQLBase.SetDBString(ConsoleID) + " and C01903 = " + DBTableSQLBase.SetDBInt(inUpCount),
				inUCSDBConnectOwner, inCommandTimeout))
			{
				int aUpdCount = aSqlCommand.ExecuteNonQuery();
				if (aUpdCount == 1) return;
				throw new SQLNonQueryException("Delete Error : UpCount=" + aUpdCount.ToString());
			}
		}

		public void Delete(UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Uses the object's current UpdateCount, so an object left stale by StatusUpdate or
			// another writer fails here.
			Delete(inUCSDBConnectOwner, UpdateCount);
		}

		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
		{
			Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
		}

		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			using (SqlCommand aSqlCommand = GetSQLCommand(
				"Delete from C01T where C01000 = " + DBTableSQLBase.SetDBString(ConsoleID) + " and C01903 = " + DBTableSQLBase.SetDBInt(inUpCount),
				inUCSDBTransactionOwner, inCommandTimeout))
			{
				int aUpdCount = aSqlCommand.ExecuteNonQuery();
				if (aUpdCount == 1) return;
				throw new SQLNonQueryException("Delete Error : UpCount=" + aUpdCount.ToString());
			}
		}

		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Delete(inUCSDBTransactionOwner, UpdateCount);
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Creates a new record with a fresh key and default values. It is not saved until Insert
		/// runs.
		/// </summary>
		public TBLConsoleInfo(ConsoleInfoTypeCode inConsoleInfoType)
		{
			ClearRecord(inConsoleInfoType);
		}

		/// <summary>
		/// The reader must already be positioned on a row by Read.
		/// </summary>
		public TBLConsoleInfo(SqlDataReader inSqlReader)
		{
			SetRecord(inSqlReader);
		}
		#endregion

		#region Method
		/// <summary>
		/// The column list and the value list must stay in the same order. C01007 and the separate
		/// text and flag columns are written blank or false, because the text lives packed in
		/// C01301.
		/// </summary>
		private string InsertSQL()
		{
            CreateTime = UTCDateTime.NowDateTime;
            // The time is written into the existing UpdateTime instance, so a new row gets equal
            // create and update times.
            UpdateTime.DateTime = CreateTime.DateTime;

			// UpdateCount is inserted as held: 0 for an object from the ClearRecord constructor.
			return
                "insert into C01T (C01000,C01001,C01002,C01003,C01004,C01005,C01006,C01007,C01100,C01101,C01102,C01111,C01112,C01201,C01202,C01301,C01701,C01702,C01901,C01902,C01903,C01801) values (" +
				DBTableSQLBase.SetDBString(ConsoleID) + "," +
				DBTableSQLBase.SetDBString(NodeID) + "," +
				((int)ConsoleStatusType).ToString() + "," +
				((int)ConsoleInfoType).ToString() + "," +
				DBTableSQLBase.SetDBUTCDateTime(OccurredTime) + "," +
				DBTableSQLBase.SetDBInt((int)ConsoleMessageType) + "," +
				DBTableSQLBase.SetDBInt((int)OccurrenceReason) + "," +
				DBTableSQLBase.SetDBString(string.Empty) + "," +			// C01007
				DBTableSQLBase.SetDBString(MessageCD) + "," +
				DBTableSQLBase.SetDBBase64ExtensionString(string.Empty) + "," +// C01101
				DBTableSQLBase.SetDBBoolString(false) + "," +				// C01102
				DBTableSQLBase.SetDBBase64ExtensionString(string.Empty) + "," +// C01111
				DBTableSQLBase.SetDBBoolString(false) + "," +				// C01112
				DBTableSQLBase.SetDBBase64ExtensionString(string.Empty) + "," +// C01201
				DBTableSQLBase.SetDBBoolString(false) + "," +				// C01202
				DBTableSQLBase.SetDBString(Information) + "," +
                DBTableSQLBase.SetDBUTCDateTime(MessageCreateTime) + "," +
				DBTableSQLBase.SetDBInt(MessageCreateSequence) + "," +
				DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," +
				DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
				DBTableSQLBase.SetDBInt(UpdateCount) + "," +
				UpdateStringNodeInstanceID + ")";
		}

		/// <summary>
		/// The count is incremented first, so SET writes the new value while WHERE checks
		/// inUpCount. Every column is rewritten, CreateTime included.
		/// </summary>
		private string UpdateSQL(int inUpCount)
		{
            UpdateCount += 1;
            UpdateTime = UTCDateTime.NowDateTime;
			return
				"UPDATE C01T SET C01001=" + DBTableSQLBase.SetDBString(NodeID) + "," +
				"C01002=" + ((int)ConsoleStatusType).ToString() + "," +
				"C01003=" + ((int)ConsoleInfoType).ToString() + "," +
				"C01004=" + DBTableSQLBase.SetDBUTCDateTime(OccurredTime) + "," +
				"C01005=" + DBTableSQLBase.SetDBInt((int)ConsoleMessageType) + "," +
				"C01006=" + DBTableSQLBase.SetDBInt((int)OccurrenceReason) + "," +
                "C01007="+DBTableSQLBase.SetDBString(string.Empty)+"," +			// C01007
				"C01100=" + DBTableSQLBase.SetDBString(MessageCD) + "," +
				"C01101=" + DBTableSQLBase.SetDBBase64ExtensionString(string.Empty) + "," +			// C01101
				"C01102=" + DBTableSQLBase.SetDBBoolString(false) + "," +				// C01102
                "C01111=" + DBTableSQLBase.SetDBBase64ExtensionString(string.Empty) + "," +			// C01111
				"C01112=" + DBTableSQLBase.SetDBBoolString(false) + "," +				// C01112
				"C01201=" + DBTableSQLBase.SetDBBase64ExtensionString(string.Empty) + "," +			// C01201
				"C01202=" + DBTableSQLBase.SetDBBoolString(false) + "," +				// C01202
				"C01301=" + DBTableSQLBase.SetDBString(Information) + "," +
				"C01701=" + DBTableSQLBase.SetDBUTCDateTime(MessageCreateTime) + "," +
				"C01702=" + DBTableSQLBase.SetDBInt(MessageCreateSequence) + "," +
				"C01901=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," +
				"C01902=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
				"C01903=" + DBTableSQLBase.SetDBInt(UpdateCount) + "," +
				"C01801=" + UpdateStringNodeInstanceID +
				" WHERE C01000 = " + DBTableSQLBase.SetDBString(ConsoleID) +
				" and   C01903 = " + DBTableSQLBase.SetDBInt(inUpCount);
		}

		/// <summary>
		/// The private fields are set directly, bypassing the byte-trimming setters.
		/// </summary>
		private void ClearRecord(ConsoleInfoTypeCode inConsoleInfoType)
		{
			// Create Primary Key
			ConsoleID = GUID.GetGUID();

			// Definition
			NodeID = string.Empty;
			// Empty rather than null, because UpdateStringNodeInstanceID reads Length and stores
			// empty as NULL.
			NodeInstanceID = string.Empty;
			ConsoleStatusType = ConsoleStatusTypeCode.UnconfirmError;
			ConsoleInfoType = inConsoleInfoType;
			OccurrenceReason = OccurrenceReasonCode.MessageAccept;
			OccurredTime = UTCDateTime.InitialDateTime;
			ConsoleMessageType = ConsoleMessageTypeCode.Error;
			MessageCD = string.Empty;

			// Information
			m_Subject = string.Empty;
			m_IsOverflowSubject = false;
			m_Body = string.Empty;
			m_IsOverflowBody = false;
			m_Remarks = string.Empty;
			m_IsOverflowRemarks = false;

			// Append Definition
			MessageCreateTime = UTCDateTime.InitialDateTime;
			MessageCreateSequence = 0;

			// Infomation of Maintain
			CreateTime = UTCDateTime.InitialDateTime;
			UpdateTime = UTCDateTime.InitialDateTime;
			UpdateCount = 0;
		}

		/// <summary>
		/// Requires the columns C01000–C01903 and C01701/C01702 to be present in the reader.
		/// </summary>
		private void SetRecord(SqlDataReader inSqlReader)
		{
			// Primary Key
			ConsoleID = DBSQLControl.GetDBString(inSqlReader["C01000"]);

			// Definition
			NodeID = DBSQLControl.GetDBString(inSqlReader["C01001"]);
			NodeInstanceID = DBSQLControl.GetDBString(inSqlReader["C01801"]);
			ConsoleStatusType = (ConsoleStatusTypeCode)DBSQLControl.GetDBInt(inSqlReader["C01002"]);
			ConsoleInfoType = (ConsoleInfoTypeCode)DBSQLControl.GetDBInt(inSqlReader["C01003"]);
			OccurredTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C01004"]);
			// A NULL code falls back to Error; a NULL C01006 below falls back to MessageAccept.
			ConsoleMessageType = (ConsoleMessageTypeCode)DBSQLControl.GetDBInt_Null(inSqlReader["C01005"], (int)ConsoleMessageTypeCode.Error);
			OccurrenceReason = (OccurrenceReasonCode)DBSQLControl.GetDBInt_Null(inSqlReader["C01006"], (int)OccurrenceReasonCode.MessageAccept);
			MessageCD = DBSQLControl.GetDBString(inSqlReader["C01100"]);

			// Information
			string aString = DBSQLControl.GetDBString_Null(inSqlReader["C01301"], string.Empty);
			// An empty packed column means the row holds its text in the separate columns, so
			// those are read instead of unpacking C01301.
			if (aString == null || aString.Length == 0)
			{
				m_Subject = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["C01101"]);
				m_IsOverflowSubject = DBSQLControl.GetDBBoolString(inSqlReader["C01102"]);
				m_Body = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["C01111"]);
				m_IsOverflowBody = DBSQLControl.GetDBBoolString(inSqlReader["C01112"]);
				m_Remarks = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["C01201"]);
				m_IsOverflowRemarks = DBSQLControl.GetDBBoolString(inSqlReader["C01202"]);
			}
			else
			{
				// The setter unpacks slots 0–5 into the subject, body and remarks fields and their
				// overflow flags.
				Information = aString;
			}

			// Infomation of Maintain
			CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C01901"]);
			UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C01902"]);
			UpdateCount = DBSQLControl.GetDBInt(inSqlReader["C01903"]);
			// A NULL C01701 falls back to a value derived from CreateTime, so CreateTime must be
			// read first.
			MessageCreateTime = DBSQLControl.GetDBUTCDateTime_Null(inSqlReader["C01701"], CreateTime.SaveDateTimeWithMillisec);
			MessageCreateSequence = DBSQLControl.GetDBInt_Null(inSqlReader["C01702"], 0);
		}
		#endregion

		// プロパティ
		public string ConsoleID { get; private set; }
		public string NodeID { get; set; }
		public string NodeInstanceID { get; set; }
		/// <summary>
		/// Produces SQL text: NULL for an empty ID, otherwise the quoted value. A null
		/// NodeInstanceID throws here.
		/// </summary>
		private string UpdateStringNodeInstanceID
		{
			get
			{
				if (NodeInstanceID.Length == 0) return "NULL";
				return DBTableSQLBase.SetDBString(NodeInstanceID);
			}
		}
		public ConsoleStatusTypeCode ConsoleStatusType { get; set; }
		public ConsoleInfoTypeCode ConsoleInfoType { get; private set; }
		public UTCDateTime OccurredTime { get; set; }
		public string EditOccurredTime()
		{
			// The initial timestamp means nothing has been recorded, so a fixed "not occurred"
			// text is shown instead of a date.
			if (OccurredTime.DateTime == UTCDateTime.InitialDateTime.DateTime) return "not occurred";
			return OccurredTime.ToDisplayLocalDateTime();
		}
		public ConsoleMessageTypeCode ConsoleMessageType { get; set; }
		public OccurrenceReasonCode OccurrenceReason { get; set; }
		public string MessageCD { get; set; }

		public int MessageCreateSequence { get; set; }
		public UTCDateTime CreateTime { get; private set; }
		public UTCDateTime UpdateTime { get; private set; }
		public int UpdateCount { get; private set; }

		// Append Infomation
		private string Information
		{
			get
			{
				return new BSTRX(15)
				{
					[ 0] = m_Subject,
					[ 1] = m_IsOverflowSubject.ToString(),
					[ 2] = m_Body,
					[ 3] = m_IsOverflowBody.ToString(),
					[ 4] = m_Remarks,
					[ 5] = m_IsOverflowRemarks.ToString(),
					[ 6] = string.Empty,
					[ 7] = string.Empty,
					[ 8] = string.Empty,
					[ 9] = string.Empty,
					[10] = bool.FalseString,
					[11] = string.Empty,
					[12] = string.Empty,
					[13] = 100.ToString(),
					[14] = string.Empty
				}.Base64Extension;
			}
			set
			{
				// Only slots 0–5 are read back. bool.Parse throws unless slots 1, 3 and 5 hold
				// "True" or "False", which is what the getter's bool.ToString writes.
				BSTRX bSTRX = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
				m_Subject = bSTRX[0];
				m_IsOverflowSubject = bool.Parse(bSTRX[1]);
				m_Body = bSTRX[2];
				m_IsOverflowBody = bool.Parse(bSTRX[3]);
				m_Remarks = bSTRX[4];
				m_IsOverflowRemarks = bool.Parse(bSTRX[5]);
			}
		}

		// Subject
		private string m_Subject;
		private bool m_IsOverflowSubject;

		public string Subject
		{
			get
			{
				return m_Subject;
			}
			set
			{
				// Trims the value to 200 bytes via ConvertMethod.ShrinkTextUseByteLength, which
				// also sets the overflow flag through the out parameter.
				m_Subject = ConvertMethod.ShrinkTextUseByteLength(value, string.Empty, 200, out m_IsOverflowSubject);
			}
		}

		public string EditedSubject
		{
			get {
				// Adds " …" when the stored text was cut. The stored subject itself never includes
				// it.
				if (m_IsOverflowSubject) return m_Subject + " …";
				return m_Subject;
			}
		}

		public bool IsOverflowSubject
		{
			get { return m_IsOverflowSubject; }
		}

		// Body
		private string m_Body;
		private bool m_IsOverflowBody;

		public string Body
		{
			get
			{
				return m_Body;
			}
			set
			{
				// Same trimming as Subject, with a 4000-byte limit.
				m_Body = ConvertMethod.ShrinkTextUseByteLength(value, string.Empty, 4000, out m_IsOverflowBody);
			}
		}

		public string EditedBody
		{
			get
			{
				// Adds " …" only when the body was cut.
				if (m_IsOverflowBody) return m_Body + " …";
				return m_Body;
			}
		}

		public bool IsOverflowBody
		{
			get { return m_IsOverflowBody; }
		}

		public UTCDateTime MessageCreateTime { get; set; }
		public string EditMessageCreateTime()
		{
			return MessageCreateTime.ToDisplayLocalDateTime();
		}

		// Remarks
		private string m_Remarks;
		private bool m_IsOverflowRemarks;

		public string Remarks
		{
			get
			{
				return m_Remarks;
			}
			set
			{
				// Same trimming, with an 800-byte limit; StatusUpdate writes through this setter.
				m_Remarks = ConvertMethod.ShrinkTextUseByteLength(value, string.Empty, 800, out m_IsOverflowRemarks);
			}
		}

		public string EditedRemarks
		{
			get
			{
				// Adds " …" only when the remarks were cut.
				if (m_IsOverflowRemarks) return m_Remarks + " …";
				return m_Remarks;
			}
		}

		public bool IsOverflowRemarks
		{
			get { return m_IsOverflowRemarks; }
		}

        /// <summary>
        /// 「C01T」をページング制御して取得します。（SqlServer2012で可能）
        /// 例：
        ///     SELECT * 
        ///       FROM C01T 
        ///      ORDER BY C01004 
        ///     OFFSET    10 ROWS 
        ///      FETCH NEXT 20 ROWS ONLY
        /// とした時、inSelectとして「SELECT * FROM C01T ORDER BY C01004」
        /// を指定します。
        /// </summary>
        /// <param name="inSelect">Select文</param>
        /// <param name="inRowNumber">inRowNumber件のデータを取得します。</param>
        /// <param name="inOffset">inOffset(Row)以前のデータを除外します。</param>
        public static TBLConsoleInfo[] GetTBLConsoleInfoPage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Uses the default CommandTimeout.
            return GetTBLConsoleInfoPage(inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, CommandTimeout);
        }

        /// <summary>
        /// PageControl.GetPageControlSelectString wraps inSelect with the paging clause. Rows
        /// become objects in reader order, an empty page gives an empty array, and the command and
        /// reader are disposed on return.
        /// </summary>
        public static TBLConsoleInfo[] GetTBLConsoleInfoPage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            List<TBLConsoleInfo> aParameterList = new List<TBLConsoleInfo>();

            using (SqlCommand aSqlCommand = GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset), inUCSDBConnectOwner, inCommandTimeout))
            {
                using (SqlDataReader aSqlReader = aSqlCommand.ExecuteReader())
                {
                    while (aSqlReader.Read())
                    {
                        TBLConsoleInfo aTBLConsoleInfo = new TBLConsoleInfo(aSqlReader);
                        aParameterList.Add(aTBLConsoleInfo);
                        aSqlReader.NextResult();
                    }
                }
            }

            return aParameterList.ToArray();
        }
    }
}
