/*
 * Decides whether an event log can be skipped: the answer is true only when EventLogData.APIType
 * is not Type1 and the log has no entries.
 */
using System;
using System.Diagnostics;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Watch
{
    public class Windows2008_EventLog
    {
        public static bool EventLogSkipCheck(String inLogName)
        {
            // The string and settings overloads build an EventLog for the named log and defer to
            // the EventLog overload.
            return EventLogSkipCheck(new EventLog(inLogName));
        }
        public static bool EventLogSkipCheck(INIWatchEventRaising inINIWatchEventRaising)
        {
            return EventLogSkipCheck(new EventLog(inINIWatchEventRaising.LogName));
        }
        public static bool EventLogSkipCheck(EventLog inEventLog)
        {
            if (EventLogData.APIType == EventLogData.APITypeCode.Type1)
            {
                return false;
            }

            if (inEventLog.Entries.Count != 0)
            {
                return false;
            }

            return true;
        }
    }
}
