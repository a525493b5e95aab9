/*
 * Stores phone call records in table D02T and loads them back as TBLPhoneHistory objects. Static
 * getters build a SqlCommand through GetSQLCommand on a connection or transaction owner, then
 * doGetTBLPhoneHistorys maps every row, or doGetTBLPhoneHistory maps the first row or returns
 * null. Insert, Update and Delete need a transaction owner and throw SQLNonQueryException unless
 * exactly one row changes. Update and Delete also match the counter column D02903 against an
 * expected value so a concurrently changed row is left alone. The user, number, timeout and call
 * timing fields are packed into one encoded string in column D02101 through the private
 * Information property, while the call status, status time and TwilioSID have columns of their
 * own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// TBLPhoneHistory クラス。
	/// </summary>
	public class TBLPhoneHistory : TBLBaseOwner
	{
		// 主キーから1件を読み込む検索文（SQL文のフォーマット文字列）
		//		SQL文のフォーマット文字列：引数0=主キー
		private const  string  c_UniqueSelect     = "Select * From D02T Where D02000 = {0}" ;
		/// <summary>
		/// Lock variant used only by the WithLock getters, which accept only a transaction owner,
		/// so the update lock on the row lasts until that transaction ends.
		/// </summary>
		private const  string  c_UniqueSelectLock = "Select * From D02T with (UPDLOCK) Where D02000 = {0}" ;

		// 複数レコードの検索結果を配列取得	
		public static TBLPhoneHistory[] GetTBLPhoneHistorys(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
			{ return  doGetTBLPhoneHistorys( GetSQLCommand( inSelect, inUCSDBConnectOwner)) ; }

		/// <summary>
		/// The list overloads differ only in connection versus transaction and whether an explicit
		/// timeout is passed on.
		/// </summary>
		public static TBLPhoneHistory[] GetTBLPhoneHistorys(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
			{ return  doGetTBLPhoneHistorys( GetSQLCommand( inSelect, inUCSDBConnectOwner, inCommandTimeout)) ; }

		public static TBLPhoneHistory[] GetTBLPhoneHistorys(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
			{ return  doGetTBLPhoneHistorys( GetSQLCommand( inSelect, inUCSDBTransactionOwner)) ; }

		public static TBLPhoneHistory[] GetTBLPhoneHistorys(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
			{ return  doGetTBLPhoneHistorys( GetSQLCommand( inSelect, inUCSDBTransactionOwner, inCommandTimeout)) ; }


		/// <summary>
		/// 検索文による取得。(private)
		/// </summary>
		private static TBLPhoneHistory[]  doGetTBLPhoneHistorys(SqlCommand incmd)
		{
			List<TBLPhoneHistory> list = new List<TBLPhoneHistory>();
			using( SqlDataReader dr = incmd.ExecuteReader() )
			{
				// One object per row; a query that matches nothing returns an empty array, not
				// null.
				while( dr.Read() )
				{
					TBLPhoneHistory rec = new TBLPhoneHistory( dr );
					list.Add( rec );
				}
			}
 
			return  list.ToArray() ;
		}



		//-----------------
		// 1件取得（主キー検索）

		public static TBLPhoneHistory GetTBLPhoneHistory(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
			{ return  doGetTBLPhoneHistory( GetSQLCommand(string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBConnectOwner)) ; }

		/// <summary>
		/// The {0} slot has no quotes of its own, so the key literal comes entirely from
		/// DBControl.SetDBString.
		/// </summary>
		public static TBLPhoneHistory GetTBLPhoneHistory(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
			{ return  doGetTBLPhoneHistory( GetSQLCommand(string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout)) ; }

		public static TBLPhoneHistory GetTBLPhoneHistory(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
			{ return  doGetTBLPhoneHistory( GetSQLCommand(string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner)) ; }

		public static TBLPhoneHistory GetTBLPhoneHistory(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
			{ return  doGetTBLPhoneHistory( GetSQLCommand(string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout)) ; }

		/// <summary>
		/// Same lookup under the UPDLOCK hint, for a read followed by Update or Delete in the same
		/// transaction.
		/// </summary>
		public static TBLPhoneHistory GetTBLPhoneHistoryWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
			{ return  doGetTBLPhoneHistory( GetSQLCommand(string.Format(c_UniqueSelectLock, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner)) ; }

		public static TBLPhoneHistory GetTBLPhoneHistoryWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
			{ return  doGetTBLPhoneHistory( GetSQLCommand(string.Format(c_UniqueSelectLock, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout)) ; }


		//-----------------
		/// <summary>
		/// 検索文による取得。(private)
		/// </summary>
		private static TBLPhoneHistory  doGetTBLPhoneHistory(SqlCommand incmd)
		{
			using( SqlDataReader dr = incmd.ExecuteReader() )
			{
				// 見つからなかったとき
				if( ! dr.HasRows )  {  return  null ;  }
				// HasRows false returns null without reading; otherwise only the first row is
				// used.
				if( ! dr.Read() )  {  return  null ;  }

				// 見つかったとき
				return  new TBLPhoneHistory( dr ) ;
			}
		}



		//---------------------------------
		// Insert Update Delete を実行する機能
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
			{  Insert(inUCSDBTransactionOwner, TBLBaseOwner.CommandTimeout); }

		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{
			// InsertSQL stamps CreateTime and UpdateTime while the command is built, so those stay
			// changed even if the insert throws.
			using( SqlCommand cmd = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout) )
			{
				int upcount = cmd.ExecuteNonQuery() ;
				if( upcount == 1 )  {  return ;  }
				throw  new  SQLNonQueryException("Insert Error : UpCount=" + upcount.ToString()) ;
			}
		}

		/// <summary>
		/// Default form expects the stored counter to equal this object's current UpdateCount.
		/// </summary>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
			{  Update(inUCSDBTransactionOwner, this.UpdateCount, TBLBaseOwner.CommandTimeout); }

		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
			{  Update(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout); }

		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			// アップデートが失敗した時に君臨中の値に戻せる状態に保存する
			int saveUpCount = this.UpdateCount;
			// A copy is kept because UpdateSQL replaces UpdateTime before the command runs.
			UTCDateTime saveUpTime = new UTCDateTime( this.UpdateTime.DateTime);

			// Updateの実行
			try
			{
				// Example: with UpdateCount 5 the statement sets D02903 to 6 only where D02903 =
				// 5; if the row already holds 6, zero rows change and the counter is put back to
				// 5.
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
				// Also runs for the exception thrown just above and for command errors, restoring
				// the counter and time before rethrowing the original exception.
				this.UpdateCount = saveUpCount;
				this.UpdateTime = saveUpTime;
				throw;
			}
		}


		/// <summary>
		/// Passes the current UpdateCount as the expected counter; a delete leaves the object's
		/// fields as they were.
		/// </summary>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
			{  Delete(inUCSDBTransactionOwner, this.UpdateCount); }

		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
			{  Delete(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout); }

		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			// Deletes only when both the key and the counter match; a row changed or already
			// removed gives zero rows and an exception.
			using( SqlCommand cmd = GetSQLCommand("Delete from D02T where D02000 = " + DBControl.SetDBString( this.PhoneHistoryID ) +  " and D02903 = " + DBControl.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout) )
			{
				int upcount = cmd.ExecuteNonQuery() ;
				if( upcount == 1 )  {  return ;  }
				throw  new  SQLNonQueryException("Delete Error : UpCount=" + upcount.ToString()) ;
			}
		}
	
		//---------------------------------
		// コンストラクタ
		public TBLPhoneHistory() { ClearRecord(); }
		/// <summary>
		/// Reads the reader's current row, so Read must already have returned true.
		/// </summary>
		public TBLPhoneHistory(SqlDataReader inSqlReader) { SetRecord(inSqlReader); }

		/// <summary>
		/// Nine columns and nine values in matching order. The status enum is stored as its integer
		/// value, and TwilioSID goes through SetDBString_Null into its own column D02201.
		/// </summary>
		private string InsertSQL()
		{
			this.CreateTime = UTCDateTime.NowDateTime;
			// Copies the time into the existing UpdateTime object instead of sharing the
			// CreateTime instance.
			this.UpdateTime.DateTime = this.CreateTime.DateTime;
			return  "insert into D02T" + 
					" (D02000" + 
					",D02001" + 
					",D02002" + 
					",D02003" + 
					",D02101" + 
					",D02201" + 
					",D02901" + 
					",D02902" + 
					",D02903" + 
					")" +  
					" values (" + 
					 DBControl.SetDBString( this.PhoneHistoryID ) +  
					"," + DBControl.SetDBString( this.PhoneIncidentID ) +  
					"," + DBControl.SetDBInt( (int)this.PhoneCallStatus ) + 
					"," + DBControl.SetDBUTCDateTime( this.StatusUpdateTime ) + 
					"," + DBControl.SetDBString( this.Information ) +  
					"," + DBControl.SetDBString_Null( this.TwilioSID ) +  
					"," + DBControl.SetDBUTCDateTime( this.CreateTime ) +  
					"," + DBControl.SetDBUTCDateTime( this.UpdateTime ) +  
					"," + DBControl.SetDBInt( this.UpdateCount ) +  
					")";
		}

		/// <summary>
		/// D02000 is left out of SET so the key never changes; the increment and new UpdateTime
		/// happen here, before the command is even built.
		/// </summary>
		private string UpdateSQL( int inUpCount )
		{
			this.UpdateCount++;
			this.UpdateTime = UTCDateTime.NowDateTime;
			return "UPDATE D02T SET" +
					" D02001=" + DBControl.SetDBString( this.PhoneIncidentID ) +   
					",D02002=" + DBControl.SetDBInt((int)this.PhoneCallStatus) + 
					",D02003=" + DBControl.SetDBUTCDateTime( this.StatusUpdateTime ) + 
					",D02101=" + DBControl.SetDBString( this.Information ) + 
					",D02201=" + DBControl.SetDBString_Null( this.TwilioSID ) + 
					",D02901=" + DBControl.SetDBUTCDateTime( this.CreateTime ) +  
					",D02902=" + DBControl.SetDBUTCDateTime( this.UpdateTime ) +  
					",D02903=" + DBControl.SetDBInt( this.UpdateCount ) +  
					" WHERE D02000 = " + DBControl.SetDBString( this.PhoneHistoryID ) +  
					" and   D02903 = " + DBControl.SetDBInt(inUpCount);
		}

		/// <summary>
		/// New records start InProgress with StatusUpdateTime at MaxDateTime, a fresh GUID key and
		/// a zero counter.
		/// </summary>
		private void ClearRecord()
		{
			this.PhoneHistoryID = GUID.GetGUID();
			this.PhoneIncidentID = string.Empty;
			this.PhoneCallStatus = PhoneCallStatusCode.InProgress;
			this.StatusUpdateTime = UTCDateTime.MaxDateTime;
			// Goes through the Information setter, which fills every packed field; when the
			// decoded item list is empty they get zero, empty or initial values. TwilioSID is set
			// right after, so its own empty value wins.
			this.Information = string.Empty;
			this.TwilioSID = string.Empty;
			this.CreateTime = UTCDateTime.InitialDateTime;
			this.UpdateTime = UTCDateTime.InitialDateTime;
			this.UpdateCount = 0;
		}

		private void SetRecord(SqlDataReader inSqlReader)
		{
			this.PhoneHistoryID = DBControl.GetDBString( inSqlReader["D02000"] ); 
			this.PhoneIncidentID = DBControl.GetDBString( inSqlReader["D02001"] ); 
			// The column is read as text and then parsed, so a non-numeric value throws
			// FormatException; the number is cast to the enum without any range check.
			this.PhoneCallStatus = (PhoneCallStatusCode) int.Parse( DBControl.GetDBString( inSqlReader["D02002"] ) );
			this.StatusUpdateTime = DBControl.GetDBUTCDateTime( inSqlReader["D02003"] ); 
			// Must run before TwilioSID is read: the setter writes slot 6 into TwilioSID, and the
			// next line then replaces it from column D02201.
			this.Information = DBControl.GetDBString( inSqlReader["D02101"] );
			// The TwilioSID value just set by the Information setter is passed as the second
			// argument of GetDBString_Null.
			this.TwilioSID = DBControl.GetDBString_Null( inSqlReader["D02201"], this.TwilioSID );
			this.CreateTime = DBControl.GetDBUTCDateTime( inSqlReader["D02901"] ); 
			this.UpdateTime = DBControl.GetDBUTCDateTime( inSqlReader["D02902"] ); 
			this.UpdateCount = DBControl.GetDBInt( inSqlReader["D02903"] ); 
		}


		//---------------------------------
		// プロパティ

		public string PhoneHistoryID { get; private set; }

		public string PhoneIncidentID { get; set; }

		/// <summary>
		/// 電話コール ステータス コード。
		/// </summary>
		public PhoneCallStatusCode PhoneCallStatus { get; set; }
		/// <summary>
		/// True only for Completed.
		/// </summary>
		public bool StatusComplete
		{
			get
			{
				if( this.PhoneCallStatus == PhoneCallStatusCode.Completed ) { return true; }
				return false;
			}
		}
		/// <summary>
		/// Canceled, Busy, NoAnswer and Failed count as errors. Every other status, InProgress
		/// included, is neither complete nor an error.
		/// </summary>
		public bool StatusError
		{
			get
			{
				if( this.PhoneCallStatus == PhoneCallStatusCode.Canceled ) { return true; }
				if( this.PhoneCallStatus == PhoneCallStatusCode.Busy ) { return true; }
				if( this.PhoneCallStatus == PhoneCallStatusCode.NoAnswer ) { return true; }
				if( this.PhoneCallStatus == PhoneCallStatusCode.Failed ) { return true; }
				return false;
			}
		}

		/// <summary>
		/// Twilio などから返ってきたステータス情報を受け取るとこの日時を更新する。
		/// </summary>
		public UTCDateTime StatusUpdateTime { get; set; }

		/// <summary>
		/// 拡張情報。
		/// 持たせたいデータがある時はここに項目をここに加える。
		/// 項目名を考えて加えて下さい。
		/// カラムはこの情報から Set Get させる
		/// 持っているデータの項目の追加は
		///  追加した場所以降の項目は入るデータが変わるためデータの整合性が無くなるので注意すること
		/// </summary>
		private string Information
		{
			// Ten fixed slots; their order must not change, or strings already stored would be
			// read into the wrong fields.
			get
			{
				BSTRX info = new BSTRX(10);

				info[0] = this.MyIndex.ToString();
				info[1] = this.UserID;
				info[2] = this.UserCD;
				info[3] = this.UserName;
				info[4] = this.PhoneNumber;
				info[5] = this.CallTimeoutSeconds.ToString();
				// Slot 6 is always written empty, so TwilioSID survives a save only through column
				// D02201; the slot is kept so that slots 7 to 9 keep their positions.
				info[6] = string.Empty;
				// Times are kept as text with milliseconds, and the setter rebuilds them through
				// the UTCDateTime string constructor.
				info[7] = this.PhoneStartTime.SaveDateTimeWithMillisec;
				info[8] = this.PhoneEndTime.SaveDateTimeWithMillisec;
				info[9] = this.PhoneDurationSeconds.ToString();

				return info.Base64Extension ;
			}
			set
			{
				// Decodes the Base64Extension text back into its item list.
				BSTRX info = new BSTRX(value, BSTRX.StringStyle.Base64Extension);

				// An empty list resets every packed field and TwilioSID, then returns before any
				// parsing.
				if(info.Items.Length == 0 ) 
				{
					this.MyIndex = 0;
					this.UserID = string.Empty;
					this.UserCD = string.Empty;
					this.UserName = string.Empty;
					this.PhoneNumber = string.Empty;
					this.CallTimeoutSeconds = 0;
					this.TwilioSID = string.Empty;
					this.PhoneStartTime = UTCDateTime.InitialDateTime;
					this.PhoneEndTime = UTCDateTime.InitialDateTime;
					this.PhoneDurationSeconds = 0;
					return;
				}

				// int.Parse and float.Parse throw when slots 0, 5 or 9 hold text that is not a
				// number.
				this.MyIndex = int.Parse( info[0] );
				this.UserID = info[1];
				this.UserCD = info[2];
				this.UserName = info[3];
				this.PhoneNumber = info[4];
				this.CallTimeoutSeconds = int.Parse( info[5] );
				// Overwrites TwilioSID, normally with the empty text the getter stored; SetRecord
				// then restores it from its column.
				this.TwilioSID = info[6];
				this.PhoneStartTime = new UTCDateTime( info[7] );
				this.PhoneEndTime = new UTCDateTime( info[8] );
				this.PhoneDurationSeconds = float.Parse( info[9] );
			}
		}

		/// <summary>
		/// Twilio サービスで、発生した CallSid を記録する。
		/// </summary>
		public string TwilioSID { get; set; }

		public UTCDateTime CreateTime { get; private set; }

		public UTCDateTime UpdateTime { get; private set; }

		/// <summary>
		/// Changed only by loading, by UpdateSQL and by the restore in Update.
		/// </summary>
		public int UpdateCount { get; private set; }

		//-----------------------

		public int MyIndex { get; set; }

		public string UserID { get; set; }

		public string UserCD { get; set; }

		public string UserName { get; set; }

		/// <summary>
		/// 電話のハイフン抜きのローカルの文字列を取得します。
		/// なお `+81` などで始まっていない文字列になる。
		/// "(" ")"は入った場合がある。
		/// </summary>
		public string PhoneNumber { get; set; }

		/// <summary>
		/// 電話の編集文字列を取得します。
		/// "(" ")"が入っている場合があるのでそのままにする。
		/// </summary>
		public string EditPhoneNumber()
		{
			// Returns the stored number unchanged, including any parentheses.
			return this.PhoneNumber;
		}

		/// <summary>
		/// 電話呼び出しのタイムアウトの秒。
		/// </summary>
		public int CallTimeoutSeconds { get; set; }

		/// <summary>
		/// 実際の通話の開始日時。
		/// </summary>
		public UTCDateTime PhoneStartTime { get; set; }

		/// <summary>
		/// 実際の通話の終了日時。
		/// </summary>
		public UTCDateTime PhoneEndTime { get; set; }

		/// <summary>
		/// 実際の通話の時間。
		/// PhoneEndTime - PhoneStartTime
		/// </summary>
		public float PhoneDurationSeconds { get; set; }
	}
}
