/*
 * Maps rows of the C02T table to objects and back. It reads rows through SqlDataReader and writes
 * them with SQL text built by string concatenation. Static readers run a caller-supplied SELECT, a
 * key lookup (optionally with UPDLOCK inside a transaction) or a paged SELECT, and each row
 * becomes an object through the reader constructor, which fills every property from its column.
 * Insert, Update and Delete each take either a connection owner or a transaction owner, with or
 * without an explicit timeout, and throw SQLNonQueryException unless exactly one row is affected.
 * Update and Delete match both the key C02000 and the update count C02903, so a row that was
 * changed after it was read is neither overwritten nor removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

using lorrevia.com.Bridge;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	/// TBLConsoleNotificationクラス
	/// </summary>
	public class TBLConsoleNotification: TBLBaseOwner
	{
		/// <summary>
		/// 一意特定のSQL文字列
		/// </summary>
		private const string	c_UniqueSelect		= "Select * From C02T Where C02000 = {0}";
		/// <summary>
		/// In SQL Server, UPDLOCK holds an update lock on the selected row until the surrounding
		/// transaction ends, so only the transaction-owner overloads use this text; {0} receives
		/// the key already formatted by SetDBString.
		/// </summary>
		private const string	c_UniqueSelectLock	= "Select * From C02T with (UPDLOCK) Where C02000 = {0}";

		//＜レコード＞

		/// <summary>
		/// 通知ID
		/// </summary>
		public	string					ConsoleNotificaionID		{ get; protected set; }
		/// <summary>
		/// ノードID
		/// </summary>
		public	string					NodeID						{ get; set; }
		/// <summary>
		/// ノードインスタンスID
		/// </summary>
		public	string					NodeInstanceID				{ get; set; }
		/// <summary>
		/// コンソールID
		/// </summary>
		public	string					ConsoleID					{ get; set; }
		/// <summary>
		/// 通知先ルートID
		/// </summary>
		public	string					NotificationRouteID			{ get; set; }
		/// <summary>
		/// 通知先ルートコード
		/// </summary>
		public	string					NotificationRouteCD			{ get; set; }
		/// <summary>
		/// メール通知先リストID
		/// </summary>
		public	string					MailNotificationID			{ get; set; }
		/// <summary>
		/// メール通知先リストコード
		/// </summary>
		public	string					MailNotificationCD			{ get; set; }
		/// <summary>
		/// メール通知フラグ
		/// </summary>
		public	bool					MailNotification			{ get; set; }
		/// <summary>
		/// 電話通知先リストID
		/// </summary>
		public	string					PhoneNotificationID			{ get; set; }
		/// <summary>
		/// 電話通知先リストコード
		/// </summary>
		public	string					PhoneNotificationCD			{ get; set; }
		/// <summary>
		/// 電話通知内容区分
		/// </summary>
		public	PhoneNotificationTypeCode	PhoneNotificationType		{ get; set; }
		/// <summary>
		/// 電話通知インシデントID
		/// </summary>
		public	string					PhoneIncidentID				{ get; set; }

		/// <summary>
		/// 情報
		/// </summary>
		private	string					Information					{ get; set; }
		/// <summary>
		/// 作成日時
		/// </summary>
		public	UTCDateTime				CreateTime					{ get; private set; }
		/// <summary>
		/// 更新日時
		/// </summary>
		public	UTCDateTime				UpdateTime					{ get; private set; }
		/// <summary>
		/// 更新カウント
		/// </summary>
		public	int						UpdateCount					{ get; private set; }

		/// <summary>
		/// 通知情報テーブルレコードクラスの配列を取得する
		/// </summary>
		/// <param name="inSelect">列挙するレコードのSELECT文</param>
		/// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
		/// <returns>IF通知情報テーブルレコードクラスの配列</returns>
		public static TBLConsoleNotification[] GetTBLConsoleNotifications( string inSelect, UCSDBConnectOwner inUCSDBConnectOwner )
		{
			// The SELECT may filter or sort freely, but its result set must expose every column
			// that SetRecord reads, C02000 through C02903, or the reader indexer throws for the
			// missing name.
			return doGetTBLConsoleNotifications( GetSQLCommand( inSelect, inUCSDBConnectOwner ) );
		}
		/// <summary>
		/// 通知情報テーブルレコードクラスの配列を取得する
		/// </summary>
		/// <param name="inSelect">列挙するレコードのSELECT文</param>
		/// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		/// <returns>IF通知情報テーブルレコードクラスの配列</returns>
		public static TBLConsoleNotification[] GetTBLConsoleNotifications( string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout )
		{
			// Same as the overload above, but the command uses the given timeout.
			return doGetTBLConsoleNotifications( GetSQLCommand( inSelect, inUCSDBConnectOwner, inCommandTimeout ) );
		}
		/// <summary>
		/// 通知情報テーブルレコードクラスの配列を取得する
		/// </summary>
		/// <param name="inSelect">列挙するレコードのSELECT文</param>
		/// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
		/// <returns>IF通知情報テーブルレコードクラスの配列</returns>
		public static TBLConsoleNotification[] GetTBLConsoleNotifications( string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			// Same lookup, run through the transaction owner instead of a plain connection owner.
			return doGetTBLConsoleNotifications( GetSQLCommand( inSelect, inUCSDBTransactionOwner ) );
		}
		/// <summary>
		/// 通知情報テーブルレコードクラスの配列を取得する
		/// </summary>
		/// <param name="inSelect">列挙するレコードのSELECT文</param>
		/// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		/// <returns>IF通知情報テーブルレコードクラスの配列</returns>
		public static TBLConsoleNotification[] GetTBLConsoleNotifications( string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout )
		{
			return doGetTBLConsoleNotifications( GetSQLCommand( inSelect, inUCSDBTransactionOwner, inCommandTimeout ) );
		}
		/// <summary>
		/// 通知情報テーブルレコードクラスの配列を取得する
		/// </summary>
		/// <param name="incmd">SqlCommand</param>
		/// <returns>IF通知情報テーブルレコードクラスの配列</returns>
		private static TBLConsoleNotification[] doGetTBLConsoleNotifications( SqlCommand incmd )
		{
			// Rows are collected in a list because their count is unknown until the reader is
			// exhausted; an empty result gives an empty array, never null.
			List<TBLConsoleNotification>	aRetValues	= new List<TBLConsoleNotification>();

			// Disposing the reader when the loop ends releases it, so the same connection can run
			// its next command.
			using ( SqlDataReader aSqlReader = incmd.ExecuteReader() )
			{
				while ( aSqlReader.Read() )
				{
					// Each row becomes an independent object through the reader constructor, which
					// copies the current row's column values.
					TBLConsoleNotification	aRetValue	= new TBLConsoleNotification( aSqlReader );
					aRetValues.Add( aRetValue );
				}
			}

			// The array has one element per row, in the order the SELECT returned them.
			return aRetValues.ToArray();
		}

		/// <summary>
		/// 通知情報テーブルレコードクラスを取得する
		/// </summary>
		/// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
		/// <param name="inPrimaryKey">通知ID</param>
		/// <returns>IF通知情報テーブルレコードクラス</returns>
		public static TBLConsoleNotification GetTBLConsoleNotification( UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey )
		{
			// The key is formatted by SetDBString and spliced into c_UniqueSelect; the result is a
			// single object, or null when no row has that C02000.
			return doGetTBLConsoleNotification( GetSQLCommand( string.Format( c_UniqueSelect, DBTableSQLBase.SetDBString( inPrimaryKey ) ), inUCSDBConnectOwner ) );
		}
		/// <summary>
		/// 通知情報テーブルレコードクラスを取得する
		/// </summary>
		/// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
		/// <param name="inPrimaryKey">通知ID</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		/// <returns>IF通知情報テーブルレコードクラス</returns>
		public static TBLConsoleNotification GetTBLConsoleNotification( UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout )
		{
			// Same key lookup with an explicit command timeout.
			return doGetTBLConsoleNotification( GetSQLCommand( string.Format( c_UniqueSelect, DBTableSQLBase.SetDBString( inPrimaryKey ) ), inUCSDBConnectOwner, inCommandTimeout ) );
		}
		/// <summary>
		/// 通知情報テーブルレコードクラスを取得する
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
		/// <param name="inPrimaryKey">通知ID</param>
		/// <returns>IF通知情報テーブルレコードクラス</returns>
		public static TBLConsoleNotification GetTBLConsoleNotification( UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey )
		{
			// Same key lookup run through the transaction owner.
			return doGetTBLConsoleNotification( GetSQLCommand( string.Format( c_UniqueSelect, DBTableSQLBase.SetDBString( inPrimaryKey ) ), inUCSDBTransactionOwner ) );
		}
		/// <summary>
		/// 通知情報テーブルレコードクラスを取得する
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
		/// <param name="inPrimaryKey">通知ID</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		/// <returns>IF通知情報テーブルレコードクラス</returns>
		public static TBLConsoleNotification GetTBLConsoleNotification( UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout )
		{
			return doGetTBLConsoleNotification( GetSQLCommand( string.Format( c_UniqueSelect, DBTableSQLBase.SetDBString( inPrimaryKey ) ), inUCSDBTransactionOwner, inCommandTimeout ) );
		}
		/// <summary>
		/// 通知情報テーブルレコードクラスを取得する（ロック付）
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
		/// <param name="inPrimaryKey">通知ID</param>
		/// <returns>IF通知情報テーブルレコードクラス</returns>
		public static TBLConsoleNotification GetTBLConsoleNotificationWithLock( UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey )
		{
			// Under UPDLOCK, other transactions that ask for an update or exclusive lock on this
			// row wait until this transaction ends, so a following Update in the same transaction
			// sees the count that was read here.
			return doGetTBLConsoleNotification( GetSQLCommand( string.Format( c_UniqueSelectLock, DBTableSQLBase.SetDBString( inPrimaryKey ) ), inUCSDBTransactionOwner ) );
		}
		/// <summary>
		/// 通知情報テーブルレコードクラスを取得する（ロック付）
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
		/// <param name="inPrimaryKey">通知ID</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		/// <returns>IF通知情報テーブルレコードクラス</returns>
		public static TBLConsoleNotification GetTBLConsoleNotificationWithLock( UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout )
		{
			// Locked lookup with an explicit command timeout.
			return doGetTBLConsoleNotification( GetSQLCommand( string.Format( c_UniqueSelectLock, DBTableSQLBase.SetDBString( inPrimaryKey ) ), inUCSDBTransactionOwner, inCommandTimeout ) );
		}
		/// <summary>
		/// 通知情報テーブルレコードクラスを取得する
		/// </summary>
		/// <param name="incmd">SqlCommand</param>
		/// <returns>IF通知情報テーブルレコードクラス</returns>
		private static TBLConsoleNotification doGetTBLConsoleNotification( SqlCommand incmd )
		{
			// Shared by all key lookups; it expects at most one matching row.
			using ( SqlDataReader aSqlReader = incmd.ExecuteReader() )
			{
				// An empty result returns null, so callers can test for a missing key without
				// catching exceptions.
				if ( !aSqlReader.HasRows )	{ return null; }
				// Only the first row is read; any further rows are ignored.
				if ( !aSqlReader.Read() )	{ return null; }

				// The object is built inside the using block because SetRecord reads the row's
				// values from the reader before it is disposed.
				return new TBLConsoleNotification( aSqlReader );
			}
		}

		/// <summary>
		/// SELECT分の戻り値を取得する
		/// </summary>
		/// <param name="inUCSDBConnectOwner">DBConnectOwner</param>
		/// <param name="inSelect">SELECT分</param>
		/// <returns>SQLDataReader</returns>
		public static SqlDataReader GetDataReader( UCSDBConnectOwner inUCSDBConnectOwner, string inSelect )
		{
			// The reader is returned open, so the caller owns it and must close or dispose it
			// before the connection can run another command.
			return GetSQLCommand( inSelect, inUCSDBConnectOwner ).ExecuteReader();
		}
		/// <summary>
		/// Same as above, with an explicit command timeout.
		/// </summary>
		public static SqlDataReader GetDataReader( UCSDBConnectOwner inUCSDBConnectOwner, string inSelect, int inCommandTimeout )
		{
			return GetSQLCommand( inSelect, inUCSDBConnectOwner, inCommandTimeout ).ExecuteReader();
		}
		/// <summary>
		/// Same as above, run through the transaction owner.
		/// </summary>
		public static SqlDataReader GetDataReader( UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect )
		{
			return GetSQLCommand( inSelect, inUCSDBTransactionOwner ).ExecuteReader();
		}
		public static SqlDataReader GetDataReader( UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect, int inCommandTimeout )
		{
			return GetSQLCommand( inSelect, inUCSDBTransactionOwner, inCommandTimeout ).ExecuteReader();
		}

		/// <summary>
		/// テーブルへのInsert文を実行する
		/// </summary>
		/// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
		public void Insert( UCSDBConnectOwner inUCSDBConnectOwner )
		{
			// Uses the CommandTimeout value as the default timeout.
			Insert( inUCSDBConnectOwner, CommandTimeout );
		}
		/// <summary>
		/// テーブルへのInsert文を実行する
		/// </summary>
		/// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		public void Insert( UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout )
		{
			// InsertSQL stamps CreateTime and UpdateTime before the text is built, so the object
			// keeps those times even if the insert then throws.
			using ( SqlCommand aSqlCommand = GetSQLCommand( InsertSQL(), inUCSDBConnectOwner, inCommandTimeout ) )
			{
				int	aUpRet	= aSqlCommand.ExecuteNonQuery();
				// Success means exactly one inserted row; any other count throws
				// SQLNonQueryException, which carries the count.
				if ( aUpRet != 1 )	{ throw new SQLNonQueryException( "Insert Error : UpCount=" + aUpRet.ToString() ); }
			}
		}
		/// <summary>
		/// テーブルへのInsert文を実行する
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
		public void Insert( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			// Uses the CommandTimeout value as the default timeout.
			Insert( inUCSDBTransactionOwner, CommandTimeout );
		}
		/// <summary>
		/// テーブルへのInsert文を実行する
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		public void Insert( UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout )
		{
			using ( SqlCommand aSqlCommand = GetSQLCommand( InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout ) )
			{
				int	aUpRet	= aSqlCommand.ExecuteNonQuery();
				if ( aUpRet != 1 )	{ throw new SQLNonQueryException( "Insert Error : UpCount=" + aUpRet.ToString() ); }
			}
		}

		/// <summary>
		/// テーブルへのUpdate文を実行する
		/// </summary>
		/// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
		/// <param name="inUpCount">更新カウント</param>
		public void Update( UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount )
		{
			// Uses the CommandTimeout value as the default timeout.
			Update( inUCSDBConnectOwner, inUpCount, CommandTimeout );
		}
		/// <summary>
		/// テーブルへのUpdate文を実行する
		/// </summary>
		/// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
		/// <param name="inUpCount">更新カウント</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		public void Update( UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout )
		{
			// The count and time are captured before UpdateSQL changes them, so a failed update
			// leaves the object as it was and the same call can be repeated.
			int			retry		= UpdateCount;
			// A separate UTCDateTime is built from the DateTime value, so the saved time is
			// unaffected when UpdateSQL assigns a new UpdateTime.
			UTCDateTime	uptime		= new UTCDateTime( UpdateTime.DateTime );
			try
			{
				// Building the text increments UpdateCount and sets UpdateTime to now. Example: a
				// row read with count 3 and updated through Update(owner) passes 3, so the
				// statement sets C02903 to 4 WHERE C02903 = 3.
				using ( SqlCommand aSqlCommand = GetSQLCommand( UpdateSQL( inUpCount ), inUCSDBConnectOwner, inCommandTimeout ) )
				{
					int	aUpRet	= aSqlCommand.ExecuteNonQuery();
					// Zero rows means either the key no longer exists or another writer has
					// already advanced C02903; in the example, a row already at 4 no longer
					// matches 3.
					if ( aUpRet != 1 )
					{
						// Restores the captured values before throwing, so the object keeps the
						// count and time it had before this call.
						UpdateCount	= retry;
						UpdateTime	= uptime;
						throw new SQLNonQueryException( "Update Error : UpCount=" + aUpRet.ToString() );
					}
				}
			}
			catch
			{
				// Also covers failures while creating or executing the command. After the
				// SQLNonQueryException above, the restore runs a second time with the same values,
				// and throw; keeps the original stack trace.
				UpdateCount	= retry;
				UpdateTime	= uptime;
				throw;
			}
		}
		/// <summary>
		/// テーブルへのUpdate文を実行する
		/// </summary>
		/// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
		public void Update( UCSDBConnectOwner inUCSDBConnectOwner )
		{
			// The object's own UpdateCount is sent as the expected stored count; this is the value
			// set by SetRecord, by Insert, or by the last successful Update.
			Update( inUCSDBConnectOwner, UpdateCount );
		}
		/// <summary>
		/// テーブルへのUpdate文を実行する
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
		/// <param name="inUpCount">更新カウント</param>
		public void Update( UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount )
		{
			// Uses the CommandTimeout value as the default timeout.
			Update( inUCSDBTransactionOwner, inUpCount, CommandTimeout );
		}
		/// <summary>
		/// テーブルへのUpdate文を実行する
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
		/// <param name="inUpCount">更新カウント</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		public void Update( UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout )
		{
			// Same capture as in the connection-owner overload, so a failure inside the
			// transaction leaves the object unchanged.
			int			retry		= UpdateCount;
			UTCDateTime	uptime		= new UTCDateTime( UpdateTime.DateTime );
			try
			{
				// Same text as the connection-owner overload, so UpdateCount and UpdateTime
				// advance here as well.
				using ( SqlCommand aSqlCommand = GetSQLCommand( UpdateSQL( inUpCount ), inUCSDBTransactionOwner, inCommandTimeout ) )
				{
					int	aUpRet	= aSqlCommand.ExecuteNonQuery();
					// Zero rows means the key is missing or C02903 no longer equals inUpCount.
					if ( aUpRet != 1 )
					{
						UpdateCount	= retry;
						UpdateTime	= uptime;
						throw new SQLNonQueryException( "Update Error : UpCount=" + aUpRet.ToString() );
					}
				}
			}
			catch
			{
				// Restores the values for any exception, then rethrows it unchanged.
				UpdateCount	= retry;
				UpdateTime	= uptime;
				throw;
			}
		}
		/// <summary>
		/// テーブルへのUpdate文を実行する
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
		public void Update( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			// Calls the timeout overload directly, which gives the same result as the
			// connection-owner chain.
			Update( inUCSDBTransactionOwner, UpdateCount, CommandTimeout );
		}

		/// <summary>
		/// テーブルへのDelete文を実行する
		/// </summary>
		/// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
		/// <param name="inUpCount">更新カウント</param>
		public void Delete( UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount )
		{
			// Uses the CommandTimeout value as the default timeout.
			Delete( inUCSDBConnectOwner, inUpCount, CommandTimeout );
		}
		/// <summary>
		/// テーブルへのDelete文を実行する
		/// </summary>
		/// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
		/// <param name="inUpCount">更新カウント</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		public void Delete( UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout )
		{
			// The delete matches both the key and the expected count, so a row whose count has
			// moved on since it was read is left in place; the object's own properties are not
			// changed.
			using ( SqlCommand aSqlCommand = GetSQLCommand( "Delete from C02T where C02000 = " + DBTableSQLBase.SetDBString( ConsoleNotificaionID ) + " and C02903 = " + DBTableSQLBase.SetDBInt( inUpCount ), inUCSDBConnectOwner, inCommandTimeout ) )
			{
				int	aUpRet	= aSqlCommand.ExecuteNonQuery();
				// Example: the object holds count 3 but the stored row is at 4, so zero rows are
				// deleted and this throws.
				if ( aUpRet != 1 )	{ throw new SQLNonQueryException( "Delete Error : UpCount=" + aUpRet.ToString() ); }
			}
		}
		/// <summary>
		/// テーブルへのDelete文を実行する
		/// </summary>
		/// <param name="inUCSDBConnectOwner">UCSDBConnectOwner</param>
		public void Delete( UCSDBConnectOwner inUCSDBConnectOwner )
		{
			// The object's current UpdateCount is sent as the expected stored count.
			Delete( inUCSDBConnectOwner, UpdateCount );
		}
		/// <summary>
		/// テーブルへのDelete文を実行する
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
		/// <param name="inUpCount">更新カウント</param>
		public void Delete( UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount )
		{
			// Uses the CommandTimeout value as the default timeout.
			Delete( inUCSDBTransactionOwner, inUpCount, CommandTimeout );
		}
		/// <summary>
		/// テーブルへのDelete文を実行する
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
		/// <param name="inUpCount">更新カウント</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		public void Delete( UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout )
		{
			// Same key-plus-count match as the connection-owner overload, run through the
			// transaction owner.
			using ( SqlCommand aSqlCommand = GetSQLCommand( "Delete from C02T where C02000 = " + DBTableSQLBase.SetDBString( ConsoleNotificaionID ) + " and C02903 = " + DBTableSQLBase.SetDBInt( inUpCount ), inUCSDBTransactionOwner, inCommandTimeout ) )
			{
				int	aUpRet	= aSqlCommand.ExecuteNonQuery();
				// Any count other than one throws, including zero when the row has already
				// changed.
				if ( aUpRet != 1 )	{ throw new SQLNonQueryException( "Delete Error : UpCount=" + aUpRet.ToString() ); }
			}
		}
		/// <summary>
		/// テーブルへのDelete文を実行する
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
		public void Delete( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			// The object's current UpdateCount is sent as the expected stored count.
			Delete( inUCSDBTransactionOwner, UpdateCount );
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TBLConsoleNotification(): base()
		{
			// ClearRecord gives the object a fresh GUID key and default values, so it is ready for
			// Insert.
			ClearRecord();
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inSqlReader">SqlDataReader</param>
		public TBLConsoleNotification( SqlDataReader inSqlReader ): base()
		{
			// The reader must already be positioned on a row by Read(); SetRecord copies every
			// column of that row.
			SetRecord( inSqlReader );
		}

		/// <summary>
		/// テーブルへのInsert文を作成する
		/// </summary>
		/// <returns>分字列</returns>
		private string InsertSQL()
		{
			// The insert time becomes both the creation and the update time; UpdateTime is changed
			// in place through its DateTime rather than replaced.
			CreateTime	= UTCDateTime.NowDateTime;
			UpdateTime.DateTime = CreateTime.DateTime;

			// The column list and the value list must stay in the same order, 17 entries each.
			// UpdateCount is inserted as it is held, which is 0 for an object from the default
			// constructor.
			return
				"INSERT INTO C02T (" +
				 "C02000" +
				 ",C02001" +
				 ",C02002" +
				 ",C02003" +
				 ",C02100" +
				 ",C02101" +
				 ",C02200" +
				 ",C02201" +
				 ",C02202" +
				 ",C02300" +
				 ",C02301" +
				 ",C02302" +
				 ",C02303" +
				 ",C02800" +
				 ",C02901" +
				 ",C02902" +
				 ",C02903" +
				") VALUES (" +
				 DBTableSQLBase.SetDBString( ConsoleNotificaionID ) +
				"," + DBTableSQLBase.SetDBString( NodeID ) +
				"," + DBTableSQLBase.SetDBString( NodeInstanceID ) +
				"," + DBTableSQLBase.SetDBString( ConsoleID ) +
				"," + DBTableSQLBase.SetDBString( NotificationRouteID ) +
				"," + DBTableSQLBase.SetDBString( NotificationRouteCD ) +
				"," + DBTableSQLBase.SetDBString( MailNotificationID ) +
				"," + DBTableSQLBase.SetDBString( MailNotificationCD ) +
				"," + DBTableSQLBase.SetDBBoolString( MailNotification ) +
				"," + DBTableSQLBase.SetDBString( PhoneNotificationID ) +
				"," + DBTableSQLBase.SetDBString( PhoneNotificationCD ) +
				"," + DBTableSQLBase.SetDBInt( (int)PhoneNotificationType ) +
				"," + DBTableSQLBase.SetDBString( PhoneIncidentID ) +
				"," + DBTableSQLBase.SetDBString( Information ) +
				"," + DBTableSQLBase.SetDBUTCDateTime( CreateTime ) +
				"," + DBTableSQLBase.SetDBUTCDateTime( UpdateTime ) +
				"," + DBTableSQLBase.SetDBInt( UpdateCount ) +
				")";
		}

		/// <summary>
		/// テーブルへのUpdate文を作成する
		/// </summary>
		/// <param name="inUpCount">更新カウント</param>
		/// <returns>分字列</returns>
		private string UpdateSQL( int inUpCount )
		{
			// The count is incremented before the text is built, so SET writes the next count
			// while WHERE uses inUpCount. If inUpCount differs from UpdateCount, the stored count
			// becomes UpdateCount + 1, not inUpCount + 1.
			UpdateCount++;
			UpdateTime	= UTCDateTime.NowDateTime;

			// C02000 appears only in the WHERE clause, so the key never changes; CreateTime is
			// written back with its current value.
			return
				"UPDATE C02T SET " +
				 "C02001=" + DBTableSQLBase.SetDBString( NodeID ) +
				",C02002=" + DBTableSQLBase.SetDBString( NodeInstanceID ) +
				",C02003=" + DBTableSQLBase.SetDBString( ConsoleID ) +
				",C02100=" + DBTableSQLBase.SetDBString( NotificationRouteID ) +
				",C02101=" + DBTableSQLBase.SetDBString( NotificationRouteCD ) +
				",C02200=" + DBTableSQLBase.SetDBString( MailNotificationID ) +
				",C02201=" + DBTableSQLBase.SetDBString( MailNotificationCD ) +
				",C02202=" + DBTableSQLBase.SetDBBoolString( MailNotification ) +
				",C02300=" + DBTableSQLBase.SetDBString( PhoneNotificationID ) +
				",C02301=" + DBTableSQLBase.SetDBString( PhoneNotificationCD ) +
				",C02302=" + DBTableSQLBase.SetDBInt( (int)PhoneNotificationType ) +
				",C02303=" + DBTableSQLBase.SetDBString( PhoneIncidentID ) +
				",C02800=" + DBTableSQLBase.SetDBString( Information ) +
				",C02901=" + DBTableSQLBase.SetDBUTCDateTime( CreateTime ) +
				",C02902=" + DBTableSQLBase.SetDBUTCDateTime( UpdateTime ) +
				",C02903=" + DBTableSQLBase.SetDBInt( UpdateCount ) +
				" WHERE C02000 = " + DBTableSQLBase.SetDBString( ConsoleNotificaionID ) +
				" AND C02903 = " + DBTableSQLBase.SetDBInt( inUpCount );
		}

		/// <summary>
		/// レコードのクリア
		/// </summary>
		private void ClearRecord()
		{
			// Each default-constructed object gets its own new GUID as its key.
			ConsoleNotificaionID				= GUID.GetGUID();
			NodeID								= string.Empty;
			NodeInstanceID						= string.Empty;
			ConsoleID							= string.Empty;
			NotificationRouteID					= string.Empty;
			NotificationRouteCD					= string.Empty;
			MailNotificationID					= string.Empty;
			MailNotificationCD					= string.Empty;
			// Mail notification defaults to on, while the phone type below defaults to None.
			MailNotification					= true;
			PhoneNotificationID					= string.Empty;
			PhoneNotificationCD					= string.Empty;
			PhoneNotificationType				= PhoneNotificationTypeCode.None;
			PhoneIncidentID						= string.Empty;
			Information							= string.Empty;
			// InitialDateTime holds the place of both times until InsertSQL stamps them.
			CreateTime							= UTCDateTime.InitialDateTime;
			UpdateTime							= UTCDateTime.InitialDateTime;
			// Insert writes 0, and the first Update then expects 0 and stores 1.
			UpdateCount							= 0;
		}
		/// <summary>
		/// レコードの設定
		/// </summary>
		/// <param name="inSqlReader">SqlDataReader</param>
		private void SetRecord( SqlDataReader inSqlReader )
		{
			// This column-to-property mapping mirrors InsertSQL and UpdateSQL; adding a column
			// means changing those two, ClearRecord and this method together.
			ConsoleNotificaionID				= DBSQLControl.GetDBString(		inSqlReader["C02000"] );
			NodeID								= DBSQLControl.GetDBString(		inSqlReader["C02001"] );
			NodeInstanceID						= DBSQLControl.GetDBString(		inSqlReader["C02002"] );
			ConsoleID							= DBSQLControl.GetDBString(		inSqlReader["C02003"] );
			NotificationRouteID					= DBSQLControl.GetDBString(		inSqlReader["C02100"] );
			NotificationRouteCD					= DBSQLControl.GetDBString(		inSqlReader["C02101"] );
			MailNotificationID					= DBSQLControl.GetDBString(		inSqlReader["C02200"] );
			MailNotificationCD					= DBSQLControl.GetDBString(		inSqlReader["C02201"] );
			// Read with GetDBBoolString, the counterpart of SetDBBoolString used when writing this
			// column.
			MailNotification					= DBSQLControl.GetDBBoolString(	inSqlReader["C02202"] );
			PhoneNotificationID					= DBSQLControl.GetDBString(		inSqlReader["C02300"] );
			PhoneNotificationCD					= DBSQLControl.GetDBString(		inSqlReader["C02301"] );
			// The stored integer is cast straight to the enum, so a number with no named
			// PhoneNotificationTypeCode member still produces an enum value.
			PhoneNotificationType				= (PhoneNotificationTypeCode)DBSQLControl.GetDBInt( inSqlReader["C02302"] );
			PhoneIncidentID						= DBSQLControl.GetDBString(		inSqlReader["C02303"] );
			Information							= DBSQLControl.GetDBString(		inSqlReader["C02800"] );
			CreateTime							= DBSQLControl.GetDBUTCDateTime(	inSqlReader["C02901"] );
			UpdateTime							= DBSQLControl.GetDBUTCDateTime(	inSqlReader["C02902"] );
			// This count is what Update and Delete later send as the expected C02903.
			UpdateCount							= DBSQLControl.GetDBInt(			inSqlReader["C02903"] );
		}

		/// <summary>
		/// 通知情報テーブルレコードクラスの配列を取得する
		/// </summary>
		/// <param name="inUCSDBConnectOwner">DBConnectOwner</param>
		/// <param name="inSelect">取得するレコードのSELECT分</param>
		/// <param name="inRowNumber">ページ情報の取得行数</param>
		/// <param name="inOffset">取得する行目位置</param>
		/// <returns>IF通知情報テーブルレコードクラスの配列</returns>
		public static TBLConsoleNotification[] GetTBLConsoleNotificationPage( string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner )
		{
			// Uses the CommandTimeout value as the default timeout.
			return GetTBLConsoleNotificationPage( inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, CommandTimeout );
		}
		/// <summary>
		/// 通知情報テーブルレコードクラスの配列を取得する
		/// </summary>
		/// <param name="inUCSDBConnectOwner">DBConnectOwner</param>
		/// <param name="inSelect">取得するレコードのSELECT分</param>
		/// <param name="inRowNumber">ページ情報の取得行数</param>
		/// <param name="inOffset">取得する行目位置</param>
		/// <param name="inCommandTimeout">コマンドタイムアウト</param>
		/// <returns>IF通知情報テーブルレコードクラスの配列</returns>
		public static TBLConsoleNotification[] GetTBLConsoleNotificationPage( string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout )
		{
			// An empty page returns an empty array, never null.
			List<TBLConsoleNotification>	aRetValues	= new List<TBLConsoleNotification>();

			// PageControl.GetPageControlSelectString builds the page query from inSelect, the
			// number of rows to fetch and the starting offset; the command is disposed once
			// reading ends.
			using ( SqlCommand aSqlCommand = GetSQLCommand( PageControl.GetPageControlSelectString( inSelect, inRowNumber, inOffset ), inUCSDBConnectOwner, inCommandTimeout ) )
			{
				using ( SqlDataReader aSqlReader = aSqlCommand.ExecuteReader() )
				{
					while ( aSqlReader.Read() )
					{
						// Each row is turned into an object in the same way as in
						// doGetTBLConsoleNotifications.
						TBLConsoleNotification	aRetValue	= new TBLConsoleNotification( aSqlReader );
						aRetValues.Add( aRetValue );

						aSqlReader.NextResult();
					}
				}
			}

			// The array holds the page's rows in the order they were read.
			return aRetValues.ToArray();
		}
	}
}
