/*
 * Watches one event log through the classic System.Diagnostics.EventLog API and prints each newly
 * written entry. The constructor subscribes to EntryWritten and turns raising on, so entries can
 * arrive as soon as construction returns. StopRaising must be called to stop delivery and release
 * the log object.
 */
using System;
using System.Diagnostics;
using lorrevia.com.Bridge.Common;

namespace EventLogWatch1
{
    public class EventLogRaising1 : EventLogRaisingBase
    {
        private EventLog m_EventLog;

        public EventLogRaising1(string inLogName)
            : base(inLogName)
        {
            //--------------------------------->>
            // EventLog
            //--------------------------------->>
            m_EventLog = new EventLog(this.LogName, ".");
            // The handler is attached before EnableRaisingEvents is set, so entries written once
            // raising starts already have a receiver.
            m_EventLog.EntryWritten += new EntryWrittenEventHandler(this.OnEntryWritten);
            m_EventLog.EnableRaisingEvents = true;
            //--------------------------------->>
        }

        public override void StopRaising()
        {
            // Raising is switched off before Dispose so no new EntryWritten calls start while the
            // object is being released.
            m_EventLog.EnableRaisingEvents = false;
            m_EventLog.Dispose();
        }

        /// <summary>
        /// Any exception while converting or printing an entry is caught and shown in red, so one
        /// bad entry does not end the watch.
        /// </summary>
        public void OnEntryWritten(object source, EntryWrittenEventArgs e)
        {
            try
            {
                ConsoleCommon.WriteLine("------------------------------------>>", ConsoleColor.Yellow);

                // The log name comes from m_EventLog, not from the entry, and the entry is
                // converted by EventLogData.
                EventLogData l_EventLogData = new EventLogData(m_EventLog.Log, e.Entry);

                this.WriteConsole(e.Entry.MachineName, l_EventLogData);
            }
            catch (Exception exx)
            {
                Console.WriteLine();
                ConsoleCommon.WriteLine(UserException.GetExceptionMessage(exx), ConsoleColor.Red);
            }
        }
    }
}
