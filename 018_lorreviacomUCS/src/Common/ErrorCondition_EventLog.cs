/*
 * Decides whether one monitored event log entry counts as trouble, or is caught by an exception
 * rule, by testing it against two rule lists: the node list first, then the owner list. Each list
 * is scanned in order. A rule is skipped if it is disabled or if inNow lies outside its service
 * window. The first remaining rule whose filters all match decides the result. Both the trouble
 * path and the exception path use CheckEventLog for that filter test. Compare hands ordering to
 * ErrorConditionBase with a key comparer that has nothing to compare.
 */
using System;

using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Central;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    public class ErrorCondition_EventLog
    {
        /// <summary>
        /// Node rules take priority: if the node list reports Trouble, the owner list is never
        /// checked. Otherwise the owner list's result is returned, so Good needs both lists to find
        /// no match.
        /// </summary>
        public static MonitorStatusTypeCode CheckEventLogMonitorStatus(TBLErrorCondition[] inTBLErrorConditions_Node, TBLErrorCondition[] inTBLErrorConditions_Owner, UTCDateTime inNow, MNTEventLog inMNTEventLog)
        {
            MonitorStatusTypeCode y = doCheckEventLogMonitorStatus(inTBLErrorConditions_Node, inNow, inMNTEventLog);
            if (y == MonitorStatusTypeCode.Trouble)
            {
                return MonitorStatusTypeCode.Trouble;
            }

            y = doCheckEventLogMonitorStatus(inTBLErrorConditions_Owner, inNow, inMNTEventLog);
            return y;
        }

        /// <summary>
        /// Returns Trouble at the first active rule whose filters match; an empty array or no match
        /// yields Good. Window bounds are inclusive, so a rule whose start or end equals inNow
        /// still applies.
        /// </summary>
        static MonitorStatusTypeCode doCheckEventLogMonitorStatus(TBLErrorCondition[] inTBLErrorConditions, UTCDateTime inNow, MNTEventLog inMNTEventLog)
        {
            foreach (TBLErrorCondition tmp1 in inTBLErrorConditions)
            {
                if (tmp1.IsEnable == false) { continue; }
                if (tmp1.ServiceStartTime.DateTime > inNow.DateTime) { continue; }
                if (tmp1.ServiceEndTime.DateTime < inNow.DateTime) { continue; }

                // Every rule that passes the window checks must be the event log subtype; any
                // other runtime type throws InvalidCastException here.
                TBLErrorCondition_EventLog tmp2 = (TBLErrorCondition_EventLog)tmp1;
                if (CheckEventLog(inMNTEventLog, tmp2.LogNamePattern, tmp2.LogNameIgnoreCase, tmp2.EntryType, tmp2.SourcePattern, tmp2.SourceIgnoreCase, tmp2.MessageID, tmp2.MessagePattern, tmp2.MessageIgnoreCase) == true)
                {
                    return MonitorStatusTypeCode.Trouble;
                }
            }
            return MonitorStatusTypeCode.Good;
        }



        /// <summary>
        /// Same two-level order as CheckEventLogMonitorStatus: true from the node list returns at
        /// once, otherwise the owner list alone decides.
        /// </summary>
        public static bool InterceptEventLog(TBLErrorExcept[] inTBLErrorExcepts_Node, TBLErrorExcept[] inTBLErrorExcepts_Owner, UTCDateTime inNow, MNTEventLog inMNTEventLog)
        {
            bool y = doInterceptEventLog(inTBLErrorExcepts_Node, inNow, inMNTEventLog);
            if (y == true)
            {
                return true;
            }

            y = doInterceptEventLog(inTBLErrorExcepts_Owner, inNow, inMNTEventLog);
            return y;
        }

        /// <summary>
        /// Returns true at the first enabled exception whose window contains inNow and whose
        /// filters match the entry; with no such exception the entry is not intercepted.
        /// </summary>
        static bool doInterceptEventLog(TBLErrorExcept[] inTBLErrorExcepts, UTCDateTime inNow, MNTEventLog inMNTEventLog)
        {
            foreach (TBLErrorExcept tmp1 in inTBLErrorExcepts)
            {
                if (tmp1.IsEnable == false) { continue; }
                if (tmp1.ServiceStartTime.DateTime > inNow.DateTime) { continue; }
                if (tmp1.ServiceEndTime.DateTime < inNow.DateTime) { continue; }

                TBLErrorExcept_EventLog tmp2 = (TBLErrorExcept_EventLog)tmp1;
                if (CheckEventLog(inMNTEventLog, tmp2.LogNamePattern, tmp2.LogNameIgnoreCase, tmp2.EntryType, tmp2.SourcePattern, tmp2.SourceIgnoreCase, tmp2.MessageID, tmp2.MessagePattern, tmp2.MessageIgnoreCase) == true)
                {
                    return true;
                }
            }
            return false;
        }



        /// <summary>
        /// All filters are combined with AND, and the first one that fails returns false. A text
        /// filter is skipped when its pattern is empty. Entry type has no skip value and must
        /// always be equal. Example: empty log-name pattern, equal entry type, source pattern not
        /// matching Source gives false before the message is looked at.
        /// </summary>
        static bool CheckEventLog(MNTEventLog inMNTEventLog, string inLogNamePattern, bool inLogNameIgnoreCase, EventLogTypeCode inEntryType, string inSourcePattern, bool inSourceIgnoreCase, long inMessageCD, string inMessagePattern, bool inMessageIgnoreCase)
        {
            if (inLogNamePattern.Length != 0)
            {
                if (CheckMethod.RegularExpression(inMNTEventLog.LogName, inLogNamePattern, inLogNameIgnoreCase) == false)
                {
                    return false;
                }
            }

            if (inEntryType != inMNTEventLog.EventLogType) { return false; }

            if (inSourcePattern.Length != 0)
            {
                if (CheckMethod.RegularExpression(inMNTEventLog.Source, inSourcePattern, inSourceIgnoreCase) == false)
                {
                    return false;
                }
            }

            // A code of -1 means any message code is accepted.
            if (inMessageCD != -1)
            {
                if (inMessageCD != inMNTEventLog.MessageCD)
                {
                    return false;
                }
            }

            if (inMessagePattern.Length != 0)
            {
                if (CheckMethod.RegularExpression(inMNTEventLog.Message, inMessagePattern, inMessageIgnoreCase) == false)
                {
                    return false;
                }
            }
            return true;
        }



        public static int Compare(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            return ErrorConditionBase.Compare(inX, inY, doCompare_Key);
        }
        /// <summary>
        /// Always 0, so event log rules add no key of their own and the ordering comes only from
        /// ErrorConditionBase.Compare.
        /// </summary>
        static int doCompare_Key(TBLErrorCondition inX, TBLErrorCondition inY)
        {
            return 0;
        }



        public static int Compare(TBLErrorExcept inX, TBLErrorExcept inY)
        {
            return ErrorConditionBase.Compare(inX, inY, doCompare_Key);
        }
        static int doCompare_Key(TBLErrorExcept inX, TBLErrorExcept inY)
        {
            return 0;
        }
    }
}
