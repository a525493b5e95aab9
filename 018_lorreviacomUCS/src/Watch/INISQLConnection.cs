/*
 * Holds one SQL Server monitoring target and the queries to run on it, and converts both to and
 * from a single flat string through BSTRX. INISQLConnection keeps the server address, credentials,
 * a connection-string template, size limits and database include and exclude lists; INISQLQuery
 * keeps a query code, its SQL text, a timeout and a database name. Saving goes through the
 * EncodeString getters, which nest each query's own EncodeString inside the connection's string.
 * Loading goes the other way through the EncodeString setters, which fill defaults for fields
 * missing from shorter strings. Timeouts of -1 are stored as -1 and only resolved against the
 * INISQLServerWatch defaults when read, and connection strings are built on demand by filling
 * placeholders in the template.
 */
using System;
using System.Text;
using System.Threading;

using System.Data.Sql;
using System.Data.SqlClient;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Watch
{
	/// <summary>
	/// SQL Serverの接続情報構成ファイルをサポートするクラス
	/// </summary>
	public class INISQLConnection
	{
		/// <summary>
		/// Empty means no node has been assigned yet, and IsNewObject tests exactly that; it must
		/// not be null, since the test reads its Length.
		/// </summary>
		private string						m_NodeID;
		private SQLHostTypeCode				m_SQLHostType;
		private string						m_FQDN;								//SQL ServerのFQDN
		private int							m_Port;								//SQL ServerのPort
		private string						m_DBName;
		private string						m_DoingDBName;						//処理中のデータベース名
		private string						m_DoingQueryName;					//処理中のクエリ名
		public const string					c_AllDatabases			= "Query Databases";	//表示用のすべてのデータベース（実際のデータベース名ではない）
		private bool						m_UseWindowsAuthentication;
		private string						m_UserCD;
		private string						m_Password;
		private string						m_ConnectionString;
		public const string					c_SQLServer_SystemDB_master			= "master";
		/// <summary>
		/// -1 means take INISQLServerWatch.DefaultConnectionTimeoutSeconds. The raw -1 is what gets
		/// encoded, so the shared default is looked up again on every read.
		/// </summary>
		private int							m_ConnectionTimeoutSeconds;
		private bool						m_AutoSizing_DBMaximumSize;
		private long						m_DBMaximumSizeBytes;
		private const string				c_DefaultDBSpaceMonitorQueryCD		= "*SpaceMonitor";
		private string						m_DBSpaceMonitorQueryCD;
		private int							m_DBSpaceMonitorCommandTimeoutSeconds;
		private List<INISQLQuery>			m_INISQLQueryList;
		private bool						m_WatchTransactionLog;
		private bool						m_AutoSizing_LogMaximumSize;
		private long						m_LogMaximumSizeBytes;
		private const string				c_FilterDatabases		= "FilterDatabases";
		private string[]					m_FilterDatabases;					//検査除外の対象となるデータベース名の配列
		private static string[]				s_DefaultFilterDatabases;			//検査除外の既定のデータベース名
		private static string[]				s_SystemDatabases					= null;
		private static string[]				s_RDSDatabases					= null;
		private int							m_GetAllDBCommandTimeoutSeconds;
		private bool						m_SelectDB_Enable;
		private string[]					m_SelectDatabases;
		private bool						m_FilterDB_Enable;
		/// <summary>
		/// The placeholder that GetEditedConnectionString replaces with a database name; it also
		/// stays inside the default Rows and Log names below, so those can be filled the same way.
		/// </summary>
		public const string					c_ReplaceDBName						= "%DBName%";
		private const string				c_DefaultRowsDBName					= c_ReplaceDBName + "[Data]";
		private const string				c_DefaultLogDBName					= c_ReplaceDBName + "[Log]";

		/// <summary>
		/// ソート用の比較メソッド
		/// </summary>
		/// <param name="inINISQLConnection1">オブジェクト１</param>
		/// <param name="inINISQLConnection2">オブジェクト２</param>
		/// <returns>比較結果</returns>
		public static int SortOrder(INISQLConnection inINISQLConnection1, INISQLConnection inINISQLConnection2)
		{
			// Orders by FQDN first and uses DBName only to break ties, with culture-sensitive
			// string.Compare; for example (a, x) sorts before (b, a).
			int		aResult			= string.Compare(inINISQLConnection1.FQDN, inINISQLConnection2.FQDN);
			if (aResult != 0)
			{
				return aResult;
			}
			return string.Compare(inINISQLConnection1.DBName, inINISQLConnection2.DBName);
		}

		#region	プロパティ

		/// <summary>
		/// この構成ファイルは新規オブジェクトであるか否かを示すプロパティ
		/// </summary>
		public bool IsNewObject
		{
			get
			{
				if (m_NodeID.Length == 0)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// DBMSのNodeID を格納するプロパティ
		/// </summary>
		public string NodeID
		{
			get { return m_NodeID; }
			set { m_NodeID = value; }
		}

		/// <summary>
		/// 対象となる DBMS を格納するプロパティ
		/// </summary>
		public SQLHostTypeCode SQLHostType
		{
			get { return m_SQLHostType; }
		}

		/// <summary>
		/// DBMS のFQDN を格納するプロパティ
		/// </summary>
		public string FQDN
		{
			get { return m_FQDN; }
			set { m_FQDN = value; }
		}

		/// <summary>
		/// TCP ポートを格納するプロパティ
		/// </summary>
		public int Port
		{
			get { return m_Port; }
			set { m_Port = value; }
		}

		/// <summary>
		/// データベース名を格納するプロパティ
		/// </summary>
		public string DBName
		{
			get { return m_DBName; }
			set { m_DBName = value; }
		}

		/// <summary>
		/// 処理中のデータベース名を格納するプロパティ
		/// 未設定の場合は DBName を返す
		/// </summary>
		public string DoingDBName
		{
			get
			{
				// The first read copies DBName and keeps the copy. A later change to DBName is not
				// seen here until DoingDBName is set back to null.
				if (m_DoingDBName == null)
				{
					m_DoingDBName		= m_DBName;
				}
				return this.m_DoingDBName;
			}
			set { m_DoingDBName = value; }
		}

		/// <summary>
		/// 処理中のクエリの名前を格納するプロパティ
		/// </summary>
		public string DoingQueryName
		{
			get { return this.m_DoingQueryName; }
			set { m_DoingQueryName = value; }
		}

		/// <summary>
		/// 編集用のデータベース名を格納する READ ONLY プロパティ
		/// </summary>
		public string EditedDBName
		{
			get
			{
				// An empty DBName stands for every database on the server, so it is shown as the
				// c_AllDatabases label rather than as a real name.
				if (m_DBName.Length == 0)
				{
					return c_AllDatabases;
				}
				return m_DBName;
			}
		}

		/// <summary>
		/// Windows の認証を使用するか否か
		/// </summary>
		public bool UseWindowsAuthentication
		{
			get { return m_UseWindowsAuthentication; }
			set { m_UseWindowsAuthentication = value; }
		}

		/// <summary>
		/// ユーザーコードを格納するプロパティ
		/// </summary>
		public string UserCD
		{
			get { return m_UserCD; }
			set { m_UserCD = value; }
		}

		/// <summary>
		/// パスワードを格納するプロパティ
		/// </summary>
		public string Password
		{
			get { return m_Password; }
			set { m_Password = value; }
		}

		/// <summary>
		/// データベースに接続するための文字列を格納する
		/// </summary>
		public string ConnectionString
		{
			get { return m_ConnectionString; }
			set { m_ConnectionString = value; }
		}
		
		/// <summary>
		/// 処理中のデータベースに接続するための編集済みコネクションストリング
		/// </summary>
		public string EditedConnectionString
		{
			get
			{
				// The template is filled with DoingDBName, so one connection yields a string for
				// whichever database is being processed. For example,
				// Server=tcp:%FQDN%,%Port%;Database=%DBName% with FQDN db1, port 1433 and
				// DoingDBName Sales gives Server=tcp:db1,1433;Database=Sales.
				return GetEditedConnectionString(ConnectionString,
				                                 FQDN,
				                                 Port,
				                                 DoingDBName,
				                                 UserCD,
				                                 Password,
				                                 ConnectionTimeoutSeconds);
			}
		}

		/// <summary>
		/// master データベースに接続するための編集済みコネクションストリング
		/// </summary>
		public string EditedConnectionString4Master
		{
			get
			{
				// Same template and credentials, with the database fixed to master whatever DBName
				// or DoingDBName hold.
				return GetEditedConnectionString(ConnectionString,
				                                 FQDN,
				                                 Port,
				                                 c_SQLServer_SystemDB_master,
				                                 UserCD,
				                                 Password,
				                                 ConnectionTimeoutSeconds);
			}
		}

		/// <summary>
		/// SqlConnectionインスタンス生成時に使用するコネクションストリングを編集する。
		/// </summary>
		public static string GetEditedConnectionString(string			inConnectionString,
		                                               string			inFQDN,
		                                               int				inPort,
		                                               string			inDBName,
		                                               string			inUserCD,
		                                               string			inPassword,
		                                               int				inTimeout)
		{
			// Placeholders are replaced in a fixed order, so a value that itself contains a later
			// placeholder such as %Password% is replaced again. The user code and password are
			// quoted when they contain characters that are special in a connection string.
			return inConnectionString.Replace("%FQDN%", inFQDN).Replace("%Port%", inPort.ToString()).Replace(c_ReplaceDBName, inDBName).Replace("%UserCD%", QuoteConnectionValue(inUserCD)).Replace("%Password%", QuoteConnectionValue(inPassword)).Replace("%Timeout%", inTimeout.ToString());
		}

		/// <summary>
		/// コネクションストリングの値を必要に応じて引用符で囲む
		/// </summary>
		private static string QuoteConnectionValue(string inValue)
		{
			// Null, and values without ; = " or ', pass through unchanged. Any other value is
			// wrapped in double quotes with its inner double quotes doubled, so ab;c becomes
			// "ab;c" and a"b becomes "a""b".
			if (inValue == null || inValue.IndexOfAny(new char[] { ';', '=', '"', '\'' }) < 0)
			{
				return inValue;
			}
			return "\"" + inValue.Replace("\"", "\"\"") + "\"";
		}

		/// <summary>
		/// コネクションのタイムアウト秒数
		/// 初期値 (-1) の場合は最上位構成ファイルの値をセットして返す
		/// </summary>
		public int ConnectionTimeoutSeconds
		{
			get
			{
				// -1 is the unset marker set by the constructor; any other value, including 0, is
				// returned as stored.
				if (m_ConnectionTimeoutSeconds == -1)
				{
					return INISQLServerWatch.DefaultConnectionTimeoutSeconds;
				}
				return m_ConnectionTimeoutSeconds;
			}
			set { m_ConnectionTimeoutSeconds = value; }
		}

		/// <summary>
		/// データベース容量監視の対象のデータベースの最大サイズを自動でセットするのか
		/// </summary>
		public bool AutoSizing_DBMaximumSize
		{
			get { return m_AutoSizing_DBMaximumSize; }
			set { m_AutoSizing_DBMaximumSize = value; }
		}

		/// <summary>
		/// 監視対象のデータベースの最大サイズ
		/// </summary>
		public long DBMaximumSizeBytes
		{
			get { return m_DBMaximumSizeBytes; }
			set { m_DBMaximumSizeBytes = value; }
		}

		/// <summary>
		/// データベース容量の監視に使用する SQL-SELECT を含む SQL Server のクエリコード
		/// </summary>
		public string DBSpaceMonitorQueryCD
		{
			get
			{
				// An empty code selects the built-in *SpaceMonitor query code. The setter stores
				// what it is given, so assigning empty restores the default, and the encoded
				// string keeps the empty value.
				if (m_DBSpaceMonitorQueryCD.Length == 0)
				{
					return c_DefaultDBSpaceMonitorQueryCD;
				}
				return m_DBSpaceMonitorQueryCD;
			}
			set
			{
				m_DBSpaceMonitorQueryCD			= value;
			}
		}

		/// <summary>
		/// データベース容量の監視の SQL-SELECT クエリがタイムアウトするまでの時間
		/// 初期値 (-1) の場合は最上位構成ファイルの値をセットして返す
		/// </summary>
		public int DBSpaceMonitorCommandTimeoutSeconds
		{
			get
			{
				// An unset value (-1) falls back to the shared command timeout, not to the
				// connection timeout.
				if (m_DBSpaceMonitorCommandTimeoutSeconds == -1)
				{
					return INISQLServerWatch.DefaultCommandTimeoutSeconds;
				}
				return m_DBSpaceMonitorCommandTimeoutSeconds;
			}
			set { m_DBSpaceMonitorCommandTimeoutSeconds = value; }
		}
		
		/// <summary>
		/// INISQLQuery のリストを格納するプロパティ
		/// </summary>
		public List<INISQLQuery> INISQLQueryList
		{
			get { return m_INISQLQueryList; }
		}

		/// <summary>
		/// データベースの容量とトランザクションログの容量を監視する ＝ true,
		/// しない ＝ false
		/// </summary>
		public bool WatchTransactionLog
		{
			get { return m_WatchTransactionLog; }
			set { m_WatchTransactionLog = value; }
		}
		

		/// <summary>
		/// トランザクションログの最大サイズを
		/// 自動でセットするか否か
		/// </summary>
		public bool AutoSizing_LogMaximumSize
		{
			get { return m_AutoSizing_LogMaximumSize; }
			set { m_AutoSizing_LogMaximumSize = value; }
		}

		/// <summary>
		/// 監視対象のトランザクションログの最大サイズを
		/// 格納するプロパティ
		/// </summary>
		public long LogMaximumSizeBytes
		{
			get { return m_LogMaximumSizeBytes; }
			set { m_LogMaximumSizeBytes = value; }
		}

		/// <summary>
		/// 検査除外の対象となるデータベース名の配列を格納するプロパティ
		/// </summary>
		public string[] FilterDatabases
		{
			get { return m_FilterDatabases; }
			set
			{
				m_FilterDatabases		= value;
			}
		}

		/// <summary>
		/// 検査除外の既定のデータベース名の配列を返す READ ONLY プロパティ
		/// </summary>
		public static string[] DefaultFilterDatabases
		{
			get
			{
				// The array is built on first use and then shared. Every connection given the
				// defaults holds this same instance, so its elements must not be edited in place,
				// and the EncodeString getter compares against it to decide whether to write an
				// empty field.
				if (s_DefaultFilterDatabases == null)
				{
					s_DefaultFilterDatabases = new string[] { "ReportServer", "ReportServerTempDB" };
				}
				return s_DefaultFilterDatabases;
			}
		}
		
		/// <summary>
		/// SQL Server のシステムデータベース名を返す
		/// </summary>
		public static string[] SystemDatabases
		{
			get
			{
				if (s_SystemDatabases == null)
				{
					// DB名: master model msdb tempdb
					s_SystemDatabases = new string[] {
						c_SQLServer_SystemDB_master,
						"model",
						"msdb",
						"tempdb"
					};
				}
				return s_SystemDatabases;
			}
		}

		/// <summary>
		/// Systemのデータベースかどうかを調べるメソッド
		/// </summary>
		/// <param name="inDBName">DB名</param>
		/// <returns>True: Systemの
		/// DB False: System以外のDB</returns>
		public static bool IsSystemDatabases(string inDBName)
		{
			// Lowercases the name before comparing it with the lowercase system names, so MASTER
			// or TempDB also match; a null name throws when it is lowercased.
			string			aDBName		= inDBName.ToLower();
			foreach (string item in SystemDatabases)
			{
				if (aDBName == item)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// RDS の管理用データベース名
		/// </summary>
		public static string[] RDSDatabases
		{
			get
			{
				if (s_RDSDatabases == null)
				{
					// DB名: rdsadmin
					s_RDSDatabases = new string[] {
						"rdsadmin"
					};
				}
				return s_RDSDatabases;
			}
		}


		/// <summary>
		/// RDS の管理用データベースかどうかを調べるメソッド
		/// </summary>
		/// <param name="inDBName">DB名</param>
		/// <returns>True: RDSの
		/// DB False: RDS以外のDB</returns>
		public static bool IsRDSDatabases(string inDBName)
		{
			// Uses the same case-insensitive test as IsSystemDatabases, here against the single
			// rdsadmin name.
			string			aDBName		= inDBName.ToLower();
			foreach (string item in RDSDatabases)
			{
				if (aDBName == item)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// すべてのデータベース名を取得する時に使用するタイムアウト時間を返す。
		/// 初期値 (-1) の場合は最上位構成ファイルの値をセットして返す
		/// </summary>
		public int GetAllDBCommandTimeoutSeconds
		{
			get
			{
				if (m_GetAllDBCommandTimeoutSeconds == -1)
				{
					return INISQLServerWatch.DefaultCommandTimeoutSeconds;
				}
				return m_GetAllDBCommandTimeoutSeconds;
			}
			set { m_GetAllDBCommandTimeoutSeconds = value; }
		}

		/// <summary>
		/// クエリ実行機能において
		/// 対象データベースを選択する ＝ true, しない ＝ false
		/// </summary>
		public bool SelectDB_Enable
		{
			get { return m_SelectDB_Enable; }
			set { m_SelectDB_Enable = value; }
		}
		
		/// <summary>
		/// クエリ実行機能において
		/// 対象データベースの配列を格納するプロパティ
		/// </summary>
		public string[] SelectDatabases
		{
			get { return m_SelectDatabases; }
			set { m_SelectDatabases = value; }
		}

		/// <summary>
		/// クエリ実行機能において
		/// 検査除外のデータベースを使用する
		/// ＝ true, しない ＝ false
		/// </summary>
		public bool FilterDB_Enable
		{
			get { return m_FilterDB_Enable; }
			set { m_FilterDB_Enable = value; }
		}

		/// <summary>
		/// トランザクションログ監視で
		/// Rowデータベース容量を取得する際のSQLで使用するデータベース名を取得・設定
		/// </summary>
		public string RowsDBName
		{
			get; set;
		}

		/// <summary>
		/// トランザクションログ監視で
		/// Logログデータベース容量を取得する際のSQLで使用するデータベース名を取得・設定
		/// </summary>
		public string LogDBName
		{
			get; set;
		}

		/// <summary>
		/// 構成ファイルの情報の保存用文字列プロパティ
		/// </summary>
		public string EncodeString
		{
			set
			{
				// Fields are read by position: 0 is the node, 3 to 15 hold the core settings and
				// the nested query list, and later positions are read only when the string is long
				// enough. Positions 2 and 20 are never read, and position 1 is read only when
				// field 27 is absent.
				BSTRX	aBSTRX	= new BSTRX(value, BSTRX.StringStyle.Plain);
				m_NodeID							= aBSTRX[0];
				m_FQDN								= aBSTRX[3];
				// int.Parse and bool.Parse throw FormatException on a malformed field. That stops
				// the load partway, with the earlier fields already assigned.
				m_Port								= int.Parse(aBSTRX[4]);
				m_DBName							= aBSTRX[5];
				m_UseWindowsAuthentication			= bool.Parse(aBSTRX[6]);
				m_UserCD							= aBSTRX[7];
				m_Password							= aBSTRX[8];
				m_ConnectionString					= aBSTRX[9];
				//コネクションの文字列を置き換える
				if (m_ConnectionString == "Application Name=AppBridge;Data Source=%FQDN%;Database=%DBName%;Persist Security Info=false;User ID=%UserCD%;Password=%Password%;Connection Timeout=%Timeout%;")
				{
					m_ConnectionString			= "Application Name=AppBridgeMonitor;Server=tcp:%FQDN%,%Port%;Database=%DBName%;User ID=%UserCD%;Password=%Password%;Trusted_Connection=False;Encrypt=True;Connection Timeout=%Timeout%;";
				}
				m_ConnectionTimeoutSeconds			= int.Parse(aBSTRX[10]);
				m_AutoSizing_DBMaximumSize			= bool.Parse(aBSTRX[11]);
				m_DBMaximumSizeBytes				= long.Parse(aBSTRX[12]);
				// A stored maximum below 1 turns automatic sizing on, whatever field 11 says.
				if (m_DBMaximumSizeBytes < 1)
				{
					m_AutoSizing_DBMaximumSize		= true;
					m_LogMaximumSizeBytes			= 0;
				}
				m_DBSpaceMonitorQueryCD				= aBSTRX[13];
				m_DBSpaceMonitorCommandTimeoutSeconds									= int.Parse(aBSTRX[14]);
				
				m_INISQLQueryList					= new List<INISQLQuery>();
				
				// Field 15 is itself a BSTRX string, and each of its items is a complete
				// INISQLQuery encoding, so parsing each item rebuilds the query list in stored
				// order.
				BSTRX	aINISQLQueryListBSTRX		= new BSTRX(aBSTRX[15], BSTRX.StringStyle.Plain);
				foreach (string aItem in aINISQLQueryListBSTRX.Items)
				{
					m_INISQLQueryList.Add(new INISQLQuery(aItem));
				}
				
				// A string without field 16 gets log watching switched off. The blocks below
				// likewise test the item count and, up to field 26, fall back to the same values
				// the constructor uses.
				if (aBSTRX.Items.Length >= 17)
				{
					m_WatchTransactionLog			= bool.Parse(aBSTRX[16]);
				}
				else
				{
					m_WatchTransactionLog			= false;
				}
				
				if (aBSTRX.Items.Length >= 18)
				{
					m_AutoSizing_LogMaximumSize		= bool.Parse(aBSTRX[17]);
					m_LogMaximumSizeBytes			= long.Parse(aBSTRX[18]);
				}
				else
				{
					m_AutoSizing_LogMaximumSize		= true;
					m_LogMaximumSizeBytes			= 0;
				}

				if (aBSTRX.Items.Length >= 20)
				{
					// Empty means the default exclusion list. The getter writes empty when the
					// list matches the defaults, so a save and reload gives back the shared
					// default array.
					if (aBSTRX[19].Length == 0)
					{
						m_FilterDatabases			= DefaultFilterDatabases;
					}
					else
					{
						BSTRX						aFilterDatabasesBSTRX				= new BSTRX(aBSTRX[19], BSTRX.StringStyle.Plain);
						m_FilterDatabases			= aFilterDatabasesBSTRX.Items;
					}
				}
				else
				{
					m_FilterDatabases				= DefaultFilterDatabases;
				}
				
				if (aBSTRX.Items.Length >= 22)
				{
					m_GetAllDBCommandTimeoutSeconds										= int.Parse(aBSTRX[21]);
				}
				else
				{
					m_GetAllDBCommandTimeoutSeconds										= -1;
				}

				if (aBSTRX.Items.Length >= 25)
				{
					m_SelectDB_Enable													= bool.Parse(aBSTRX[22]);
					BSTRX aBSTRX2p2		= new BSTRX(aBSTRX[23], BSTRX.StringStyle.Plain);
					m_SelectDatabases													= aBSTRX2p2.Items;
					m_FilterDB_Enable													= bool.Parse(aBSTRX[24]);
				}
				else
				{
					m_SelectDB_Enable													= false;
					m_SelectDatabases													= new string[0];
					m_FilterDB_Enable													= true;
				}
				if (aBSTRX.Items.Length >= 27)
				{
					// An empty or missing name falls back to the %DBName%[Data] or %DBName%[Log]
					// default, which mirrors the getter writing empty for those defaults.
					if (string.IsNullOrEmpty(aBSTRX[25]))
					{
						RowsDBName	= c_DefaultRowsDBName;
					}
					else
					{
						RowsDBName	= aBSTRX[25];
					}
					if (string.IsNullOrEmpty(aBSTRX[26]))
					{
						LogDBName	= c_DefaultLogDBName;
					}
					else
					{
						LogDBName	= aBSTRX[26];
					}
				}
				else
				{
					RowsDBName		= c_DefaultRowsDBName;
					LogDBName		= c_DefaultLogDBName;
				}

				if (aBSTRX.Items.Length >= 28)
				{
					// The host type is stored as the enum's integer value.
					m_SQLHostType	= (SQLHostTypeCode)Int32.Parse(aBSTRX[27]);
				}
				else
				{
					// Without field 27, the host type is derived from field 1: 102 maps to
					// Azure_SQLServer and anything else to Local_SQLServer. Field 1 must then
					// parse as an integer.
					if (Int32.Parse(aBSTRX[1]) == 102)
					{
						m_SQLHostType	= SQLHostTypeCode.Azure_SQLServer;
					}
					else
					{
						m_SQLHostType	= SQLHostTypeCode.Local_SQLServer;
					}
				}
			}

			get
			{
				// Always writes all 28 fields, so a string produced here is read back through the
				// full-length branches of the setter. Field 1 can be left empty because field 27
				// carries the host type.
				BSTRX	aBSTRX				= new BSTRX(28);
				aBSTRX[0]					= m_NodeID;
				aBSTRX[1]					= string.Empty;//dummy
				aBSTRX[2]					= string.Empty;//dummy
				aBSTRX[3]					= m_FQDN;
				aBSTRX[4]					= m_Port.ToString();
				aBSTRX[5]					= m_DBName;
				aBSTRX[6]					= m_UseWindowsAuthentication.ToString();
				aBSTRX[7]					= m_UserCD;
				aBSTRX[8]					= m_Password;
				aBSTRX[9]					= m_ConnectionString;
				// Raw values are written, so -1 timeouts and an empty space-monitor code stay
				// unresolved in storage.
				aBSTRX[10]					= m_ConnectionTimeoutSeconds.ToString();
				aBSTRX[11]					= m_AutoSizing_DBMaximumSize.ToString();
				aBSTRX[12]					= m_DBMaximumSizeBytes.ToString();
				aBSTRX[13]					= m_DBSpaceMonitorQueryCD;
				aBSTRX[14]					= m_DBSpaceMonitorCommandTimeoutSeconds.ToString();
				
				// Each query is encoded on its own and the results are joined as one nested item,
				// the reverse of the setter's parse of field 15.
				BSTRX	aINISQLQueryListBSTRX	= new BSTRX();
				foreach (INISQLQuery aINISQLQuery in m_INISQLQueryList)
				{
					aINISQLQueryListBSTRX.ItemList.Add(aINISQLQuery.EncodeString);
				}
				aBSTRX[15]						= aINISQLQueryListBSTRX.Plain;
				aBSTRX[16]						= m_WatchTransactionLog.ToString();
				aBSTRX[17]						= m_AutoSizing_LogMaximumSize.ToString();
				aBSTRX[18]						= m_LogMaximumSizeBytes.ToString();

				if (CheckMethod.CompareStrings(m_FilterDatabases, DefaultFilterDatabases, true) == true)
				{
					aBSTRX[19]					= string.Empty;
				}
				else
				{
					aBSTRX[19]					= new BSTRX(m_FilterDatabases).Plain;
				}
				aBSTRX[20]						= string.Empty;//Dummy
				aBSTRX[21]						= m_GetAllDBCommandTimeoutSeconds.ToString();
				aBSTRX[22]						= m_SelectDB_Enable.ToString();
				aBSTRX[23]						= new BSTRX(m_SelectDatabases).Plain;
				aBSTRX[24]						= m_FilterDB_Enable.ToString();

				// A default name is stored as empty so that the setter applies the default again
				// on load.
				if (RowsDBName == c_DefaultRowsDBName)
				{
					aBSTRX[25]					= string.Empty;
				}
				else
				{
					aBSTRX[25]					= RowsDBName;
				}
				if (LogDBName == c_DefaultLogDBName)
				{
					aBSTRX[26]					= string.Empty;
				}
				else
				{
					aBSTRX[26]					= LogDBName;
				}

				aBSTRX[27]						= ((int)m_SQLHostType).ToString();
				
				return aBSTRX.Plain;
			}
		}
		#endregion
		
		/// <summary>
		/// INI ファイル設定値のデフォルトを使用してインスタンスを初期化するコンストラクタ
		/// </summary>
		public INISQLConnection(SQLHostTypeCode inSQLHostType)
		{
			m_NodeID						= string.Empty;
			m_SQLHostType					= inSQLHostType;
			m_FQDN							= string.Empty;
			// 1433 is SQL Server's standard TCP port; it fills %Port% until another port is set.
			m_Port							= 1433;
			m_DBName						= string.Empty;
			m_UseWindowsAuthentication		= false;
			m_UserCD						= string.Empty;
			m_Password						= string.Empty;
			m_ConnectionString				= string.Empty;
			
			m_ConnectionTimeoutSeconds		= -1;//SQL Server監視モジュールの最上位、つまりデフォルト値を採用する。
			
			m_AutoSizing_DBMaximumSize		= true;
			m_DBMaximumSizeBytes			= 0;
			
			m_DBSpaceMonitorQueryCD			= string.Empty;//自動生成
			m_DBSpaceMonitorCommandTimeoutSeconds											= -1;//SQL Server監視モジュールの最上位、つまりデフォルト値を採用する。
			m_WatchTransactionLog			= false;
			m_AutoSizing_LogMaximumSize		= true;
			m_LogMaximumSizeBytes			= 0;
			m_FilterDatabases				= DefaultFilterDatabases;
			m_GetAllDBCommandTimeoutSeconds									= -1;
			m_SelectDB_Enable												= false;
			m_SelectDatabases												= new string[0];
			m_FilterDB_Enable												= true;
			RowsDBName						= c_DefaultRowsDBName;
			LogDBName						= c_DefaultLogDBName;

			m_INISQLQueryList				= new List<INISQLQuery>();
		}

		/// <summary>
		/// INI ファイルの文字列を使用してインスタンスを初期化するコンストラクタ
		/// </summary>
		/// <param name="inEncodeString">構成ファイルの情報の保存用文字列</param>
		public INISQLConnection(string inEncodeString)
		{
			// All state comes from the EncodeString setter. Fields it does not assign, such as
			// DoingDBName and DoingQueryName, start out null, and a null DoingDBName reads as
			// DBName.
			this.EncodeString				= inEncodeString;
		}
	}
	
	/// <summary>
	/// SQL Serverのクエリ情報構成ファイルをサポートするクラス
	/// </summary>
	public class INISQLQuery
	{
		private string		m_QueryCD;		//クエリコード
		private string		m_QueryString;	//SQL文（1ステートメント、および、複数ステートメント）
		/// <summary>
		/// Cache of the split form of m_QueryString; null means it has not been computed yet or has
		/// been invalidated.
		/// </summary>
		private string[]	m_Querys;		//クエリ（SQL文を１ステートメントづつ分割した配列）
		private const char	c_Literal	= '\'';
		private int			m_CommandTimeoutSeconds;
		private string		m_DBName;

		/// <summary>
		/// ソート用の比較メソッド
		/// </summary>
		/// <param name="inINISQLQuery1">オブジェクト１</param>
		/// <param name="inINISQLQuery2">オブジェクト２</param>
		/// <returns>比較結果</returns>
		public static int SortOrder(INISQLQuery inINISQLQuery1, INISQLQuery inINISQLQuery2)
		{
			return string.Compare(inINISQLQuery1.QueryCD, inINISQLQuery2.QueryCD);
		}

		#region	プロパティ
		/// <summary>
		/// クエリコード
		/// </summary>
		public string QueryCD
		{
			get
			{
				return m_QueryCD;
			}
			set
			{
				m_QueryCD			= value;
			}
		}

		/// <summary>
		/// SQL文（1ステートメント、及び、複数ステートメント）
		/// </summary>
		public string QueryString
		{
			get
			{
				return m_QueryString;
			}
			set
			{
				// Only a changed value drops the cached split, so assigning the same text again
				// keeps the cache.
				if (m_QueryString != value)
				{
					m_QueryString	= value;
					m_Querys		= null;
				}
			}
		}

		/// <summary>
		/// クエリ（SQL文を１ステートメントづつ分割した配列）
		/// </summary>
		public string[] Querys
		{
			get
			{
				// The text is split on first read, and the result is kept until QueryString or
				// Querys is assigned again.
				if (m_Querys == null)
				{
					m_Querys		= GetQuerys(m_QueryString);
				}
				return m_Querys;
			}
			set
			{
				// Rebuilds the text by splitting each element on ; and on newlines whether or not
				// they are quoted, trimming the pieces, dropping empty ones and ending each with
				// ;. For example, {"A; B", "C"} becomes A;B;C;, and the cache is cleared so the
				// next read splits again.
				StringBuilder		aStringBuilder		= new StringBuilder();
				foreach (string aString in value)
				{
					string[]	aStrings	= aString.Split(new string[]{";", Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries);
					foreach (string aSubString in aStrings)
					{
						string	aUsingString	= aSubString.Trim();
						if (aUsingString.Length != 0)
						{
							aStringBuilder.Append(aUsingString + ";");
						}
					}
				}
				m_QueryString					= aStringBuilder.ToString();
				m_Querys						= null;
			}
		}
		
		#region	スタティックメソッド
		/// <summary>
		/// SQL文をステートメントごとに改行で区切った文字列を返す
		/// </summary>
		/// <param name="inQueryString">SQL文</param>
		/// <returns>ステートメントごとに改行で区切った文字列</returns>
		public static string GetQueryString(string inQueryString)
		{
			StringBuilder	aStringBuilder		= new StringBuilder();
			
			// Puts each statement, with its trailing ;, on its own line; for example a;b becomes
			// a; and b; each followed by a newline.
			string[]		aStrings			= GetQuerys(inQueryString);
			foreach (string aString in aStrings)
			{
				aStringBuilder.Append(aString + Environment.NewLine);
			}
			return aStringBuilder.ToString();
		}
		
		/// <summary>
		/// SQL文をステートメントごとに分割した配列を返す
		/// </summary>
		/// <param name="inQueryString">SQL文</param>
		/// <returns>ステートメントの配列</returns>
		public static string[] GetQuerys(string inQueryString)
		{
			List<string>	aStrings		= new List<string>();
			// Lines are split first, and each trimmed line is then split on semicolons outside
			// quotes, so quote tracking restarts on every line. Each statement gets one ;
			// appended: the line SELECT 'x;y'; SELECT 1 yields SELECT 'x;y'; and " SELECT 1;",
			// keeping the space after the separator.
			string[]		aStrings2		= inQueryString.Split(new string[]{Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries);
			foreach (string aString2 in aStrings2)
			{
				foreach (string aString in SplitSQL(aString2.Trim()))
				{
					aStrings.Add(aString + ";");
				}
			}
			return aStrings.ToArray();
		}
		
		/// <summary>
		/// 文字列リテラル外のセミコロンで SQL 文を分割する
		/// </summary>
		/// <param name="inString">SQL文</param>
		/// <returns>分割した SQL 文の配列</returns>
		private static string[] SplitSQL(string inString)
		{
			// Empty input gives no statements, which is how blank or whitespace-only lines from
			// GetQuerys add nothing.
			if (inString.Length == 0)
			{
				return new string[]{};
			}
			List<string>		aStrings			= new List<string>();
			
			StringBuilder		aStringBuilder		= new StringBuilder();
			// True while outside a string literal, and each ' flips it, so a doubled '' inside a
			// literal flips twice and leaves the state unchanged. Only a ; outside a literal ends
			// a statement, and consecutive semicolons add no empty entry.
			bool				aCotationMark		= true;
			for (int i = 0; i < inString.Length; i++)
			{
				if (aCotationMark == true && inString[i] == ';')
				{
					if (aStringBuilder.Length != 0)
					{
						aStrings.Add(aStringBuilder.ToString());
						aStringBuilder			= new StringBuilder();
					}
				}
				else
				{
					aStringBuilder.Append(inString[i].ToString());
					if (inString[i] == c_Literal)
					{
						if (aCotationMark == true)
						{
							aCotationMark		= false;
						}
						else
						{
							aCotationMark		= true;
						}
					}
				}
			}
			// Text after the last separator, or a line with no separator at all, is kept as the
			// final statement.
			if (aStringBuilder.Length != 0)
			{
				aStrings.Add(aStringBuilder.ToString());
			}
			return aStrings.ToArray();
		}
		#endregion	スタティックメソッド

		/// <summary>
		/// SQL文を実行するための、タイムアウトするまでの時間(秒数)
		/// 初期値 (-1) の場合は最上位構成ファイルの値をセットして返す
		/// </summary>
		public int CommandTimeoutSeconds
		{
			get
			{
				// -1 is the unset marker and reads as
				// INISQLServerWatch.DefaultCommandTimeoutSeconds.
				if (m_CommandTimeoutSeconds == -1)
				{
					return INISQLServerWatch.DefaultCommandTimeoutSeconds;
				}
				return m_CommandTimeoutSeconds;
			}
			set
			{
				m_CommandTimeoutSeconds = value;
			}
		}

		/// <summary>
		/// クエリを実行するデータベース名
		/// </summary>
		public string DBName
		{
			get
			{
				return m_DBName;
			}
			set
			{
				m_DBName			= value;
			}
		}

		/// <summary>
		/// 構成ファイルの情報の保存用文字列プロパティ
		/// </summary>
		public string EncodeString
		{
			set
			{
				// Fields are 0 code, 1 SQL text, 2 timeout and 3 database name; a three-field
				// string leaves the database name empty.
				BSTRX	aBSTRX			= new BSTRX(value, BSTRX.StringStyle.Plain);
				m_QueryCD				= aBSTRX[0];
				m_QueryString			= aBSTRX[1];
				m_CommandTimeoutSeconds	= int.Parse(aBSTRX[2]);
				if (aBSTRX.Items.Length >= 4)
				{
					m_DBName			= aBSTRX[3];
				}
				else
				{
					m_DBName			= string.Empty;
				}
			}
			get
			{
				// Writes the SQL text and the raw timeout, so -1 is kept as -1; the split cache is
				// not stored.
				BSTRX	aBSTRX			= new BSTRX(4);
				aBSTRX[0]				= m_QueryCD;
				aBSTRX[1]				= m_QueryString;
				aBSTRX[2]				= m_CommandTimeoutSeconds.ToString();
				aBSTRX[3]				= m_DBName;
				return aBSTRX.Plain;
			}
		}
		#endregion	プロパティ

		/// <summary>
		/// INI ファイル設定値のデフォルトを使用してインスタンスを初期化するコンストラクタ
		/// </summary>
		public INISQLQuery()
		{
			m_QueryCD				= string.Empty;
			m_QueryString			= string.Empty;
			m_CommandTimeoutSeconds	= -1;//SQL Server監視モジュールの最上位、つまりデフォルト値を採用する。
			m_DBName				= string.Empty;
		}

		/// <summary>
		/// INI ファイルの文字列を使用してインスタンスを初期化するコンストラクタ
		/// </summary>
		public INISQLQuery(string inEncodeString)
		{
			// m_Querys starts null here, so the first read of Querys splits the loaded text.
			this.EncodeString		= inEncodeString;
		}
	}
}
