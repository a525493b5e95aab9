/*
 * Maps one row of table A99T, keyed by node ID. The row holds three running counters for
 * ErrorCondition, ErrorExcept and Endpoint definitions, plus creation time, update time and an
 * update count. The static UpdateDefineUp entry points choose a target: a given node, each
 * matching node from A01T, or the string.Empty key. doUpdateDefineUp then reads that row under an
 * exclusive table lock and either inserts a new row or increments one counter and writes it back.
 * Update and Delete use the update count as an optimistic check, so any affected-row count other
 * than one throws SQLNonQueryException. The three counters are packed into column A99101 through
 * Information, and the whole record round-trips as text via EncodeString.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
	///-------------------------------------------------------------------------	
	///
	///	TBLDefineUp
	///		A99T 
	///		Return・例外・Endpoint定義数格納テーブル
	///
	///-------------------------------------------------------------------------	
	///
	///		A99時定義数更新
	///
	///-------------------------------------------------------------------------	
	///
	///		A99T
	///			A99000	ノードID(20)
	///			A99101	情報(30)
	///			A99901	登録時Date(8+4)
	///			A99902	更新時Date(8+4)
	///			A99903	更新回数(4)
	///
	///		フォーマット変更時には、		
	///		バージョン変更に合わせて
	///			EncodeString
	///			SetRecord
	///		を合わせて変更する
	///
	///-------------------------------------------------------------------------	
	///
	///		フィールドの値を更新したい時は次の順番で使用する
	///
	///		更新前
	///		GetTBLxxxWithLock
	///		
	///		更新
	///		フィールドの更新
	///		
	///		のち
	///		Update
	///
	///-------------------------------------------------------------------------	
	public class TBLDefineUp : TBLBaseOwner
	{
		//-------------------------------------------------------------------------	
		#region enum
		//-------------------------------------------------------------------------	

        public enum DefineUpTypeCode
		{
			/// <summary>
			/// Only member identity matters here: doSetDefineID compares against ErrorCondition and
			/// ErrorExcept and sends every other value to the Endpoint counter; the numeric values
			/// are not read in this class.
			/// </summary>
			ErrorCondition				= 200,	//	return情報+定義数
			ErrorExcept					= 300,	//	except情報+定義数
			Endpoint					= 400,	//	Endpoint情報+定義数
		}

		//-------------------------------------------------------------------------	
		#endregion
		//-------------------------------------------------------------------------	

		//-------------------------------------------------------------------------	
		#region STATIC変数
		//-------------------------------------------------------------------------	

        private const string c_UniqueSelect			= "Select * From A99T Where A99000 = {0}";
        /// <summary>
        /// UPDLOCK takes update locks on the rows read and holds them to the end of the caller's
        /// transaction; {0} receives the key already formatted by DBTableSQLBase.SetDBString.
        /// </summary>
        private const string c_UniqueSelectLock		= "Select * From A99T with (UPDLOCK) Where A99000 = {0}";

		//-------------------------------------------------------------------------	
		#endregion
		//-------------------------------------------------------------------------	

		//-------------------------------------------------------------------------	
		#region STATIC更新
		//-------------------------------------------------------------------------	

		public static void UpdateDefineUp(
			UCSDBTransactionOwner				inUCSDBTransactionOwner,
			DefineUpTypeCode					inDefineUpType
		)
		{
			// Increments a counter in the row keyed by string.Empty, not in any node's row.
			doUpdateDefineUp( string.Empty , inUCSDBTransactionOwner , inDefineUpType );
		}

		public static void UpdateDefineUp(
			TBLNode								inTBLNode ,
			UCSDBTransactionOwner				inUCSDBTransactionOwner ,
			DefineUpTypeCode					inDefineUpType
		)
		{
			// inTBLNode must not be null; its NodeID selects the row to increment.
			doUpdateDefineUp( inTBLNode.NodeID , inUCSDBTransactionOwner , inDefineUpType );
		}

		public static void UpdateDefineUp(
			string								inNodeID ,
			string[]							inSelectTags ,
			UCSDBTransactionOwner				inUCSDBTransactionOwner ,
			DefineUpTypeCode					inDefineUpType
		)
		{
			// A non-empty node ID wins over the tags; the tags are read only when no node ID is
			// given, and then inSelectTags must be non-null because its Length is read.
			if ( string.IsNullOrEmpty( inNodeID ) )
			{
				if ( inSelectTags.Length == 0 )
				{
					doUpdateDefineUp( string.Empty , inUCSDBTransactionOwner , inDefineUpType );
				}
				else
				{
					// Each node passing the tag filter gets its own increment; if no node matches,
					// nothing is written, not even the string.Empty row.
					doUpdateDefineUp_Tags( inSelectTags , inUCSDBTransactionOwner , inDefineUpType );
				}
			}
			else
			{
				doUpdateDefineUp( inNodeID , inUCSDBTransactionOwner , inDefineUpType );
			}
		}

		//	該当するノード一覧を含む
		private static void doUpdateDefineUp_Tags( string[] inSelectTags , UCSDBTransactionOwner inUCSDBTransactionOwner , DefineUpTypeCode inDefineUpType )
		{
			// TABLOCKX holds an exclusive lock on all of A01T until the transaction ends; only
			// nodes whose A01802 text compares greater than the current time, written in the same
			// millisecond format, are loaded.
			string						nSelectStr = string.Format( "Select * From A01T with (TABLOCKX) Where A01802 > '{0}'" , UTCDateTime.NowDateTime.SaveDateTimeWithMillisec );
			TBLNode[]					nTBLNodes = TBLNode.GetTBLNodes( nSelectStr , inUCSDBTransactionOwner );
			foreach( TBLNode aTBLNode in nTBLNodes )
			{
				if ( aTBLNode.MatchSelectTag( inSelectTags ) )
				{
					doUpdateDefineUp( aTBLNode.NodeID , inUCSDBTransactionOwner , inDefineUpType );
				}
			}
		}

		private static void doUpdateDefineUp( string inNodeID , UCSDBTransactionOwner inUCSDBTransactionOwner , DefineUpTypeCode inDefineUpType )
		{
			// The exclusive lock on A99T, held until the transaction ends, keeps two concurrent
			// callers from both finding no row for the same node and both inserting.
			string						nSelectStr = string.Format( "Select * From A99T with (TABLOCKX) Where A99000 = {0}" , DBControl.SetDBString( inNodeID ) );
			TBLDefineUp[]				nTBLDefineUps = GetTBLDefineUps( nSelectStr , inUCSDBTransactionOwner );
			// No row yet: a new record starts with all counters at 0, so after doSetDefineID the
			// chosen counter is 1. Insert then stamps both times and writes update count 0.
			if ( nTBLDefineUps.Length == 0 )
			{
				TBLDefineUp					nTBLDefineUp = new TBLDefineUp();
				nTBLDefineUp.NodeID = inNodeID;
				doSetDefineID( nTBLDefineUp , inDefineUpType );
				nTBLDefineUp.Insert( inUCSDBTransactionOwner );
			}
			else
			{
				// Only the first row returned is touched. Update checks against the count just
				// read, so under the table lock its WHERE clause matches, and A99903 goes from,
				// say, 7 to 8.
				doSetDefineID( nTBLDefineUps[0] , inDefineUpType );
				nTBLDefineUps[0].Update( inUCSDBTransactionOwner );
			}
		}

		private static void doSetDefineID( TBLDefineUp inTBLDefineUp , DefineUpTypeCode inDefineUpType )
		{
			// Exactly one counter rises by one per call; any type other than ErrorCondition or
			// ErrorExcept, including undefined enum values, increments Endpoint.
			if ( inDefineUpType == DefineUpTypeCode.ErrorCondition )
			{
				inTBLDefineUp.DefineNumber_ErrorCondition++;
			}
			else
				if ( inDefineUpType == DefineUpTypeCode.ErrorExcept )
			{
				inTBLDefineUp.DefineNumber_ErrorExcept++;
			}
			else
			{
				inTBLDefineUp.DefineNumber_Endpoint++;
			}
		}

		//-------------------------------------------------------------------------	
		#endregion
		//-------------------------------------------------------------------------	

		//-------------------------------------------------------------------------	
		#region STATIC読み込み
		//-------------------------------------------------------------------------	

		#region TBLDefineUps
		public static TBLDefineUp[] GetTBLDefineUps( string inSelect , UCSDBConnectOwner inUCSDBConnectOwner )
		{
			// The overloads differ only in connection or transaction and optional timeout; all
			// share doGetTBLDefineUps.
			return doGetTBLDefineUps( GetSQLCommand( inSelect , inUCSDBConnectOwner ) );
		}
		public static TBLDefineUp[] GetTBLDefineUps( string inSelect , UCSDBConnectOwner inUCSDBConnectOwner , int inCommandTimeout )
		{
			return doGetTBLDefineUps( GetSQLCommand( inSelect , inUCSDBConnectOwner , inCommandTimeout ) );
		}

		public static TBLDefineUp[] GetTBLDefineUps( string inSelect , UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			return doGetTBLDefineUps( GetSQLCommand( inSelect , inUCSDBTransactionOwner ) );
		}
		public static TBLDefineUp[] GetTBLDefineUps( string inSelect , UCSDBTransactionOwner inUCSDBTransactionOwner , int inCommandTimeout )
		{
			return doGetTBLDefineUps( GetSQLCommand( inSelect , inUCSDBTransactionOwner , inCommandTimeout ) );
		}

		private static TBLDefineUp[] doGetTBLDefineUps( SqlCommand inCmd )
		{
			List<TBLDefineUp>			nTBLDefineUps = new List<TBLDefineUp>();
			// Every row becomes one instance through SetRecord; a query with no rows yields an
			// empty array, never null.
			using ( SqlDataReader nSqlReader = inCmd.ExecuteReader() )
			{
				while( nSqlReader.Read() )
				{
					TBLDefineUp nTBLDefineUp = new TBLDefineUp( nSqlReader );
					nTBLDefineUps.Add( nTBLDefineUp );
				}
			}
			return nTBLDefineUps.ToArray();
		}
		#endregion

		#region Unique TBLDefineUp
		public static TBLDefineUp GetTBLDefineUp( UCSDBConnectOwner inUCSDBConnectOwner , string inPrimaryKey )
		{
			return doGetTBLDefineUp( GetSQLCommand( string.Format( c_UniqueSelect , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBConnectOwner ) );
		}
		public static TBLDefineUp GetTBLDefineUp( UCSDBConnectOwner inUCSDBConnectOwner , string inPrimaryKey , int inCommandTimeout )
		{
			return doGetTBLDefineUp( GetSQLCommand( string.Format( c_UniqueSelect , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBConnectOwner , inCommandTimeout ) );
		}

		public static TBLDefineUp GetTBLDefineUp( UCSDBTransactionOwner inUCSDBTransactionOwner , string inPrimaryKey )
		{
			return doGetTBLDefineUp( GetSQLCommand( string.Format( c_UniqueSelect , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBTransactionOwner ) );
		}
		public static TBLDefineUp GetTBLDefineUp( UCSDBTransactionOwner inUCSDBTransactionOwner , string inPrimaryKey , int inCommandTimeout )
		{
			return doGetTBLDefineUp( GetSQLCommand( string.Format( c_UniqueSelect , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBTransactionOwner , inCommandTimeout ) );
		}

		public static TBLDefineUp GetTBLDefineUpWithLock( UCSDBTransactionOwner inUCSDBTransactionOwner , string inPrimaryKey )
		{
			// With this lock held to the transaction's end, a second caller of
			// GetTBLDefineUpWithLock on the same key waits, so the count read here still matches
			// when Update runs.
			return doGetTBLDefineUp( GetSQLCommand( string.Format( c_UniqueSelectLock , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBTransactionOwner ) );
		}
		public static TBLDefineUp GetTBLDefineUpWithLock( UCSDBTransactionOwner inUCSDBTransactionOwner , string inPrimaryKey , int inCommandTimeout )
		{
			return doGetTBLDefineUp( GetSQLCommand( string.Format( c_UniqueSelectLock , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBTransactionOwner , inCommandTimeout ) );
		}

		private static TBLDefineUp doGetTBLDefineUp( SqlCommand inCmd )
		{
			using ( SqlDataReader nSqlReader = inCmd.ExecuteReader() )
			{
				// No row gives null; when several rows match, only the first is turned into an
				// instance.
				if ( !nSqlReader.HasRows )
				{
					return ( null );
				}
				if ( !nSqlReader.Read() )
				{
					return ( null );
				}
				return ( new TBLDefineUp( nSqlReader ) );
			}
		}
		#endregion
		//-------------------------------------------------------------------------	
		#endregion
		//-------------------------------------------------------------------------	

		//-------------------------------------------------------------------------	
		#region INSERT/UPDATE/DELETE
		//-------------------------------------------------------------------------	

		#region INSERT
        public void Insert( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			Insert( inUCSDBTransactionOwner , CommandTimeout );
		}
        public void Insert( UCSDBTransactionOwner inUCSDBTransactionOwner , int inCommandTimeout )
		{
			using ( SqlCommand nCmd = GetSQLCommand( InsertSQL() , inUCSDBTransactionOwner , inCommandTimeout ) )
			{
				int nUpCount = nCmd.ExecuteNonQuery();
				// Exactly one affected row is required; on any other count the times already set
				// by InsertSQL stay on the object.
				if ( nUpCount != 1 )
				{
					throw new SQLNonQueryException( "Insert Error : UpCount=" + nUpCount.ToString() );
				}
			}
		}

		private string InsertSQL()
		{
			// Building the SQL stamps the object: the create time becomes now and the update time
			// takes the same instant, so a new row has equal A99901 and A99902; m_UpdateCount is
			// written unchanged.
			m_CreateTime = UTCDateTime.NowDateTime;
			m_UpdateTime.DateTime = m_CreateTime.DateTime;
			return
				  "insert into A99T "
				+ "(A99000,A99101,A99901,A99902,A99903) values ("
				+ DBTableSQLBase.SetDBString( m_NodeID )
				+ "," + DBTableSQLBase.SetDBString( Information )
				+ "," + DBTableSQLBase.SetDBUTCDateTime( m_CreateTime )
				+ "," + DBTableSQLBase.SetDBUTCDateTime( m_UpdateTime )
				+ "," + DBTableSQLBase.SetDBInt( m_UpdateCount ) + ")";
		}
		#endregion

		#region UPDATE
        public void Update( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			// Uses the loaded update count as the expected value, so the write succeeds only if
			// the row's count has not moved since it was read.
			Update( inUCSDBTransactionOwner , m_UpdateCount , CommandTimeout );
		}
        public void Update( UCSDBTransactionOwner inUCSDBTransactionOwner , int inUpCount )
		{
			Update( inUCSDBTransactionOwner , inUpCount , CommandTimeout );
		}
        public void Update( UCSDBTransactionOwner inUCSDBTransactionOwner , int inUpCount , int inCommandTimeout )
		{
			// The count and update time are saved before UpdateSQL changes them, so a failed write
			// leaves the object as it was; the time is copied into a new UTCDateTime rather than
			// kept as a shared reference.
			int				nUpdateSaveCount = m_UpdateCount;
			UTCDateTime		nUpdateSaveDateTime = new UTCDateTime( m_UpdateTime.DateTime );
			try
			{
				using ( SqlCommand nCmd = GetSQLCommand( UpdateSQL( inUpCount ) , inUCSDBTransactionOwner , inCommandTimeout ) )
				{
					int nUpCount = nCmd.ExecuteNonQuery();
					if ( nUpCount != 1 )
					{
						m_UpdateCount = nUpdateSaveCount;
						m_UpdateTime = nUpdateSaveDateTime;
						// Zero rows means the row is gone or its A99903 no longer equals
						// inUpCount; the catch below restores the fields again before the
						// exception leaves.
						throw new SQLNonQueryException( "Update Error : UpCount=" + nUpCount.ToString() );
					}
				}
			}
			catch
			{
				// Any failure, whether a SQL error from ExecuteNonQuery or the count mismatch
				// above, restores the count and time before rethrowing.
				m_UpdateCount = nUpdateSaveCount;
				m_UpdateTime = nUpdateSaveDateTime;
				throw;
			}
		}

		private string UpdateSQL( int inUpCount )
		{
			// The increment comes before the SQL is built. With m_UpdateCount 4 and inUpCount 4,
			// the statement sets A99903=5 where A99903=4, so a writer that already moved the row
			// to 5 makes it affect zero rows.
			m_UpdateCount++;
			m_UpdateTime = UTCDateTime.NowDateTime;
			return
				  "UPDATE A99T SET "
				+ "A99101=" + DBTableSQLBase.SetDBString( Information )
				+ ",A99901=" + DBTableSQLBase.SetDBUTCDateTime( m_CreateTime )
				+ ",A99902=" + DBTableSQLBase.SetDBUTCDateTime( m_UpdateTime )
				+ ",A99903=" + DBTableSQLBase.SetDBInt( m_UpdateCount )
				+ " WHERE A99000 = " + DBTableSQLBase.SetDBString( m_NodeID )
				+ " and   A99903 = " + DBTableSQLBase.SetDBInt( inUpCount );
		}
		#endregion

		#region DELETE
        public void Delete( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			// Deletes only if the stored count still equals the one loaded into this object.
			Delete( inUCSDBTransactionOwner , m_UpdateCount );
		}
        public void Delete( UCSDBTransactionOwner inUCSDBTransactionOwner , int inUpCount )
		{
			Delete( inUCSDBTransactionOwner , inUpCount , CommandTimeout );
		}
        public void Delete( UCSDBTransactionOwner inUCSDBTransactionOwner , int inUpCount , int inCommandTimeout )
		{
			using ( SqlCommand nCmd = GetSQLCommand( "Delete from A99T WHERE A99000 = " + DBTableSQLBase.SetDBString( m_NodeID ) + " and A99903 = " + DBTableSQLBase.SetDBInt( inUpCount ) , inUCSDBTransactionOwner , inCommandTimeout ) )
			{
				// Zero rows means the row was removed or its count changed since loading; the
				// object's fields are not touched either way.
				int nUpCount = nCmd.ExecuteNonQuery();
				if ( nUpCount != 1 )
				{
					throw new SQLNonQueryException( "Delete Error : UpCount=" + nUpCount.ToString() );
				}
			}
		}
		#endregion

		//-------------------------------------------------------------------------	
		#endregion
		//-------------------------------------------------------------------------	

		//-------------------------------------------------------------------------	
		#region CLEAR
		//-------------------------------------------------------------------------	

		public TBLDefineUp( string inEncodeString )
		{
			// Rebuilds every stored field from text produced by the EncodeString getter; the
			// counters come from the embedded Information item.
			EncodeString = inEncodeString;
		}

		public TBLDefineUp()
		{
			// Gives an empty node ID, zero counters, initial times and update count 0, the state
			// doUpdateDefineUp inserts from.
			ClearRecord();
		}
		private void ClearRecord()
		{
			m_NodeID = string.Empty;
			m_DefineNumber_ErrorCondition = 0;
			m_DefineNumber_ErrorExcept = 0;
			m_CreateTime = UTCDateTime.InitialDateTime;
			m_UpdateTime = UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;
		}

		//-------------------------------------------------------------------------	
		#endregion
		//-------------------------------------------------------------------------	

		//-------------------------------------------------------------------------	
		#region READER
		//-------------------------------------------------------------------------	

		public TBLDefineUp( SqlDataReader inSqlReader )
		{
			SetRecord( inSqlReader );
		}

		private void SetRecord( SqlDataReader inSqlReader )
		{
			m_NodeID					= DBSQLControl.GetDBString( inSqlReader["A99000"] );
			// The A99101 text goes through the Information setter, which splits it into the three
			// counters.
			Information					= DBSQLControl.GetDBString( inSqlReader["A99101"] );
			m_CreateTime				= DBSQLControl.GetDBUTCDateTime( inSqlReader["A99901"] );
			m_UpdateTime				= DBSQLControl.GetDBUTCDateTime( inSqlReader["A99902"] );
			m_UpdateCount				= DBSQLControl.GetDBInt( inSqlReader["A99903"] );
		}
		//-------------------------------------------------------------------------	
		#endregion
		//-------------------------------------------------------------------------	

		//-------------------------------------------------------------------------	
		#region プロパティ
		//-------------------------------------------------------------------------	
		public string EncodeString
		{
			get 
			{
				// Five items in fixed positions: node ID, packed counters, the two times in
				// millisecond format, and the update count; the setter reads them back by the same
				// positions.
				BSTRX nEncode = new BSTRX( 5 );
				nEncode[0] = m_NodeID;
				nEncode[1] = Information;
				nEncode[2] = m_CreateTime.SaveDateTimeWithMillisec;
				nEncode[3] = m_UpdateTime.SaveDateTimeWithMillisec;
				nEncode[4] = m_UpdateCount.ToString();
				return ( nEncode.Base64Extension );
			}
			set
			{
				// Items 2 to 4 must parse as times and an integer or Parse throws, leaving the
				// fields assigned before that point already changed.
				BSTRX nEncode = new BSTRX( value , BSTRX.StringStyle.Base64Extension );
				m_NodeID					= nEncode[0];
				Information					= nEncode[1];
				m_CreateTime				= UTCDateTime.Parse( nEncode[2] );
				m_UpdateTime				= UTCDateTime.Parse( nEncode[3] );
				m_UpdateCount				= int.Parse( nEncode[4] );
			}
		}

		public string NodeID
		{
			get { return ( m_NodeID ); }
			set { m_NodeID = value; }
		}
		public UTCDateTime CreateTime
		{
			get { return ( m_CreateTime ); }
		}
		public UTCDateTime UpdateTime
		{
			get { return ( m_UpdateTime ); }
		}
		/// <summary>
		/// Changed only by loading, by the EncodeString setter and by Update, which also restores
		/// it on failure.
		/// </summary>
		public int UpdateCount
		{
			get { return ( m_UpdateCount ); }
		}
		#region DB-INFORMATION
		/// <summary>
		/// Packs the three counters into one Base64Extension string for column A99101.
		/// </summary>
		private string Information
		{
			get
			{
				BSTRX			nEncode = new BSTRX( 3 );
				nEncode[0]		= m_DefineNumber_ErrorCondition.ToString();
				nEncode[1]		= m_DefineNumber_ErrorExcept.ToString();
				nEncode[2]		= m_DefineNumber_Endpoint.ToString();
				return ( nEncode.Base64Extension );
			}
			set
			{
				BSTRX			nEncode = new BSTRX( value , BSTRX.StringStyle.Base64Extension );
				m_DefineNumber_ErrorCondition	= int.Parse( nEncode[0] );
				m_DefineNumber_ErrorExcept		= int.Parse( nEncode[1] );
				// A stored value with fewer than three items reads with Endpoint at 0; the first
				// two items must always be present and parse.
				if ( nEncode.Items.Length < 3 )
				{
					m_DefineNumber_Endpoint		= 0;
				}
				else
				{
					m_DefineNumber_Endpoint		= int.Parse( nEncode[2] );
				}
			}
		}
		/// <summary>
		/// Counter changes reach the database only through Insert or Update, which read them via
		/// Information.
		/// </summary>
		public int DefineNumber_ErrorCondition
		{
			get { return ( m_DefineNumber_ErrorCondition ); }
			set { m_DefineNumber_ErrorCondition = value; }
		}
		public int DefineNumber_ErrorExcept
		{
			get { return ( m_DefineNumber_ErrorExcept ); }
			set { m_DefineNumber_ErrorExcept = value; }
		}
		public int DefineNumber_Endpoint
		{
			get { return ( m_DefineNumber_Endpoint ); }
			set { m_DefineNumber_Endpoint = value; }
		}
		#endregion

		//-------------------------------------------------------------------------	
		#endregion
		//-------------------------------------------------------------------------	

		//-------------------------------------------------------------------------	
		#region 変数
		//-------------------------------------------------------------------------	

		private string						m_NodeID;
		private UTCDateTime					m_CreateTime;
		private UTCDateTime					m_UpdateTime;
		/// <summary>
		/// Acts as the row version for Update and Delete: their WHERE clause matches A99903 against
		/// the expected count, and each successful Update raises it by one.
		/// </summary>
		private int							m_UpdateCount;
		private int							m_DefineNumber_ErrorCondition;
		private int							m_DefineNumber_ErrorExcept;
		private int							m_DefineNumber_Endpoint;

		//-------------------------------------------------------------------------	
		#endregion
		//-------------------------------------------------------------------------	
	}
}
