/*
 * Wraps a disk busy monitoring result as a statistics monitor log entry, built either from a live
 * MNTDiskBusy result or from a database row read through a SqlDataReader. For a live result,
 * AppendMonitor drops results with no watch time before handing off to the base class. AppendSum
 * then folds the entry into the summary whose drive name matches, or inserts a new summary when
 * none does. For a row read back, the monitor ID list is recovered from the encoded
 * StatisticsData.
 */
using System.Data.SqlClient;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// ディスクビジーの監視ログを表します。
    /// </summary>
    public class TBLStatisticsMonitor_DiskBusy : TBLStatisticsMonitor
    {
        #region プロパティ
        /// <summary>ハードディスクの内容をプロパティの型で取得／設定します。</summary>
        public MNTDiskBusy MNTDiskBusy { get; private set; }
        #endregion プロパティ

        #region コンストラクタ

        /// <summary>
        /// 監視結果からインスタンスを生成します。
        /// </summary>
        /// <param name="inMNTDiskBusy">ディスクビジーの監視結果</param>
        public TBLStatisticsMonitor_DiskBusy(MNTDiskBusy inMNTDiskBusy) : base(StatisticsMonitorTypeCode.DiskBusy, inMNTDiskBusy)
        {
            // Kept as the concrete type so the overrides below can read the watch time and drive
            // name without casting the object passed to the base constructor.
            this.MNTDiskBusy = inMNTDiskBusy;

            this.ClearMonitorIDList();
        }

        /// <summary>
        /// データベースの読み取り結果からインスタンスを生成します。
        /// </summary>
        /// <param name="inSqlReader">データリーダー</param>
        public TBLStatisticsMonitor_DiskBusy(SqlDataReader inSqlReader) : base(inSqlReader)
        {
            // The base constructor runs first, so StatisticsData here is whatever it took from the
            // row; it is decoded with the Base64Extension style into indexed items.
            BSTRX inBSTRX = new BSTRX(this.StatisticsData, BSTRX.StringStyle.Base64Extension);

            // A single decoded item is used directly as the monitor ID list; with more items, the
            // list is read from index 6 instead.
            if (inBSTRX.Items.Length == 1)
            {
                this.SetMonitorIDList(inBSTRX[0]);
            }
            else
            {
                this.SetMonitorIDList(inBSTRX[6]);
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
            // A watch time under one millisecond, for example 0, returns false without calling
            // base.AppendMonitor, so nothing is written for that result; a value of 1 or more
            // passes through.
            if (this.MNTDiskBusy.WatchMilliSeconds < 1)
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
            // The foreach casts each element to TBLStatisticsSum_DiskBusy, so the array must hold
            // only that type. The first summary with an equal drive name absorbs this entry and is
            // saved, and the return ends the scan, so any later summary with the same name is left
            // unchanged.
            foreach (TBLStatisticsSum_DiskBusy inTBLStatisticsSum_DiskBusy in inTBLStatisticsSums)
            {
                if (inTBLStatisticsSum_DiskBusy.DriveName == this.MNTDiskBusy.DriveName)
                {
                    inTBLStatisticsSum_DiskBusy.Add(this);

                    inTBLStatisticsSum_DiskBusy.Update(inUCSDBTransactionOwner);

                    return;
                }
            }

            // Reached only when no summary matched, including when the array is empty, so this
            // drive gets a new summary row built from this entry and the time zone offset.
            new TBLStatisticsSum_DiskBusy(inStatisticsSumType, this, inStatisticsTimeZoneMinutes).Insert(inUCSDBTransactionOwner);
        }
        #endregion プロテクテッド・メソッド
    }
}
