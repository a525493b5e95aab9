/*
 * Wraps a physical memory monitoring result as a statistics monitor log entry, created from a live
 * MNTPhysicalMemory result or from a database row. AppendMonitor ignores results with no watch
 * minutes. Unlike the disk, network and ping variants, AppendSum has no key to match on. It treats
 * the first element of the summary array as the one memory summary, inserting a new one only when
 * the array is empty.
 */
using System.Data.SqlClient;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 物理メモリの監視ログを表します。
    /// </summary>
    public class TBLStatisticsMonitor_PhysicalMemory : TBLStatisticsMonitor
    {
        #region プロパティ
        /// <summary>物理メモリの内容をプロパティの型で取得／設定します。</summary>
        public MNTPhysicalMemory MNTPhysicalMemory { get; private set; }
        #endregion プロパティ

        #region コンストラクタ

        /// <summary>
        /// 監視結果からインスタンスを生成します。
        /// </summary>
        /// <param name="inMNTPhysicalMemory">物理メモリの監視結果</param>
        public TBLStatisticsMonitor_PhysicalMemory(MNTPhysicalMemory inMNTPhysicalMemory) : base(StatisticsMonitorTypeCode.PhysicalMemory, inMNTPhysicalMemory)
        {
            // Kept as the concrete type so AppendMonitor can read WatchMinutes.
            this.MNTPhysicalMemory = inMNTPhysicalMemory;

            this.ClearMonitorIDList();
        }

        /// <summary>
        /// データベースの読み取り結果からインスタンスを生成します。
        /// </summary>
        /// <param name="inSqlReader">データリーダー</param>
        public TBLStatisticsMonitor_PhysicalMemory(SqlDataReader inSqlReader) : base(inSqlReader)
        {
            // Decodes the StatisticsData that the base constructor read from the row, using the
            // Base64Extension style.
            BSTRX inBSTRX = new BSTRX(this.StatisticsData, BSTRX.StringStyle.Base64Extension);

            // A lone decoded item is taken as the monitor ID list; otherwise the list is read from
            // index 5.
            if (inBSTRX.Items.Length == 1)
            {
                this.SetMonitorIDList(inBSTRX[0]);
            }
            else
            {
                this.SetMonitorIDList(inBSTRX[5]);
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
            // A WatchMinutes value below 1, such as 0, returns false and skips base.AppendMonitor
            // entirely; any value of 1 or more goes through to the base class.
            if (this.MNTPhysicalMemory.WatchMinutes < 1)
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
            // An empty array means no summary exists yet for this period type, so one is created
            // from this entry and inserted.
            if (inTBLStatisticsSums.Length == 0)
            {
                new TBLStatisticsSum_PhysicalMemory(inStatisticsSumType, this, inStatisticsTimeZoneMinutes).Insert(inUCSDBTransactionOwner);
            }
            else
            {
                // Only element 0 is used, and any further elements are never touched. The explicit
                // cast requires that element to be a TBLStatisticsSum_PhysicalMemory; with one
                // existing summary, this entry is added to it and the row is updated in place.
                TBLStatisticsSum_PhysicalMemory inTBLStatisticsSum_PhysicalMemory = (TBLStatisticsSum_PhysicalMemory)inTBLStatisticsSums[0];

                inTBLStatisticsSum_PhysicalMemory.Add(this);

                inTBLStatisticsSum_PhysicalMemory.Update(inUCSDBTransactionOwner);
            }
        }
        #endregion プロテクテッド・メソッド
    }
}
