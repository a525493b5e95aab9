/*
 * Maps rows of table B01T to monitor-status objects and writes them back. Static readers run a
 * select, read column B01102 of each row and build the matching subclass. Single-row lookups by
 * B01000 return null when nothing matches, and a locking variant exists for transactions. Insert,
 * Update and Delete build SQL from the fields and require exactly one affected row. Update and
 * Delete also use the B01903 counter as an optimistic check, so a write from a stale object
 * affects no rows and throws. Subclasses register a callback that runs before each insert or
 * update SQL is built, and supply two sort keys stored in B01702 and B01703.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;


namespace lorrevia.com.UCS.Central
{
	#region class TBLMonitorStatus
	/// <summary>
	/// Abstract base for one B01T row. The concrete class for a loaded row is chosen by DB2Object
	/// from the stored type code.
	/// </summary>
	public abstract class TBLMonitorStatus : TBLBaseOwner
	{
		#region const
		/// <summary>
		/// Single-row select keyed on B01000. The {0} placeholder is filled with the key already
		/// formatted by SetDBString.
		/// </summary>
		private const string c_UniqueSelect		= "Select * From B01T Where B01000 = {0}";
		/// <summary>
		/// Same query with SQL Server's UPDLOCK hint, so the row stays update-locked until the
		/// surrounding transaction ends. Only the transaction overloads use it.
		/// </summary>
		private const string c_UniqueSelectLock	= "Select * From B01T with (UPDLOCK) Where B01000 = {0}";
		#endregion


		#region member
		/// <summary>
		/// Set by subclasses through SetCallBack and invoked at the start of InsertSQL and
		/// UpdateSQL, so a subclass can fill MonitorKey and MonitorData just before the columns are
		/// written. It must be set before Insert or Update, because invoking an unset delegate
		/// throws NullReferenceException.
		/// </summary>
		private CallBackMethod			m_GetMonitorKeyAndData;
		
		/// <summary>
		/// Primary key stored in B01000. It comes from a new GUID in ClearRecord or from the row in
		/// SetRecord, and it is used in every Update and Delete WHERE clause.
		/// </summary>
		private string					m_MonitorStatusID;
		private string					m_NodeID;
		/// <summary>
		/// An empty string stands for a NULL B01801 column. UpdateStringNodeInstanceID writes it as
		/// NULL, and GetSelectStringNodeInstanceID matches it with IS NULL.
		/// </summary>
		private string					m_NodeInstanceID;
		private MonitorTypeCode			m_MonitorType;
		private string					m_MonitorKey;
		private MonitorStatusTypeCode	m_MonitorStatusType;
		private string					m_MonitorData;
		private UTCDateTime				m_OccurredTime;
		private UTCDateTime				m_ErrorTime;
		private UTCDateTime				m_StatusUpdateTime;
		private UTCDateTime				m_HeartBeatTime;
		private UTCDateTime				m_CreateTime;
		private UTCDateTime				m_UpdateTime;
		/// <summary>
		/// Row version counter kept in B01903. It starts at 0 for new objects, is raised by one in
		/// UpdateSQL, and is compared with the stored value by Update and Delete.
		/// </summary>
		private int						m_UpdateCount;
		#endregion


		#region static method
		/// <summary>
		/// Runs a caller-supplied select and returns one object per row, or an empty array when no
		/// rows come back. The select must return the B01T columns, because DB2Object and the
		/// constructors read them by name. The four overloads differ only in using a connection or
		/// a transaction, and in the timeout.
		/// </summary>
		static public TBLMonitorStatus[] GetTBLMonitorStatuses( string inSelect, UCSDBConnectOwner inUCSDBConnectOwner )
		{
			return doGetTBLMonitorStatuses( TBLBaseOwner.GetSQLCommand( inSelect, inUCSDBConnectOwner ) );
		}
		
		static public TBLMonitorStatus[] GetTBLMonitorStatuses( string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout )
		{
			return doGetTBLMonitorStatuses( TBLBaseOwner.GetSQLCommand( inSelect, inUCSDBConnectOwner, inCommandTimeout ) );
		}
		
		static public TBLMonitorStatus[] GetTBLMonitorStatuses( string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			return doGetTBLMonitorStatuses( TBLBaseOwner.GetSQLCommand( inSelect, inUCSDBTransactionOwner ) );
		}
		
		static public TBLMonitorStatus[] GetTBLMonitorStatuses( string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout )
		{
			return doGetTBLMonitorStatuses( TBLBaseOwner.GetSQLCommand( inSelect, inUCSDBTransactionOwner, inCommandTimeout ) );
		}
		
		/// <summary>
		/// Each row may produce a different subclass, so the array can mix monitor kinds. The
		/// reader is closed by the using block once the rows are read.
		/// </summary>
		static private TBLMonitorStatus[] doGetTBLMonitorStatuses( SqlCommand incmd )
		{
			List<TBLMonitorStatus> retV = new List<TBLMonitorStatus>();
			
			using( System.Data.SqlClient.SqlDataReader dr = incmd.ExecuteReader() )
			{
				while( dr.Read() )
				{
					TBLMonitorStatus newclass = DB2Object( dr );
					retV.Add( newclass );
				}				
			}
			
			return retV.ToArray();
		}
		
		static private TBLMonitorStatus DB2Object( System.Data.SqlClient.SqlDataReader inSqlReader )
		{
			// The type column B01102 decides the concrete class. Each subclass constructor
			// receives the reader positioned on the current row.
			MonitorTypeCode monitorType = (MonitorTypeCode)DBSQLControl.GetDBInt( inSqlReader["B01102"] );
			
			if( monitorType == MonitorTypeCode.Ping )				return new TBLMonitorStatus_Ping( inSqlReader );
			if( monitorType == MonitorTypeCode.Http )				return new TBLMonitorStatus_Http( inSqlReader );
			if( monitorType == MonitorTypeCode.TCPPort )			return new TBLMonitorStatus_TCPPort( inSqlReader );
			if( monitorType == MonitorTypeCode.AzureInstance )		return new TBLMonitorStatus_AzureInstance( inSqlReader );
			if( monitorType == MonitorTypeCode.VMWatch_Azure)		return new TBLMonitorStatus_VMWatch_Azure( inSqlReader );
			if( monitorType == MonitorTypeCode.VMWatch_Amazon )		return new TBLMonitorStatus_VMWatch_Amazon( inSqlReader );
			if( monitorType == MonitorTypeCode.NTService )			return new TBLMonitorStatus_NTService( inSqlReader );
			if( monitorType == MonitorTypeCode.Process )			return new TBLMonitorStatus_Process( inSqlReader );
			if( monitorType == MonitorTypeCode.CPUBusy )			return new TBLMonitorStatus_CPUBusy( inSqlReader );
			if( monitorType == MonitorTypeCode.PhysicalMemory )		return new TBLMonitorStatus_PhysicalMemory( inSqlReader );
			if( monitorType == MonitorTypeCode.VirtualMemory )		return new TBLMonitorStatus_VirtualMemory( inSqlReader );
			if( monitorType == MonitorTypeCode.DiskBusy )			return new TBLMonitorStatus_DiskBusy( inSqlReader );
			if( monitorType == MonitorTypeCode.DiskSpace )			return new TBLMonitorStatus_DiskSpace( inSqlReader );
			if( monitorType == MonitorTypeCode.DBSpace )			return new TBLMonitorStatus_DBSpace( inSqlReader );
			if( monitorType == MonitorTypeCode.DBQuery )			return new TBLMonitorStatus_DBQuery( inSqlReader );
			if( monitorType == MonitorTypeCode.Custom )				return new TBLMonitorStatus_Custom( inSqlReader );
			
			// A type code with no branch above stops the whole read with this exception instead of
			// skipping the row.
			throw new DBUserException( "TBLMonitorStatus MonitorType Error" );
		}
		#endregion
	

		#region static method
		/// <summary>
		/// Looks up one record by primary key and returns null if no row matches.
		/// </summary>
		static public TBLMonitorStatus GetTBLMonitorStatus( UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey )
		{
			return doGetTBLMonitorStatus( TBLBaseOwner.GetSQLCommand( String.Format( c_UniqueSelect, DBTableSQLBase.SetDBString( inPrimaryKey ) ), inUCSDBConnectOwner ) );
		}
		
		static public TBLMonitorStatus GetTBLMonitorStatus( UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout )
		{
			return doGetTBLMonitorStatus( TBLBaseOwner.GetSQLCommand( String.Format( c_UniqueSelect, DBTableSQLBase.SetDBString( inPrimaryKey ) ), inUCSDBConnectOwner, inCommandTimeout ) );
		}
		
		static public TBLMonitorStatus GetTBLMonitorStatus( UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey )
		{
			return doGetTBLMonitorStatus( TBLBaseOwner.GetSQLCommand( String.Format( c_UniqueSelect, DBTableSQLBase.SetDBString( inPrimaryKey ) ), inUCSDBTransactionOwner ) );
		}
		
		static public TBLMonitorStatus GetTBLMonitorStatus( UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout )
		{
			return doGetTBLMonitorStatus( TBLBaseOwner.GetSQLCommand( String.Format( c_UniqueSelect, DBTableSQLBase.SetDBString( inPrimaryKey ) ), inUCSDBTransactionOwner, inCommandTimeout ) );
		}
		
		/// <summary>
		/// Use this for read-modify-write inside a transaction. The UPDLOCK taken here is held
		/// until commit or rollback, so another session doing the same locked read of this row
		/// waits until then.
		/// </summary>
		static public TBLMonitorStatus GetTBLMonitorStatusWithLock( UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey )
		{
			return doGetTBLMonitorStatus( TBLBaseOwner.GetSQLCommand( String.Format( c_UniqueSelectLock, DBTableSQLBase.SetDBString( inPrimaryKey ) ), inUCSDBTransactionOwner ) );
		}
		
		static public TBLMonitorStatus GetTBLMonitorStatusWithLock( UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout )
		{
			return doGetTBLMonitorStatus( TBLBaseOwner.GetSQLCommand( String.Format( c_UniqueSelectLock, DBTableSQLBase.SetDBString( inPrimaryKey ) ), inUCSDBTransactionOwner, inCommandTimeout ) );
		}
		
		static private TBLMonitorStatus doGetTBLMonitorStatus( SqlCommand incmd )
		{
			using( System.Data.SqlClient.SqlDataReader dr = incmd.ExecuteReader() )
			{
				// Both checks give null for a missing row. When rows exist, only the first is
				// turned into an object.
				if( dr.HasRows   == false )		return null;
				if( dr.Read()    == false )		return null;
				
				return DB2Object( dr );
			}
		}
		#endregion
	

		#region Insert
		/// <summary>
		/// Uses the shared default timeout from TBLBaseOwner.
		/// </summary>
		public void Insert( UCSDBConnectOwner inUCSDBConnectOwner )
		{
			this.Insert( inUCSDBConnectOwner, TBLBaseOwner.CommandTimeout );
		}
		
		/// <summary>
		/// Anything other than exactly one inserted row throws. The object keeps the create and
		/// update times set by InsertSQL even when the insert fails.
		/// </summary>
		public void Insert( UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout )
		{
			using( SqlCommand	cmd		= TBLBaseOwner.GetSQLCommand(
											this.InsertSQL(),
											inUCSDBConnectOwner, inCommandTimeout ) )
			{
				int		upCount = cmd.ExecuteNonQuery();
				
				if( upCount != 1 )
				{
					throw new SQLNonQueryException( "Insert Error : UpCount=" + upCount.ToString() );
				}
			}
		}
		
		public void Insert( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			this.Insert( inUCSDBTransactionOwner, TBLBaseOwner.CommandTimeout );
		}
		
		public void Insert( UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout )
		{
			using( SqlCommand	cmd		= TBLBaseOwner.GetSQLCommand(
											this.InsertSQL(),
											inUCSDBTransactionOwner, inCommandTimeout ) )
			{
				int		upCount = cmd.ExecuteNonQuery();
				
				if( upCount != 1 )
				{
					throw new SQLNonQueryException( "Insert Error : UpCount=" + upCount.ToString() );
				}
			}
		}
		#endregion


		#region Update
		public void Update( UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount )
		{
			this.Update( inUCSDBConnectOwner, inUpCount, TBLBaseOwner.CommandTimeout );
		}
		
		/// <summary>
		/// Optimistic update. Example: the object was read with B01903 = 5, and Update(conn) passes
		/// 5. UpdateSQL raises m_UpdateCount to 6 and writes B01903=6 WHERE B01903=5. If another
		/// writer already moved the row to 6, no row matches, the counter goes back to 5 and
		/// SQLNonQueryException is thrown.
		/// </summary>
		public void Update( UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout )
		{
			// Snapshots are taken before UpdateSQL changes the fields, so a failure leaves the
			// counter as it was and the caller can reload or retry.
			int					oldUpCount	= m_UpdateCount;
			UTCDateTime			OldcreateAt	= new UTCDateTime( m_CreateTime.DateTime );
			
			try
			{
				using( SqlCommand cmd = TBLBaseOwner.GetSQLCommand(
										this.UpdateSQL( inUpCount ),
										inUCSDBConnectOwner, inCommandTimeout ) )
				{
					int		upCount = cmd.ExecuteNonQuery();
					
					if( upCount != 1 )
					{
						m_UpdateCount	= oldUpCount;
						m_CreateTime	= OldcreateAt;
						
						throw new SQLNonQueryException( "Update Error : UpCount=" + upCount.ToString() );
					}
				}
			}
			catch
			{
				// Reached both by the count mismatch thrown above and by database errors. The bare
				// throw rethrows the original exception and keeps its stack trace.
				m_UpdateCount	= oldUpCount;
				m_CreateTime	= OldcreateAt;
				
				throw;
			}
		}
		
		/// <summary>
		/// Passes the in-memory counter as the expected stored value, which is the value last read
		/// or written by this object.
		/// </summary>
		public void Update( UCSDBConnectOwner inUCSDBConnectOwner )
		{
			this.Update( inUCSDBConnectOwner, m_UpdateCount );
		}
		
		public void Update( UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount )
		{
			this.Update( inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout );
		}
		
		/// <summary>
		/// Same restore-on-failure flow as the connection overload, with the command run in the
		/// caller's transaction.
		/// </summary>
		public void Update( UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout )
		{
			int					oldUpCount	= m_UpdateCount;
			UTCDateTime			OldcreateAt	= new UTCDateTime( m_CreateTime.DateTime );
			
			try
			{
				using( SqlCommand cmd = TBLBaseOwner.GetSQLCommand(
										this.UpdateSQL( inUpCount ),
										inUCSDBTransactionOwner, inCommandTimeout ) )
				{
					int		upCount = cmd.ExecuteNonQuery();
					
					if( upCount != 1 )
					{
						m_UpdateCount	= oldUpCount;
						m_CreateTime	= OldcreateAt;
						
						throw new SQLNonQueryException( "Update Error : UpCount=" + upCount.ToString() );
					}
				}
			}
			catch
			{
				m_UpdateCount	= oldUpCount;
				m_CreateTime	= OldcreateAt;
				
				throw;
			}
		}
		
		public void Update( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			// Passes the default timeout explicitly; the result matches the two-argument overload.
			this.Update( inUCSDBTransactionOwner, m_UpdateCount, TBLBaseOwner.CommandTimeout );
		}
		#endregion


		#region Delete
		public void Delete( UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount )
		{
			this.Delete( inUCSDBConnectOwner, inUpCount, TBLBaseOwner.CommandTimeout );
		}
		
		/// <summary>
		/// Deletes only while B01903 still equals inUpCount. If the row changed since it was read,
		/// nothing is deleted and the zero count throws.
		/// </summary>
		public void Delete( UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout )
		{
			using( SqlCommand	cmd		=	TBLBaseOwner.GetSQLCommand(
											"Delete from B01T " +
											"WHERE B01000 = " + DBTableSQLBase.SetDBString( m_MonitorStatusID ) +
											" and B01903 = " + DBTableSQLBase.SetDBInt( inUpCount ),
											inUCSDBConnectOwner, inCommandTimeout ) )
			{
				int		upCount = cmd.ExecuteNonQuery();
				
				if( upCount != 1 )
				{
					throw new SQLNonQueryException( "Delete Error : UpCount=" + upCount.ToString() );
				}
			}
		}
		
		/// <summary>
		/// Expects the stored counter to equal this object's m_UpdateCount.
		/// </summary>
		public void Delete( UCSDBConnectOwner inUCSDBConnectOwner )
		{
			this.Delete( inUCSDBConnectOwner, m_UpdateCount );
		}

		public void Delete( UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount )
		{
			this.Delete( inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout );
		}
		
		public void Delete( UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout )
		{
			using( SqlCommand	cmd		= TBLBaseOwner.GetSQLCommand(
											"Delete from B01T " +
											"WHERE B01000 = " + DBTableSQLBase.SetDBString( m_MonitorStatusID ) +
											" and B01903 = " + DBTableSQLBase.SetDBInt( inUpCount ),
											inUCSDBTransactionOwner, inCommandTimeout ) )
			{
				int		upCount = cmd.ExecuteNonQuery();
				
				if( upCount != 1 )
				{
					throw new SQLNonQueryException( "Delete Error : UpCount=" + upCount.ToString() );
				}
			}
		}
		
		public void Delete( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			this.Delete( inUCSDBTransactionOwner, m_UpdateCount );
		}
		#endregion


		#region constuctor
		/// <summary>
		/// Starts a new, unsaved record with a fresh ID and blank values. Insert must follow to
		/// store it.
		/// </summary>
		public TBLMonitorStatus( string inNodeID, string inNodeInstanceID, MonitorTypeCode inMonitorType )
		{
			this.ClearRecord( inNodeID, inNodeInstanceID, inMonitorType );
		}
		
		/// <summary>
		/// Loads every base field from the reader's current row, so the caller must already have
		/// called Read.
		/// </summary>
		public TBLMonitorStatus( System.Data.SqlClient.SqlDataReader inSqlReader )
		{
			this.SetRecord( inSqlReader );
		}
		#endregion
		

		#region SQL
		/// <summary>
		/// Side effects happen before the text is built. The callback refreshes the key and data,
		/// the create time becomes now, and the update time is copied from it, so both columns get
		/// the same instant.
		/// </summary>
		private string InsertSQL()
		{
			m_GetMonitorKeyAndData();
			
			m_CreateTime = UTCDateTime.NowDateTime;
			m_UpdateTime.DateTime	= m_CreateTime.DateTime;
			
			// The column list and value list match by position, so a new column must go at the
			// same place in both. B01801 comes last and is written as NULL when the instance ID is
			// empty.
			return "insert into B01T (" +
					"B01000,B01101,B01102,B01103,B01201,B01210,B01301,B01311,B01321,B01331,B01702,B01703,B01901,B01902,B01903,B01801" + ") values (" +
					DBTableSQLBase.SetDBString( m_MonitorStatusID ) + "," +
					DBTableSQLBase.SetDBString( m_NodeID ) + "," +
					( (int)m_MonitorType ).ToString() + "," +
					DBTableSQLBase.SetDBString( m_MonitorKey ) + "," +
					( (int)m_MonitorStatusType ).ToString() + "," +
					DBTableSQLBase.SetDBString( m_MonitorData ) + "," +
					DBTableSQLBase.SetDBUTCDateTime( m_OccurredTime ) + "," +
					DBTableSQLBase.SetDBUTCDateTime( m_ErrorTime ) + "," +
					DBTableSQLBase.SetDBUTCDateTime( m_StatusUpdateTime ) + "," +
					DBTableSQLBase.SetDBUTCDateTime( m_HeartBeatTime ) + "," +
					DBTableSQLBase.SetDBInt( GetSortKey2() ) + "," +
					DBTableSQLBase.SetDBString( GetSortKey3() ) + "," +
					DBTableSQLBase.SetDBUTCDateTime( m_CreateTime ) + "," +
					DBTableSQLBase.SetDBUTCDateTime( m_UpdateTime ) + "," +
					DBTableSQLBase.SetDBInt( m_UpdateCount ) + "," + UpdateStringNodeInstanceID + ")";
		}
		
		/// <summary>
		/// Converts each key to hex and joins them with "00". Example: keys "a" and "b" give
		/// hex("a") + "00" + hex("b"). inKeys needs at least one element, since inKeys[0] is read
		/// before the loop.
		/// </summary>
		static public string Keys2HexString( params string[] inKeys )
		{
			System.Text.StringBuilder	retSB = new System.Text.StringBuilder();
			
			retSB.Append( Bridge.Common.ConvertMethod.String2HexString( inKeys[0] ) );
			
			for( int i=1; i<inKeys.Length; i++ )
			{
				retSB.Append( "00" );
				retSB.Append( Bridge.Common.ConvertMethod.String2HexString( inKeys[ i ] ) );
			}
		
			return retSB.ToString();
		}
		
		/// <summary>
		/// Decodes the whole string and splits it on '\0'. The split points line up with the "00"
		/// separators that Keys2HexString puts between keys.
		/// </summary>
		static public string[] HexString2Keys( string inHexString )
		{
			return Bridge.Common.ConvertMethod.HexString2String( inHexString ).Split( '\0' );
		}
		
		/// <summary>
		/// The counter is raised and the update time set to now before the text is built. So B01903
		/// gets the new value, while the WHERE clause checks inUpCount, the value the caller
		/// expects in the row. B01000 is never rewritten.
		/// </summary>
		private string UpdateSQL( int inUpCount )
		{
			m_GetMonitorKeyAndData();
			
			m_UpdateCount++;
			m_UpdateTime	= UTCDateTime.NowDateTime;
			
			return "UPDATE B01T SET B01101=" + DBTableSQLBase.SetDBString( m_NodeID ) + "," +
									"B01102=" + ( (int)m_MonitorType ).ToString() + "," +
									"B01103=" + DBTableSQLBase.SetDBString( m_MonitorKey ) + "," +
									"B01201=" + ( (int)m_MonitorStatusType ).ToString() + "," +
									"B01210=" + DBTableSQLBase.SetDBString( m_MonitorData ) + "," +
									"B01301=" + DBTableSQLBase.SetDBUTCDateTime( m_OccurredTime ) + "," +
									"B01311=" + DBTableSQLBase.SetDBUTCDateTime( m_ErrorTime ) + "," +
									"B01321=" + DBTableSQLBase.SetDBUTCDateTime( m_StatusUpdateTime ) + "," +
									"B01331=" + DBTableSQLBase.SetDBUTCDateTime( m_HeartBeatTime ) + "," +
									"B01702=" + DBTableSQLBase.SetDBInt( GetSortKey2() ) + "," +
									"B01703=" + DBTableSQLBase.SetDBString( GetSortKey3() ) + "," +
									"B01901=" + DBTableSQLBase.SetDBUTCDateTime( m_CreateTime ) + "," +
									"B01902=" + DBTableSQLBase.SetDBUTCDateTime( m_UpdateTime ) + "," +
									"B01903=" + DBTableSQLBase.SetDBInt( m_UpdateCount ) + "," +
									"B01801=" + UpdateStringNodeInstanceID + 
						  " WHERE B01000 = " + DBTableSQLBase.SetDBString( m_MonitorStatusID ) + 
						  " and   B01903 = " + DBTableSQLBase.SetDBInt( inUpCount );
		}
		#endregion


		#region Record
		/// <summary>
		/// Uses InitialDateTime as the "never happened" marker that the Edit methods test for, and
		/// Unknown as the starting status.
		/// </summary>
		private void ClearRecord( string inNodeID, string inNodeInstanceID, MonitorTypeCode inMonitorType )
		{
			m_MonitorStatusID		= GUID.GetGUID();
			m_NodeID				= inNodeID;
			m_NodeInstanceID		= inNodeInstanceID;
			m_MonitorType			= inMonitorType;
			m_MonitorKey			= String.Empty;
			m_MonitorStatusType		= MonitorStatusTypeCode.Unknown;
			m_MonitorData			= String.Empty;
			m_OccurredTime			= UTCDateTime.InitialDateTime;
			m_ErrorTime				= UTCDateTime.InitialDateTime;
			m_StatusUpdateTime		= UTCDateTime.InitialDateTime;
			m_HeartBeatTime			= UTCDateTime.InitialDateTime;
			m_CreateTime			= UTCDateTime.InitialDateTime;
			m_UpdateTime			= UTCDateTime.InitialDateTime;
			m_UpdateCount			= 0;
		}
		
		/// <summary>
		/// Reads columns by name, so extra or reordered columns in a caller's select do not matter.
		/// A missing column makes the reader's indexer throw.
		/// </summary>
		private void SetRecord( System.Data.SqlClient.SqlDataReader inSqlReader )
		{
			m_MonitorStatusID		= DBSQLControl.GetDBString( inSqlReader["B01000"] );
			m_NodeID				= DBSQLControl.GetDBString( inSqlReader["B01101"] );
			m_NodeInstanceID		= DBSQLControl.GetDBString( inSqlReader["B01801"] );
			m_MonitorType			= (MonitorTypeCode)DBSQLControl.GetDBInt( inSqlReader["B01102"] );
			m_MonitorKey			= DBSQLControl.GetDBString( inSqlReader["B01103"] );
			m_MonitorStatusType		= (MonitorStatusTypeCode)DBSQLControl.GetDBInt( inSqlReader["B01201"] );
			m_MonitorData			= DBSQLControl.GetDBString( inSqlReader["B01210"] );
			m_OccurredTime			= DBSQLControl.GetDBUTCDateTime( inSqlReader["B01301"] );
			m_ErrorTime				= DBSQLControl.GetDBUTCDateTime( inSqlReader["B01311"] );
			m_StatusUpdateTime		= DBSQLControl.GetDBUTCDateTime( inSqlReader["B01321"] );
			m_HeartBeatTime			= DBSQLControl.GetDBUTCDateTime( inSqlReader["B01331"] );
			m_CreateTime			= DBSQLControl.GetDBUTCDateTime( inSqlReader["B01901"] );
			m_UpdateTime			= DBSQLControl.GetDBUTCDateTime( inSqlReader["B01902"] );
			m_UpdateCount			= DBSQLControl.GetDBInt( inSqlReader["B01903"] );
		}
		#endregion


		#region CallBack
		protected delegate void CallBackMethod();
		/// <summary>
		/// Registers the routine run before each insert or update SQL is built. A later call
		/// replaces the earlier one.
		/// </summary>
		protected void SetCallBack(  CallBackMethod inGetMonitorKeyAndData )
		{
			m_GetMonitorKeyAndData = inGetMonitorKeyAndData;
		}
		#endregion
		

		#region property
		public string MonitorStatusID
		{
			get { return m_MonitorStatusID; }
		}
		
		public string NodeID
		{
			get { return m_NodeID; }
		}
		
		public string NodeInstanceID
		{
			get { return m_NodeInstanceID; }
		}
		
		/// <summary>
		/// Builds a WHERE fragment for B01801 that follows the way instance IDs are written: an
		/// empty ID becomes IS NULL. inInstanceID must not be null, since its Length is read.
		/// </summary>
		static public  string GetSelectStringNodeInstanceID( string inInstanceID )
		{
			if( inInstanceID.Length == 0 )			return "B01801 is NULL";
			else									return "B01801 = " + DBTableSQLBase.SetDBString( inInstanceID );
		}
		
		/// <summary>
		/// Write-side counterpart: an empty m_NodeInstanceID becomes SQL NULL, and any other value
		/// a formatted string.
		/// </summary>
		private string UpdateStringNodeInstanceID
		{
			get
			{
				if( m_NodeInstanceID.Length == 0 )	return "NULL";
				else								return DBTableSQLBase.SetDBString( m_NodeInstanceID );
			}
		}
		
		public MonitorTypeCode MonitorType
		{
			get { return m_MonitorType; }
		}
		
		/// <summary>
		/// Protected, so only subclasses set the key stored in B01103.
		/// </summary>
		protected string MonitorKey
		{
			get { return m_MonitorKey; }
			set { m_MonitorKey = value; }
		}
		
		public MonitorStatusTypeCode MonitorStatusType
		{
			get { return m_MonitorStatusType; }
			set { m_MonitorStatusType = value; }
		}
		
		public string MonitorData
		{
			get { return m_MonitorData; }
			set { m_MonitorData = value; }
		}
		
		public UTCDateTime OccurredTime
		{
			get { return m_OccurredTime; }
			set { m_OccurredTime = value; }
		}
		
		/// <summary>
		/// Shows "not occurred" when the time equals the InitialDateTime marker, otherwise the
		/// local display text of the UTC value. The three Edit methods below use the same rule.
		/// </summary>
		public string EditOccurredTime()
		{
			if( m_OccurredTime.DateTime == UTCDateTime.InitialDateTime.DateTime )
			{
				return "not occurred";
			}
			else
			{
				return m_OccurredTime.ToDisplayLocalDateTime();
			}
		}
		
		public UTCDateTime ErrorTime
		{
			get { return m_ErrorTime; }
			set { m_ErrorTime = value; }
		}
		
		public string EditErrorTime()
		{
			if( m_ErrorTime.DateTime == UTCDateTime.InitialDateTime.DateTime )
			{
				return "not occurred";
			}
			else
			{
				return m_ErrorTime.ToDisplayLocalDateTime();
			}
		}
		
		public UTCDateTime StatusUpdateTime
		{
			get { return m_StatusUpdateTime; }
			set { m_StatusUpdateTime = value; }
		}
		
		public string EditStatusUpdateTime()
		{
			if( m_StatusUpdateTime.DateTime == UTCDateTime.InitialDateTime.DateTime )
			{
				return "not occurred";
			}
			else
			{
				return m_StatusUpdateTime.ToDisplayLocalDateTime();
			}
		}
		
		public UTCDateTime HeartBeatTime
		{
			get { return m_HeartBeatTime; }
			set { m_HeartBeatTime = value; }
		}
		
		public string EditHeartBeatTime()
		{
			if( m_HeartBeatTime.DateTime == UTCDateTime.InitialDateTime.DateTime )
			{
				return "not occurred";
			}
			else
			{
				return m_HeartBeatTime.ToDisplayLocalDateTime();
			}
		}
		
		/// <summary>
		/// Read-only. It is set by InsertSQL, by loading from the database, and by Update restoring
		/// the old value on failure.
		/// </summary>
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
			get { return m_UpdateCount; }
		}
		#endregion
	
	
		#region method ( DBTable.dot )
		/// <summary>
		/// Subclass-supplied values written to B01702 and B01703 on every insert and update.
		/// GetJxx401 and GetJxx405 also return them.
		/// </summary>
		protected abstract int GetSortKey2();
		protected abstract string GetSortKey3();
		#endregion
		
		
		#region Jxx
		public int GetJxx401()		// json( int )
		{
			return this.GetSortKey2();
		}
		
		/// <summary>
		/// The base class returns null; subclasses may override it.
		/// </summary>
		public virtual string GetJxx403()
		{
			return null;
		}
		
		public virtual string GetJxx405()		// json( string )
		{
			return this.GetSortKey3();
		}
		#endregion


		#region GetTable with PageControl
		/// <summary>
		/// Wraps the caller's select through PageControl with inRowNumber and inOffset, then maps
		/// rows with DB2Object as GetTBLMonitorStatuses does.
		/// </summary>
		static public TBLMonitorStatus[] GetTBLMonitorStatusPage( string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner )
		{
			return GetTBLMonitorStatusPage( inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, TBLBaseOwner.CommandTimeout );
		}
		
		static public TBLMonitorStatus[] GetTBLMonitorStatusPage( string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout )
		{
			List<TBLMonitorStatus>      retV = new List<TBLMonitorStatus>();
			
			using( SqlCommand cmd = TBLBaseOwner.GetSQLCommand( PageControl.GetPageControlSelectString( inSelect, inRowNumber, inOffset ),
			                                                     inUCSDBConnectOwner, inCommandTimeout ) )
			{
				using( System.Data.SqlClient.SqlDataReader dr = cmd.ExecuteReader() )
				{
					while( dr.Read() )
					{
						TBLMonitorStatus newclass = DB2Object( dr );
						
						retV.Add( newclass );
						
						dr.NextResult();
					}
				}
			}
			
			return retV.ToArray();
		}
		#endregion
	}
	#endregion
}
