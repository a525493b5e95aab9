// Stand-in for System.ServiceProcess.ServiceController (the Windows service manager), which Mono
// does not implement. Services are defined by files (ServiceDefinition), run under mono-service,
// controlled by signals, and their status is read from the mono-service lock file and /proc.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Threading;

namespace WindowsServices
{
    /// <summary>
    /// Controls one defined service with the members the callers use. Like the Windows class it caches
    /// the status and the dependencies until Refresh, and throws InvalidOperationException for an unknown
    /// service or a control its state does not allow.
    /// </summary>
    public class ServiceController : IDisposable
    {
        private const string c_LocalMachineName = ".";
        private const string c_MonoService = "mono-service";
        private const int c_DependentStopWaitSeconds = 30;
        private const int c_SignalSettleMilliseconds = 1000;

        private readonly string m_Name;
        private readonly string m_MachineName;
        private ServiceDefinition m_Definition;
        private ServiceControllerStatus? m_Status;
        private ServiceController[] m_ServicesDependedOn;
        private ServiceController[] m_DependentServices;

        #region static methods

        public static ServiceController[] GetServices()
        {
            return GetServices(c_LocalMachineName);
        }

        /// <summary>
        /// Only this machine has a service manager here; any other machine cannot be reached.
        /// </summary>
        public static ServiceController[] GetServices(string inMachineName)
        {
            checkMachineName(inMachineName);
            List<ServiceController> l_Controllers = new List<ServiceController>();
            foreach (ServiceDefinition l_Definition in ServiceDefinition.GetDefinitions())
            {
                ServiceController l_Controller = new ServiceController(l_Definition.ServiceName, inMachineName);
                l_Controller.m_Definition = l_Definition;
                l_Controllers.Add(l_Controller);
            }
            return l_Controllers.ToArray();
        }

        private static void checkMachineName(string inMachineName)
        {
            if (inMachineName == c_LocalMachineName) return;
            if (string.Equals(inMachineName, "localhost", StringComparison.OrdinalIgnoreCase)) return;
            if (string.Equals(inMachineName, Environment.MachineName, StringComparison.OrdinalIgnoreCase)) return;
            throw new InvalidOperationException(string.Format("Cannot open Service Control Manager on computer '{0}'. This operation might require other privileges.", inMachineName));
        }

        #endregion

        #region constructor

        /// <summary>
        /// The name may be the service name or the display name; it is looked up on first use.
        /// </summary>
        public ServiceController(string inName) : this(inName, c_LocalMachineName)
        {
        }

        public ServiceController(string inName, string inMachineName)
        {
            m_Name = inName;
            m_MachineName = inMachineName;
        }

        public void Close()
        {
            Refresh();
        }

        public void Dispose()
        {
            Close();
        }

        #endregion

        #region properties

        private ServiceDefinition getDefinition()
        {
            if (m_Definition == null)
            {
                checkMachineName(m_MachineName);
                m_Definition = ServiceDefinition.Find(m_Name);
                if (m_Definition == null) throw new InvalidOperationException(string.Format("Service {0} was not found on computer '{1}'.", m_Name, m_MachineName));
            }
            return m_Definition;
        }

        public string MachineName
        {
            get { return m_MachineName; }
        }

        public string ServiceName
        {
            get { return getDefinition().ServiceName; }
        }

        public string DisplayName
        {
            get { return getDefinition().DisplayName; }
        }

        public ServiceControllerStatus Status
        {
            get
            {
                if (!m_Status.HasValue) m_Status = readStatus(getDefinition());
                return m_Status.Value;
            }
        }

        /// <summary>
        /// A service accepts Stop while it runs or is paused.
        /// </summary>
        public bool CanStop
        {
            get { return Status == ServiceControllerStatus.Running || Status == ServiceControllerStatus.Paused; }
        }

        /// <summary>
        /// The services named in this service's DependsOn.
        /// </summary>
        public ServiceController[] ServicesDependedOn
        {
            get
            {
                if (m_ServicesDependedOn == null)
                {
                    List<ServiceController> l_Controllers = new List<ServiceController>();
                    foreach (string l_Name in getDefinition().DependsOn)
                    {
                        l_Controllers.Add(new ServiceController(l_Name, m_MachineName));
                    }
                    m_ServicesDependedOn = l_Controllers.ToArray();
                }
                return m_ServicesDependedOn;
            }
        }

