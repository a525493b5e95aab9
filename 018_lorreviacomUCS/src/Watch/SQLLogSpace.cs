using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Watch {
	#region SQLServer のトランザクションログ情報取得クラス
	/// <summary>
	/// SQLServer のトランザクションログ情報取得クラス: one "DBCC SQLPERF(LOGSPACE)" snapshot of every
	/// database on the server (name, log size in MB, log space used in percent)
	/// </summary>
	public class SQLLogSpace : SQLRetryBase {

		/// <summary> ログ情報一覧 </summary>
		private List<SQLLogSpace_Member> m_SQLLogSpace_MemberList = new List<SQLLogSpace_Member>();

		/// <summary>
		/// コンストラクター
		/// </summary>
		/// <param name="inWTCSQLServer"></param>
		/// <param name="inINISQLConnection"></param>
		public SQLLogSpace(WTCSQLServer inWTCSQLServer, INISQLConnection inINISQLConnection)
			: base(inWTCSQLServer, inINISQLConnection) {
		}

		/// <summary>
		/// 接続アクセス実行
		/// </summary>
		/// <param name="inSqlConnection"></param>
		public override void DoAccess(SqlConnection inSqlConnection) {
			List<SQLLogSpace_Member> localList = new List<SQLLogSpace_Member>();
			SqlCommand localCommand = new SqlCommand("DBCC SQLPERF(LOGSPACE)", inSqlConnection);
			localCommand.CommandTimeout = this.INISQLConnection.DBSpaceMonitorCommandTimeoutSeconds;
			using (SqlDataReader localDataReader = localCommand.ExecuteReader()) {
				while (localDataReader.Read()) {
					// 列: Database Name, Log Size (MB), Log Space Used (%), Status
					SQLLogSpace_Member localMember = new SQLLogSpace_Member();
					localMember.DBName = localDataReader[0].ToString();
					localMember.LogSizeMB = Convert.ToDouble(localDataReader[1]);
					localMember.LogUsedPercent = Convert.ToDouble(localDataReader[2]);
					localList.Add(localMember);
				}
			}
			m_SQLLogSpace_MemberList = localList;
		}

		/// <summary>
		/// データベース名のログ情報を取得する
		/// </summary>
		/// <param name="inDBName">データベース名</param>
		/// <returns>ログ情報 (無い場合 null)</returns>
		public SQLLogSpace_Member GetSQLLogSpace_Member(string inDBName) {
			foreach (SQLLogSpace_Member localMember in m_SQLLogSpace_MemberList) {
				if (string.Compare(localMember.DBName, inDBName, true) == 0) {
					return localMember;
				}
			}
			return null;
		}
	}
	#endregion
}
