/*
 * Reads rows of table E02T into objects and writes an object's properties back as literal SQL
 * text. The static select methods get a SqlCommand from the base class's GetSQLCommand, run it,
 * and build one instance per row through SetRecord. The instance methods Insert, Update and Delete
 * run INSERT, UPDATE and DELETE, and Update and Delete match the row on both E02000 and the
 * UpdateCount column E02903, so a row changed or removed by someone else matches nothing. Any
 * affected-row count other than one throws SQLNonQueryException. The detail fields travel packed
 * in the Information column, and EncodeString packs the whole record so that Restore_Insert and
 * Restore_Update can rebuild it and write it unchanged.
 */
using System;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// DTSS アップロード情報テーブルクラス
	/// </summary>
	public class TBLDTSUpload :  TBLBaseOwner
	{
		#region Constant

		/// <summary>
		///  Unique キー 指定セレクト（flagWait="0"）
		/// </summary>
		private const string c_UniqueSelect = "Select * From E02T Where E02000 = {0}";

		/// <summary>
		///  Unique キー 指定セレクト ロックあり（flagWait="0"）
		/// </summary>
		private const string c_UniqueSelectLock = "Select * From E02T with (UPDLOCK) Where E02000 = {0}";

		/// <summary>
		///  Url Id用エンコードキー
		/// </summary>
		private const string c_EncodeKey = "ENCODE_KEY_PLACEHOLDER";

		#endregion

		#region Fild

		/// <summary>
		/// ファイル名 16進数文字列　キャッシュ
		/// </summary>
		public string m_FileName_HEX = null;

		/// <summary>
		/// PropertyAllowDownload キャッシュ
		/// </summary>
		private bool m_AllowDownload;

		#endregion

		#region 指定項目セレクト

		/// <summary>
		/// 指定項目のセレクトです。
		///	</summary>
		///	<param name="inSelect">セレクト文（"select * from ..." の形式で記述する）</param>
		///	<param name="inUCSDBConnectOwner">コネクト済みのインスタンス</param>
		/// <returns>DTSS アップロード情報テーブルクラスのレコード配列</returns>
		public static TBLDTSUpload[] GetTBLDTSUploads( string inSelect , UCSDBConnectOwner inUCSDBConnectOwner)
		{
			// Passes no timeout, so the base GetSQLCommand overload without a timeout decides the
			// limit. The select text is run as given, and SetRecord reads each E02T column by
			// name, so the query must return every column it reads.
			return doGetTBLDTSUploads( GetSQLCommand( inSelect , inUCSDBConnectOwner ) );
		}

		/// <summary>
		/// コマンドタイアムアウト付き指定項目のセレクトです。
		///	</summary>
		///	<param name="inSelect">セレクト文（"select * from ..." の形式で記述する）</param>
		///	<param name="inUCSDBConnectOwner">コネクト済みのインスタンス</param>
		///	<param name="inCommandTimeout">コマンドタイムアウト秒数</param>
		/// <returns>DTSS アップロード情報テーブルクラスのレコード配列</returns>
		public static TBLDTSUpload[] GetTBLDTSUploads( string inSelect , UCSDBConnectOwner inUCSDBConnectOwner , int inCommandTimeout )
		{
			// Same as the overload above, but the command gets the given timeout in seconds.
			return doGetTBLDTSUploads( GetSQLCommand( inSelect , inUCSDBConnectOwner , inCommandTimeout ) );
		}

		/// <summary>
		/// 指定項目のセレクトです。
		///	</summary>
		///	<param name="inSelect">セレクト文（"select * from ..." の形式で記述する）</param>
		///	<param name="inUCSDBTransactionOwner">コネクト済みのインスタンス</param>
		/// <returns>DTSS アップロード情報テーブルクラスのレコード配列</returns>
		public static TBLDTSUpload[] GetTBLDTSUploads( string inSelect , UCSDBTransactionOwner inUCSDBTransactionOwner)
		{
			// The command is built from the transaction owner, so the select takes part in the
			// caller's open transaction and can see rows that transaction has not yet committed.
			return doGetTBLDTSUploads( GetSQLCommand( inSelect , inUCSDBTransactionOwner ) );
		}

		/// <summary>
		/// コマンドタイムアウト付き指定項目のセレクトです。
		///	</summary>
		///	<param name="inSelect">セレクト文（"select * from ..." の形式で記述する）</param>
		///	<param name="inUCSDBTransactionOwner">コネクト済みのインスタンス</param>
		///	<param name="inCommandTimeout">コマンドタイムアウト秒数</param>
		/// <returns>DTSS アップロード情報テーブルクラスのレコード配列</returns>
		public static TBLDTSUpload[] GetTBLDTSUploads( string inSelect , UCSDBTransactionOwner inUCSDBTransactionOwner , int inCommandTimeout )
		{
			// Transaction version with an explicit command timeout in seconds.
			return doGetTBLDTSUploads( GetSQLCommand( inSelect , inUCSDBTransactionOwner , inCommandTimeout ) );
		}

		/// <summary>
		/// コマンドからのセレクト
		/// </summary>
		/// <param name="incmd">コマンド</param>
		/// <returns>DTSS アップロード情報テーブルクラスのレコード配列</returns>
		private static TBLDTSUpload[] doGetTBLDTSUploads( SqlCommand incmd )
		{
			// オブジェクト配列作成
			System.Collections.Generic.List<TBLDTSUpload> aList = new System.Collections.Generic.List<TBLDTSUpload> ();

			// 結果のセットを eSearch
			using( SqlDataReader eSearch = incmd.ExecuteReader () )
			{
				// 次のレコードに移動
				while( eSearch.Read () )
				{
					// オブジェクト作成し、追加
					TBLDTSUpload objA = new TBLDTSUpload ( eSearch );
					// Each row the reader returns becomes one object, filled by the SqlDataReader
					// constructor through SetRecord. A query that returns no rows gives an empty
					// array, never null.
					aList.Add ( objA );
				}
			}

			// オブジェクト配列クラス返します
			return aList.ToArray ();
		}

		#endregion

		#region Unique キーセレクト

		/// <summary>
		/// Unique キーの指定項目のセレクトです。
		///	</summary>
		///	<param name="inUCSDBConnectOwner">コネクト済みのインスタンス</param>
		///	<param name="inPrimaryKey">プライマリーキー</param>
		/// <returns>DTSS アップロード情報テーブルクラスのレコード or null</returns>
		public static TBLDTSUpload GetTBLDTSUpload( UCSDBConnectOwner inUCSDBConnectOwner , string inPrimaryKey )
		{
			// The key goes through DBTableSQLBase.SetDBString before it is formatted into
			// c_UniqueSelect, so it is written as a SQL string literal in the WHERE clause. If no
			// row matches, the result is null.
			return doGetTBLDTSUpload( GetSQLCommand( string.Format( c_UniqueSelect , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBConnectOwner ) );
		}

		/// <summary>
		/// コマンドタイアムアウト付き Unique キーの指定項目のセレクトです。
		///	</summary>
		///	<param name="inUCSDBConnectOwner">コネクト済みのインスタンス</param>
		///	<param name="inPrimaryKey">プライマリーキー</param>
		///	<param name="inCommandTimeout">コマンドタイムアウト秒数</param>
		/// <returns>DTSS アップロード情報テーブルクラスのレコード or null</returns>
		public static TBLDTSUpload GetTBLDTSUpload( UCSDBConnectOwner inUCSDBConnectOwner , string inPrimaryKey , int inCommandTimeout )
		{
			// Same primary-key lookup with an explicit command timeout.
			return doGetTBLDTSUpload( GetSQLCommand( string.Format( c_UniqueSelect , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBConnectOwner , inCommandTimeout ) );
		}

		/// <summary>
		/// Unique キーの指定項目のセレクトです。
		///	</summary>
		///	<param name="inUCSDBTransactionOwner">コネクト済みのインスタンス</param>
		///	<param name="inPrimaryKey">プライマリーキー</param>
		/// <returns>DTSS アップロード情報テーブルクラスのレコード or null</returns>
		public static TBLDTSUpload GetTBLDTSUpload( UCSDBTransactionOwner inUCSDBTransactionOwner , string inPrimaryKey )
		{
			// Primary-key lookup that runs inside the caller's transaction, with no explicit
			// timeout.
			return doGetTBLDTSUpload( GetSQLCommand( string.Format( c_UniqueSelect , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBTransactionOwner ) );
		}

		/// <summary>
		/// コマンドタイアムアウト付き Unique キーの指定項目のセレクトです。
		///	</summary>
		///	<param name="inUCSDBTransactionOwner">コネクト済みのインスタンス</param>
		///	<param name="inPrimaryKey">プライマリーキー</param>
		///	<param name="inCommandTimeout">コマンドタイムアウト秒数</param>
		/// <returns>DTSS アップロード情報テーブルクラスのレコード or null</returns>
		public static TBLDTSUpload GetTBLDTSUpload( UCSDBTransactionOwner inUCSDBTransactionOwner , string inPrimaryKey , int inCommandTimeout )
		{
			// Primary-key lookup inside the caller's transaction with an explicit timeout.
			return doGetTBLDTSUpload( GetSQLCommand( string.Format( c_UniqueSelect , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBTransactionOwner , inCommandTimeout ) );
		}

		/// <summary>
		/// Unique キーの指定項目のセレクト ロック付きです。
		///	</summary>
		///	<param name="inUCSDBTransactionOwner">コネクト済みのインスタンス</param>
		///	<param name="inPrimaryKey">プライマリーキー</param>
		/// <returns>DTSS アップロード情報テーブルクラスのレコード or null</returns>
		public static TBLDTSUpload GetTBLDTSUploadWithLock( UCSDBTransactionOwner inUCSDBTransactionOwner , string inPrimaryKey )
		{
			// c_UniqueSelectLock adds the SQL Server UPDLOCK hint. Inside a transaction, the
			// update lock on the row is held until that transaction commits or rolls back. This
			// lets a read followed by Update in the same transaction block other UPDLOCK readers
			// of the same key in the meantime. For this reason the lock variant is offered only
			// for transaction owners.
			return doGetTBLDTSUpload( GetSQLCommand( string.Format( c_UniqueSelectLock , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBTransactionOwner ) );
		}

		/// <summary>
		/// コマンドタイアムアウト付き Unique キーの指定項目のセレクト ロック付きです。
		///	</summary>
		///	<param name="inUCSDBTransactionOwner">コネクト済みのインスタンス</param>
		///	<param name="inPrimaryKey">プライマリーキー</param>
		///	<param name="inCommandTimeout">コマンドタイムアウト秒数</param>
		/// <returns>DTSS アップロード情報テーブルクラスのレコード or null</returns>
		public static TBLDTSUpload GetTBLDTSUploadWithLock( UCSDBTransactionOwner inUCSDBTransactionOwner , string inPrimaryKey , int inCommandTimeout )
		{
			// Locking lookup with an explicit command timeout. The lock lasts as long as in the
			// overload above.
			return doGetTBLDTSUpload( GetSQLCommand( string.Format( c_UniqueSelectLock , DBTableSQLBase.SetDBString( inPrimaryKey ) ) , inUCSDBTransactionOwner , inCommandTimeout ) );
		}

		/// <summary>
		/// コマンドからの Unique セレクト
		/// </summary>
		/// <param name="incmd">コマンド</param>
		/// <returns>DTSS アップロード情報テーブルクラスのレコード or null</returns>
		private static TBLDTSUpload doGetTBLDTSUpload( SqlCommand incmd )
		{
			// オブジェクト初期化
			// 結果のセットを eSearch
			using( SqlDataReader eSearch = incmd.ExecuteReader () )
			{
				// 実行結果の行数を確認
				if ( eSearch.HasRows == false )
				{
					// An empty result set returns null before any read is tried.
					return null ;
				}

				// 次のレコードに移動
				if ( eSearch.Read () == false )
				{
					// Only the first row is turned into an object, and any further rows are left
					// unread. A failed Read also gives null.
					return null ;
				}

				// オブジェクト作成
				return new TBLDTSUpload ( eSearch ) ;
			}
		}

		#endregion

		#region Insert

		/// <summary>
		/// テーブル追加を行います。　SQlCommand を使用した方法です。
		/// 
		///　実行前に、CreateTime, UpdateTime は設定されます。
		///	
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">コネクト済みのトランザクションインスタンス</param>
		/// <returns>なし</returns>
		public void Insert( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			// Uses the base class's CommandTimeout value as the timeout.
			Insert( inUCSDBTransactionOwner , CommandTimeout );
		}

        /// <summary>
        /// テーブル追加を行います。　SQlCommand を使用した方法です。　コマンドタイムアウト設定付き
		/// 
		///　実行前に、CreateTime, UpdateTime は設定されます。
		///	
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">コネクト済みのトランザクションインスタンス</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト秒数</param>
        /// <returns>なし</returns>
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
		{

			// Insert SQl 実行
			using( SqlCommand cmd = GetSQLCommand ( InsertSQL() , inUCSDBTransactionOwner , inCommandTimeout ) )
			{
				// InsertSQL stamps CreateTime with the current UTC time and copies that time into
				// UpdateTime before the text is built, so both properties have changed even if the
				// execution below fails. doGetInsertSQL lists 35 columns and 35 values in the same
				// order, and a column added to one list must be added at the same place in the
				// other. E02202 and E02222 are filled from the derived UploadStartYYYYMM and
				// UploadEndYYYYMM, and SetRecord does not read them back.
				int iUpCount = cmd.ExecuteNonQuery () ;

				// 処理結果を確認
				if ( iUpCount != 1 )
				{
					// Exactly one inserted row counts as success, and any other count is reported
					// together with the count it got.
					throw new SQLNonQueryException ( "Insert Error : UpCount=" + iUpCount.ToString () ) ;
				}
			}
		}

		/// <summary>
		/// InsertSql を作成して返します。
		/// </summary>
		/// <returns>INSERT SQL 文</returns>
		private string InsertSQL()
		{
			// CreateTime 更新
			CreateTime = UTCDateTime.NowDateTime;

			// UpdateTime 更新
			UpdateTime.DateTime = CreateTime.DateTime;

			// SQL 作成し返します。
			return doGetInsertSQL ();
		}

		/// <summary>
		/// InsertSQL文を作成して返します。
		/// </summary>
		/// <returns>SQLコマンドSTRING型変数</returns>
		private string doGetInsertSQL()
		{
			// InsertSQL 作成
			return "insert into E02T"
				+" (E02000,E02001,E02002,E02003,E02004"
				+",E02100,E02110,E02111,E02112,E02113"
				+",E02114,E02115,E02116,E02200,E02201"
				+",E02202,E02203,E02210,E02211,E02212"
				+",E02220,E02221,E02222,E02300,E02310"
				+",E02311,E02400,E02410,E02420,E02421"
				+",E02430,E02900,E02901,E02902,E02903" 
				+") values ("
				+ DBTableSQLBase.SetDBString(UploadID)
				+ "," + DBTableSQLBase.SetDBString(DatasetID)
				+ "," + DBTableSQLBase.SetDBInt((int)DTSUploadAgentType)
				+ "," + DBTableSQLBase.SetDBInt((int)DTSDatasetType)
				+ "," + DBTableSQLBase.SetDBString(UserID)
				+ "," + DBTableSQLBase.SetDBString(HostID)
				+ "," + DBTableSQLBase.SetDBLong(FileLength)
				+ "," + DBTableSQLBase.SetDBString(FileID)
				+ "," + DBTableSQLBase.SetDBString(FileName_HEX)
				+ "," + DBTableSQLBase.SetDBUTCDateTime(FileCreateTime)
				+ "," + DBTableSQLBase.SetDBUTCDateTime(FileUpdateTime)
				+ "," + DBTableSQLBase.SetDBLong(UploadPosition)
				+ "," + DBTableSQLBase.SetDBLong(UploadLength)
				+ "," + DBTableSQLBase.SetDBInt((int)DTSUploadStatus)
				+ "," + DBTableSQLBase.SetDBUTCDateTime(UploadStartTime)
				+ "," + DBTableSQLBase.SetDBString(UploadStartYYYYMM)
				+ "," + DBTableSQLBase.SetDBBoolString(AllowPipelineDownload)
				+ "," + DBTableSQLBase.SetDBUTCDateTime(UploadBeatTime)
				+ "," + DBTableSQLBase.SetDBUTCDateTime(UploadTimeoutOccurredTime)
				+ "," + DBTableSQLBase.SetDBUTCDateTime(UploadTimeoutNextTime)
				+ "," + DBTableSQLBase.SetDBInt(UploadProgress)
				+ "," + DBTableSQLBase.SetDBUTCDateTime(UploadEndTime)
				+ "," + DBTableSQLBase.SetDBString_Null(UploadEndYYYYMM)
				+ "," + DBTableSQLBase.SetDBBoolString(AllowDownload)
				+ "," + DBTableSQLBase.SetDBUTCDateTime(AnonymousDownloadAuthorizationTime)
				+ "," + DBTableSQLBase.SetDBUTCDateTime(AnonymousDownloadExpireTime)
				+ "," + DBTableSQLBase.SetDBInt((int)DTSRemoveRequest)
				+ "," + DBTableSQLBase.SetDBUTCDateTime(DataExpireTime)
				+ "," + DBTableSQLBase.SetDBUTCDateTime(DataRemoveOrderTime)
				+ "," + DBTableSQLBase.SetDBUTCDateTime(DataRemoveEndTime)
				+ "," + DBTableSQLBase.SetDBBoolString_Null(NoRemove)
				+ "," + DBTableSQLBase.SetDBString(Information)
				+ "," + DBTableSQLBase.SetDBUTCDateTime(CreateTime)
				+ "," + DBTableSQLBase.SetDBUTCDateTime(UpdateTime)
				+ "," + DBTableSQLBase.SetDBInt(UpdateCount)
				+ ")";
		}

		#endregion

		#region Update

		/// <summary>
		/// テーブル更新を行います。　SQlCommand を使用した方法です。
		/// 
		///　実行前に、UpdateTime, UpdateCount は設定されます。
		///	
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">コネクト済みのトランザクションインスタンス</param>
		/// <returns>なし</returns>
		public void Update( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			// Uses the UpdateCount the object holds now, which is the value loaded from the row
			// unless it has been changed since. The update then succeeds only if the stored E02903
			// still equals that value.
			Update( inUCSDBTransactionOwner , UpdateCount , CommandTimeout );
		}

		/// <summary>
		/// テーブル更新を行います。　SQlCommand を使用した方法です。
		/// 
		///　実行前に、UpdateTime, UpdateCount は設定されます。
		///	
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">コネクト済みのトランザクションインスタンス</param>
		/// <param name="inUpCount">更新しようとしているオブジェクトの更新回数</param>
		/// <returns>なし</returns>
		/// <exception cref="lorrevia.com.Bridge.DB.SQLNonQueryException">ExecuteNonQuery() の値が戻り値が想定値と異なる場合</exception>
		/// <exception cref="System.Data.SqlClient.SqlException">SQLのエラー</exception>
		public void Update( UCSDBTransactionOwner inUCSDBTransactionOwner , int inUpCount )
		{
			// The caller can give the count the row is expected to hold. That count goes only into
			// the WHERE clause, while the SET clause writes the object's own incremented count.
			Update( inUCSDBTransactionOwner , inUpCount , CommandTimeout );
		}

		/// <summary>
		/// テーブル更新を行います。　SQlCommand を使用した方法です。
		/// 
		///　実行前に、UpdateTime, UpdateCount は設定されます。
		///	
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">コネクト済みのトランザクションインスタンス</param>
		/// <param name="inUpCount">更新しようとしているオブジェクトの更新回数</param>
		///	<param name="inCommandTimeout">コマンドタイムアウト秒数</param>
		/// <returns>なし</returns>
		/// <exception cref="lorrevia.com.Bridge.DB.SQLNonQueryException">ExecuteNonQuery() の値が戻り値が想定値と異なる場合</exception>
		///	<exception cref="System.Data.SqlClient.SqlException">SQLのエラー</exception>
		public void Update( UCSDBTransactionOwner inUCSDBTransactionOwner , int inUpCount , int inCommandTimeout)
		{

			// 突発的なエラーのため、
			// 戻る場合のため、
			// RetCount等を退避
			// 更新には影響ない
			int iRetCount = UpdateCount ;
			// UpdateSQL replaces UpdateTime and increments UpdateCount before the command runs.
			// Both old values are kept here so they can be put back if the update does not take
			// effect. UpdateTime is copied into a new UTCDateTime so the saved value does not
			// depend on the object UpdateTime refers to.
			UTCDateTime i_RetUpdTime = new UTCDateTime(UpdateTime.DateTime) ;

			// Trace: loaded with count 4, UpdateSQL raises UpdateCount to 5 and builds "SET ...
			// E02903=5 WHERE E02000=<id> and E02903=4". If another writer has already moved the
			// row to 5, or deleted it, zero rows change. The object then returns to count 4 with
			// its old UpdateTime, so a retry after reloading starts from a consistent state. The
			// catch block below restores the same two values for SQL errors as well, and then
			// rethrows the original exception.
			try
			{
				// Update SQl 実行
				using( SqlCommand cmd = GetSQLCommand ( UpdateSQL ( inUpCount ) , inUCSDBTransactionOwner , inCommandTimeout ) )
				{
					// E02000 is used only in the WHERE clause and never in SET, so this statement
					// cannot change the key. UploadID is also read-only from outside the class.
					int iUpCount = cmd.ExecuteNonQuery () ;

					// 処理結果を確認
					if ( iUpCount != 1 )
					{
						// 更新回数戻す
						UpdateCount = iRetCount ;

						// 更新時刻戻す
						UpdateTime = i_RetUpdTime ;

						// This exception is also caught by the catch block below. That block
						// restores the same values again and rethrows this exception unchanged.
						throw new SQLNonQueryException ( "Update Error : UpCount=" + iUpCount.ToString () ) ;
					}
				}
			}
			catch
			{
				// 更新回数戻す
				UpdateCount = iRetCount ;

				// 更新時刻戻す
				UpdateTime = i_RetUpdTime ;

				// 元の例外処理へ
				throw ;
			}
		}

		/// <summary>
		/// UpdateSql を作成して返します。
		/// </summary>
		/// <param name="inUpCount">更新しようとしているオブジェクトの更新回数</param>
		/// <returns>UPDATE SQL 文</returns>
		private string UpdateSQL ( int inUpCount )
		{
			// UpdateCount 更新
			UpdateCount ++  ;

			// UpdateTime 更新
			UpdateTime = UTCDateTime.NowDateTime;

			// SQL 作成し返します。
			return doGetUpdateSQL ( inUpCount );
		}

		/// <summary>
		/// UpdateSQL文を作成して返します。
		/// </summary>
		/// <param name="inUpCount">更新しようとしているオブジェクトの更新回数</param>
		/// <returns>SQLコマンドSTRING型変数</returns>
		private string doGetUpdateSQL( int inUpCount )
		{
			// UpdateSQL 作成
			return 
					"UPDATE E02T SET"
					+ " E02001=" + DBTableSQLBase.SetDBString(DatasetID)
					+ ",E02002=" + DBTableSQLBase.SetDBInt((int)DTSUploadAgentType)
					+ ",E02003=" + DBTableSQLBase.SetDBInt((int)DTSDatasetType)
					+ ",E02004=" + DBTableSQLBase.SetDBString(UserID)
					+ ",E02100=" + DBTableSQLBase.SetDBString(HostID)
					+ ",E02110=" + DBTableSQLBase.SetDBLong(FileLength)
					+ ",E02111=" + DBTableSQLBase.SetDBString(FileID)
					+ ",E02112=" + DBTableSQLBase.SetDBString(FileName_HEX)
					+ ",E02113=" + DBTableSQLBase.SetDBUTCDateTime(FileCreateTime)
					+ ",E02114=" + DBTableSQLBase.SetDBUTCDateTime(FileUpdateTime)
					+ ",E02115=" + DBTableSQLBase.SetDBLong(UploadPosition)
					+ ",E02116=" + DBTableSQLBase.SetDBLong(UploadLength)
					+ ",E02200=" + DBTableSQLBase.SetDBInt((int)DTSUploadStatus)
					+ ",E02201=" + DBTableSQLBase.SetDBUTCDateTime(UploadStartTime)
					+ ",E02202=" + DBTableSQLBase.SetDBString(UploadStartYYYYMM)
					+ ",E02203=" + DBTableSQLBase.SetDBBoolString(AllowPipelineDownload)
					+ ",E02210=" + DBTableSQLBase.SetDBUTCDateTime(UploadBeatTime)
					+ ",E02211=" + DBTableSQLBase.SetDBUTCDateTime(UploadTimeoutOccurredTime)
					+ ",E02212=" + DBTableSQLBase.SetDBUTCDateTime(UploadTimeoutNextTime)
					+ ",E02220=" + DBTableSQLBase.SetDBInt(UploadProgress)
					+ ",E02221=" + DBTableSQLBase.SetDBUTCDateTime(UploadEndTime)
					+ ",E02222=" + DBTableSQLBase.SetDBString_Null(UploadEndYYYYMM)
					+ ",E02300=" + DBTableSQLBase.SetDBBoolString(AllowDownload)
					+ ",E02310=" + DBTableSQLBase.SetDBUTCDateTime(AnonymousDownloadAuthorizationTime)
					+ ",E02311=" + DBTableSQLBase.SetDBUTCDateTime(AnonymousDownloadExpireTime)
					+ ",E02400=" + DBTableSQLBase.SetDBInt((int)DTSRemoveRequest)
					+ ",E02410=" + DBTableSQLBase.SetDBUTCDateTime(DataExpireTime)
					+ ",E02420=" + DBTableSQLBase.SetDBUTCDateTime(DataRemoveOrderTime)
					+ ",E02421=" + DBTableSQLBase.SetDBUTCDateTime(DataRemoveEndTime)
					+ ",E02430=" + DBTableSQLBase.SetDBBoolString_Null(NoRemove)
					+ ",E02900=" + DBTableSQLBase.SetDBString(Information)
					+ ",E02901=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime)
					+ ",E02902=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime)
					+ ",E02903=" + DBTableSQLBase.SetDBInt(UpdateCount)
					+ " WHERE E02000 = " + DBTableSQLBase.SetDBString(UploadID)
					+ " and   E02903 = " + DBTableSQLBase.SetDBInt(inUpCount);
		}

		#endregion

		#region Delete

		/// <summary>
		/// テーブル削除を行います。　SQlCommand を使用した方法です。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">コネクト済みのトランザクションインスタンス</param>
		/// <returns>なし</returns>
		public void Delete( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			// Deletes only if the stored E02903 still equals the UpdateCount this object holds,
			// and uses the base CommandTimeout.
			Delete( inUCSDBTransactionOwner , UpdateCount , CommandTimeout  );
		}

		/// <summary>
		/// テーブル削除を行います。　SQlCommand を使用した方法です。
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">コネクト済みのトランザクションインスタンス</param>
		/// <param name="inUpCount">更新しようとしているオブジェクトの更新回数</param>
		/// <returns>なし</returns>
		public void Delete( UCSDBTransactionOwner inUCSDBTransactionOwner , int inUpCount )
		{
			// Lets the caller give the expected update count instead of the object's own value.
			Delete( inUCSDBTransactionOwner , inUpCount , CommandTimeout  );
		}


		/// <summary>
		/// テーブル削除を行います。　SQlCommand を使用した方法です。　タイアウト付き
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">コネクト済みのトランザクションインスタンス</param>
		/// <param name="inUpCount">更新しようとしているオブジェクトの更新回数</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト秒数</param>
		/// <returns>なし</returns>
		/// <exception cref="lorrevia.com.Bridge.DB.SQLNonQueryException">ExecuteNonQuery() の値が戻り値が想定値と異なる場合</exception>
		/// <exception cref="System.Data.SqlClient.SqlException">SQLのエラー</exception>
		public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
		{
			// Delete 実行
			using (var objComm = GetSQLCommand("Delete from E02T WHERE E02000 = " + DBTableSQLBase.SetDBString(UploadID)
																  + " and E02903 = " + DBTableSQLBase.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
			{
				
				// The row is removed only when both the key and the update count match. Nothing on
				// the object is changed, whether or not the delete succeeds.
				int iUpCount = objComm.ExecuteNonQuery();

				// 処理結果を確認
				if (iUpCount != 1)
				{
					// Zero rows means the row is gone or its update count has moved on. Either
					// case is reported as a count other than one.
					throw new SQLNonQueryException("Delete Error : UpCount=" + iUpCount.ToString());
				}
			}
		}

		#endregion

		#region UnDo Insert

		/// <summary>
		/// Restore Insert 復旧する処理を行います
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">コネクト済みのトランザクションインスタンス</param>
		/// <param name="inUploadID"></param>
		/// <param name="inEncodeString">ウェブサーバ復旧用エンコード文字列</param>
		/// <returns>なし</returns>
		/// <exception cref="lorrevia.com.Bridge.DB.SQLNonQueryException">ExecuteNonQuery() の値が戻り値が想定値と異なる場合</exception>
		/// <exception cref="System.Data.SqlClient.SqlException">SQLのエラー</exception>
		public void Restore_Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, string inUploadID, string inEncodeString)
		{
			// Record 設定
			doSetEncodeString ( inUploadID , inEncodeString );

			// Insert 実行
			using( SqlCommand objComm = GetSQLCommand ( doGetInsertSQL () , inUCSDBTransactionOwner , CommandTimeout ) )
			{
				
				// doSetEncodeString first replaces every column value with the decoded one. Then
				// doGetInsertSQL is called directly rather than through InsertSQL, so the decoded
				// CreateTime and UpdateTime are written as they are instead of being stamped with
				// the current time.
				int iUpCount = objComm.ExecuteNonQuery () ;

				// 処理結果を確認
				if ( iUpCount != 1 )
				{
					// Exactly one inserted row counts as success, and any other count throws.
					throw new SQLNonQueryException ( "Restore Insert Error : UpCount=" + iUpCount.ToString () ) ;
				}
			}
		}

		/// <summary>
		/// Restore Update 復旧する処理を行います
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">コネクト済みのトランザクションインスタンス</param>
		/// <param name="inUploadID"></param>
		/// <param name="inEncodeString">ウェブサーバ復旧用エンコード文字列</param>
		/// <returns>なし</returns>
		/// <exception cref="lorrevia.com.Bridge.DB.SQLNonQueryException">ExecuteNonQuery() の値が戻り値が想定値と異なる場合</exception>
		/// <exception cref="System.Data.SqlClient.SqlException">SQLのエラー</exception>
		public void Restore_Update(UCSDBTransactionOwner inUCSDBTransactionOwner, string inUploadID, string inEncodeString)
		{

			// 更新回数設定
			int iUpdateCount = UpdateCount;

			// The current UpdateCount is captured before decoding overwrites it. The WHERE clause
			// therefore matches the count this object held, while SET writes the decoded count.
			// Example: object loaded with count 7, encoded string carrying 9, gives "SET ...
			// E02903=9 WHERE ... E02903=7". doGetUpdateSQL is called directly, so neither
			// increment nor timestamp is applied.
			doSetEncodeString(inUploadID, inEncodeString);

			// Update SQl 実行
			using( SqlCommand objComm = GetSQLCommand ( doGetUpdateSQL ( iUpdateCount ) , inUCSDBTransactionOwner , CommandTimeout ) )
			{
				// Zero rows means the stored row no longer has the count captured before decoding.
				int iUpCount = objComm.ExecuteNonQuery () ;

				// 処理結果を確認
				if ( iUpCount != 1 )
				{
					// Exactly one updated row counts as success, and any other count throws.
					throw new SQLNonQueryException ( "Restore Update Error : UpCount=" + iUpCount.ToString () ) ;
				}
			}
		}

		/// <summary>
		/// 情報エンコード/デコード作業
		/// </summary>
		/// <param name="inUploadID"></param>
		/// <param name="inEncodeString">エンコードされた文字列</param>
		private void doSetEncodeString(string inUploadID, string inEncodeString)
		{

			// Encode 文字列を解読
			BSTRX bstrx = new BSTRX(new CryptoP2(c_EncodeKey).Decode(inEncodeString), BSTRX.StringStyle.Plain);


			// Record 設定
			UploadID = bstrx[0];
			// Items are read by fixed position from 0 to 32, the same positions EncodeString
			// writes, so the two must be changed together. int.Parse, long.Parse and bool.Parse
			// throw FormatException on text they cannot read, which leaves the object partly
			// overwritten.
			DatasetID = bstrx[1];
			// Casting an int to an enum in C# accepts any integer, so a code with no named member
			// passes through without error.
			DTSUploadAgentType = (DTSUploadAgentTypeCode)int.Parse(bstrx[2]);
			DTSDatasetType = (DTSDatasetTypeCode)int.Parse(bstrx[3]);
			UserID = bstrx[4];
			HostID = bstrx[5];
			FileLength = long.Parse(bstrx[6]);
			FileID = bstrx[7];
			// FileName_HEX has no setter, so the cache field is written directly. The getter then
			// returns this decoded value instead of computing one from FileName.
			m_FileName_HEX = bstrx[8];
			// Times come back from the strings that EncodeString produced with
			// SaveDateTimeWithMillisec, so milliseconds are kept.
			FileCreateTime = new UTCDateTime(bstrx[9]);
			FileUpdateTime = new UTCDateTime(bstrx[10]);
			UploadPosition = long.Parse(bstrx[11]);
			UploadLength = long.Parse(bstrx[12]);
			DTSUploadStatus = (DTSUploadStatusCode)int.Parse(bstrx[13]);
			UploadStartTime = new UTCDateTime(bstrx[14]);
			// bool.ToString writes "True" or "False", which bool.Parse accepts without regard to
			// case.
			AllowPipelineDownload = bool.Parse(bstrx[15]);
			UploadBeatTime = new UTCDateTime(bstrx[16]);
			UploadTimeoutOccurredTime = new UTCDateTime(bstrx[17]);
			UploadTimeoutNextTime = new UTCDateTime(bstrx[18]);
			UploadProgress = int.Parse(bstrx[19]);
			UploadEndTime = new UTCDateTime(bstrx[20]);
			// The AllowDownload setter clears both anonymous-download times and the password when
			// it gets false. Those times are therefore set after it, on the next two lines. The
			// password comes back when Information is assigned further down. Moving this line
			// below those assignments would wipe the restored values.
			AllowDownload = bool.Parse(bstrx[21]);
			AnonymousDownloadAuthorizationTime = new UTCDateTime(bstrx[22]);
			AnonymousDownloadExpireTime = new UTCDateTime(bstrx[23]);
			DTSRemoveRequest = (DTSRemoveRequestCode)int.Parse(bstrx[24]);
			DataExpireTime = new UTCDateTime(bstrx[25]);
			DataRemoveOrderTime = new UTCDateTime(bstrx[26]);
			DataRemoveEndTime = new UTCDateTime(bstrx[27]);
			// NoRemove comes from bool.ToString in EncodeString, so the value is always "True" or
			// "False" here.
			NoRemove = bool.Parse(bstrx[28]);
			// Assigning Information runs its setter, which unpacks the detail fields from the
			// packed string, including the anonymous-download password.
			Information = bstrx[29];
			CreateTime = new UTCDateTime(bstrx[30]);
			UpdateTime = new UTCDateTime(bstrx[31]);
			// The decoded UpdateCount is the value the restore writes into E02903. Restore_Update
			// matches against the count captured before this line.
			UpdateCount = int.Parse(bstrx[32]);
		}

		#endregion

		#region New, Clear , SetRecord

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TBLDTSUpload()
		{
			// オブジェクト初期化
			ClearRecord ( null ) ;

		}

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TBLDTSUpload(string inUploadID)
        {
            // オブジェクト初期化
            ClearRecord(inUploadID);

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inSqlReader">SQLのリード情報</param>
        public TBLDTSUpload(SqlDataReader inSqlReader)
		{
			// オブジェクト初期化
			SetRecord ( inSqlReader ) ;

		}

		/// <summary>
		/// Record 初期化
		/// </summary>
		private void ClearRecord(string inUploadID)
		{
			// 初期化

			if (string.IsNullOrEmpty(inUploadID))
				UploadID = GUID.GetGUID();
			else
				UploadID = inUploadID;
			// Values used when no row is loaded. When the given ID is null or empty, UploadID gets
			// a new GUID from GUID.GetGUID. DTSStorageAccessType and S3ServerSideEncoding are not
			// set here and keep their C# defaults.
			DatasetID = string.Empty;
			DTSUploadAgentType = DTSUploadAgentTypeCode.WindowsCommand;
			DTSDatasetType = DTSDatasetTypeCode.Standard;
			UserID = string.Empty;
			HostID = string.Empty;
			FileLength = 0;
			FileID = string.Empty;
			// A null cache makes the FileName_HEX getter compute the value from FileName the first
			// time it is read.
			m_FileName_HEX = null;
			FileCreateTime = UTCDateTime.InitialDateTime;
			FileUpdateTime = UTCDateTime.InitialDateTime;
			UploadPosition = 0;
			UploadLength = 0;
			DTSUploadStatus = DTSUploadStatusCode.Uploading;
			UploadStartTime = UTCDateTime.InitialDateTime;
			AllowPipelineDownload = false;
			UploadBeatTime = UTCDateTime.InitialDateTime;
			UploadTimeoutOccurredTime = UTCDateTime.InitialDateTime;
			// The timeout check time and the three data-removal times start at
			// UTCDateTime.MaxDateTime, while the other times start at InitialDateTime.
			UploadTimeoutNextTime = UTCDateTime.MaxDateTime;
			UploadProgress = 0;
			UploadEndTime = UTCDateTime.InitialDateTime;
			// Setting false through the property also clears the anonymous-download times and the
			// password. The lines below then set the same values again.
			AllowDownload = false;
			AnonymousDownloadAuthorizationTime = UTCDateTime.InitialDateTime;
			AnonymousDownloadExpireTime = UTCDateTime.InitialDateTime;
			DTSRemoveRequest = DTSRemoveRequestCode.NoRequest;
			DataExpireTime = UTCDateTime.MaxDateTime;
			DataRemoveOrderTime = UTCDateTime.MaxDateTime;
			DataRemoveEndTime = UTCDateTime.MaxDateTime;
			// A new record defaults to NoRemove true. SetRecord gives false when the E02430 column
			// is NULL.
			NoRemove = true;
			CreateTime = UTCDateTime.InitialDateTime;
			UpdateTime = UTCDateTime.InitialDateTime;
			UpdateCount = 0;
			// The fields from here on are not columns of their own. They are packed into the
			// Information column (E02900) through the Information property.
			KeyFileString = string.Empty;
			HostName = string.Empty;
			FileName = string.Empty;
			FolderPath = string.Empty;
			PieceLength = 0;
			AgentComments = string.Empty;
			UserCD = string.Empty;
			UserName = string.Empty;
			AnonymousDownloadPassword = string.Empty;
			S3RegionSystemName = string.Empty;
			S3BucketName = string.Empty;
			// Starts at MinDateTime, the same value the Information setter uses when the packed
			// string has fewer than 14 items.
			NextDataRemoveTime = UTCDateTime.MinDateTime;
		}

		/// <summary>
		/// オブジェクトに値を設定する処理
		/// </summary>
		/// <param name="inSqlReader">SQLのリード情報</param>
		private void SetRecord( SqlDataReader inSqlReader )
		{
			// オブジェクトに値を設定
			UploadID = DBSQLControl.GetDBString ( inSqlReader ["E02000"] ) ;
			// Each property is read by column name through DBSQLControl. E02202 and E02222 are not
			// read, because the matching properties are derived from UploadStartTime and
			// UploadEndTime.
			DatasetID = DBSQLControl.GetDBString ( inSqlReader ["E02001"] ) ;
			DTSUploadAgentType = (DTSUploadAgentTypeCode)DBSQLControl.GetDBInt ( inSqlReader ["E02002"] ) ;
			DTSDatasetType = (DTSDatasetTypeCode)DBSQLControl.GetDBInt ( inSqlReader ["E02003"] ) ;
			UserID = DBSQLControl.GetDBString ( inSqlReader ["E02004"] ) ;
			HostID = DBSQLControl.GetDBString ( inSqlReader ["E02100"] ) ;
			FileLength = DBSQLControl.GetDBLong ( inSqlReader ["E02110"] ) ;
			FileID = DBSQLControl.GetDBString ( inSqlReader ["E02111"] ) ;
			// The stored hex name goes straight into the cache field, so FileName_HEX returns it
			// as stored and does not compute it from FileName.
			m_FileName_HEX = DBSQLControl.GetDBString ( inSqlReader ["E02112"] ) ;
			FileCreateTime = DBSQLControl.GetDBUTCDateTime ( inSqlReader ["E02113"] ) ;
			FileUpdateTime = DBSQLControl.GetDBUTCDateTime ( inSqlReader ["E02114"] ) ;
			UploadPosition = DBSQLControl.GetDBLong ( inSqlReader ["E02115"] ) ;
			UploadLength = DBSQLControl.GetDBLong ( inSqlReader ["E02116"] ) ;
			DTSUploadStatus = (DTSUploadStatusCode)DBSQLControl.GetDBInt ( inSqlReader ["E02200"] ) ;
			UploadStartTime = DBSQLControl.GetDBUTCDateTime ( inSqlReader ["E02201"] ) ;
			AllowPipelineDownload = DBSQLControl.GetDBBoolString ( inSqlReader ["E02203"] ) ;
			UploadBeatTime = DBSQLControl.GetDBUTCDateTime ( inSqlReader ["E02210"] ) ;
			UploadTimeoutOccurredTime = DBSQLControl.GetDBUTCDateTime ( inSqlReader ["E02211"] ) ;
			UploadTimeoutNextTime = DBSQLControl.GetDBUTCDateTime ( inSqlReader ["E02212"] ) ;
			UploadProgress = DBSQLControl.GetDBInt ( inSqlReader ["E02220"] ) ;
			UploadEndTime = DBSQLControl.GetDBUTCDateTime ( inSqlReader ["E02221"] ) ;
			// When the column holds false, the setter clears the anonymous-download times and
			// password. The next two lines then read the times back, and the password returns when
			// Information is assigned.
			AllowDownload = DBSQLControl.GetDBBoolString ( inSqlReader ["E02300"] ) ;
			AnonymousDownloadAuthorizationTime = DBSQLControl.GetDBUTCDateTime ( inSqlReader ["E02310"] ) ;
			AnonymousDownloadExpireTime = DBSQLControl.GetDBUTCDateTime ( inSqlReader ["E02311"] ) ;
			DTSRemoveRequest = (DTSRemoveRequestCode)DBSQLControl.GetDBInt ( inSqlReader ["E02400"] ) ;
			DataExpireTime = DBSQLControl.GetDBUTCDateTime ( inSqlReader ["E02410"] ) ;
			DataRemoveOrderTime = DBSQLControl.GetDBUTCDateTime ( inSqlReader ["E02420"] ) ;
			DataRemoveEndTime = DBSQLControl.GetDBUTCDateTime ( inSqlReader ["E02421"] ) ;
			// A NULL E02430 maps to false, the second argument.
			NoRemove = DBSQLControl.GetDBBoolString_Null ( inSqlReader ["E02430"] , false ) ;
			// The Information setter unpacks the detail fields, so a value it cannot parse throws
			// here, while the row is being read.
			Information = DBSQLControl.GetDBString ( inSqlReader ["E02900"] ) ;
			CreateTime = DBSQLControl.GetDBUTCDateTime ( inSqlReader ["E02901"] ) ;
			UpdateTime = DBSQLControl.GetDBUTCDateTime ( inSqlReader ["E02902"] ) ;
			// The UpdateCount read here is the count Update and Delete later expect to find in
			// E02903 by default.
			UpdateCount = DBSQLControl.GetDBInt ( inSqlReader ["E02903"] ) ;
		}

		#endregion

		#region リモート送信

		/// <summary>
		/// Record 情報のエンコード文字列
		/// 
		/// リモート送信用
		/// 
		///		DTSS Web サーバ復旧用に使用しています。
		/// 
		///		Decode は Restore 更新時に使用しています 詳細は　doSetEncodeString　を参照してください。
		/// </summary>
		public string EncodeString 
		{
			get
			{
				// Encode 作成
				BSTRX bstrx = new BSTRX(33);
				// Writes 33 items in fixed positions that doSetEncodeString reads back by the same
				// index. A field added here must also be added there at the same position.
				bstrx[0] = UploadID;
				bstrx[1] = DatasetID;
				bstrx[2] = ((int)DTSUploadAgentType).ToString();
				bstrx[3] = ((int)DTSDatasetType).ToString();
				bstrx[4] = UserID;
				bstrx[5] = HostID;
				bstrx[6] = FileLength.ToString();
				bstrx[7] = FileID;
				// Reading FileName_HEX can compute the value from FileName and cache it, if it is
				// not yet set.
				bstrx[8] = FileName_HEX;
				bstrx[9] = FileCreateTime.SaveDateTimeWithMillisec;
				bstrx[10] = FileUpdateTime.SaveDateTimeWithMillisec;
				bstrx[11] = UploadPosition.ToString();
				bstrx[12] = UploadLength.ToString();
				bstrx[13] = ((int)DTSUploadStatus).ToString();
				bstrx[14] = UploadStartTime.SaveDateTimeWithMillisec;
				// bool.ToString gives "True" or "False", which bool.Parse accepts on decode.
				bstrx[15] = AllowPipelineDownload.ToString();
				bstrx[16] = UploadBeatTime.SaveDateTimeWithMillisec;
				bstrx[17] = UploadTimeoutOccurredTime.SaveDateTimeWithMillisec;
				bstrx[18] = UploadTimeoutNextTime.SaveDateTimeWithMillisec;
				bstrx[19] = UploadProgress.ToString();
				bstrx[20] = UploadEndTime.SaveDateTimeWithMillisec;
				bstrx[21] = AllowDownload.ToString();
				bstrx[22] = AnonymousDownloadAuthorizationTime.SaveDateTimeWithMillisec;
				bstrx[23] = AnonymousDownloadExpireTime.SaveDateTimeWithMillisec;
				bstrx[24] = ((int)DTSRemoveRequest).ToString();
				bstrx[25] = DataExpireTime.SaveDateTimeWithMillisec;
				bstrx[26] = DataRemoveOrderTime.SaveDateTimeWithMillisec;
				bstrx[27] = DataRemoveEndTime.SaveDateTimeWithMillisec;
				// NoRemove is written as "True" or "False" here. When it reaches the table, it
				// goes through SetDBBoolString_Null instead.
				bstrx[28] = NoRemove.ToString();
				bstrx[29] = Information;
				bstrx[30] = CreateTime.SaveDateTimeWithMillisec;
				bstrx[31] = UpdateTime.SaveDateTimeWithMillisec;
				bstrx[32] = UpdateCount.ToString();

				// The 33 items are joined in BSTRX.Plain form and encoded by CryptoP2 with
				// c_EncodeKey. doSetEncodeString decodes with the same key and style, so the two
				// must use the same key.
				return new CryptoP2(c_EncodeKey).Encode(bstrx.Plain);

			}
		}

		#endregion

		#region オブジェクト毎

		/// <summary>
		/// プロパティ ID
		/// プライマリーキー
		/// </summary>
		public string UploadID { get; private set; }

		/// <summary>
		/// プロパティ データセットID
		/// </summary>
		public string DatasetID { get; set; }

		/// <summary>
		/// プロパティ アップロード種類
		/// </summary>
		public DTSUploadAgentTypeCode DTSUploadAgentType { get; set; }

		/// <summary>
		/// プロパティ データセット種類
		/// </summary>
		public DTSDatasetTypeCode DTSDatasetType { get; set; }

		/// <summary>
		/// プロパティ データセット利用者ユーザCD(定義テーブルの未登録利用者にも設定可能、属性値を設定することはできません)
		/// </summary>
		public string UserID { get; set; }

		/// <summary>
		/// プロパティ PC端末(または、ID)
		/// </summary>
		public string HostID { get; set; }

		/// <summary>
		/// プロパティ ファイルサイズ(ファイル情報、property StorageAgent.EntryInfo.Length)
		/// </summary>
		public Int64 FileLength { get; set; }

		/// <summary>
		/// プロパティ ファイルID(ファイル情報、property StorageAgent.EntryInfo.FileUniqueNumber)
		/// </summary>
		public string FileID { get; set; }

		/// <summary>
		/// プロパティ ファイル名(ファイル毎一意値、フォーマットは16進数 を大文字で表現)
		/// </summary>
		public string FileName_HEX
		{
			get
			{
				// A null cache means the value has not been computed yet. SetRecord and
				// doSetEncodeString fill the field directly, and ClearRecord sets it back to null.
				// Once it is filled, later changes to FileName do not change the value returned.
				if (m_FileName_HEX == null)
					m_FileName_HEX = GetFileName_HEX(FileName);
				return m_FileName_HEX;
			}
		}

		/// <summary>
		/// ファイル名を16進数文字列に変換します。
		/// フォーマットは16進数 を大文字で表現
		/// </summary>
		public static string GetFileName_HEX(string inFileName)
		{
			// Lowercases the name, encodes it as UTF-8 and writes each byte as two hex digits.
			// Example: "A.txt" becomes "a.txt", whose five bytes 0x61 0x2E 0x74 0x78 0x74 give ten
			// hex characters. A null name throws at ToLower.
			var FileName_HEX = ConvertMethod.Byte2HexString(ConvertMethod.String2UTF8Byte(inFileName.ToLower()));

			// データベースのフィールド長を超えてはならない。
			if (FileName_HEX.Length > 4096)
				FileName_HEX = FileName_HEX.Substring(0, 4096);
			// The result is cut to 4096 characters, which is 2048 bytes. Example: a name that
			// encodes to 3000 bytes gives 6000 characters, of which the first 4096 are kept. The
			// cut falls on an even length, so whole bytes remain, but a multi-byte UTF-8 character
			// can be split.
			return FileName_HEX;
		}

		/// <summary>
		/// プロパティ アップロードファイル作成日(ファイル情報、property StorageAgent.EntryInfo.CreationTime)
		/// </summary>
		public UTCDateTime FileCreateTime { get; set; }

		/// <summary>
		/// プロパティ アップロードファイル更新日(ファイル情報、property StorageAgent.EntryInfo.ModificationTime)
		/// </summary>
		public UTCDateTime FileUpdateTime { get; set; }

		/// <summary>
		/// プロパティ アップロード済みサイズ
		/// </summary>
		public Int64 UploadPosition { get; set; }

		/// <summary>
		/// プロパティ アップロードサイズ・・ファイルをアップロードするストリームのサイズ("-lz" 等の圧縮した場合は、圧縮した後のサイズ)
		/// </summary>
		public Int64 UploadLength { get; set; }

		/// <summary>
		/// プロパティ アップロードステータス
		/// </summary>
		public DTSUploadStatusCode DTSUploadStatus { get; set; }

		/// <summary>
		/// プロパティ アップロード開始日時(ファイルをアップロードす開始する時刻)
		/// </summary>
		public UTCDateTime UploadStartTime { get; set; }

		/// <summary>
		/// プロパティ アップロード開始年月(YYYYMM)
		/// </summary>
		private string UploadStartYYYYMM
		{
			get
			{
				// Takes the first six characters of UploadStartTime.SaveLocalDate, which is the
				// local date rather than the UTC date. Substring throws if that string is shorter
				// than six characters.
				return UploadStartTime.SaveLocalDate.Substring(0, 6);
			}
		}

		/// <summary>
		/// プロパティ ストリームデータのダウンロードを許可する
		/// </summary>
		public bool AllowPipelineDownload { get; set; }

		/// <summary>
		/// プロパティ アップロード最終生存時刻
		/// </summary>
		public UTCDateTime UploadBeatTime { get; set; }

		/// <summary>
		/// プロパティ アップロードタイムアウト発生時刻
		/// </summary>
		public UTCDateTime UploadTimeoutOccurredTime { get; set; }

		/// <summary>
		/// プロパティ アップロードタイムアウト次回評価時刻
		/// </summary>
		public UTCDateTime UploadTimeoutNextTime { get; set; }

		/// <summary>
		/// プロパティ アップロード進捗状況(0～100)
		/// </summary>
		public int UploadProgress { get; set; }

		/// <summary>
		/// プロパティ アップロード終了年月日(ファイルをアップロード終了する時刻)
		/// </summary>
		public UTCDateTime UploadEndTime { get; set; }

		/// <summary>
		/// プロパティ アップロード終了年月(YYYYMM)
		/// </summary>
		private string UploadEndYYYYMM
		{
			get
			{
				// Compares the DateTime values, not the objects. An end time still at
				// InitialDateTime gives null, which SetDBString_Null writes to E02222.
				if (UploadEndTime.DateTime == UTCDateTime.InitialDateTime.DateTime)
					return null;				// Null とする
				else
					return UploadEndTime.SaveLocalDate.Substring(0, 6);
			}
		}

		/// <summary>
		/// プロパティ 他人のダウンロードを許可
		/// </summary>
		public bool AllowDownload
		{
			get
			{
				// Reads the backing field, because the property needs a custom setter.
				return m_AllowDownload;
			}
			set
			{
				// The value is stored before the check, so the clearing below follows the new
				// value.
				m_AllowDownload = value;

				// 不許可設定を行う場合はAnonymousDownload情報初期化
				if (!m_AllowDownload)
				{
					// Callers must set AllowDownload before the anonymous-download fields. Setting
					// it to false afterwards wipes both times and the password.
					AnonymousDownloadAuthorizationTime = UTCDateTime.InitialDateTime;
					AnonymousDownloadExpireTime = UTCDateTime.InitialDateTime;
					AnonymousDownloadPassword = string.Empty;
				}
			}
		}

		/// <summary>
		/// プロパティ 他人のダウンロード許可の日時
		/// </summary>
		public UTCDateTime AnonymousDownloadAuthorizationTime { get; set; }

		/// <summary>
		/// プロパティ 他人のダウンロードの有効期限日時
		/// </summary>
		public UTCDateTime AnonymousDownloadExpireTime { get; set; }

		/// <summary>
		/// プロパティ データ削除要求フラグ
		/// </summary>
		public DTSRemoveRequestCode DTSRemoveRequest { get; set; }

		/// <summary>
		/// プロパティ データ削除期限
		/// </summary>
		public UTCDateTime DataExpireTime { get; set; }

		/// <summary>
		/// プロパティ データ削除依頼時刻
		/// </summary>
		public UTCDateTime DataRemoveOrderTime { get; set; }

		/// <summary>
		/// プロパティ データ削除完了時刻
		/// </summary>
		public UTCDateTime DataRemoveEndTime { get; set; }

		/// <summary>
		/// プロパティ データ削除不可
		/// </summary>
		public bool NoRemove { get; set; }

		/// <summary>
		/// プロパティ 作成日時
		/// </summary>
		public UTCDateTime CreateTime { get; private set; }

		/// <summary>
		/// プロパティ 更新日時
		/// </summary>
		public UTCDateTime UpdateTime { get; private set; }

		/// <summary>
		/// プロパティ 更新回数
		/// </summary>
		public int UpdateCount { get; private set; }

        #endregion

        #region テーブル詳細項目
        /// <summary>
        /// プロパティ テーブル詳細項目
        /// </summary>
        private string Information
        {
			get
			{
				// Packs 14 detail values in fixed positions. The setter reads the same positions,
				// so any change must be made in both.
				BSTRX bstrx = new BSTRX(14);
				bstrx[0] = KeyFileString;
				bstrx[1] = HostName;
				bstrx[2] = FileName;
				bstrx[3] = FolderPath;
				bstrx[4] = PieceLength.ToString();
				bstrx[5] = AgentComments;
				bstrx[6] = UserCD;
				bstrx[7] = UserName;
				bstrx[8] = AnonymousDownloadPassword;
				bstrx[9] = ((int)DTSStorageAccessType).ToString();
				// bool.ToString gives "True" or "False", which bool.Parse in the setter accepts.
				bstrx[10] = S3ServerSideEncoding.ToString();
				bstrx[11] = S3RegionSystemName;
				bstrx[12] = S3BucketName;
				bstrx[13] = NextDataRemoveTime.SaveDateTimeWithMillisec;

				// The packed string is returned in BSTRX Base64Extension form, which the setter
				// reads with the same style.
				return bstrx.Base64Extension;
			}
            set
            {
				// Unpacks in the same order the getter packs. int.Parse, bool.Parse and the enum
				// cast below run without a fallback.
				BSTRX bstrx = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
				KeyFileString = bstrx[0];
				HostName = bstrx[1];
				FileName = bstrx[2];
				FolderPath = bstrx[3];
				// PieceLength and the storage type code must be integer text, or int.Parse throws
				// FormatException.
				PieceLength = int.Parse(bstrx[4]);
				AgentComments = bstrx[5];
				UserCD = bstrx[6];
				UserName = bstrx[7];
				AnonymousDownloadPassword = bstrx[8];
				DTSStorageAccessType = (DTSStorageAccessTypeCode)int.Parse(bstrx[9]);
				S3ServerSideEncoding = bool.Parse(bstrx[10]);
				S3RegionSystemName = bstrx[11];
				S3BucketName = bstrx[12];
				// Only item 13 is checked for absence. A packed string with 13 items gets
				// MinDateTime, while a full string parses the stored time.
				if (bstrx.Items.Length < 14)				// 最大文字列配列数が足りない場合はテーブル未初始化のため、最小値を設定する
					NextDataRemoveTime = UTCDateTime.MinDateTime;
				else
					NextDataRemoveTime = new UTCDateTime(bstrx[13]);
			}
        }
        #endregion

        #region テーブル情報詳細項目

        /// <summary>
        /// プロパティ キーファイルString
        /// </summary>
        public string KeyFileString { get; set; }

		/// <summary>
		/// プロパティ 端末名
		/// </summary>
		public string HostName { get; set; }

		/// <summary>
		/// プロパティ 実際のファイル名（データファイル名ではなく、アプリケーションのファイルオブジェクトが作成したオリジナルファイル名）
		/// </summary>
		public string FileName { get; set; }

		/// <summary>
		/// プロパティ フォルダパス
		/// </summary>
		public string FolderPath { get; set; }

		/// <summary>
		/// プロパティ ピース長
		/// </summary>
		public int PieceLength { get; set; }

		/// <summary>
		/// プロパティ 利用者コメント
		/// </summary>
		public string AgentComments { get; set; }

		/// <summary>
		/// プロパティ データセット利用者ユーザCD(格納データに設定された値。Central.B01T のユーザだけに見に限らず、任意に設定した値です)
		/// </summary>
		public string UserCD { get; set; }

		/// <summary>
		/// プロパティ データセット利用者ユーザ名(格納データに設定された値)
		/// </summary>
		public string UserName { get; set; }

		/// <summary>
		/// プロパティ 他人のダウンロード利用パスワード
		/// </summary>
		public string AnonymousDownloadPassword { get; set; }

        /// <summary>
        /// プロパティ データ格納に使用するストレージ
        /// </summary>
        public DTSStorageAccessTypeCode DTSStorageAccessType { get; set; }

        /// <summary>
        /// プロパティ S3データ格納に使用するサーバサイド暗号化
        /// </summary>
        public bool S3ServerSideEncoding { get; set; }

		/// <summary>
		/// プロパティ S3データ保存リージョン
		/// </summary>
		public string S3RegionSystemName { get; set; }

		/// <summary>
		/// プロパティ S3データ保存バケット名
		/// </summary>
		public string S3BucketName { get; set; }

		/// <summary>
		/// データ削除開始時刻・・・不要なデータを捨てる時刻
		/// </summary>
		public UTCDateTime NextDataRemoveTime { get; set; }

		/// <summary>
		/// 他人のブラウザダウンロードの許否情報（リードオンリーのプロパティです）
		/// </summary>
		public bool AllowBrowserDownload
		{
			get
			{
				// テーブル情報により判定
				if (DTSDatasetType != DTSDatasetTypeCode.Standard)
					return false;			// 標準データセットではない

				if (DTSUploadStatus != DTSUploadStatusCode.Complete)
					return false;			// アップロパー完了ではない

				// The maximum size is read from the shared settings instance, and only after the
				// dataset type and the upload status have passed.
				var cINICentalValues = INICentralValues.GetInstance();
				// UploadLength is the size of the uploaded stream, which may be compressed, not
				// the original file size. Only a size strictly greater than the limit is refused,
				// so a size equal to the limit passes.
				if (UploadLength > cINICentalValues.DTS_MaximumBrowserDownloadSize)
					return false;			// アップロードデータ量が設定値以上

				if (!AllowDownload)
					return false;			// 他人のダウンロード利用を許可していない

				// Returns false when NoRemove is false, so only data marked not removable can be
				// downloaded in a browser.
				if (!NoRemove)
					return false;			// データ削除対象

				// Every condition passed: standard dataset, upload complete, size within the
				// limit, download allowed by others, and data marked not removable.
				return true;				// 他人のダウンロード許可
			}
		}

		/// <summary>
		/// 他人 導入対象データセットの利用時刻確認
		/// </summary>
		/// <param name="inNow">現在時刻(更新時間が現在時刻とは限らない)</param>
		/// <returns>true:他人 導入対象データセットの使用可 false:他人 導入対象データセットの使用不可</returns>
		public bool CheckInAnonymousDownload(UTCDateTime inNow)
		{
			// All the conditions of AllowBrowserDownload come first, including the settings
			// lookup.
			if (!AllowBrowserDownload)
				return false;			// 他人のブラウザダウンロードの許否情報が不許可になる条件

			// Only the expiry time is compared, not the authorization time. The comparison is
			// strict, so an expiry equal to inNow still counts as allowed. Example: expiry
			// 10:00:00 and inNow 10:00:00 gives true, while inNow 10:00:01 gives false.
			if (AnonymousDownloadExpireTime.DateTime < inNow.DateTime)
				return false;			// 他人 導入対象データセットの利用期間外

			// Browser download is allowed and the expiry time has not passed.
			return true;
		}

		#endregion

		#region ページ切り替え応答メソッド

		/// <summary>
		/// 指定項目のセレクトです。　Select Count(*) なら、SQL発行前に SqlCommand.CommandTimeout を設定してください。
		///	</summary>
		///	<param name="inSelect">セレクト文（"select * from ..." の形式で記述する）</param>
		///	<param name="inRowNumber">行番号(1～)</param>
		///	<param name="inOffset">オフセット</param>
		///	<param name="inUCSDBConnectOwner">コネクト済みのインスタンス</param>
		/// <returns>DTSS アップロード情報テーブルクラスのレコード配列</returns>
		public static TBLDTSUpload[] GetTBLDTSUploadPage( string inSelect , int inRowNumber , int inOffset , UCSDBConnectOwner inUCSDBConnectOwner )
		{
			// Uses the base class's CommandTimeout value for the paged select.
			return GetTBLDTSUploadPage( inSelect , inRowNumber , inOffset , inUCSDBConnectOwner , CommandTimeout ) ;
		}

		/// <summary>
		/// 指定項目のセレクトです。
		///	</summary>
		///	<param name="inSelect">セレクト文（"select * from ..." の形式で記述する）</param>
		///	<param name="inRowNumber">行番号(1～)</param>
		///	<param name="inOffset">オフセット</param>
		///	<param name="inUCSDBConnectOwner">コネクト済みのインスタンス</param>
		///	<param name="inCommandTimeout">コマンドタイムアウト秒数 0 だと、ずっと無期限に処理待つ状態になります</param>
		/// <returns>DTSS アップロード情報テーブルクラスのレコード配列</returns>
		public static TBLDTSUpload[] GetTBLDTSUploadPage( string inSelect , int inRowNumber , int inOffset , UCSDBConnectOwner inUCSDBConnectOwner , int inCommandTimeout )
		{
			System.Collections.Generic.List<TBLDTSUpload> aList = new System.Collections.Generic.List<TBLDTSUpload>() ;

			// セレクト SQL 文
			string strSelectText ;
			// PageControl rewrites the caller's select so that it returns the page that starts at
			// inRowNumber, counting from 1, for inOffset rows.
			strSelectText = PageControl.GetPageControlSelectString ( inSelect , inRowNumber , inOffset ) ;

			// SQLの接続確認
			using( SqlCommand cmd = GetSQLCommand ( strSelectText , inUCSDBConnectOwner , inCommandTimeout ) )
			{
				// 結果のセットを eSearch
				using( SqlDataReader eSearch = cmd.ExecuteReader () )
				{
					// 次のレコードに移動
					while( eSearch.Read () )
					{
						// オブジェクト作成し、追加
						TBLDTSUpload objA = new TBLDTSUpload ( eSearch );
						// Each row of the page becomes one object. A page with no rows gives an
						// empty array.
						aList.Add ( objA );
						eSearch.NextResult () ;
					}
				}
			}

			// オブジェクト配列クラス返します
			return aList.ToArray () ;
		}
		

		#endregion

	}
}