        /// <summary>
        /// The services whose DependsOn names this service.
        /// </summary>
        public ServiceController[] DependentServices
        {
            get
            {
                if (m_DependentServices == null)
                {
                    string l_ServiceName = ServiceName;
                    List<ServiceController> l_Controllers = new List<ServiceController>();
                    foreach (ServiceDefinition l_Definition in ServiceDefinition.GetDefinitions())
                    {
                        if (!l_Definition.DependsOnService(l_ServiceName)) continue;
                        ServiceController l_Controller = new ServiceController(l_Definition.ServiceName, m_MachineName);
                        l_Controller.m_Definition = l_Definition;
                        l_Controllers.Add(l_Controller);
                    }
                    m_DependentServices = l_Controllers.ToArray();
                }
                return m_DependentServices;
            }
        }

        /// <summary>
        /// Drops the cached definition, status and dependencies; they are read again on next use.
        /// </summary>
        public void Refresh()
        {
            m_Definition = null;
            m_Status = null;
            m_ServicesDependedOn = null;
            m_DependentServices = null;
        }

        #endregion

        #region status

        /// <summary>
        /// The process id in a file's first line, or 0.
        /// </summary>
        private static int readPID(string inFilePath)
        {
            string[] l_Words = readWords(inFilePath);
            int l_PID;
            if (l_Words.Length == 0 || !int.TryParse(l_Words[0], out l_PID)) return 0;
            return l_PID;
        }

