/*
 * Wraps a network monitoring result as a statistics monitor log entry, created from a live
 * MNTNetwork result or from a database row whose encoded StatisticsData holds the monitor ID list.
 * AppendMonitor skips results with no watch minutes. Otherwise, the base class is expected to call
 * AppendSum, which groups entries by NIC name: it updates the first summary with a matching name
 * or inserts a new one.
 */
using System.Data.SqlClient;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// ネットワークの監視ログを表します。
    /// </summary>
    public class TBLStatisticsMonitor_Network : TBLStatisticsMonitor
    {
        #region プロパティ
        /// <summary>ネットワークの内容をプロパティの型で取得／設定します。</summary>
        public MNTNetwork MNTNetwork { get; private set; }
        #endregion プロパティ

        #region コンストラクタ

        /// <summary>
        /// 監視結果からインスタンスを生成します。
        /// </summary>
        /// <param name="inMNTNetwork">ネットワークの監視結果</param>
        public TBLStatisticsMonitor_Network(MNTNetwork inMNTNetwork) : base(StatisticsMonitorTypeCode.Network, inMNTNetwork)
        {
            // Held with its concrete type so the watch minutes and NIC name can be read in the
            // overrides.
            this.MNTNetwork = inMNTNetwork;

            this.ClearMonitorIDList();
        }

        /// <summary>
        /// データベースの読み取り結果からインスタンスを生成します。
        /// </summary>
        /// <param name="inSqlReader">データリーダー</param>
        public TBLStatisticsMonitor_Network(SqlDataReader inSqlReader) : base(inSqlReader)
        {
            // StatisticsData has already been filled by the base constructor when this line runs;
            // it is decoded with the Base64Extension style.
            BSTRX inBSTRX = new BSTRX(this.StatisticsData, BSTRX.StringStyle.Base64Extension);

            // With exactly one decoded item, that item is the monitor ID list; with more, the list
            // sits at index 10.
            if (inBSTRX.Items.Length == 1)
            {
                this.SetMonitorIDList(inBSTRX[0]);
            }
            else
            {
                this.SetMonitorIDList(inBSTRX[10]);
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
            // The guard counts whole minutes rather than milliseconds: a WatchMinutes of 0 returns
            // false and nothing is appended, while 1 or more defers to base.AppendMonitor and
            // returns its result.
            if (this.MNTNetwork.WatchMinutes < 1)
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
            // The loop casts each element to TBLStatisticsSum_Network, so mixed summary types in
            // the array are not allowed. Matching is by NIC name, and only the first match is
            // updated before the method returns.
            foreach (TBLStatisticsSum_Network inTBLStatisticsSum_Network in inTBLStatisticsSums)
            {
                if (inTBLStatisticsSum_Network.NICName == this.MNTNetwork.NICName)
                {
                    inTBLStatisticsSum_Network.Add(this);

                    inTBLStatisticsSum_Network.Update(inUCSDBTransactionOwner);

                    return;
                }
            }

            // No summary had this NIC name, or the array was empty, so a new summary row is
            // inserted for it.
            new TBLStatisticsSum_Network(inStatisticsSumType, this, inStatisticsTimeZoneMinutes).Insert(inUCSDBTransactionOwner);
        }
        #endregion プロテクテッド・メソッド
    }
}
