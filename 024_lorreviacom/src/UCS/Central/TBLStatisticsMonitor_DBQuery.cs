/*
 * Monitor record for a database query measurement that keeps its MNTDBQuery. When statistics are
 * summed, it folds itself into the matching TBLStatisticsSum_DBQuery or inserts a new one.
 */
using System.Data.SqlClient;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central {
	public class TBLStatisticsMonitor_DBQuery : TBLStatisticsMonitor {

		public MNTDBQuery MNTDBQuery {
			get;
			private set;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inMNTDBQuery">[出力引数]</param>
		public TBLStatisticsMonitor_DBQuery(MNTDBQuery inMNTDBQuery) : base(StatisticsMonitorTypeCode.DBQuery, inMNTDBQuery) {
			MNTDBQuery = inMNTDBQuery;
			ClearMonitorIDList();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inSqlReader">ＳＱＬリーダー</param>
		public TBLStatisticsMonitor_DBQuery(SqlDataReader inSqlReader) : base(inSqlReader) {

			// A stored record with one item takes its monitor ID list from item 0; any other
			// length uses item 9.
			BSTRX	loBSTRX = new BSTRX(base.StatisticsData,BSTRX.StringStyle.Base64Extension);

			if (loBSTRX.Items.Length == 1) {
				SetMonitorIDList(loBSTRX[0]);
			} else {
				SetMonitorIDList(loBSTRX[9]);
			}
		}

		/// <summary>
		/// 統計累積処理
		/// </summary>
		/// <param name="inUCSDBTransactionOwner">ＵＣＳＤＢトランザクションオーナ</param>
		/// <param name="inStatisticsSumType">統計種別</param>
		/// <param name="inTBLStatisticsSums">集計情報リスト</param>
		/// <param name="inStatisticsTimeZoneMinutes">ＣＢＴとの時差　単位：分　（Ｇ統計専用）</param>
		protected override void AppendSum(UCSDBTransactionOwner inUCSDBTransactionOwner,
			                              StatisticsSumTypeCode inStatisticsSumType,
			                              TBLStatisticsSum[] inTBLStatisticsSums,
			                              int inStatisticsTimeZoneMinutes) {

			//
			// 加算
			//
			foreach (TBLStatisticsSum_DBQuery loTBLStatisticsSum_DBQuery in inTBLStatisticsSums) {
				// The foreach casts each sum to TBLStatisticsSum_DBQuery. The first sum with the
				// same DBName and QueryCD absorbs this monitor and is updated, and the return
				// keeps a new sum from being inserted.
				if (loTBLStatisticsSum_DBQuery.DBName == this.MNTDBQuery.DBName && loTBLStatisticsSum_DBQuery.QueryCD == this.MNTDBQuery.QueryCD) {
					loTBLStatisticsSum_DBQuery.Add(this);
					loTBLStatisticsSum_DBQuery.Update(inUCSDBTransactionOwner);
					return;
				}
			}
			//
			// 追加
			//
			new TBLStatisticsSum_DBQuery(inStatisticsSumType, this, inStatisticsTimeZoneMinutes).Insert(inUCSDBTransactionOwner);
		}
	}
}