        private static string[] readWords(string inFilePath)
        {
            try
            {
                return File.ReadAllText(inFilePath).Split(new char[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
            catch (IOException)
            {
                return new string[0];
            }
        }

        /// <summary>
        /// A mono-service process that is alive (a reused process id of another program does not count).
        /// </summary>
        private static bool isServiceProcess(int inPID)
        {
            if (!LinuxProcess.Exists(inPID)) return false;
            string l_CommandLine = LinuxProcess.GetCommandLine(inPID);
            // The command line reads empty while the process execs (sh, the mono-service script, mono): still the service.
            return l_CommandLine == null || l_CommandLine.Contains(c_MonoService);
        }

        /// <summary>
        /// mono-service writes its lock file before it calls OnStart, and catches SIGTERM only once OnStart
        /// has returned (a signal sent earlier would kill it). So: Running when the pid in the lock file is a
        /// live mono-service that catches SIGTERM, unless a stop was sent (StopPending) or a pause (PausePending,
        /// then Paused); StartPending while it does not catch SIGTERM yet, or while the started process has not
        /// written its lock; else Stopped. A pause or continue stays pending for a second after its signal:
        /// mono-service loses a signal that comes before it has picked up the previous one.
        /// </summary>
        private static ServiceControllerStatus readStatus(ServiceDefinition inDefinition)
        {
            string[] l_State = readWords(inDefinition.StateFilePath);
            string l_Control = (l_State.Length == 0) ? string.Empty : l_State[0];

            int l_PID = readPID(inDefinition.LockFilePath);
            if (isServiceProcess(l_PID))
            {
                if (!LinuxProcess.CatchesSignal(l_PID, LinuxProcess.SIGTERM)) return ServiceControllerStatus.StartPending;
                if (l_Control == ServiceControllerStatus.StopPending.ToString()) return ServiceControllerStatus.StopPending;
                long l_SentTicks;
                bool l_Settled = l_State.Length > 1 && long.TryParse(l_State[1], out l_SentTicks) &&
                    DateTime.UtcNow.Ticks - l_SentTicks >= TimeSpan.FromMilliseconds(c_SignalSettleMilliseconds).Ticks;
                if (l_Control == ServiceControllerStatus.PausePending.ToString())
                {
                    return l_Settled ? ServiceControllerStatus.Paused : ServiceControllerStatus.PausePending;
                }
                if (l_Control == ServiceControllerStatus.ContinuePending.ToString() && !l_Settled) return ServiceControllerStatus.ContinuePending;
                return ServiceControllerStatus.Running;
            }

            int l_StartedPID;
            if (l_Control == ServiceControllerStatus.StartPending.ToString() && l_State.Length > 1 &&
                int.TryParse(l_State[1], out l_StartedPID) && isServiceProcess(l_StartedPID))
            {
                return ServiceControllerStatus.StartPending;
            }
            return ServiceControllerStatus.Stopped;
        }

        #endregion

        #region control

        private InvalidOperationException newControlException(string inAction, string inReason)
        {
            return new InvalidOperationException(string.Format("Cannot {0} {1} service on computer '{2}'. {3}", inAction, ServiceName, m_MachineName, inReason));
        }

        private static string quote(string inWord)
        {
            return "'" + inWord.Replace("'", "'\\''") + "'";
        }

        /// <summary>
        /// Runs "mono-service -l:&lt;lock&gt; -d:&lt;program folder&gt; -n:&lt;name&gt; &lt;program&gt; args" with its
        /// input and output on /dev/null (mono-service's own daemon mode, but keeping the process id).
        /// mono-service passes the arguments to OnStart; it cannot pass one holding a blank.
        /// </summary>
        public void Start(string[] inArgs)
        {
            Refresh();
            ServiceDefinition l_Definition = getDefinition();
            if (string.Equals(l_Definition.StartMode, "Disabled", StringComparison.OrdinalIgnoreCase))
            {
                throw newControlException("start", "The service cannot be started because it is disabled.");
            }
            if (Status != ServiceControllerStatus.Stopped) throw newControlException("start", "An instance of the service is already running.");

            // mono-service refuses to start while its lock file exists; a service that died left it behind.
            Directory.CreateDirectory(ServiceDefinition.RunFolderPath);
            File.Delete(l_Definition.LockFilePath);
            List<string> l_Words = new List<string>();
            l_Words.Add("-c");
            l_Words.Add(quote("exec \"$0\" \"$@\" </dev/null >/dev/null 2>&1"));
            l_Words.Add(c_MonoService);
            l_Words.Add("--no-daemon");
            l_Words.Add(quote("-l:" + l_Definition.LockFilePath));
            l_Words.Add(quote("-d:" + Path.GetDirectoryName(Path.GetFullPath(l_Definition.Program))));
            l_Words.Add(quote("-n:" + l_Definition.ServiceName));
            l_Words.Add(quote(l_Definition.Program));
            foreach (string l_Arg in inArgs)
            {
                l_Words.Add(quote(l_Arg));
            }

            ProcessStartInfo l_StartInfo = new ProcessStartInfo("/bin/sh", string.Join(" ", l_Words.ToArray()));
            l_StartInfo.UseShellExecute = false;
            using (Process l_Process = Process.Start(l_StartInfo))
            {
                File.WriteAllText(l_Definition.StateFilePath, ServiceControllerStatus.StartPending.ToString() + " " + l_Process.Id.ToString());
                // Process.Start returns before the child runs sh (until then it is a copy of this process,
                // which would read as Stopped): wait for it to run mono-service, or to end.
                while (!l_Process.HasExited && !isServiceProcess(l_Process.Id))
                {
                    Thread.Sleep(10);
                }
            }
            m_Status = null;
        }

        /// <summary>
        /// Sends SIGTERM (mono-service calls OnStop and ends). As on Windows, running dependent services
        /// are stopped first.
        /// </summary>
        public void Stop()
        {
            foreach (ServiceController l_Dependent in DependentServices)
            {
                l_Dependent.Refresh();
                if (l_Dependent.Status == ServiceControllerStatus.Stopped) continue;
                l_Dependent.Stop();
                l_Dependent.waitForStopped(c_DependentStopWaitSeconds);
            }

            Refresh();
            if (!CanStop) throw newControlException("stop", "The service is not running.");
            sendControl(ServiceControllerStatus.StopPending, LinuxProcess.SIGTERM);
        }

        /// <summary>
        /// Sends SIGUSR1 (mono-service calls OnPause when the service can pause).
        /// </summary>
        public void Pause()
        {
            Refresh();
            if (Status != ServiceControllerStatus.Running) throw newControlException("pause", "The service is not running.");
            sendControl(ServiceControllerStatus.PausePending, LinuxProcess.SIGUSR1);
        }

        /// <summary>
        /// Sends SIGUSR2 (mono-service calls OnContinue).
        /// </summary>
        public void Continue()
        {
            Refresh();
            if (Status != ServiceControllerStatus.Paused) throw newControlException("continue", "The service is not paused.");
            sendControl(ServiceControllerStatus.ContinuePending, LinuxProcess.SIGUSR2);
        }

        private void sendControl(ServiceControllerStatus inState, int inSignal)
        {
            ServiceDefinition l_Definition = getDefinition();
            File.WriteAllText(l_Definition.StateFilePath, inState.ToString() + " " + DateTime.UtcNow.Ticks.ToString());
            LinuxProcess.Signal(readPID(l_Definition.LockFilePath), inSignal);
            m_Status = null;
        }

        private void waitForStopped(int inSeconds)
        {
            DateTime l_Limit = DateTime.UtcNow.AddSeconds(inSeconds);
            while (true)
            {
                Refresh();
                if (Status == ServiceControllerStatus.Stopped) return;
                if (DateTime.UtcNow > l_Limit) throw new System.ServiceProcess.TimeoutException("Time out has expired and the operation has not been completed.");
                Thread.Sleep(250);
            }
        }

        #endregion
    }
}
