/*
 * These tests drive the agent service end to end, then check QueueWorker in process. In the first
 * three tests, command-line tools in bin/ write monitor records into owner A001's Queue folder.
 * UCSAgentSRV.exe sends them to WebGate.exe, which writes them to a store file, and the sent files
 * end up in Trash. AgentMachine owns one test machine: its folder, port, environment variables and
 * started processes. Its WaitFor polls for the outcome. The QueueWorker theory shares one agent
 * service that is initialized once per process and given a fake agent with a fixed answer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Agent;
using lorrevia.com.UCS.CentralUnit;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Resource;
using Microsoft.Win32;
using Xunit;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// The UCS Agent Service: bin/UCSAgentSRV.exe under mono-service sends the queued monitor
    /// records of its machine to the WebGate stand-in (bin/WebGate.exe on a free port of 127.0.0.1), after
    /// the Leading stand-in has written its standby file. Every process is stopped by its id. Then the
    /// branches QueueWorker takes on each answer of the agent, in process.
    /// </summary>
    public class AgentTests
    {
        /// <summary>
        /// The agent's UCSAgentENV.ini holds this password encoded, and WebGate's settings hold it
        /// in plain text. A different password on the WebGate side makes it refuse the request.
        /// </summary>
        private const string c_Password = "secret-A001";
        /// <summary>
        /// When appended to UCSAgentSRV.ini, retries start after 500 ms, grow by 100 ms and stop
        /// growing at 1000 ms. The file-delay checks also run every second, so several retries fit
        /// inside WaitFor's 30-second limit.
        /// </summary>
        private const string c_FastRetry = "[MonitorRetryMinimumMilliSeconds]\n500\n[MonitorRetryIncrementMilliSeconds]\n100\n[MonitorRetryMaximumMilliSeconds]\n1000\n"
            + "[MonitorFileDelayTimeSeconds]\n1\n[MonitorFileDelayCheckIntervalSeconds]\n1\n[MonitorIntervalMilliSeconds]\n200\n[WorkerThreadIntervalMilliseconds]\n100\n";

        public AgentTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test.
            TestEnvironment.Ensure();
        }

        [Fact]
        public void AgentService_SendsTheRecordsOfTheCommandsToWebGate_AndMovesTheirFilesToTrash()
        {
            // EnableWebAgent True lets the service send its queue to WebGate.
            using (AgentMachine l_Agent = new AgentMachine("[EnableWebAgent]\nTrue\n"))
            {
                // Each tool must exit with 0 before its record counts as queued.
                Assert.Equal(0, l_Agent.Run("SendInfoEx.exe", "-s \"Disk check\" -m \"All disks fine\""));
                Assert.Equal(0, l_Agent.Run("SendCustom0.exe", "-on Order1 -cd cpu_temp -v 42.5"));
                Assert.Equal(0, l_Agent.Run("ChangeNotification.exe", "-w false"));
                // The names are taken before the agent runs, so they can be compared later with
                // what reaches Trash.
                string[] l_Files = l_Agent.GetFiles("Queue");
                string[] l_RecIDs = l_Files.SelectMany(l_File => MNTBase.GetUCSMonitorFile(Path.Combine(l_Agent.PoolFolder, "A001", "Queue", l_File)))
                    .Select(l_Record => l_Record.RecID).OrderBy(l_ID => l_ID).ToArray();
                // The three commands must yield three records in total. The IDs are sorted so the
                // later comparison does not depend on sending order.
                Assert.Equal(3, l_RecIDs.Length);

                // WebGate is listening before the agent starts, so the first send can succeed.
                l_Agent.StartWebGate();
                l_Agent.StartAgent();

                AgentMachine.WaitFor(() => l_Agent.GetFiles("Trash").Length == l_Files.Length, "the files reach Trash");
                // Both arrays are sorted by GetFiles, so files keep their names when moved to
                // Trash.
                Assert.Equal(l_Files, l_Agent.GetFiles("Trash"));
                Assert.Empty(l_Agent.GetFiles("Queue"));
                // The store file must hold exactly the queued records, compared by sorted RecID.
                Assert.Equal(l_RecIDs, MNTBase.GetUCSMonitorFile(l_Agent.StoreFile).Select(l_Record => l_Record.RecID).OrderBy(l_ID => l_ID).ToArray());
            }
        }

        [Fact]
        public void AgentService_KeepsTheFileQueuedWhileWebGateIsDownOrRefusesThePassword_ThenSendsIt()
        {
            using (AgentMachine l_Agent = new AgentMachine("[EnableWebAgent]\nTrue\n" + c_FastRetry))
            {
                Assert.Equal(0, l_Agent.Run("SendInfoEx.exe", "-s Note -m Hello"));
                // Assert.Single also returns the one file name, which is then tracked through the
                // retries.
                string l_File = Assert.Single(l_Agent.GetFiles("Queue"));
                // No WebGate runs yet, so every send in this phase fails.
                l_Agent.StartAgent();

                // Down: each try logs 1100 (sent again later) and puts the file back into the queue.
                AgentMachine.WaitFor(() => l_Agent.ReadAgentLog().Count(l_Record => l_Record.ResourceName == "UCSWebAgent" && l_Record.MessageCD == 1100) >= 1, "a try while WebGate is down");
                // The same name must reappear in Queue; the file is not renamed when a try fails.
                AgentMachine.WaitFor(() => l_Agent.GetFiles("Queue").SequenceEqual(new[] { l_File }), "the file back in the queue");

                // The password no longer matches the one the agent signs with.
                l_Agent.WriteWebGateSettings("another-password");
                l_Agent.StartWebGate();
                // WebGate's output shows a POST answered with 401.
                AgentMachine.WaitFor(() => File.ReadAllText(l_Agent.WebGateOutput).Contains("401 POST"), "WebGate refuses the signature");
                AgentMachine.WaitFor(() => l_Agent.GetFiles("Queue").SequenceEqual(new[] { l_File }), "the file back in the queue");
                Assert.Empty(l_Agent.GetFiles("Trash"));
                // No store file means nothing was accepted while the password was wrong.
                Assert.False(File.Exists(l_Agent.StoreFile));

                // The stand-in reads its settings on every request.
                l_Agent.WriteWebGateSettings(c_Password);
                // With the matching password, the next retry delivers the file.
                AgentMachine.WaitFor(() => l_Agent.GetFiles("Trash").Length == 1, "the file reaches Trash");
                Assert.Single(MNTBase.GetUCSMonitorFile(l_Agent.StoreFile));
                AgentMachine.WaitFor(() => l_Agent.ReadAgentLog().Any(l_Record => l_Record.MessageCD == 1220), "the delay is over (1220)");
                // Only UCSAgentSRV records with codes of 1210 or more are kept. They must be
                // exactly 1210 then 1220, in that order: one delay that starts and ends.
                int[] l_Delay = l_Agent.ReadAgentLog().Where(l_Record => l_Record.ResourceName == "UCSAgentSRV" && l_Record.MessageCD >= 1210).Select(l_Record => l_Record.MessageCD).ToArray();
                Assert.Equal(new[] { 1210, 1220 }, l_Delay);
            }
        }

        [Fact]
        public void AgentService_RefusingToStart_SendsItsErrorToWebGate()
        {
            // With EnableWebAgent False, the service is expected to refuse to start.
            using (AgentMachine l_Agent = new AgentMachine("[EnableWebAgent]\nFalse\n"))
            {
                // WebGate runs first so the refusal has somewhere to be sent.
                l_Agent.StartWebGate();
                l_Agent.StartAgent();

                AgentMachine.WaitFor(() => File.Exists(l_Agent.StoreFile), "the error reaches WebGate");
                // The store must hold one record, and it must be an MNTErrorMessage.
                MNTErrorMessage l_Record = Assert.IsType<MNTErrorMessage>(Assert.Single(MNTBase.GetUCSMonitorFile(l_Agent.StoreFile)));
                // The text must equal message 9005 from the UCSAgentSRV resource.
                Assert.Equal(new UCSResource("UCSAgentSRV").GetMessage(9005), l_Record.MessageText);
            }
        }

        /// <summary>
        /// One queued file through QueueWorker with an agent that answers inResult (or throws, or gets a file
        /// that does not read): where the file ends, and whether the owner waits before its next try.
        /// </summary>
        [Theory]
        [InlineData("Success", "Trash/", false)]
        [InlineData("Retry", "Queue/", true)]
        [InlineData("IllegalMonitorFile", "Queue/_exception", false)]
        [InlineData("NotParsableMonitorFile", "Queue/_ignore", false)]
        [InlineData("Throw", "Queue/_exception", false)]
        public void QueueWorker_FilesTheQueuedFileByTheAgentsAnswer(string inResult, string inWhere, bool inBackOff)
        {
            // The service is shared by all theory cases; see InitializedService.
            UCSAgentSRVBase l_Service = InitializedService();
            FixedAnswerAgent l_AGT = new FixedAnswerAgent(inResult);
            // The instance name is "QW" plus 8 uppercase hex digits of a new GUID, such as
            // QW1A2B3C4D, so each case gets a fresh name.
            QueueInstance l_Instance = new QueueInstance(l_Service, "QW" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper(), l_AGT);
            const string c_Name = "UTC20200101000000_00000000000000000000000000000000.ucsmonitor";
            string l_Text = new MNTInformationMessage(WatcherTypeCode.UCSWindowsWatcher, "note").EncodeString;
            // One encoded information record plus a newline, under a fixed name that the expected
            // result is built from.
            File.WriteAllText(Path.Combine(l_Instance.QueueFolderPath, c_Name), l_Text + "\n");

            // The asserts follow right away, so ExecQueue must have moved the file before it
            // returns.
            new QueueWorker(l_Service).ExecQueue(l_Instance);

            // inWhere splits at '/'. "Queue/_exception" means the Queue folder and the name c_Name
            // + "_exception". "Trash/" means Trash with the name unchanged.
            string l_Folder = inWhere.Split('/')[0] == "Trash" ? l_Instance.TrashFolderPath : l_Instance.QueueFolderPath;
            // The folder must hold that one file and nothing else.
            Assert.Equal(new[] { c_Name + inWhere.Split('/')[1] }, Directory.GetFiles(l_Folder).Select(Path.GetFileName).ToArray());
            // In every case, Temp is left empty.
            Assert.Empty(Directory.GetFiles(l_Instance.TempFolderPath));
            // A NextTime later than now means the owner backs off. Only the Retry case expects
            // this.
            Assert.Equal(inBackOff, l_Instance.NextTime.DateTime > DateTime.UtcNow);
        }

        /// <summary>
        /// Set only after a successful start check, and shared by every in-process case.
        /// </summary>
        private static UCSAgentSRVBase s_Service;

        /// <summary>
        /// The agent service of the test process, through its own start checks: the UCS root as UCSModelTests
        /// sets it, an agent with an owner (Save writes the current FileVersion), the web agent on, and a
        /// standby file that is removed again.
        /// </summary>
        private static UCSAgentSRVBase InitializedService()
        {
            // The service is initialized once per process; later calls reuse it.
            if (s_Service != null) return s_Service;
            // The registry value points the UCS root at the test base folder.
            using (RegistryKey l_Key = Registry.LocalMachine.CreateSubKey(@"Software\Bridge\UCS"))
            {
                l_Key.SetValue("UCSRootFolderPath", Path.Combine(TestEnvironment.BaseFolder, "ucs"));
            }
            // An owner already set is kept. Only an empty OwnerCD gets these values.
            if (INIAgentENV.OwnerCD.Length == 0)
            {
                INIAgentENV.OwnerID = "OWNERID-A001";
                INIAgentENV.OwnerCD = "A001";
                INIAgentENV.NodeID = "NODEID-01";
            }
            INIAgentENV.Save();
            // The web agent must be on for the start checks to pass.
            File.WriteAllText(Path.Combine(INISystem.INIFileFolderPath, "UCSAgentSRV.ini"), "[EnableWebAgent]\nTrue\n");
            // The start checks look for this standby ready file in the pool folder.
            string l_Ready = Path.Combine(INISystem.PoolFolderPath, "UTC20200101000000_0123456789ABCDEF0123456789ABCDEF.ucsstandbycnt_ready");
            File.WriteAllText(l_Ready, string.Empty);
            try
            {
                UCSAgentSRVBase l_Service = new UCSAgentSRVBase(UCSEnvironments.SystemCD, new UCSResource("UCSAgentSRV"));
                NTServiceEventArgs l_Args = new NTServiceEventArgs();
                // InitializeEvent is called with a null sender. Cancel staying false means the
                // service accepted its start.
                l_Service.InitializeEvent(null, l_Args);
                Assert.False(l_Args.Cancel);
                // Cached only after the assert passes, so a failed start is tried again on the
                // next call.
                s_Service = l_Service;
            }
            finally
            {
                // The ready file is removed whether or not the start succeeded.
                File.Delete(l_Ready);
            }
            return s_Service;
        }

        private sealed class FixedAnswerAgent : AGTBase
        {
            private readonly string m_Answer;

            public FixedAnswerAgent(string inAnswer)
            {
                m_Answer = inAnswer;
            }

            public override MonitorResult Monitor(MNTBase[] inMNTBases)
            {
                // The overload without a file name throws, so any call through it fails the test.
                throw new NotSupportedException();
            }

            public override MonitorResult Monitor(string inFileName, MNTBase[] inMNTBases)
            {
                // "Throw" makes Monitor raise an exception instead of returning an answer.
                if (m_Answer == "Throw") throw new InvalidOperationException("agent failed");
                // Every other answer is parsed by enum name, so each InlineData value must be a
                // MonitorResult member spelled exactly.
                return (MonitorResult)Enum.Parse(typeof(MonitorResult), m_Answer);
            }
        }

        /// <summary>
        /// A test machine for the agent: its UCSAgentENV.ini points at the stand-in (127.0.0.1, a free port)
        /// with the owner's password, one try per send (UCSAgentENV_WebService.ini), UCSAgentSRV.ini as given.
        /// The stand-in's settings know owner A001 (OWNER-0001) and its node NODE-0001.
        /// </summary>
        private sealed class AgentMachine : IDisposable
        {
            /// <summary>
            /// Each machine gets its own folder and port, so tests do not share files or listeners.
            /// </summary>
            private readonly string m_Folder = TestEnvironment.NewFolder("agent");
            private readonly Dictionary<string, string> m_Environment;
            private readonly int m_Port = TestEnvironment.GetFreePort();
            /// <summary>
            /// Every started process is kept so Dispose can stop it.
            /// </summary>
            private readonly List<Process> m_Processes = new List<Process>();

            public AgentMachine(string inAgentSRV)
            {
                // These variables are passed to every child process of this machine.
                m_Environment = TestEnvironment.NewMachine(m_Folder);
                string l_INIFolder = Path.Combine(m_Folder, "root", "INIFile", "UCS");
                File.WriteAllText(Path.Combine(l_INIFolder, "UCSAgentENV.ini"), "[FileVersion]\n010800\n[OwnerID]\nOWNER-0001\n[OwnerCD]\nA001\n[NodeID]\nNODE-0001\n[UseCustomWatch]\nTrue\n"
                    + "[WebGate]\n127.0.0.1," + m_Port + "\n[WebServicePassword]\n" + new CryptoP2(INIAgentENV.c_FileName).Encode(c_Password) + "\n");
                File.WriteAllText(Path.Combine(l_INIFolder, "UCSAgentSRV.ini"), inAgentSRV);
                File.WriteAllText(Path.Combine(l_INIFolder, "UCSAgentENV_WebService.ini"), "[WebServiceRetryCount]\n0\n");
                // WebGate starts out knowing the right password.
                WriteWebGateSettings(c_Password);
            }

            public string PoolFolder
            {
                get { return Path.Combine(m_Folder, "ucs", "Pool"); }
            }

            public int Run(string inExePath, string inArguments)
            {
                // Returns the exit code and discards both output streams.
                return TestEnvironment.Run(inExePath, inArguments, string.Empty, out _, out _, m_Environment);
            }

            /// <summary>
            /// Starts a program of bin/ without waiting, under mono or as a service under mono-service; its
            /// output goes to &lt;machine&gt;/&lt;exe&gt;.out.
            /// </summary>
            private void Start(string inExePath, string inArguments, bool inAsService)
            {
                string l_ExePath = Path.Combine(TestEnvironment.RepoFolder, "bin", inExePath);
                // --no-daemon keeps mono-service in the foreground, with its lock file in the
                // machine folder and bin/ as its directory.
                string l_Command = inAsService ? "mono-service --no-daemon -l:'" + Path.Combine(m_Folder, inExePath + ".lock") + "' -d:'" + Path.GetDirectoryName(l_ExePath) + "' " : "mono ";
                // exec replaces the shell with the program, so the recorded process id is the
                // program's own and Kill stops it. Output is appended with stderr merged in.
                ProcessStartInfo l_Info = new ProcessStartInfo("/bin/sh", "-c \"exec " + l_Command + "'" + l_ExePath + "' " + inArguments + " >>'" + Path.Combine(m_Folder, inExePath + ".out") + "' 2>&1\"")
                {
                    UseShellExecute = false,
                };
                // The machine's variables override the inherited ones in the child's environment.
                foreach (KeyValuePair<string, string> l_Variable in m_Environment) l_Info.EnvironmentVariables[l_Variable.Key] = l_Variable.Value;
                m_Processes.Add(Process.Start(l_Info));
            }

            private string WebGateSettings
            {
                get { return Path.Combine(m_Folder, "webgate.ini"); }
            }

            public string WebGateOutput
            {
                get { return Path.Combine(m_Folder, "WebGate.exe.out"); }
            }

            public string StoreFile
            {
                get { return Path.Combine(m_Folder, "store", "OWNER-0001", "NODE-0001.ucsmonitor"); }
            }

            public void WriteWebGateSettings(string inPassword)
            {
                File.WriteAllText(WebGateSettings, "Listen=127.0.0.1:" + m_Port + "\nOwner=A001,OWNER-0001," + inPassword + "\nNode=OWNER-0001,NODE-0001\n");
            }

            public void StartWebGate()
            {
                Start("WebGate.exe", "'" + WebGateSettings + "'", false);
                // WaitFor returns once WebGate's output shows "listening".
                WaitFor(() => File.Exists(WebGateOutput) && File.ReadAllText(WebGateOutput).Contains("listening"), "WebGate listens");
            }

            /// <summary>
            /// The Leading stand-in first: the agent starts only while its standby file is there.
            /// </summary>
            public void StartAgent()
            {
                Start("UCSLeadingSRV.exe", "QuickStart", true);
                // Exactly one ready file must exist before the agent starts.
                WaitFor(() => Directory.Exists(PoolFolder) && Directory.GetFiles(PoolFolder, "*.ucsstandbycnt_ready").Length == 1, "the standby file");
                Start("UCSAgentSRV.exe", "QuickStart", true);
            }

            /// <summary>
            /// File names in the owner A001's pool folder (Queue, Temp, Trash), sorted.
            /// </summary>
            public string[] GetFiles(string inFolder)
            {
                string l_Folder = Path.Combine(PoolFolder, "A001", inFolder);
                // A folder not yet created counts as empty.
                if (!Directory.Exists(l_Folder)) return new string[0];
                return Directory.GetFiles(l_Folder).Select(Path.GetFileName).OrderBy(l_Name => l_Name).ToArray();
            }

            public BRGLogRecord[] ReadAgentLog()
            {
                List<BRGLogRecord> l_Records = new List<BRGLogRecord>();
                string l_Folder = Path.Combine(m_Folder, "root", "Log", "UCS", "UCSAgentSRV");
                if (!Directory.Exists(l_Folder)) return l_Records.ToArray();
                // Log files are read in name order.
                foreach (string l_File in Directory.GetFiles(l_Folder, "*.BRGlog").OrderBy(l_Name => l_Name))
                {
                    BRGLogReader l_Reader = new BRGLogReader(l_File);
                    // Pages are read from 1 until the reader reports EOF, collecting every page's
                    // records.
                    for (int l_Page = 1; ; l_Page++)
                    {
                        l_Reader.ReadBRGLogFile(l_Page);
                        l_Records.AddRange(l_Reader.BRGLogRecords);
                        if (l_Reader.EOF) break;
                    }
                }
                return l_Records.ToArray();
            }

            /// <summary>
            /// Polls for up to 30 seconds; a file still being written (log without its header) counts as not yet.
            /// </summary>
            public static void WaitFor(Func<bool> inCondition, string inWhat)
            {
                Stopwatch l_Watch = Stopwatch.StartNew();
                while (true)
                {
                    try
                    {
                        // IOException and UserException are swallowed, so a file still being
                        // written counts as not yet.
                        if (inCondition()) return;
                    }
                    catch (Exception l_Exception) when (l_Exception is IOException || l_Exception is UserException)
                    {
                    }
                    // The time limit is checked after each failed poll; with 100 ms sleeps, that
                    // is about 300 polls.
                    Assert.True(l_Watch.Elapsed.TotalSeconds < 30, "timed out waiting for " + inWhat);
                    Thread.Sleep(100);
                }
            }

            /// <summary>
            /// Stops every process of the test by its id.
            /// </summary>
            public void Dispose()
            {
                foreach (Process l_Process in m_Processes)
                {
                    // Processes that have already exited are not killed again. WaitForExit makes
                    // sure each one is gone before Dispose returns.
                    if (!l_Process.HasExited) l_Process.Kill();
                    l_Process.WaitForExit();
                }
            }
        }
    }
}
