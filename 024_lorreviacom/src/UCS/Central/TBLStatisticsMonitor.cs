/*
 * Maps rows of the J01T table to objects. Each row groups the monitors of one node, node instance
 * and statistics type within one UTC hour. Reads go through DB2Object, which picks one concrete
 * subclass per row from the type code column. Insert and Update always rebuild StatisticsData from
 * the in-memory monitor ID list first. Update and Delete use the update count as an optimistic
 * version check and fail unless exactly one row changes. AppendMonitor files a monitor into an
 * existing row or a new one under an exclusive table lock. Sum then pushes the record into the
 * hourly and daily sum tables through the subclass's AppendSum.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Monitor;

using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	///		統計監視共有テーブルクラス
	/// </summary>
	public abstract class TBLStatisticsMonitor : TBLBaseOwner
	{
		#region "クラス定数定義"
		// --------------------------------------------------------------
		// 固有のSQL定義
		// --------------------------------------------------------------
		private const string c_UniqueSelect     = "Select * From J01T Where J01000 = {0}";
		/// <summary>
		/// Same query with the UPDLOCK hint, which makes SQL Server hold an update lock on the row
		/// until the transaction ends. It is used only by the GetTBLStatisticsMonitorWithLock
		/// overloads, which take a transaction owner, so the row stays reserved until commit.
		/// </summary>
		private const string c_UniqueSelectLock = "Select * From J01T with (UPDLOCK) Where J01000 = {0}";
		#endregion
		#region "クラス変数定義"
		// --------------------------------------------------------------
		// テーブル定義体(クラス変数)
		// --------------------------------------------------------------
		private string			m_MonitorID;					// J01000 : 監視ID
		private string			m_NodeID;						// J01001 : ノードID
		private string			m_NodeInstanceID;				// J01801 : ノードインスタンスID
		private UTCDateTime		m_OccurredTime;					// J01101 : 統計開始時刻
		private StatisticsMonitorTypeCode
								m_StatisticsMonitorType;		// J01102 : 統計監視種別コード
		/// <summary>
		/// Whatever is assigned here is overwritten by GetStatisticsData before every Insert and
		/// Update. It is rebuilt from m_MonitorIDList, so the ID list is the real source of this
		/// column.
		/// </summary>
		private string			m_StatisticsData;				// J01201 : 統計種別データ
		private UTCDateTime		m_CreateTime;					// J01901 : データ作成時刻
		private UTCDateTime		m_UpdateTime;					// J01902 : データ更新時刻
		/// <summary>
		/// Works as the row version. UpdateSQL increments it and writes the new value, while Update
		/// and Delete match the row on the expected old value in their WHERE clause.
		/// </summary>
		private int				m_UpdateCount;					// J01903 : データ更新回数
		//--------------------------------------------------------------
		private List<string>	m_MonitorIDList;		// 監視IDリスト
		#endregion
		#region "クラスメソッド"
		/// <summary>
		///		指定SQL文で、レコードデータを取得する
		/// </summary>
		///<Param name="inSelect">SQL文</Param>
		///<Param name="inUCSDBConnectOwner">UCS共通DB接続オーナー</Param>
		///<returns>レコードデータおよび主キー情報</returns>
		public static TBLStatisticsMonitor[] GetTBLStatisticsMonitors ( string inSelect, UCSDBConnectOwner inUCSDBConnectOwner )
			{ return ( doGetTBLStatisticsMonitors ( TBLBaseOwner.GetSQLCommand ( inSelect, inUCSDBConnectOwner ) ) ); }
			/// <summary>
			///		指定SQL文で、レコードデータを取得する
			/// </summary>
			///<Param name="inSelect">SQL文</Param>
			///<Param name="inUCSDBConnectOwner">UCS共通DB接続オーナー</Param>
			///<Param name="inCommandTimeout">コマンドタイムアウト</Param>
			///<returns>レコードデータおよび主キー情報</returns>
			public static TBLStatisticsMonitor[] GetTBLStatisticsMonitors ( string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout )
			{ return ( doGetTBLStatisticsMonitors ( TBLBaseOwner.GetSQLCommand ( inSelect, inUCSDBConnectOwner, inCommandTimeout ) ) ); }
		/// <summary>
		///		指定SQL文で、レコードデータを取得する
		/// </summary>
		///<Param name="inSelect">SQL文</Param>
		///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
		///<returns>レコードデータおよび主キー情報</returns>
		public static TBLStatisticsMonitor[] GetTBLStatisticsMonitors ( string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner )
			{ return ( doGetTBLStatisticsMonitors ( TBLBaseOwner.GetSQLCommand ( inSelect, inUCSDBTransactionOwner ) ) ); }
			/// <summary>
			///		指定SQL文で、レコードデータを取得する
			/// </summary>
			///<Param name="inSelect">SQL文</Param>
			///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
			///<Param name="inCommandTimeout">コマンドタイムアウト</Param>
			///<returns>レコードデータおよび主キー情報</returns>
			public static TBLStatisticsMonitor[] GetTBLStatisticsMonitors ( string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout )
			{ return ( doGetTBLStatisticsMonitors ( TBLBaseOwner.GetSQLCommand ( inSelect, inUCSDBTransactionOwner, inCommandTimeout ) ) ); }

		// -----------------------------------------------------
		//		指定Commandで、テーブルレコード群を取得する
		// -----------------------------------------------------
		private static TBLStatisticsMonitor[] doGetTBLStatisticsMonitors ( SqlCommand incmd )
		{
			// No matching rows yields an empty array, not null.
			List<TBLStatisticsMonitor> wrec = new List<TBLStatisticsMonitor> ();
			// The reader is disposed when the loop ends, before the array is returned, so the
			// returned objects hold only copied values.
			using ( SqlDataReader wtd = incmd.ExecuteReader () )
			{
				while ( wtd.Read () )
				{
					// Each row may become a different subclass, because DB2Object chooses it from
					// that row's type code.
					TBLStatisticsMonitor wTBLStatisticsMonitor = DB2Object ( wtd );
					wrec.Add ( wTBLStatisticsMonitor );
				}
			}
			// The array keeps the order in which the query returned the rows.
			return ( wrec.ToArray () );
		}

		// ---------------------------
		//	データレコードのコピー
		// ---------------------------
		private static TBLStatisticsMonitor DB2Object ( SqlDataReader inSqlReader )
		{
			// The base class is abstract, and each subclass decodes StatisticsData and sums in its
			// own way, so the stored code must choose the constructor.
			StatisticsMonitorTypeCode wStatisticsMonitorType = ( StatisticsMonitorTypeCode ) ( DBSQLControl.GetDBInt ( inSqlReader["J01102"] ) );

			if ( wStatisticsMonitorType == StatisticsMonitorTypeCode.Ping )
				return ( new TBLStatisticsMonitor_Ping ( inSqlReader ) );
			if ( wStatisticsMonitorType == StatisticsMonitorTypeCode.Http )
				return ( new TBLStatisticsMonitor_Http ( inSqlReader ) );
			if ( wStatisticsMonitorType == StatisticsMonitorTypeCode.TCPPort )
				return ( new TBLStatisticsMonitor_TCPPort ( inSqlReader ) );
			if ( wStatisticsMonitorType == StatisticsMonitorTypeCode.CPUBusy )
				return ( new TBLStatisticsMonitor_CPUBusy ( inSqlReader ) );
			if ( wStatisticsMonitorType == StatisticsMonitorTypeCode.DiskBusy )
				return ( new TBLStatisticsMonitor_DiskBusy ( inSqlReader ) );
			if ( wStatisticsMonitorType == StatisticsMonitorTypeCode.DiskSpace )
				return ( new TBLStatisticsMonitor_DiskSpace ( inSqlReader ) );
			if ( wStatisticsMonitorType == StatisticsMonitorTypeCode.Network )
				return ( new TBLStatisticsMonitor_Network ( inSqlReader ) );
			if ( wStatisticsMonitorType == StatisticsMonitorTypeCode.PhysicalMemory )
				return ( new TBLStatisticsMonitor_PhysicalMemory ( inSqlReader ) );
			if ( wStatisticsMonitorType == StatisticsMonitorTypeCode.VirtualMemory )
				return ( new TBLStatisticsMonitor_VirtualMemory ( inSqlReader ) );
			if ( wStatisticsMonitorType == StatisticsMonitorTypeCode.DBSpace )
				return ( new TBLStatisticsMonitor_DBSpace ( inSqlReader ) );
			if ( wStatisticsMonitorType == StatisticsMonitorTypeCode.DBQuery )
				return ( new TBLStatisticsMonitor_DBQuery ( inSqlReader ) );
			if ( wStatisticsMonitorType == StatisticsMonitorTypeCode.Custom1 )
				return ( new TBLStatisticsMonitor_Custom1 ( inSqlReader ) );

			// A row whose code matches none of the twelve cases throws. Inside
			// doGetTBLStatisticsMonitors this aborts the whole read, not just that row.
			throw ( new DBUserException ( "TBLStatisticsMonitor StatisticsMonitorType Error" ) );
		}

		/// <summary>
		///		主キーでユニークに取得する
		/// </summary>
		///<Param name="inUCSDBConnectOwner">UCS共通DB接続オーナー</Param>
		///<Param name="inPrimaryKey">主キー</Param>
		///<returns>主キーのデータレコード</returns>
		public static TBLStatisticsMonitor GetTBLStatisticsMonitor ( UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey )
			{ return ( doGetTBLStatisticsMonitor ( TBLBaseOwner.GetSQLCommand ( string.Format ( c_UniqueSelect, DBTableSQLBase.SetDBString ( inPrimaryKey ) ), inUCSDBConnectOwner ) ) ); }
			/// <summary>
			///		主キーでユニークに取得する
			/// </summary>
			///<Param name="inUCSDBConnectOwner">UCS共通DB接続オーナー</Param>
			///<Param name="inPrimaryKey">主キー</Param>
			///<Param name="inCommandTimeout">コマンドタイムアウト</Param>
			///<returns>主キーのデータレコード</returns>
			public static TBLStatisticsMonitor GetTBLStatisticsMonitor ( UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout )
			{ return ( doGetTBLStatisticsMonitor ( TBLBaseOwner.GetSQLCommand ( string.Format ( c_UniqueSelect, DBTableSQLBase.SetDBString ( inPrimaryKey ) ), inUCSDBConnectOwner, inCommandTimeout ) ) ); }
		/// <summary>
		///		主キーでユニークに取得する
		/// </summary>
		///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
		///<Param name="inPrimaryKey">主キー</Param>
		///<returns>主キーのデータレコード</returns>
		public static TBLStatisticsMonitor GetTBLStatisticsMonitor ( UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey )
			{ return ( doGetTBLStatisticsMonitor ( TBLBaseOwner.GetSQLCommand ( string.Format ( c_UniqueSelect, DBTableSQLBase.SetDBString ( inPrimaryKey ) ), inUCSDBTransactionOwner ) ) ); }
			/// <summary>
			///		主キーでユニークに取得する
			/// </summary>
			///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
			///<Param name="inPrimaryKey">主キー</Param>
			///<Param name="inCommandTimeout">コマンドタイムアウト</Param>
			///<returns>主キーのデータレコード</returns>
			public static TBLStatisticsMonitor GetTBLStatisticsMonitor ( UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout )
			{ return ( doGetTBLStatisticsMonitor ( TBLBaseOwner.GetSQLCommand ( string.Format ( c_UniqueSelect, DBTableSQLBase.SetDBString ( inPrimaryKey ) ), inUCSDBTransactionOwner, inCommandTimeout ) ) ); }

		/// <summary>
		///		主キーでユニークに取得する
		/// </summary>
		///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
		///<Param name="inPrimaryKey">主キー</Param>
		///<returns>主キーのデータレコード</returns>
		public static TBLStatisticsMonitor GetTBLStatisticsMonitorWithLock ( UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey )
			{ return ( doGetTBLStatisticsMonitor ( TBLBaseOwner.GetSQLCommand ( string.Format ( c_UniqueSelectLock, DBTableSQLBase.SetDBString ( inPrimaryKey ) ), inUCSDBTransactionOwner ) ) ); }
			/// <summary>
			///		主キーでユニークに取得する
			/// </summary>
			///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
			///<Param name="inPrimaryKey">主キー</Param>
			///<Param name="inCommandTimeout">コマンドタイムアウト</Param>
			///<returns>主キーのデータレコード</returns>
			public static TBLStatisticsMonitor GetTBLStatisticsMonitorWithLock ( UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout )
			{ return ( doGetTBLStatisticsMonitor ( TBLBaseOwner.GetSQLCommand ( string.Format ( c_UniqueSelectLock, DBTableSQLBase.SetDBString ( inPrimaryKey ) ), inUCSDBTransactionOwner, inCommandTimeout ) ) ); }

		// -----------------------------------------------------
		//		指定Commandで、テーブルレコード群を取得する
		// -----------------------------------------------------
		private static TBLStatisticsMonitor doGetTBLStatisticsMonitor ( SqlCommand incmd )
		{
			// Returns null when nothing matches. If the SQL matches several rows, only the first
			// is turned into an object and the rest are ignored.
			using ( SqlDataReader wtd = incmd.ExecuteReader () )
			{
				// The HasRows check and the failed-Read check both lead to null, so a caller only
				// has to test for null.
				if ( ! wtd.HasRows ) return ( null );
				bool ret = wtd.Read ();
				if ( ! ret ) return ( null );
				// The subclass is chosen from the row's type code, as in the multi-row reader.
				TBLStatisticsMonitor wTBLStatisticsMonitor = DB2Object ( wtd );
				return ( wTBLStatisticsMonitor );
			}
		}

		/// <summary>
		/// 	SQL文で該当するテーブルレコード群のDataReaderを取得する
		/// </summary>
		///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
		///<Param name="inSelect">Select文</Param>
		///<returns>SqlDataReaderクラス</returns>
		public static SqlDataReader GetDataReader ( UCSDBConnectOwner inUCSDBConnectOwner, string inSelect )
			{ return ( TBLBaseOwner.GetSQLCommand ( inSelect, inUCSDBConnectOwner ).ExecuteReader () ); }
			/// <summary>
			/// 	SQL文で該当するテーブルレコード群のDataReaderを取得する
			/// </summary>
			///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
			///<Param name="inSelect">Select文</Param>
			///<Param name="inCommandTimeout">コマンドタイムアウト</Param>
			///<returns>SqlDataReaderクラス</returns>
			public static SqlDataReader GetDataReader ( UCSDBConnectOwner inUCSDBConnectOwner, string inSelect, int inCommandTimeout )
			{ return ( TBLBaseOwner.GetSQLCommand ( inSelect, inUCSDBConnectOwner, inCommandTimeout ).ExecuteReader () ); }
		/// <summary>
		/// 	SQL文で該当するテーブルレコード群のDataReaderを取得する
		/// </summary>
		///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
		///<Param name="inSelect">Select文</Param>
		///<returns>SqlDataReaderクラス</returns>
		public static SqlDataReader GetDataReader ( UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect )
			{ return ( TBLBaseOwner.GetSQLCommand ( inSelect, inUCSDBTransactionOwner ).ExecuteReader () ); }
			/// <summary>
			/// 	SQL文で該当するテーブルレコード群のDataReaderを取得する
			/// </summary>
			///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
			///<Param name="inSelect">Select文</Param>
			///<Param name="inCommandTimeout">コマンドタイムアウト</Param>
			///<returns>SqlDataReaderクラス</returns>
			public static SqlDataReader GetDataReader ( UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect, int inCommandTimeout )
			{ return ( TBLBaseOwner.GetSQLCommand ( inSelect, inUCSDBTransactionOwner, inCommandTimeout ).ExecuteReader () ); }

		/// <summary>
		///		テーブルデータ新規登録
		/// </summary>
		///<Param name="inUCSDBConnectOwner">UCS共通DB接続オーナー</Param>
		public void Insert ( UCSDBConnectOwner inUCSDBConnectOwner )
			{ Insert ( inUCSDBConnectOwner, CommandTimeout ); }
			/// <summary>
			///		テーブルデータ新規登録
			/// </summary>
			///<Param name="inUCSDBConnectOwner">UCS共通DB接続オーナー</Param>
			///<Param name="inCommandTimeout">コマンドタイムアウト</Param>
			public void Insert ( UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout )
			{
				// InsertSQL has side effects: it rebuilds m_StatisticsData and sets m_CreateTime
				// and m_UpdateTime to now, even if the insert then fails.
				using ( SqlCommand wcmd = TBLBaseOwner.GetSQLCommand ( InsertSQL (), inUCSDBConnectOwner, inCommandTimeout ) )
				{
					int r = wcmd.ExecuteNonQuery ();
					// Exactly one affected row counts as success. Any other count throws
					// SQLNonQueryException with that count in the message.
					if ( r == 1 ) return;
					throw ( new SQLNonQueryException ( "Insert Error : UpCount=" + r.ToString () ) );
				}
			}
		/// <summary>
		///		テーブルデータ新規登録
		/// </summary>
		///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
		public void Insert ( UCSDBTransactionOwner inUCSDBTransactionOwner )
			{ Insert ( inUCSDBTransactionOwner, CommandTimeout ); }
			/// <summary>
			///		テーブルデータ新規登録
			/// </summary>
			///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
			///<Param name="inCommandTimeout">コマンドタイムアウト</Param>
			public void Insert ( UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout )
			{
				// Same as the connection overload, but the insert runs inside the caller's
				// transaction.
				using ( SqlCommand wcmd = TBLBaseOwner.GetSQLCommand ( InsertSQL (), inUCSDBTransactionOwner, inCommandTimeout ) )
				{
					int r = wcmd.ExecuteNonQuery ();
					// Any count other than one throws, leaving the transaction for the caller to
					// roll back.
					if ( r == 1 ) return;
					throw ( new SQLNonQueryException ( "Insert Error : UpCount=" + r.ToString () ) );
				}
			}

		/// <summary>
		///		テーブルデータ更新
		/// </summary>
		///<Param name="inUCSDBConnectOwner">UCS共通DB接続オーナー</Param>
		///<Param name="inUppCount">更新回数範囲検査</Param>
		public void Update ( UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount )
			{ Update ( inUCSDBConnectOwner, inUpCount, CommandTimeout ); }
			/// <summary>
			///		テーブルデータ更新
			/// </summary>
			///<Param name="inUCSDBConnectOwner">UCS共通DB接続オーナー</Param>
			///<Param name="inUppCount">更新回数範囲検査</Param>
			///<Param name="inCommandTimeout">コマンドタイムアウト</Param>
			public void Update ( UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout )
			{
				// ----------------------------------------------------
				//	例外検出時の戻し値のパンク修理(退避域は最小化する)
				// ----------------------------------------------------
				int wkOldUpCont = m_UpdateCount;
				// UpdateSQL bumps m_UpdateCount and sets m_UpdateTime before the command runs.
				// Both old values are kept here so the in-memory record can be put back if the row
				// is not updated.
				UTCDateTime wkOldUpTime = new UTCDateTime ( m_UpdateTime.DateTime );
				// Example: a record read with J01903 = 5 is updated with inUpCount 5. UpdateSQL
				// sets m_UpdateCount to 6 and writes J01903 = 6 where J01903 = 5. If another
				// writer already moved the row to 6, zero rows match, the count goes back to 5 and
				// the call throws.
				try
				{
					// The WHERE clause uses inUpCount, not the incremented m_UpdateCount, so the
					// caller passes the version it last read.
					using ( SqlCommand wcmd = TBLBaseOwner.GetSQLCommand ( UpdateSQL ( inUpCount ), inUCSDBConnectOwner, inCommandTimeout ) )
					{
						int r = wcmd.ExecuteNonQuery ();
						// A result of one row keeps the new count and time in memory, so they
						// match the stored row for the next update.
						if ( r == 1 ) return;
						// Zero rows means the ID is gone or its count has moved on. The version
						// fields are restored before the throw.
						m_UpdateCount = wkOldUpCont;
						m_UpdateTime = wkOldUpTime;
						throw ( new SQLNonQueryException ( "Update Error : UpCount=" + r.ToString () ) );
					}
				}
				catch
				{
					// Catches anything thrown inside the try, including the throw just above and
					// failures while building or executing the command. It restores the version
					// fields and rethrows the same exception.
					m_UpdateCount = wkOldUpCont;
					m_UpdateTime = wkOldUpTime;
					throw;
				}
			}
		/// <summary>
		/// Uses the record's current m_UpdateCount as the expected version, so it succeeds only if
		/// the row has not changed since it was read or last updated through this object. The call
		/// then goes through the overload that passes CommandTimeout.
		/// </summary>
		public void Update ( UCSDBConnectOwner inUCSDBConnectOwner )
			{ Update ( inUCSDBConnectOwner, m_UpdateCount ); }
		/// <summary>
		///		テーブルデータ更新
		/// </summary>
		///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
		///<Param name="inUppCount">更新回数範囲検査</Param>
		public void Update ( UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount )
			{ Update ( inUCSDBTransactionOwner, inUpCount, CommandTimeout ); }
			/// <summary>
			///		テーブルデータ更新
			/// </summary>
			///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
			///<Param name="inUppCount">更新回数範囲検査</Param>
			///<Param name="inCommandTimeout">コマンドタイムアウト</Param>
			public void Update ( UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout )
			{
				// ----------------------------------
				//	例外が出たときのパンク修理
				// ----------------------------------
				int wkOldUpCont = m_UpdateCount;
				// Same restore-on-failure pattern as the connection overload, but inside the
				// caller's transaction.
				UTCDateTime wkOldUpTime = new UTCDateTime ( m_UpdateTime.DateTime );
				try
				{
					// The WHERE clause expects inUpCount, while SET writes the already incremented
					// count.
					using ( SqlCommand wcmd = TBLBaseOwner.GetSQLCommand ( UpdateSQL ( inUpCount ), inUCSDBTransactionOwner, inCommandTimeout ) )
					{
						int r = wcmd.ExecuteNonQuery ();
						// Exactly one row means the update succeeded. Otherwise the version fields
						// are rolled back in memory.
						if ( r == 1 ) return;
						m_UpdateCount = wkOldUpCont;
						m_UpdateTime = wkOldUpTime;
						throw ( new SQLNonQueryException ( "Update Error : UpCount=" + r.ToString () ) );
					}
				}
				catch
				{
					// Restores the version fields for any exception, then rethrows it unchanged.
					m_UpdateCount = wkOldUpCont;
					m_UpdateTime = wkOldUpTime;
					throw;
				}
			}
		/// <summary>
		/// Uses the current m_UpdateCount as the expected version and the default CommandTimeout.
		/// AppendMonitor relies on this overload.
		/// </summary>
		public void Update ( UCSDBTransactionOwner inUCSDBTransactionOwner )
			{ Update ( inUCSDBTransactionOwner, m_UpdateCount, CommandTimeout ); }

		/// <summary>
		///		テーブルデータ削除(主キー指定)
		/// </summary>
		///<Param name="inUCSDBConnectOwner">UCS共通DB接続オーナー</Param>
		///<Param name="inUppCount">更新回数範囲検査</Param>
		public void Delete ( UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount )
			{ Delete ( inUCSDBConnectOwner, inUpCount, CommandTimeout ); }
			/// <summary>
			///		テーブルデータ削除(主キー指定)
			/// </summary>
			///<Param name="inUCSDBConnectOwner">UCS共通DB接続オーナー</Param>
			///<Param name="inUppCount">更新回数範囲検査</Param>
			///<Param name="inCommandTimeout">コマンドタイムアウト</Param>
			public void Delete ( UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout )
			{
				// Matches on both the monitor ID and the expected update count, so a row that
				// another writer has updated since it was read is not deleted. No in-memory field
				// is changed.
				using ( SqlCommand wcmd = TBLBaseOwner.GetSQLCommand (
						"Delete from J01T where J01000 = "
					+ DBTableSQLBase.SetDBString ( m_MonitorID ) 
					+ " and J01903 = "
					+ DBTableSQLBase.SetDBInt ( inUpCount ),
					inUCSDBConnectOwner, inCommandTimeout ) )
				{
					int r = wcmd.ExecuteNonQuery ();
					// Zero rows means the row is gone or its version differs. Either way the call
					// throws with the count.
					if ( r == 1 ) return;
					throw ( new SQLNonQueryException ( "Delete Error : UpCount=" + r.ToString () ) );
				}
			}
			/// <summary>
			///		テーブルデータ削除(主キー指定)
			/// </summary>
			///<Param name="inUCSDBConnectOwner">UCS共通DB接続オーナー</Param>
			public void Delete ( UCSDBConnectOwner inUCSDBConnectOwner )
				{ Delete ( inUCSDBConnectOwner, m_UpdateCount ); }
		/// <summary>
		///		テーブルデータ削除(主キー指定)
		/// </summary>
		///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
		///<Param name="inUppCount">更新回数範囲検査</Param>
		public void Delete ( UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount )
			{ Delete ( inUCSDBTransactionOwner, inUpCount, CommandTimeout ); }
			/// <summary>
			///		テーブルデータ削除(主キー指定)
			/// </summary>
			///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
			///<Param name="inUppCount">更新回数範囲検査</Param>
			///<Param name="inCommandTimeout">コマンドタイムアウト</Param>
			public void Delete ( UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout )
			{
				// Same versioned delete as the connection overload, run in the caller's
				// transaction.
				using ( SqlCommand wcmd = TBLBaseOwner.GetSQLCommand (
						"Delete from J01T where J01000 = "
					+ DBTableSQLBase.SetDBString ( m_MonitorID ) 
					+ " and J01903 = "
					+ DBTableSQLBase.SetDBInt ( inUpCount ),
					inUCSDBTransactionOwner, inCommandTimeout ) )
				{
					// Exactly one row is required. Anything else throws and leaves rollback to the
					// transaction owner.
					int r = wcmd.ExecuteNonQuery ();
					if ( r == 1 ) return;
					throw ( new SQLNonQueryException ( "Delete Error : UpCount=" + r.ToString () ) );
				}
			}
			/// <summary>
			///		テーブルデータ削除(主キー指定)
			/// </summary>
			///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
			public void Delete ( UCSDBTransactionOwner inUCSDBTransactionOwner )
				{ Delete ( inUCSDBTransactionOwner, m_UpdateCount ); }
		/// <summary>
		///		コンストラクタ
		/// </summary>
		///<Param name="inStatisticsMonitorType">統計監視種別コード</Param>
		///<Param name="inMNTBase">監視クラス</Param>
		public TBLStatisticsMonitor(
				StatisticsMonitorTypeCode		inStatisticsMonitorType,
				MNTBase							inMNTBase )
			{ ClearRecord ( inStatisticsMonitorType, inMNTBase ); }
		/// <summary>
		///		コンストラクタ
		/// </summary>
		///<Param name="inSqlReader">SQLデータリーダー</Param>
		public TBLStatisticsMonitor ( SqlDataReader inSqlReader )
			{ SetRecord ( inSqlReader ); }

		// ---------------------------------------------
		//	テーブルに新規登録のためのInsert文を作成する
		// ---------------------------------------------
		private string InsertSQL ()
		{
			// ----------------------------------
			//	StatisticsDataのBase64化
			// ----------------------------------
			GetStatisticsData ();
			// ------------------------------------------
			//	InsertSQLを作成時 ENTERでLOCK管理項目リセット
			// ------------------------------------------
			m_CreateTime = UTCDateTime.NowDateTime;
			// A new row starts with an update time equal to its create time. The update count
			// keeps its current value, which is 0 for a record built by ClearRecord. The time is
			// set through the DateTime property of the existing m_UpdateTime.
			m_UpdateTime.DateTime = m_CreateTime.DateTime;

			// The column list ends with J01801, which is filled from UpdateStringNodeInstanceID.
			// An empty node instance ID is stored as SQL NULL, not as an empty string.
			return    "insert into J01T (J01000,J01001,J01101,J01102,J01201,J01901,J01902,J01903,J01801) values ("
					+ DBTableSQLBase.SetDBString ( m_MonitorID )
					+ "," + DBTableSQLBase.SetDBString ( m_NodeID )
					+ "," + DBTableSQLBase.SetDBUTCDateTime ( m_OccurredTime )
					+ "," + ((int)m_StatisticsMonitorType).ToString ()
					+ "," + DBTableSQLBase.SetDBString ( m_StatisticsData )
					+ "," + DBTableSQLBase.SetDBUTCDateTime ( m_CreateTime )
					+ "," + DBTableSQLBase.SetDBUTCDateTime ( m_UpdateTime )
					+ "," + DBTableSQLBase.SetDBInt ( m_UpdateCount )
					+ "," + UpdateStringNodeInstanceID
					+ ")";
		}
		// -------------------------------------------
		// テーブルをレコードを更新するためのUpdate文
		// -------------------------------------------
		private string UpdateSQL ( int inUpCount )
		{

			// ----------------------------------
			//	StatisticsDataのBase64化
			// ----------------------------------
			GetStatisticsData ();

			// ------------------------------------------
			//	UpdateSQLを作成時ENTER更新管理項目更新
			// ------------------------------------------
			m_UpdateCount++;
			// The count and time are changed before the SQL is built, so the new values go into
			// the SET clause. Update restores them if the statement fails.
			m_UpdateTime = UTCDateTime.NowDateTime;

			// Every column except the key J01000 is rewritten, including J01901. The WHERE clause
			// pins both the key and the caller's expected count.
			return "UPDATE J01T SET "
				+ "J01001=" + DBTableSQLBase.SetDBString ( m_NodeID ) + ","
				+ "J01101=" + DBTableSQLBase.SetDBUTCDateTime ( m_OccurredTime ) + ","
				+ "J01102=" + ((int)m_StatisticsMonitorType).ToString () + ","
				+ "J01201=" + DBTableSQLBase.SetDBString ( m_StatisticsData ) + ","
				+ "J01901=" + DBTableSQLBase.SetDBUTCDateTime ( m_CreateTime ) + ","
				+ "J01902=" + DBTableSQLBase.SetDBUTCDateTime ( m_UpdateTime ) + "," 
				+ "J01903=" + DBTableSQLBase.SetDBInt ( m_UpdateCount ) + ","
				+ "J01801=" + UpdateStringNodeInstanceID
				+ " WHERE " + "J01000 = " + DBTableSQLBase.SetDBString ( m_MonitorID ) + " and "
							+ "J01903 = " + DBTableSQLBase.SetDBInt ( inUpCount );
		}

		// ---------------------------
		//	レコードのクリア
		// ---------------------------
		private void ClearRecord (
				StatisticsMonitorTypeCode		inStatisticsMonitorType,
				MNTBase							inMNTBase )
		{
			// The monitor's RecID becomes the row key J01000. The monitor that creates a row is
			// also its owner, and further monitors are only added to the ID list.
			m_MonitorID				= inMNTBase.RecID;
			m_NodeID				= inMNTBase.NodeID;
			m_NodeInstanceID		= inMNTBase.NodeInstanceID;
			// The occurred time is cut down to the hour, so all monitors of the same node,
			// instance and type within one hour look for the same group of rows in
			// GetTargetTBLStaticticsMonitors.
			m_OccurredTime			= GetStatisticsOccurredTimeHour ( inMNTBase.OccurredTime );
			m_StatisticsMonitorType = inStatisticsMonitorType;
			// The ID list itself is not created here. Subclass constructors must call
			// ClearMonitorIDList, because Add and foreach on an unset list would throw.
			m_StatisticsData		= string.Empty;
			m_CreateTime			= UTCDateTime.InitialDateTime;
			m_UpdateTime			= UTCDateTime.InitialDateTime;
			// A fresh record starts at version 0, and Insert writes that 0 as J01903.
			m_UpdateCount			= 0;
		}
		// ---------------------------
		//	レコードのセット
		// ---------------------------
		private void SetRecord ( SqlDataReader inSqlReader )
		{
			// Only scalar columns are copied. The monitor ID list is decoded from m_StatisticsData
			// by each subclass's reader constructor after this returns.
			m_MonitorID = DBSQLControl.GetDBString ( inSqlReader["J01000"] );
			m_NodeID = DBSQLControl.GetDBString ( inSqlReader["J01001"] );
			m_NodeInstanceID = DBSQLControl.GetDBString ( inSqlReader["J01801"] );
			m_OccurredTime = DBSQLControl.GetDBUTCDateTime ( inSqlReader ["J01101"] );
			// The type code is cast from the stored integer without a range check. DB2Object has
			// already rejected unknown codes before this constructor runs.
			m_StatisticsMonitorType = (StatisticsMonitorTypeCode) ( DBSQLControl.GetDBInt ( inSqlReader ["J01102"] ) );
			m_StatisticsData = DBSQLControl.GetDBString ( inSqlReader ["J01201"] );
			m_CreateTime = DBSQLControl.GetDBUTCDateTime ( inSqlReader ["J01901"] );
			m_UpdateTime = DBSQLControl.GetDBUTCDateTime ( inSqlReader ["J01902"] );
			// The stored update count becomes the expected version for a later Update or Delete
			// that does not pass one.
			m_UpdateCount = DBSQLControl.GetDBInt ( inSqlReader ["J01903"] );
		}

		/// <summary>
		///		統計監視追加
		/// </summary>
		///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
		public virtual bool AppendMonitor ( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			// Runs under an exclusive table lock until the transaction ends, so two concurrent
			// calls cannot both decide to insert the same group. It returns rows matching this
			// record's hour, node, node instance and type.
			TBLStatisticsMonitor [] reElementArray = GetTargetTBLStaticticsMonitors ( inUCSDBTransactionOwner, this );

			// --------------------------------
			//	0件
			// --------------------------------
			if ( reElementArray.Length == 0 )
			{
				// No row exists for this group yet, so this record becomes the group's first row,
				// with itself as the owner and an empty ID list.
				Insert ( inUCSDBTransactionOwner );
				return ( true );
			}

			// --------------------------------
			//	二重登録排除
			// --------------------------------
			foreach ( TBLStatisticsMonitor wTBLtatisticsMonitor in reElementArray )
				if ( wTBLtatisticsMonitor.ContainsMonitorID ( this ) )
					return ( false );

			// --------------------------------
			//	100件に空きあり
			// --------------------------------
			foreach ( TBLStatisticsMonitor wTBLtatisticsMonitor in reElementArray )
			{
				// OverMonitorID is true only above 100 entries. A row with exactly 100 IDs still
				// takes one more and reaches 101.
				if ( ! wTBLtatisticsMonitor.OverMonitorID )
				{
					// The ID goes into the first row with room, in the order the query returned
					// the rows.
					wTBLtatisticsMonitor.AppendMonitorIDList ( this );
					// This is a versioned update using the row's own count as just read. The table
					// lock means no one else could have changed it in the meantime.
					wTBLtatisticsMonitor.Update ( inUCSDBTransactionOwner );
					return ( true );
				}
			}

			// --------------------------------
			//	100件より多い
			// --------------------------------
			Insert ( inUCSDBTransactionOwner );
			// Every existing row is over 100 entries, so this monitor starts a new row of its own.
			return ( true );
		}

		/// <summary>
		///		監視IDを取得する(主キー)
		/// </summary>
		public string MonitorID => m_MonitorID;

		/// <summary>
		///		ノードIDを取得する
		/// </summary>
		public string NodeID => m_NodeID;
		/// <summary>
		///		ノードインスタンスIDを取得する
		/// </summary>
		public string NodeInstanceID => m_NodeInstanceID;
		/// <summary>
		/// 指定インスタンスIDからDB検索SQL文字列を取得する
		/// </summary>
		/// <param name="inInstanceID"></param>
		/// <returns></returns>
		public static string GetSelectStringNodeInstanceID ( string inInstanceID )
		{
			// An empty instance ID is matched with IS NULL, because Insert and Update store an
			// empty ID as NULL. A null argument throws on the Length access.
			if ( inInstanceID.Length == 0 )
				return ( "J01801 is NULL" );
			return ( "J01801 = " + DBTableSQLBase.SetDBString ( inInstanceID ) );
		}
		// SQL文字列 NodeInstanceIDの取得
		private string UpdateStringNodeInstanceID
		{
			get
			{
				// Gives the literal NULL for an empty ID, so no empty string is ever stored in
				// J01801.
				if ( m_NodeInstanceID.Length == 0 ) return ( "NULL" );
				return ( DBTableSQLBase.SetDBString ( m_NodeInstanceID ) );
			}
		}
		/// <summary>
		///		統計開始時刻を取得する
		/// </summary>
		public UTCDateTime OccurredTime => m_OccurredTime;
		/// <summary>
		///		統計監視種別コードを取得／セットする
		/// </summary>
		public StatisticsMonitorTypeCode StatisticsMonitorType
		{
			// The code can be changed after loading. Insert and Update write the new value to
			// J01102.
			get { return ( m_StatisticsMonitorType ); }
			set { m_StatisticsMonitorType = value; }
		}
		/// <summary>
		///		統計種別データを取得／セットする
		/// </summary>
		public string StatisticsData
		{
			// The stored form of the monitor ID list. Assignments made here are overwritten by
			// GetStatisticsData on the next Insert or Update.
			get { return ( m_StatisticsData ); }
			set { m_StatisticsData = value; }
		}
		/// <summary>
		///		データ作成時刻を取得する
		/// </summary>
		public UTCDateTime CreateTime => m_CreateTime;
		/// <summary>
		///		データ更新時刻を取得する
		/// </summary>
		public UTCDateTime UpdateTime => m_UpdateTime;
		/// <summary>
		///		データ更新回数を取得する
		/// </summary>
		public int UpdateCount => m_UpdateCount;

		// ------------------------
		//	監視IDリストの制御
		// ------------------------

		/// <summary>
		///		最大数100を超えたかを判定する
		/// </summary>
		public bool OverMonitorID
		{
			get
			{
				// The check is strictly greater than 100, so a row holds at most 101 IDs through
				// AppendMonitor.
				if ( m_MonitorIDList.Count > 100 ) return ( true );
				return ( false );
			}
		}

		/// <summary>
		///		監視IDリスト初期化
		/// </summary>
		protected void ClearMonitorIDList ()
		{
			// Starts an empty list. Records built from a monitor need this before any append,
			// contains check or encode.
			m_MonitorIDList = new List<string> ();
		}

		/// <summary>
		///		状態IDリストオブジェクトのセット
		/// </summary>
		///<Param name="inEncodeString">状態IDリストPlainエンコード文字列</Param>
		protected void SetMonitorIDList ( string inEncodeString )
		{
			// Decodes the Plain-style string given by a subclass reader constructor and takes its
			// item list as the monitor ID list.
			BSTRX wBSTRX = new BSTRX ( inEncodeString, BSTRX.StringStyle.Plain );
			// Replaces any list set earlier.
			m_MonitorIDList = wBSTRX.ItemList;
		}

		/// <summary>
		///		監視IDエレメントのセット
		/// </summary>
		///<Param name="inTBLStatisticsMonitor">統計監視データレコード</Param>
		public void AppendMonitorIDList ( TBLStatisticsMonitor inTBLStatisticsMonitor )
			{ m_MonitorIDList.Add ( inTBLStatisticsMonitor.MonitorID ); }

		/// <summary>
		///		状態IDリストPlainエンコード文字列の取得
		/// </summary>
		protected string GetMonitorListEncodeString ()
		{
			// Encodes the current ID list in Plain style. This is the inverse of SetMonitorIDList.
			BSTRX wBSTRX = new BSTRX ( m_MonitorIDList );
			// GetStatisticsData wraps this string again before storing it.
			return ( wBSTRX.Plain );
		}

		/// <summary>
		///		自分自身の監視IDが、含まれているかを判定する
		/// </summary>
		protected bool ContainsMonitorID ( TBLStatisticsMonitor inTBLStatisticsMonitor )
		{
			// 親自身か
			if ( m_MonitorID == inTBLStatisticsMonitor.MonitorID )
				return ( true );

			// 子
			foreach ( string wMonitorID in m_MonitorIDList )
				if ( wMonitorID == inTBLStatisticsMonitor.MonitorID )
					return ( true );

			// Neither this row's key nor any listed ID equals the other record's monitor ID.
			return ( false );
		}

		/// <summary>
		///		統計種別データを取得する
		/// </summary>
		protected void GetStatisticsData ()
		{
			// Builds a one-item container holding the Plain-encoded ID list. Subclass reader
			// constructors read item 0 when they find exactly one item.
			BSTRX wBSTRX = new BSTRX ( 1 );
			wBSTRX [0] = GetMonitorListEncodeString ();
			// Goes through the StatisticsData setter, so the next InsertSQL or UpdateSQL writes
			// this encoded value to J01201.
			StatisticsData = wBSTRX.Base64Extension;

		}

		/// <summary>
		///		追加対象のTBLStaticticsMonitorsを取得する
		/// </summary>
		///<Param name="inSUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
		///<Param name="inTBLStatisticsMonitor">監視統計データオブジェクト</Param>
		///<ReturnValue>監視統計オブジェクトリスト</ReturnValue>
		protected TBLStatisticsMonitor [] GetTargetTBLStaticticsMonitors ( UCSDBTransactionOwner inUCSDBTransactionOwner, TBLStatisticsMonitor inTBLStatisticsMonitor )
		{
			// The TABLOCKX hint takes an exclusive lock on the whole J01T table until the
			// transaction ends. This is what makes AppendMonitor's check-then-write steps atomic
			// against other callers.
			string wSqlString = string.Format (
					"Select * From J01T with (TABLOCKX) Where J01101 = {0} and J01001= {1} and {2} and J01102 = {3}",
					DBControl.SetDBUTCDateTime ( inTBLStatisticsMonitor.OccurredTime ),
					DBControl.SetDBString ( inTBLStatisticsMonitor.NodeID ),
					GetSelectStringNodeInstanceID ( inTBLStatisticsMonitor.NodeInstanceID ),
					DBControl.SetDBInt ( (int) inTBLStatisticsMonitor.StatisticsMonitorType )
				);
			// Goes through DB2Object, so each returned row is already the subclass matching its
			// type code.
			return ( GetTBLStatisticsMonitors ( wSqlString, inUCSDBTransactionOwner ) );
		}

		// ***************************************
		//		統計処理
		// ***************************************
		/// <summary>
		///		統計監視の集計を行う(時、日)
		/// </summary>
		///<Param name="inStatisticsTimeZoneMinutes">統計用タイムゾーン</Param>
		///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
		public void Sum ( UCSDBTransactionOwner inUCSDBTransactionOwner, int inStatisticsTimeZoneMinutes )
		{
			// 集計用時刻
			UTCDateTime wStatisticsOccurredTime = new UTCDateTime ( m_OccurredTime.DateTime.AddMinutes ( inStatisticsTimeZoneMinutes ) );

			// 時
			UTCDateTime wStatisticsOccurredTimeHour = GetStatisticsOccurredTimeHour ( wStatisticsOccurredTime );
			// Hourly sums live in J11T. The select locks the table exclusively, so the
			// find-or-insert in AppendSum cannot race another caller. Example: an occurred hour of
			// 15:00 with 540 minutes becomes 24:00, which is hour 00 of the next day, and that
			// shifted hour is the key.
			doAddStatisticsSum (
					"Select * From J11T with (TABLOCKX) Where J11101 = {0} and J11001 = {1} and J11002 = {2} and J11102 = {3}",
					StatisticsSumTypeCode.Hour,
					wStatisticsOccurredTimeHour,
					inUCSDBTransactionOwner,
					inStatisticsTimeZoneMinutes
				);

			// 日
			UTCDateTime wStatisticsOccurredTimeDate = GetStatisticsOccurredTimeDate ( wStatisticsOccurredTime );
			// Daily sums live in J13T. The date key is taken from the same shifted time, so a
			// timezone shift past midnight moves the record into the next day's sum.
			doAddStatisticsSum (
					"Select * From J13T with (TABLOCKX) Where J13101 = {0} and J13001 = {1} and J13002 = {2} and J13102 = {3}",
					StatisticsSumTypeCode.Date,
					wStatisticsOccurredTimeDate,
					inUCSDBTransactionOwner,
					inStatisticsTimeZoneMinutes
				);
		}

		/// <summary>
		///		統計監視の集計追加を行う
		/// </summary>
		///<Param name="inSelect">集計統計データを取得のSelect文</Param>
		///<Param name="inStatisticsSumType">統計集計種別コード</Param>
		///<Param name="inStatisticsOccurredTime">統計開始時刻</Param>
		///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
		///<Param name="inStatisticsTimeZoneMinutes">統計用タイムゾーン</Param>
		private void doAddStatisticsSum (
				string					inSelect,
				StatisticsSumTypeCode	inStatisticsSumType,
				UTCDateTime				inStatisticsOccurredTime,
				UCSDBTransactionOwner	inUCSDBTransactionOwner,
				int						inStatisticsTimeZoneMinutes
			)
		{
			// テーブルの取得
			string wSelect = string.Format (
					inSelect,
					DBTableSQLBase.SetDBUTCDateTime ( inStatisticsOccurredTime ),
					DBTableSQLBase.SetDBString ( m_NodeID ),
					DBTableSQLBase.SetDBString ( m_NodeInstanceID ),
					( (int) ( m_StatisticsMonitorType ) ).ToString ()
				);
			// The sum type tells GetTBLStatisticsSums which table's objects to build. The result
			// may be empty, in which case the subclass inserts a new sum row.
			TBLStatisticsSum [] wTBLStatisticsSumArray = TBLStatisticsSum.GetTBLStatisticsSums ( inStatisticsSumType, wSelect, inUCSDBTransactionOwner );
			// テーブルに足しこむ
			AppendSum ( inUCSDBTransactionOwner, inStatisticsSumType, wTBLStatisticsSumArray, inStatisticsTimeZoneMinutes );
		}

		/// <summary>
		///		集計統計データを追加/更新する(統計監視種別で異なるのでサブクラスで作る)
		/// </summary>
		///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
		///<Param name="inStatisticsSumType">統計集計種別コード</Param>
		///<Param name="inTBLStatisticsSums">集計統計TBLLaCPUBusyリスト</Param>
		///<Param name="inStatisticsTimeZoneMinutes">統計用タイムゾーン</Param>
		protected abstract void AppendSum (
				UCSDBTransactionOwner	inUCSDBTransactionOwner,
				StatisticsSumTypeCode	inStatisticsSumType,
				TBLStatisticsSum []		inTBLStatisticsSums,
				int						inStatisticsTimeZoneMinutes
			);

		/// <summary>
		///		統計用集c時刻(年月日のみ)を取得する
		/// </summary>
		///<Param name="inOccurredLocalTime">ローカル時刻</Param>
		///<returns>発生時刻</returns>
		public static UTCDateTime GetStatisticsOccurredTimeDate ( UTCDateTime inOccurredLocalTime )
			{ return ( new UTCDateTime ( inOccurredLocalTime.SaveDateTime.Substring ( 0, 8 ) + "000000000" ) ); }
		/// <summary>
		///		統計用時刻(年月日時のみ)を取得する
		/// </summary>
		///<Param name="inOccurredLocalTime">ローカル時刻</Param>
		///<returns>発生時刻</returns>
		public static UTCDateTime GetStatisticsOccurredTimeHour ( UTCDateTime inOccurredLocalTime )
			{ return ( new UTCDateTime ( inOccurredLocalTime.SaveDateTime.Substring ( 0, 10 ) + "0000000" ) ); }
		/// <summary>
		///		統計用時刻(年月日分(10分単位切捨て)のみ)を取得する
		/// </summary>
		///<Param name="inOccurredLocalTime">ローカル時刻</Param>
		///<returns>発生時刻</returns>
		public static UTCDateTime GetStatisticsOccurredTimeMinute10 ( UTCDateTime inOccurredLocalTime )
			{ return ( new UTCDateTime ( inOccurredLocalTime.SaveDateTime.Substring ( 0, 11 ) + "000000" ) ); }

		#endregion
	}
}
