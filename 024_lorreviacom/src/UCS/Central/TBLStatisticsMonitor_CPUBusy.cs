/*
 * Stores CPU statistics as J01T records and builds them either from a CPU monitor or from a
 * database row. A record built from a monitor starts with an empty ID list. A record read from the
 * database decodes its list from StatisticsData. AppendMonitor refuses monitors that measured for
 * less than one millisecond. AppendSum adds this record to the sum row for the same CPU name, or
 * inserts a new sum row if none matches.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Monitor;

using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
	/// <summary>
	///		統計監視共有テーブルクラス(CPU最大最小)
	/// </summary>
	public class TBLStatisticsMonitor_CPUBusy : TBLStatisticsMonitor
	{

		/// <summary>
		///		CPU状態監視クラスを取得する
		/// </summary>
		public MNTCPUBusy MNTCPUBusy { get; private set; }

		/// <summary>
		///		コンストラクタ
		/// </summary>
		///<Param name="inMNTCPUBusy">CPU監視クラス</Param>
		public TBLStatisticsMonitor_CPUBusy ( MNTCPUBusy inMNTCPUBusy )
			: base ( StatisticsMonitorTypeCode.CPUBusy, inMNTCPUBusy )
		{
			// The property is set before any use, because AppendMonitor and AppendSum read the CPU
			// name and watch time through it.
			MNTCPUBusy = inMNTCPUBusy;
			// Needed because the base constructor leaves the ID list unset.
			ClearMonitorIDList ();
		}
		/// <summary>
		///		コンストラクタ
		/// </summary>
		///<Param name="inSqlReader">SQLデータリーダー</Param>
		public TBLStatisticsMonitor_CPUBusy ( SqlDataReader inSqlReader ) : base ( inSqlReader )
		{
			// StatisticsData has already been copied by the base reader constructor, so it can be
			// decoded here.
			BSTRX wBSTRX = new BSTRX ( StatisticsData, BSTRX.StringStyle.Base64Extension );
			// A single item is the layout GetStatisticsData writes. Any other layout takes the
			// list from index 6.
			if ( wBSTRX.Items.Length == 1 )
				SetMonitorIDList ( wBSTRX [0] );
			else
				SetMonitorIDList ( wBSTRX [6] );
		}

		/// <summary>
		///		統計監視追加
		/// </summary>
		///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
		public override bool AppendMonitor ( UCSDBTransactionOwner inUCSDBTransactionOwner )
		{
			// 計測時間チェック
			if ( MNTCPUBusy.WatchMilliSeconds < 1 ) return ( false );
			// Only a monitor with a measured time of at least one millisecond reaches the shared
			// grouping and insert logic.
			return ( base.AppendMonitor ( inUCSDBTransactionOwner ) );
		}

		/// <summary>
		///		集計統計データを追加/更新する
		/// </summary>
		///<Param name="inUCSDBTransactionOwner">UCS共通DBトランザクションオーナー</Param>
		///<Param name="inStatisticsSumType">統計集計種別コード</Param>
		///<Param name="inTBLStatisticsSums">集計統計TBLLaCPUBusyリスト</Param>
		///<Param name="inStatisticsTimeZoneMinutes">統計用タイムゾーン</Param>
		protected override void AppendSum (
				UCSDBTransactionOwner	inUCSDBTransactionOwner,
				StatisticsSumTypeCode	inStatisticsSumType,
				TBLStatisticsSum []		inTBLStatisticsSums,
				int						inStatisticsTimeZoneMinutes )
		{
			// 取得
			foreach ( TBLStatisticsSum_CPUBusy wTBLStatisticsSum_CPUBusy in inTBLStatisticsSums )
				if ( wTBLStatisticsSum_CPUBusy.CPUName == MNTCPUBusy.CPUName )
				{
					// Each element is cast to the CPU sum type inside foreach, so an element of
					// another type would throw InvalidCastException. The first row whose CPU name
					// matches absorbs this record and is written back.
					wTBLStatisticsSum_CPUBusy.Add ( this );
					wTBLStatisticsSum_CPUBusy.Update ( inUCSDBTransactionOwner );
					return;
				}
			// 新規作成
			TBLStatisticsSum_CPUBusy wNewTBLStatisticsSum_CPUBusy = new TBLStatisticsSum_CPUBusy ( inStatisticsSumType, this, inStatisticsTimeZoneMinutes );
			// No existing sum row has this CPU name, so a new one is built from this record, the
			// sum type and the timezone offset, then inserted.
			wNewTBLStatisticsSum_CPUBusy.Insert ( inUCSDBTransactionOwner );
		}
	}
}
