/*
 * Loads, creates and saves rows of table J97T. Each row holds one month of hour-by-hour active
 * flags for a node, a node instance, a type code and five custom keys, and sets of such rows are
 * turned into HourlyCount totals. Rows come in through the static readers, which build objects
 * from a SqlDataReader, or through the public constructor, which starts a fresh row with a new ID
 * and all flags off. Flags are edited in a bool array, packed into the binary column just before
 * each insert or update, and unpacked from it when a row is read. Update and Delete match on the
 * stored update count, so they throw instead of overwriting or removing a row that has changed
 * since it was read.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// Every statement is built as SQL text and run through GetSQLCommand with either a connection
	/// owner or a transaction owner. Each overload pair differs only in that owner type and an
	/// optional timeout.
	/// </summary>
	public class TBLCustomActive : TBLBaseOwner
	{
		/// <summary>
		/// Looks up one row by primary key; {0} receives the key already quoted by SetDBString.
		/// </summary>
		private const string c_UniqueSelect = "Select * From J97T Where J97000 = {0}";
		/// <summary>
		/// Same lookup with an UPDLOCK hint, so under SQL Server the row stays update-locked until
		/// the surrounding transaction ends. Only the transaction-owner overloads use it.
		/// </summary>
		private const string c_UniqueSelectLock = "Select * From J97T with (UPDLOCK) Where J97000 = {0}";

		/// <summary>
		/// Reads every row for the node, year, month and given type and totals their flags as
		/// stored.
		/// </summary>
		public static HourlyCount GetHourlyWatchCount(TBLNode inTBLNode, int inYYYY, int inMM, CustomActiveTypeCode inCustomActiveType, UCSDBConnectOwner inUCSDBConnectOwner)
		{
			TBLCustomActive[] aTBLCustomActive = TBLCustomActive.GetTBLCustomActives("Select * From J97T Where J97001 = " + DBControl.SetDBString(inTBLNode.NodeID) +
				" and J97101 = " + DBControl.SetDBInt(inYYYY) + " and J97102 = " + DBControl.SetDBInt(inMM) + " and J97103 = " + DBControl.SetDBInt((int)inCustomActiveType), inUCSDBConnectOwner);

			return doGetHourlyInstanceCount(inTBLNode, inYYYY, inMM, aTBLCustomActive);
		}

		/// <summary>
		/// Produces two counts for one node and month inside the caller's transaction.
		/// Custom1_BillingTarget rows are counted as stored. Custom0_DisActive rows are counted
		/// after every hour that a matching Custom1 row marks active has been removed. The
		/// subtraction happens only on the loaded objects in memory; nothing is written back to
		/// J97T.
		/// </summary>
		public static void GetHourlyWatchCount4Billing(TBLNode inTBLNode, int inYYYY, int inMM, UCSDBTransactionOwner inUCSDBTransactionOwner, out HourlyCount outCustom0_HourlyCount, out HourlyCount outCustom1_HourlyCount)
		{
			TBLCustomActive[] aCustom0_TBLCustomActive = TBLCustomActive.GetTBLCustomActives("Select * From J97T Where J97001 = " + DBControl.SetDBString(inTBLNode.NodeID) +
				" and J97101 = " + DBControl.SetDBInt(inYYYY) + " and J97102 = " + DBControl.SetDBInt(inMM) + " and J97103 = " + DBControl.SetDBInt((int)CustomActiveTypeCode.Custom0_DisActive), inUCSDBTransactionOwner);
			TBLCustomActive[] aCustom1_TBLCustomActive = TBLCustomActive.GetTBLCustomActives("Select * From J97T Where J97001 = " + DBControl.SetDBString(inTBLNode.NodeID) +
				" and J97101 = " + DBControl.SetDBInt(inYYYY) + " and J97102 = " + DBControl.SetDBInt(inMM) + " and J97103 = " + DBControl.SetDBInt((int)CustomActiveTypeCode.Custom1_BillingTarget), inUCSDBTransactionOwner);

			// Must run before the Custom0 count is taken, because doCheckOffCustom0 clears flags
			// in the Custom0 objects in place. Example: if a Custom0 row has hours 3 and 4 on and
			// its matching Custom1 row has hour 4 on, the Custom0 row then counts only hour 3.
			foreach (TBLCustomActive custom1 in aCustom1_TBLCustomActive) doCheckOffCustom0(aCustom0_TBLCustomActive, custom1);
            outCustom0_HourlyCount = doGetHourlyInstanceCount(inTBLNode, inYYYY, inMM, aCustom0_TBLCustomActive);
			outCustom1_HourlyCount = doGetHourlyInstanceCount(inTBLNode, inYYYY, inMM, aCustom1_TBLCustomActive);
		}

		/// <summary>
		/// Finds the first Custom0 row whose instance ID and all five custom keys equal those of
		/// the given Custom1 row, then turns off each of its flags that is on in the Custom1 row.
		/// If no row matches, nothing changes.
		/// </summary>
		private static void doCheckOffCustom0(TBLCustomActive[] inCustom0_TBLCustomActives, TBLCustomActive inCustom1_TBLCustomActive)
		{
			foreach(TBLCustomActive custom0 in inCustom0_TBLCustomActives)
            {
				if (custom0.NodeInstanceID == inCustom1_TBLCustomActive.NodeInstanceID && custom0.CustomKey1 == inCustom1_TBLCustomActive.CustomKey1 &&
					custom0.CustomKey2 == inCustom1_TBLCustomActive.CustomKey2 && custom0.CustomKey3 == inCustom1_TBLCustomActive.CustomKey3 &&
					custom0.CustomKey4 == inCustom1_TBLCustomActive.CustomKey4 && custom0.CustomKey5 == inCustom1_TBLCustomActive.CustomKey5)
                {
					// Runs over the Custom1 row's flag length and uses the same positions in the
					// Custom0 row, so both rows are expected to cover the same month.
					for(int i = 0; i < inCustom1_TBLCustomActive.ActiveBitOn.Length; i++)
                    {
						if (inCustom1_TBLCustomActive.ActiveBitOn[i]) custom0.ActiveBitOn[i] = false;
                    }

					// Stops after the first match, so if two Custom0 rows share the same keys,
					// only the earlier one in query order is reduced.
					return;
                }
            }
		}

		/// <summary>
		/// Starts an HourlyCount for the year and month and hands each remaining row's flag array
		/// to AddRecord.
		/// </summary>
		private static HourlyCount doGetHourlyInstanceCount(TBLNode inTBLNode, int inYYYY, int inMM, TBLCustomActive[] inTBLCustomActives)
		{
			HourlyCount outHourlyCount = new HourlyCount(inYYYY, inMM);

			foreach (TBLCustomActive watch in inTBLCustomActives)
			{
				// For a node with several instances, rows with an empty instance ID are left out
				// of the total. For single-instance nodes every row counts.
				if (inTBLNode.IsMultiInstanceNode && watch.NodeInstanceID.Length == 0) continue;
				outHourlyCount.AddRecord(watch.ActiveBitOn);
			}

			return outHourlyCount;
		}

		/// <summary>
		/// The caller supplies the full SELECT. It should return every J97T column, because the
		/// reader constructor reads each column by name.
		/// </summary>
		public static TBLCustomActive[] GetTBLCustomActives(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
		{
			return doGetTBLCustomActives(GetSQLCommand(inSelect, inUCSDBConnectOwner));
		}

		public static TBLCustomActive[] GetTBLCustomActives(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
		{
			return doGetTBLCustomActives(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
		}

		public static TBLCustomActive[] GetTBLCustomActives(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			return doGetTBLCustomActives(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
		}

		public static TBLCustomActive[] GetTBLCustomActives(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
			return doGetTBLCustomActives(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
		}

		/// <summary>
		/// Builds one object per returned row, in reader order. An empty result gives an empty
		/// array rather than null, and the reader is disposed before returning.
		/// </summary>
		private static TBLCustomActive[] doGetTBLCustomActives(SqlCommand incmd)
		{
			List<TBLCustomActive> outTBLCustomActiveList = new List<TBLCustomActive>();

			using (SqlDataReader sqlReader = incmd.ExecuteReader())
			{
				while (sqlReader.Read())
				{
					outTBLCustomActiveList.Add(new TBLCustomActive(sqlReader));
				}
			}

			return outTBLCustomActiveList.ToArray();
		}

		/// <summary>
		/// Returns the row with the given primary key, or null when none exists.
		/// </summary>
		public static TBLCustomActive GetTBLCustomActive(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
		{
			return doGetTBLCustomActive(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
		}

		public static TBLCustomActive GetTBLCustomActive(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLCustomActive(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
		}

		public static TBLCustomActive GetTBLCustomActive(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
			return doGetTBLCustomActive(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
		}

		public static TBLCustomActive GetTBLCustomActive(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLCustomActive(GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
		}

		/// <summary>
		/// Taking the update lock here and then calling Update or Delete in the same transaction
		/// keeps other transactions from changing the row in between.
		/// </summary>
		public static TBLCustomActive GetTBLCustomActiveWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
		{
			return doGetTBLCustomActive(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
		}

		public static TBLCustomActive GetTBLCustomActiveWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLCustomActive(GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
		}

		/// <summary>
		/// Returns null if HasRows or Read fails. Only the first row is read, even if the query
		/// returns more.
		/// </summary>
		private static TBLCustomActive doGetTBLCustomActive(SqlCommand incmd)
		{
			using (SqlDataReader sqlReader = incmd.ExecuteReader())
			{
				if (!sqlReader.HasRows) return null;
				if (!sqlReader.Read()) return null;

				return new TBLCustomActive(sqlReader);
			}
		}

		/// <summary>
		/// Returns an open reader without mapping any rows; the caller must read and dispose it.
		/// </summary>
		public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, string inSelect)
		{
			return GetSQLCommand(inSelect, inUCSDBConnectOwner).ExecuteReader();
		}

		public static SqlDataReader GetDataReader(UCSDBConnectOwner inUCSDBConnectOwner, string inSelect, int inCommandTimeout)
		{
			return GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout).ExecuteReader();
		}

		public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect)
		{
			return GetSQLCommand(inSelect, inUCSDBTransactionOwner).ExecuteReader();
		}

		public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect, int inCommandTimeout)
		{
			return GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout).ExecuteReader();
		}

		/*********************************************************************
		* Insert, Update, Delete
		**********************************************************************/
		public void Insert(UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Uses the base-class default timeout.
			Insert(inUCSDBConnectOwner, TBLBaseOwner.CommandTimeout);
		}

		/// <summary>
		/// Building the INSERT text also stamps the create and update times on the object, and
		/// those stay changed even if the insert fails. Throws SQLNonQueryException unless exactly
		/// one row was inserted.
		/// </summary>
		public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
		{
			using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
			{
				int upCount = cmd.ExecuteNonQuery();
				if (upCount == 1) return;

				throw new lorrevia.com.Bridge.DB.SQLNonQueryException("Insert Error : UpCount=" + upCount.ToString());
			}
		}

		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Insert(inUCSDBTransactionOwner, TBLBaseOwner.CommandTimeout);
		}

		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
			using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
			{
				int upCount = cmd.ExecuteNonQuery();
				if (upCount == 1) return;

				throw new lorrevia.com.Bridge.DB.SQLNonQueryException("Insert Error : UpCount=" + upCount.ToString());
			}
		}

		public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
		{
			Update(inUCSDBConnectOwner, inUpCount, TBLBaseOwner.CommandTimeout);
		}

		/// <summary>
		/// Optimistic update: the WHERE clause requires J97903 to still equal inUpCount. The count
		/// and update time are saved first because UpdateSQL advances them, and on failure both are
		/// restored before the exception leaves. Example: a row read with count 3 sends SET
		/// J97903=4 WHERE J97903=3. On success the object holds 4; on a conflict it is back at 3
		/// and can be retried.
		/// </summary>
		public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
		{
			int updateCount = m_UpdateCount;
			// A separate UTCDateTime is built from the current value, so the saved time is not the
			// same instance as the one held in m_UpdateTime.
			lorrevia.com.Bridge.Common.UTCDateTime updateTime = new lorrevia.com.Bridge.Common.UTCDateTime(m_UpdateTime.DateTime);

			try
			{
				using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
				{
					int upCount = cmd.ExecuteNonQuery();
					if (upCount == 1) return;

					m_UpdateCount = updateCount;
					m_UpdateTime = updateTime;
					throw new lorrevia.com.Bridge.DB.SQLNonQueryException("Update Error : UpCount=" + upCount.ToString());
				}
			}
			catch
			{
				// Runs for the row-count mismatch thrown above and for any error from building or
				// executing the command.
				m_UpdateCount = updateCount;
				m_UpdateTime = updateTime;
				throw;
			}
		}

		public void Update(UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Passes the count the object was loaded or last saved with, so the update fails if
			// the stored row has moved on since.
			Update(inUCSDBConnectOwner, m_UpdateCount);
		}

		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
		{
			Update(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout);
		}

		/// <summary>
		/// Same steps as the connection overload, run inside the caller's transaction.
		/// </summary>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			int updateCount = m_UpdateCount;
			lorrevia.com.Bridge.Common.UTCDateTime updateTime = new lorrevia.com.Bridge.Common.UTCDateTime(m_UpdateTime.DateTime);

			try
			{
				using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
				{
					int upCount = cmd.ExecuteNonQuery();
					if (upCount == 1) return;

					m_UpdateCount = updateCount;
					m_UpdateTime = updateTime;
					throw new lorrevia.com.Bridge.DB.SQLNonQueryException("Update Error : UpCount=" + upCount.ToString());
				}
			}
			catch
			{
				m_UpdateCount = updateCount;
				m_UpdateTime = updateTime;
				throw;
			}
		}

		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Update(inUCSDBTransactionOwner, m_UpdateCount, TBLBaseOwner.CommandTimeout);
		}

		public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
		{
			Delete(inUCSDBConnectOwner, inUpCount, TBLBaseOwner.CommandTimeout);
		}

		/// <summary>
		/// Deletes only if the row still has this ID and the given update count. Any other result,
		/// including zero rows when the row was already changed or removed, throws. The object's
		/// fields are left as they were.
		/// </summary>
		public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
		{
			using (SqlCommand cmd = GetSQLCommand("Delete from J97T where J97000 = " + DBTableSQLBase.SetDBString(m_CustomActiveID) +
				" and J97903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
			{
				int upCount = cmd.ExecuteNonQuery();
				if (upCount == 1) return;

				throw new lorrevia.com.Bridge.DB.SQLNonQueryException("Delete Error : UpCount=" + upCount.ToString());
			}
		}

		public void Delete(UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Uses the current m_UpdateCount as the expected stored count.
			Delete(inUCSDBConnectOwner, m_UpdateCount);
		}

		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
		{
			Delete(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout);
		}

		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			using (SqlCommand cmd = GetSQLCommand("Delete from J97T where J97000 = " + DBTableSQLBase.SetDBString(m_CustomActiveID) +
				" and J97903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
			{
				int upCount = cmd.ExecuteNonQuery();
				if (upCount == 1) return;

				throw new lorrevia.com.Bridge.DB.SQLNonQueryException("Delete Error : UpCount=" + upCount.ToString());
			}
		}

		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Delete(inUCSDBTransactionOwner, m_UpdateCount);
		}

		/*********************************************************************
		* Constructor
		*********************************************************************/
		private string m_CustomActiveID;				// J97000			-- CustomActiveID			-- PrimaryKey
		private string m_NodeID;						// J97001			-- ノードID
		private string m_NodeInstanceID;				// J97002			-- ノードインスタンス
		private int m_Year;								// J97101			-- 年
		private int m_Month;							// J97102			-- 月
		private CustomActiveTypeCode m_CustomActiveType;	// J97103			-- CustomActiveのタイプ
		private string m_CustomKey1;					// J97151			-- CustomKey1
		private string m_CustomKey2;					// J97152			-- CustomKey2
		private string m_CustomKey3;					// J97153			-- CustomKey3
		private string m_CustomKey4;					// J97154			-- CustomKey4
		private string m_CustomKey5;					// J97155			-- CustomKey5
		private string m_CustomOrderName;				// J97161			-- 表示時のソートを行う時のキー
		private string m_CustomKeyString;				// J97162			-- 表示時のCustomKeyの表示用
		/// <summary>
		/// Flags are held twice. m_ActiveBitOn is what callers edit, and m_ActiveBitBase is the
		/// packed form written to J97201, with three bytes (24 bits) per day. The bytes are
		/// refreshed from the bools only when doBool2Bit runs while SQL is built, so between saves
		/// they can lag behind edits.
		/// </summary>
		private byte[] m_ActiveBitBase;					// J97201 			-- 時時分のActiveビット(binaryフィールド用)
		private bool[] m_ActiveBitOn;					// ---	 			-- 時時分のActiveビット(boolフィールド用)
		private lorrevia.com.Bridge.Common.UTCDateTime m_CreateTime;		// J97901			-- 登録日					-- CreateTime
		private lorrevia.com.Bridge.Common.UTCDateTime m_UpdateTime;		// J97902			-- 最終更新日				-- UpdateTime
		private int m_UpdateCount;						// J97903			-- 更新回数					-- UpdateCount

		/// <summary>
		/// Starts a new, unsaved row with a new GUID, year and month taken from inActionLocalTime,
		/// all flags off and update count 0. Insert stores it.
		/// </summary>
		public TBLCustomActive(
			string inNodeID,										// to_J97001
			string inNodeInstanceID,								// to_J97002
			lorrevia.com.Bridge.Common.UTCDateTime inActionLocalTime,	// to_J97101 + J97102
			CustomActiveTypeCode inCustomActiveType,					// to_J97103
			string inCustomKey1,									// to_J97151
			string inCustomKey2,									// to_J97152
			string inCustomKey3,									// to_J97153
			string inCustomKey4,									// to_J97154
			string inCustomKey5,									// to_J97155
			string inCustomOrderName,								// to_J97161
			string inCustomKeyString)								// to_J97162

		{
			ClearRecord(inNodeID, inNodeInstanceID, inActionLocalTime, inCustomActiveType, inCustomKey1, inCustomKey2, inCustomKey3,
				inCustomKey4, inCustomKey5, inCustomOrderName, inCustomKeyString);
		}

		/// <summary>
		/// The reader must be positioned on a row that carries every J97T column.
		/// </summary>
		public TBLCustomActive(SqlDataReader inSqlReader)
		{
			SetRecord(inSqlReader);
		}

		/// <summary>
		/// Packs the flags first so the binary column reflects current edits. It then sets the
		/// create time to now and copies it into the existing update-time object. The current
		/// m_UpdateCount is inserted, which is 0 for a row from the public constructor.
		/// </summary>
		private string InsertSQL()
		{
			doBool2Bit();
			m_CreateTime = lorrevia.com.Bridge.Common.UTCDateTime.NowDateTime;
			m_UpdateTime.DateTime = m_CreateTime.DateTime;

			return "insert into J97T (" +
				"J97000" +
				",J97001" +
				",J97002" +
				",J97101" +
				",J97102" +
				",J97103" +
				",J97151" +
				",J97152" +
				",J97153" +
				",J97154" +
				",J97155" +
				",J97161" +
				",J97162" +
				",J97201" +
				",J97901" +
				",J97902" +
				",J97903" +
				") values (" +
				DBTableSQLBase.SetDBString(m_CustomActiveID) +
				"," + DBTableSQLBase.SetDBString(m_NodeID) +
				"," + DBTableSQLBase.SetDBString(m_NodeInstanceID) +
				"," + DBTableSQLBase.SetDBInt(m_Year) +
				"," + DBTableSQLBase.SetDBInt(m_Month) +
				"," + DBTableSQLBase.SetDBInt((int)m_CustomActiveType) +
				"," + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKey1) +
				"," + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKey2) +
				"," + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKey3) +
				"," + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKey4) +
				"," + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKey5) +
				"," + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomOrderName) +
				"," + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKeyString) +
				"," + DBTableSQLBase.SetDBBinary(m_ActiveBitBase) +
				"," + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) +
				"," + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) +
				"," + DBTableSQLBase.SetDBInt(m_UpdateCount) +
				")";
		}

		/// <summary>
		/// Packs the flags, then increments m_UpdateCount and stamps m_UpdateTime before building
		/// the text. The new values are therefore written while the WHERE clause still checks the
		/// old count passed in. J97000 and J97901 are never changed by an update.
		/// </summary>
		private string UpdateSQL(int inUpCount)
		{
			doBool2Bit();
			m_UpdateCount++;
			m_UpdateTime = lorrevia.com.Bridge.Common.UTCDateTime.NowDateTime;

			return "UPDATE J97T SET " +
				"J97001=" + DBTableSQLBase.SetDBString(m_NodeID) +
				",J97002=" + DBTableSQLBase.SetDBString(m_NodeInstanceID) +
				",J97101=" + DBTableSQLBase.SetDBInt(m_Year) +
				",J97102=" + DBTableSQLBase.SetDBInt(m_Month) +
				",J97103=" + DBTableSQLBase.SetDBInt((int)m_CustomActiveType) +
				",J97151=" + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKey1) +
				",J97152=" + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKey2) +
				",J97153=" + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKey3) +
				",J97154=" + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKey4) +
				",J97155=" + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKey5) +
				",J97161=" + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomOrderName) +
				",J97162=" + DBTableSQLBase.SetDBBase64ExtensionSortString(m_CustomKeyString) +
				",J97201=" + DBTableSQLBase.SetDBBinary(m_ActiveBitBase) +
				",J97902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) +
				",J97903=" + DBTableSQLBase.SetDBInt(m_UpdateCount) +
				" WHERE J97000 = " + DBTableSQLBase.SetDBString(m_CustomActiveID) +
				" and   J97903 = " + DBTableSQLBase.SetDBInt(inUpCount);
		}

		private void ClearRecord(
			string inNodeID,										// to_J97001
			string inNodeInstanceID,								// to_J97002
			lorrevia.com.Bridge.Common.UTCDateTime inActionLocalTime,	// to_J97101 + J97102
			CustomActiveTypeCode inCustomActiveType,					// to_J97103
			string inCustomKey1,									// to_J97151
			string inCustomKey2,									// to_J97152
			string inCustomKey3,									// to_J97153
			string inCustomKey4,									// to_J97154
			string inCustomKey5,									// to_J97155
			string inCustomOrderName,								// to_J97161
			string inCustomKeyString)								// to_J97162

		{
			m_CustomActiveID = lorrevia.com.Bridge.Common.GUID.GetGUID();					// J97000			-- CustomActiveID
			m_NodeID = inNodeID;							// J97001			-- ノードID
			m_NodeInstanceID = inNodeInstanceID;					// J97002			-- ノードインスタンス
			m_Year = inActionLocalTime.DateTime.Year;				// J97101			-- 年
			m_Month = inActionLocalTime.DateTime.Month;				// J97102			-- 月
			m_CustomActiveType = inCustomActiveType;		// J97103			-- CustomActiveのタイプ
			m_CustomKey1 = inCustomKey1;			// J97151
			m_CustomKey2 = inCustomKey2;			// J97152
			m_CustomKey3 = inCustomKey3;			// J97153
			m_CustomKey4 = inCustomKey4;			// J97154
			m_CustomKey5 = inCustomKey5;			// J97155
			m_CustomOrderName = inCustomOrderName;			// J97161			-- 表示時のソートを行う時のキー
			m_CustomKeyString = inCustomKeyString;			// J97162			-- 表示時のCustomKeyの表示用

			// Sizes both arrays from the number of days in the month. A 30-day month gives 90
			// bytes and 720 flags; a 31-day month gives 93 bytes and 744 flags. The flag count
			// later defines MonthDay.
			int daycount = DateTime.DaysInMonth(inActionLocalTime.DateTime.Year, inActionLocalTime.DateTime.Month);

			m_ActiveBitBase = new byte[daycount * 3];						// J97201 			-- 時時分のActiveビット(binaryフィールド用)
			m_ActiveBitOn = new bool[daycount * 24];                        // ---	 			-- 時時分のActiveビット(boolフィールド用)

			for(int i=0; i < m_ActiveBitOn.Length; i++) { m_ActiveBitOn[i] = false; }

			// Both times start at InitialDateTime until InsertSQL replaces them.
			m_CreateTime = lorrevia.com.Bridge.Common.UTCDateTime.InitialDateTime;				// J97901			-- 登録日
			m_UpdateTime = lorrevia.com.Bridge.Common.UTCDateTime.InitialDateTime;				// J97902			-- 最終更新日
			m_UpdateCount = 0;								// J97903			-- 更新回数
		}

		/// <summary>
		/// Reads every column by name. The flag array length is the stored binary length times
		/// eight rather than a calendar figure, so a loaded row's MonthDay follows what was saved.
		/// </summary>
		private void SetRecord(SqlDataReader inSqlReader)
		{
			m_CustomActiveID = DBSQLControl.GetDBString(inSqlReader["J97000"]);						// J97000			-- CustomActiveID
			m_NodeID = DBSQLControl.GetDBString(inSqlReader["J97001"]);								// J97001			-- ノードID
			m_NodeInstanceID = DBSQLControl.GetDBString(inSqlReader["J97002"]);						// J97002			-- ノードインスタンス
			m_Year = DBSQLControl.GetDBInt(inSqlReader["J97101"]);									// J97101			-- 年
			m_Month = DBSQLControl.GetDBInt(inSqlReader["J97102"]);                                 // J97102			-- 月
			m_CustomActiveType = (CustomActiveTypeCode)DBSQLControl.GetDBInt_Null(inSqlReader["J97103"], 200);   // J97103			-- CustomActiveType
			// Custom keys and the two display strings are read with the decoder that pairs with
			// SetDBBase64ExtensionSortString, used when writing.
			m_CustomKey1 = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["J97151"]);          // J97151
			m_CustomKey2 = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["J97152"]);          // J97152
			m_CustomKey3 = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["J97153"]);          // J97153
			m_CustomKey4 = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["J97154"]);          // J97154
			m_CustomKey5 = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["J97155"]);          // J97155
			m_CustomOrderName = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["J97161"]);				// J97161			-- 順序名
			m_CustomKeyString = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["J97162"]);				// J97162			-- Customキー
            m_ActiveBitBase = DBSQLControl.GetDBBinary(inSqlReader["J97201"]);                      // J97201 			-- 時時分のActiveビット(binaryフィールド用)
			m_ActiveBitOn = new bool[m_ActiveBitBase.Length * 8];									// ---	 			-- 時時分のActiveビット(boolフィールド用)
			doBit2Bool();
			
			m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["J97901"]);                 // J97901			-- 登録日
            m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["J97902"]);                 // J97902			-- 最終更新日
            m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["J97903"]);                           // J97903			-- 更新回数
		}

		/// <summary>
		/// Unpacks each byte most significant bit first: byte i fills flags i*8 through i*8+7, and
		/// mask 0x80 goes to i*8. Example: byte 1 holding 0x20 sets only flag 10, which is day 1,
		/// hour 10.
		/// </summary>
		private void doBit2Bool()
        {
			for (int i = 0; i < m_ActiveBitBase.Length; i++)
            {
				int j = i * 8;

                m_ActiveBitOn[j] = doCheckBitOn(m_ActiveBitBase[i], 0x80);
                m_ActiveBitOn[j + 1] = doCheckBitOn(m_ActiveBitBase[i], 0x40);
                m_ActiveBitOn[j + 2] = doCheckBitOn(m_ActiveBitBase[i], 0x20);
                m_ActiveBitOn[j + 3] = doCheckBitOn(m_ActiveBitBase[i], 0x10);
                m_ActiveBitOn[j + 4] = doCheckBitOn(m_ActiveBitBase[i], 0x08);
                m_ActiveBitOn[j + 5] = doCheckBitOn(m_ActiveBitBase[i], 0x04);
                m_ActiveBitOn[j + 6] = doCheckBitOn(m_ActiveBitBase[i], 0x02);
                m_ActiveBitOn[j + 7] = doCheckBitOn(m_ActiveBitBase[i], 0x01);
			}
        }

		private bool doCheckBitOn(byte inByte, byte inMask)
        {
			if ((inByte & inMask) == 0) { return false; }

			return true;
        }

		/// <summary>
		/// Reverse of doBit2Bool with the same bit order. It reads eight flags per byte, so the
		/// bool array must be exactly eight times the byte length, which both construction paths
		/// set up. Example: with flags 0 and 7 on, the first byte becomes 0x81.
		/// </summary>
		private void doBool2Bit()
        {
			for (int i = 0; i < m_ActiveBitBase.Length; i++)
            {
				int j = 0;
				int k = i * 8;

				if (m_ActiveBitOn[k+0]) j |= 0x80;
                if (m_ActiveBitOn[k + 1]) j |= 0x40;
                if (m_ActiveBitOn[k + 2]) j |= 0x20;
                if (m_ActiveBitOn[k + 3]) j |= 0x10;
                if (m_ActiveBitOn[k + 4]) j |= 0x08;
                if (m_ActiveBitOn[k + 5]) j |= 0x04;
                if (m_ActiveBitOn[k + 6]) j |= 0x02;
                if (m_ActiveBitOn[k + 7]) j |= 0x01;

				m_ActiveBitBase[i] = (byte)j;
			}
        }

		public string CustomActiveID { get { return m_CustomActiveID; } }
		public string NodeID { get { return m_NodeID; } }
		public string NodeInstanceID { get { return m_NodeInstanceID; } }
		public int Year { get { return m_Year; } }
		public int Month { get { return m_Month; } }
		public CustomActiveTypeCode CustomActiveType { get { return m_CustomActiveType; } }
		public string CustomKey1 { get { return m_CustomKey1; } }
		public string CustomKey2 { get { return m_CustomKey2; } }
		public string CustomKey3 { get { return m_CustomKey3; } }
		public string CustomKey4 { get { return m_CustomKey4; } }
		public string CustomKey5 { get { return m_CustomKey5; } }
		/// <summary>
		/// Apart from the flags, the two display strings are the only values changeable after
		/// construction; node, instance, month, type and keys stay fixed.
		/// </summary>
		public string CustomOrderName { get { return m_CustomOrderName; } set { m_CustomOrderName = value; } }
		public string CustomKeyString { get { return m_CustomKeyString; } set { m_CustomKeyString = value; } }
		/// <summary>
		/// Returns the live array, not a copy, so changes made through it reach the database on the
		/// next Insert or Update. doCheckOffCustom0 writes through it.
		/// </summary>
		public bool[] ActiveBitOn { get { return m_ActiveBitOn; } }
		public bool this[int inIndex] { get { return m_ActiveBitOn[inIndex]; } set { m_ActiveBitOn[inIndex] = value; } }
		/// <summary>
		/// Days covered by the row, derived from the flag count: 744 flags give 31.
		/// </summary>
		public int MonthDay { get { return m_ActiveBitOn.Length / 24; } }
		/// <summary>
		/// Day is 1-based and hour is 0-based: day 2, hour 5 maps to index 29. There is no range
		/// check, so day 1, hour 24 reaches index 24, which is day 2, hour 0.
		/// </summary>
		public bool this[int inDayCount, int inHourCount] { get { return m_ActiveBitOn[GetIndex(inDayCount, inHourCount)]; } set { m_ActiveBitOn[GetIndex(inDayCount, inHourCount)] = value; } }
		private int GetIndex(int inDayCount, int inHourCount) { return ((inDayCount - 1) * 24) + inHourCount; }
		public lorrevia.com.Bridge.Common.UTCDateTime CreateTime { get { return m_CreateTime; } }
		public lorrevia.com.Bridge.Common.UTCDateTime UpdateTime { get { return m_UpdateTime; } }
		public int UpdateCount { get { return m_UpdateCount; } }
	}
}
