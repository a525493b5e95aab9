/*
 * Decides whether an event log should be skipped. It returns true only when the API type is not
 * Type1 and the log has no entries. The name and configuration overloads wrap the log name in an
 * EventLog and defer to the third overload.
 */
using System.Diagnostics;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Common.Helper;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// Windows2008のイベントログ関連のクラスライブラリ
    /// </summary>
    public class Windows2008_EventLog
    {
        // プロシージャ
        public static bool EventLogSkipCheck(string inLogName)
        {
            return EventLogSkipCheck(new EventLog(inLogName));
        }
        public static bool EventLogSkipCheck(INIWatchEventRaising inINIWatchEventRaising)
        {
            return EventLogSkipCheck(new EventLog(inINIWatchEventRaising.LogName));
        }
        public static bool EventLogSkipCheck(EventLog inEventLog)
        {
            // With Type1 the log is never skipped, and its entries are not read.
            if (EventLogData.APIType == EventLogData.APITypeCode.Type1)
            {
                return false;
            }
            if (inEventLog.Entries.Count == 0)
            {
                return true;
            }
            return false;
        }
    }
}
