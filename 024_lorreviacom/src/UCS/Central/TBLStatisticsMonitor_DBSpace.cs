/*
 * Stores database-space statistics as J01T records, built either from a database-space monitor or
 * from a database row. A record read from the database decodes its monitor ID list from
 * StatisticsData. AppendSum folds this record into the sum row with the same database name, or
 * inserts a new one.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Monitor;

using System.Data.SqlClient;


namespace lorrevia.com.UCS.Central
{
	/// <summary>
	///		統計監視共有テーブルクラス(DB利用状況)
	/// </summary>
	public class TBLStatisticsMonitor_DBSpace : TBLStatisticsMonitor
	{
		/// <summary>
		///		DB利用状況監視クラスを取得する
		/// </summary>
		public MNTDBSpace MNTDBSpace { get; private set; }

		/// <summary>
		///		コンストラクタ
		/// </summary>
		///<Param name="inMNTDBSpace">DB利用状況監視クラス</Param>
		public TBLStatisticsMonitor_DBSpace ( MNTDBSpace inMNTDBSpace ) : base ( StatisticsMonitorTypeCode.DBSpace, inMNTDBSpace )
		{
			// The monitor is kept so AppendSum can match sum rows by its database name.
			MNTDBSpace = inMNTDBSpace;
			// Creates the empty ID list that the base constructor leaves unset.
			ClearMonitorIDList ();
		}
		/// <summary>
		///		コンストラクタ
		/// </summary>
		///<Param name="inSqlReader">SQLデータリーダー</Param>
		public TBLStatisticsMonitor_DBSpace ( SqlDataReader inSqlReader ) : base ( inSqlReader )
		{
			// Decodes the StatisticsData that the base reader constructor loaded.
			BSTRX wBSTRX = new BSTRX ( StatisticsData, BSTRX.StringStyle.Base64Extension );
			// The one-item layout comes from GetStatisticsData. Any other layout takes the list
			// from index 10.
			if ( wBSTRX.Items.Length == 1 )
				SetMonitorIDList ( wBSTRX [0] );
			else
				SetMonitorIDList ( wBSTRX [10] );
		}
		/// <summary>
		///		集計統計データを追加/更新する
		/// </summary>
		///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
		///<Param name="inStatisticsSumType">統計集計種別コード</Param>
		///<Param name="inTBLStatisticsSums">集計統計TBLStatisticsSumリスト</Param>
		///<Param name="inStatisticsTimeZoneMinutes">統計用タイムゾーン</Param>
		protected override void AppendSum (
				UCSDBTransactionOwner	inUCSDBTransactionOwner,
				StatisticsSumTypeCode	inStatisticsSumType,
				TBLStatisticsSum []		inTBLStatisticsSums,
				int						inStatisticsTimeZoneMinutes )
		{
			// 取得
			foreach ( TBLStatisticsSum_DBSpace wTBLStatisticsSum_DBSpace in inTBLStatisticsSums )
				if ( wTBLStatisticsSum_DBSpace.DBName == MNTDBSpace.DBName )
				{
					// The first sum row with a matching database name takes this record and is
					// updated. Each element is cast to the database-space sum type inside foreach.
					wTBLStatisticsSum_DBSpace.Add ( this );
					wTBLStatisticsSum_DBSpace.Update ( inUCSDBTransactionOwner );
					return;
				}
			// 新規作成
			TBLStatisticsSum_DBSpace wNewTBLStatisticsSum_DBSpace = new TBLStatisticsSum_DBSpace ( inStatisticsSumType, this, inStatisticsTimeZoneMinutes );
			// No sum row matches this database name, so a new one is created and inserted.
			wNewTBLStatisticsSum_DBSpace.Insert ( inUCSDBTransactionOwner );
		}
	}
}
