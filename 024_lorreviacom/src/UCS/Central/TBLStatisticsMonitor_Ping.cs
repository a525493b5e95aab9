/*
 * Wraps a ping monitoring result as a statistics monitor log entry, created from a live MNTPing
 * result or from a database row whose encoded StatisticsData yields the monitor ID list.
 * AppendMonitor drops results that recorded neither a success nor a failure. AppendSum keeps one
 * summary per display endpoint, updating the first one that matches and inserting a new one
 * otherwise.
 */
using System.Data.SqlClient;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// Pingの監視ログを表します。
    /// </summary>
    public class TBLStatisticsMonitor_Ping : TBLStatisticsMonitor
    {
        #region プロパティ
        /// <summary>Pingの内容をプロパティの型で取得／設定します。</summary>
        public MNTPing MNTPing { get; private set; }
        #endregion プロパティ

        #region コンストラクタ

        /// <summary>
        /// 監視結果からインスタンスを生成します。
        /// </summary>
        /// <param name="inMNTPing">Pingの監視結果</param>
        public TBLStatisticsMonitor_Ping(MNTPing inMNTPing) : base(StatisticsMonitorTypeCode.Ping, inMNTPing)
        {
            // Stored with its concrete type so the success and fail counts and the display
            // endpoint are reachable without casting.
            this.MNTPing = inMNTPing;

            this.ClearMonitorIDList();
        }

        /// <summary>
        /// データベースの読み取り結果からインスタンスを生成します。
        /// </summary>
        /// <param name="inSqlReader">データリーダー</param>
        public TBLStatisticsMonitor_Ping(SqlDataReader inSqlReader) : base(inSqlReader)
        {
            // Decodes the StatisticsData set by the base constructor, using the Base64Extension
            // style.
            BSTRX inBSTRX = new BSTRX(this.StatisticsData, BSTRX.StringStyle.Base64Extension);

            // If decoding yields a single item, that item is the monitor ID list; otherwise it is
            // read from index 7.
            if (inBSTRX.Items.Length == 1)
            {
                this.SetMonitorIDList(inBSTRX[0]);
            }
            else
            {
                this.SetMonitorIDList(inBSTRX[7]);
            }
        }
        #endregion コンストラクタ

        #region パブリック・メソッド

        /// <summary>
        /// 監視ログを追加します。
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">トランザクションオーナー</param>
        /// <returns>true : 正常、false : 異常</returns>
        public override bool AppendMonitor(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // A result is dropped only when both counts are zero; for example, 0 successes with 3
            // failures still reaches base.AppendMonitor, as does 1 success with 0 failures.
            if (this.MNTPing.SuccessCount == 0 && this.MNTPing.FailCount == 0)
            {
                return false;
            }
            else
            {
                return base.AppendMonitor(inUCSDBTransactionOwner);
            }
        }
        #endregion パブリック・メソッド

        #region プロテクテッド・メソッド

        /// <summary>
        /// 監視ログを集約テーブルに追加します。
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">トランザクションオーナー</param>
        /// <param name="inStatisticsSumType">統計集計の種類</param>
        /// <param name="inStatisticsTimeZoneMinutes">日本とこのログがとれた地域の時差</param>
        protected override void AppendSum(UCSDBTransactionOwner inUCSDBTransactionOwner, StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsSum[] inTBLStatisticsSums, int inStatisticsTimeZoneMinutes)
        {
            // Each element is cast to TBLStatisticsSum_Ping by the loop. Summaries are keyed on
            // ForDisplayEndpoint, and the first equal one receives this entry, is updated and ends
            // the method.
            foreach (TBLStatisticsSum_Ping inTBLStatisticsSum_Ping in inTBLStatisticsSums)
            {
                if (inTBLStatisticsSum_Ping.ForDisplayEndpoint == this.MNTPing.ForDisplayEndpoint)
                {
                    inTBLStatisticsSum_Ping.Add(this);

                    inTBLStatisticsSum_Ping.Update(inUCSDBTransactionOwner);

                    return;
                }
            }

            // Reached when no summary shares this display endpoint, including when the array is
            // empty, so a new one is inserted from this entry and the time zone offset.
            new TBLStatisticsSum_Ping(inStatisticsSumType, this, inStatisticsTimeZoneMinutes).Insert(inUCSDBTransactionOwner);
        }
        #endregion プロテクテッド・メソッド
    }
}
