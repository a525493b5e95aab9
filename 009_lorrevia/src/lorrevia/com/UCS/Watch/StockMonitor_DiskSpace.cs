/*
 * Supplies the disk-space settings and status check that StockMonitorBase uses for one drive's
 * samples. The three interval properties read their values from INIDiskSpaceWatch, so every
 * disk-space stock monitor shares one configuration. SetWatcherStatus casts the sample to
 * MNTDiskSpace and looks up a matching error condition, first in the node table and then in the
 * owner table. It writes the verdict into the sample's WatcherStatusIsGood flag, and no match at
 * all means the sample is good.
 */
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Watch;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// DiskSpaceの監視データを蓄えるクラスです。
    /// </summary>
    public class StockMonitor_DiskSpace : StockMonitorBase
    {
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="inWTCBase"></param>
        /// <param name="inMNTBase"></param>
        public StockMonitor_DiskSpace(WTCBase inWTCBase, MNTBase_WithStatus inMNTBase)
            : base(inWTCBase, inMNTBase)
        {
        }

        /// <summary>
        /// Base interval in seconds for the full-output timing, read from INIDiskSpaceWatch each
        /// time the getter runs rather than stored on this instance.
        /// </summary>
        public override int WriteMonitorIntervalSeconds
        {
            get { return INIDiskSpaceWatch.WriteMonitorIntervalSeconds; }
        }

        /// <summary>
        /// 全情報出力フラグのONタイミングの書き込み間隔値の秒数を取得します。
        /// </summary>
        public override int WriteMonitorIntervalSeconds_Short
        {
            get { return INIDiskSpaceWatch.WriteMonitorIntervalSeconds_Short; }
        }

        /// <summary>
        /// 全情報出力フラグの書き込み回数を取得します。
        /// </summary>
        public override int WriteMonitorShortIntervalOutputNumber
        {
            get { return INIDiskSpaceWatch.WriteMonitorShortIntervalOutputNumber; }
        }

        /// <summary>
        /// Builds the label from the drive name: a DriveName of C: gives Disk[C:]. The cast throws
        /// InvalidCastException if a sample of another type is passed.
        /// </summary>
        public override string GetInstanceName(MNTBase_WithStatus inMNTBase)
        {
            MNTDiskSpace tmpMNTDiskSpace = (MNTDiskSpace)inMNTBase;
            return "Disk[" + tmpMNTDiskSpace.DriveName + "]";
        }

        public override void SetWatcherStatus(MNTBase_WithStatus inMNTBase)
        {
            MNTDiskSpace tmpMNTDiskSpace = (MNTDiskSpace)inMNTBase;

            //  エラー文字列を参照します。
            // ただし、この値が取得できないということは、いわゆる正常状態を表しています。
            TBLErrorCondition_DiskSpace tmpTBLErrorCondition_DiskSpace = this.doGetTBLErrorCondition_DiskSpace(tmpMNTDiskSpace);
            if (tmpTBLErrorCondition_DiskSpace == null)
            {
                tmpMNTDiskSpace.WatcherStatusIsGood = true;
            }
            else
            {
                // A condition matched, so CheckErrorConditionIsGood decides whether this sample
                // still counts as good against it; a match alone does not mark it bad.
                tmpMNTDiskSpace.WatcherStatusIsGood = ErrorCondition_DiskSpace.CheckErrorConditionIsGood(tmpTBLErrorCondition_DiskSpace, tmpMNTDiskSpace);
            }
            return;
        }

        #region doGetTBLErrorCondition... 処理です。

        /// <summary>
        /// Node-level conditions take precedence. The owner table is searched only when the node
        /// table yields null, and a null from both means no condition applies at this sample's
        /// OccurredTime.
        /// </summary>
        private TBLErrorCondition_DiskSpace doGetTBLErrorCondition_DiskSpace(MNTDiskSpace inMNTDiskSpace)
        {
            TBLErrorCondition_DiskSpace tmpTBLErrorCondition_DiskSpace = ErrorCondition_DiskSpace.GetErrorCondition(INIDefineUp.TBLErrorConditions_Node_DiskSpace,
                inMNTDiskSpace.OccurredTime,
                inMNTDiskSpace);
            if (tmpTBLErrorCondition_DiskSpace != null)
            {
                return tmpTBLErrorCondition_DiskSpace;
            }

            return ErrorCondition_DiskSpace.GetErrorCondition(INIDefineUp.TBLErrorConditions_Owner_DiskSpace,
                inMNTDiskSpace.OccurredTime,
                inMNTDiskSpace);
        }
        #endregion
    }
}
