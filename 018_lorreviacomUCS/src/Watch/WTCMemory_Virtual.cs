/*
 * Watches free virtual memory as a WTCBase_Monitor subclass. Monitor_GetInstances asks for
 * monitors named "VirtualMemory" on the Commit Limit and Committed Bytes counters of the Memory
 * category under the shared memory task code. Monitor_WriteInstance derives free memory from the
 * two counters, builds an MNTVirtualMemory record, and passes it to a stock monitor kept on the
 * instance. Start and end messages use 1100 and 9100, so its log entries differ from the
 * physical-memory watcher's.
 */
using System.Threading;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Resource;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// WTCMemory_VirtualMemory
    /// </summary>
    public class WTCMemory_Virtual : WTCBase_Monitor
    {
        #region constants...
        //====================================================================
        // constants
        //====================================================================
        internal const string c_VirtualMemory = "VirtualMemory";

        private const string c_CounterCommitLimit = "Commit Limit";
        private const string c_CounterCommittedBytes = "Committed Bytes";

        private const int c_CounterCommitLimit_Index = 0;
        private const int c_CounterCommittedBytes_Index = 1;

        /// <summary>
        /// Array order sets the indexes: 0 is Commit Limit and 1 is Committed Bytes.
        /// </summary>
        private static string[] s_CounterNames = { c_CounterCommitLimit, c_CounterCommittedBytes };

        #endregion

        #region ctor...
        //====================================================================
        // ctor
        //====================================================================
        public WTCMemory_Virtual(INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, NTServiceBase inNTServiceBase, string inOwnerCD)
            : base(inINIWatchSRV, inINIWatchTask, inNTServiceBase, inINIWatchTask.TaskCD, inOwnerCD)
        {
        }
        #endregion

        #region WCTBase methods
        //====================================================================
        // WCTBase methods
        //====================================================================
        public override void Initialize()
        {
            LogWriterForWTC.WriteLogInformationMessage(1100);
        }

        public override void Finally()
        {
            LogWriterForWTC.WriteLogInformationMessage(9100);
        }
        #endregion

        #region Monitor Watching Callback Methods
        // Monitor Watching Callback Methods
        override protected InstanceMonitor[] Monitor_GetInstances()
        {
            return InstanceMonitor.GetInstanceMonitors(WTCMemory.MyTaskCD, c_VirtualMemory, WTCMemory.CategoryName, s_CounterNames);
        }

        // Monitor_InsteanceMonitor
        override protected void Monitor_WriteInstance(InstanceMonitor inInstanceMonitor)
        {
            //--------------------
            long localTotalVirtualMemory = (long)inInstanceMonitor.CounterMonitors[c_CounterCommitLimit_Index].Value;
            // Free memory is the commit limit minus the committed bytes. Example: a limit of
            // 16,000,000,000 and 10,000,000,000 committed give 6,000,000,000, with the limit
            // passed as the total.
            long localCounterValue = localTotalVirtualMemory - (long)inInstanceMonitor.CounterMonitors[c_CounterCommittedBytes_Index].Value;

            MNTVirtualMemory localMNTVirtualMemory = new MNTVirtualMemory
                (
                WatcherTypeCode.UCSWindowsWatcher,
                inInstanceMonitor.LastMonitorTime,
                localTotalVirtualMemory,
                localCounterValue,
                inInstanceMonitor.MonitorTime
                );

            // The first record seeds a new StockMonitor_Memory_Virtual, and later records go to
            // its StockAndWrite.
            if (inInstanceMonitor.StockMonitor == null)
            {
                inInstanceMonitor.StockMonitor = new StockMonitor_Memory_Virtual(this, localMNTVirtualMemory);
            }
            else
            {
                inInstanceMonitor.StockMonitor.StockAndWrite(localMNTVirtualMemory);
            }
        }
        #endregion
    }
}
