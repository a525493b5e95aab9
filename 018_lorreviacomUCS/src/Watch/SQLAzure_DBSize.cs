using System.Data.SqlClient;

namespace lorrevia.com.UCS.Watch {
	#region Azure データベースの最大サイズ取得クラス
	/// <summary>
	/// Azure データベースの最大サイズ取得クラス (DATABASEPROPERTYEX MaxSizeInBytes of the database in work)
	/// </summary>
	public class SQLAzure_DBSize : SQLRetryBase {

		/// <summary> 最大サイズ(バイト) </summary>
		private long m_MaximumDBSize = -1;

		/// <summary>
		/// 最大サイズ(バイト)
		/// </summary>
		public long MaximumDBSize {
			get {
				return m_MaximumDBSize;
			}
		}

		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="inWTCSQLServer"></param>
		/// <param name="inINISQLConnection"></param>
		public SQLAzure_DBSize(WTCSQLServer inWTCSQLServer, INISQLConnection inINISQLConnection)
			: base(inWTCSQLServer, inINISQLConnection) {
		}

		/// <summary>
		/// 接続アクセス実行
		/// </summary>
		/// <param name="inSqlConnection"></param>
		public override void DoAccess(SqlConnection inSqlConnection) {
			string localEdition;
			SQLCommon.GetAzureMaximumSize(inSqlConnection, this.INISQLConnection.DBSpaceMonitorCommandTimeoutSeconds, this.INISQLConnection.DoingDBName, out localEdition, out m_MaximumDBSize);
		}
	}
	#endregion
}
