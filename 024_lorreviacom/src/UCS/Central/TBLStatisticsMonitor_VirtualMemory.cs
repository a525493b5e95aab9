/*
 * Stores virtual-memory monitoring samples as statistics sums. An instance is built either from a
 * live MNTVirtualMemory monitor or from a database row, whose StatisticsData is parsed to recover
 * the monitor ID list. AppendMonitor refuses to store anything when the monitor's WatchMinutes is
 * below one. Otherwise it defers to the base class, which calls AppendSum. AppendSum then either
 * inserts a fresh TBLStatisticsSum_VirtualMemory row or adds this sample into the first existing
 * row and updates it.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;
using System;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 統計機能：統計監視（仮想メモリ）
    /// </summary>
    public class TBLStatisticsMonitor_VirtualMemory : TBLStatisticsMonitor
    {
        /// <summary>
        /// Only the monitor-based constructor assigns this; AppendMonitor reads WatchMinutes from
        /// it.
        /// </summary>
        public MNTVirtualMemory MNTVirtualMemory { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inMNTVirtualMemory">監視：仮想メモリ[MNTVirtualMemory型]</param>
        public TBLStatisticsMonitor_VirtualMemory(MNTVirtualMemory inMNTVirtualMemory)
            : base(StatisticsMonitorTypeCode.VirtualMemory, inMNTVirtualMemory)
        {
            MNTVirtualMemory = inMNTVirtualMemory;
            ClearMonitorIDList();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TBLStatisticsMonitor_VirtualMemory(SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            // 2016/09容量・リソース監視対応
            BSTRX bstr64 = new BSTRX(StatisticsData, BSTRX.StringStyle.Base64Extension);
            // 古い形式
            // 監視IDが配列に含まれている
            if (bstr64.Items.Length == 1)
            {
                // StatisticsData is split by BSTRX in Base64Extension style; exactly one item
                // means the older layout, where item 0 is the monitor ID list itself.
                SetMonitorIDList(bstr64[0]);
            }
            // 新しい形式
            else
            {
                // Any other item count is read as the newer layout, which needs at least six items
                // because the ID list sits at index 5.
                SetMonitorIDList(bstr64[5]);
            }

        }

        /// <summary>
        /// 統計データ追加処理
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBTransactionOwner型]</param>
        public override bool AppendMonitor(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // 2016/09
            // 集約時間(分)が0の場合は、統計データの取り込みを行わない
            if (MNTVirtualMemory.WatchMinutes < 1.0)
            {
                // A WatchMinutes of 0 or 0.5 lands here, so the base class is never called and
                // nothing is written.
                return false;
            }

            // From 1.0 minutes upward, storing is left entirely to the base class logic.
            return base.AppendMonitor(inUCSDBTransactionOwner);
        }

        /// <summary>
        /// 統計情報作成処理
        /// </summary>
        /// <param name="inUCSDBTransactionOwner">ＵＣＳ管理業務ＤＢ接続オーナー[UCSDBTransactionOwner型]</param>
        /// <param name="inStatisticsSumType">統計集計種別[StatisticsSumTypeCode型]</param>
        /// <param name="inTBLStatisticsSums">統計集計（仮想メモリ）の配列[TBLStatisticsSum_VirtualMemory()型]</param>
        /// <param name="inStatisticsTimeZoneMinutes">統計時間ゾーン（Minutes）</param>
        protected override void AppendSum(UCSDBTransactionOwner inUCSDBTransactionOwner, StatisticsSumTypeCode inStatisticsSumType, TBLStatisticsSum[] inTBLStatisticsSums, Int32 inStatisticsTimeZoneMinutes)
        {
            // 指定日時に統計情報の生成がない場合
            if (inTBLStatisticsSums.Length == 0)
            {
                // No sum exists for the slot, so a new one is built from this monitor's node, type
                // and occurred time shifted by inStatisticsTimeZoneMinutes, and inserted.
                TBLStatisticsSum_VirtualMemory NewSum = new TBLStatisticsSum_VirtualMemory(inStatisticsSumType, this, inStatisticsTimeZoneMinutes);
                NewSum.Insert(inUCSDBTransactionOwner);
            }
            // 指定日時に統計情報の生成がある場合
            else
            {
                // Only the first element is used, and the cast assumes the caller passed
                // virtual-memory sums; Add folds this sample in, and Update checks the row's
                // update count.
                TBLStatisticsSum_VirtualMemory CalcSum = (TBLStatisticsSum_VirtualMemory)inTBLStatisticsSums[0];
                CalcSum.Add(this);
                // ※本日分の統計情報は、毎回更新する。
                CalcSum.Update(inUCSDBTransactionOwner);
            }
        }
    }
}
