/*
 * Starts and stops four Windows services (Leading, Watch, Agent and Condition) through NTService
 * objects that the constructor looks up once, throwing a UserException if any of them is missing.
 * Each public Start or Stop method builds its service arguments and hands off to doStartService or
 * doStopService, which wait on the service before acting on its status. StartAllServices starts
 * Leading, then Agent, Condition and Watch, and stops at the first failure. StopAllServices stops
 * them in reverse order under a named mutex and keeps going after failures. After each step the
 * owning Form1, if one was given, is refreshed.
 */
using System.Threading;

using lorrevia.com.Bridge.Common;

using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Leading;
using lorrevia.com.UCS.Watch;

namespace UCSServiceControl
{
    public class ServiceControl
    {
        /// <summary>
        /// May be null; every call into it goes through doForm1RefreshService, which checks for
        /// that.
        /// </summary>
        private Form1 m_Form1;

        private NTService m_UCSLeadingService;
        public NTService UCSLeadingService
        {
            get { return m_UCSLeadingService; }
        }
        private NTService m_UCSWatchService;
        public NTService UCSWatchService
        {
            get { return m_UCSWatchService; }
        }
        private NTService m_UCSAgentService;
        public NTService UCSAgentService
        {
            get { return m_UCSAgentService; }
        }
        private NTService m_UCSConditionService;
        public NTService UCSConditionService
        {
            get { return m_UCSConditionService; }
        }

        public ServiceControl(Form1 inForm1)
        {
            m_Form1 = inForm1;

            // Services are looked up in this fixed order, so the first missing one decides which
            // exception message is thrown.
            m_UCSLeadingService = doGetNTService(UCSEnvironments.LeadingServiceName);
            if (m_UCSLeadingService == null)
            {
                throw new UserException("UCS Leading Service Not Found");
            }
            m_UCSWatchService = doGetNTService(UCSEnvironments.WatchServiceName);
            if (m_UCSWatchService == null)
            {
                throw new UserException("UCS Watch Service Not Found");
            }
            m_UCSAgentService = doGetNTService(UCSEnvironments.AgentServiceName);
            if (m_UCSAgentService == null)
            {
                throw new UserException("UCS Agent Service Not Found");
            }
            m_UCSConditionService = doGetNTService(UCSEnvironments.ConditionServiceName);
            if (m_UCSConditionService == null)
            {
                throw new UserException("UCS Condition Service Not Found");
            }
        }

        private NTService doGetNTService(string inServiceName)
        {
            NTService lReturn = NTService.GetNTService(inServiceName);
            if (lReturn != null)
            {
                // Each service that is found gets the largest possible WaitSeconds before the
                // start and stop helpers call Wait on it.
                lReturn.WaitSeconds = int.MaxValue;
            }
            return lReturn;
        }

        public void RefreshService()
        {
            m_UCSLeadingService.Refresh();
            m_UCSWatchService.Refresh();
            m_UCSAgentService.Refresh();
            m_UCSConditionService.Refresh();
        }

        /// <summary>
        /// Limited mode puts Argument_LimitedMode in front of the quick-start and
        /// skip-service-start arguments, which are always passed.
        /// </summary>
        public bool StartLeadingService(bool inLimitedMode)
        {
            string[] lIn;
            if (inLimitedMode)
            {
                lIn = new string[] { BRGEnvironments_Service.Argument_LimitedMode, BRGEnvironments_Service.Argument_QuickStart, BRGEnvironments_Service.Argument_SkipServiceStart };
            }
            else
            {
                lIn = new string[] { BRGEnvironments_Service.Argument_QuickStart, BRGEnvironments_Service.Argument_SkipServiceStart };
            }
            return doStartService(m_UCSLeadingService, lIn);
        }

