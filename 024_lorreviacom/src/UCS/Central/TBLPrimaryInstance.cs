/*
 * Maps rows of table B04T, keyed by B04000, to objects that hold a node ID, a node instance ID, an
 * expiry time, creation and update times and an update counter. The static getters run either a
 * SELECT supplied by the caller or a key lookup through GetSQLCommand on a connection or
 * transaction owner, and SetRecord turns each reader row into an instance. Insert, Update and
 * Delete build SQL text from the instance's fields and require exactly one affected row; any other
 * count raises SQLNonQueryException. Update and Delete also match on the stored update count
 * (B04903), so they will not overwrite or remove a row that another session changed after it was
 * read. For that check to work, the instance must keep the count it read or last wrote between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// 1次サーバ関連情報
	/// </summary>
	public class TBLPrimaryInstance : TBLBaseOwner
	{
		#region 定数定義

		/// <summary>
		/// Key lookup template. {0} receives the key after DBTableSQLBase.SetDBString has formatted
		/// it, so callers pass the raw key.
		/// </summary>
		private const string c_UniqueSelect = "Select * From B04T Where B04000 = {0}";
		/// <summary>
		/// Same lookup with the TABLOCKX hint, which takes an exclusive lock on the whole B04T
		/// table until the transaction ends; for that reason only the transaction-owner getters use
		/// it.
		/// </summary>
		private const string c_UniqueSelectLock = "Select * From B04T with (TABLOCKX) Where B04000 = {0}";

		#endregion

		#region メンバー定義

		/// <summary>
		/// Primary key column B04000. It has no setter, so it stays fixed once a constructor or
		/// SetRecord sets it, and Update and Delete use it in their WHERE clauses.
		/// </summary>
		private string				m_NodeID;
		private string				m_NodeInstanceID;
		private UTCDateTime			m_ExpireTime;
		private UTCDateTime			m_CreateTime;
		private UTCDateTime			m_UpdateTime;
		/// <summary>
		/// Mirror of B04903, the optimistic concurrency counter. It is 0 for a new row, and each
		/// successful Update raises it by one.
		/// </summary>
		private int					m_UpdateCount;

		#endregion

		#region 複数データ取得オブジェクト生成

		/// <summary>
		/// 1次サーバ関連情報一覧の取得
		/// </summary>
		/// <param name="inSelect">SELECT文</param>
		/// <returns>1次サーバ関連情報のオブジェクト配列</returns>
		public static TBLPrimaryInstance[] GetTBLPrimaryInstances(
			string inSelect,
			UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// The overloads differ only in the owner type and timeout passed to GetSQLCommand;
			// they all share the reading code in doGetTBLPrimaryInstances.
			return doGetTBLPrimaryInstances(GetSQLCommand(inSelect, inUCSDBConnectOwner));
		}

		/// <summary>
		/// 1次サーバ関連情報一覧の取得
		/// </summary>
		/// <param name="inSelect">SELECT文</param>
		/// <param name="inCommandTimeout">コマンド実行待機時間（秒数）</param>
		/// <returns>1次サーバ関連情報のオブジェクト配列</returns>
		public static TBLPrimaryInstance[] GetTBLPrimaryInstances(
			string inSelect,
			UCSDBConnectOwner inUCSDBConnectOwner,
			Int32 inCommandTimeout)
		{
			return doGetTBLPrimaryInstances(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
		}

		/// <summary>
		/// 1次サーバ関連情報一覧の取得
		/// </summary>
		/// <param name="inSelect">SELECT文</param>
		/// <returns>1次サーバ関連情報のオブジェクト配列</returns>
		public static TBLPrimaryInstance[] GetTBLPrimaryInstances(
			string inSelect,
			UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			return doGetTBLPrimaryInstances(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
		}

		/// <summary>
		/// 1次サーバ関連情報一覧の取得
		/// </summary>
		/// <param name="inSelect">SELECT文</param>
		/// <param name="inCommandTimeout">コマンド実行待機時間（秒数）</param>
		/// <returns>1次サーバ関連情報のオブジェクト配列</returns>
		public static TBLPrimaryInstance[] GetTBLPrimaryInstances(
			string inSelect,
			UCSDBTransactionOwner inUCSDBTransactionOwner,
			Int32 inCommandTimeout)
		{
			return doGetTBLPrimaryInstances(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
		}

		/// <summary>
		/// 1次サーバ関連情報一覧の取得
		/// </summary>
		/// <param name="incmd">SQL命令</param>
		/// <returns>1次サーバ関連情報のオブジェクト配列</returns>
		private static TBLPrimaryInstance[] doGetTBLPrimaryInstances(SqlCommand incmd)
		{
			// Reads every row of the result in order. An empty result gives an empty array, not
			// null.
			List<TBLPrimaryInstance> ssl	= new List<TBLPrimaryInstance>();

			using (SqlDataReader sr		= incmd.ExecuteReader())
			{
				while(sr.Read()) {
					// The reader constructor copies the current row's columns, so it must run
					// before the next Read moves the reader on.
					TBLPrimaryInstance d	= new TBLPrimaryInstance(sr);
					ssl.Add(d);
				}
			}
			return ssl.ToArray();
		}

		#endregion

		#region シングル・データ取得オブジェクト生成

		/// <summary>
		/// 1次サーバ関連情報の取得
		/// </summary>
		/// <param name="inPrimaryKey">主キー</param>
		/// <returns>1次サーバ関連情報のオブジェクト</returns>
		public static TBLPrimaryInstance GetTBLPrimaryInstance(
			UCSDBConnectOwner inUCSDBConnectOwner,
			string inPrimaryKey)
		{
			// Finds a single row by primary key with no lock hint, and returns null when no row
			// matches.
			return doGetTBLPrimaryInstance(
					GetSQLCommand(
						string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)),
						inUCSDBConnectOwner));
		}

		/// <summary>
		/// 1次サーバ関連情報の取得
		/// </summary>
		/// <param name="inPrimaryKey">主キー</param>
		/// <param name="inCommandTimeout">コマンド実行待機時間（秒数）</param>
		/// <returns>1次サーバ関連情報のオブジェクト</returns>
		public static TBLPrimaryInstance GetTBLPrimaryInstance(
			UCSDBConnectOwner inUCSDBConnectOwner,
			string inPrimaryKey,
			Int32 inCommandTimeout)
		{
			return doGetTBLPrimaryInstance(
					GetSQLCommand(
						string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)),
						inUCSDBConnectOwner,
						inCommandTimeout));
		}

		/// <summary>
		/// 1次サーバ関連情報の取得
		/// </summary>
		/// <param name="inPrimaryKey">主キー</param>
		/// <returns>1次サーバ関連情報のオブジェクト</returns>
		public static TBLPrimaryInstance GetTBLPrimaryInstance(
			UCSDBTransactionOwner inUCSDBTransactionOwner,
			string inPrimaryKey)
		{
			return doGetTBLPrimaryInstance(
					GetSQLCommand(
						string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)),
						inUCSDBTransactionOwner));
		}

		/// <summary>
		/// 1次サーバ関連情報の取得
		/// </summary>
		/// <param name="inPrimaryKey">主キー</param>
		/// <param name="inCommandTimeout">コマンド実行待機時間（秒数）</param>
		/// <returns>1次サーバ関連情報のオブジェクト</returns>
		public static TBLPrimaryInstance GetTBLPrimaryInstance(
			UCSDBTransactionOwner inUCSDBTransactionOwner,
			string inPrimaryKey,
			Int32 inCommandTimeout)
		{
			return doGetTBLPrimaryInstance(
					GetSQLCommand(
						string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), 
						inUCSDBTransactionOwner,
						inCommandTimeout));
		}

		/// <summary>
		/// 1次サーバ関連情報の取得
		/// </summary>
		/// <param name="inPrimaryKey">主キー</param>
		/// <returns>1次サーバ関連情報のオブジェクト</returns>
		public static TBLPrimaryInstance GetTBLPrimaryInstanceWithLock(
			UCSDBTransactionOwner inUCSDBTransactionOwner,
			string inPrimaryKey)
		{
			// Use this inside a transaction that will then Update or Delete the row, so that no
			// other session can change B04T between the read and the write.
			return doGetTBLPrimaryInstance(
					GetSQLCommand(
						string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)),
						inUCSDBTransactionOwner));
		}

		/// <summary>
		/// 1次サーバ関連情報の取得
		/// </summary>
		/// <param name="inPrimaryKey">主キー</param>
		/// <param name="inCommandTimeout">コマンド実行待機時間（秒数）</param>
		/// <returns>1次サーバ関連情報のオブジェクト</returns>
		public static TBLPrimaryInstance GetTBLPrimaryInstanceWithLock(
			UCSDBTransactionOwner inUCSDBTransactionOwner,
			string inPrimaryKey,
			Int32 inCommandTimeout)
		{
			return doGetTBLPrimaryInstance(
					GetSQLCommand(
						string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)),
						inUCSDBTransactionOwner,
						inCommandTimeout));
		}

		/// <summary>
		/// 1次サーバ関連情報の取得
		/// </summary>
		/// <param name="incmd">SQL命令</param>
		/// <returns>1次サーバ関連情報のオブジェクト</returns>
		private static TBLPrimaryInstance doGetTBLPrimaryInstance(SqlCommand incmd)
		{
			using (SqlDataReader sr		= incmd.ExecuteReader())
			{
				// A missing row comes back as null rather than an exception, so callers must check
				// for it.
				if (! sr.HasRows)		return null;
				if (! sr.Read())		return null;

				// Only the first row is used; the key lookup is not expected to return more than
				// one.
				return new TBLPrimaryInstance(sr);
			}
		}
		#endregion

		#region データ動作メソッド

		#region Insert
		/// <summary>
		/// データの挿入
		/// </summary>
		public void Insert(UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Uses the inherited CommandTimeout default.
			Insert(inUCSDBConnectOwner, CommandTimeout);
		}

		/// <summary>
		/// データの挿入
		/// </summary>
		public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, Int32 inCommandTimeout)
		{
			// InsertSQL sets the creation and update times while it builds the text, so those
			// fields have already changed by the time the statement runs.
			using (SqlCommand cmd	= GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
			{
				Int32 iUpCnt		= cmd.ExecuteNonQuery();
				// Any result other than exactly one inserted row becomes a SQLNonQueryException
				// that carries the count.
				if(iUpCnt == 1)		return;
				throw
					new SQLNonQueryException("Insert Error : UpCount=" + iUpCnt.ToString());
			}
		}

		/// <summary>
		/// データの挿入
		/// </summary>
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Insert(inUCSDBTransactionOwner, CommandTimeout);
		}

		/// <summary>
		/// データの挿入
		/// </summary>
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inCommandTimeout)
		{
			using (SqlCommand cmd	= GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
			{
				Int32 iUpCnt		= cmd.ExecuteNonQuery();
				if(iUpCnt == 1)		return;
				throw new SQLNonQueryException("Insert Error : UpCount=" + iUpCnt.ToString());
			}
		}

		#endregion

		#region Update

		/// <summary>
		/// データの更新
		/// </summary>
		public void Update(UCSDBConnectOwner inUCSDBConnectOwner, Int32 inUpCount)
		{
			Update(inUCSDBConnectOwner, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// データの更新
		/// </summary>
		public void Update(UCSDBConnectOwner inUCSDBConnectOwner, Int32 inUpCount, Int32 inCommandTimeout)
		{
			// UpdateSQL raises m_UpdateCount and resets m_UpdateTime while it builds the
			// statement. Both values are saved here and put back if the row count is wrong or any
			// exception escapes, so a failed call leaves the instance as it was.
			Int32 backupUpdateCount		= m_UpdateCount;
			UTCDateTime backupUpdateTime	= new UTCDateTime(m_UpdateTime.DateTime);

			try
			{
				using (SqlCommand cmd	= GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
				{
					Int32 iUpCnt		= cmd.ExecuteNonQuery();
					// Zero rows means B04903 no longer equals inUpCount. Example: after reading a
					// row with count 3, Update(owner) sends SET B04903=4 WHERE B04903=3. If
					// another session has already moved the count to 4, no row matches, the field
					// goes back to 3 and the exception is thrown.
					if(iUpCnt != 1)
					{
						m_UpdateCount	= backupUpdateCount;
						m_UpdateTime	= backupUpdateTime;
						throw
							new SQLNonQueryException("Update Error : UpCount=" + iUpCnt.ToString());
					}
				}
			}
			catch
			{
				m_UpdateCount	= backupUpdateCount;
				m_UpdateTime	= backupUpdateTime;
				// After restoring the fields, rethrows the original exception, including the
				// SQLNonQueryException raised above.
				throw;
			}
		}

		/// <summary>
		/// データの更新
		/// </summary>
		public void Update(UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Passes the instance's current count as the expected value, which is the usual
			// optimistic check.
			Update(inUCSDBConnectOwner, m_UpdateCount);
		}
	
		/// <summary>
		/// データの更新
		/// </summary>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inUpCount)
		{
			Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// データの更新
		/// </summary>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inUpCount, Int32 inCommandTimeout)
		{
			// Same save-and-restore scheme as the connection-owner overload, for use inside a
			// transaction.
			Int32 backupUpdateCount		= m_UpdateCount;
			UTCDateTime backupUpdateTime	= new UTCDateTime(m_UpdateTime.DateTime);

			try
			{
				using (SqlCommand cmd	= GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
				{
					Int32 iUpCnt		= cmd.ExecuteNonQuery();
					if(iUpCnt != 1)
					{
						m_UpdateCount	= backupUpdateCount;
						m_UpdateTime	= backupUpdateTime;
						throw
							new SQLNonQueryException("Update Error : UpCount=" + iUpCnt.ToString());
					}
				}
			}
			catch
			{
				m_UpdateCount	= backupUpdateCount;
				m_UpdateTime	= backupUpdateTime;
				throw;
			}
		}

		/// <summary>
		/// データの更新
		/// </summary>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Update(inUCSDBTransactionOwner, m_UpdateCount, CommandTimeout);
		}
	
		#endregion

		#region Delete

		/// <summary>
		/// データの削除
		/// </summary>
		public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, Int32 inUpCount)
		{
			Delete(inUCSDBConnectOwner, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// データの削除
		/// </summary>
		public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, Int32 inUpCount, Int32 inCommandTimeout)
		{
			// Deletes only when both the key and the expected count match. Unlike Update, it
			// changes no field in memory, so nothing needs restoring when it fails.
			using (SqlCommand cmd	= GetSQLCommand(
											"Delete from B04T where B04000 = " + DBTableSQLBase.SetDBString(m_NodeID)  + " and B04903 = " + DBTableSQLBase.SetDBInt(inUpCount),
											inUCSDBConnectOwner,
											inCommandTimeout))
			{
				Int32 iUpCnt		= cmd.ExecuteNonQuery();
				if(iUpCnt == 1)		return;
				throw new SQLNonQueryException("Delete Error : UpCount=" + iUpCnt.ToString());
			}
		}
		
		
		/// <summary>
		/// データの削除
		/// </summary>
		public void Delete(UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Expects the count the instance holds. After a successful Update that is the new
			// stored count, so an update followed by a delete on the same object matches.
			Delete(inUCSDBConnectOwner, m_UpdateCount);
		}
	
		/// <summary>
		/// データの削除
		/// </summary>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inUpCount)
		{
			Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
		}

		/// <summary>
		/// データの削除
		/// </summary>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, Int32 inUpCount, Int32 inCommandTimeout)
		{
			using (SqlCommand cmd	= GetSQLCommand(
											"Delete from B04T where B04000 = " + DBTableSQLBase.SetDBString(m_NodeID)  + " and B04903 = " + DBTableSQLBase.SetDBInt(inUpCount),
											inUCSDBTransactionOwner,
											inCommandTimeout))
			{
				Int32 iUpCnt		= cmd.ExecuteNonQuery();
				if(iUpCnt == 1)		return;
				throw
					new SQLNonQueryException("Delete Error : UpCount=" + iUpCnt.ToString());
			}
		}

		/// <summary>
		/// データの削除
		/// </summary>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Delete(inUCSDBTransactionOwner, m_UpdateCount);
		}
	
		#endregion

		#endregion
		#region コンストラクタ

		/// <summary>
		/// コンストラクタ 
		/// </summary>
		public TBLPrimaryInstance(
			string inNodeID,
			string inNodeInstanceID)
		{
			// Builds an unsaved row: the times start at UTCDateTime.InitialDateTime and the
			// counter at 0. Insert writes these values, except the creation and update times,
			// which it stamps itself.
			m_NodeID = inNodeID;
			m_NodeInstanceID = inNodeInstanceID;
			m_ExpireTime = UTCDateTime.InitialDateTime;
			m_CreateTime = UTCDateTime.InitialDateTime;
			m_UpdateTime = UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;
		}

		/// <summary>
		/// コンストラクタ 
		/// </summary>
		public TBLPrimaryInstance(SqlDataReader inSqlReader)
		{
			SetRecord(inSqlReader);
		}
		#endregion

		#region データ生成用SQL文

		/// <summary>
		/// インサートSQL
		/// </summary>
		/// <returns>インサートＳＱＬ</returns>
		private string InsertSQL()
		{
			// Creation and update times get the same moment. ExpireTime is written as it is
			// currently held, so IncrementExpireTime has to be called before Insert for it to
			// differ from its initial value.
			m_CreateTime = UTCDateTime.NowDateTime;
			m_UpdateTime.DateTime = m_CreateTime.DateTime;
			return
				"insert into B04T " +
				"(" +
				"B04000"  + "," +
				"B04001"  + "," +
				"B04101"  + "," +
				"B04901"  + "," +
				"B04902"  + "," +
				"B04903" +
				") values (" +
				DBTableSQLBase.SetDBString(m_NodeID) + "," +
				DBTableSQLBase.SetDBString(m_NodeInstanceID) + "," +
				DBTableSQLBase.SetDBUTCDateTime(m_ExpireTime) + "," +
				DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
				DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
				DBTableSQLBase.SetDBInt(m_UpdateCount) +
				")";
		}

		/// <summary>
		/// アップデートＳＱＬ
		/// </summary>
		/// <returns>アップデートＳＱＬ</returns>
		private string UpdateSQL(Int32 inUpCount)
		{
			// The new count goes into SET and inUpCount, the expected old value, goes into WHERE;
			// B04000 itself is never updated.
			m_UpdateCount++;
			m_UpdateTime			= UTCDateTime.NowDateTime;
			return "UPDATE B04T SET " +
				"B04001=" +
				DBTableSQLBase.SetDBString(m_NodeInstanceID) + "," +
				"B04101=" +
				DBTableSQLBase.SetDBUTCDateTime(m_ExpireTime) + "," +
				"B04901=" +
				DBTableSQLBase.SetDBUTCDateTime(m_CreateTime) + "," +
				"B04902=" +
				DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime) + "," +
				"B04903=" +
				DBTableSQLBase.SetDBInt(m_UpdateCount) +
				" WHERE " +
				"B04000 = " + 
				DBTableSQLBase.SetDBString(m_NodeID) + " and   " +
				"B04903 = " + 
				DBTableSQLBase.SetDBInt(inUpCount);
		}

		#endregion
		#region データセット
		/// <summary>
		/// データセット
		/// </summary>
		/// <param name="inSqlReader">SqlDataReader</param>
		private void SetRecord(SqlDataReader inSqlReader)
		{
			// These column names must match the ones used by InsertSQL and UpdateSQL. Each value
			// passes through the DBSQLControl converters.
			m_NodeID					= DBSQLControl.GetDBString(inSqlReader["B04000"]);
			m_NodeInstanceID			= DBSQLControl.GetDBString(inSqlReader["B04001"]);
			m_ExpireTime				= DBSQLControl.GetDBUTCDateTime(inSqlReader["B04101"]);
			m_CreateTime				= DBSQLControl.GetDBUTCDateTime(inSqlReader["B04901"]);
			m_UpdateTime				= DBSQLControl.GetDBUTCDateTime(inSqlReader["B04902"]);
			m_UpdateCount				= DBSQLControl.GetDBInt(inSqlReader["B04903"]);
		}
		#endregion

		#region オブジェクトプロパティー
		public string NodeID
		{
			get { return m_NodeID; }
		}
		public string NodeInstanceID
		{
			get { return m_NodeInstanceID; }
			// Settable so that a caller can change the instance ID and then call Update; the key
			// has no setter.
			set { this.m_NodeInstanceID = value; }
		}
		public UTCDateTime ExpireTime
		{
			get { return m_ExpireTime; }
		}
		public void IncrementExpireTime()
		{
			// The expiry becomes the current time moved forward by
			// INIWebGate.PrimaryIntervalMinutes through AddMinutes on now. It stays in memory only
			// until Insert or Update writes B04101.
			UTCDateTime now = UTCDateTime.NowDateTime;
			now.AddMinutes(INIWebGate.PrimaryIntervalMinutes);
			m_ExpireTime = now;
		}
		public UTCDateTime CreateTime
		{
			get { return m_CreateTime; }
		}
		public UTCDateTime UpdateTime
		{
			get { return m_UpdateTime; }
		}
		public int UpdateCount
		{
			// When working from a different instance, pass this value back as inUpCount to Update
			// or Delete.
			get { return m_UpdateCount; }
		}
		#endregion

		#region ページング

		/// <summary>
		/// 1次サーバ関連情報一覧の取得（ページング使用）
		/// </summary>
		/// <param name="inSelect">SELECT文</param>
		/// <param name="inRowNumber">取得結果の並びの開始位置（1～）</param>
		/// <param name="inOffset">取得する件数（0の場合は取得開始位置から終端まで）</param>
		/// <returns>1次サーバ関連情報のオブジェクト配列</returns>
		public static TBLPrimaryInstance[] GetTBLPrimaryInstancePage(
			string inSelect,
			int inRowNumber,
			int inOffset,
			UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Delegates with the inherited default CommandTimeout.
			return GetTBLPrimaryInstancePage(inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, CommandTimeout);
		}

		/// <summary>
		/// 1次サーバ関連情報一覧の取得（ページング使用）
		/// </summary>
		/// <param name="inSelect">SELECT文</param>
		/// <param name="inRowNumber">取得結果の並びの開始位置（1～）</param>
		/// <param name="inOffset">取得する件数（0の場合は取得開始位置から終端まで）</param>
		/// <returns>1次サーバ関連情報のオブジェクト配列</returns>
		public static TBLPrimaryInstance[] GetTBLPrimaryInstancePage(
			string inSelect,
			int inRowNumber,
			int inOffset,
			UCSDBConnectOwner inUCSDBConnectOwner,
			Int32 inCommandTimeout)
		{
			List<TBLPrimaryInstance> ssl	= new List<TBLPrimaryInstance>();

			// PageControl.GetPageControlSelectString rewrites inSelect to return only the
			// requested window. For example, by the parameter docs, start 11 with count 10 selects
			// rows 11 through 20, and count 0 reads to the end.
			using (SqlCommand cmd	= GetSQLCommand(
										PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset), 
										inUCSDBConnectOwner,
										inCommandTimeout))
			{
				using (SqlDataReader sr		= cmd.ExecuteReader())
				{
					while(sr.Read())
					{
						TBLPrimaryInstance d	= new TBLPrimaryInstance(sr);
						ssl.Add(d);
						sr.NextResult();
					}
				}
			}
			return ssl.ToArray();
		}

		#endregion
	}
}
