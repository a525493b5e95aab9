/*
 * Wraps a disk space monitoring result as a statistics monitor log entry, created from a live
 * MNTDiskSpace result or from a database row. Unlike the other monitor types, it does not override
 * AppendMonitor, so every result goes to the base class unfiltered. AppendSum merges the entry
 * into the summary for the same drive name, or inserts a new one when none matches.
 */
using System.Data.SqlClient;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// ディスク容量の監視ログを表します。
    /// </summary>
    public class TBLStatisticsMonitor_DiskSpace : TBLStatisticsMonitor
    {
        #region プロパティ
        /// <summary>ハードディスクの内容をプロパティの型で取得／設定します。</summary>
        public MNTDiskSpace MNTDiskSpace { get; private set; }
        #endregion プロパティ

        #region コンストラクタ

        /// <summary>
        /// 監視結果からインスタンスを生成します。
        /// </summary>
        /// <param name="inMNTDiskSpace">ディスク容量の監視結果</param>
        public TBLStatisticsMonitor_DiskSpace(MNTDiskSpace inMNTDiskSpace) : base(StatisticsMonitorTypeCode.DiskSpace, inMNTDiskSpace)
        {
            // Stored with its concrete type so AppendSum can compare drive names directly.
            this.MNTDiskSpace = inMNTDiskSpace;

            this.ClearMonitorIDList();
        }

        /// <summary>
        /// データベースの読み取り結果からインスタンスを生成します。
        /// </summary>
        /// <param name="inSqlReader">データリーダー</param>
        public TBLStatisticsMonitor_DiskSpace(SqlDataReader inSqlReader) : base(inSqlReader)
        {
            // Decodes the StatisticsData loaded by the base constructor using the Base64Extension
            // style.
            BSTRX inBSTRX = new BSTRX(this.StatisticsData, BSTRX.StringStyle.Base64Extension);

            // One decoded item is itself the monitor ID list; otherwise the list is taken from
            // index 8.
            if (inBSTRX.Items.Length == 1)
            {
                this.SetMonitorIDList(inBSTRX[0]);
            }
            else
            {
                this.SetMonitorIDList(inBSTRX[8]);
            }
        }
        #endregion コンストラクタ

        #region プロテクテッド・メソッド

        /// <summary>
        /// 監視ログを集約テーブルに追加します。
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">トランザクションオーナー</param>
        /// <param name="inStatisticsSumType">統計集計の種類</param>
        /// <param name="inStatisticsTimeZoneMinutes">日本とこのログがとれた地域の時差</param>
        protected override void AppendSum(UCSDBTransactionOwner inUCSDBTransactionOwner, StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsSum[] inTBLStatisticsSums, int inStatisticsTimeZoneMinutes)
        {
            // Every element is cast to TBLStatisticsSum_DiskSpace by the loop. The first
            // drive-name match receives this entry through Add and is written back with Update,
            // after which the method returns at once.
            foreach (TBLStatisticsSum_DiskSpace inTBLStatisticsSum_DiskSpace in inTBLStatisticsSums)
            {
                if (inTBLStatisticsSum_DiskSpace.DriveName == this.MNTDiskSpace.DriveName)
                {
                    inTBLStatisticsSum_DiskSpace.Add(this);

                    inTBLStatisticsSum_DiskSpace.Update(inUCSDBTransactionOwner);

                    return;
                }
            }

            // Runs when no existing summary has this drive name, an empty array included, and
            // inserts a fresh summary seeded from this entry.
            new TBLStatisticsSum_DiskSpace(inStatisticsSumType, this, inStatisticsTimeZoneMinutes).Insert(inUCSDBTransactionOwner);
        }
        #endregion プロテクテッド・メソッド
    }
}
