/*
 * Maps one row of table A03T to an object and runs its reads and writes through raw SQL built by
 * string concatenation. Static Get methods run a select and build one object per row, either as an
 * array or as the first row only. Insert, Update and Delete each require exactly one affected row,
 * and then call TBLDefineUp.UpdateDefineUp with the Endpoint code on the same transaction. Update
 * and Delete match on A03903 as well as the key, so they fail if the stored count has changed.
 * Display text, use text, TCP port data and the user-agent flag are packed into the single column
 * A03201 through the private Information property.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
	public class TBLEndpoint : TBLBaseOwner
	{
		private const string c_UniqueSelect = "Select * From A03T Where A03000 = {0}";
		/// <summary>
		/// The UPDLOCK hint makes SQL Server keep an update lock on the matched row until the
		/// owning transaction ends. That is why only the transaction overloads of
		/// GetTBLEndpointWithLock use this text.
		/// </summary>
		private const string c_UniqueSelectLock = "Select * From A03T with (UPDLOCK) Where A03000 = {0}";

		private string m_EndpointID;
		private string m_NodeID;
		private bool m_IsEnable;
		private EndpointTypeCode m_EndpointType;
		private WatchLocationTypeCode m_WatchLocationType;
		private UTCDateTime m_CreateTime;
		private UTCDateTime m_UpdateTime;
		private int m_UpdateCount;
		private string m_ForDisplayEndpoint;
		private string m_ForUseEndpoint;

		public static TBLEndpoint[] GetTBLEndpoints ( string inSelect , UCSDBConnectOwner inUCSDBConnectOwner )
		{
			return doGetTBLEndpoints ( TBLBaseOwner.GetSQLCommand ( inSelect , inUCSDBConnectOwner ) );
		}
		public static TBLEndpoint[] GetTBLEndpoints ( string inSelect , UCSDBConnectOwner inUCSDBConnectOwner , int inCommandTimeout )
		{
			return doGetTBLEndpoints ( TBLBaseOwner.GetSQLCommand ( inSelect , inUCSDBConnectOwner , inCommandTimeout ) );
		}
		public static TBLEndpoint[] GetTBLEndpoints ( string inSelect , UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			return doGetTBLEndpoints ( TBLBaseOwner.GetSQLCommand ( inSelect , inUCSDBTransactionOwner ) );
		}
		public static TBLEndpoint[] GetTBLEndpoints ( string inSelect , UCSDBTransactionOwner inUCSDBTransactionOwner , int inCommandTimeout )
		{
			return doGetTBLEndpoints ( TBLBaseOwner.GetSQLCommand ( inSelect , inUCSDBTransactionOwner , inCommandTimeout ) );
		}
		/// <summary>
		/// Turns every row the reader returns into one object, in reader order, and returns an
		/// empty array when there are no rows.
		/// </summary>
		private static TBLEndpoint[] doGetTBLEndpoints ( SqlCommand incmd )
		{
			List<TBLEndpoint> lst = new List<TBLEndpoint> ();
			using ( SqlDataReader reader = incmd.ExecuteReader () )
			{
				while ( reader.Read () ) lst.Add ( new TBLEndpoint ( reader ) );
			}
			return lst.ToArray ();
		}
		public static TBLEndpoint GetTBLEndpoint ( UCSDBConnectOwner inUCSDBConnectOwner , string inPrimaryKey )
		{
			return doGetTBLEndpoint ( TBLBaseOwner.GetSQLCommand ( string.Format ( c_UniqueSelect , DBTableSQLBase.SetDBString ( inPrimaryKey ) ) , inUCSDBConnectOwner ) );
		}
		public static TBLEndpoint GetTBLEndpoint ( UCSDBConnectOwner inUCSDBConnectOwner , string inPrimaryKey , int inCommandTimeout )
		{
			return doGetTBLEndpoint ( TBLBaseOwner.GetSQLCommand ( string.Format ( c_UniqueSelect , DBTableSQLBase.SetDBString ( inPrimaryKey ) ) , inUCSDBConnectOwner , inCommandTimeout ) );
		}
		public static TBLEndpoint GetTBLEndpoint ( UCSDBTransactionOwner inUCSDBTransactionOwner , string inPrimaryKey )
		{
			return doGetTBLEndpoint ( TBLBaseOwner.GetSQLCommand ( string.Format ( c_UniqueSelect , DBTableSQLBase.SetDBString ( inPrimaryKey ) ) , inUCSDBTransactionOwner ) );
		}
		public static TBLEndpoint GetTBLEndpoint ( UCSDBTransactionOwner inUCSDBTransactionOwner , string inPrimaryKey , int inCommandTimeout )
		{
			return doGetTBLEndpoint ( TBLBaseOwner.GetSQLCommand ( string.Format ( c_UniqueSelect , DBTableSQLBase.SetDBString ( inPrimaryKey ) ) , inUCSDBTransactionOwner , inCommandTimeout ) );
		}
		public static TBLEndpoint GetTBLEndpointWithLock ( UCSDBTransactionOwner inUCSDBTransactionOwner , string inPrimaryKey )
		{
			return doGetTBLEndpoint ( TBLBaseOwner.GetSQLCommand ( string.Format ( c_UniqueSelectLock , DBTableSQLBase.SetDBString ( inPrimaryKey ) ) , inUCSDBTransactionOwner ) );
		}
		public static TBLEndpoint GetTBLEndpointWithLock ( UCSDBTransactionOwner inUCSDBTransactionOwner , string inPrimaryKey , int inCommandTimeout )
		{
			return doGetTBLEndpoint ( TBLBaseOwner.GetSQLCommand ( string.Format ( c_UniqueSelectLock , DBTableSQLBase.SetDBString ( inPrimaryKey ) ) , inUCSDBTransactionOwner , inCommandTimeout ) );
		}
		/// <summary>
		/// Returns null when the select matches nothing; otherwise only the first row is turned
		/// into an object, and any further rows are ignored.
		/// </summary>
		private static TBLEndpoint doGetTBLEndpoint ( SqlCommand incmd )
		{
			using ( SqlDataReader reader = incmd.ExecuteReader () )
			{
				if ( ! reader.HasRows ) return null;
				else
				{
					if ( ! reader.Read () ) return null;
					else return new TBLEndpoint ( reader );
				}
			}
		}
		public void Insert ( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			Insert ( inUCSDBTransactionOwner , CommandTimeout );
		}
		/// <summary>
		/// The row count is checked before UpdateDefineUp runs, so a failed insert throws without
		/// calling it.
		/// </summary>
		public void Insert ( UCSDBTransactionOwner inUCSDBTransactionOwner , int inCommandTimeout )
		{
			using ( SqlCommand cmd = TBLBaseOwner.GetSQLCommand ( InsertSQL () , inUCSDBTransactionOwner , inCommandTimeout ) )
			{
				int upCount = cmd.ExecuteNonQuery ();
				if ( upCount != 1 ) throw new SQLNonQueryException ( "Insert Error : UpCount=" + upCount.ToString () );
			}
			TBLDefineUp.UpdateDefineUp ( inUCSDBTransactionOwner , TBLDefineUp.DefineUpTypeCode.Endpoint );
		}
		/// <summary>
		/// Building the SQL also stamps the object: the create time becomes now and the update time
		/// is copied from it, so both columns get the same instant. The update count is written as
		/// it stands, which is 0 after the parameterless constructor.
		/// </summary>
		private string InsertSQL ()
		{
			m_CreateTime = UTCDateTime.NowDateTime;
			m_UpdateTime.DateTime = m_CreateTime.DateTime;
			return "insert into A03T (A03000,A03001,A03002,A03101,A03110,A03201,A03901,A03902,A03903) values ("
				+DBTableSQLBase.SetDBString ( m_EndpointID ) + ","
				+DBTableSQLBase.SetDBString ( m_NodeID ) + ","
				+DBTableSQLBase.SetDBBoolString ( m_IsEnable ) + ","
				+DBTableSQLBase.SetDBInt ( (int) m_EndpointType ) + ","
				+DBTableSQLBase.SetDBInt ( (int) m_WatchLocationType ) + ","
				+DBTableSQLBase.SetDBString ( this.Information ) + ","
				+DBTableSQLBase.SetDBUTCDateTime ( m_CreateTime ) + ","
				+DBTableSQLBase.SetDBUTCDateTime ( m_UpdateTime ) + ","
				+DBTableSQLBase.SetDBInt ( m_UpdateCount ) + ")";
		}
		public void Update ( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			Update ( inUCSDBTransactionOwner , m_UpdateCount , CommandTimeout );
		}
		public void Update ( UCSDBTransactionOwner inUCSDBTransactionOwner , int inUpCount )
		{
			Update ( inUCSDBTransactionOwner , inUpCount , CommandTimeout );
		}
		/// <summary>
		/// Optimistic concurrency: UpdateSQL bumps the count and time in memory before the command
		/// runs. If the row count is not 1, or anything throws, including UpdateDefineUp, the old
		/// count and time are put back before rethrowing, so the object still matches the stored
		/// row.
		/// </summary>
		public void Update ( UCSDBTransactionOwner inUCSDBTransactionOwner , int inUpCount , int inCommandTimeout )
		{
			int oldCount = m_UpdateCount;
			UTCDateTime oldTime = new UTCDateTime ( m_UpdateTime.DateTime );
			try
			{
				using ( SqlCommand cmd = TBLBaseOwner.GetSQLCommand ( this.UpdateSQL ( inUpCount ) , inUCSDBTransactionOwner , inCommandTimeout ) )
				{
					int upCount = cmd.ExecuteNonQuery ();
					if ( upCount != 1 )
					{
						m_UpdateCount = oldCount;
						m_UpdateTime = oldTime;
						throw new SQLNonQueryException ( "Update Error : UpCount=" + upCount.ToString () );
					}
				}
				TBLDefineUp.UpdateDefineUp ( inUCSDBTransactionOwner , TBLDefineUp.DefineUpTypeCode.Endpoint );
			}
			catch
			{
				m_UpdateCount = oldCount;
				m_UpdateTime = oldTime;
				throw;
			}
		}
		/// <summary>
		/// The new count is m_UpdateCount + 1, but the WHERE clause matches inUpCount. Example: an
		/// object read with count 4 sends SET A03903=5 WHERE A03903=4. If another writer has
		/// already moved the row to 5, no row matches and Update throws. The create time is written
		/// back unchanged, and the key itself is never updated.
		/// </summary>
		private string UpdateSQL ( int inUpCount )
		{
			m_UpdateCount++;
			m_UpdateTime = UTCDateTime.NowDateTime;
			return "UPDATE A03T SET A03001="+DBTableSQLBase.SetDBString ( m_NodeID )
				+ ",A03002="+DBTableSQLBase.SetDBBoolString ( m_IsEnable )
				+ ",A03101="+DBTableSQLBase.SetDBInt ( (int) m_EndpointType )
				+ ",A03110="+DBTableSQLBase.SetDBInt ( (int) m_WatchLocationType )
				+ ",A03201="+DBTableSQLBase.SetDBString ( this.Information )
				+ ",A03901="+DBTableSQLBase.SetDBUTCDateTime ( m_CreateTime )
				+ ",A03902="+DBTableSQLBase.SetDBUTCDateTime ( m_UpdateTime )
				+ ",A03903="+DBTableSQLBase.SetDBInt ( m_UpdateCount )
				+ " WHERE A03000 = "+ DBTableSQLBase.SetDBString ( m_EndpointID )
				+ " and   A03903 = "+DBTableSQLBase.SetDBInt ( inUpCount );
		}
		public void Delete ( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			this.Delete ( inUCSDBTransactionOwner , m_UpdateCount );
		}
		public void Delete ( UCSDBTransactionOwner inUCSDBTransactionOwner , int inUpCount )
		{
			this.Delete ( inUCSDBTransactionOwner , inUpCount , CommandTimeout );
		}
		/// <summary>
		/// Like Update, this matches on both the key and the update count. A row changed since it
		/// was read is not deleted, and the count mismatch throws.
		/// </summary>
		public void Delete ( UCSDBTransactionOwner inUCSDBTransactionOwner , int inUpCount , int inCommandTimeout )
		{
			using ( SqlCommand cmd = TBLBaseOwner.GetSQLCommand ( "Delete from A03T WHERE A03000 = " +DBTableSQLBase.SetDBString ( m_EndpointID )+" and A03903 = " + DBTableSQLBase.SetDBInt ( inUpCount ) , inUCSDBTransactionOwner , inCommandTimeout ) )
			{
				int upCount = cmd.ExecuteNonQuery ();
				if ( upCount != 1 ) throw new SQLNonQueryException ( "Delete Error : UpCount=" + upCount.ToString () );
			}
			TBLDefineUp.UpdateDefineUp ( inUCSDBTransactionOwner , TBLDefineUp.DefineUpTypeCode.Endpoint );
		}
		/// <summary>
		/// Fills every field from the Base64 form produced by the EncodeString getter.
		/// </summary>
		public TBLEndpoint ( string inEncodeString )
		{
			this.EncodeString = inEncodeString;
		}
		/// <summary>
		/// A new object gets a fresh GUID as its key and default values, ready for Insert.
		/// </summary>
		public TBLEndpoint ()
		{
			ClearRecord ();
		}
		public TBLEndpoint ( SqlDataReader inSqlReader )
		{
			SetRecord ( inSqlReader );
		}
		private void ClearRecord ()
		{
			m_EndpointID = GUID.GetGUID ();
			m_NodeID = string.Empty;
			m_IsEnable = true;
			m_EndpointType = EndpointTypeCode.Ping;
			m_WatchLocationType = WatchLocationTypeCode.Internet;
			m_ForDisplayEndpoint = string.Empty;
			m_ForUseEndpoint = string.Empty;
			this.TCPPortInfo = new TCPPortInfo ();
			m_CreateTime = UTCDateTime.InitialDateTime;
			m_UpdateTime = UTCDateTime.InitialDateTime;
			m_UpdateCount = 0;
		}
		/// <summary>
		/// Information is assigned last because its setter reads EndpointType to decide whether to
		/// parse TCP port data. Assigning it before A03101 would parse with the wrong type.
		/// </summary>
		private void SetRecord ( SqlDataReader inSqlReader )
		{
			m_EndpointID = DBSQLControl.GetDBString ( inSqlReader["A03000"] );
			m_NodeID = DBSQLControl.GetDBString ( inSqlReader["A03001"] );
			m_IsEnable = DBSQLControl.GetDBBoolString ( inSqlReader["A03002"] );
			m_EndpointType = (EndpointTypeCode) DBSQLControl.GetDBInt ( inSqlReader["A03101"] );
			m_WatchLocationType = (WatchLocationTypeCode) DBSQLControl.GetDBInt ( inSqlReader["A03110"] );
			m_CreateTime = DBSQLControl.GetDBUTCDateTime ( inSqlReader["A03901"] );
			m_UpdateTime = DBSQLControl.GetDBUTCDateTime ( inSqlReader["A03902"] );
			m_UpdateCount = DBSQLControl.GetDBInt ( inSqlReader["A03903"] );
			Information = DBSQLControl.GetDBString ( inSqlReader["A03201"] );
		}
		/// <summary>
		/// Packs nine slots into one Base64 string. Slot 5 is first set empty and then overwritten,
		/// so it ends up holding the packed Information value. Reading Information here also
		/// refreshes m_ForUseEndpoint for TCP port endpoints.
		/// </summary>
		public string EncodeString
		{
			get { return new BSTRX ( 9 ) {
					[0] = m_EndpointID,
					[1] = m_NodeID,
					[2] = m_IsEnable.ToString (),
					[3] = ((int)m_EndpointType).ToString (),
					[4] = ((int)m_WatchLocationType).ToString (),
					[5] = string.Empty,
					[6] = m_CreateTime.SaveDateTimeWithMillisec,
					[7] = m_UpdateTime.SaveDateTimeWithMillisec,
					[8] = m_UpdateCount.ToString (),
					[5] = this.Information
				}.Base64Extension; }
			// Parsing throws if a bool or int slot is malformed. As in SetRecord, EndpointType is
			// set before Information so that the TCP port data is parsed correctly.
			set
			{
				BSTRX lf = new BSTRX ( value , BSTRX.StringStyle.Base64Extension );
				m_EndpointID = lf[0];
				m_NodeID = lf[1];
				m_IsEnable = bool.Parse ( lf[2] );
				m_EndpointType = (EndpointTypeCode) int.Parse ( lf[3] );
				m_WatchLocationType = (WatchLocationTypeCode) int.Parse ( lf[4] );
				m_CreateTime = UTCDateTime.Parse ( lf[6] );
				m_UpdateTime = UTCDateTime.Parse ( lf[7] );
				m_UpdateCount = int.Parse ( lf[8] );
				this.Information = lf[5];
			}
		}
		/// <summary>
		/// There is no setter. The key comes only from a new GUID, a database row or an encoded
		/// string, and Update and Delete always target it.
		/// </summary>
		public string EndpointID
		{
			get { return m_EndpointID; }
		}
		public string NodeID
		{
			get { return m_NodeID; }
			set { m_NodeID = value; }
		}
		public bool IsEnable
		{
			get { return m_IsEnable; }
			set { m_IsEnable = value; }
		}
		public EndpointTypeCode EndpointType
		{
			get { return m_EndpointType; }
			set { m_EndpointType = value; }
		}
		public WatchLocationTypeCode WatchLocationType
		{
			get { return m_WatchLocationType; }
			set { m_WatchLocationType = value; }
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
			get { return m_UpdateCount; }
		}
		/// <summary>
		/// Packs the display text, the use text and the user-agent flag into the value stored in
		/// column A03201. For a TCPPort endpoint the getter first overwrites m_ForUseEndpoint with
		/// the encoded TCPPortInfo, so reading it has a side effect on ForUseEndpoint.
		/// </summary>
		private string Information
		{
			get
			{
				BSTRX bstr = new BSTRX ( 3 ) { [0] = m_ForDisplayEndpoint };
				if ( this.EndpointType == EndpointTypeCode.TCPPort )
				{
					m_ForUseEndpoint = this.TCPPortInfo.EncodeString;
				}
				bstr[1] = m_ForUseEndpoint;
				bstr[2] = this.UseHTTPUserAgent.ToString ();
				return bstr.Base64Extension;
			}
			set
			{
				// An empty column resets to defaults, with UseHTTPUserAgent true. A value with
				// only two slots instead sets the flag to false, so the two cases differ.
				if ( value.Length == 0 )
				{
					m_ForDisplayEndpoint = string.Empty;
					m_ForUseEndpoint = string.Empty;
					this.TCPPortInfo = new TCPPortInfo ();
					this.UseHTTPUserAgent = true;
					return;
				}
				BSTRX bstr = new BSTRX ( value , BSTRX.StringStyle.Base64Extension );
				m_ForDisplayEndpoint = bstr[0];
				m_ForUseEndpoint = bstr[1];
				if ( bstr.Items.Length > 2 ) this.UseHTTPUserAgent = bool.Parse ( bstr[2] );
				else this.UseHTTPUserAgent = false;
				// TCPPortInfo is rebuilt from the use text only for TCPPort endpoints; every other
				// type gets a fresh default instance.
				if ( this.EndpointType == EndpointTypeCode.TCPPort )
				{
					this.TCPPortInfo = new TCPPortInfo ( m_ForUseEndpoint );
				}
				else this.TCPPortInfo = new TCPPortInfo ();
			}
		}
		public string ForDisplayEndpoint
		{
			get { return m_ForDisplayEndpoint; }
			set { m_ForDisplayEndpoint = value; }
		}
		/// <summary>
		/// For a TCPPort endpoint, a value set here is replaced by the encoded TCPPortInfo the next
		/// time Information is read, for example by Insert, Update or EncodeString.
		/// </summary>
		public string ForUseEndpoint
		{
			get { return m_ForUseEndpoint; }
			set { m_ForUseEndpoint = value; }
		}
		/// <summary>
		/// The setter is private, so it can be replaced only through ClearRecord or the Information
		/// setter. Callers change the port data through the returned instance.
		/// </summary>
		public TCPPortInfo TCPPortInfo
		{
			get;
			private set;
		}
		public bool UseHTTPUserAgent
		{
			get;
			set;
		}
	}
}
