/*
 * Maps rows of table Z21T to objects and writes them back as SQL text built in this class. Static
 * Get methods turn SELECT text into a command through the inherited GetSQLCommand and build one
 * object per row through SetRecord. Each has overloads for a plain connection or a transaction,
 * with or without a timeout. Insert, Update and Delete build their statement from the fields and
 * throw SQLNonQueryException unless exactly one row is affected. Update and Delete match on the
 * update counter in Z21903, so a row changed elsewhere since it was read matches nothing and the
 * call fails.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// 他リゾート定義テーブル[Z21T]
	/// </summary>
	public class TBLAnother : TBLBaseCommon
	{
	#region Class Constant
		/// <summary>
		/// Key lookup text; {0} receives the already converted key from SetDBString, so the
		/// placeholder must stay unquoted here.
		/// </summary>
		private const string c_UniqueSelect = "Select * From Z21T Where Z21000 = {0}";
		/// <summary>
		/// Same lookup with SQL Server's UPDLOCK hint, which holds an update lock on the matched
		/// row until the surrounding transaction ends; that is why only transaction overloads use
		/// it.
		/// </summary>
		private const string c_UniqueSelectLock = "Select * From Z21T with (UPDLOCK) Where Z21000 = {0}";
		/// <summary>
		/// Port value that SetRecord replaces on read; a stored 2468 comes back as 80.
		/// </summary>
		private const int c_OldDefaultPortNumber = 2468;
		/// <summary>
		/// Port given to new objects by ClearRecord and substituted for the old default when
		/// reading.
		/// </summary>
		private const int c_CurrentDefaultPortNumber = 80;
	#endregion

	#region Static Method
		/// <summary>
		/// 他リゾート定義テーブルを抽出します。
		/// </summary>
		/// <param name="inSelect">'Select * From Z21T Where ～'で始まるSQL文</param>
		/// <param name="inUCSDBConnectCommon">データベース情報</param>
		/// <returns>実体配列</returns>
		public static TBLAnother[] GetTBLAnothers(string inSelect, UCSDBConnectCommon inUCSDBConnectCommon)
		{
			// The caller's text is executed unchanged, so it must return every Z21T column that
			// SetRecord reads by name, or building an object fails.
			return doGetTBLAnothers(GetSQLCommand(inSelect, inUCSDBConnectCommon));
		}
		/// <summary>
		/// 他リゾート定義テーブルを抽出します。
		/// </summary>
		/// <param name="inSelect">'Select * From Z21T Where ～'で始まるSQL文</param>
		/// <param name="inUCSDBConnectCommon">データベース情報</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト時間</param>
		/// <returns>実体配列</returns>
		public static TBLAnother[] GetTBLAnothers(string inSelect, UCSDBConnectCommon inUCSDBConnectCommon, int inCommandTimeout)
		{
			// Same as the overload above, with the caller's timeout passed on to the command.
			return doGetTBLAnothers(GetSQLCommand(inSelect, inUCSDBConnectCommon, inCommandTimeout));
		}
		/// <summary>
		/// 他リゾート定義テーブルを抽出します。
		/// </summary>
		/// <param name="inSelect">'Select * From Z21T Where ～'で始まるSQL文</param>
		/// <param name="inUCSDBTransactionCommon">データベース情報</param>
		/// <returns>実体配列</returns>
		public static TBLAnother[] GetTBLAnothers(string inSelect, UCSDBTransactionCommon inUCSDBTransactionCommon)
		{
			// Runs inside the given transaction, so rows locked or written earlier in that
			// transaction are visible to this read.
			return doGetTBLAnothers(GetSQLCommand(inSelect, inUCSDBTransactionCommon));
		}
		/// <summary>
		/// 他リゾート定義テーブルを抽出します。
		/// </summary>
		/// <param name="inSelect">'Select * From Z21T Where ～'で始まるSQL文</param>
		/// <param name="inUCSDBTransactionCommon">データベース情報</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト時間</param>
		/// <returns>実体配列</returns>
		public static TBLAnother[] GetTBLAnothers(string inSelect, UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout)
		{
			return doGetTBLAnothers(GetSQLCommand(inSelect, inUCSDBTransactionCommon, inCommandTimeout));
		}
		/// <summary>
		/// 他リゾート定義テーブルを抽出します。
		/// </summary>
		/// <param name="incmd">SqlCommand</param>
		/// <returns>実体配列</returns>
		private static TBLAnother[] doGetTBLAnothers(SqlCommand incmd)
		{
			// Collects rows in a list because their count is unknown until the reader ends; no
			// rows gives an empty array, not null.
			List<TBLAnother> lst = new List<TBLAnother>();

			// The reader is disposed as soon as all rows are copied, which frees the connection
			// for the next command.
			using (SqlDataReader sqlReader = incmd.ExecuteReader())
			{
				while (sqlReader.Read())
				{
					// SetRecord copies every column at once, so each object is independent of the
					// reader after this line.
					lst.Add(new TBLAnother(sqlReader));
				}
			}
			return lst.ToArray();
		}

		/// <summary>
		/// 他リゾート定義テーブルを抽出します。
		/// </summary>
		/// <param name="inUCSDBConnectCommon">データベース情報</param>
		/// <param name="inPrimaryKey">抽出キー</param>
		/// <returns>実体　抽出できなければnull</returns>
		public static TBLAnother GetTBLAnother(UCSDBConnectCommon inUCSDBConnectCommon, string inPrimaryKey)
		{
			// Builds the key query from c_UniqueSelect and returns the first matching row or null.
			return doGetTBLAnother(
				GetSQLCommand(
					string.Format(
						c_UniqueSelect,
						DBTableSQLBase.SetDBString(inPrimaryKey)
					),
					inUCSDBConnectCommon
				)
			);
		}
		/// <summary>
		/// 他リゾート定義テーブルを抽出します。
		/// </summary>
		/// <param name="inUCSDBConnectCommon">データベース情報</param>
		/// <param name="inPrimaryKey">抽出キー</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト時間</param>
		/// <returns>実体　抽出できなければnull</returns>
		public static TBLAnother GetTBLAnother(UCSDBConnectCommon inUCSDBConnectCommon, string inPrimaryKey, int inCommandTimeout)
		{
			// Same key lookup as above, with the caller's timeout passed to GetSQLCommand.
			return doGetTBLAnother(
				GetSQLCommand(
					string.Format(
						c_UniqueSelect,
						DBTableSQLBase.SetDBString(inPrimaryKey)
					),
					inUCSDBConnectCommon,
					inCommandTimeout
				)
			);
		}
		/// <summary>
		/// 他リゾート定義テーブルを抽出します。
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">データベース情報</param>
		/// <param name="inPrimaryKey">抽出キー</param>
		/// <returns>実体　抽出できなければnull</returns>
		public static TBLAnother GetTBLAnother(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey)
		{
			// Key lookup inside a transaction, without a lock hint; the row can still change
			// before the transaction commits.
			return doGetTBLAnother(
				GetSQLCommand(
					string.Format(
						c_UniqueSelect,
						DBTableSQLBase.SetDBString(inPrimaryKey)
					),
					inUCSDBTransactionCommon
				)
			);
		}
		/// <summary>
		/// 他リゾート定義テーブルを抽出します。
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">データベース情報</param>
		/// <param name="inPrimaryKey">抽出キー</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト時間</param>
		/// <returns>実体　抽出できなければnull</returns>
		public static TBLAnother GetTBLAnother(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLAnother(
				GetSQLCommand(
					string.Format(
						c_UniqueSelect,
						DBTableSQLBase.SetDBString(inPrimaryKey)
					),
					inUCSDBTransactionCommon,
					inCommandTimeout
				)
			);
		}
		/// <summary>
		/// 他リゾート定義テーブルを抽出します。
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">データベース情報</param>
		/// <param name="inPrimaryKey">抽出キー</param>
		/// <returns>実体　抽出できなければnull</returns>
		public static TBLAnother GetTBLAnotherWithLock(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey)
		{
			// Use this before Update or Delete inside a transaction so no other session can change
			// the row between the read and the write.
			return doGetTBLAnother(
				GetSQLCommand(
					string.Format(
						c_UniqueSelectLock,
						DBTableSQLBase.SetDBString(inPrimaryKey)
					),
					inUCSDBTransactionCommon
				)
			);
		}
		/// <summary>
		/// 他リゾート定義テーブルを抽出します。
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">データベース情報</param>
		/// <param name="inPrimaryKey">抽出キー</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト時間</param>
		/// <returns>実体　抽出できなければnull</returns>
		public static TBLAnother GetTBLAnotherWithLock(UCSDBTransactionCommon inUCSDBTransactionCommon, string inPrimaryKey, int inCommandTimeout)
		{
			return doGetTBLAnother(
				GetSQLCommand(
					string.Format(
						c_UniqueSelectLock,
						DBTableSQLBase.SetDBString(inPrimaryKey)
					),
					inUCSDBTransactionCommon,
					inCommandTimeout
				)
			);
		}
		/// <summary>
		/// 他リゾート定義テーブルを抽出します。
		/// </summary>
		/// <param name="incmd">SqlCommand</param>
		/// <returns>実体　抽出できなければnull</returns>
		private static TBLAnother doGetTBLAnother(SqlCommand incmd)
		{
			// Shared by every single-row getter; only the first row is read, and any further rows
			// are ignored.
			using (SqlDataReader sqlReader = incmd.ExecuteReader())
			{
				// No match on the key gives null rather than an exception, so callers must check
				// the result.
				if (sqlReader.HasRows != true)
				{
					return null;
				}

				// Read can still return false after HasRows, and that case is treated the same as
				// an empty result.
				if (sqlReader.Read() != true)
				{
					return null;
				}

				return new TBLAnother(sqlReader);
			}
		}
	#endregion

	#region Instance Method
		/// <summary>
		/// TBLAnotherをInsertする。
		/// </summary>
		/// <param name="inUCSDBConnectCommon">更新に使用するデータベース情報</param>
		public void Insert(UCSDBConnectCommon inUCSDBConnectCommon)
		{
			// Uses the inherited CommandTimeout when the caller gives none.
			Insert(inUCSDBConnectCommon, CommandTimeout);
		}
		/// <summary>
		/// TBLAnotherをInsertする。
		/// </summary>
		/// <param name="inUCSDBConnectCommon">更新に使用するデータベース情報</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト時間</param>
		public void Insert(UCSDBConnectCommon inUCSDBConnectCommon, int inCommandTimeout)
		{
			// InsertSQL stamps the create and update times as it builds the text, so the fields
			// change even if the insert then fails.
			using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBConnectCommon, inCommandTimeout))
			{
				int upCount = cmd.ExecuteNonQuery();
				// Anything but one affected row is an error; a failed insert keeps the stamped
				// times, unlike Update, which restores its fields.
				if (upCount != 1)
				{
					throw new SQLNonQueryException("Insert Error : UpCount=" + upCount.ToString());
				}
			}
		}

		/// <summary>
		/// TBLAnotherをInsertする。
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">更新に使用するデータベース情報</param>
		public void Insert(UCSDBTransactionCommon inUCSDBTransactionCommon)
		{
			Insert(inUCSDBTransactionCommon, CommandTimeout);
		}
		/// <summary>
		/// TBLAnotherをInsertする。
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">更新に使用するデータベース情報</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト時間</param>
		public void Insert(UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout)
		{
			// Inserts within the caller's transaction; rolling that transaction back removes the
			// row, but the in-memory times stay as stamped.
			using (SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionCommon, inCommandTimeout))
			{
				int upCount = cmd.ExecuteNonQuery();
				if (upCount != 1)
				{
					throw new SQLNonQueryException("Insert Error : UpCount=" + upCount.ToString());
				}
			}
		}

		/// <summary>
		/// TBLAnotherをUpdateする。
		/// </summary>
		/// <param name="inUCSDBConnectCommon">更新に使用するデータベース情報</param>
		/// <param name="inUpCount">現在の更新回数</param>
		public void Update(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount)
		{
			// Passes the caller's count through, which Update uses as the expected Z21903 value in
			// the WHERE clause.
			Update(inUCSDBConnectCommon, inUpCount, CommandTimeout);
		}
		/// <summary>
		/// TBLAnotherをUpdateする。
		/// </summary>
		/// <param name="inUCSDBConnectCommon">更新に使用するデータベース情報</param>
		/// <param name="inUpCount">現在の更新回数</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト時間</param>
		public void Update(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount, int inCommandTimeout)
		{
			// 追加情報を控える
			int currentUpdateCount = m_UpdateCount;
			// Built as a new instance from the current DateTime, so the saved value stays correct
			// even if the field's object is later altered.
			UTCDateTime currentUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);
			try
			{
				// UpdateSQL raises m_UpdateCount and m_UpdateTime before the command runs; the
				// WHERE clause uses inUpCount. Example: read with count 3, Update(conn) matches
				// Z21903 = 3 and writes 4.
				using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectCommon, inCommandTimeout))
				{
					int upCount = cmd.ExecuteNonQuery();
					// Zero rows means the key is gone or Z21903 no longer equals inUpCount,
					// usually because another writer updated it first.
					if (upCount != 1)
					{
						m_UpdateCount = currentUpdateCount;
						m_UpdateTime = currentUpdateTime;
						throw new SQLNonQueryException("Update Error : UpCount=" + upCount.ToString());
					}
				}
			}
			catch
			{
				// Any failure, including a database exception, puts the counter and time back so
				// the object can be retried or reloaded without a false count.
				m_UpdateCount = currentUpdateCount;
				m_UpdateTime = currentUpdateTime;
				throw;
			}
		}
		/// <summary>
		/// TBLAnotherをUpdateする。
		/// </summary>
		/// <param name="inUCSDBConnectCommon">更新に使用するデータベース情報</param>
		public void Update(UCSDBConnectCommon inUCSDBConnectCommon)
		{
			// Expects the row to still hold the count this object last read or wrote.
			Update(inUCSDBConnectCommon, m_UpdateCount);
		}
		/// <summary>
		/// TBLAnotherをUpdateする。
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">更新に使用するデータベース情報</param>
		/// <param name="inUpCount">現在の更新回数</param>
		public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount)
		{
			Update(inUCSDBTransactionCommon, inUpCount, CommandTimeout);
		}
		/// <summary>
		/// TBLAnotherをUpdateする。
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">更新に使用するデータベース情報</param>
		/// <param name="inUpCount">現在の更新回数</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト時間</param>
		public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount, int inCommandTimeout)
		{
			// 追加情報を控える
			int currentUpdateCount = m_UpdateCount;
			UTCDateTime currentUpdateTime = new UTCDateTime(m_UpdateTime.DateTime);
			try
			{
				// Same optimistic check as the connection overload, run inside the caller's
				// transaction; a later rollback does not undo the raised in-memory counter.
				using (SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionCommon, inCommandTimeout))
				{
					int upCount = cmd.ExecuteNonQuery();
					if (upCount != 1)
					{
						m_UpdateCount = currentUpdateCount;
						m_UpdateTime = currentUpdateTime;
						throw new SQLNonQueryException("Update Error : UpCount=" + upCount.ToString());
					}
				}
			}
			catch
			{
				// Restores the pre-call count and time on any failure so the next attempt uses the
				// count still stored in the row.
				m_UpdateCount = currentUpdateCount;
				m_UpdateTime = currentUpdateTime;
				throw;
			}
		}
		/// <summary>
		/// TBLAnotherをUpdateする。
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">更新に使用するデータベース情報</param>
		public void Update(UCSDBTransactionCommon inUCSDBTransactionCommon)
		{
			// Uses the in-memory count as the expected row version, with the inherited timeout.
			Update(inUCSDBTransactionCommon, m_UpdateCount, CommandTimeout);
		}

		/// <summary>
		/// TBLAnotherをDeleteする。
		/// </summary>
		/// <param name="inUCSDBConnectCommon">更新に使用するデータベース情報</param>
		/// <param name="inUpCount">現在の更新回数</param>
		public void Delete(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount)
		{
			Delete(inUCSDBConnectCommon, inUpCount, CommandTimeout);
		}
		/// <summary>
		/// TBLAnotherをDeleteする。
		/// </summary>
		/// <param name="inUCSDBConnectCommon">更新に使用するデータベース情報</param>
		/// <param name="inUpCount">現在の更新回数</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト時間</param>
		public void Delete(UCSDBConnectCommon inUCSDBConnectCommon, int inUpCount, int inCommandTimeout)
		{
			// Deletes only when both the key and the update counter match, so a row changed since
			// it was read is left in place.
			using (
				SqlCommand cmd =
					GetSQLCommand(
						"Delete from Z21T" +
						" where" +
						" Z21000 = " + DBTableSQLBase.SetDBString(m_AnotherID) +
						" and Z21903 = " + DBTableSQLBase.SetDBInt(inUpCount),
						inUCSDBConnectCommon,
						inCommandTimeout
					)
			)
			{
				int upCount = cmd.ExecuteNonQuery();
				// Zero rows means the row is missing or was changed by someone else; the object's
				// fields are never altered by Delete.
				if (upCount != 1)
				{
					throw new SQLNonQueryException("Delete Error : UpCount=" + upCount.ToString());
				}
			}
		}
		/// <summary>
		/// TBLAnotherをDeleteする。
		/// </summary>
		/// <param name="inUCSDBConnectCommon">更新に使用するデータベース情報</param>
		public void Delete(UCSDBConnectCommon inUCSDBConnectCommon)
		{
			// Expects the stored counter to equal the one this object holds.
			Delete(inUCSDBConnectCommon, m_UpdateCount);
		}

		/// <summary>
		/// TBLAnotherをDeleteする。
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">更新に使用するデータベース情報</param>
		/// <param name="inUpCount">現在の更新回数</param>
		public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount)
		{
			Delete(inUCSDBTransactionCommon, inUpCount, CommandTimeout);
		}
		/// <summary>
		/// TBLAnotherをDeleteする。
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">更新に使用するデータベース情報</param>
		/// <param name="inUpCount">現在の更新回数</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト時間</param>
		public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon, int inUpCount, int inCommandTimeout)
		{
			// Same conditional delete inside the caller's transaction; pair it with
			// GetTBLAnotherWithLock to keep the row from changing between read and delete.
			using (
				SqlCommand cmd =
					GetSQLCommand(
						"Delete from Z21T" +
						" where" +
						" Z21000 = " + DBTableSQLBase.SetDBString(m_AnotherID) +
						" and Z21903 = " + DBTableSQLBase.SetDBInt(inUpCount),
						inUCSDBTransactionCommon,
						inCommandTimeout
					)
			)
			{
				int upCount = cmd.ExecuteNonQuery();
				if (upCount != 1)
				{
					throw new SQLNonQueryException("Delete Error : UpCount=" + upCount.ToString());
				}
			}
		}
		/// <summary>
		/// TBLAnotherをDeleteする。
		/// </summary>
		/// <param name="inUCSDBTransactionCommon">更新に使用するデータベース情報</param>
		public void Delete(UCSDBTransactionCommon inUCSDBTransactionCommon)
		{
			// Uses m_UpdateCount as the expected value, so the object must reflect the latest read
			// or write of the row.
			Delete(inUCSDBTransactionCommon, m_UpdateCount);
		}
	#endregion

	#region Constructor
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TBLAnother()
		{
			// A new object gets a fresh id and default values, so Insert can be called without
			// setting a key.
			ClearRecord();
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inSqlReader">SqlDataReader</param>
		public TBLAnother(SqlDataReader inSqlReader)
		{
			// The reader must already be on a row; callers call Read before this.
			SetRecord(inSqlReader);
		}
	#endregion

	#region Private Method
		/// <summary>
		/// インサートSQL文を取得します。
		/// </summary>
		/// <returns>インサートSQL文</returns>
		private string InsertSQL()
		{
			// 追加情報をセットする。
			m_CreateTime = UTCDateTime.NowDateTime;
			// The update time gets the same instant as the create time, so a new row starts with
			// equal values in Z21901 and Z21902.
			m_UpdateTime.DateTime = m_CreateTime.DateTime;

			// The counter is written as held, 0 for a new object, and becomes the version Update
			// and Delete later match on.
			return
				"insert into Z21T" +
				" (Z21000" +
				",Z21001" +
				",Z21101" +
				",Z21102" +
				",Z21901" +
				",Z21902" +
				",Z21903" +
				") values (" +
				DBTableSQLBase.SetDBString(m_AnotherID) + "," +
				DBTableSQLBase.SetDBString(m_AnotherCD) + "," +
				DBTableSQLBase.SetDBBase64ExtensionString(m_FQDN) + "," +
				DBTableSQLBase.SetDBInt(m_Port) + "," +
				DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
				DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
				DBTableSQLBase.SetDBInt(m_UpdateCount) +
				")";
		}
		/// <summary>
		/// UpdateSQL文を取得します。
		/// </summary>
		/// <param name="inUpCount">現在の更新回数</param>
		/// <returns>UpdateSQL文</returns>
		private string UpdateSQL(int inUpCount)
		{
			// 追加情報をセットする。
			m_UpdateCount++;
			// Changed before the command runs, so Update must restore both fields when the
			// statement does not affect one row.
			m_UpdateTime = UTCDateTime.NowDateTime;

			// The key column is only in WHERE, so the id can never change through Update; Z21901
			// is written back with its stored value.
			return
				"UPDATE Z21T " +
				"SET " +
				"Z21001=" + DBTableSQLBase.SetDBString(m_AnotherCD) +
				",Z21101=" + DBTableSQLBase.SetDBBase64ExtensionString(m_FQDN) +
				",Z21102=" + DBTableSQLBase.SetDBInt(m_Port) +
				",Z21901=" + DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) +
				",Z21902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) +
				",Z21903=" + DBTableSQLBase.SetDBInt(m_UpdateCount) +
				" WHERE" +
				" Z21000 = " + DBTableSQLBase.SetDBString(m_AnotherID) +
				" and   Z21903 = " + DBTableSQLBase.SetDBInt(inUpCount);
		}
		/// <summary>
		/// インスタンス変数を初期化します。
		/// </summary>
		private void ClearRecord()
		{
			// AnotherID has no setter, so this id, or the one read by SetRecord, is the row key
			// for the object's whole life.
			m_AnotherID = GUID.GetGUID();
			m_AnotherCD = string.Empty;
			m_FQDN = string.Empty;
			// New objects default to port 80.
			m_Port = c_CurrentDefaultPortNumber;
			m_CreateTime = UTCDateTime.InitialDateTime;
			m_UpdateTime = UTCDateTime.InitialDateTime;
			// Starting at 0 means the first Update after Insert expects Z21903 = 0 and writes 1.
			m_UpdateCount = 0;
		}
		/// <summary>
		/// SqlDataReaderからデータを受け取ります。
		/// </summary>
		/// <param name="inSqlReader">SqlDataReader</param>
		private void SetRecord(SqlDataReader inSqlReader)
		{
			m_AnotherID = DBSQLControl.GetDBString(inSqlReader["Z21000"]);
			m_AnotherCD = DBSQLControl.GetDBString(inSqlReader["Z21001"]);
			// Read with the Base64Extension helper that matches SetDBBase64ExtensionString in
			// InsertSQL and UpdateSQL; the two must stay paired.
			m_FQDN = DBSQLControl.GetDBBase64ExtensionString(inSqlReader["Z21101"]);
			m_Port = DBSQLControl.GetDBInt(inSqlReader["Z21102"]);
			// A stored 2468 is held as 80 in memory, and the next Update writes 80 back to the
			// row.
			if (m_Port == c_OldDefaultPortNumber) m_Port = c_CurrentDefaultPortNumber;
			m_CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["Z21901"]);
			m_UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["Z21902"]);
			// Becomes the version Update and Delete use by default in their WHERE clause.
			m_UpdateCount = DBSQLControl.GetDBInt(inSqlReader["Z21903"]);
		}
	#endregion

	#region Field
		/// <summary>他リゾートID</summary>
		private string m_AnotherID;
		/// <summary>他リゾートCD</summary>
		private string m_AnotherCD;
		/// <summary>他リゾートアドレス</summary>
		private string m_FQDN;
		/// <summary>他リゾートポート</summary>
		private int m_Port;
		/// <summary>作成時間</summary>
		private UTCDateTime m_CreateTime;
		/// <summary>更新時間</summary>
		private UTCDateTime m_UpdateTime;
		/// <summary>更新回数</summary>
		private int m_UpdateCount;
	#endregion

	#region Public Property
		/// <summary>他リゾートID</summary>
		public string AnotherID
		{
			// Read-only, as it is both the row key and the WHERE key for writes.
			get{ return m_AnotherID; }
		}
		/// <summary>他リゾートCD</summary>
		public string AnotherCD
		{
			get{ return m_AnotherCD; }
			set{ m_AnotherCD = value; }
		}
		/// <summary>他リゾートアドレス</summary>
		public string FQDN
		{
			get{ return m_FQDN; }
			set{ m_FQDN = value; }
		}
		/// <summary>他リゾートポート</summary>
		public int Port
		{
			get{ return m_Port; }
			// No range check here; the value is written as given by the next Insert or Update.
			set{ m_Port = value; }
		}
		/// <summary>作成時間</summary>
		public UTCDateTime CreateTime
		{
			// Set only when read from the row or stamped by InsertSQL.
			get{ return m_CreateTime; }
		}
		/// <summary>更新時間</summary>
		public UTCDateTime UpdateTime
		{
			get{ return m_UpdateTime; }
		}
		/// <summary>更新回数</summary>
		public int UpdateCount
		{
			// Read-only; it changes only through SetRecord, InsertSQL, UpdateSQL and the restore
			// on a failed Update.
			get{ return m_UpdateCount; }
		}
	#endregion
	}
}
