/*
 * Specializes the statistics monitor for Custom1 data, built either from an MNTCustom1 record or
 * from a stored row whose StatisticsData is decoded here. AppendMonitor skips records whose watch
 * time is below 1 ms. AppendSum folds this monitor into the first sum whose five custom keys
 * match; if none matches, it inserts a new sum.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Monitor;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// Custom1監視情報クラス
    /// </summary>
    public class TBLStatisticsMonitor_Custom1 : TBLStatisticsMonitor
    {
        /// <summary>
        /// MNTCustom1 is set only by the first constructor.
        /// </summary>
        public MNTCustom1 MNTCustom1 { get; private set; }

        public TBLStatisticsMonitor_Custom1(MNTCustom1 inMNTCustom1) : base(StatisticsMonitorTypeCode.Custom1, inMNTCustom1)
        {
            MNTCustom1 = inMNTCustom1;

            ClearMonitorIDList(); // 監視端末リストクリア
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inSqlReader">SqlDataReader</param>
        public TBLStatisticsMonitor_Custom1(SqlDataReader inSqlReader) : base(inSqlReader)
        {
            // StatisticsData is filled by the base reader constructor and decoded here. A
            // single-item string takes the list from item 0, and any other length takes it from
            // item 13.
            BSTRX tStatisticsData = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            if (tStatisticsData.Items.Length == 1)
            {
                SetMonitorIDList(tStatisticsData[0]); // 監視端末リスト設定
            }
            else
            {
                SetMonitorIDList(tStatisticsData[13]); // 監視端末リスト設定
            }
        }


        /// <summary>
        /// 監視情報登録
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        public override bool AppendMonitor(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // A watch time of 0 or less returns false without calling the base method, so nothing
            // is recorded.
            if (MNTCustom1.WatchMilliSeconds < 1)
            {
                return false; // 監視時間が0以下は監視対象外
            }

            return base.AppendMonitor(inUCSDBTransactionOwner);
        }

        /// <summary>
        /// 集計情報 集計値追加処理
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">UCSDBTransactionOwner</param>
        /// <param name="inStatisticsSumType">StatisticsSumTypeCode</param>
        /// <param name="inTBLStatisticsSums">TBLStatisticsSum[]</param>
        /// <param name="inStatisticsTimeZoneMinutes">StatisticsTimeZoneMinutes</param>
        protected override void AppendSum(UCSDBTransactionOwner inUCSDBTransactionOwner, StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsSum[] inTBLStatisticsSums, int inStatisticsTimeZoneMinutes)
        {
            // The foreach casts each element to TBLStatisticsSum_Custom1, and any other subtype
            // throws InvalidCastException.
            foreach (TBLStatisticsSum_Custom1 tTBLStatisticsSum_Custom1 in inTBLStatisticsSums)
            {
                if (doCheckKey(tTBLStatisticsSum_Custom1))
                {
                    // Only the first matching sum is updated. The return skips any later matches
                    // and the insert below.
                    tTBLStatisticsSum_Custom1.Add(this);
                    tTBLStatisticsSum_Custom1.Update(inUCSDBTransactionOwner);

                    return;
                }
            }

            // Reached only when no sum matched, including when the array is empty.
            TBLStatisticsSum_Custom1 tNewTBLStatisticsSum_Custom1 = new TBLStatisticsSum_Custom1(inStatisticsSumType, this, inStatisticsTimeZoneMinutes);
            tNewTBLStatisticsSum_Custom1.Insert(inUCSDBTransactionOwner);
        }

        /// <summary>
        /// 監視情報と集計情報の比較キー同一チェック
        /// </summary>
        /// <param name="inTBLStatisticsSum_Custom1">TBLStatisticsSum_Custom1</param>
        /// <returns>true/false</returns>
        private bool doCheckKey(TBLStatisticsSum_Custom1 inTBLStatisticsSum_Custom1)
        {
            // All five keys must be equal for a match, and the first difference returns false.
            if (inTBLStatisticsSum_Custom1.CustomKey1 != MNTCustom1.CustomKey1)
            {
                return false;
            }

            if (inTBLStatisticsSum_Custom1.CustomKey2 != MNTCustom1.CustomKey2)
            {
                return false;
            }

            if (inTBLStatisticsSum_Custom1.CustomKey3 != MNTCustom1.CustomKey3)
            {
                return false;
            }

            if (inTBLStatisticsSum_Custom1.CustomKey4 != MNTCustom1.CustomKey4)
            {
                return false;
            }

            if (inTBLStatisticsSum_Custom1.CustomKey5 != MNTCustom1.CustomKey5)
            {
                return false;
            }

            return true;
        }
    }
}
