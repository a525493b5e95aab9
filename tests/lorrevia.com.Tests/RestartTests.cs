/*
 * Runs BRGSRVRestart.exe as a separate process against six dummy services and checks three things:
 * its exit code, its output, and the order of starts and stops the dummies write to events.log.
 * RestartServicesFixture builds the services folder once per test class through the
 * ServiceFolderFixture base constructor. It also gives the program a machine environment and a
 * short check interval. Each test first sets the dummies to a known running set with setServices,
 * which then empties the log, so readEvents sees only what the program did. EventLogWatchTests
 * starts EventLogWatch1.exe on a machine folder of its own, writes an event log entry and reads
 * that entry back from the program's output.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// Dummy services under the UCS names in the service-manager stand-in, all in one small ServiceBase exe
    /// that logs its starts (with their arguments) and stops to events.log: the Leading dummy writes its
    /// standby file into the pool a second after it starts and removes it when stopped. Agent, Condition and
    /// Watch depend on it; Relay and LB4 Agent depend on nothing.
    /// </summary>
    public class RestartServicesFixture : ServiceFolderFixture
    {
        /// <summary>
        /// File name the Leading dummy creates in ucs/Pool. The same constant goes into the service
        /// source and into ReadyFilePath, so setServices waits on exactly the file the dummy
        /// writes.
        /// </summary>
        private const string c_ReadyFileName = "UTC20240101000000_0123456789ABCDEF0123456789ABCDEF.ucsstandbycnt_ready";

        /// <summary>
        /// Compiled by the base fixture into one exe that hosts all six services. Each service
        /// appends "name text" lines to a relative events.log, which the tests read back under
        /// Folder. Trim drops the trailing space of a start that has no arguments. Only the Leading
        /// service sleeps a second on a background thread before it logs "ready" and writes its
        /// file. A restarter that waits for the file therefore shows "ready" before the dependants'
        /// starts.
        /// </summary>
        private const string c_ServiceSource =
            "using System.IO; using System.ServiceProcess; using System.Threading;\n" +
            "public class TestService : ServiceBase {\n" +
            "  private const string c_Ready = \"ucs/Pool/" + c_ReadyFileName + "\";\n" +
            "  public TestService(string inName) { ServiceName = inName; }\n" +
            "  private void log(string inText) { File.AppendAllText(\"events.log\", (ServiceName + \" \" + inText).Trim() + \"\\n\"); }\n" +
            "  protected override void OnStart(string[] inArgs) {\n" +
            "    log(\"start \" + string.Join(\" \", inArgs));\n" +
            "    if (ServiceName != \"UCSLeadingSRV\") return;\n" +
            "    new Thread(() => { Thread.Sleep(1000); log(\"ready\"); Directory.CreateDirectory(\"ucs/Pool\"); File.WriteAllText(c_Ready, \"\"); }) { IsBackground = true }.Start();\n" +
            "  }\n" +
            "  protected override void OnStop() { if (ServiceName == \"UCSLeadingSRV\") File.Delete(c_Ready); log(\"stop\"); }\n" +
            "  public static void Main() { ServiceBase.Run(new ServiceBase[] { new TestService(\"UCSLeadingSRV\"), new TestService(\"UCSAgentSRV\"),\n" +
            "    new TestService(\"UCSConditionSRV\"), new TestService(\"UCSWatchSRV\"), new TestService(\"UCSRelaySRV\"), new TestService(\"LB4AgentSRV\") }); }\n" +
            "}\n";

        /// <summary>
        /// Every name the dummy exe hosts; setServices stops whichever of these a test does not
        /// list.
        /// </summary>
        public static readonly string[] ServiceNames = { "UCSLeadingSRV", "UCSAgentSRV", "UCSConditionSRV", "UCSWatchSRV", "UCSRelaySRV", "LB4AgentSRV" };

        /// <summary>
        /// Name and definition pairs for the base constructor, which adds the Program line. Agent,
        /// Condition and Watch declare DependsOn=UCSLeadingSRV, so they must stop before it. Relay
        /// and LB4 Agent have no dependency.
        /// </summary>
        public RestartServicesFixture() : base(c_ServiceSource,
            "UCSLeadingSRV", "DisplayName=UCS Leading Service\n",
            "UCSAgentSRV", "DisplayName=UCS Agent Service\nDependsOn=UCSLeadingSRV\n",
            "UCSConditionSRV", "DisplayName=UCS Condition Service\nDependsOn=UCSLeadingSRV\n",
            "UCSWatchSRV", "DisplayName=UCS Watch Service\nDependsOn=UCSLeadingSRV\n",
            "UCSRelaySRV", "DisplayName=UCS Relay Service\n",
            "LB4AgentSRV", "DisplayName=LB4 Agent Service\n")
        {
            // Environment the restarter runs with. Its UCS root comes from Folder, so its pool is
            // Folder/ucs/Pool, where the dummy writes the ready file.
            MachineEnvironment = TestEnvironment.NewMachine(Folder);
            // BRGSRVRestart checks the services' state (and the standby file) at this interval (default 500 ms).
            Directory.CreateDirectory(Path.Combine(Folder, "root", "INIFile", "BRIDGECOMMON"));
            // A lower interval than the default, so the restarter's polling adds little to each
            // test beyond the dummy's one-second delay.
            File.WriteAllText(Path.Combine(Folder, "root", "INIFile", "BRIDGECOMMON", "BRGEnvironments.ini"), "[DefaultServiceSleepIntervalMilliSeconds]\n100\n");
        }

        /// <summary>
        /// The programs' machine: its UCS root is the services' folder/ucs, so the pool is where the Leading dummy
        /// writes its standby file.
        /// </summary>
        public Dictionary<string, string> MachineEnvironment { get; private set; }

        /// <summary>
        /// Absolute form of the relative ucs/Pool path used in the service source, resolved against
        /// Folder; setServices polls it.
        /// </summary>
        public string ReadyFilePath
        {
            get { return Path.Combine(Folder, "ucs", "Pool", c_ReadyFileName); }
        }
    }

    /// <summary>
    /// BRGSRVRestart started from bin/ against the dummy services.
    /// </summary>
    public class RestartTests : IClassFixture<RestartServicesFixture>
    {
        /// <summary>
        /// Shared by all tests of the class as an xUnit class fixture. Service state therefore
        /// carries from test to test, and each test resets it with setServices.
        /// </summary>
        private readonly RestartServicesFixture m_Fixture;

        public RestartTests(RestartServicesFixture inFixture)
        {
            m_Fixture = inFixture;
            // Sets the process-wide service variables again, because another fixture in the same
            // process (the base class's default services) points the same variables at its own
            // folder.
            m_Fixture.UseServices();
        }

        [Fact]
        public void BRGSRVRestart_Quiet_RestartsTheRootServicesAndTheirRunningDependants()
        {
            // Agent and Watch run under Leading, Relay runs alone, and Condition and LB4 Agent are
            // stopped.
            setServices("UCSLeadingSRV", "UCSAgentSRV", "UCSWatchSRV", "UCSRelaySRV");

            Assert.Equal(0, run("-q true", out string l_Out, out string l_Err));

            // Running dependants stop before the Leading service, and the other root stops after
            // it. Relay starts first. Leading gets QuickStart SkipServiceStart, and the dependants
            // start with QuickStart only after its "ready" line, in the reverse of their stop
            // order. Condition never appears because it was not running.
            Assert.Equal(new[] {
                "UCSAgentSRV stop", "UCSWatchSRV stop", "UCSLeadingSRV stop", "UCSRelaySRV stop",
                "UCSRelaySRV start", "UCSLeadingSRV start QuickStart SkipServiceStart", "UCSLeadingSRV ready",
                "UCSWatchSRV start QuickStart", "UCSAgentSRV start QuickStart" }, readEvents());
            Assert.Contains("UCS Agent Service started.", l_Out);
            // The stopped LB4 Agent is reported on stderr but still leaves the exit code at 0.
            Assert.Contains("LB4 Agent Service is stopped: it is not restarted.", l_Err);
        }

        [Fact]
        public void BRGSRVRestart_NamedServices_RestartsOnlyThose()
        {
            // Leading runs but is not named, so it must stay untouched.
            setServices("UCSLeadingSRV", "UCSWatchSRV", "UCSRelaySRV");

            // The -s list mixes a display name and a lower-case service name, separated by a
            // comma. Only the two named services show up in the log, and restarting Watch does not
            // take the Leading service with it.
            Assert.Equal(0, run("-s \"UCS Watch Service,ucsrelaysrv\" -q true", out _, out _));

            Assert.Equal(new[] { "UCSWatchSRV stop", "UCSRelaySRV stop", "UCSRelaySRV start", "UCSWatchSRV start QuickStart" }, readEvents());
        }

        [Fact]
        public void BRGSRVRestart_ListsAndAsks_NoEndsWith4()
        {
            setServices("UCSLeadingSRV", "UCSWatchSRV");

            // Without -q the program lists the services and asks; "n" is fed as the answer on
            // standard input.
            int l_Exit = TestEnvironment.Run("BRGSRVRestart.exe", "-s \"UCS Leading Service\"", "n", out string l_Out, out _, m_Fixture.MachineEnvironment, true);

            // A declined confirmation ends with 4, distinct from the 8 for refused arguments.
            Assert.Equal(4, l_Exit);
            // Naming only the Leading service still lists its running dependant Watch, in "display
            // name (service name)" form.
            Assert.Contains("UCS Watch Service (UCSWatchSRV)", l_Out);
            Assert.Contains("UCS Leading Service (UCSLeadingSRV)", l_Out);
            Assert.Contains("Restart the services? (Y/N)", l_Out);
            // Nothing was stopped or started after the answer.
            Assert.Empty(readEvents());
        }

        /// <summary>
        /// Bad arguments and nothing to restart end with 8 before any service is touched.
        /// </summary>
        [Fact]
        public void BRGSRVRestart_BadArgumentOrNothingToRestart_EndsWith8()
        {
            // Second message expected whenever every named service has been filtered out.
            const string c_Nothing = "There is no running service to restart.";
            // "maybe" is not accepted as the -q value; the message names the option as /q even
            // though -q was passed.
            assertRefused("-q maybe", m_Fixture.MachineEnvironment, "Argument error: Invalid /q maybe");
            assertRefused("-s NoSuchService", m_Fixture.MachineEnvironment, "Service not found: NoSuchService", c_Nothing);
            // A stopped service is skipped with a message; with nothing left to restart, the run
            // ends with 8.
            assertRefused("-s \"LB4 Agent Service\"", m_Fixture.MachineEnvironment, "LB4 Agent Service is stopped: it is not restarted.", c_Nothing);

            // No service defined at all, not even the Leading service.
            Dictionary<string, string> l_NoServices = new Dictionary<string, string>(m_Fixture.MachineEnvironment);
            // A copy, so the fixture's environment keeps its values for later tests. Only this run
            // sees LORREVIA_SERVICES pointing at a new, empty folder.
            l_NoServices["LORREVIA_SERVICES"] = TestEnvironment.NewFolder("no-services");
            assertRefused("-q true", l_NoServices, c_Nothing);
        }

        /// <summary>
        /// Runs with empty input, then checks for exit 8 and that each message appears in stderr;
        /// stdout is not examined.
        /// </summary>
        private void assertRefused(string inArguments, Dictionary<string, string> inEnvironment, params string[] inMessages)
        {
            int l_Exit = TestEnvironment.Run("BRGSRVRestart.exe", inArguments, string.Empty, out _, out string l_Err, inEnvironment);

            Assert.Equal(8, l_Exit);
            foreach (string l_Message in inMessages) Assert.Contains(l_Message, l_Err);
        }

        private int run(string inArguments, out string outStdout, out string outStderr)
        {
            // Every restart in these tests uses the fixture's machine environment and empty
            // standard input.
            return TestEnvironment.Run("BRGSRVRestart.exe", inArguments, string.Empty, out outStdout, out outStderr, m_Fixture.MachineEnvironment);
        }

        /// <summary>
        /// Stops the dummy services not named, starts those named (in order), waits for the Leading dummy's
        /// standby file when it runs, and empties events.log.
        /// </summary>
        private void setServices(params string[] inRunning)
        {
            // Stops first and then starts in the listed order, so callers list the Leading service
            // before its dependants.
            foreach (string l_Name in RestartServicesFixture.ServiceNames.Except(inRunning))
            {
                using (NTService l_Service = NTService.GetNTService(l_Name)) l_Service.Stop();
            }
            foreach (string l_Name in inRunning)
            {
                using (NTService l_Service = NTService.GetNTService(l_Name)) l_Service.Start();
            }
            Stopwatch l_Waited = Stopwatch.StartNew();
            while (inRunning.Contains("UCSLeadingSRV") && !File.Exists(m_Fixture.ReadyFilePath) && l_Waited.Elapsed.TotalSeconds < 10) Thread.Sleep(100);
            // Cleared last, so the setup's own starts, stops and ready line are not among the
            // events a test asserts.
            File.Delete(m_Fixture.EventLogPath);
        }

        private string[] readEvents()
        {
            // A missing log means no service logged since the reset, and gives an empty array
            // instead of an exception.
            return File.Exists(m_Fixture.EventLogPath) ? File.ReadAllLines(m_Fixture.EventLogPath) : new string[0];
        }
    }

    /// <summary>
    /// EventLogWatch1 started from bin/ in a terminal (it waits for a key) on a machine of its own.
    /// </summary>
    public class EventLogWatchTests
    {
        public EventLogWatchTests()
        {
            TestEnvironment.Ensure();
        }

        [Fact]
        public void EventLogWatch1_CreatesItsSettings_ListsTheLogs_AndShowsANewEntry()
        {
            // A fresh machine folder, so the program has to create its settings file there
            // (checked below).
            string l_Base = TestEnvironment.NewFolder("eventlogwatch");
            StringBuilder l_Out = new StringBuilder();
            using (Process l_Watcher = TestEnvironment.Start("EventLogWatch1.exe", string.Empty, TestEnvironment.NewMachine(l_Base), true))
            {
                try
                {
                    // Output events arrive on another thread, so appends lock the builder, the
                    // same lock readLines takes for reading.
                    l_Watcher.OutputDataReceived += (inSender, inLine) => { lock (l_Out) l_Out.AppendLine(inLine.Data); };
                    l_Watcher.BeginOutputReadLine();
                    // Waiting for the prompt means the entry is written only once the program is
                    // watching.
                    waitFor(l_Out, "Please Enter Any Key...");
                    // Source, type and id chosen here reappear in the expected block at the end of
                    // the test.
                    EventLog.WriteEntry("LorWatchTest", "Disk D: is nearly full", EventLogEntryType.Warning, 4321);
                    // The "<<----" marker shows the program has printed an entry.
                    waitFor(l_Out, "<<----");
                    // Any key ends the program; Flush pushes the single character through the
                    // redirected input.
                    l_Watcher.StandardInput.Write("x");
                    l_Watcher.StandardInput.Flush();
                    Assert.True(l_Watcher.WaitForExit(30000));
                    Assert.Equal(0, l_Watcher.ExitCode);
                }
                finally
                {
                    // Kills a program still running after a failed assertion, so it does not
                    // outlive the test.
                    if (!l_Watcher.HasExited) l_Watcher.Kill();
                }
            }

            Assert.True(File.Exists(Path.Combine(l_Base, "root", "INIFile", "UCS", "UCSWatchSRV_EventLog.ini")));
            string[] l_Lines = readLines(l_Out);
            // Lines are matched whole, including their leading space, after readLines has removed
            // escape sequences.
            Assert.Contains(" Application(Error,Critical)", l_Lines);
            Assert.Contains(" System(Error,Critical)", l_Lines);
            // Takes the seven lines starting at the first "LogName:Application". If that line is
            // missing, the array is empty and the comparison below fails.
            string[] l_Entry = l_Lines.SkipWhile(l_Line => l_Line != "LogName:Application").Take(7).ToArray();
            Assert.Equal(new[] { "LogName:Application", "MachineName:" + Environment.MachineName, "Source:LorWatchTest",
                "EntryType:Warning", "MessageCD:4321", "Message", "Disk D: is nearly full" }, l_Entry);
        }

        /// <summary>
        /// Polls every 100 ms; after 30 seconds the assertion fails and shows the output seen so
        /// far.
        /// </summary>
        private static void waitFor(StringBuilder inOut, string inText)
        {
            Stopwatch l_Waited = Stopwatch.StartNew();
            while (!readLines(inOut).Any(l_Line => l_Line.Contains(inText)))
            {
                Assert.True(l_Waited.Elapsed.TotalSeconds < 30, "No \"" + inText + "\" in:\n" + inOut);
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// The terminal's output as lines, without its colour and mode sequences.
        /// </summary>
        private static string[] readLines(StringBuilder inOut)
        {
            string l_Text;
            // Copied under the lock, since the output handler may be appending at the same time.
            lock (inOut) l_Text = inOut.ToString();
            // Removes ESC followed by either a bracket sequence (digits, ';' or '?', then a
            // letter) or '=' or '>'. For example, "\x1b[31mError" becomes "Error". The text is
            // then split on '\n', and trimming '\r' makes CRLF and LF output give the same lines.
            return Regex.Replace(l_Text, "\x1b(\\[[0-9;?]*[A-Za-z]|[=>])", string.Empty).Split('\n').Select(l_Line => l_Line.TrimEnd('\r')).ToArray();
        }
    }
}
