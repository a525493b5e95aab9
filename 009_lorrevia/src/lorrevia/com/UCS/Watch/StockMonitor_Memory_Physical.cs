/*
 * Supplies the physical-memory settings, label and status check that StockMonitorBase uses when it
 * stores and judges MNTPhysicalMemory samples. Interval and output-count values come from
 * INIMemoryWatch, the same source the virtual-memory monitor reads, so changing them affects both
 * monitors. SetWatcherStatus resolves an error condition through
 * doGetTBLErrorCondition_PhysicalMemory, node table before owner table. It records the verdict in
 * the sample's WatcherStatusIsGood flag.
 */
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Watch;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// PhysicalMemoryの監視データを蓄えるクラスです。
    /// </summary>
    public class StockMonitor_Memory_Physical : StockMonitorBase
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="inWTCBase"></param>
        /// <param name="inMNTBase"></param>
        public StockMonitor_Memory_Physical(WTCBase inWTCBase, MNTBase_WithStatus inMNTBase)
            : base(inWTCBase, inMNTBase)
        {
        }

        /// <summary>
        /// 全情報出力フラグの各出力タイミングが基準とする間隔値の秒数を取得します。
        /// </summary>
        public override int WriteMonitorIntervalSeconds
        {
            // The getter reads INIMemoryWatch on every access instead of caching the value in this
            // monitor.
            get { return INIMemoryWatch.WriteMonitorIntervalSeconds; }
        }

        /// <summary>
        /// 全情報出力フラグのONタイミングの書き込み間隔値の秒数を取得します。
        /// </summary>
        public override int WriteMonitorIntervalSeconds_Short
        {
            get { return INIMemoryWatch.WriteMonitorIntervalSeconds_Short; }
        }

        /// <summary>
        /// 全情報出力フラグの書き込み回数を取得します。
        /// </summary>
        public override int WriteMonitorShortIntervalOutputNumber
        {
            get { return INIMemoryWatch.WriteMonitorShortIntervalOutputNumber; }
        }

        /// <summary>
        /// インスタンス名を取得します。
        /// </summary>
        /// <param name="inMNTBase"></param>
        /// <returns></returns>
        public override string GetInstanceName(MNTBase_WithStatus inMNTBase)
        {
            // The label is fixed and the argument is not read, so every physical-memory sample
            // gets the same instance name.
            return "PhysicalMemory";
        }

        /// <summary>
        /// 各監視データからWatcherStatusを生成して、セットします。
        /// </summary>
        /// <param name="inMNTBase"></param>
        public override void SetWatcherStatus(MNTBase_WithStatus inMNTBase)
        {
            // The cast throws InvalidCastException when a sample of another type is passed, so
            // this monitor must only be given MNTPhysicalMemory data.
            MNTPhysicalMemory tmpMNTPhysicalMemory = (MNTPhysicalMemory)inMNTBase;

            //  エラー文字列を参照します。
            // ただし、この値が取得できないということは、いわゆる正常状態を表しています。
            TBLErrorCondition_PhysicalMemory tmpTBLErrorCondition_PhysicalMemory = this.doGetTBLErrorCondition_PhysicalMemory(tmpMNTPhysicalMemory);
            // No matching condition in either table means the sample is treated as good without
            // any further check.
            if (tmpTBLErrorCondition_PhysicalMemory == null)
            {
                tmpMNTPhysicalMemory.WatcherStatusIsGood = true;
            }
            else
            {
                // With a condition found, CheckErrorConditionIsGood supplies the verdict, so a
                // matching condition can still leave the sample marked good.
                tmpMNTPhysicalMemory.WatcherStatusIsGood = ErrorCondition_PhysicalMemory.CheckErrorConditionIsGood(tmpTBLErrorCondition_PhysicalMemory, tmpMNTPhysicalMemory);
            }

            return;
        }

        #region doGetTBLErrorCondition... 処理です。

        /// <summary>
        /// 指定のPhysicalMemoryの監視データが異常値かどうかを取得します。
        /// </summary>
        /// <param name="tmpMNTPhysicalMemory"></param>
        /// <returns>異常の場合はMessage等にセットした評価値配列を返します。正常の場合はnullを返します。</returns>
        private TBLErrorCondition_PhysicalMemory doGetTBLErrorCondition_PhysicalMemory(MNTPhysicalMemory tmpMNTPhysicalMemory)
        {
            // Searches the node conditions first at the sample's OccurredTime. A non-null result
            // is returned without consulting the owner conditions.
            TBLErrorCondition_PhysicalMemory tmpTBLErrorCondition_PhysicalMemory = ErrorCondition_PhysicalMemory.GetErrorCondition(INIDefineUp.TBLErrorConditions_Node_PhysicalMemory,
                tmpMNTPhysicalMemory.OccurredTime,
                tmpMNTPhysicalMemory);
            if (tmpTBLErrorCondition_PhysicalMemory != null)
            {
                return tmpTBLErrorCondition_PhysicalMemory;
            }

            // Fallback to the owner table. Its result is returned as is, and null here means
            // neither table matched.
            return ErrorCondition_PhysicalMemory.GetErrorCondition(INIDefineUp.TBLErrorConditions_Owner_PhysicalMemory,
                tmpMNTPhysicalMemory.OccurredTime,
                tmpMNTPhysicalMemory);
        }
        #endregion
    }
}
