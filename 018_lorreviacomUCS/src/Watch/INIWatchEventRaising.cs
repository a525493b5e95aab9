/*
 * Describes, for one event log, which entry types raise trigger events, and parses or writes that
 * description as a CSV line. The CSVString setter accepts shorter lines by deriving or defaulting
 * the later items, while the getter always writes all twelve. EventLogRaisingCheck reports false
 * for a log that EventLogMember finds in neither the system logs nor the application logs.
 * CheckReleaseEvent matches a source and event ID against a released-events list that is fetched
 * once from INIWatchSRV_EventLog on first use.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Watch
{
    public class INIWatchEventRaising
    {
        /// <summary>
        /// Each c_ constant is a zero-based position in the CSV line; positions 10 and 11 are the
        /// optional trailing items, which is why the setter compares Items.Length with them.
        /// </summary>
        private const int c_EventRaisingIndex_LogName = 0;
        private string m_LogName;
        /// <summary>記録先イベントログのイベントログ名</summary>
        public string LogName { get { return m_LogName; } set { m_LogName = value; } }
        /// <summary>
        /// Compares log names ignoring case, so "Application" and "application" count as the same
        /// log.
        /// </summary>
        public bool SameCheckLogName(string inLogName)
        {
            if (string.Compare(m_LogName, inLogName, true) == 0) { return true; }
            return false;
        }

        private const int c_EventRaisingIndex_LogDisplayName = 1;
        private string m_LogDisplayName;
        /// <summary>記録先イベントログの表示名</summary>
        public string LogDisplayName { get { return m_LogDisplayName; } set { m_LogDisplayName = value; } }

        private const int c_EventRaisingIndex_Information = 2;
        private bool m_InformationRaising;
        /// <summary>情報イベントの発報（トリガー起動イベント）</summary>
        public bool InformationRaising { get { return m_InformationRaising; } set { m_InformationRaising = value; } }

        private const int c_EventRaisingIndex_Warning = 3;
        private bool m_WarningRaising;
        /// <summary>警告イベントの発報（トリガー起動イベント）</summary>
        public bool WarningRaising { get { return m_WarningRaising; } set { m_WarningRaising = value; } }

        private const int c_EventRaisingIndex_Error = 4;
        private bool m_ErrorRaising;
        /// <summary>エラーイベントの発報（トリガー起動イベント）</summary>
        public bool ErrorRaising { get { return m_ErrorRaising; } set { m_ErrorRaising = value; } }

        private const int c_EventRaisingIndex_SuccessAudit = 5;
        private bool m_SuccessAuditRaising;
        /// <summary>成功の監査イベントの発報（トリガー起動イベント）</summary>
        public bool SuccessAuditRaising { get { return m_SuccessAuditRaising; } set { m_SuccessAuditRaising = value; } }

        private const int c_EventRaisingIndex_FailureAudit = 6;
        private bool m_FailureAuditRaising;
        /// <summary>失敗の監査イベントの発報（トリガー起動イベント）</summary>
        public bool FailureAuditRaising { get { return m_FailureAuditRaising; } set { m_FailureAuditRaising = value; } }

        private const int c_EventRaisingIndex_LogAlways = 7;
        private bool m_LogAlwaysRaising;
        /// <summary>開始終了ログの発報（トリガー起動イベント）</summary>
        public bool LogAlwaysRaising { get { return m_LogAlwaysRaising; } set { m_LogAlwaysRaising = value; } }

        private const int c_EventRaisingIndex_Verbose = 8;
        private bool m_VerboseRaising;
        /// <summary>詳細情報の発報（トリガー起動イベント）</summary>
        public bool VerboseRaising { get { return m_VerboseRaising; } set { m_VerboseRaising = value; } }

        private const int c_EventRaisingIndex_Critical = 9;
        private bool m_CriticalRaising;
        /// <summary>致命的エラーイベントの発報（トリガー起動イベント）</summary>
        public bool CriticalRaising { get { return m_CriticalRaising; } set { m_CriticalRaising = value; } }

        private const int c_EventLogRaisingCheck = 10;
        private bool m_EventLogRaisingCheck;
        /// <summary>記録先イベントログの発報チェック</summary>
        public bool EventLogRaisingCheck
        {
            get
            {
                // The stored flag is returned only if the log name passes one of the two
                // EventLogMember checks; otherwise the answer is false whatever was set, and the
                // checks run again on every read.
                if (!EventLogMember.CheckSystemEventLog(m_LogName))
                {
                    if (!EventLogMember.CheckApplicationEventLog(m_LogName))
                    {
                        return false;
                    }
                }
                return m_EventLogRaisingCheck;
            }
            set
            {
                m_EventLogRaisingCheck = value;
            }
        }

        private const int c_UseReleasedEvents = 11;
        private bool m_UseReleasedEvents;
        /// <summary>検出対象外のイベントIDを読み飛ばすかどうか</summary>
        public bool UseReleasedEvents
        {
            get { return m_UseReleasedEvents; }
            set { m_UseReleasedEvents = value; }
        }
        private INIReleasedEvent[] m_INIReleasedEvents;
        public INIReleasedEvent[] INIReleasedEvents
        {
            get
            {
                // Filled on first read and then cached. A later change to UseReleasedEvents or
                // LogName, or a new CSVString, does not refetch the list, because the field is
                // already non-null.
                if (m_INIReleasedEvents == null)
                {
                    if (UseReleasedEvents)
                    {
                        m_INIReleasedEvents = INIWatchSRV_EventLog.GetReleasedEvnets(LogName);
                    }
                    else
                    {
                        // With the feature off, the cache holds an empty array rather than null,
                        // so the fetch is not retried on later reads.
                        m_INIReleasedEvents = new INIReleasedEvent[0];
                    }
                }
                return m_INIReleasedEvents;
            }
        }
        /// <summary>
        /// Returns true only when UseReleasedEvents is on and some released entry has the same
        /// source, ignoring case, and the same event ID. Example: with an entry for source "Foo"
        /// and ID 7, ("foo", 7) gives true and ("Foo", 8) gives false.
        /// </summary>
        public bool CheckReleaseEvent(string inSource, long inEvnetID)
        {
            if (UseReleasedEvents)
            {
                foreach (INIReleasedEvent tReleaseEvnet in this.INIReleasedEvents)
                {
                    if (string.Compare(tReleaseEvnet.Source, inSource, true) == 0)
                    {
                        if (tReleaseEvnet.EventID == inEvnetID)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            return false;
        }

        /// <summary>CSV的Plain文字列</summary>
        public string CSVString
        {
            get
            {
                // Always writes twelve items, so a line written here takes the full-length
                // branches when it is parsed back.
                CSV tCSV = new CSV(12);
                tCSV[c_EventRaisingIndex_LogName] = m_LogName;
                tCSV[c_EventRaisingIndex_LogDisplayName] = m_LogDisplayName;
                tCSV[c_EventRaisingIndex_Information] = m_InformationRaising.ToString();
                tCSV[c_EventRaisingIndex_Warning] = m_WarningRaising.ToString();
                tCSV[c_EventRaisingIndex_Error] = m_ErrorRaising.ToString();
                tCSV[c_EventRaisingIndex_SuccessAudit] = m_SuccessAuditRaising.ToString();
                tCSV[c_EventRaisingIndex_FailureAudit] = m_FailureAuditRaising.ToString();
                tCSV[c_EventRaisingIndex_LogAlways] = m_LogAlwaysRaising.ToString();
                tCSV[c_EventRaisingIndex_Verbose] = m_VerboseRaising.ToString();
                tCSV[c_EventRaisingIndex_Critical] = m_CriticalRaising.ToString();
                tCSV[c_EventLogRaisingCheck] = m_EventLogRaisingCheck.ToString();
                tCSV[c_UseReleasedEvents] = m_UseReleasedEvents.ToString();
                return tCSV.Plain;
            }
            set
            {
                CSV tCSV;
                try
                {
                    // A UserException from CSV parsing is replaced by a format message; any other
                    // exception is rethrown unchanged.
                    tCSV = new CSV(value, CSV.StringStyle.Plain);
                }
                catch (UserException)
                {
                    throw new UserException("WatchEventRaising Error --- CSV Format");
                }
                catch
                {
                    throw;
                }

                // Items 0 to 6 are required: both names must be non-empty and the five original
                // flags must parse as bools, otherwise a UserException names the bad field.
                m_LogName = tCSV[c_EventRaisingIndex_LogName];
                if (m_LogName.Length == 0)
                {
                    throw new UserException("WatchEventRaising Error --- Invalid LogName");
                }

                m_LogDisplayName = tCSV[c_EventRaisingIndex_LogDisplayName];
                if (m_LogDisplayName.Length == 0)
                {
                    throw new UserException("WatchEventRaising Error --- Invalid LogDisplayName");
                }

                if (!bool.TryParse(tCSV[c_EventRaisingIndex_Information], out m_InformationRaising))
                {
                    throw new UserException("WatchEventRaising Error --- Invalid InformationRaising");
                }

                if (!bool.TryParse(tCSV[c_EventRaisingIndex_Warning], out m_WarningRaising))
                {
                    throw new UserException("WatchEventRaising Error --- Invalid WarningRaising");
                }

                if (!bool.TryParse(tCSV[c_EventRaisingIndex_Error], out m_ErrorRaising))
                {
                    throw new UserException("WatchEventRaising Error --- Invalid ErrorRaising");
                }

                if (!bool.TryParse(tCSV[c_EventRaisingIndex_SuccessAudit], out m_SuccessAuditRaising))
                {
                    throw new UserException("WatchEventRaising Error --- Invalid SuccessAuditRaising");
                }

                if (!bool.TryParse(tCSV[c_EventRaisingIndex_FailureAudit], out m_FailureAuditRaising))
                {
                    throw new UserException("WatchEventRaising Error --- Invalid FailureAuditRaising");
                }

                // Lines with fewer than ten items carry none of the three later flags: LogAlways
                // and Verbose copy Information, and Critical copies Error. Example: a nine-item
                // line still lands here, so its items 7 and 8 are ignored.
                if (tCSV.Items.Length < c_EventLogRaisingCheck)
                {
                    m_LogAlwaysRaising = m_InformationRaising;
                    m_VerboseRaising = m_InformationRaising;
                    m_CriticalRaising = m_ErrorRaising;
                }
                else
                {
                    if (!bool.TryParse(tCSV[c_EventRaisingIndex_LogAlways], out m_LogAlwaysRaising))
                    {
                        throw new UserException("WatchEventRaising Error --- Invalid LogAlwaysRaising");
                    }

                    if (!bool.TryParse(tCSV[c_EventRaisingIndex_Verbose], out m_VerboseRaising))
                    {
                        throw new UserException("WatchEventRaising Error --- Invalid VerboseRaising");
                    }

                    if (!bool.TryParse(tCSV[c_EventRaisingIndex_Critical], out m_CriticalRaising))
                    {
                        throw new UserException("WatchEventRaising Error --- Invalid CriticalRaising");
                    }
                }

                // Fewer than eleven items means there is no EventLogRaisingCheck item, so it
                // defaults to true through the property setter, which only stores the value.
                if (tCSV.Items.Length < c_UseReleasedEvents)
                {
                    this.EventLogRaisingCheck = true;
                }
                else if (!bool.TryParse(tCSV[c_EventLogRaisingCheck], out m_EventLogRaisingCheck))
                {
                    throw new UserException("WatchEventRaising Error --- Invalid EventLogRaisingCheck");
                }

                // Fewer than twelve items means UseReleasedEvents defaults to false. Example: a
                // ten-item line parses LogAlways, Verbose and Critical from items 7 to 9, then
                // sets EventLogRaisingCheck true and UseReleasedEvents false.
                if (tCSV.Items.Length < (c_UseReleasedEvents+1))
                {
                    this.UseReleasedEvents = false;
                }
                else if (!bool.TryParse(tCSV[c_UseReleasedEvents], out m_UseReleasedEvents))
                {
                    throw new UserException("WatchEventRaising Error --- Invalid UseReleasedEvents");
                }
            }
        }

        /// <summary>
        /// Starts with empty names and every raising flag off, with EventLogRaisingCheck true and
        /// UseReleasedEvents false; these are the same values the setter gives absent trailing
        /// items.
        /// </summary>
        public INIWatchEventRaising()
        {
            m_LogName = string.Empty;
            m_LogDisplayName = string.Empty;
            m_InformationRaising = false;
            m_WarningRaising = false;
            m_ErrorRaising = false;
            m_SuccessAuditRaising = false;
            m_FailureAuditRaising = false;
            m_LogAlwaysRaising = false;
            m_VerboseRaising = false;
            m_CriticalRaising = false;
            m_EventLogRaisingCheck = true;
            m_UseReleasedEvents = false;
        }

        /// <summary>
        /// Parses through the CSVString setter, so a malformed line makes the constructor throw
        /// UserException.
        /// </summary>
        public INIWatchEventRaising(string inCSVString)
        {
            this.CSVString = inCSVString;
        }
    }
}
