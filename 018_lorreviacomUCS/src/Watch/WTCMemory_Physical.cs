/*
 * Watches available physical memory as a WTCBase_Monitor subclass. Monitor_GetInstances asks for
 * monitors named "PhysicalMemory" on the "Available Bytes" counter of the Memory category under
 * the shared memory task code. The base class decides when a sample is written.
 * Monitor_WriteInstance combines the counter value with the machine's total physical memory into
 * an MNTPhysicalMemory record and passes it to a stock monitor kept on the instance.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Resource;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// WTCMemory_PhysicalMemory
    /// </summary>
    public class WTCMemory_Physical : WTCBase_Monitor
    {
        #region constants...
        //====================================================================
        // constants
        //====================================================================
        internal const string c_PhysicalMemory = "PhysicalMemory";

        private const string c_AvailableBytes = "Available Bytes";

        private const int c_CounterAvailableBytes_Index = 0;

        /// <summary>
        /// Array order sets the counter indexes, so index 0 is Available Bytes.
        /// </summary>
        private static string[] s_CounterNames = { c_AvailableBytes };

        #endregion

        #region ctor...
        //====================================================================
        // ctor
        //====================================================================
        public WTCMemory_Physical(INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, NTServiceBase inNTServiceBase, string inOwnerCD)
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
            LogWriterForWTC.WriteLogInformationMessage(1000);
        }

        public override void Finally()
        {
            LogWriterForWTC.WriteLogInformationMessage(9000);
        }
        #endregion

        #region Monitor Watching Callback Methods
        // Monitor Watching Callback Methods
        override protected InstanceMonitor[] Monitor_GetInstances()
        {
            return InstanceMonitor.GetInstanceMonitors(WTCMemory.MyTaskCD, c_PhysicalMemory, WTCMemory.CategoryName, s_CounterNames);
        }

        // Monitor_InsteanceMonitor
        override protected void Monitor_WriteInstance(InstanceMonitor inInstanceMonitor)
        {
            //--------------------
            Microsoft.VisualBasic.Devices.ComputerInfo localComputerInfo = new Microsoft.VisualBasic.Devices.ComputerInfo();
            // The total is queried from ComputerInfo on every write, and the available bytes come
            // from the sampled counter. Both are cast to long.
            long localTotalPhysicalMemory = (long)localComputerInfo.TotalPhysicalMemory;
            long localCounterValue = (long)inInstanceMonitor.CounterMonitors[c_CounterAvailableBytes_Index].Value;

            // The record carries both the previous and the current sample times together with the
            // two byte values.
            MNTPhysicalMemory localMNTPhysicalMemory = new MNTPhysicalMemory
                (
                WatcherTypeCode.UCSWindowsWatcher,
                inInstanceMonitor.LastMonitorTime,
                localTotalPhysicalMemory,
                localCounterValue,
                inInstanceMonitor.MonitorTime
                );

            // The first record seeds a new StockMonitor_Memory_Physical on the instance, and later
            // records go to its StockAndWrite.
            if (inInstanceMonitor.StockMonitor == null)
            {
                inInstanceMonitor.StockMonitor = new StockMonitor_Memory_Physical(this, localMNTPhysicalMemory);
            }
            else
            {
                inInstanceMonitor.StockMonitor.StockAndWrite(localMNTPhysicalMemory);
            }
        }
        #endregion
    }
}
