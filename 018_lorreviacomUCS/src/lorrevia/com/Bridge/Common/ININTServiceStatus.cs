/*
 * Tracks the run state of one named service in its own BRGNTServiceStatus_<name>.ini file: restart
 * limits, an abort counter, the last end status, and start and close times. The constructor reads
 * every key, then lets the abort counter lapse to zero once the last close is older than
 * ResetAbortMinites. Each setter marks its key only when the value changes, and Save writes only
 * the marked keys. The static SetServiceStart, SetServiceComplete and SetServiceAbort helpers
 * update and save a status in one call. They write any exception to the event log under a code of
 * their own, and no exception reaches the caller.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
    public class ININTServiceStatus
    {
        /// <summary>
        /// Matches every name GetFileName can produce.
        /// </summary>
        public const string c_FileNameMask = "BRGNTServiceStatus_*.ini";
        public static string GetFileName(string inServiceName)
        {
            // Inserts the service name as given, so a service named Svc1 maps to
            // BRGNTServiceStatus_Svc1.ini.
            return string.Format("BRGNTServiceStatus_{0}.ini", inServiceName);
        }

        public INIFile INIFile { get { return m_INIFile; } }
        private INIFile m_INIFile;



        #region "MaximumRestartCount"


        private const string c_MaximumRestartCount = "MaximumRestartCount";
        public int MaximumRestartCount
        {
            get
            {
                return m_MaximumRestartCount;
            }
            set
            {
                if (m_MaximumRestartCount != value)
                {
                    m_MaximumRestartCount = value;
                    // The flag marks the key for the next Save; assigning the same value again
                    // leaves it unmarked.
                    m_UpdatedMaximumRestartCount = true;
                }
            }
        }
        private int m_MaximumRestartCount;
        private bool m_UpdatedMaximumRestartCount;
        #endregion
        #region "RestartWaitSeconds"
        private const string c_RestartWaitSeconds = "RestartWaitSeconds";
        public int RestartWaitSeconds
        {
            get
            {
                return m_RestartWaitSeconds;
            }
            set
            {
                if (m_RestartWaitSeconds != value)
                {
                    m_RestartWaitSeconds = value;
                    m_UpdatedRestartWaitSeconds = true;
                }
            }
        }
        private int m_RestartWaitSeconds;
        private bool m_UpdatedRestartWaitSeconds;
        #endregion
        #region "ResetAbortMinites"
        private const string c_ResetAbortMinites = "ResetAbortMinites";
        public int ResetAbortMinites
        {
            get
            {
                return m_ResetAbortMinites;
            }
            set
            {
                if (m_ResetAbortMinites != value)
                {
                    m_ResetAbortMinites = value;
                    m_UpdatedResetAbortMinites = true;
                }
            }
        }
        private int m_ResetAbortMinites;
        private bool m_UpdatedResetAbortMinites;
        #endregion
        #region "IsRunning"


        private const string c_IsRunning = "IsRunning";
        public bool IsRunning
        {
            get
            {
                return m_IsRunning;
            }
            set
            {
                if (m_IsRunning != value)
                {
                    m_IsRunning = value;
                    m_UpdatedIsRunning = true;
                }
            }
        }
        private bool m_IsRunning;
        private bool m_UpdatedIsRunning;
        #endregion
        #region "AbortCount"


        private const string c_AbortCount = "AbortCount";
        public int AbortCount
        {
            get
            {
                return m_AbortCount;
            }
            set
            {
                if (m_AbortCount != value)
                {
                    m_AbortCount = value;
                    m_UpdatedAbortCount = true;
                }
            }
        }
        private int m_AbortCount;
        private bool m_UpdatedAbortCount;
        #endregion
        #region "LastStatus"
        /// <summary>
        /// Stored in the file as its int value, 200 or 300. doLoad casts the stored int back
        /// without a range check, so any other number yields an enum value with no name.
        /// </summary>
        public enum LastStatusCode : int
        {
            Complete = 200,
            Abort = 300,
        }

        private const string c_LastStatus = "LastStatus";
        public LastStatusCode LastStatus
        {
            get
            {
                return m_LastStatus;
            }
            set
            {
                if (m_LastStatus != value)
                {
                    m_LastStatus = value;
                    m_UpdatedLastStatus = true;
                }
            }
        }
        private LastStatusCode m_LastStatus;
        private bool m_UpdatedLastStatus;
        #endregion
        #region "ServiceStartTime"
        private const string c_ServiceStartTime = "ServiceStartTime";
        public UTCDateTime ServiceStartTime
        {
            get
            {
                return m_ServiceStartTime;
            }
            set
            {
                if (m_ServiceStartTime != value)
                {
                    m_ServiceStartTime = value;
                    m_UpdatedServiceStartTime = true;
                }
            }
        }
        private UTCDateTime m_ServiceStartTime;
        private bool m_UpdatedServiceStartTime;
        #endregion
        #region "ServiceCloseTime"
        private const string c_ServiceCloseTime = "ServiceCloseTime";
        public UTCDateTime ServiceCloseTime
        {
            get
            {
                return m_ServiceCloseTime;
            }
            set
            {
                if (m_ServiceCloseTime != value)
                {
                    m_ServiceCloseTime = value;
                    m_UpdatedServiceCloseTime = true;
                }
            }
        }
        private UTCDateTime m_ServiceCloseTime;
        private bool m_UpdatedServiceCloseTime;
        #endregion
        /// <summary>
        /// Reads the file at once, so a new instance reflects the file as it is at construction,
        /// with the abort lapse already applied.
        /// </summary>
        public ININTServiceStatus(string inServiceName)
        {
            m_INIFile = new INIFile(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath, GetFileName(inServiceName), false, false);
            doLoad();
        }
        private void doLoad()
        {
            m_MaximumRestartCount = m_INIFile[c_MaximumRestartCount].GetIntSingleValue(3);
            m_RestartWaitSeconds = m_INIFile[c_RestartWaitSeconds].GetIntSingleValue(60);
            m_ResetAbortMinites = m_INIFile[c_ResetAbortMinites].GetIntSingleValue(1440);
            m_IsRunning = m_INIFile[c_IsRunning].GetBoolSingleValue(false);
            m_AbortCount = m_INIFile[c_AbortCount].GetIntSingleValue(0);
            // The value passed with this key is Complete's 200, and the int that comes back is
            // cast to the enum.
            m_LastStatus = (LastStatusCode)m_INIFile[c_LastStatus].GetIntSingleValue((int)LastStatusCode.Complete);
            m_ServiceStartTime = m_INIFile[c_ServiceStartTime].GetUTCDateTimeSingleValue(UTCDateTime.InitialDateTime);
            m_ServiceCloseTime = m_INIFile[c_ServiceCloseTime].GetUTCDateTimeSingleValue(UTCDateTime.InitialDateTime);
            // Runs after AbortCount and ServiceCloseTime are read, because it tests the close time
            // and may clear the count.
            doResetAbort();
        }
        /// <summary>
        /// Clears the abort count once ResetAbortMinites have passed since the last close. With
        /// 1440 minutes, a close 1500 minutes ago zeroes the count, while a close 1000 minutes ago
        /// keeps it. It writes the field directly, so no update flag is set, and Save stores the
        /// zero only if AbortCount is later changed through the property.
        /// </summary>
        private void doResetAbort()
        {
            // A close time still equal to InitialDateTime means no close has been recorded, so
            // there is nothing to age out.
            if (m_ServiceCloseTime.DateTime == UTCDateTime.InitialDateTime.DateTime)
            {
                return;
            }
            if ((UTCDateTime.NowDateTime.DateTime - m_ServiceCloseTime.DateTime).TotalMinutes < m_ResetAbortMinites)
            {
                return;
            }
            m_AbortCount = 0;
        }
        /// <summary>
        /// Returns false without touching the fields when the INIFile reports no refresh; otherwise
        /// it reloads every key. Reloading leaves the update flags as they are, so keys marked
        /// before the refresh are still written by the next Save, using the reloaded values.
        /// </summary>
        public bool Refresh()
        {
            if (m_INIFile.Refresh() == false)
            {
                return false;
            }
            doLoad();
            return true;
        }
        public void Save()
        {
            if (m_UpdatedMaximumRestartCount)
            {
                m_INIFile[c_MaximumRestartCount].SetIntSingleValue(m_MaximumRestartCount);
            }
            if (m_UpdatedRestartWaitSeconds)
            {
                m_INIFile[c_RestartWaitSeconds].SetIntSingleValue(m_RestartWaitSeconds);
            }
            if (m_UpdatedResetAbortMinites)
            {
                m_INIFile[c_ResetAbortMinites].SetIntSingleValue(m_ResetAbortMinites);
            }
            if (m_UpdatedIsRunning)
            {
                m_INIFile[c_IsRunning].SetBoolSingleValue(m_IsRunning);
            }
            if (m_UpdatedAbortCount)
            {
                m_INIFile[c_AbortCount].SetIntSingleValue(m_AbortCount);
            }
            if (m_UpdatedLastStatus)
            {
                m_INIFile[c_LastStatus].SetIntSingleValue((int)m_LastStatus);
            }
            if (m_UpdatedServiceStartTime)
            {
                m_INIFile[c_ServiceStartTime].SetUTCDateTimeSingleValue(m_ServiceStartTime);
            }
            if (m_UpdatedServiceCloseTime)
            {
                m_INIFile[c_ServiceCloseTime].SetUTCDateTimeSingleValue(m_ServiceCloseTime);
            }
            // The file is saved with BridgeSystemCD even when no key was marked. The flags are
            // cleared only after that save returns, so a save that throws leaves the keys marked.
            m_INIFile.Save(BRGEnvironments.BridgeSystemCD);
            m_UpdatedMaximumRestartCount = false;
            m_UpdatedRestartWaitSeconds = false;
            m_UpdatedIsRunning = false;
            m_UpdatedAbortCount = false;
            m_UpdatedLastStatus = false;
            m_UpdatedServiceStartTime = false;
            m_UpdatedServiceCloseTime = false;
        }

        /// <summary>
        /// Builds a fresh status from the file and marks the service as running. A failure to
        /// construct it is logged as 9901; failures inside the update are logged by the overload it
        /// calls.
        /// </summary>
        public static void SetServiceStart(string inServiceName)
        {
            try
            {
                SetServiceStart(new ININTServiceStatus(inServiceName));
            }
            catch (Exception e)
            {
                try
                {
                    // Logging sits in its own try with an empty catch, so a failure to reach the
                    // event log is dropped and the method still returns normally.
                    using (var l_EventLogWriter = new EventLogWriter(BRGEnvironments.AppBridgeEventSource))
                    {
                        l_EventLogWriter.WriteErrorMessage(9901, GetFileName(inServiceName) + " Error" + Environment.NewLine + UserException.GetExceptionMessage(e));
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Sets IsRunning and a start time of now, then saves. Because setters only mark changed
        /// values, IsRunning is written only if it was stored as false.
        /// </summary>
        public static void SetServiceStart(ININTServiceStatus inININTServiceStatus)
        {
            try
            {
                inININTServiceStatus.IsRunning = true;
                inININTServiceStatus.ServiceStartTime = UTCDateTime.NowDateTime;
                inININTServiceStatus.Save();
            }
            catch (Exception e)
            {
                try
                {
                    using (var l_EventLogWriter = new EventLogWriter(BRGEnvironments.AppBridgeEventSource))
                    {
                        l_EventLogWriter.WriteErrorMessage(9902, inININTServiceStatus.INIFile.INIFileName + " Error" + Environment.NewLine + UserException.GetExceptionMessage(e));
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Records a normal end. Construction failures are logged as 9911, and failures while
        /// closing are logged by the overload as 9912.
        /// </summary>
        public static void SetServiceComplete(string inServiceName)
        {
            try
            {
                SetServiceComplete(new ININTServiceStatus(inServiceName));
            }
            catch (Exception e)
            {
                try
                {
                    using (var l_EventLogWriter = new EventLogWriter(BRGEnvironments.AppBridgeEventSource))
                    {
                        l_EventLogWriter.WriteErrorMessage(9911, GetFileName(inServiceName) + " Error" + Environment.NewLine + UserException.GetExceptionMessage(e));
                    }
                }
                catch
                {
                }
            }
        }
        public static void SetServiceComplete(ININTServiceStatus inININTServiceStatus)
        {
            try
            {
                doSetServiceClose(inININTServiceStatus, LastStatusCode.Complete);
            }
            catch (Exception e)
            {
                try
                {
                    using (var l_EventLogWriter = new EventLogWriter(BRGEnvironments.AppBridgeEventSource))
                    {
                        l_EventLogWriter.WriteErrorMessage(9912, inININTServiceStatus.INIFile.INIFileName + " Error" + Environment.NewLine + UserException.GetExceptionMessage(e));
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Shared end step for complete and abort. Complete clears the abort count and Abort adds
        /// one to it; then the status and a close time of now are set, and everything marked is
        /// saved. The count is the one left after doLoad's lapse check: with a count of 2, a close
        /// 1500 minutes ago and the 1440-minute setting, an abort leaves it at 1, not 3.
        /// </summary>
        private static void doSetServiceClose(ININTServiceStatus inININTServiceStatus, LastStatusCode inLastStatus)
        {
            inININTServiceStatus.IsRunning = false;
            if (inLastStatus == LastStatusCode.Complete)
            {
                inININTServiceStatus.AbortCount = 0;
            }
            else
            {
                inININTServiceStatus.AbortCount++;
            }
            inININTServiceStatus.LastStatus = inLastStatus;
            inININTServiceStatus.ServiceCloseTime = UTCDateTime.NowDateTime;
            inININTServiceStatus.Save();
        }
        /// <summary>
        /// Records an abnormal end. Construction failures are logged as 9913, and failures while
        /// closing are logged by the overload as 9914.
        /// </summary>
        public static void SetServiceAbort(string inServiceName)
        {
            try
            {
                SetServiceAbort(new ININTServiceStatus(inServiceName));
            }
            catch (Exception e)
            {
                try
                {
                    using (var l_EventLogWriter = new EventLogWriter(BRGEnvironments.AppBridgeEventSource))
                    {
                        l_EventLogWriter.WriteErrorMessage(9913, GetFileName(inServiceName) + " Error" + Environment.NewLine + UserException.GetExceptionMessage(e));
                    }
                }
                catch
                {
                }
            }
        }
        public static void SetServiceAbort(ININTServiceStatus inININTServiceStatus)
        {
            try
            {
                doSetServiceClose(inININTServiceStatus, LastStatusCode.Abort);
            }
            catch (Exception e)
            {
                try
                {
                    using (var l_EventLogWriter = new EventLogWriter(BRGEnvironments.AppBridgeEventSource))
                    {
                        l_EventLogWriter.WriteErrorMessage(9914, inININTServiceStatus.INIFile.INIFileName + " Error" + Environment.NewLine + UserException.GetExceptionMessage(e));
                    }
                }
                catch
                {
                }
            }
        }
    }
}
