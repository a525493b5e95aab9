/*
 * Watches one event log through the System.Diagnostics.Eventing.Reader API and prints each new
 * record through the shared base printer. The constructor builds a query selecting every event
 * ("*") in the named log, feeds it to an EventLogWatcher, attaches the handler and enables the
 * watcher. StopRaising disables and disposes the watcher, so it must run before the object is
 * dropped.
 */
using System;
using System.Diagnostics.Eventing.Reader;
using lorrevia.com.Bridge.Common;

namespace EventLogWatch1
{
    public class EventLogRaising2 : EventLogRaisingBase
    {
        private EventLogQuery m_EventLogQuery;
        private EventLogWatcher m_EventLogWatcher;

        public EventLogRaising2(string inLogName)
            : base(inLogName)
        {
            //--------------------------------->>
            // EventLogQuery
            //--------------------------------->>
            m_EventLogQuery = new EventLogQuery(LogName, PathType.LogName, "*");
            
            //--------------------------------->>
            // EventLogWatcher
            //--------------------------------->>
            m_EventLogWatcher = new EventLogWatcher(m_EventLogQuery);
            // The handler is attached before Enabled is set, so records raised once watching
            // starts already have a receiver.
            m_EventLogWatcher.EventRecordWritten += new EventHandler<EventRecordWrittenEventArgs>(this.EventLogEventRead);
            m_EventLogWatcher.Enabled = true;
            //--------------------------------->>
        }

        public override void StopRaising()
        {
            // The watcher is disabled before Dispose so no further EventRecordWritten calls begin
            // during release.
            m_EventLogWatcher.Enabled = false;
            m_EventLogWatcher.Dispose();
        }

        public void EventLogEventRead(object obj, EventRecordWrittenEventArgs arg)
        {
            try
            {
                // A call without a record carries no data to convert, so only the log name is
                // reported, in red.
                if (arg.EventRecord == null)
                {
                    ConsoleCommon.WriteLine(string.Format("Record is Null:{0}", this.LogName), ConsoleColor.Red);
                }
                else
                {
                    // This EventLogData overload takes the record alone, unlike EventLogRaising1,
                    // which also passes the log name.
                    EventLogData l_EventLogData = new EventLogData(arg.EventRecord);
                    this.WriteConsole(arg.EventRecord.MachineName, l_EventLogData);
                }
            }
            catch (Exception exx)
            {
                Console.WriteLine();
                ConsoleCommon.WriteLine(UserException.GetExceptionMessage(exx), ConsoleColor.Red);
            }
        }
    }
}
