/*
 * Checks HTTP endpoints on each cycle and saves one result file per endpoint. Watch first runs
 * ExecCheck, which requires the INI setting to be enabled, the watcher not to be a slave, and an
 * endpoint owner to be present. It then hands the owner's addresses to a ThreadPool that calls
 * ActionWorker for each address and ExceptionWorker on failure. Http resolves each URL through DNS
 * recovery and runs rounds of CheckCount requests, retrying whole rounds until one succeeds. It
 * then saves the counts, round-trip figures and a per-request log through MNTHttp. The static
 * methods manage the "UCSHttpWatch" task entry.
 */
using System;
using System.Text;
using System.Threading;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Resource;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// WTCHttp
    /// </summary>
    public class WTCHttp : WTCEndPointBase
    {
        #region constants...
        //====================================================================
        // constants
        //====================================================================
        private const string c_MyTaskCD = "UCSHttpWatch";
        private const string c_MyTaskName = "Http Watching";

        #endregion
        #region properties...
        //====================================================================
        // properties
        //====================================================================
        public static string MyTaskCD
        {
            get
            {
                return c_MyTaskCD;
            }
        }

        public static string MyTaskName
        {
            get
            {
                return c_MyTaskName;
            }
        }

        public override string TaskCD
        {
            get { return MyTaskCD; }
        }

        public override string TaskName
        {
            get { return MyTaskName; }
        }

        #endregion
        #region fields...
        //====================================================================
        // fields
        //====================================================================
        INIHttpWatch m_INIHttpWatch;

        WebProxyInfo_HttpWatch m_WebProxyInfo_HttpWatch;

        // BeforeFlages...
        private bool m_1stWatch;
        /// <summary>
        /// The Before flags hold the last logged state of each condition, so messages appear only
        /// on changes. With the initial values, a disabled setting, a slave start or a missing
        /// owner logs at once on the first cycle. A normal start logs none of these messages.
        /// </summary>
        private bool m_BeforeHttpWatch;
        private bool m_BeforeINIFileEnable;
        private bool m_BeforeIsSlave;
        private bool m_BeforeOwnerAvailable;

        #endregion

        #region Static Methods...
        //====================================================================
        // Static Methods
        //====================================================================
        public static void SetConfigFromINIDownload(INIWatchSRV inINIWatchSRV, bool inUseHttp)
        {
            // With HTTP in use, the task is installed only when it is missing, together with a
            // fresh INIHttpWatch saved with Enable false, so checking stays off until the setting
            // is turned on. An existing entry is left untouched, and without HTTP the task is
            // uninstalled.
            if (inUseHttp == true)
            {
                //--------------------
                if (inINIWatchSRV.FoundINIWatchTask(WTCHttp.MyTaskCD) == null)
                {
                    Install(inINIWatchSRV);
                    INIHttpWatch localINIHttpWatch = new INIHttpWatch();
                    localINIHttpWatch.Enable = false;

                    localINIHttpWatch.Save();
                }
            }
            else
            {
                //--------------------
                Uninstall(inINIWatchSRV);
            }
        }

        public static INIWatchTask Install(INIWatchSRV inINIWatchSRV)
        {
            INIWatchTask localINIWatchTask = new INIWatchTask(inINIWatchSRV.INIWatchTasks);
            localINIWatchTask.TaskCD = c_MyTaskCD;
            localINIWatchTask.TaskName = c_MyTaskName;
            localINIWatchTask.ModuleType = INIWatchTask.ModuleTypeCode.DLL;
            localINIWatchTask.WatchDLLType = INIWatchTask.WatchDLLTypeCode.UCSHttpWatch;
            // The entry runs every 300 seconds, and return code 0 is its only normal code.
            localINIWatchTask.IntervalSeconds = 300;
            localINIWatchTask.UseReturnCodeCheck = true;
            localINIWatchTask.NormalCodeList.Clear();
            localINIWatchTask.NormalCodeList.Add(0);
            localINIWatchTask.MaximumRuntimeSeconds = -1;

            inINIWatchSRV.InstallTask(localINIWatchTask);

            return localINIWatchTask;
        }

        public static void Uninstall(INIWatchSRV inINIWatchSRV)
        {
            inINIWatchSRV.UninstallTask(c_MyTaskCD);
        }

        public static bool EnableHttpWatch(INIWatchSRV inINIWatchSRV)
        {
            // Returns true exactly when an entry with this task code exists.
            if (inINIWatchSRV.FoundINIWatchTask(c_MyTaskCD) == null)
            {
                return false;
            }

            return true;
        }

        #endregion
        #region ctor...
        //====================================================================
        // ctor
        //====================================================================
        public WTCHttp(INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, INIHttpWatch inINIHttpWatch, EndpointOwner inEndpointOwner, NTServiceBase inNTServiceBase, string inOwnerCD)
            : base(inINIWatchSRV, inINIWatchTask, inNTServiceBase, c_MyTaskCD, inOwnerCD)
        {
            // The settings object is kept by reference, and its timeout, retry and thread values
            // are read from it on each cycle.
            m_INIHttpWatch = inINIHttpWatch;
            m_WebProxyInfo_HttpWatch = new WebProxyInfo_HttpWatch();
            // The assignment goes through the property, so it takes the mutex.
            this.EndpointOwner = inEndpointOwner;

            m_1stWatch = true;

            m_BeforeHttpWatch = true;
            m_BeforeINIFileEnable = true;
            m_BeforeIsSlave = false;
            m_BeforeOwnerAvailable = true;
        }

        #endregion

        #region Overridden methods
        //====================================================================
        // Overridden methods
        //====================================================================
        public override int Watch()
        {
            //--------------------
            if (m_1stWatch == true)
            {
                // Start message 1000 is logged only on the first call. Finally logs 9000 only if
                // this ran.
                LogWriterForWTC.WriteLogInformationMessage(1000);

                m_1stWatch = false;
            }

            //--------------------
            EndpointAddress[] localEndpointAddresses;

            // When the checks fail, 1001 is logged once on entering that state and nothing is
            // checked. When they pass again, 1002 is logged once.
            if (this.ExecCheck(out localEndpointAddresses) == true)
            {
                if (m_BeforeHttpWatch == false)
                {
                    LogWriterForWTC.WriteLogInformationMessage(1002);
                    m_BeforeHttpWatch = true;
                }
            }
            else
            {
                if (m_BeforeHttpWatch == true)
                {
                    LogWriterForWTC.WriteLogInformationMessage(1001);
                    m_BeforeHttpWatch = false;
                }

                return 0;
            }

            //--------------------
            using (ThreadPool localThreadPool = new ThreadPool(this, localEndpointAddresses, ActionWorker, ExceptionWorker, m_INIHttpWatch.MaxInstanceCountPerThread, m_INIHttpWatch.MaxNodeThreadCount))
            {
                // The using block disposes the pool once Start returns. Batch size and thread
                // count come from MaxInstanceCountPerThread and MaxNodeThreadCount.
                localThreadPool.Start();
            }

            return 0;
        }

        // ExecCheck
        private bool ExecCheck(out EndpointAddress[] outEndpointAddresses)
        {
            //--------------------
            bool localOK = true;
            outEndpointAddresses = null;

            //--------------------
            if (m_INIHttpWatch.Enable == true)
            {
                if (m_BeforeINIFileEnable == false)
                {
                    LogWriterForWTC.WriteLogInformationMessage(2102);
                    m_BeforeINIFileEnable = true;
                }
            }
            else
            {
                if (m_BeforeINIFileEnable == true)
                {
                    LogWriterForWTC.WriteLogInformationMessage(2101);
                    m_BeforeINIFileEnable = false;
                }

                localOK = false;
            }

            //--------------------
            if (this.IsSlave == true)
            {
                if (m_BeforeIsSlave == false)
                {
                    LogWriterForWTC.WriteLogInformationMessage(2201);
                    m_BeforeIsSlave = true;
                }

                localOK = false;
            }
            else
            {
                if (m_BeforeIsSlave == true)
                {
                    LogWriterForWTC.WriteLogInformationMessage(2202);
                    m_BeforeIsSlave = false;
                }
            }

            //--------------------
            using (new WaitMutex(MutexString))
            {
                // The owner is read, and its list copied to an array, under the same mutex the
                // setter takes, so the addresses all come from one owner.
                if (this.EndpointOwner == null)
                {
                    if (m_BeforeOwnerAvailable == true)
                    {
                        LogWriterForWTC.WriteLogInformationMessage(2301);
                        m_BeforeOwnerAvailable = false;
                    }

                    localOK = false;
                }
                else
                {
                    if (m_BeforeOwnerAvailable == false)
                    {
                        LogWriterForWTC.WriteLogInformationMessage(2302);
                        m_BeforeOwnerAvailable = true;
                    }

                    // When the owner is missing, the output array stays null and the method
                    // returns false.
                    outEndpointAddresses = this.EndpointOwner.EndpointAddressList.ToArray();
                }
            }

            return localOK;
        }

        #endregion
        #region Watch methods for HTTP
        //====================================================================
        // Watch methods for HTTP
        //====================================================================
        internal void ActionWorker(object inState, ThreadWorker inThreadWorker)
        {
            // inState is one EndpointAddress from the array given to the pool.
            EndpointAddress localEndpointAddress = (EndpointAddress)inState;

            Http(localEndpointAddress);
        }

        private void Http(EndpointAddress inEndpointAddress)
        {
            //--------------------
            DNSRecoveryURL localDNSRecoveryURL;

            try
            {
                // If resolution throws DNSRecoveryException, a result with 0 successes, 1 error,
                // -1 round trips and the exception text is saved, and nothing is requested. Any
                // other exception is rethrown to the pool.
                localDNSRecoveryURL = new DNSRecoveryURL(GetDNSRecoveryMessageInfo(), inEndpointAddress.ForUseEndpoint);
                localDNSRecoveryURL.ResolveURL();
            }
            catch (DNSRecoveryException localDNSRecoveryException)
            {
                MNTHttp localMNTHttp2 = new MNTHttp
                    (
                    WatcherTypeCode.UCSHttpWatcher,
                    inEndpointAddress.EndpointOwner.OwnerID,
                    inEndpointAddress.EndpointOwner.OwnerCD,
                    inEndpointAddress.NodeID,
                    inEndpointAddress.ForDisplayEndpoint,
                    inEndpointAddress.ForUseEndpoint,
                    0,
                    1,
                    -1, -1, -1,
                    localDNSRecoveryException.Message
                    );

                localMNTHttp2.SaveUCSMonitorFile();

                return;
            }
            catch
            {
                throw;
            }

            //--------------------
            string localUserAgent = null;

            // A user agent is sent only when the endpoint asks for one; otherwise null is passed.
            if (inEndpointAddress.UseHTTPUserAgent == true)
            {
                localUserAgent = Bridge.Common.INIResource.Http_UserAgent_ResponseWatch;
            }

            HttpCheck localHttpCheck = new HttpCheck
                (
                localDNSRecoveryURL.URL,
                localDNSRecoveryURL.HostName,
                localUserAgent,
                inEndpointAddress.ForUseEndpoint,
                m_INIHttpWatch.TimeoutMilliSeconds,
                m_WebProxyInfo_HttpWatch
                );

            //--------------------
            long localTotalRoundTrip = 0;
            // Max and min start at opposite extremes, so the first successful round trip replaces
            // both.
            long localMaxRoundTrip = Int64.MinValue;
            long localMinRoundTrip = Int64.MaxValue;

            int localTotalCount = 0;
            int localSuccessCount = 0;
            int localErrorCount = 0;

            //--------------------
            StringBuilder localMessageStringBuilder = new StringBuilder();
            bool local1stLoop = true;

            // At most RetryCount + 1 rounds run. Example: RetryCount 2 and CheckCount 3 allow up
            // to 9 requests, and the loop ends after the first round that has any success.
            for (int localRetryCounter = 0; localRetryCounter < m_INIHttpWatch.RetryCount + 1; localRetryCounter++)
            {
                if (this.StateOfStopDemand == true)
                {
                    // A stop request returns without saving any result file.
                    return;
                }

                // The sleep happens only between rounds, never before the first.
                if (local1stLoop == true)
                {
                    local1stLoop = false;
                }
                else
                {
                    Thread.Sleep(m_INIHttpWatch.RetryIntervalMilliSeconds);
                }

                for (int localCheckCounter = 0; localCheckCounter < m_INIHttpWatch.CheckCount; localCheckCounter++)
                {
                    if (this.StateOfStopDemand == true)
                    {
                        return;
                    }

                    localTotalCount++;

                    UTCDateTime localUTCDateTime = UTCDateTime.NowDateTime;

                    // Every request, whether it succeeds or not, adds one newline-prefixed line to
                    // the log: its local start time followed by ResultMessage.
                    bool localRoundTripSuccess = localHttpCheck.Check();

                    if (localRoundTripSuccess == true)
                    {
                        localSuccessCount++;
                        long localRoundTrip = (long)localHttpCheck.RoundTripTime;

                        localTotalRoundTrip += localRoundTrip;

                        if (localMaxRoundTrip < localRoundTrip)
                        {
                            localMaxRoundTrip = localRoundTrip;
                        }

                        if (localMinRoundTrip > localRoundTrip)
                        {
                            localMinRoundTrip = localRoundTrip;
                        }
                    }
                    else
                    {
                        localErrorCount++;
                    }

                    localMessageStringBuilder.Append(Environment.NewLine);
                    localMessageStringBuilder.Append(localUTCDateTime.ToDisplayLocalDateTime() + " " + localHttpCheck.ResultMessage);
                }

                // Counts accumulate across rounds, so a success in round 2 still reports round 1's
                // failures in localErrorCount.
                if (localSuccessCount > 0)
                {
                    break;
                }
            }

            long localAverageRoundTrip = -1;

            // With no success, all round-trip figures are saved as -1. Otherwise the average uses
            // integer division, for example (100 + 150 + 201) / 3 = 150.
            if (localSuccessCount == 0)
            {
                localMaxRoundTrip = -1;
                localMinRoundTrip = -1;
            }
            else
            {
                localAverageRoundTrip = localTotalRoundTrip / localSuccessCount;
            }

            // HTTPレスポンス監視結果ファイルの作成
            MNTHttp localMNTHttp = new MNTHttp
                (
                WatcherTypeCode.UCSHttpWatcher,
                inEndpointAddress.EndpointOwner.OwnerID,
                inEndpointAddress.EndpointOwner.OwnerCD,
                inEndpointAddress.NodeID,
                inEndpointAddress.ForDisplayEndpoint,
                inEndpointAddress.ForUseEndpoint,
                localSuccessCount,
                localErrorCount,
                localMinRoundTrip,
                localMaxRoundTrip,
                localAverageRoundTrip,
                localMessageStringBuilder.ToString()
                );

            localMNTHttp.SaveUCSMonitorFile();
        }

        internal void ExceptionWorker(Exception inException, object inState, ThreadWorker inThreadWorker)
        {
            // Worker exceptions are logged as warning 9997 with their message.
            LogWriterForWTC.WriteLogWarningMessage(9997, UserException.GetExceptionMessage(inException));
        }

        // Finally
        public override void Finally()
        {
            //--------------------
            base.Finally();

            //--------------------
            if (m_1stWatch == false)
            {
                // The end message pairs with start message 1000, which is logged only once a Watch
                // call has run.
                LogWriterForWTC.WriteLogInformationMessage(9000);
            }
        }

        #endregion
    }
}
