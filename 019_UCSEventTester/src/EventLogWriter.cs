using System;
using System.Diagnostics;
using System.Threading;
using lorrevia.com.UCS.Test;

namespace UCSEventTester
{
    /// <summary>
    /// Writes the test events for Form2 on its worker thread. The callbacks let the form poll for
    /// cancel, show progress and show an error; Ending is called once when writing stops.
    /// (lorrevia.com.Bridge.Common has an EventLogWriter of its own, which writes by message code.)
    /// </summary>
    public class EventLogWriter
    {
        /// <summary>
        /// Event source of the test events.
        /// </summary>
        private const string c_EventSource = "UCSEventTester";

        /// <summary>
        /// The wait between two events is cut into slices of this length, so that a cancel is
        /// seen within one slice. Form1 accepts only intervals that are multiples of it.
        /// </summary>
        private const int c_WaitSliceMilliseconds = 10;

        private Func<int, bool> m_CheckCancel;
        private Action<int> m_BeforeEventCreate;
        private Action<int> m_BeforeWaiting;
        private Action<Exception> m_ThrowException;
        private Action m_Ending;
        private int m_CreateCount;

        /// <summary>
        /// Number of events written so far.
        /// </summary>
        public int CreateCount
        {
            get
            {
                return m_CreateCount;
            }
        }

        public EventLogWriter(Func<int, bool> inCheckCancel, Action<int> inBeforeEventCreate, Action<int> inBeforeWaiting, Action<Exception> inThrowException, Action inEnding)
        {
            m_CheckCancel = inCheckCancel;
            m_BeforeEventCreate = inBeforeEventCreate;
            m_BeforeWaiting = inBeforeWaiting;
            m_ThrowException = inThrowException;
            m_Ending = inEnding;
        }

        /// <summary>
        /// Writes inCount events (0: until cancelled) to the log inLogName. The event IDs run from
        /// inEventIDFrom to inEventIDTo and then start again at inEventIDFrom. With inAddCounter the
        /// loop count is added to the message. Between two events it waits inIntervalMilliseconds.
        /// An exception stops the writing and goes to the ThrowException callback.
        /// </summary>
        public void doIT(int inEventIDFrom, int inEventIDTo, string inLogName, WriteEntryTypeCode inEntryType, string inMessage, bool inAddCounter, int inCount, int inIntervalMilliseconds)
        {
            try
            {
                if (!EventLog.SourceExists(c_EventSource))
                {
                    EventLog.CreateEventSource(c_EventSource, inLogName);
                }

                using (EventLog l_EventLog = new EventLog(inLogName, ".", c_EventSource))
                {
                    int l_EventID = inEventIDFrom;
                    for (int l_LoopCount = 1; inCount == 0 || l_LoopCount <= inCount; l_LoopCount++)
                    {
                        if (m_CheckCancel(l_LoopCount))
                        {
                            return;
                        }

                        m_BeforeEventCreate(l_LoopCount);

                        string l_Message = inAddCounter ? inMessage + " " + l_LoopCount.ToString() : inMessage;
                        l_EventLog.WriteEntry(l_Message, GetEventLogEntryType(inEntryType), l_EventID);
                        m_CreateCount++;

                        l_EventID = l_EventID >= inEventIDTo ? inEventIDFrom : l_EventID + 1;

                        // No wait after the last event.
                        if (l_LoopCount == inCount)
                        {
                            return;
                        }

                        m_BeforeWaiting(l_LoopCount);
                        for (int l_Waited = 0; l_Waited < inIntervalMilliseconds; l_Waited += c_WaitSliceMilliseconds)
                        {
                            if (m_CheckCancel(l_LoopCount))
                            {
                                return;
                            }
                            Thread.Sleep(c_WaitSliceMilliseconds);
                        }
                    }
                }
            }
            catch (Exception l_e1)
            {
                m_ThrowException(l_e1);
            }
            finally
            {
                m_Ending();
            }
        }

        private static EventLogEntryType GetEventLogEntryType(WriteEntryTypeCode inEntryType)
        {
            switch (inEntryType)
            {
                case WriteEntryTypeCode.WarningCode:
                    return EventLogEntryType.Warning;
                case WriteEntryTypeCode.ErrorCode:
                    return EventLogEntryType.Error;
                case WriteEntryTypeCode.SucceededCode:
                    return EventLogEntryType.SuccessAudit;
                case WriteEntryTypeCode.FalureCode:
                    return EventLogEntryType.FailureAudit;
                default:
                    return EventLogEntryType.Information;
            }
        }
    }
}
