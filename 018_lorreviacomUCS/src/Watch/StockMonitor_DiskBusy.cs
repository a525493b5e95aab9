/*
 * Supplies the disk-busy specifics to a stock monitor base: interval settings read from the
 * disk-busy watch configuration, an instance label built from the drive name, and a good or bad
 * watcher status. The status comes from looking up an error condition for the monitored item's
 * occurrence time, first in the node-level table and then in the owner-level table.
 */
using lorrevia.com.UCS.Common;

using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Watch
{
    public class StockMonitor_DiskBusy : StockMonitorBase
    {
        public StockMonitor_DiskBusy(WTCBase inWTCBase, MNTBase_WithStatus inMNTBase)
            : base(inWTCBase, inMNTBase) {
        }

        public override int WriteMonitorIntervalSeconds {
            get {
                return INIDiskBusyWatch.WriteMonitorIntervalSeconds;
            }
        }

        public override int WriteMonitorIntervalSeconds_Short {
            get {
                return INIDiskBusyWatch.WriteMonitorIntervalSeconds_Short;
            }
        }

        public override int WriteMonitorShortIntervalOutputNumber {
            get {
                return INIDiskBusyWatch.WriteMonitorShortIntervalOutputNumber;
            }
        }

        public override string GetInstanceName(MNTBase_WithStatus inMNTBase) {
            // The cast throws InvalidCastException if the monitor passed in is not an MNTDiskBusy.
            MNTDiskBusy m = (MNTDiskBusy)inMNTBase;
            // For example, a DriveName of "C" gives "Disk[C]".
            return "Disk[" + m.DriveName + "]";
        }

        public override void SetWatcherStatus(MNTBase_WithStatus inMNTBase) {
            MNTDiskBusy mntDiskBusy = (MNTDiskBusy)inMNTBase;
            TBLErrorCondition_DiskBusy tblErrorCondition_DiskBusy = doGetTBLErrorCondition_DiskBusy(mntDiskBusy);
            // When neither table yields a matching condition, the drive counts as good.
            if (tblErrorCondition_DiskBusy == null) {
                mntDiskBusy.WatcherStatusIsGood = true;
            }
            else {
                mntDiskBusy.WatcherStatusIsGood = ErrorCondition_DiskBusy.CheckErrorConditionIsGood(tblErrorCondition_DiskBusy, mntDiskBusy);
            }
        }

        private TBLErrorCondition_DiskBusy doGetTBLErrorCondition_DiskBusy(MNTDiskBusy inMNTDiskBusy) {
            TBLErrorCondition_DiskBusy tblErrorCondition_DiskBusy = ErrorCondition_DiskBusy.GetErrorCondition(INIDefineUp.TBLErrorConditions_Node_DiskBusy, inMNTDiskBusy.OccurredTime, inMNTDiskBusy);
            if (tblErrorCondition_DiskBusy != null) {
                return tblErrorCondition_DiskBusy;
            }

            // The owner table is consulted only when the node table has no match, so node entries
            // take precedence; this may still return null.
            return ErrorCondition_DiskBusy.GetErrorCondition(INIDefineUp.TBLErrorConditions_Owner_DiskBusy, inMNTDiskBusy.OccurredTime, inMNTDiskBusy);
        }
    }
}
