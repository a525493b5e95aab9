/*
 * Supplies the CPU-busy variant of a stock monitor: its write intervals come from the CPU busy
 * watch settings, each monitored instance is labelled by its CPU name, and each sample is judged
 * good or not. The judgement looks up an error condition for the sample's occurrence time, trying
 * node conditions first and owner conditions second. When neither list yields a condition, the
 * sample counts as good. Both methods that take a monitor cast it to MNTCPUBusy, so callers must
 * pass that type.
 */
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Watch
{
    //-------------------------------------------------------------------------
    public class StockMonitor_CPUBusy : StockMonitorBase
    {
        //-------------------------------------------------------------------------
        public StockMonitor_CPUBusy(
        WTCBase inWTCBase,
        MNTBase_WithStatus inMNTBase
        )
        : base(
            inWTCBase,
            inMNTBase
        )
        {
        }

        //-------------------------------------------------------------------------
        public override int WriteMonitorIntervalSeconds
        {
            get
            {
                return INICPUBusyWatch.WriteMonitorIntervalSeconds;
            }
        }

        //-------------------------------------------------------------------------
        public override int WriteMonitorIntervalSeconds_Short
        {
            get
            {
                return INICPUBusyWatch.WriteMonitorIntervalSeconds_Short;
            }
        }

        //-------------------------------------------------------------------------
        public override int WriteMonitorShortIntervalOutputNumber
        {
            get
            {
                return INICPUBusyWatch.WriteMonitorShortIntervalOutputNumber;
            }
        }

        //-------------------------------------------------------------------------
        public override string GetInstanceName(MNTBase_WithStatus inMNTBase)
        {
            // The cast throws InvalidCastException if any other monitor type is passed.
            MNTCPUBusy lMNTCPUBusy = (MNTCPUBusy)inMNTBase;
            // For example, a CPUName of "0" gives the label "CPU[0]".
            return "CPU[" + lMNTCPUBusy.CPUName + "]";
        }

        //-------------------------------------------------------------------------
        public override void SetWatcherStatus(MNTBase_WithStatus inMNTBase)
        {
            MNTCPUBusy lMNTCPUBusy = (MNTCPUBusy)inMNTBase;

            TBLErrorCondition_CPUBusy lTBLErrorCondition_CPUBusy = doGetTBLErrorCondition_CPUBusy(lMNTCPUBusy);
            // With no applicable condition at either node or owner level there is nothing to
            // break, so the status is set to good.
            if (lTBLErrorCondition_CPUBusy == null)
            {
                lMNTCPUBusy.WatcherStatusIsGood = true;
            }
            else
            {
                // The sample's values are checked against the chosen condition, and the result
                // becomes the watcher status.
                lMNTCPUBusy.WatcherStatusIsGood = ErrorCondition_CPUBusy.CheckErrorConditionIsGood(lTBLErrorCondition_CPUBusy, lMNTCPUBusy);
            }
        }

        //-------------------------------------------------------------------------
        ///<summary>
        ///該当する障害条件判定値を取得する
        ///</summary>
        private TBLErrorCondition_CPUBusy doGetTBLErrorCondition_CPUBusy(MNTCPUBusy inMNTCPUBusy)
        {
            // ノードの条件があるかどうか
            TBLErrorCondition_CPUBusy lTBLErrorCondition_CPUBusy = ErrorCondition_CPUBusy.GetErrorCondition(INIDefineUp.TBLErrorConditions_Node_CPUBusy, inMNTCPUBusy.OccurredTime, inMNTCPUBusy);
            // A matching node condition takes precedence, so the owner conditions are not searched
            // at all.
            if (lTBLErrorCondition_CPUBusy != null)
            {
                return lTBLErrorCondition_CPUBusy;
            }

            // ノードの条件がなければ、オーナーの条件を取得する
            return ErrorCondition_CPUBusy.GetErrorCondition(INIDefineUp.TBLErrorConditions_Owner_CPUBusy, inMNTCPUBusy.OccurredTime, inMNTCPUBusy);
        }
    }
}
