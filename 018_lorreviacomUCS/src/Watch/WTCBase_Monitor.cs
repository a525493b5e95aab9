/*
 * Keeps a list of monitored instances in step with what a subclass reports, then samples and
 * writes each one on every watch cycle. Watch calls RefreshInstanceMonitor first. It asks
 * Monitor_GetInstances for the current set, adds new names, replaces entries whose last sample
 * failed, and drops names that are no longer reported. WriteInstanceMonitorList then runs
 * WriteInstanceMonitor on each entry that remains. A failure is logged once per run of failures,
 * through m_Before2020Message for the fetch and BeforeExceptionMessage for each instance, and a
 * recovery message is logged on the next success. Exceptions are rethrown unless
 * INIWatchSRV.IgnoreWatchException is set.
 */
using System;
using System.Collections.Generic;

using lorrevia.com.Bridge.Common;

using lorrevia.com.UCS.Resource;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// WTCBase_Monitor
    /// </summary>
    public abstract class WTCBase_Monitor : WTCBase
    {
        #region fields...
        //====================================================================
        // fields
        //====================================================================
        private UCSResource m_UCSResource;

        /// <summary>
        /// True once a failed instance fetch has been logged as 2020. Later failures then stay
        /// silent, and the next successful fetch logs 2021 and clears the flag.
        /// </summary>
        private bool m_Before2020Message;

        #endregion
        #region properties...
        //====================================================================
        // properties
        //====================================================================
        protected List<InstanceMonitor> InstanceMonitorList { get; set; }

        #endregion

        #region ctor...
        //====================================================================
        // ctor
        //====================================================================
        public WTCBase_Monitor(INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, NTServiceBase inNTServiceBase, string inTaskCD, string inOwnerCD)
            : base(inINIWatchSRV, inINIWatchTask, inNTServiceBase, inTaskCD, inOwnerCD)
        {
            //--------------------
            m_UCSResource = new UCSResource("WTCBase_Monitor");

            m_Before2020Message = false;

            //--------------------
            InstanceMonitorList = new List<InstanceMonitor>();
        }
        #endregion

        #region Overridden methods
        //====================================================================
        // Overridden methods
        //====================================================================
        public override int Watch()
        {
            // The refresh runs before sampling, so instances that vanished are not sampled and new
            // ones are sampled in the same cycle.
            RefreshInstanceMonitor();
            WriteInstanceMonitorList();

            // Always returns 0. Failures either leave as exceptions or are logged and swallowed.
            return 0;
        }

        #endregion
        #region Monitor Instance methods
        //====================================================================
        // Monitor Instance methods
        //====================================================================
        // Callback
        protected virtual void RefreshInstanceMonitor()
        {
            //--------------------
            foreach (InstanceMonitor localInstanceMonitor in InstanceMonitorList)
            {
                // Every Checked mark is cleared first. Entries still unchecked after matching
                // against the fresh fetch are the ones that disappeared, and the prune loop below
                // removes them.
                localInstanceMonitor.Checked = false;
            }

            //--------------------
            InstanceMonitor[] localInstanceMonitors;

            // When the fetch fails, the method returns before the match and prune loops. The list
            // keeps its old entries with Checked cleared, and WriteInstanceMonitorList still
            // samples them.
            try
            {

                localInstanceMonitors = Monitor_GetInstances();

                // This is the first success after a logged fetch failure, so recovery message 2021
                // is written once.
                if (m_Before2020Message)
                {
                    LogWriterForWTC.WriteLogWarningMessage(m_UCSResource, 2021);
                    m_Before2020Message = false;
                }

            }
            catch (Exception localException)
            {
                // With IgnoreWatchException false, the exception propagates out of Watch to the
                // caller.
                if (INIWatchSRV.IgnoreWatchException == false)
                {
                    throw localException;
                }

                if (m_Before2020Message == false)
                {
                    LogWriterForWTC.WriteLogWarningMessage(m_UCSResource, 2020, UserException.GetExceptionMessage(localException));
                    m_Before2020Message = true;
                }

                return;
            }

            //--------------------
            foreach (InstanceMonitor localInstanceMonitor in localInstanceMonitors)
            {
                // A stop request abandons the refresh partway. Because the prune loop is skipped
                // too, entries not yet matched keep Checked false but are not removed.
                if (this.StateOfStopDemand == true)
                {
                    return;
                }

                InstanceMonitor localFoundInstanceMonitor;

                // Matching is by InstanceName through doContainsKey.
                if (doContainsKey(localInstanceMonitor.InstanceName, out localFoundInstanceMonitor) == false)
                {
                    // An unknown name adopts the freshly fetched object as it is, marks it seen
                    // and logs 2000.
                    localInstanceMonitor.Checked = true;
                    InstanceMonitorList.Add(localInstanceMonitor);
                    LogWriterForWTC.WriteLogInformationMessage(m_UCSResource, 2000, localInstanceMonitor.InstanceName);
                    continue;
                }

                //--------------------
                if (localFoundInstanceMonitor.BeforeExceptionMessage == true)
                {
                    localInstanceMonitor.SetBeforeExceptionMessage();
                    localInstanceMonitor.Checked = true;
                    InstanceMonitorList.Add(localInstanceMonitor);
                    localFoundInstanceMonitor.ToRemove = true;
                    continue;
                }

                //--------------------
                localFoundInstanceMonitor.Checked = true;
                continue;
            }

            //--------------------
            foreach (InstanceMonitor localInstanceMonitor in InstanceMonitorList.ToArray())
            {
                if (this.StateOfStopDemand == true)
                {
                    return;
                }

                //--------------------
                if (localInstanceMonitor.ToRemove == true)
                {
                    InstanceMonitorList.Remove(localInstanceMonitor);
                    continue;
                }

                //--------------------
                if (localInstanceMonitor.Checked == true)
                {
                    continue;
                }

                //--------------------
                LogWriterForWTC.WriteLogInformationMessage(m_UCSResource, 2900, localInstanceMonitor.InstanceName);
                InstanceMonitorList.Remove(localInstanceMonitor);
            }
        }

        // Utility method
        private bool doContainsKey(string inInstanceName, out InstanceMonitor outInstanceMonitor)
        {
            //--------------------
            outInstanceMonitor = null;

            //--------------------
            foreach (InstanceMonitor createdInstanceMonitor in InstanceMonitorList)
            {
                // This is a linear scan with string equality. With duplicate names the first entry
                // wins, and outInstanceMonitor stays null when nothing matches.
                if (createdInstanceMonitor.InstanceName == inInstanceName)
                {
                    outInstanceMonitor = createdInstanceMonitor;
                    return true;
                }
            }

            return false;
        }

        // Monitor work method
        protected virtual void WriteInstanceMonitorList()
        {
            foreach (InstanceMonitor localInstanceMonitor in InstanceMonitorList)
            {
                // Entries after the point of a stop request are not sampled in this cycle.
                if (this.StateOfStopDemand == true)
                {
                    return;
                }

                WriteInstanceMonitor(localInstanceMonitor);
            }
        }

        /// <summary>
        /// Samples one instance and, when allowed, writes it through Monitor_WriteInstance,
        /// handling the failure and recovery logging.
        /// </summary>
        protected void WriteInstanceMonitor(InstanceMonitor inMonitorInstance)
        {
            try
            {
                // If Monitor throws, everything below is skipped, including the write.
                inMonitorInstance.Monitor();

                //--------------------
                if (inMonitorInstance.BeforeExceptionMessage == true)
                {
                    // This is the first success after a logged failure: 2010 is logged and the
                    // flag is cleared.
                    LogWriterForWTC.WriteLogWarningMessage(m_UCSResource, 2010, inMonitorInstance.InstanceName);
                    inMonitorInstance.ClearBeforeMessage();
                }
            }
            catch (Exception localException)
            {
                if (INIWatchSRV.IgnoreWatchException == false)
                {
                    throw localException;
                }

                // Only the first failure in a run logs 2200. The flag set here also makes
                // RefreshInstanceMonitor swap this entry for a freshly fetched object.
                if (inMonitorInstance.BeforeExceptionMessage == false)
                {
                    LogWriterForWTC.WriteLogWarningMessage(m_UCSResource, 2200, inMonitorInstance.InstanceName, UserException.GetExceptionMessage(localException));
                    inMonitorInstance.SetBeforeExceptionMessage();
                }

                return;
            }

            // An entry's first successful sample clears JustCreate and is not written. Writing
            // starts with its second successful sample.
            if (inMonitorInstance.JustCreate == true)
            {
                inMonitorInstance.JustCreate = false;
                return;
            }

            Monitor_WriteInstance(inMonitorInstance);
        }

        // abstact
        abstract protected InstanceMonitor[] Monitor_GetInstances();
        /// <summary>
        /// Subclasses supply the instance set and the output. Monitor_WriteInstance runs only after
        /// a successful Monitor call on an entry that is no longer new.
        /// </summary>
        abstract protected void Monitor_WriteInstance(InstanceMonitor inInstanceMonitor);

        #endregion
    }
}
