/*
 * Drives a service through a background monitor thread and five events that subclasses or owners
 * handle. OnStart resets the stop state and launches that thread. A Cancel set by a handler, or an
 * exception, makes the service stop itself. Every way of stopping (service manager, doStopMyself,
 * AbortMyService) ends in doStop. Under a lock, doStop sets StopRequested and a manual-reset event
 * exactly once, so each WaitStop wakes early. It then joins the monitor thread and polls the
 * thread check event until the handlers report nothing alive.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>Arguments of the initialize, monitor start and monitor events: Cancel stops the service.</summary>
    public class NTServiceEventArgs : EventArgs
    {
        /// <summary>
        /// A handler sets this to true to stop the service. The monitor thread checks it right
        /// after each raise and skips all later phases.
        /// </summary>
        public bool Cancel { get; set; }
    }

    /// <summary>Arguments of the stop request event.</summary>
    public class NTServiceStopRequestEventArgs : EventArgs
    {
    }

    /// <summary>Arguments of the thread check event: handlers report the threads still running.</summary>
    public class NTServiceThreadCheckEventArgs : EventArgs
    {
        /// <summary>
        /// Handlers set this to true while any thread they own still runs; doStop keeps polling
        /// once a second as long as it is true.
        /// </summary>
        public bool IsAlive { get; set; }
        public int WaitingThreadCount { get; set; }
        /// <summary>
        /// Starts empty, so a handler can tell whether an earlier handler already named a waiting
        /// thread.
        /// </summary>
        public string WaitingThreadName { get; set; } = string.Empty;
    }

    /// <summary>
    /// The initialize, monitor start and monitor events are raised on the monitor thread. The stop
    /// request and thread check events are raised on whichever thread runs doStop.
    /// </summary>
    public delegate void NTServiceInitializeEventHandler(object sender, NTServiceEventArgs e);
    public delegate void NTServiceMonitorStartEventHandler(object sender, NTServiceEventArgs e);
    public delegate void NTServiceMonitorEventHandler(object sender, NTServiceEventArgs e);
    public delegate void NTServiceMonitorStopRequestHandler(object sender, NTServiceStopRequestEventArgs e);
    public delegate void NTServiceThreadCheckEventHandler(object sender, NTServiceThreadCheckEventArgs e);

    /// <summary>
    /// Base of the Bridge services. OnStart returns at once; a monitor thread raises Initialize, waits
    /// ServiceStartWaitSeconds, raises MonitorStart and then Monitor every MonitorEventIntervalSeconds until
    /// a stop is requested. OnStop raises the stop request once, then the thread check until nothing is alive.
    /// </summary>
    public class NTServiceBase : ServiceBase
    {
        /// <summary>
        /// Names the resource that supplies this class's own log messages, kept apart from
        /// MyResource, which belongs to the derived service.
        /// </summary>
        private const string c_BRGNTService = "BRGNTService";
        private const int c_ThreadCheckIntervalMilliseconds = 1000;

        public event NTServiceInitializeEventHandler NTServiceInitializeEvent;
        public event NTServiceMonitorStartEventHandler NTServiceMonitorStartEvent;
        public event NTServiceMonitorEventHandler NTServiceMonitorEvent;
        public event NTServiceMonitorStopRequestHandler NTServiceStopRequestEvent;
        public event NTServiceThreadCheckEventHandler NTServiceThreadCheckEvent;

        /// <summary>
        /// BRGLogWriter, MyResource and m_NTServiceResource are set only by the two-argument
        /// constructor.
        /// </summary>
        public BRGLogWriter BRGLogWriter { get; private set; }
        public ResourceBase MyResource { get; private set; }
        public UTCDateTime StartTime { get; private set; }
        /// <summary>
        /// Defaults to 0, so monitor start follows initialize at once. The value is multiplied by
        /// 1000 before WaitStop, which treats a negative result as 0.
        /// </summary>
        public int ServiceStartWaitSeconds { get; set; }
        /// <summary>
        /// The pause between two monitor events. A stop request cuts it short.
        /// </summary>
        public int MonitorEventIntervalSeconds { get; set; } = 60;
        /// <summary>
        /// Set to true only inside doStop and reset by OnStart. The monitor, enqueue and worker
        /// loops all test it.
        /// </summary>
        public bool StopRequested { get; private set; }

        /// <summary>
        /// Starts as an empty array rather than null, so CheckStartArguments returns false instead
        /// of failing when called before OnStart.
        /// </summary>
        private string[] m_StartArguments = new string[0];
        private Thread m_MonitorThread;
        /// <summary>
        /// A manual-reset event stays set after a stop. Every current waiter and every later
        /// WaitStop then returns at once, until OnStart resets it.
        /// </summary>
        private readonly ManualResetEvent m_StopEvent = new ManualResetEvent(false);
        private readonly object m_StopLock = new object();
        /// <summary>
        /// Guarded by m_StopLock, so only the first doStop caller raises the stop request. This
        /// holds even when OnStop and AbortMyService overlap.
        /// </summary>
        private bool m_Stopped;
        private ResourceBase m_NTServiceResource;

        public NTServiceBase()
        {
        }

        public NTServiceBase(string inSystemCD, ResourceBase inResourceBase)
        {
            MyResource = inResourceBase;
            BRGLogWriter = new BRGLogWriter(inSystemCD, inResourceBase);
            m_NTServiceResource = new Resource.BRGResource(c_BRGNTService);
        }

        /// <summary>True when the service was started with the argument (case-insensitive).</summary>
        public bool CheckStartArguments(string inArgument)
        {
            // Compares ordinally and ignores case, so a service started with "Debug" gives true
            // for "debug".
            return Array.Exists(m_StartArguments, a => string.Equals(a, inArgument, StringComparison.OrdinalIgnoreCase));
        }

        protected override void OnStart(string[] args)
        {
            // A null argument array from the host counts as no arguments.
            m_StartArguments = args ?? new string[0];
            // Clearing both stop flags and the event lets the same instance start again after an
            // earlier stop.
            StopRequested = false;
            m_Stopped = false;
            m_StopEvent.Reset();
            StartTime = UTCDateTime.NowDateTime;
            ININTServiceStatus.SetServiceStart(ServiceName);
            BRGLogWriter.WriteLogInformationMessage(m_NTServiceResource, 10, ServiceName);
            // The arguments are joined with single spaces, so { "-a", "b" } is logged as "-a b".
            if (m_StartArguments.Length > 0) BRGLogWriter.WriteLogInformationMessage(m_NTServiceResource, 14, ServiceName, string.Join(" ", m_StartArguments));
            // A background thread does not keep the process alive on its own.
            m_MonitorThread = new Thread(doMonitorThread) { IsBackground = true, Name = ServiceName };
            // OnStart returns right after this, so the service manager sees the start complete
            // while initialization still runs on the thread.
            m_MonitorThread.Start();
        }

        protected override void OnStop()
        {
            // Blocks until the monitor thread has ended and no thread check handler reports a live
            // thread. Only then are the completion status and message written.
            doStop();
            ININTServiceStatus.SetServiceComplete(ServiceName);
            BRGLogWriter.WriteLogInformationMessage(m_NTServiceResource, 98, ServiceName);
        }

        /// <summary>Ends the service after a fault it cannot go on with: the status file records the abort
        /// and the exit code is not 0, so the service manager can restart it.</summary>
        public void AbortMyService()
        {
            BRGLogWriter.WriteLogCriticalMessage(m_NTServiceResource, 70, ServiceName, string.Empty);
            ININTServiceStatus.SetServiceAbort(ServiceName);
            // The exit code is set before doStop, and Environment.Exit then ends the process with
            // it. If the monitor thread itself aborts, doStop does not join it.
            ExitCode = 1;
            doStop();
            Environment.Exit(ExitCode);
        }

        /// <summary>Waits up to the given time; true when a stop was requested meanwhile.</summary>
        internal bool WaitStop(int inMilliseconds)
        {
            // Clamps negative waits to 0, so -5000 only tests the event once. Returns true as soon
            // as the stop event is set.
            return m_StopEvent.WaitOne(Math.Max(0, inMilliseconds));
        }

        private void doMonitorThread()
        {
            try
            {
                // Each phase gets fresh arguments, so a Cancel left over from one phase cannot
                // stop the next.
                NTServiceEventArgs l_Args = new NTServiceEventArgs();
                // With no handlers attached, the call is skipped and the phase passes.
                NTServiceInitializeEvent?.Invoke(this, l_Args);
                if (l_Args.Cancel)
                {
                    BRGLogWriter.WriteLogWarningMessage(m_NTServiceResource, 12, ServiceName);
                    doStopMyself();
                    return;
                }
                BRGLogWriter.WriteLogInformationMessage(m_NTServiceResource, 13, ServiceName, ServiceStartWaitSeconds.ToString());
                // If a stop arrives during the start delay, the thread ends without raising
                // monitor start. The stopping thread does the remaining work.
                if (WaitStop(ServiceStartWaitSeconds * 1000)) return;

                l_Args = new NTServiceEventArgs();
                NTServiceMonitorStartEvent?.Invoke(this, l_Args);
                if (l_Args.Cancel)
                {
                    BRGLogWriter.WriteLogWarningMessage(m_NTServiceResource, 21, ServiceName);
                    doStopMyself();
                    return;
                }
                BRGLogWriter.WriteLogInformationMessage(m_NTServiceResource, 20, ServiceName);

                // The wait's result is ignored here because the loop condition tests StopRequested
                // again after each wake.
                while (!StopRequested)
                {
                    l_Args = new NTServiceEventArgs();
                    NTServiceMonitorEvent?.Invoke(this, l_Args);
                    if (l_Args.Cancel)
                    {
                        // Unlike the initialize and monitor start phases, a cancel from the
                        // monitor event writes no warning before stopping.
                        doStopMyself();
                        return;
                    }
                    WaitStop(MonitorEventIntervalSeconds * 1000);
                }
            }
            catch (Exception ex)
            {
                // Any exception from a handler ends the monitor loop. It is logged with this
                // class's own resource, and then the service stops itself.
                BRGLogWriter.WriteLogErrorMessage(m_NTServiceResource, 65000, ServiceName, GetExceptionMessage(ex));
                doStopMyself();
            }
        }

        /// <summary>The service stops itself: under the service host Stop() ends it, elsewhere it calls OnStop.</summary>
        private void doStopMyself()
        {
            // If a stop is already in progress, nothing more is done, so doStop is not entered
            // twice from here.
            if (StopRequested) return;
            // Linux: mono-service ends a service only on SIGTERM (Stop() just calls OnStop), so the service signals itself.
            if (Environment.OSVersion.Platform == PlatformID.Unix && System.IO.Path.GetFileName(Environment.GetCommandLineArgs()[0]) == "mono-service.exe")
            {
                // Sends SIGTERM to its own process id and waits for kill to exit. The host reacts
                // to the signal by stopping the service.
                Process.Start("kill", "-TERM " + Process.GetCurrentProcess().Id).WaitForExit();
                return;
            }
            // ServiceBase.Stop leads to OnStop and so to doStop. There the current monitor thread
            // is not joined, because it would wait on itself.
            Stop();
        }

        private void doStop()
        {
            // The lock covers only the flags and the stop request event. The join and thread
            // polling run outside it.
            lock (m_StopLock)
            {
                if (m_Stopped) return;
                m_Stopped = true;
                // The flag is set before the event, so a loop woken by the event already sees
                // StopRequested as true.
                StopRequested = true;
                m_StopEvent.Set();
                BRGLogWriter.WriteLogInformationMessage(m_NTServiceResource, 40, ServiceName);
                // Handlers run inside the lock. A second caller waits for them to finish, then
                // returns at once at the m_Stopped check without joining or polling.
                NTServiceStopRequestEvent?.Invoke(this, new NTServiceStopRequestEventArgs());
            }
            // Skipped when doStop runs on the monitor thread itself.
            if (m_MonitorThread != null && m_MonitorThread != Thread.CurrentThread) m_MonitorThread.Join();
            // There is no time limit: each round uses fresh arguments, logs the count and first
            // name reported, and sleeps 1000 ms. The loop ends only when no handler sets IsAlive.
            while (true)
            {
                NTServiceThreadCheckEventArgs l_Args = new NTServiceThreadCheckEventArgs();
                NTServiceThreadCheckEvent?.Invoke(this, l_Args);
                if (!l_Args.IsAlive) break;
                BRGLogWriter.WriteLogInformationMessage(m_NTServiceResource, 50, ServiceName, l_Args.WaitingThreadCount.ToString(), l_Args.WaitingThreadName);
                Thread.Sleep(c_ThreadCheckIntervalMilliseconds);
            }
            BRGLogWriter.WriteLogInformationMessage(m_NTServiceResource, 33, ServiceName);
        }

        public string GetExceptionMessage(Exception inException)
        {
            return UserException.GetExceptionMessage(inException);
        }

        #region log
        /// <summary>
        /// Only the error and exception writers are virtual. The warning, information, low and
        /// debug writers always go straight to BRGLogWriter.
        /// </summary>
        public virtual void WriteErrorMessage(int inMessageCD, params string[] inMessageValues)
        {
            BRGLogWriter.WriteLogErrorMessage(inMessageCD, inMessageValues);
        }

        public virtual void WriteErrorMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
        {
            BRGLogWriter.WriteLogErrorMessage(inSubModule, inOwnerCD, inMessageCD, inMessageValues);
        }

        public virtual void WriteErrorMessage(string inSubModule, string inOwnerCD, ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            BRGLogWriter.WriteLogErrorMessage(inSubModule, inOwnerCD, inResource, inMessageCD, inMessageValues);
        }

        public virtual void WriteExceptionMessage(Exception inException)
        {
            // Uses the same message code and resource as the monitor thread's catch block, with
            // the service name as the first value.
            BRGLogWriter.WriteLogErrorMessage(m_NTServiceResource, 65000, ServiceName, GetExceptionMessage(inException));
        }

        public virtual void WriteExceptionMessage(string inSubModule, string inOwnerCD, Exception inException)
        {
            // As above, but tagged with the given sub module and owner code.
            BRGLogWriter.WriteLogErrorMessage(inSubModule, inOwnerCD, m_NTServiceResource, 65000, ServiceName, GetExceptionMessage(inException));
        }

        public void WriteWarningMessage(int inMessageCD, params string[] inMessageValues)
        {
            BRGLogWriter.WriteLogWarningMessage(inMessageCD, inMessageValues);
        }

        public void WriteWarningMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
        {
            BRGLogWriter.WriteLogWarningMessage(inSubModule, inOwnerCD, inMessageCD, inMessageValues);
        }

        public void WriteWarningMessage(string inSubModule, string inOwnerCD, ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            BRGLogWriter.WriteLogWarningMessage(inSubModule, inOwnerCD, inResource, inMessageCD, inMessageValues);
        }

        public void WriteInformationMessage(int inMessageCD, params string[] inMessageValues)
        {
            BRGLogWriter.WriteLogInformationMessage(inMessageCD, inMessageValues);
        }

        public void WriteInformationMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
        {
            BRGLogWriter.WriteLogInformationMessage(inSubModule, inOwnerCD, inMessageCD, inMessageValues);
        }

        public void WriteInformationMessage(string inSubModule, string inOwnerCD, ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            BRGLogWriter.WriteLogInformationMessage(inSubModule, inOwnerCD, inResource, inMessageCD, inMessageValues);
        }

        public void WriteLowMessage(int inMessageCD, params string[] inMessageValues)
        {
            BRGLogWriter.WriteLogLowMessage(inMessageCD, inMessageValues);
        }

        public void WriteLowMessage(string inSubModule, string inOwnerCD, int inMessageCD, params string[] inMessageValues)
        {
            BRGLogWriter.WriteLogLowMessage(inSubModule, inOwnerCD, inMessageCD, inMessageValues);
        }

        public void WriteLowMessage(string inSubModule, string inOwnerCD, ResourceBase inResource, int inMessageCD, params string[] inMessageValues)
        {
            BRGLogWriter.WriteLogLowMessage(inSubModule, inOwnerCD, inResource, inMessageCD, inMessageValues);
        }

        /// <summary>
        /// Takes ready text rather than a message code and values.
        /// </summary>
        public void WriteDebugMessage(string inMessage)
        {
            BRGLogWriter.WriteLogDebugMessage(inMessage);
        }

        public void WriteDebugMessage(string inSubModule, string inOwnerCD, string inMessage)
        {
            BRGLogWriter.WriteLogDebugMessage(inSubModule, inOwnerCD, inMessage);
        }
        #endregion
    }
}