        private bool doStartService(NTService inNTService, string[] inArguments)
        {
            if (inNTService == null)
            {
                return false;
            }
            // Waits before reading Status; if the status is then neither Running nor Stopped, the
            // method returns false without acting.
            inNTService.Wait();
            // A service that is already running counts as success and is not restarted, so the
            // given arguments are not applied to it.
            if (inNTService.Status == NTService.NTServiceStatus.Running)
            {
                return true;
            }
            else if (inNTService.Status == NTService.NTServiceStatus.Stopped)
            {
                // Every service except Leading waits until INILeadingReady reports ready before it
                // is started.
                if (inNTService.ServiceName != UCSEnvironments.LeadingServiceName)
                {
                    doWaitLeadingReady();
                }
                // The start succeeds only if the status returned by Start is Running.
                if (inNTService.Start(inArguments) == NTService.NTServiceStatus.Running)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Polls INILeadingReady.Ready until it is true, with no upper bound. It sleeps
        /// DefaultServiceSleepIntervalMilliSeconds between checks and refreshes Form1 before the
        /// first check and after each sleep.
        /// </summary>
        private void doWaitLeadingReady()
        {
            doForm1RefreshService();
            while (INILeadingReady.Ready == false)
            {
                Thread.Sleep(BRGEnvironments.DefaultServiceSleepIntervalMilliSeconds);
                doForm1RefreshService();
            }
        }

        private void doForm1RefreshService()
        {
            if (m_Form1 == null)
            {
                return;
            }
            m_Form1.RefreshService();
        }

        public bool StopLeadingService()
        {
            return doStopService(m_UCSLeadingService);
        }

        /// <summary>
        /// Mirrors doStartService. A running service is stopped and succeeds only if Stop returns
        /// Stopped, a service that is already stopped counts as success, and any other status after
        /// Wait returns false.
        /// </summary>
        private bool doStopService(NTService inNTService)
        {
            if (inNTService == null)
            {
                return false;
            }
            inNTService.Wait();
            if (inNTService.Status == NTService.NTServiceStatus.Running)
            {
                if (inNTService.Stop() == NTService.NTServiceStatus.Stopped)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (inNTService.Status == NTService.NTServiceStatus.Stopped)
            {
                return true;
            }
            return false;
        }

        public bool StartWatchService(bool inLimitedMode)
        {
            string[] lIn;
            if (inLimitedMode)
            {
                // In limited mode the Watch service also receives Argument_DisableResponseWatch.
                lIn = new string[] { BRGEnvironments_Service.Argument_DisableResponseWatch, BRGEnvironments_Service.Argument_QuickStart };
            }
            else
            {
                lIn = new string[] { BRGEnvironments_Service.Argument_QuickStart };
            }
            return doStartService(m_UCSWatchService, lIn);
        }

        public bool StopWatchService()
        {
            return doStopService(m_UCSWatchService);
        }

        public bool StartAgentService()
        {
            return doStartService(m_UCSAgentService, new string[] { BRGEnvironments_Service.Argument_QuickStart });
        }

        public bool StopAgentService()
        {
            return doStopService(m_UCSAgentService);
        }

        public bool StartConditionService(bool inLimitedMode)
        {
            string[] lIn;
            if (inLimitedMode)
            {
                // In limited mode the Condition service also receives
                // Argument_DisableCentralUnitWorks; the Agent service has no limited-mode variant.
                lIn = new string[] { BRGEnvironments_Service.Argument_DisableCentralUnitWorks, BRGEnvironments_Service.Argument_QuickStart };
            }
            else
            {
                lIn = new string[] { BRGEnvironments_Service.Argument_QuickStart };
            }
            return doStartService(m_UCSConditionService, lIn);
        }

        public bool StopConditionService()
        {
            return doStopService(m_UCSConditionService);
        }

        public bool StartAllServices(bool inLimited)
        {
            return StartAllServices(inLimited, true, true, true, true);
        }

        /// <summary>
        /// A false flag skips that service entirely, so a skipped service can never cause a
        /// failure. On a failure Form1 is refreshed before returning false, and the services after
        /// it are not touched.
        /// </summary>
        public bool StartAllServices(bool inLimitedMode, bool inStartLeadingService, bool inStartWatchService, bool inStartAgentService, bool inStartConditionService)
        {
            if (inStartLeadingService)
            {
                if (StartLeadingService(inLimitedMode) == false)
                {
                    doForm1RefreshService();
                    return false;
                }
                doForm1RefreshService();
            }

            // Agent, Condition and Watch are not Leading, so each one that is stopped first waits
            // in doWaitLeadingReady for the Leading ready signal.
            if (inStartAgentService)
            {
                if (StartAgentService() == false)
                {
                    doForm1RefreshService();
                    return false;
                }
                doForm1RefreshService();
            }

            if (inStartConditionService)
            {
                if (StartConditionService(inLimitedMode) == false)
                {
                    doForm1RefreshService();
                    return false;
                }
                doForm1RefreshService();
            }

            if (inStartWatchService)
            {
                if (StartWatchService(inLimitedMode) == false)
                {
                    doForm1RefreshService();
                    return false;
                }
                doForm1RefreshService();
            }

            return true;
        }

        public void StopAllServices()
        {
            bool lA, lB, lC, lD;
            StopAllServices(out lA, out lB, out lC, out lD);
        }

        public void StopAllServices(out bool outStopLeadingService, out bool outStopWatchService, out bool outStopAgentService, out bool outStopConditionService)
        {
            // All four stops run inside the WaitMutex created with
            // UCSEnvironments.UCSServiceStop_MutexString, which is disposed only after the last
            // stop.
            using (WaitMutex lWaitMutex = new WaitMutex(UCSEnvironments.UCSServiceStop_MutexString))
            {
                // Every stop is attempted whatever the earlier results, Watch first and Leading
                // last, and each outcome goes to its own out parameter.
                outStopWatchService = this.StopWatchService();//監視
                doForm1RefreshService();

                outStopConditionService = this.StopConditionService();
                doForm1RefreshService();

                outStopAgentService = this.StopAgentService();//エージェント
                doForm1RefreshService();

                outStopLeadingService = this.StopLeadingService();
                doForm1RefreshService();
            }
        }
    }
}
