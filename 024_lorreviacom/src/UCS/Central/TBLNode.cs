/*
 * Maps rows of table A01T to node objects and back: static overloads run selects through a
 * connection or transaction owner and build TBLNode objects from the rows, while Insert, Update
 * and Delete write the in-memory fields back with SQL text assembled from them. Most settings live
 * in one packed column, A01101, which the private Information property builds and parses as a
 * 46-slot BSTRX string. When it reads an older, shorter layout, it fills each missing slot with a
 * default. Update and Delete use A01903 as a change counter that must match the stored row, and
 * Delete then clears related rows from many other tables in the same transaction. The whole record
 * can also travel as one string through EncodeString. NodeType, SalesNodeType, CloudType and
 * NodeOSType are all computed from the single AllowSalesNodeType value.
 */
using System;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
	#region TBLNode

	/// <summary>
	/// Relies on its base class for building commands (GetSQLCommand), running statements
	/// (ExecuteNonQuery), the default CommandTimeout, and the SelectTag_DBString and
	/// SelectTag_EncodeString values stored with the node.
	/// </summary>
	public class TBLNode : TBLBaseOwner_SelectTags
	{
		#region Unique Method

		private const string c_UniqueSelect_NodeCD = "Select * From A01T Where A01001 = {0}";
		/// <summary>
		/// Lookup by A01000, the column SetRecord loads into m_NodeID and the one Update and Delete
		/// use as the row key.
		/// </summary>
		private const string c_UniqueSelect = "Select * From A01T Where A01000 = {0}";
		/// <summary>
		/// Same lookup with the SQL Server UPDLOCK hint, which keeps an update lock on the row read
		/// until the enclosing transaction ends, so another transaction asking for the same lock
		/// waits; only the transaction overloads use it.
		/// </summary>
		private const string c_UniqueSelectLock = "Select * From A01T with (UPDLOCK) Where A01000 = {0}";

		/// <summary>
		/// Lookup by A01001, the column loaded into m_NodeCD.
		/// </summary>
		private const string c_UniqueSelectFromNodeCD = "Select * From A01T Where A01001 = {0}";
		private const string c_UniqueSelectLockFromNodeCD = "Select * From A01T with (UPDLOCK) Where A01001 = {0}";
		/// <summary>
		/// TABLOCKX takes an exclusive lock on all of A01T for the rest of the transaction,
		/// blocking every other reader and writer of the table, not only the matching row.
		/// </summary>
		private const string c_UniqueSelectTabLockFromNodeCD = "Select * From A01T with (TABLOCKX) Where A01001 = {0}";

		/// <summary>
		/// Runs a select supplied whole by the caller and turns every returned row into a TBLNode.
		/// The query must return the A01T columns SetRecord reads. Overloads differ only in whether
		/// a connection or a transaction owner runs it and whether a timeout is given.
		/// </summary>
		public static TBLNode[] GetTBLNodes( string inSelect ,UCSDBConnectOwner inUCSDBConnectOwner )
		{
			return doGetTBLNodes( GetSQLCommand(inSelect ,inUCSDBConnectOwner) );
		}
		public static TBLNode[] GetTBLNodes( string inSelect ,UCSDBConnectOwner inUCSDBConnectOwner ,int inCommandTimeout )
		{
			return doGetTBLNodes( GetSQLCommand(inSelect ,inUCSDBConnectOwner ,inCommandTimeout) );
		}
		public static TBLNode[] GetTBLNodes( string inSelect ,UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			return doGetTBLNodes( GetSQLCommand(inSelect ,inUCSDBTransactionOwner) );
		}
		public static TBLNode[] GetTBLNodes( string inSelect ,UCSDBTransactionOwner inUCSDBTransactionOwner ,int inCommandTimeout )
		{
			return doGetTBLNodes( GetSQLCommand(inSelect ,inUCSDBTransactionOwner ,inCommandTimeout) );
		}
		/// <summary>
		/// Reads the result to its end, building one object per row, and returns an empty array
		/// rather than null when nothing matches.
		/// </summary>
		private static TBLNode[] doGetTBLNodes( SqlCommand incmd )
		{
			System.Collections.Generic.List<TBLNode> tbllist = new System.Collections.Generic.List<TBLNode>();
			using ( SqlDataReader reader = incmd.ExecuteReader() )
			{
				while( reader.Read() )
				{
					var tbl = new TBLNode(reader);
					tbllist.Add( tbl );
				}
			}
			return tbllist.ToArray();
		}

		/// <summary>
		/// Returns the first row whose A01001 equals the given code, or null; the code is put into
		/// the SQL text through DBTableSQLBase.SetDBString.
		/// </summary>
		public static TBLNode GetTBLNode_FromNodeCD( UCSDBConnectOwner inUCSDBConnectOwner ,string inNodeCD )
		{
			return doGetTBLNode( GetSQLCommand( string.Format( c_UniqueSelectFromNodeCD, DBTableSQLBase.SetDBString(inNodeCD) ) ,inUCSDBConnectOwner ) );
		}
		public static TBLNode GetTBLNode_FromNodeCD( UCSDBTransactionOwner inUCSDBTransactionOwner ,string inNodeCD )
		{
			return doGetTBLNode( GetSQLCommand( string.Format( c_UniqueSelectFromNodeCD, DBTableSQLBase.SetDBString(inNodeCD) ) ,inUCSDBTransactionOwner ) );
		}

		/// <summary>
		/// Loads one node by its A01000 key and returns null when no row matches.
		/// </summary>
		public static TBLNode GetTBLNode( UCSDBConnectOwner inUCSDBConnectOwner ,string inPrimaryKey )
		{
			return doGetTBLNode( GetSQLCommand( string.Format( c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBConnectOwner ) );
		}
		public static TBLNode GetTBLNode( UCSDBConnectOwner inUCSDBConnectOwner ,string inPrimaryKey ,int inCommandTimeout )
		{
			return doGetTBLNode( GetSQLCommand( string.Format( c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBConnectOwner ,inCommandTimeout ) );
		}
		public static TBLNode GetTBLNode( UCSDBTransactionOwner inUCSDBTransactionOwner ,string inPrimaryKey )
		{
			return doGetTBLNode( GetSQLCommand( string.Format( c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ) );
		}
		public static TBLNode GetTBLNode( UCSDBTransactionOwner inUCSDBTransactionOwner ,string inPrimaryKey ,int inCommandTimeout )
		{
			return doGetTBLNode( GetSQLCommand( string.Format( c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout ) );
		}

		/// <summary>
		/// Suits a read-modify-write inside one transaction, such as a fetch before Update, because
		/// the locked row cannot be changed by another transaction between the read and the write.
		/// </summary>
		public static TBLNode GetTBLNodeWithLock( UCSDBTransactionOwner inUCSDBTransactionOwner ,string inPrimaryKey )
		{
			return doGetTBLNode( GetSQLCommand( string.Format( c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ) );
		}
		public static TBLNode GetTBLNodeWithLock( UCSDBTransactionOwner inUCSDBTransactionOwner ,string inPrimaryKey ,int inCommandTimeout )
		{
			return doGetTBLNode( GetSQLCommand( string.Format( c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout ) );
		}

		/// <summary>
		/// Same query text as c_UniqueSelectFromNodeCD, written inline; unlike
		/// GetTBLNode_FromNodeCD, these overloads also offer a command timeout.
		/// </summary>
		public static TBLNode GetTBLNodeFromNodeCD( UCSDBConnectOwner inUCSDBConnectOwner ,string inNodeCD )
		{
			return doGetTBLNode( GetSQLCommand( string.Format( "Select * From A01T Where A01001 = {0}" ,DBTableSQLBase.SetDBString(inNodeCD) ) ,inUCSDBConnectOwner ) );
		}
		public static TBLNode GetTBLNodeFromNodeCD( UCSDBConnectOwner inUCSDBConnectOwner ,string inNodeCD ,int inCommandTimeout )
		{
			return doGetTBLNode( GetSQLCommand( string.Format( "Select * From A01T Where A01001 = {0}" ,DBTableSQLBase.SetDBString(inNodeCD) ) ,inUCSDBConnectOwner ,inCommandTimeout ) );
		}
		public static TBLNode GetTBLNodeFromNodeCD( UCSDBTransactionOwner inUCSDBTransactionOwner ,string inNodeCD )
		{
			return doGetTBLNode( GetSQLCommand( string.Format( "Select * From A01T Where A01001 = {0}" ,DBTableSQLBase.SetDBString(inNodeCD) ) ,inUCSDBTransactionOwner ) );
		}
		public static TBLNode GetTBLNodeFromNodeCD( UCSDBTransactionOwner inUCSDBTransactionOwner ,string inNodeCD ,int inCommandTimeout )
		{
			return doGetTBLNode( GetSQLCommand( string.Format( "Select * From A01T Where A01001 = {0}" ,DBTableSQLBase.SetDBString(inNodeCD) ) ,inUCSDBTransactionOwner ,inCommandTimeout ) );
		}

		/// <summary>
		/// Lookup by A01001 that holds an update lock on the row until the transaction ends.
		/// </summary>
		public static TBLNode GetTBLNodeFromNodeCDWithLock( UCSDBTransactionOwner inUCSDBTransactionOwner ,string inNodeCD )
		{
			return doGetTBLNode( GetSQLCommand( string.Format( c_UniqueSelectLockFromNodeCD, DBTableSQLBase.SetDBString(inNodeCD) ) ,inUCSDBTransactionOwner ) );
		}
		public static TBLNode GetTBLNodeFromNodeCDWithLock( UCSDBTransactionOwner inUCSDBTransactionOwner ,string inNodeCD ,int inCommandTimeout )
		{
			return doGetTBLNode( GetSQLCommand( string.Format( c_UniqueSelectLockFromNodeCD, DBTableSQLBase.SetDBString(inNodeCD) ) ,inUCSDBTransactionOwner ,inCommandTimeout ) );
		}

		/// <summary>
		/// Lookup by A01001 under an exclusive table lock; see c_UniqueSelectTabLockFromNodeCD.
		/// </summary>
		public static TBLNode GetTBLNodeFromNodeCDWithTabLock( UCSDBTransactionOwner inUCSDBTransactionOwner ,string inNodeCD )
		{
			return doGetTBLNode( GetSQLCommand( string.Format( c_UniqueSelectTabLockFromNodeCD, DBTableSQLBase.SetDBString(inNodeCD) ) ,inUCSDBTransactionOwner ) );
		}
		public static TBLNode GetTBLNodeFromNodeCDWithTabLock( UCSDBTransactionOwner inUCSDBTransactionOwner ,string inNodeCD ,int inCommandTimeout )
		{
			return doGetTBLNode( GetSQLCommand( string.Format( c_UniqueSelectTabLockFromNodeCD, DBTableSQLBase.SetDBString(inNodeCD) ) ,inUCSDBTransactionOwner ,inCommandTimeout ) );
		}

		/// <summary>
		/// Builds at most one object: any further rows the query returns are ignored, so a code
		/// shared by several rows yields whichever row the server sends first. The reader is
		/// disposed on every path.
		/// </summary>
		private static TBLNode doGetTBLNode( SqlCommand incmd )
		{
			using ( SqlDataReader reader = incmd.ExecuteReader() )
			{
				// Either check alone returns null for an empty result; HasRows answers before any
				// row is consumed.
				if( !reader.HasRows ) return null;
				if( !reader.Read() ) return null;
				return new TBLNode(reader);
			}
		}
		#endregion

		#region Insert

		/// <summary>
		/// Uses the base class CommandTimeout.
		/// </summary>
		public void Insert( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			Insert( inUCSDBTransactionOwner ,CommandTimeout );
		}
		/// <summary>
		/// Writes the A01T row and then a related TBLMonitorNode row through the same transaction
		/// owner. If the first statement does not affect exactly one row, an exception is thrown
		/// and the related row is never written. Rolling back any partial write is up to whoever
		/// owns the transaction.
		/// </summary>
		public void Insert( UCSDBTransactionOwner inUCSDBTransactionOwner ,int inCommandTimeout )
		{
			using ( SqlCommand cmd = GetSQLCommand( InsertSQL() ,inUCSDBTransactionOwner ,inCommandTimeout ) ) 
			{
				int affectCount = cmd.ExecuteNonQuery();
				if( affectCount != 1 )
				{
					throw new SQLNonQueryException( ("Insert Error : UpCount="+ affectCount.ToString()) );
				}
			}
			// Runs only after the node row has been written, with a TBLMonitorNode built from this
			// object.
			InsertRelation( inUCSDBTransactionOwner ,inCommandTimeout );
		}

		/// <summary>
		/// Stamps the creation time and returns the insert text. The column list and the values
		/// must stay in the same order. Calling it changes m_CreateTime and m_UpdateTime even if
		/// the statement later fails.
		/// </summary>
		private string InsertSQL()
		{
			m_CreateTime = UTCDateTime.NowDateTime;
			// The update time gets the same instant as the creation time, so a freshly inserted
			// row shows no later change. m_UpdateCount is written as held, which is 0 for an
			// object made by the parameterless constructor.
			m_UpdateTime.DateTime = m_CreateTime.DateTime;
			return "insert into A01T "
				+ "(A01000,A01001,A01002,A01101,A01202,A01203,A01801,A01802,A01851,A01901,A01902,A01903) values ("
				+ DBTableSQLBase.SetDBString(m_NodeID)
				+ ","+ DBTableSQLBase.SetDBString(m_NodeCD)
				+ ","+ DBTableSQLBase.SetDBBoolString(m_UseIntelligence)
				+ ","+ DBTableSQLBase.SetDBString(Information)
				+ ","+ DBTableSQLBase.SetDBInt(HeartBeatIntervalMinutes)
				+ ","+ DBTableSQLBase.SetDBInt(HeartBeatRepeatMinutes)
				+ ","+ DBTableSQLBase.SetDBUTCDateTime(m_PutMessageStartTime)
				+ ","+ DBTableSQLBase.SetDBUTCDateTime(m_PutMessageEndTime)
				+ ","+ DBTableSQLBase.SetDBBase64ExtensionString_Null(this.SelectTag_DBString)
				+ ","+ DBTableSQLBase.SetDBUTCDateTime(m_CreateTime)
				+ ","+ DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime)
				+ ","+ DBTableSQLBase.SetDBInt(m_UpdateCount)
				+")"
				;
		}
		/// <summary>
		/// Creates the TBLMonitorNode that goes with each inserted node, within the caller's
		/// transaction and timeout.
		/// </summary>
		private void InsertRelation( UCSDBTransactionOwner inUCSDBTransactionOwner ,int inCommandTimeout )
		{
			TBLMonitorNode tblMonNode = new TBLMonitorNode( this );
			tblMonNode.Insert( inUCSDBTransactionOwner ,inCommandTimeout );
		}
		#endregion

		#region Update

		/// <summary>
		/// Matches against the counter this object last loaded or wrote.
		/// </summary>
		public void Update( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			Update( inUCSDBTransactionOwner ,m_UpdateCount ,CommandTimeout );
		}
		/// <summary>
		/// Lets the caller choose which stored counter value must match.
		/// </summary>
		public void Update( UCSDBTransactionOwner inUCSDBTransactionOwner ,int inUpCount )
		{
			Update( inUCSDBTransactionOwner ,inUpCount ,CommandTimeout );
		}
		/// <summary>
		/// Optimistic concurrency: the statement only hits the row whose A01903 still equals
		/// inUpCount. Example: an object loaded with counter 5 calls Update, UpdateSQL raises
		/// m_UpdateCount to 6, and the SQL sets A01903 to 6 where it is 5. If another writer
		/// already made it 6, no row matches, the count is 0, and an SQLNonQueryException is thrown
		/// with the counter back at 5.
		/// </summary>
		public void Update( UCSDBTransactionOwner inUCSDBTransactionOwner ,int inUpCount ,int inCommandTimeout )
		{
			// UpdateSQL changes m_UpdateCount and m_UpdateTime before the statement runs, so the
			// old values are kept here to restore on failure. The time is copied into a new
			// UTCDateTime so the saved value is separate from the field.
			int saveUpCount = m_UpdateCount;
			UTCDateTime saveUpdateTime = new UTCDateTime( m_UpdateTime.DateTime );
			try
			{
				// UpdateSQL must be called exactly once per attempt, since each call raises the
				// counter again.
				using ( SqlCommand cmd = GetSQLCommand( UpdateSQL(inUpCount) ,inUCSDBTransactionOwner ,inCommandTimeout ) ) 
				{
					int affectCount = cmd.ExecuteNonQuery();
					if( affectCount != 1 )
					{
						m_UpdateCount = saveUpCount;
						m_UpdateTime = saveUpdateTime;
						throw new SQLNonQueryException( ("Update Error : UpCount="+ affectCount.ToString()) );
					}
				}
			}
			catch
			{
				// Any failure, whether in building or running the command or in the count check,
				// puts the counter and time back, so the object still describes the stored row and
				// can be retried.
				m_UpdateCount = saveUpCount;
				m_UpdateTime = saveUpdateTime;
				throw;
			}
		}

		/// <summary>
		/// Raises the in-memory counter and stamps the update time, then builds the statement from
		/// the new values. m_UpdateCount is incremented whatever inUpCount is, so with the
		/// two-argument Update the new stored counter is this object's count plus one, not
		/// inUpCount plus one.
		/// </summary>
		private string UpdateSQL( int inUpCount )
		{
			m_UpdateCount++;
			m_UpdateTime = UTCDateTime.NowDateTime;
			// The key column A01000 is never in the SET list, and A01901 is rewritten with the
			// creation time this object holds.
			return "UPDATE A01T "
				+"SET "
				+"A01001="+DBTableSQLBase.SetDBString(m_NodeCD)
				+",A01002="+DBTableSQLBase.SetDBBoolString(m_UseIntelligence)
				+",A01101="+DBTableSQLBase.SetDBString(Information)
				+",A01202="+DBTableSQLBase.SetDBInt(HeartBeatIntervalMinutes)
				+",A01203="+DBTableSQLBase.SetDBInt(HeartBeatRepeatMinutes)
				+",A01801="+DBTableSQLBase.SetDBUTCDateTime(m_PutMessageStartTime)
				+",A01802="+DBTableSQLBase.SetDBUTCDateTime(m_PutMessageEndTime)
				+",A01851="+DBTableSQLBase.SetDBBase64ExtensionString_Null(this.SelectTag_DBString)
				+",A01901="+DBTableSQLBase.SetDBUTCDateTime(m_CreateTime)
				+ ",A01902=" + DBTableSQLBase.SetDBUTCDateTime(m_UpdateTime)
				+",A01903="+DBTableSQLBase.SetDBInt(m_UpdateCount)
				+ " WHERE A01000 = " + DBTableSQLBase.SetDBString(m_NodeID) 
				+ " and   A01903 = " + DBTableSQLBase.SetDBInt(inUpCount)
				;
		}
		#endregion

		#region Delete

		/// <summary>
		/// Matches against the counter this object holds.
		/// </summary>
		public void Delete( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			Delete( inUCSDBTransactionOwner ,m_UpdateCount );
		}
		/// <summary>
		/// Defaults to INICentralENV.DBCleanCommandTimeoutSeconds rather than CommandTimeout; the
		/// same timeout is then used for every related delete.
		/// </summary>
		public void Delete( UCSDBTransactionOwner inUCSDBTransactionOwner ,int inUpCount )
		{
			Delete( inUCSDBTransactionOwner ,inUpCount ,INICentralENV.DBCleanCommandTimeoutSeconds );
		}
		/// <summary>
		/// Removes the A01T row only when both the node ID and the counter match; any other count
		/// throws before related data is touched. Related rows are then deleted through the same
		/// transaction owner by DeleteRelation.
		/// </summary>
		public void Delete( UCSDBTransactionOwner inUCSDBTransactionOwner ,int inUpCount ,int inCommandTimeout )
		{
			using ( SqlCommand cmd = GetSQLCommand( "Delete from A01T WHERE A01000 = " + DBTableSQLBase.SetDBString(m_NodeID) + " and A01903 = " + DBTableSQLBase.SetDBInt(inUpCount) ,inUCSDBTransactionOwner ,inCommandTimeout ) ) 
			{
				int affectCount = cmd.ExecuteNonQuery();
				if( affectCount != 1 )
				{
					throw new SQLNonQueryException( ("Delete Error : UpCount="+ affectCount.ToString()) );
				}
			}
			DeleteRelation( m_NodeID ,inUCSDBTransactionOwner ,inCommandTimeout );
		}

		/// <summary>
		/// Static, so it needs only the key. Most statements delete by a key column compared with
		/// the node ID; the D01T and D02T statements remove orphaned rows instead. The statements
		/// run in the listed order, and that order matters for the D01T and D02T cleanup.
		/// </summary>
		private static void DeleteRelation( string inPrimaryKey ,UCSDBTransactionOwner inUCSDBTransactionOwner ,int inCommandTimeout )
		{
			// ノード
			ExecuteNonQuery( string.Format( "Delete From A03T Where A03001 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			ExecuteNonQuery( string.Format( "Delete From A11T Where A11001 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			ExecuteNonQuery( string.Format( "Delete From A21T Where A21001 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			ExecuteNonQuery( string.Format( "Delete From A31T Where A31000 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			ExecuteNonQuery( string.Format( "Delete From A99T Where A99000 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			// 重要メッセージ・エスカレーション
			ExecuteNonQuery( string.Format( "Delete From B01T Where B01101 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			ExecuteNonQuery( string.Format( "Delete From B02T Where B02000 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			ExecuteNonQuery( string.Format( "Delete From B03T Where B03001 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			ExecuteNonQuery( string.Format( "Delete From B04T Where B04000 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			ExecuteNonQuery( string.Format( "Delete From C01T Where C01001 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			ExecuteNonQuery( string.Format( "Delete From C02T Where C02001 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			// Runs after the C02T delete. It removes every D01T row with D01002 = 100 that no C02T
			// row references through C02000, so rows orphaned by that delete go too, whichever
			// node they came from. TABLOCKX locks the whole table for the rest of the transaction.
			ExecuteNonQuery( "DELETE From D01T with (TABLOCKX) WHERE D01002 = 100 and NOT EXISTS(SELECT NULL FROM C02T WHERE C02000 = D01001)" ,inUCSDBTransactionOwner ,inCommandTimeout );
			// Then drops D02T rows whose D02001 matches no D01000, including those whose parent
			// the previous statement removed. If the two statements were swapped, those D02T rows
			// would stay until a later delete.
			ExecuteNonQuery( "DELETE From D02T with (TABLOCKX) WHERE NOT EXISTS(SELECT NULL FROM D01T WHERE D01000 = D02001)" ,inUCSDBTransactionOwner ,inCommandTimeout );
			// エージェント(監視管理オブジェクト)
			ExecuteNonQuery( string.Format( "Delete From J01T Where J01001 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			ExecuteNonQuery( string.Format( "Delete From J11T Where J11001 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			ExecuteNonQuery( string.Format( "Delete From J13T Where J13001 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			ExecuteNonQuery( string.Format( "Delete From J97T Where J97001 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			ExecuteNonQuery( string.Format( "Delete From J99T Where J99001 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			// Endpoint
			ExecuteNonQuery( string.Format( "Delete From V01T Where V01000 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			ExecuteNonQuery( string.Format( "Delete From V12T Where V12002 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			ExecuteNonQuery( string.Format( "Delete From V22T Where V22002 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			ExecuteNonQuery( string.Format( "Delete From V23T Where V23004 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			// 在庫
			ExecuteNonQuery( string.Format( "Delete From S21T Where S21001 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
			ExecuteNonQuery( string.Format( "Delete From S33T Where S33002 = {0}" ,DBTableSQLBase.SetDBString(inPrimaryKey) ) ,inUCSDBTransactionOwner ,inCommandTimeout );
		}
		#endregion

		#region Construct

		/// <summary>
		/// Rebuilds a node from a string produced by the EncodeString getter.
		/// </summary>
		public TBLNode( string inEncodeString )
		{
			EncodeString = inEncodeString;
		}

		/// <summary>
		/// New node with an ID from GUID.GetGUID and default settings, not yet stored.
		/// </summary>
		public TBLNode()
		{
			ClearRecord();
		}

		/// <summary>
		/// Builds from the reader's current row, so the reader must already be positioned on a row.
		/// </summary>
		public TBLNode( SqlDataReader inSqlReader )
		{
			SetRecord( inSqlReader );
		}

		/// <summary>
		/// Defaults for a new node; an Insert writes these unless they are changed first.
		/// </summary>
		private void ClearRecord()
		{
			m_NodeID = GUID.GetGUID();
			m_NodeCD = String.Empty;
			m_UseIntelligence = false;
			// Assigning an empty Information resets every packed setting to its default, including
			// zeroing both heartbeat minute values. The 15 and 60 below must therefore be set
			// after it or they would be lost. UseHeartBeatWatch and UseHeartBeatRepeat stay false
			// from that reset.
			Information = String.Empty;
			HeartBeatIntervalMinutes = 15;
			HeartBeatRepeatMinutes = 60;
			// Messages are accepted from now on with no end, so NodeUnlimited reports true.
			m_PutMessageStartTime = UTCDateTime.NowDateTime;
			m_PutMessageEndTime = UTCDateTime.MaxDateTime;
			this.SelectTag_DBString = null;
			m_CreateTime = UTCDateTime.InitialDateTime;
			m_UpdateTime = UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;
		}

		/// <summary>
		/// Copies one A01T row into the fields, and the order matters. m_NodeID must be set first,
		/// because the Information setter uses it when decoding older layouts. The heartbeat
		/// minutes are read before Information, so its fallback for UseHeartBeatRepeat sees the
		/// stored value.
		/// </summary>
		private void SetRecord( SqlDataReader inSqlReader )
		{
			m_NodeID = DBSQLControl.GetDBString( inSqlReader["A01000"] );
			m_NodeCD = DBSQLControl.GetDBString( inSqlReader["A01001"] );
			m_UseIntelligence = DBSQLControl.GetDBBoolString( inSqlReader["A01002"] );
			HeartBeatIntervalMinutes = DBSQLControl.GetDBInt( inSqlReader["A01202"] );
			HeartBeatRepeatMinutes = DBSQLControl.GetDBInt( inSqlReader["A01203"] );
			m_PutMessageStartTime = DBSQLControl.GetDBUTCDateTime( inSqlReader["A01801"] );
			m_PutMessageEndTime = DBSQLControl.GetDBUTCDateTime( inSqlReader["A01802"] );
			this.SelectTag_DBString = DBSQLControl.GetDBBase64ExtensionString_Null( inSqlReader["A01851"] ,null );
			Information = DBSQLControl.GetDBString( inSqlReader["A01101"] );
			m_CreateTime = DBSQLControl.GetDBUTCDateTime( inSqlReader["A01901"] );
			m_UpdateTime = DBSQLControl.GetDBUTCDateTime( inSqlReader["A01902"] );
			m_UpdateCount = DBSQLControl.GetDBInt( inSqlReader["A01903"] );

			// Runs last because UseAgent depends on AllowSalesNodeType, which only the Information
			// setter fills.
			doRepairHeartBeat();
		}

		/// <summary>
		/// Brings the heartbeat settings into line with the node type. Nodes without an agent get
		/// both features off and both minute values set to 0. For agent nodes, an interval under 1
		/// turns watching off and returns early, leaving the repeat values as loaded; otherwise a
		/// repeat under 1 turns repeating off. Example: a Windows node with interval 0 and repeat
		/// 60 ends with watching off, interval 0, and the repeat values untouched.
		/// </summary>
		private void doRepairHeartBeat()
		{
			if( this.UseAgent == false )
			{
				UseHeartBeatWatch = false;
				HeartBeatIntervalMinutes = 0;
				UseHeartBeatRepeat = false;
				HeartBeatRepeatMinutes = 0;
				return;
			}

			if( HeartBeatIntervalMinutes < 1 )
			{
				UseHeartBeatWatch = false;
				HeartBeatIntervalMinutes = 0;
				return;
			}
			if( HeartBeatRepeatMinutes < 1 )
			{
				UseHeartBeatRepeat = false;
				HeartBeatRepeatMinutes = 0;
			}
		}

		#endregion

		#region EncodeString

		/// <summary>
		/// Packs the whole record, including Information and the select tags, into one 12-slot
		/// Base64Extension BSTRX string; the setter reads the same slot order.
		/// </summary>
		public string EncodeString
		{
			get 
			{
				BSTRX bstrx = new BSTRX(12);
				bstrx[ 0] = m_NodeID;
				bstrx[ 1] = m_NodeCD;
				bstrx[ 2] = m_UseIntelligence.ToString();
				bstrx[ 3] = Information;
				bstrx[ 4] = HeartBeatIntervalMinutes.ToString();
				bstrx[ 5] = HeartBeatRepeatMinutes.ToString();
				bstrx[ 6] = m_PutMessageStartTime.SaveDateTimeWithMillisec;
				bstrx[ 7] = m_PutMessageEndTime.SaveDateTimeWithMillisec;
				bstrx[ 8] = m_CreateTime.SaveDateTimeWithMillisec;
				bstrx[ 9] = m_UpdateTime.SaveDateTimeWithMillisec;
				bstrx[10] = m_UpdateCount.ToString();
				bstrx[11] = this.SelectTag_EncodeString;
				return bstrx.Base64Extension;
			}
			set
			{
				// Parses the string slot by slot. If bool.Parse, int.Parse or UTCDateTime.Parse
				// rejects a slot, it throws, and the fields assigned before that slot keep their
				// new values.
				BSTRX bstrx = new BSTRX( value ,BSTRX.StringStyle.Base64Extension );
				// m_NodeID is set before Information, because the Information setter may use it as
				// the decoding key.
				m_NodeID = bstrx[ 0];
				m_NodeCD = bstrx[ 1];
				m_UseIntelligence = bool.Parse( bstrx[ 2] );
				Information = bstrx[ 3];
				HeartBeatIntervalMinutes = int.Parse( bstrx[ 4] );
				HeartBeatRepeatMinutes = int.Parse( bstrx[ 5] );
				m_PutMessageStartTime = UTCDateTime.Parse( bstrx[ 6] );
				m_PutMessageEndTime = UTCDateTime.Parse( bstrx[ 7] );
				m_CreateTime = UTCDateTime.Parse( bstrx[ 8] );
				m_UpdateTime = UTCDateTime.Parse( bstrx[ 9] );
				m_UpdateCount = int.Parse( bstrx[10] );
				// An 11-slot string without select tags is accepted and leaves the select tags
				// empty.
				if( bstrx.Items.Length < 12 )
				{
					this.SelectTag_EncodeString = String.Empty;					
				}
				else
				{
					this.SelectTag_EncodeString = bstrx[11];
				}
			}
		}
		#endregion
		#region Properties

		/// <summary>
		/// Read-only: the ID comes from the constructor defaults, a loaded row or a decoded string,
		/// and it keys Update, Delete and DeleteRelation.
		/// </summary>
		public string NodeID
		{
			get { return m_NodeID; }
		}
		private string m_NodeID;
		public string NodeCD
		{
			get { return m_NodeCD; }
			set { m_NodeCD = value; }
		}
		private string m_NodeCD;
		public bool UseIntelligence
		{
			get { return m_UseIntelligence; }
			set { m_UseIntelligence = value; }
		}
		private bool m_UseIntelligence;
		public UTCDateTime PutMessageStartTime
		{
			get { return m_PutMessageStartTime; }
			set { m_PutMessageStartTime = value; }
		}
		/// <summary>
		/// Builds the time from the argument's year, month and day, zero-padded to four and two
		/// digits, then hour and minute, followed by a fixed all-zero suffix. Seconds and any
		/// smaller parts of the argument are ignored.
		/// </summary>
		public void SetPutMessageStartLocalTime( DateTime inLocalDateTime )
		{
			m_PutMessageStartTime = new UTCDateTime( ((inLocalDateTime.Year).ToString("0000"))+((inLocalDateTime.Month).ToString("00"))+((inLocalDateTime.Day).ToString("00"))+((inLocalDateTime.Hour).ToString("00"))+((inLocalDateTime.Minute).ToString("00"))+"00000" ,true );
		}
		public string EditPutMessageStartTime()
		{
			return m_PutMessageStartTime.ToDisplayLocalDateTime();
		}
		private UTCDateTime m_PutMessageStartTime;
		public UTCDateTime PutMessageEndTime
		{
			get { return m_PutMessageEndTime; }
			set { m_PutMessageEndTime = value; }
		}
		/// <summary>
		/// Same format as SetPutMessageStartLocalTime but with a different fixed suffix; seconds of
		/// the argument are ignored.
		/// </summary>
		public void SetPutMessageEndLocalTime( DateTime inLocalDateTime )
		{
			m_PutMessageEndTime = new UTCDateTime( ((inLocalDateTime.Year).ToString("0000"))+((inLocalDateTime.Month).ToString("00"))+((inLocalDateTime.Day).ToString("00"))+((inLocalDateTime.Hour).ToString("00"))+((inLocalDateTime.Minute).ToString("00"))+"59999" ,true );
		}
		public void SetPutMessageEndTimeMaximum()
		{
			m_PutMessageEndTime = UTCDateTime.MaxDateTime;
		}
		/// <summary>
		/// True only when the end time equals UTCDateTime.MaxDateTime, as set by ClearRecord,
		/// SetPutMessageEndTimeMaximum or a stored value. The comparison is between the DateTime
		/// values, not the objects.
		/// </summary>
		public bool NodeUnlimited
		{
			get
			{
				if( m_PutMessageEndTime.DateTime == UTCDateTime.MaxDateTime.DateTime )
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Shows the word Unlimited instead of the maximum date.
		/// </summary>
		public string EditPutMessageEndTime()
		{
			if( NodeUnlimited ) return "Unlimited";
			return m_PutMessageEndTime.ToDisplayLocalDateTime();
		}
		private UTCDateTime m_PutMessageEndTime;
		public UTCDateTime CreateTime
		{
			get { return m_CreateTime; }
		}
		private UTCDateTime m_CreateTime;
		public UTCDateTime UpdateTime
		{
			get { return m_UpdateTime; }
		}
		private UTCDateTime m_UpdateTime;
		/// <summary>
		/// Change counter kept in A01903; Update and Delete match on it, and only UpdateSQL raises
		/// it.
		/// </summary>
		public int UpdateCount
		{
			get { return m_UpdateCount; }
		}
		private int m_UpdateCount;
		#endregion

		#region Properties From Information
		/// <summary>
		/// Packs the node settings into the A01101 string. Slots 2 to 4, 6 to 10, 12, 17, 20, 23 to
		/// 30 and 36 are written with fixed values. The setter reads slots 23 to 30 only from
		/// strings shorter than 33 slots, which this getter never produces. Reading this property
		/// has a side effect: slot 32 is first refreshed from the cloud-specific object that
		/// matches CloudType.
		/// </summary>
		private string Information
		{
			get 
			{
				BSTRX bstrx = new BSTRX(46);
				bstrx[ 0] = m_NodeName;
				bstrx[ 1] = ((int)NodeType).ToString();
				bstrx[ 2] = string.Empty;
				bstrx[ 3] = string.Empty;
				bstrx[ 4] = string.Empty;
				bstrx[ 5] = m_Remarks;
				bstrx[ 6] = bool.TrueString;
				bstrx[ 7] = bool.FalseString;
				bstrx[ 8] = bool.FalseString;
				bstrx[ 9] = bool.FalseString;
				bstrx[10] = bool.TrueString;
				bstrx[11] = m_IsEnablePutMessages.ToString();
				bstrx[12] = bool.FalseString;
				bstrx[13] = m_IsMultiInstanceNode.ToString();
				bstrx[14] = m_StatisticsLimitDays.ToString();
				bstrx[15] = m_MonitorRejectTime.SaveDateTimeWithMillisec;
				bstrx[16] = this.UseHeartBeatWatch.ToString();
				bstrx[17] = bool.TrueString;	// -- UseStatistics
				bstrx[18] = m_EndpointWatchMaxNumber.ToString();
				bstrx[19] = m_AllowAPIWatch.ToString();
				bstrx[20] = "0";
				bstrx[21] = m_UseAzureDeploymentIDWatch.ToString();
				bstrx[22] = m_TargetAzureDeploymentID;
				bstrx[23] = "100";
				bstrx[24] = bool.FalseString;
				bstrx[25] = bool.FalseString;
				bstrx[26] = string.Empty;
				bstrx[27] = string.Empty;
				bstrx[28] = string.Empty;
				bstrx[29] = string.Empty;
				bstrx[30] = string.Empty;
				bstrx[31] = ((int)SalesNodeType).ToString();
				// For AzureRole, AzureVM and Amazon nodes, the stored option string is replaced by
				// that object's EncodeString, and the object is created on first use. Any other
				// cloud type keeps m_CloudOptionString as it is.
				if( this.CloudType == CloudTypeCode.AzureRole ) m_CloudOptionString = TBLNode_AzureRole.EncodeString; else
				if( this.CloudType == CloudTypeCode.AzureVM   ) m_CloudOptionString = TBLNode_AzureVM.EncodeString; else
				if( this.CloudType == CloudTypeCode.Amazon    ) m_CloudOptionString = TBLNode_Amazon.EncodeString;
				bstrx[32] = m_CloudOptionString;
				bstrx[33] = ((int)m_AllowSalesNodeType).ToString();
				bstrx[34] = this.UseMail.ToString();
				bstrx[35] = this.UsePhone.ToString();
				bstrx[36] = bool.TrueString;	// -- UseControlAgent
				bstrx[37] = this.UseHeartBeatRepeat.ToString();
				bstrx[38] = this.AllowAgentResource.ToString();
				bstrx[39] = this.AllowAgentProcess.ToString();
				bstrx[40] = this.AllowAgentLog.ToString();
				bstrx[41] = this.PingWatchMaxNumber.ToString();
				bstrx[42] = this.HttpWatchMaxNumber.ToString();
				bstrx[43] = this.TCPPortWatchMaxNumber.ToString();
				bstrx[44] = this.AllowPhoneCall.ToString();
				bstrx[45] = this.UseKicker.ToString();
				return bstrx.Base64Extension;
			}
			set
			{
				// An empty string, as ClearRecord passes, sets every packed setting to its
				// default. EndpointWatchMaxNumber is zeroed first, so the three per-kind watch
				// limits copied from it are 0 as well.
				if( value.Length == 0 )
				{
					m_NodeName = String.Empty;
					m_Remarks = String.Empty;
					m_IsEnablePutMessages = true;
					m_IsMultiInstanceNode = false;
					m_StatisticsLimitDays = 10;
					m_MonitorRejectTime = UTCDateTime.MaxDateTime;
					m_AllowSalesNodeType = AllowSalesNodeTypeCode.NetworkDevice;
					this.UseHeartBeatWatch = false;
					HeartBeatIntervalMinutes = 0;
					this.UseHeartBeatRepeat = false;
					HeartBeatRepeatMinutes = 0;
					m_EndpointWatchMaxNumber = 0;
					m_AllowAPIWatch = false;
					m_UseAzureDeploymentIDWatch = false;
					m_TargetAzureDeploymentID = string.Empty;
					m_CloudOptionString = string.Empty;
					UseMail = true;
					UsePhone = true;
					AllowAgentResource = true;
					AllowAgentProcess = true;
					AllowAgentLog = true;
					PingWatchMaxNumber   = this.EndpointWatchMaxNumber;
					HttpWatchMaxNumber   = this.EndpointWatchMaxNumber;
					TCPPortWatchMaxNumber= this.EndpointWatchMaxNumber;
					AllowPhoneCall = true;
					this.UseKicker = false;
					return;
				}
				// Otherwise the string is read with tolerance for shorter layouts: each slot is
				// parsed only when the item count reaches it, and missing slots get defaults. A
				// parse failure throws part way through, leaving earlier fields already assigned.
				BSTRX bstrx = new BSTRX( value ,BSTRX.StringStyle.Base64Extension );
				m_NodeName       = bstrx[ 0];
				// The stored node type stays local. It is used only to derive the sales type when
				// slot 31 is absent, because the NodeType property is itself computed from
				// AllowSalesNodeType.
				NodeTypeCode nodeType = (NodeTypeCode)int.Parse( bstrx[ 1] );
				m_Remarks        = bstrx[ 5];
				if( bstrx.Items.Length < 9  ) m_IsEnablePutMessages = true;	                else m_IsEnablePutMessages  = bool.Parse( bstrx[11] );
				if( bstrx.Items.Length < 14 ) m_IsMultiInstanceNode = false; else              m_IsMultiInstanceNode = bool.Parse( bstrx[13] );
				if( bstrx.Items.Length < 15 ) m_StatisticsLimitDays = 10; else                 m_StatisticsLimitDays = int.Parse( bstrx[14] );
				if( bstrx.Items.Length < 16 ) m_MonitorRejectTime = UTCDateTime.MaxDateTime; else m_MonitorRejectTime = UTCDateTime.Parse( bstrx[15] );
				// Strings without slot 16 turn heartbeat watching on; after a database load,
				// doRepairHeartBeat may still turn it off.
				if( bstrx.Items.Length < 17 ) this.UseHeartBeatWatch = true; else this.UseHeartBeatWatch = bool.Parse( bstrx[16] );
				// -- bstrx[17] : Ver 1.11.3 廃止
				if( bstrx.Items.Length < 31 )
				{
					// Slots 18, 19, 21 and 22 are taken only from strings of at least 31 slots;
					// slot 20 is never read.
					m_EndpointWatchMaxNumber = 0;
					m_AllowAPIWatch = false;
					m_UseAzureDeploymentIDWatch = false;
					m_TargetAzureDeploymentID = string.Empty;
				}
				else
				{
					m_EndpointWatchMaxNumber = int.Parse( bstrx[18] );
					m_AllowAPIWatch = bool.Parse( bstrx[19] );
					m_UseAzureDeploymentIDWatch = bool.Parse( bstrx[21] );
					m_TargetAzureDeploymentID = bstrx[22];
				}

				SalesNodeTypeCode salesNode;
				// Strings without slot 31 derive the sales type from the legacy node type in slot
				// 1 through doSetSalesNodeType.
				if( bstrx.Items.Length < 32 ) salesNode = doSetSalesNodeType( nodeType ); else
				{
					int   salesNodeTypeInt = int.Parse( bstrx[31] );
					// The stored values 190 and 290 are read as Windows and Linux; any other
					// number is cast to SalesNodeTypeCode as it is.
					if(   salesNodeTypeInt == 190 ) salesNode = SalesNodeTypeCode.Windows; else
					if(   salesNodeTypeInt == 290 ) salesNode = SalesNodeTypeCode.Linux; else
					salesNode = (SalesNodeTypeCode)salesNodeTypeInt;
				}
				// Strings with slot 32 take the cloud option string directly. Strings of 31 or 32
				// slots instead carry Azure role settings in slots 23 to 30, which are copied into
				// TBLNode_AzureRole. If CloudType is AzureRole, the Information getter later
				// writes that object's EncodeString into slot 32, which moves the values into the
				// current layout.
				if( bstrx.Items.Length < 33 )
				{
					m_CloudOptionString = string.Empty;
					if( bstrx.Items.Length >= 31 )
					{
						// 2.1.4 以前の ClassicCloud の設定を引き継ぐ
						TBLNode_AzureRole.FollowupAzureDeploymentSlotType = (FollowupAzureDeploymentSlotTypeCode)int.Parse( bstrx[23] );
						TBLNode_AzureRole.UseAPIWatch_Production = bool.Parse( bstrx[24] );
						TBLNode_AzureRole.UseAPIWatch_Staging = bool.Parse( bstrx[25] );
						// Slots 26 to 30 are decoded with CryptoP2 keyed by m_NodeID, so the node
						// ID must be assigned before Information, as SetRecord and the
						// EncodeString setter both do.
						CryptoP2 crypto = new CryptoP2( m_NodeID );
						TBLNode_AzureRole.CertificateID = crypto.Decode( bstrx[26] );
						TBLNode_AzureRole.CertificatePassword = crypto.Decode( bstrx[27] );
						TBLNode_AzureRole.SubscriptionID = crypto.Decode( bstrx[28] );
						TBLNode_AzureRole.HostedServiceName = crypto.Decode( bstrx[29] );
						TBLNode_AzureRole.RoleName = crypto.Decode( bstrx[30] );
					}
				}
				else m_CloudOptionString = bstrx[32];
				// Without slot 33, the allowed sales type is derived from salesNode, which is the
				// only use of that local; when slot 33 is present, salesNode is computed but has
				// no effect.
				if( bstrx.Items.Length < 34 ) m_AllowSalesNodeType = doSetAllowSalesNodeType( salesNode ); else
				m_AllowSalesNodeType = (AllowSalesNodeTypeCode)int.Parse( bstrx[33] );
				// Strings without slots 34 and 35 enable both mail and phone.
				if( bstrx.Items.Length < 36 )
				{
					UseMail = true;
					UsePhone = true;
				}
				else
				{
					UseMail = bool.Parse( bstrx[34] );
					UsePhone = bool.Parse( bstrx[35] );
				}
				// -- bstrx[36] : Ver 2.1.4 廃止(廃止項目だがレイアウトずれ防止のために残置)
				if( bstrx.Items.Length < 38 )
				{
	                // Without slot 37, repeating is inferred from HeartBeatRepeatMinutes as it
	                // stands when this setter runs, which is why SetRecord assigns the minutes
	                // before Information.
	                if( HeartBeatRepeatMinutes == 0 ) this.UseHeartBeatRepeat = false; else
					this.UseHeartBeatRepeat = true;
				}
				else
				{
					this.UseHeartBeatRepeat = bool.Parse( bstrx[37] );
				}

				// The agent permissions, the per-kind watch limits and the phone call flag (slots
				// 38 to 44) are read only from strings of at least 45 slots.
				if( bstrx.Items.Length < 45 )
				{
					AllowAgentResource = true;
					AllowAgentProcess = true;
					AllowAgentLog = true;
					// These defaults copy EndpointWatchMaxNumber, already set above from slot 18
					// or to 0, so they must stay after that assignment.
					PingWatchMaxNumber   = this.EndpointWatchMaxNumber;
					HttpWatchMaxNumber   = this.EndpointWatchMaxNumber;
					TCPPortWatchMaxNumber= this.EndpointWatchMaxNumber;
					AllowPhoneCall = true;
				}
				else
				{
					AllowAgentResource = bool.Parse( bstrx[38] );
					AllowAgentProcess = bool.Parse( bstrx[39] );
					AllowAgentLog = bool.Parse( bstrx[40] );
					PingWatchMaxNumber   = int.Parse( bstrx[41] );
					HttpWatchMaxNumber   = int.Parse( bstrx[42] );
					TCPPortWatchMaxNumber= int.Parse( bstrx[43] );
					AllowPhoneCall = bool.Parse( bstrx[44] );
				}
				// UseKicker needs slot 45, the last one, so only a full 46-slot string can turn it
				// on.
				if( bstrx.Items.Length < 46 ) this.UseKicker = false; else
				this.UseKicker = bool.Parse( bstrx[45] );
			}
		}

		#region Ver2.0 Only

		/// <summary>
		/// Maps the legacy node type to a sales type for strings that lack slot 31; types without
		/// their own branch, including unknown values, become NetworkDevice.
		/// </summary>
		private static SalesNodeTypeCode doSetSalesNodeType( NodeTypeCode inNodeType )
		{
			if(   inNodeType == NodeTypeCode.Agent_Windows       ) return SalesNodeTypeCode.Windows; else
			if(   inNodeType == NodeTypeCode.Agent_Azure         ) return SalesNodeTypeCode.WindowsOnAzureRole; else
			if(   inNodeType == NodeTypeCode.Agent_WindowsAmazon ) return SalesNodeTypeCode.WindowsOnAmazon; else
			if(   inNodeType == NodeTypeCode.Agent_Linux         ) return SalesNodeTypeCode.Linux; else
			if(   inNodeType == NodeTypeCode.Agent_LinuxAmazon   ) return SalesNodeTypeCode.LinuxOnAmazon; else
			if(   inNodeType == NodeTypeCode.Agent_LinuxAmazon   ) return SalesNodeTypeCode.LinuxOnAmazon; else
			if(   inNodeType == NodeTypeCode.Agent_SQLAzure      ) return SalesNodeTypeCode.SQLAzure; else
				return SalesNodeTypeCode.NetworkDevice;
		}
		/// <summary>
		/// Gives each sales type its allowed-sales counterpart, defaulting to NetworkDevice. It
		/// runs in the opposite direction to the SalesNodeType property, except that it never
		/// produces the DraviriaCloud variants.
		/// </summary>
		private static AllowSalesNodeTypeCode doSetAllowSalesNodeType( SalesNodeTypeCode inSalesNodeType )
		{
			if(   inSalesNodeType == SalesNodeTypeCode.Windows         ) return AllowSalesNodeTypeCode.Windows; else
			if(   inSalesNodeType == SalesNodeTypeCode.WindowsOnAzureRole   ) return AllowSalesNodeTypeCode.WindowsOnAzureRole; else
			if(   inSalesNodeType == SalesNodeTypeCode.WindowsOnAzureVM     ) return AllowSalesNodeTypeCode.WindowsOnAzureVM; else
			if(   inSalesNodeType == SalesNodeTypeCode.WindowsOnAmazon ) return AllowSalesNodeTypeCode.WindowsOnAmazon; else
			if(   inSalesNodeType == SalesNodeTypeCode.Linux           ) return AllowSalesNodeTypeCode.Linux; else
			if(   inSalesNodeType == SalesNodeTypeCode.LinuxOnAzureVM       ) return AllowSalesNodeTypeCode.LinuxOnAzureVM; else
			if(   inSalesNodeType == SalesNodeTypeCode.LinuxOnAmazon   ) return AllowSalesNodeTypeCode.LinuxOnAmazon; else
			if(   inSalesNodeType == SalesNodeTypeCode.SQLAzure        ) return AllowSalesNodeTypeCode.SQLAzure; else
				return AllowSalesNodeTypeCode.NetworkDevice;
		}

		/// <summary>
		/// ノード名
		/// </summary>
		public string NodeName
		{
			get { return m_NodeName; }
			set { m_NodeName = value; }
		}
		private string m_NodeName;
		/// <summary>
		/// ノード種別
		/// (Ver2.0 低位化.ここから)
		/// </summary>
		public NodeTypeCode NodeType
		{
			// Derived solely from m_AllowSalesNodeType, so it has no setter. The Azure VM and
			// DraviriaCloud variants map to the plain Windows or Linux agent types, and anything
			// unlisted maps to NetworkDevice.
			get 
			{
				if(   m_AllowSalesNodeType == AllowSalesNodeTypeCode.Windows      ) return NodeTypeCode.Agent_Windows; else
				if(   m_AllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAzureRole) return NodeTypeCode.Agent_Azure; else
				if(   m_AllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAzureVM  ) return NodeTypeCode.Agent_Windows; else
				if(   m_AllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAmazon ) return NodeTypeCode.Agent_WindowsAmazon; else
				if(   m_AllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnDraviriaCloud ) return NodeTypeCode.Agent_Windows; else

				if(   m_AllowSalesNodeType == AllowSalesNodeTypeCode.Linux        ) return NodeTypeCode.Agent_Linux; else
				if(   m_AllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnAzureVM    ) return NodeTypeCode.Agent_Linux; else
				if(   m_AllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnAmazon ) return NodeTypeCode.Agent_LinuxAmazon; else
				if(   m_AllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnDraviriaCloud ) return NodeTypeCode.Agent_Linux; else

				if(   m_AllowSalesNodeType == AllowSalesNodeTypeCode.SQLAzure     ) return NodeTypeCode.Agent_SQLAzure;
				return NodeTypeCode.NetworkDevice;
			}
		}
		/// <summary>
		/// Joins the configured display text for AllowSalesNodeType with the multi-instance or
		/// single-instance suffix from INISystemValues.
		/// </summary>
		public string EditNodeType
		{
			get
			{
				INISystemValues iniSys = INISystemValues.GetInstance();
				string nodeString = iniSys.EditNodeType( this.m_AllowSalesNodeType );
				if( m_IsMultiInstanceNode ) return doEditInstanceType( nodeString ,iniSys.Node_Display_MultiInstance );
				return doEditInstanceType( nodeString ,iniSys.Node_Display_SingleInstance );
			}
		}
		/// <summary>
		/// An empty suffix returns the type text unchanged; otherwise the two are joined by one
		/// space, so type text A with suffix B gives "A B".
		/// </summary>
		private string doEditInstanceType( string inNodeTypeString ,string inInstanceTypeString )
		{
			if( inInstanceTypeString.Length == 0 ) return inNodeTypeString;
			return inNodeTypeString + " " + inInstanceTypeString;
		}

		/// <summary>
		/// Puts the node code in square brackets, followed directly by the name: code N01 and name
		/// Web give [N01]Web.
		/// </summary>
		public string EditedNodeName
		{
			get
			{
				return "["+m_NodeCD+"]" + m_NodeName;
			}
		}

		/// <summary>
		/// 備考
		/// </summary>
		public string Remarks
		{
			get { return m_Remarks; }
			set { m_Remarks = value; }
		}
		private string m_Remarks;

		/// <summary>
		/// 統計データの使用状況
		/// </summary>
		public bool UseStatistics
		{
			// False only when StatisticsLimitDays is 0; a stored -1 reads as 10 days, so it counts
			// as enabled.
			get
			{
				if( StatisticsLimitDays == 0 ) return false;
				return true;
			}
		}
		/// <summary>
		/// メッセージ取込み
		/// </summary>
		public bool IsEnablePutMessages
		{
			get { return m_IsEnablePutMessages; }
			set { m_IsEnablePutMessages = value; }
		}
		private bool m_IsEnablePutMessages;
		/// <summary>
		/// 多重起動ノード
		/// </summary>
		public bool IsMultiInstanceNode
		{
			get { return m_IsMultiInstanceNode; }
			set { m_IsMultiInstanceNode = value; }
		}
		private bool m_IsMultiInstanceNode;
		/// <summary>
		/// 統計保存日数
		/// </summary>
		public int StatisticsLimitDays
		{
			get
			{
				// -1 is reported as 10, but the Information getter stores the raw field, so -1
				// survives a save.
				if( m_StatisticsLimitDays == -1 ) return 10;
				return m_StatisticsLimitDays;
			}
			set { m_StatisticsLimitDays = value; }
		}
		private int m_StatisticsLimitDays;
		/// <summary>
		/// 監視抑止期限
		/// </summary>
		public UTCDateTime MonitorRejectTime
		{
			get { return m_MonitorRejectTime; }
			set { m_MonitorRejectTime = value; }
		}
		/// <summary>
		/// Same format and fixed suffix as SetPutMessageEndLocalTime.
		/// </summary>
		public void SetMonitorRejectLocalTime( DateTime inLocalDateTime )
		{
			m_MonitorRejectTime = new UTCDateTime( ((inLocalDateTime.Year).ToString("0000"))+((inLocalDateTime.Month).ToString("00"))+((inLocalDateTime.Day).ToString("00"))+((inLocalDateTime.Hour).ToString("00"))+((inLocalDateTime.Minute).ToString("00"))+"59999" ,true );
		}
		public void SetMonitorRejectTimeMaximum()
		{
			m_MonitorRejectTime = UTCDateTime.MaxDateTime;
		}
		/// <summary>
		/// Shows Unlimited when the time equals UTCDateTime.MaxDateTime, the value set by an empty
		/// Information string or by older strings without slot 15.
		/// </summary>
		public string EditMonitorRejectTime()
		{
			if( m_MonitorRejectTime.DateTime == UTCDateTime.MaxDateTime.DateTime ) return "Unlimited";
			return m_MonitorRejectTime.ToDisplayLocalDateTime();
		}
		private UTCDateTime m_MonitorRejectTime;

		/// <summary>
		/// エンドポイント監視の最大数
		/// </summary>
		public int EndpointWatchMaxNumber
		{
			get { return m_EndpointWatchMaxNumber; }
			set { m_EndpointWatchMaxNumber = value; }
		}
		private int m_EndpointWatchMaxNumber;
		/// <summary>
		/// API監視を行う
		/// </summary>
		public bool AllowAPIWatch
		{
			get { return m_AllowAPIWatch; }
			set { m_AllowAPIWatch = value; }
		}
		private bool m_AllowAPIWatch;

		public bool UseAzureDeploymentIDWatch
		{
			get { return m_UseAzureDeploymentIDWatch; }
			set { m_UseAzureDeploymentIDWatch = value; }
		}
		private bool m_UseAzureDeploymentIDWatch;

		public string TargetAzureDeploymentID
		{
			get { return m_TargetAzureDeploymentID; }
			set { m_TargetAzureDeploymentID = value; }
		}
		private string m_TargetAzureDeploymentID;

		/// <summary>
		/// ノード販売種別
		/// (Ver2.1.1より新規及び変更)
		/// </summary>
		public SalesNodeTypeCode SalesNodeType
		{
			// Also derived from m_AllowSalesNodeType. The DraviriaCloud variants collapse to plain
			// Windows or Linux, so CloudType treats them as Other.
			get 
			{
				if(   m_AllowSalesNodeType == AllowSalesNodeTypeCode.Windows              ) return SalesNodeTypeCode.Windows; else
				if(   m_AllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAzureRole        ) return SalesNodeTypeCode.WindowsOnAzureRole; else
				if(   m_AllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAzureVM            ) return SalesNodeTypeCode.WindowsOnAzureVM; else
				if(   m_AllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnAmazon     ) return SalesNodeTypeCode.WindowsOnAmazon; else
				if(   m_AllowSalesNodeType == AllowSalesNodeTypeCode.WindowsOnDraviriaCloud ) return SalesNodeTypeCode.Windows; else

				if(   m_AllowSalesNodeType == AllowSalesNodeTypeCode.Linux            ) return SalesNodeTypeCode.Linux; else
				if(   m_AllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnAzureVM        ) return SalesNodeTypeCode.LinuxOnAzureVM; else
				if(   m_AllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnAmazon     ) return SalesNodeTypeCode.LinuxOnAmazon; else
				if(   m_AllowSalesNodeType == AllowSalesNodeTypeCode.LinuxOnDraviriaCloud ) return SalesNodeTypeCode.Linux; else

				if(   m_AllowSalesNodeType == AllowSalesNodeTypeCode.SQLAzure         ) return SalesNodeTypeCode.SQLAzure;

				return SalesNodeTypeCode.NetworkDevice;
			}
		}
		/// <summary>
		/// Both Azure VM sales types map to AzureVM, both Amazon ones map to Amazon, and the Azure
		/// role type maps to AzureRole; every other value is Other.
		/// </summary>
		public CloudTypeCode CloudType
		{
			get
			{
				if( SalesNodeType == SalesNodeTypeCode.WindowsOnAzureRole ) return CloudTypeCode.AzureRole; else
				if( SalesNodeType == SalesNodeTypeCode.WindowsOnAzureVM ) return CloudTypeCode.AzureVM; else
				if( SalesNodeType == SalesNodeTypeCode.LinuxOnAzureVM ) return CloudTypeCode.AzureVM; else
				if( SalesNodeType == SalesNodeTypeCode.WindowsOnAmazon ) return CloudTypeCode.Amazon; else
				if( SalesNodeType == SalesNodeTypeCode.LinuxOnAmazon ) return CloudTypeCode.Amazon;

				return CloudTypeCode.Other;
			}
		}

		public string CloudOptionString
		{
			get { return m_CloudOptionString; }
			set { m_CloudOptionString = value; }
		}
		private string m_CloudOptionString;

		/// <summary>
		/// Created on first access with a back reference to this node and reused afterwards; the
		/// Information getter and setter reach it through this property.
		/// </summary>
		public TBLNode_AzureRole TBLNode_AzureRole
		{
			get
			{
				if( m_TBLNode_AzureRole == null ) m_TBLNode_AzureRole = new TBLNode_AzureRole( this );
				return m_TBLNode_AzureRole;
			}
		}
		private TBLNode_AzureRole m_TBLNode_AzureRole;
		public TBLNode_AzureVM TBLNode_AzureVM
		{
			get
			{
				if( m_TBLNode_AzureVM == null ) m_TBLNode_AzureVM = new TBLNode_AzureVM( this );
				return m_TBLNode_AzureVM;
			}
		}
		private TBLNode_AzureVM m_TBLNode_AzureVM;
		public TBLNode_Amazon TBLNode_Amazon
		{
			get
			{
				if( m_TBLNode_Amazon == null ) m_TBLNode_Amazon = new TBLNode_Amazon( this );
				return m_TBLNode_Amazon;
			}
		}
		private TBLNode_Amazon m_TBLNode_Amazon;

		/// <summary>
		/// The single stored type value. NodeType, SalesNodeType, CloudType, NodeOSType, UseAgent
		/// and the watch permissions are all computed from it, and it is saved in slot 33 of
		/// Information.
		/// </summary>
		public AllowSalesNodeTypeCode AllowSalesNodeType
		{
			get { return m_AllowSalesNodeType; }
			set { m_AllowSalesNodeType = value; }
		}
		private AllowSalesNodeTypeCode m_AllowSalesNodeType;
		/// <summary>
		/// ノードOS区分
		/// (Ver2.1.2より新規)
		/// </summary>
		public NodeOSTypeCode NodeOSType
		{
			// Windows and Linux sales types, cloud-hosted or not, collapse to their OS; SQLAzure
			// stays separate, and every other value is NetworkDevice.
			get 
			{
				if( SalesNodeType == SalesNodeTypeCode.Windows ) return NodeOSTypeCode.Windows; else
				if( SalesNodeType == SalesNodeTypeCode.WindowsOnAzureRole ) return NodeOSTypeCode.Windows; else
				if( SalesNodeType == SalesNodeTypeCode.WindowsOnAzureVM ) return NodeOSTypeCode.Windows; else
				if( SalesNodeType == SalesNodeTypeCode.WindowsOnAmazon ) return NodeOSTypeCode.Windows; else
				if( SalesNodeType == SalesNodeTypeCode.Linux ) return NodeOSTypeCode.Linux; else
				if( SalesNodeType == SalesNodeTypeCode.LinuxOnAzureVM ) return NodeOSTypeCode.Linux; else
				if( SalesNodeType == SalesNodeTypeCode.LinuxOnAmazon ) return NodeOSTypeCode.Linux; else
				if( SalesNodeType == SalesNodeTypeCode.SQLAzure ) return NodeOSTypeCode.SQLAzure;

				return NodeOSTypeCode.NetworkDevice;
			}
		}


		/// <summary>
		/// True for Windows and Linux nodes, which includes the DraviriaCloud variants because
		/// SalesNodeType maps them to plain Windows or Linux. When this is false, doRepairHeartBeat
		/// clears the heartbeat settings.
		/// </summary>
		public bool UseAgent
		{
			get
			{
				if( this.NodeOSType == NodeOSTypeCode.Windows ) return true;
				if( this.NodeOSType == NodeOSTypeCode.Linux   ) return true;
				return false;
			}
		}
		public bool UseMail
		{
			get;
			set;
		}
		public bool UsePhone
		{
			get;
			set;
		}

		/// <summary>
		/// The two flags are stored in Information slots 16 and 37, while the minute values live in
		/// columns A01202 and A01203; doRepairHeartBeat keeps them consistent after a database
		/// load.
		/// </summary>
		public bool UseHeartBeatWatch
		{
			get;
			set;
		}
		public int HeartBeatIntervalMinutes
		{
			get;
			set;
		}
		public bool UseHeartBeatRepeat
		{
			get;
			set;
		}
		public int HeartBeatRepeatMinutes
		{
			get;
			set;
		}

		/// <summary>
		/// Only Windows nodes that are not multi-instance qualify; UseHttp applies the same rule.
		/// </summary>
		public bool UsePing
		{
			get
			{
				if( this.NodeOSType != NodeOSTypeCode.Windows ) return false;
				if( this.IsMultiInstanceNode ) return false;
				return true;
			}
		}
		public bool UseHttp
		{
			get
			{
				if( this.NodeOSType != NodeOSTypeCode.Windows ) return false;
				if( this.IsMultiInstanceNode ) return false;
				return true;
			}
		}
		/// <summary>
		/// Applies the same rule as UsePing, then defers to the owner's AllowTCPPortWatch.
		/// </summary>
		public bool UseTCPPort( TBLOwner inTBLOwner )
		{
			if( this.NodeOSType != NodeOSTypeCode.Windows ) return false;
			if( this.IsMultiInstanceNode ) return false;
			return inTBLOwner.AllowTCPPortWatch;
		}
		/// <summary>
		/// For Windows and Linux nodes the owner's AllowCustomWatch decides; other nodes never get
		/// custom watches.
		/// </summary>
		public bool UseCustomWatch( TBLOwner inTBLOwner )
		{
			if( this.NodeOSType == NodeOSTypeCode.Windows ) return inTBLOwner.AllowCustomWatch;
			if( this.NodeOSType == NodeOSTypeCode.Linux ) return inTBLOwner.AllowCustomWatch;
			return false;
		}
		public bool AllowAgentResource
		{
			get;
			set;
		}
		public bool GetAllowAgentResource( TBLOwner inTBLOwner )
		{
			return this.doGetAllowAgent( inTBLOwner ,AllowAgentResource );
		}
		public bool AllowAgentProcess
		{
			get;
			set;
		}
		public bool GetAllowAgentProcess( TBLOwner inTBLOwner )
		{
			return this.doGetAllowAgent( inTBLOwner ,AllowAgentProcess );
		}
		public bool AllowAgentLog
		{
			get;
			set;
		}
		public bool GetAllowAgentLog( TBLOwner inTBLOwner )
		{
			return this.doGetAllowAgent( inTBLOwner ,AllowAgentLog );
		}
		/// <summary>
		/// Shared by the three GetAllowAgent methods. Nodes without an agent get false. If the
		/// owner's UseControlAgentWatch is off, every agent feature is allowed whatever the node's
		/// own flag says; otherwise the node's flag decides. Example: a Linux node with
		/// AllowAgentLog false still gets true from GetAllowAgentLog when that owner setting is
		/// off.
		/// </summary>
		private bool doGetAllowAgent( TBLOwner inTBLOwner ,bool inNodeSetting )
		{
			if( NodeOSType != NodeOSTypeCode.Windows && NodeOSType != NodeOSTypeCode.Linux ) return false;
			if( inTBLOwner.INIOwnerAttribute.UseControlAgentWatch == false ) return true;
			return inNodeSetting;
		}

		/// <summary>
		/// Per-kind watch limits, saved in Information slots 41 to 43; older strings default them
		/// to EndpointWatchMaxNumber.
		/// </summary>
		public int PingWatchMaxNumber
		{
			get;
			set;
		}
		public int HttpWatchMaxNumber
		{
			get;
			set;
		}
		public int TCPPortWatchMaxNumber
		{
			get;
			set;
		}

		public bool AllowPhoneCall
		{
			get;
			set;
		}
		public bool UseKicker
		{
			get;
			set;
		}
		#endregion
		#endregion

		#region PAGING

		/// <summary>
		/// Uses the base class CommandTimeout.
		/// </summary>
		public static TBLNode[] GetTBLNodePage( string inSelect ,int inRowNumber ,int inOffset , UCSDBConnectOwner inUCSDBConnectOwner )
		{
			return GetTBLNodePage( inSelect ,inRowNumber ,inOffset , inUCSDBConnectOwner ,CommandTimeout );
		}
		/// <summary>
		/// Wraps the caller's select with PageControl.GetPageControlSelectString, using inRowNumber
		/// and inOffset, and builds a TBLNode from each row read. It always runs on a connection
		/// owner, never inside a transaction.
		/// </summary>
		public static TBLNode[] GetTBLNodePage( string inSelect ,int inRowNumber ,int inOffset , UCSDBConnectOwner inUCSDBConnectOwner ,int inCommandTimeout )
		{
			System.Collections.Generic.List<TBLNode> tbllist = new System.Collections.Generic.List<TBLNode>();

			// SQLの生成
			string sql = PageControl.GetPageControlSelectString( inSelect ,inRowNumber ,inOffset );

			using ( SqlCommand cmd = GetSQLCommand( sql ,inUCSDBConnectOwner ,inCommandTimeout ) ) 
			{
				using ( SqlDataReader reader = cmd.ExecuteReader() ) 
				{
					// 読込セット数繰返し
					while( reader.Read() )
					{
						tbllist.Add( new TBLNode(reader) );
						reader.NextResult();
					}
				}
			}

			// 結果を返します
			return tbllist.ToArray();
		}
		#endregion
	}
	#endregion
}
