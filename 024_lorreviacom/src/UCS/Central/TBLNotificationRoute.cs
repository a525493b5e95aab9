/*
 * Stores notification routes as rows of table C31T and loads them back as TBLNotificationRoute
 * objects. Static getters build a SqlCommand through GetSQLCommand, on either a connection owner
 * or a transaction owner. doGetTBLNotificationRoutes then turns every row into an object, while
 * doGetTBLNotificationRoute turns the first row into one or returns null. Insert, Update and
 * Delete run inside a transaction owner and throw SQLNonQueryException unless exactly one row
 * changes. Update and Delete match both the key column C31000 and the counter column C31903, so a
 * row changed since it was read is left untouched. Several values, including
 * NotificationRouteName, travel in one encoded string in column C31101 through the private
 * Information property.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// TBLNotificationRouteT 拡張クラス。
	/// </summary>
	public class TBLNotificationRoute : TBLNotificationBase
	{
		// 主キーから1件を読み込む検索文（SQL文のフォーマット文字列）
		//		SQL文のフォーマット文字列：引数0=主キー
		private const  string  c_UniqueSelect     = "Select * From C31T Where C31000 = {0}" ;
		/// <summary>
		/// Lock variant used only by the WithLock getters, which accept only a transaction owner,
		/// so the update lock taken on the read row lasts until that transaction ends.
		/// </summary>
		private const  string  c_UniqueSelectLock = "Select * From C31T with (UPDLOCK) Where C31000 = {0}" ;

		// 複数レコードの検索結果を配列取得	
		public static TBLNotificationRoute[] GetTBLNotificationRoutes(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
			{ return  doGetTBLNotificationRoutes( GetSQLCommand( inSelect, inUCSDBConnectOwner)) ; }

		/// <summary>
		/// The four list overloads differ only in whether the command runs on a plain connection or
		/// inside a transaction, and whether an explicit timeout is passed on to GetSQLCommand.
		/// </summary>
		public static TBLNotificationRoute[] GetTBLNotificationRoutes(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
			{ return  doGetTBLNotificationRoutes( GetSQLCommand( inSelect, inUCSDBConnectOwner, inCommandTimeout)) ; }

		public static TBLNotificationRoute[] GetTBLNotificationRoutes(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
			{ return  doGetTBLNotificationRoutes( GetSQLCommand( inSelect, inUCSDBTransactionOwner)) ; }

		public static TBLNotificationRoute[] GetTBLNotificationRoutes(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
			{ return  doGetTBLNotificationRoutes( GetSQLCommand( inSelect, inUCSDBTransactionOwner, inCommandTimeout)) ; }


		/// <summary>
		/// 検索文による取得。(private)
		/// </summary>
		private static TBLNotificationRoute[]  doGetTBLNotificationRoutes(SqlCommand incmd)
		{
			List<TBLNotificationRoute> list = new List<TBLNotificationRoute>();
			using( SqlDataReader dr = incmd.ExecuteReader() )
			{
				// Each row becomes one object through the SqlDataReader constructor, so a query
				// that matches nothing returns an empty array rather than null.
				while( dr.Read() )
				{
					TBLNotificationRoute rec = new TBLNotificationRoute( dr );
					list.Add( rec );
				}
			}
 
			return  list.ToArray() ;
		}



		//-----------------
		// 1件取得（主キー検索）

		public static TBLNotificationRoute GetTBLNotificationRoute(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
			{ return  doGetTBLNotificationRoute( GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner)) ; }

		/// <summary>
		/// The {0} slot in c_UniqueSelect carries no quotes of its own, so the key's literal text
		/// comes entirely from DBTableSQLBase.SetDBString.
		/// </summary>
		public static TBLNotificationRoute GetTBLNotificationRoute(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
			{ return  doGetTBLNotificationRoute( GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout)) ; }

		public static TBLNotificationRoute GetTBLNotificationRoute(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
			{ return  doGetTBLNotificationRoute( GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner)) ; }

		public static TBLNotificationRoute GetTBLNotificationRoute(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
			{ return  doGetTBLNotificationRoute( GetSQLCommand(string.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout)) ; }

		/// <summary>
		/// Same lookup with the UPDLOCK hint; reading with the lock first and then calling Update
		/// in the same transaction keeps other writers off the row in between.
		/// </summary>
		public static TBLNotificationRoute GetTBLNotificationRouteWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
			{ return  doGetTBLNotificationRoute( GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner)) ; }

		public static TBLNotificationRoute GetTBLNotificationRouteWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
			{ return  doGetTBLNotificationRoute( GetSQLCommand(string.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout)) ; }


		//-----------------
		/// <summary>
		/// 検索文による取得。(private)
		/// </summary>
		private static TBLNotificationRoute  doGetTBLNotificationRoute(SqlCommand incmd)
		{
			using( SqlDataReader dr = incmd.ExecuteReader() )
			{
				// 見つからなかったとき
				if( ! dr.HasRows )  {  return  null ;  }
				// HasRows false returns null before any read; when rows exist, only the first one
				// is turned into an object.
				if( ! dr.Read() )  {  return  null ;  }

				// 見つかったとき
				return  new TBLNotificationRoute( dr ) ;
			}
		}



		//---------------------------------
		// Insert Update Delete を実行する機能
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
			{  Insert(inUCSDBTransactionOwner, TBLBaseOwner.CommandTimeout); }

		/// <summary>
		/// InsertSQL runs while the command is being built and stamps CreateTime and UpdateTime as
		/// a side effect, so the object keeps those new times even when the insert throws.
		/// </summary>
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
			using( SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout) )
			{
				int upcount = cmd.ExecuteNonQuery() ;
				// Any other count, 0 included, raises SQLNonQueryException with the count in the
				// message.
				if( upcount == 1 )  {  return ;  }
				throw  new  SQLNonQueryException("Insert Error : UpCount=" + upcount.ToString()) ;
			}
		}

		/// <summary>
		/// The 14 column names and the 14 values must stay in the same order. UpdateCount is
		/// written as it stands, which is 0 for an object made by the parameterless constructor.
		/// </summary>
		private string InsertSQL()
		{
			this.CreateTime = UTCDateTime.NowDateTime;
			// Copies the moment into the existing UpdateTime object instead of sharing the
			// CreateTime object, so the two properties stay separate instances.
			this.UpdateTime.DateTime = this.CreateTime.DateTime;
			return  "insert into C31T" + 
					" (C31000" + 
					",C31001" + 
					",C31002" + 
					",C31003" + 
					",C31101" + 
					",C31201" + 
					",C31202" + 
					",C31801" + 
					",C31802" + 
					",C31803" + 
					",C31851" + 
					",C31901" + 
					",C31902" + 
					",C31903" + 
					")" +  
					" values (" + 
					 DBTableSQLBase.SetDBString( this.NotificationRouteID ) +  
					"," + DBTableSQLBase.SetDBString( this.NotificationRouteCD ) +  
					"," + DBTableSQLBase.SetDBBoolString( this.IsEnable ) +  
					"," + DBTableSQLBase.SetDBInt( this.SequenceNumber ) +  
					"," + DBTableSQLBase.SetDBString( this.Information ) +  
					"," + DBTableSQLBase.SetDBString( this.MailNotificationID ) +  
					"," + DBTableSQLBase.SetDBString( this.PhoneNotificationID ) +  
					"," + DBTableSQLBase.SetDBBoolString( this.UseServiceEndTime ) +  
					"," + DBTableSQLBase.SetDBUTCDateTime( this.ServiceStartTime ) +  
					"," + DBTableSQLBase.SetDBUTCDateTime( this.ServiceEndTime ) +  
					"," + DBTableSQLBase.SetDBBase64ExtensionString_Null( this.SelectTag_DBString ) +  
					"," + DBTableSQLBase.SetDBUTCDateTime( this.CreateTime ) +  
					"," + DBTableSQLBase.SetDBUTCDateTime( this.UpdateTime ) +  
					"," + DBTableSQLBase.SetDBInt( this.UpdateCount ) +  
					")";

		}

		/// <summary>
		/// Default form expects the stored counter to still equal the UpdateCount this object
		/// currently holds.
		/// </summary>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
			{  Update(inUCSDBTransactionOwner, this.UpdateCount, TBLBaseOwner.CommandTimeout); }

		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
			{  Update(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout); }

		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			// アップデートが失敗した時に君臨中の値に戻せる状態に保存する
			int saveUpCount = this.UpdateCount;
			// A copy is needed because UpdateSQL replaces UpdateTime with a new value before the
			// command is sent.
			UTCDateTime saveUpTime = new UTCDateTime( this.UpdateTime.DateTime);

			// Updateの実行
			try
			{
				// Example: an object read with UpdateCount 3 sends SET C31903=4 ... WHERE C31903 =
				// 3. If another writer already moved the row to 4, zero rows change and the
				// exception below follows.
				using( SqlCommand cmd = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout) )
				{
					int upcount = cmd.ExecuteNonQuery() ;
					if( upcount != 1 )  
					{   
						this.UpdateCount = saveUpCount;
						this.UpdateTime = saveUpTime;
						throw  new  SQLNonQueryException("Update Error : UpCount=" + upcount.ToString()) ;  
					}
				}
			}
			catch
			{
				// Runs for failures from GetSQLCommand or ExecuteNonQuery and for the exception
				// thrown just above, so the object always returns to its counter and time from
				// before the call; throw; keeps the original exception.
				this.UpdateCount = saveUpCount;
				this.UpdateTime = saveUpTime;
				throw;
			}
		}

		/// <summary>
		/// C31000 is not in the SET list, so the key never changes. CreateTime is written back with
		/// the value already held.
		/// </summary>
		private string UpdateSQL( int inUpCount )
		{
			this.UpdateCount++;
			this.UpdateTime = UTCDateTime.NowDateTime;
			return  "UPDATE C31T SET" +
					" C31001=" + DBTableSQLBase.SetDBString( this.NotificationRouteCD ) +  
					",C31002=" + DBTableSQLBase.SetDBBoolString( this.IsEnable ) +  
					",C31003=" + DBTableSQLBase.SetDBInt( this.SequenceNumber ) +  
					",C31101=" + DBTableSQLBase.SetDBString( this.Information ) +  
					",C31201=" + DBTableSQLBase.SetDBString( this.MailNotificationID ) +  
					",C31202=" + DBTableSQLBase.SetDBString( this.PhoneNotificationID ) +  
					",C31801=" + DBTableSQLBase.SetDBBoolString( this.UseServiceEndTime ) +  
					",C31802=" + DBTableSQLBase.SetDBUTCDateTime( this.ServiceStartTime ) +  
					",C31803=" + DBTableSQLBase.SetDBUTCDateTime( this.ServiceEndTime ) +  
					",C31851=" + DBTableSQLBase.SetDBBase64ExtensionString_Null( this.SelectTag_DBString ) +  
					",C31901=" + DBTableSQLBase.SetDBUTCDateTime( this.CreateTime ) +  
					",C31902=" + DBTableSQLBase.SetDBUTCDateTime( this.UpdateTime ) +  
					",C31903=" + DBTableSQLBase.SetDBInt( this.UpdateCount ) +  
					" WHERE C31000 = " + DBTableSQLBase.SetDBString( this.NotificationRouteID ) +  
					" and   C31903 = " + DBTableSQLBase.SetDBInt(inUpCount);
		}

		/// <summary>
		/// Uses the object's current UpdateCount as the expected counter; the object's fields are
		/// not changed by a delete.
		/// </summary>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
			{  Delete(inUCSDBTransactionOwner, this.UpdateCount); }

		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
			{  Delete(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout); }

		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			// Matches key and counter together, so a row that was updated or removed since it was
			// read gives zero rows and an exception.
			using( SqlCommand cmd = GetSQLCommand("Delete from C31T " + 
			 "WHERE C31000 = " + DBTableSQLBase.SetDBString( this.NotificationRouteID ) +  
			 " and C31903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout) )
			{
				int upcount = cmd.ExecuteNonQuery() ;
				if( upcount == 1 )  {  return ;  }
				throw  new  SQLNonQueryException("Delete Error : UpCount=" + upcount.ToString()) ;
			}
		}
	
		//---------------------------------
		// コンストラクタ
		public TBLNotificationRoute() { ClearRecord(); }
		/// <summary>
		/// Fills the object from the reader's current row, so the caller must already have called
		/// Read.
		/// </summary>
		public TBLNotificationRoute(SqlDataReader inSqlReader) { SetRecord(inSqlReader); }

		/// <summary>
		/// A new object gets a fresh GUID key, is enabled, and has sequence 1. Information is not
		/// assigned here, so values carried inside it keep their defaults until set.
		/// </summary>
		private void ClearRecord()
		{
			this.NotificationRouteID = GUID.GetGUID();
			this.NotificationRouteCD = string.Empty;
			this.IsEnable = true;
			this.SequenceNumber = 1;
			this.MailNotificationID = string.Empty;
			this.PhoneNotificationID = string.Empty;
			this.NotificationRouteName = string.Empty;
			this.SelectTag_DBString = null;
			this.CreateTime = UTCDateTime.InitialDateTime;
			this.UpdateTime = UTCDateTime.InitialDateTime;
			this.UpdateCount = 0;
		}

		/// <summary>
		/// Assigning C31101 to Information unpacks NotificationRouteName, the base-class values,
		/// RouteContinue and BodySlimText in one step.
		/// </summary>
		private void SetRecord(SqlDataReader inSqlReader)
		{
			this.NotificationRouteID = DBSQLControl.GetDBString( inSqlReader["C31000"] ); 
			this.NotificationRouteCD = DBSQLControl.GetDBString( inSqlReader["C31001"] ); 
			this.IsEnable = DBSQLControl.GetDBBoolString( inSqlReader["C31002"] ); 
			this.SequenceNumber = DBSQLControl.GetDBInt( inSqlReader["C31003"] ); 
			this.Information = DBSQLControl.GetDBString( inSqlReader["C31101"] ); 
			this.MailNotificationID = DBSQLControl.GetDBString( inSqlReader["C31201"] ); 
			this.PhoneNotificationID = DBSQLControl.GetDBString( inSqlReader["C31202"] ); 
			this.UseServiceEndTime = DBSQLControl.GetDBBoolString( inSqlReader["C31801"] ); 
			this.ServiceStartTime = DBSQLControl.GetDBUTCDateTime( inSqlReader["C31802"] ); 
			this.ServiceEndTime = DBSQLControl.GetDBUTCDateTime( inSqlReader["C31803"] ); 
			// null is passed as the second argument when C31851 is read, which matches the null
			// that ClearRecord gives a new object.
			this.SelectTag_DBString = DBSQLControl.GetDBBase64ExtensionString_Null( inSqlReader["C31851"], null ); 
			this.CreateTime = DBSQLControl.GetDBUTCDateTime( inSqlReader["C31901"] ); 
			this.UpdateTime = DBSQLControl.GetDBUTCDateTime( inSqlReader["C31902"] ); 
			this.UpdateCount = DBSQLControl.GetDBInt( inSqlReader["C31903"] ); 
		}


		//---------------------------------
		// プロパティ
		public static string DefaultID { get{  return  "53EFA7478BE745B28D63F3BEDB83D7AC"; } }
		public static string DefaultCD { get{  return  "_DEFAULT"; } }
		public static string DefaultName { get{  return  "Default Notification Route"; } }

		/// <summary>
		/// Overwrites only the key, code and name. Besides loading from a row, this is the only way
		/// shown to give an object a fixed key instead of a fresh GUID.
		/// </summary>
		public void SetDefault()
		{
			this.NotificationRouteID = DefaultID;
			this.NotificationRouteCD = DefaultCD;
			this.NotificationRouteName = DefaultName;
		}


		/// <summary>
		/// Set only by ClearRecord, SetRecord and SetDefault.
		/// </summary>
		public string NotificationRouteID { get; private set; }
		public string NotificationRouteCD { get; set; }
		public bool IsEnable { get; set; }
		public int SequenceNumber { get; set; }
		public string MailNotificationID { get; set; }
		public string PhoneNotificationID { get; set; }
		public UTCDateTime CreateTime { get; private set; }
		public UTCDateTime UpdateTime { get; private set; }
		/// <summary>
		/// Changed only by loading, by UpdateSQL and by the restore in Update, so it mirrors C31903
		/// as long as updates go through this class.
		/// </summary>
		public int UpdateCount { get; private set; }

		///// <summary>
		///// 拡張情報。
		///// 持たせたいデータがある時はここに項目をここに加える。
		///// 項目名を考えて加えて下さい。
		///// カラムはこの情報から Set Get させる
		///// 持っているデータの項目の追加は
		///// 　追加した場所以降の項目は入るデータが変わるためデータの整合性が無くなるので注意すること
		///// </summary>
		private string Information
		{
			// Slot 0 holds the name, SetToBSTRX fills the base-class slots, and 33 and 34 hold the
			// two flags. Moving any slot would misread strings already stored.
			get
			{
				BSTRX info = new BSTRX(35);
				info[0] = this.NotificationRouteName;
				this.SetToBSTRX( info );
				info[33] = this.RouteContinue.ToString();
				info[34] = this.BodySlimText.ToString();
				return  info.Base64Extension ;
			}
			set
			{
				// Strings written before slots 33 and 34 existed have fewer items, so those flags
				// fall back to false instead of being read.
				BSTRX info = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
				this.NotificationRouteName = info[0];
				this.GetFromBSTRX( info );
				// bool.ToString writes "True" or "False", which bool.Parse accepts; any other text
				// in these slots throws.
				if( info.Items.Length > 33 ) { this.RouteContinue = bool.Parse( info[33] ); } else { this.RouteContinue = false; }
				if( info.Items.Length > 34 ) { this.BodySlimText = bool.Parse( info[34] ); } else { this.BodySlimText = false; }
			}
		}
		/// <summary>
		/// Has no column of its own and is saved only as slot 0 of Information.
		/// </summary>
		public string NotificationRouteName { get; set; }
		public bool RouteContinue { get; set; }
	}
}
