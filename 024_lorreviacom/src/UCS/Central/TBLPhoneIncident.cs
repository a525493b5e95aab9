/*
 * Maps rows of table D01T to TBLPhoneIncident objects and writes them back with SQL text built by
 * string concatenation. The static getters turn a caller's SELECT, or a key lookup, into an
 * SqlCommand through TBLBaseOwner.GetSQLCommand, and build one object per reader row via
 * SetRecord. Instances then call Insert, Update or Delete inside a transaction. Update and Delete
 * match on both the key column D01000 and the change counter D01903, so a row changed since it was
 * read affects zero rows and raises SQLNonQueryException. Column D01101 holds five extra values,
 * which the private Information property packs into one encoded string.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// TBLPhoneIncident
	///	(D01T)PhoneIncidentTB.
	/// </summary>
	public class TBLPhoneIncident : TBLBaseOwner
	{

		#region SQLCommand SELECT
		/// <summary>
		/// The {0} placeholder receives the key already turned into a literal by
		/// DBControl.SetDBString, so the template adds no quotes of its own; doGetTBLPhoneIncident
		/// reads only the first row returned.
		/// </summary>
		const string c_UniqueSelect = "Select * From D01T Where D01000 = {0}";
		/// <summary>
		/// This is the same lookup with the SQL Server UPDLOCK hint, which holds an update lock on
		/// the row until the surrounding transaction ends. Only the WithLock methods use it, and
		/// they accept only a transaction owner.
		/// </summary>
		const string c_UniqueSelectLock = "Select * From D01T with (UPDLOCK) Where D01000 = {0}";

		#region 複数SELECT

		/// <summary>
		/// SELECT コマンドによるテーブルからのデータの取得(１件も取得できないときは、空の配列が返ります)
		/// </summary>
		/// <param name="inSelect">実行するSELECT コマンド(データベースの接続情報を持たないコマンド)</param>
		/// <param name="inUCSDBConnectOwner">データベースの接続情報</param>
		/// <returns>見つけたデータ</returns>
		public static TBLPhoneIncident[] GetTBLPhoneIncidents(string inSelect ,UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// The connection overloads and the transaction overloads differ only in which
			// GetSQLCommand overload builds the command. All four hand that command to
			// doGetTBLPhoneIncidents.
			return doGetTBLPhoneIncidents(TBLBaseOwner.GetSQLCommand(inSelect ,inUCSDBConnectOwner));
		}


		/// <summary>
		/// SELECT コマンドによるテーブルからのデータの取得(１件も取得できないときは、空の配列が返ります)
		/// </summary>
		/// <param name="inSelect">実行するSELECT コマンド(データベースの接続情報を持たないコマンド)</param>
		/// <param name="inUCSDBConnectOwner">データベースの接続情報</param>
		/// <param name="inCommandTimeout">実行時タイムアウト時間（秒）</param>
		/// <returns>見つけたデータ</returns>
		public static TBLPhoneIncident[] GetTBLPhoneIncidents(string inSelect ,UCSDBConnectOwner inUCSDBConnectOwner ,int inCommandTimeout)
		{
			return doGetTBLPhoneIncidents(TBLBaseOwner.GetSQLCommand(inSelect ,inUCSDBConnectOwner ,inCommandTimeout));
		}


		/// <summary>
		/// SELECT コマンドによるテーブルからのデータの取得(１件も取得できないときは、空の配列が返ります)
		/// </summary>
		/// <param name="inSelect">実行するSELECT コマンド(データベースの接続情報を持たないコマンド)</param>
		/// <param name="inUCSDBTransactionOwner">トランザクション情報</param>
		/// <returns>見つけたデータ</returns>
		public static TBLPhoneIncident[] GetTBLPhoneIncidents(string inSelect ,UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			return doGetTBLPhoneIncidents(TBLBaseOwner.GetSQLCommand(inSelect ,inUCSDBTransactionOwner));
		}


		/// <summary>
		/// SELECT コマンドによるテーブルからのデータの取得(１件も取得できないときは、空の配列が返ります)
		/// </summary>
		/// <param name="inSelect">実行するSELECT コマンド(データベースの接続情報を持たないコマンド)</param>
		/// <param name="inUCSDBTransactionOwner">トランザクション情報</param>
		/// <param name="inCommandTimeout">実行時タイムアウト時間（秒）</param>
		/// <returns>見つけたデータ</returns>
		public static TBLPhoneIncident[] GetTBLPhoneIncidents(string inSelect ,UCSDBTransactionOwner inUCSDBTransactionOwner ,int inCommandTimeout)
		{
			return doGetTBLPhoneIncidents(TBLBaseOwner.GetSQLCommand(inSelect ,inUCSDBTransactionOwner ,inCommandTimeout));
		}


		/// <summary>
		/// SQLCommandによるデータの取得（カーソルのNext処理を行い配列を作成）
		/// </summary>
		/// <param name="incmd">SqlCommand</param>
		/// <returns>取得したデータの配列</returns>
		private static TBLPhoneIncident[] doGetTBLPhoneIncidents(System.Data.SqlClient.SqlCommand incmd)
		{
			// Rows are gathered in a list because their count is unknown until the reader ends.
			// ToArray then yields an empty array, not null, when nothing matched.
			System.Collections.Generic.List<TBLPhoneIncident> outlist = new System.Collections.Generic.List<TBLPhoneIncident>();

			// The reader is closed before returning. This matters because a connection without
			// multiple active result sets allows only one open reader, so the next command on it
			// needs this one closed.
			using(System.Data.SqlClient.SqlDataReader sr = incmd.ExecuteReader())
			{
				TBLPhoneIncident ctbl;
				while(sr.Read())
				{
					// The constructor copies the current row's columns through SetRecord, so the
					// object keeps no link to the reader once Read advances.
					ctbl = new TBLPhoneIncident(sr);
					outlist.Add(ctbl);
				}
			}

			return outlist.ToArray();
		}

		#endregion
		#region １件取得
		/// <summary>
		/// ユニークキーによるデータの所得
		/// </summary>
		/// <param name="inUCSDBConnectOwner">データベースの接続情報</param>
		/// <param name="inPrimaryKey">指定する所得キー</param>
		/// <returns>見つかったときの値</returns>
		public static TBLPhoneIncident GetTBLPhoneIncident(UCSDBConnectOwner inUCSDBConnectOwner ,string inPrimaryKey)
		{
			// The key is converted to an SQL literal by DBControl.SetDBString and spliced into
			// c_UniqueSelect. The method returns null when no row has that key.
			return doGetTBLPhoneIncident(TBLBaseOwner.GetSQLCommand(
				string.Format(c_UniqueSelect
				,DBControl.SetDBString(inPrimaryKey))
				,inUCSDBConnectOwner));
		}


		/// <summary>
		/// ユニークキーによるデータの所得
		/// </summary>
		/// <param name="inUCSDBConnectOwner">データベースの接続情報</param>
		/// <param name="inPrimaryKey">指定する所得キー</param>
		/// <param name="inCommandTimeout">実行時タイムアウト時間（秒）</param>
		/// <returns>見つかったときの値</returns>
		public static TBLPhoneIncident GetTBLPhoneIncident(UCSDBConnectOwner inUCSDBConnectOwner ,string inPrimaryKey ,int inCommandTimeout)
		{
			return doGetTBLPhoneIncident(TBLBaseOwner.GetSQLCommand(
				string.Format(c_UniqueSelect
				,DBControl.SetDBString(inPrimaryKey))
				,inUCSDBConnectOwner ,inCommandTimeout));
		}

		/// <summary>
		/// ユニークキーによるデータの所得
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">トランザクション情報</param>
		/// <param name="inPrimaryKey">指定する所得キー</param>
		/// <returns>見つかったときの値</returns>
		public static TBLPhoneIncident GetTBLPhoneIncident(UCSDBTransactionOwner inUCSDBTransactionOwner ,string inPrimaryKey)
		{
			return doGetTBLPhoneIncident(TBLBaseOwner.GetSQLCommand(
				string.Format(c_UniqueSelect
				,DBControl.SetDBString(inPrimaryKey))
				,inUCSDBTransactionOwner));
		}


		/// <summary>
		/// ユニークキーによるデータの所得
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">トランザクション情報</param>
		/// <param name="inPrimaryKey">指定する所得キー</param>
		/// <param name="inCommandTimeout">実行時タイムアウト時間（秒）</param>
		/// <returns>見つかったときの値</returns>
		public static TBLPhoneIncident GetTBLPhoneIncident(UCSDBTransactionOwner inUCSDBTransactionOwner ,string inPrimaryKey ,int inCommandTimeout)
		{
			return doGetTBLPhoneIncident(TBLBaseOwner.GetSQLCommand(
				string.Format(c_UniqueSelect
				,DBControl.SetDBString(inPrimaryKey))
				,inUCSDBTransactionOwner ,inCommandTimeout));
		}


		/// <summary>
		/// ユニークキーによるデータの所得（ＤＢロック付き）
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">トランザクション情報</param>
		/// <param name="inPrimaryKey">指定する所得キー</param>
		/// <returns>見つかったときの値</returns>
		public static TBLPhoneIncident GetTBLPhoneIncidentWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner ,string inPrimaryKey)
		{
			// This must run inside a transaction so the UPDLOCK lasts until the caller commits or
			// rolls back. A later Update in the same transaction then works on a row no other
			// UPDLOCK reader could take in between.
			return doGetTBLPhoneIncident(TBLBaseOwner.GetSQLCommand(
				string.Format(c_UniqueSelectLock
				,DBControl.SetDBString(inPrimaryKey))
				,inUCSDBTransactionOwner));
		}


		/// <summary>
		/// ユニークキーによるデータの所得（ＤＢロック付き）
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">トランザクション情報</param>
		/// <param name="inPrimaryKey">指定する所得キー</param>
		/// <param name="inCommandTimeout">実行時タイムアウト時間（秒）</param>
		/// <returns>見つかったときの値</returns>
		public static TBLPhoneIncident GetTBLPhoneIncidentWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner ,string inPrimaryKey ,int inCommandTimeout)
		{
			return doGetTBLPhoneIncident(TBLBaseOwner.GetSQLCommand(
				string.Format(c_UniqueSelectLock
				,DBControl.SetDBString(inPrimaryKey))
				,inUCSDBTransactionOwner ,inCommandTimeout));
		}


		/// <summary>
		/// SQLCommandによるデータの所得
		/// </summary>
		/// <param name="incmd">SqlCommand</param>
		/// <returns>見つかったときの値</returns>
		static TBLPhoneIncident doGetTBLPhoneIncident(System.Data.SqlClient.SqlCommand incmd)
		{
			using(System.Data.SqlClient.SqlDataReader sr = incmd.ExecuteReader())
			{
				// Either check alone returns null for an empty result. Rows after the first are
				// never read.
				if(! sr.HasRows)
					return null;

				if(! sr.Read())
					return null;

				return new TBLPhoneIncident(sr);
			}
		}
		#endregion
		#endregion



		#region SQLCommand INSERT
		/// <summary>
		/// 登録処理
		/// </summary>
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			Insert(inUCSDBTransactionOwner ,CommandTimeout);
		}


		/// <summary>
		/// 登録処理
		/// </summary>
		/// <param name="inCommandTimeout">実行時タイムアウト時間（秒）</param>
		public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner ,int inCommandTimeout)
		{
			// InsertSQL stamps CreateTime and UpdateTime while the command is being built. The
			// object therefore carries the new times even if ExecuteNonQuery then fails.
			using(System.Data.SqlClient.SqlCommand cmd = TBLBaseOwner.GetSQLCommand(InsertSQL() ,inUCSDBTransactionOwner ,inCommandTimeout))
			{
				int cnt = cmd.ExecuteNonQuery();
				// Any affected-row count other than exactly one is treated as failure. It is
				// raised as SQLNonQueryException with the count in the message.
				if(cnt != 1)
				{
					throw new lorrevia.com.Bridge.DB.SQLNonQueryException("Insert Error : UpCount=" + cnt.ToString());
				}
			}
		}
		#endregion



		#region SQLCommand UPDATE
		/// <summary>
		/// 変更処理
		/// </summary>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			// Passing the current UpdateCount makes the WHERE clause require that the row still
			// carries the counter this object was read with or last saved with.
			Update(inUCSDBTransactionOwner ,UpdateCount ,CommandTimeout);
		}


		/// <summary>
		/// 変更処理
		/// </summary>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner ,int inUpCount)
		{
			// A caller may pass a different expected counter instead of the object's own, for
			// example one kept from an earlier read.
			Update(inUCSDBTransactionOwner ,inUpCount ,CommandTimeout);
		}


		/// <summary>
		/// 変更処理
		/// </summary>
		/// <param name="inCommandTimeout">実行時タイムアウト時間（秒）</param>
		public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner ,int inUpCount ,int inCommandTimeout)
		{
			// エラー時に戻す用
			int oldUpdateCount = UpdateCount;
			// The time is copied into a new UTCDateTime instead of keeping the reference. A later
			// in-place change to UpdateTime.DateTime, such as the one InsertSQL makes, then cannot
			// alter the saved value.
			UTCDateTime oldUpdateTime = new UTCDateTime(UpdateTime.DateTime);

			try
			{
				// UpdateSQL increments UpdateCount and sets UpdateTime to now before the command
				// runs. For example, with UpdateCount 3 and inUpCount 3, the SQL sets D01903=4
				// where D01903=3.
				using(System.Data.SqlClient.SqlCommand cmd = TBLBaseOwner.GetSQLCommand(UpdateSQL(inUpCount) ,inUCSDBTransactionOwner ,inCommandTimeout))
				{
					int cnt = cmd.ExecuteNonQuery();
					// Zero rows means the key no longer exists or another writer has already moved
					// the counter, for example to 4. The in-memory counter and time go back to
					// their old values, so the object again matches what it read.
					if(cnt != 1)
					{
						UpdateCount = oldUpdateCount;
						UpdateTime = oldUpdateTime;
						throw new lorrevia.com.Bridge.DB.SQLNonQueryException("Update Error : UpCount=" + cnt.ToString());
					}
				}
			}

			catch
			{
				// Counter and time are restored for any failure, including a timeout or SQL error
				// from ExecuteNonQuery and the exception thrown above. The bare throw then
				// rethrows with the original stack trace.
				UpdateCount = oldUpdateCount;
				UpdateTime = oldUpdateTime;
				throw;
			}
		}
		#endregion



		#region SQLCommand DELETE
		/// <summary>
		/// 削除処理
		/// </summary>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			// Delete applies the same counter check as Update: the row is removed only if D01903
			// still equals the expected count.
			Delete(inUCSDBTransactionOwner ,UpdateCount);
		}


		/// <summary>
		/// 削除処理
		/// </summary>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner ,int inUpCount)
		{
			Delete(inUCSDBTransactionOwner ,inUpCount ,CommandTimeout);
		}


		/// <summary>
		/// 削除処理
		/// </summary>
		/// <param name="inCommandTimeout">実行時タイムアウト時間（秒）</param>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner ,int inUpCount ,int inCommandTimeout)
		{
			// The statement is built inline and leaves UpdateCount and UpdateTime untouched, so
			// there is nothing to restore when it fails.
			using(System.Data.SqlClient.SqlCommand cmd = TBLBaseOwner.GetSQLCommand(
				"Delete from D01T where D01000 = " + DBControl.SetDBString(PhoneIncidentID)
				+ " and D01903 = " + DBControl.SetDBInt(inUpCount)
				,inUCSDBTransactionOwner
				,inCommandTimeout))
			{
				int cnt = cmd.ExecuteNonQuery();
				if(cnt != 1)
				{
					throw new lorrevia.com.Bridge.DB.SQLNonQueryException("Delete Error : UpCount=" + cnt.ToString());
				}
			}
		}
		#endregion



		#region Constructor
		/// <summary>
		/// すべてのフィールドの初期化
		/// </summary>
		public TBLPhoneIncident()
		{
			// A new object gets a fresh key from GUID.GetGUID plus default values, which makes it
			// ready for Insert without setting the key.
			ClearRecord();
		}


		/// <summary>
		/// 現在カーソルのあるレコードの値をフィールドに設定する
		/// </summary>
		/// <param name="inSqlReader">セットするデータの入った所</param>
		public TBLPhoneIncident(System.Data.SqlClient.SqlDataReader inSqlReader)
		{
			// The reader must already be positioned on a row by a successful Read.
			SetRecord(inSqlReader);
		}

		#endregion



		#region Command Text
		/// <summary>
		/// テーブルをInsertするＳＱＬ文の生成
		/// </summary>
		/// <returns>生成したＳＱＬ文</returns>
		string InsertSQL()
		{
			// Both stamps get the same instant. UpdateTime is changed in place through its
			// DateTime property rather than being replaced with a new object.
			CreateTime = UTCDateTime.NowDateTime;
			UpdateTime.DateTime = CreateTime.DateTime;

			// The column list and the values list must stay aligned position by position. Enum
			// fields are stored as their int values, and Information as its encoded string.
			return "insert into D01T (" 
				+ "D01000"
				+ ",D01001"
				+ ",D01002"
				+ ",D01003"
				+ ",D01004"
				+ ",D01005"
				+ ",D01101"
				+ ",D01201"
				+ ",D01202"
				+ ",D01901"
				+ ",D01902"
				+ ",D01903"
				+ ") values (" 
				+ DBControl.SetDBString(PhoneIncidentID)
				+ "," + DBControl.SetDBString(ConsoleNotificationID)
				+ "," + DBControl.SetDBInt((int)PhoneIncidentReason)
				+ "," + DBControl.SetDBInt((int)PhoneCallType)
				+ "," + DBControl.SetDBInt((int)PhoneIncidentStatus)
				+ "," + DBControl.SetDBString(PhoneNotificationID)
				+ "," + DBControl.SetDBString(Information)
				+ "," + DBControl.SetDBUTCDateTime(StartTime)
				+ "," + DBControl.SetDBUTCDateTime(EndTime)
				+ "," + DBControl.SetDBUTCDateTime(CreateTime)
				+ "," + DBControl.SetDBUTCDateTime(UpdateTime)
				+ "," + DBControl.SetDBInt(UpdateCount)
				+ ")";
		}


		/// <summary>
		/// テーブルをUpdateするＳＱＬ文の生成
		/// </summary>
		/// <returns>生成したＳＱＬ文</returns>
		string UpdateSQL(int inUpCount)
		{
			// 自動ｶｳﾝﾄ
			UpdateCount += 1;
			// The new counter and time are written into the object before the statement text
			// exists. Update relies on this and undoes both when the command fails.
			UpdateTime = UTCDateTime.NowDateTime;

			// D01000 appears only in the WHERE clause, so the key never changes. The WHERE clause
			// also compares D01903 with inUpCount, which is the count before the increment.
			return "UPDATE D01T SET "
				+ "D01001=" + DBControl.SetDBString(ConsoleNotificationID)
				+ ",D01002=" + DBControl.SetDBInt((int)PhoneIncidentReason)
				+ ",D01003=" + DBControl.SetDBInt((int)PhoneCallType)
				+ ",D01004=" + DBControl.SetDBInt((int)PhoneIncidentStatus)
				+ ",D01005=" + DBControl.SetDBString(PhoneNotificationID)
				+ ",D01101=" + DBControl.SetDBString(Information)
				+ ",D01201=" + DBControl.SetDBUTCDateTime(StartTime)
				+ ",D01202=" + DBControl.SetDBUTCDateTime(EndTime)
				+ ",D01901=" + DBControl.SetDBUTCDateTime(CreateTime)
				+ ",D01902=" + DBControl.SetDBUTCDateTime(UpdateTime)
				+ ",D01903=" + DBControl.SetDBInt(UpdateCount)
				+ " WHERE D01000 = " + DBControl.SetDBString(PhoneIncidentID)
				+ " and   D01903 = " + DBControl.SetDBInt(inUpCount);
		}


		/// <summary>
		/// テーブルのフィールドを初期化する
		/// </summary>
		void ClearRecord()
		{
			// Assigning Information below runs its setter, so the five packed properties are set
			// by decoding an empty string rather than being assigned directly here.
			this.PhoneIncidentID = GUID.GetGUID();
			this.ConsoleNotificationID = string.Empty;
			this.PhoneIncidentReason = PhoneIncidentReasonCode.Notification;
			this.PhoneCallType = PhoneCallTypeCode.Automatic;
			this.PhoneIncidentStatus = PhoneIncidentStatusCode.InProgress;
			this.PhoneNotificationID = string.Empty;
			this.Information = string.Empty;
			this.StartTime = UTCDateTime.InitialDateTime;
			this.EndTime = UTCDateTime.MaxDateTime;
			this.CreateTime = UTCDateTime.InitialDateTime;
			this.UpdateTime = UTCDateTime.InitialDateTime;
			this.UpdateCount = 0;
		}


		/// <summary>
		/// 現在カーソルのあるレコードの値をフィールドに設定する
		/// </summary>
		/// <param name="inSqlReader">セットするデータの入った所</param>
		void SetRecord(SqlDataReader inSqlReader)
		{
			// Columns are read by name, so their order in the SELECT does not matter, but every
			// column must be present. A custom SELECT that omits one makes the reader's indexer
			// throw.
			this.PhoneIncidentID = DBControl.GetDBString(inSqlReader["D01000"]);
			this.ConsoleNotificationID = DBControl.GetDBString(inSqlReader["D01001"]);
			// The three code columns go through GetDBString and int.Parse. A value that is not an
			// integer string throws FormatException, and the enum cast accepts any integer, even
			// one that matches no member.
			this.PhoneIncidentReason = (PhoneIncidentReasonCode)int.Parse(DBControl.GetDBString(inSqlReader["D01002"]));
			this.PhoneCallType = (PhoneCallTypeCode)int.Parse(DBControl.GetDBString(inSqlReader["D01003"]));
			this.PhoneIncidentStatus = (PhoneIncidentStatusCode)int.Parse(DBControl.GetDBString(inSqlReader["D01004"]));
			this.PhoneNotificationID = DBControl.GetDBString(inSqlReader["D01005"]);
			// This assignment decodes D01101 through the Information setter and fills UserIDs,
			// FromPhoneNumber, MaximumRetryCount, PhoneFailureReason and RetryIntervalMinutes.
			this.Information = DBControl.GetDBString(inSqlReader["D01101"]);
			this.StartTime = DBControl.GetDBUTCDateTime(inSqlReader["D01201"]);
			this.EndTime = DBControl.GetDBUTCDateTime(inSqlReader["D01202"]);
			this.CreateTime = DBControl.GetDBUTCDateTime(inSqlReader["D01901"]);
			this.UpdateTime = DBControl.GetDBUTCDateTime(inSqlReader["D01902"]);
			this.UpdateCount = DBControl.GetDBInt(inSqlReader["D01903"]);

		}
		#endregion



		#region Field
		/// <summary>
		/// PhoneIncidentID
		///	
		/// (PrimaryKey)
		/// BSTRX(UNICODE Base64Extenson)
		/// </summary>
		public string PhoneIncidentID { get; set; }

		/// <summary>
		/// ConsoleNotificationID
		///	
		/// BSTRX(UNICODE Base64Extenson)
		/// </summary>
		public string ConsoleNotificationID { get; set; }

		/// <summary>
		/// PhoneIncidentReason
		///	
		/// </summary>
		public PhoneIncidentReasonCode PhoneIncidentReason { get; set; }

		/// <summary>
		/// PhoneCallType
		///	
		/// </summary>
		public PhoneCallTypeCode PhoneCallType { get; set; }

		/// <summary>
		/// PhoneIncidentStatus
		///	
		/// </summary>
		public PhoneIncidentStatusCode PhoneIncidentStatus { get; set; }

		/// <summary>
		/// PhoneNotificationID
		///	
		/// BSTRX(UNICODE Base64Extenson)
		/// </summary>
		public string PhoneNotificationID { get; set; }

		/// <summary>
		/// D01101
		///	
		/// </summary>
		string Information
		{
			// The getter packs five values in a fixed order and returns the Base64Extension form
			// that is stored in D01101. The order is UserIDs as a nested plain BSTRX,
			// FromPhoneNumber, MaximumRetryCount, PhoneFailureReason as an int, then
			// RetryIntervalMinutes.
			get
			{
				BSTRX discardData = new BSTRX(5);
				discardData[0] = new BSTRX(UserIDs).Plain;
				discardData[1] = this.FromPhoneNumber;
				discardData[2] = this.MaximumRetryCount.ToString();
				discardData[3] = ((int)this.PhoneFailureReason).ToString();
				discardData[4] = RetryIntervalMinutes.ToString();
				return discardData.Base64Extension;
			}
			set
			{
				// The setter reads slots in the same order the getter writes them. Changing either
				// order breaks values already stored in the table.
				BSTRX discardData = new BSTRX(value ,BSTRX.StringStyle.Base64Extension);
				// 追加情報なし
				if(discardData.Items.Length == 0)
				{
					// These defaults apply when D01101 decodes to no items at all.
					UserIDs = new string[0];
					FromPhoneNumber = string.Empty;
					MaximumRetryCount = 0;
					this.PhoneFailureReason = PhoneFailureReasonCode.None;
					RetryIntervalMinutes = 0;
				}
				else
				{
					// Slot 0 holds a list of its own, so it is decoded again in Plain style to
					// recover the individual IDs.
					UserIDs = new BSTRX(discardData[0],BSTRX.StringStyle.Plain).Items;
					FromPhoneNumber = discardData[1];
					MaximumRetryCount = int.Parse(discardData[2]);
					this.PhoneFailureReason = (PhoneFailureReasonCode)int.Parse(discardData[3]);
					// A value with only four items leaves RetryIntervalMinutes at 0, so such
					// strings still load without error.
					if(discardData.Items.Length > 4)
					{
						RetryIntervalMinutes = int.Parse(discardData[4]);
					}
					else
					{
						RetryIntervalMinutes = 0;
					}
				}
			}
		}

		/// <summary>
		/// D01201
		///	
		/// </summary>
		public UTCDateTime StartTime { get; set; }

		/// <summary>
		/// D01202
		///	
		/// </summary>
		public UTCDateTime EndTime { get; set; }

		/// <summary>
		/// D01901
		///	作成日時
		/// </summary>
		public UTCDateTime CreateTime { get; private set; }

		/// <summary>
		/// D01902
		///	変更日時
		/// </summary>
		public UTCDateTime UpdateTime { get; private set; }

		/// <summary>
		/// D01903
		///	変更回数
		/// </summary>
		public int UpdateCount { get; private set; }


		/// <summary>
		/// UserIDs
		///	
		/// </summary>
		public string[] UserIDs { get; set; }

		/// <summary>
		/// FromPhoneNumber
		///	
		/// </summary>
		public string FromPhoneNumber { get; set; }

		public string EditFromPhoneNumber()
		{
			return FromPhoneNumber;
		}

		/// <summary>
		/// MaximumRetryCount
		///	再試行最大数
		/// </summary>
		public int MaximumRetryCount
		{
			get;
			set;
		}

		/// <summary>
		/// PhoneFailureReason
		///	
		/// </summary>
		public PhoneFailureReasonCode PhoneFailureReason { get; set; }

		/// <summary>
		/// RetryIntervalMinutes
		///	
		/// </summary>
		public int RetryIntervalMinutes { get; set; }
		#endregion

		/// <summary>
		/// This overload uses the CommandTimeout inherited from TBLBaseOwner.
		/// </summary>
		public static TBLPhoneIncident[] GetTBLPhoneIncidentPage(string inSelect ,int inRowNumber ,int inOffset,UCSDBConnectOwner inUCSDBConnectOwner)
		{
			return GetTBLPhoneIncidentPage(inSelect ,inRowNumber ,inOffset ,inUCSDBConnectOwner ,CommandTimeout);
		}
		public static TBLPhoneIncident[] GetTBLPhoneIncidentPage(string inSelect ,int inRowNumber ,int inOffset,UCSDBConnectOwner inUCSDBConnectOwner ,int inCommandTimeout)
		{
			System.Collections.Generic.List<TBLPhoneIncident> outlist = new System.Collections.Generic.List<TBLPhoneIncident>();

			// PageControl.GetPageControlSelectString rewrites inSelect using inRowNumber and
			// inOffset. Each row that comes back becomes an object through SetRecord, as in
			// doGetTBLPhoneIncidents.
			using(System.Data.SqlClient.SqlCommand cmd = TBLBaseOwner.GetSQLCommand(PageControl.GetPageControlSelectString(inSelect ,inRowNumber ,inOffset) ,inUCSDBConnectOwner ,inCommandTimeout))
			{
				using(System.Data.SqlClient.SqlDataReader sr = cmd.ExecuteReader())
				{
					while(sr.Read())
					{
						outlist.Add(new TBLPhoneIncident(sr));

						sr.NextResult();
					}
				}
			}
			// The method returns an empty array when the page holds no rows.
			return outlist.ToArray();
		}
	}
}
