/*
 * Builds a temporary services folder for NTService tests. ServiceFolderFixture compiles a small
 * ServiceBase exe with mcs, writes one .ini definition per service, and points the process's
 * service environment variables at that folder. Its Dispose kills any service process whose lock
 * file is still in the run folder. RestartServicesFixture reuses the protected constructor with
 * its own source and definitions. ServiceStandInTests controls the two default services through
 * NTService and checks four things: the log the exe writes, start and stop order by dependency,
 * values read from a definition, and ProcessInfo's reading of a child's command line and parent id
 * from /proc.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using lorrevia.com.Bridge.Common;
using Xunit;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// A folder with two defined services (LorTestDep depends on LorTest), both in one small ServiceBase exe
    /// compiled with mcs; the service-manager stand-in is pointed at it through its environment variables.
    /// </summary>
    public class ServiceFolderFixture : IDisposable
    {
        /// <summary>
        /// Both services accept pause and continue, and log each event with their name to
        /// events.log, which the tests compare line by line.
        /// </summary>
        private const string c_ServiceSource =
            "using System.IO; using System.ServiceProcess;\n" +
            "public class TestService : ServiceBase {\n" +
            "  public TestService(string inName) { ServiceName = inName; CanPauseAndContinue = true; }\n" +
            "  private void log(string inText) { File.AppendAllText(\"events.log\", ServiceName + \" \" + inText + \"\\n\"); }\n" +
            "  protected override void OnStart(string[] inArgs) { log(\"start \" + string.Join(\" \", inArgs)); }\n" +
            "  protected override void OnStop() { log(\"stop\"); }\n" +
            "  protected override void OnPause() { log(\"pause\"); }\n" +
            "  protected override void OnContinue() { log(\"continue\"); }\n" +
            "  public static void Main() { ServiceBase.Run(new ServiceBase[] { new TestService(\"LorTest\"), new TestService(\"LorTestDep\") }); }\n" +
            "}\n";

        /// <summary>
        /// LorTest is an automatic service with logon account .\lorsvc; LorTestDep depends on it.
        /// </summary>
        public ServiceFolderFixture() : this(c_ServiceSource,
            "LorTest", "DisplayName=Lorrevia Test Service\nStartMode=Auto\nStartName=.\\lorsvc\n",
            "LorTestDep", "DisplayName=Lorrevia Test Dependant\nDependsOn=LorTest\n")
        {
        }

        /// <param name="inServiceSource">C# source of the ServiceBase exe that runs every defined service</param>
        /// <param name="inDefinitions">pairs of service name and definition lines (the Program line is added)</param>
        protected ServiceFolderFixture(string inServiceSource, params string[] inDefinitions)
        {
            TestEnvironment.Ensure();
            Folder = TestEnvironment.NewFolder("services");
            string l_Definitions = Path.Combine(Folder, "services");
            Directory.CreateDirectory(l_Definitions);
            // The exe sits in Folder, the same folder whose events.log the tests read.
            ProgramPath = Path.Combine(Folder, "TestService.exe");

            File.WriteAllText(Path.Combine(Folder, "TestService.cs"), inServiceSource);
            // Waits for the compiler before the constructor returns, so no test starts a service
            // before its exe has been written.
            using (Process l_Compiler = Process.Start("mcs", "-r:System.ServiceProcess.dll -out:" + ProgramPath + " " + Path.Combine(Folder, "TestService.cs")))
            {
                l_Compiler.WaitForExit();
            }

            // Reads the params array two items at a time, name then definition; an odd count
            // throws IndexOutOfRangeException on the last name.
            for (int i = 0; i < inDefinitions.Length; i += 2)
            {
                // Each definition file is named after its service and begins with the Program
                // line. For example, services/LorTest.ini holds "Program=<Folder>/TestService.exe"
                // followed by its own lines, so every service runs from the same exe.
                File.WriteAllText(Path.Combine(l_Definitions, inDefinitions[i] + ".ini"), "Program=" + ProgramPath + "\n" + inDefinitions[i + 1]);
            }
            UseServices();
        }

        /// <summary>
        /// Points the service-manager stand-in of this process, and of the programs it starts, at these services.
        /// </summary>
        public void UseServices()
        {
            // Process-wide variables, inherited by processes started afterwards. The last fixture
            // to set them wins, which is why test classes call this again.
            Environment.SetEnvironmentVariable("LORREVIA_SERVICES", Path.Combine(Folder, "services"));
            // The run folder is where the lock files that Dispose reads are kept.
            Environment.SetEnvironmentVariable("LORREVIA_SERVICES_RUN", Path.Combine(Folder, "run"));
        }

        public string Folder { get; private set; }
        public string ProgramPath { get; private set; }

        public string EventLogPath
        {
            get { return Path.Combine(Folder, "events.log"); }
        }

        /// <summary>
        /// Ends a test service a failed test left running (by the pid in its lock file).
        /// </summary>
        public void Dispose()
        {
            string l_Run = Path.Combine(Folder, "run");
            if (Directory.Exists(l_Run))
            {
                foreach (string l_LockFile in Directory.GetFiles(l_Run, "*.lock"))
                {
                    try
                    {
                        // A lock file holds a process id as text. Unparsable content or a process
                        // already gone throws and is ignored, so the remaining files are still
                        // handled.
                        Process.GetProcessById(int.Parse(File.ReadAllText(l_LockFile).Trim())).Kill();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }

    public class ServiceStandInTests : IClassFixture<ServiceFolderFixture>
    {
        private readonly ServiceFolderFixture m_Fixture;

        public ServiceStandInTests(ServiceFolderFixture inFixture)
        {
            m_Fixture = inFixture;
            // Each test starts with no log, because the fixture and its log folder are shared by
            // the whole class.
            File.Delete(m_Fixture.EventLogPath);
        }

        [Fact]
        public void NTService_ControlsDefinedService()
        {
            // Looked up by display name; ServiceName_Simple then gives the short name of the
            // definition file.
            using (NTService l_Service = NTService.GetNTService("Lorrevia Test Service"))
            {
                Assert.Equal("LorTest", l_Service.ServiceName_Simple);
                Assert.Equal(NTService.NTServiceStatus.Stopped, l_Service.Status);
                // Each control call returns the status it reached, and Start's arguments reach
                // OnStart, so they appear in the logged start line.
                Assert.Equal(NTService.NTServiceStatus.Running, l_Service.Start(new string[] { "QuickStart" }));
                Assert.Equal(NTService.NTServiceStatus.Paused, l_Service.Pause());
                Assert.Equal(NTService.NTServiceStatus.Running, l_Service.Continue());
                Assert.Equal(NTService.NTServiceStatus.Stopped, l_Service.Stop());
            }
            Assert.Equal(new string[] { "LorTest start QuickStart", "LorTest pause", "LorTest continue", "LorTest stop" },
                File.ReadAllLines(m_Fixture.EventLogPath));
        }

        [Fact]
        public void NTService_StartsDependedOnFirstAndStopsDependentsFirst()
        {
            List<string> l_Order = new List<string>();
            using (NTService l_Dependant = NTService.GetNTService("LorTestDep"))
            using (NTService l_Service = NTService.GetNTService("LorTest"))
            {
                // The callback records each service as it is handled, so l_Order shows LorTest
                // being started before LorTestDep.
                Assert.True(l_Dependant.StartServiceWithDependedOn((inBase, inTarget) => { l_Order.Add("start " + inTarget.ServiceName_Simple); return true; }));
                // DependentServices comes from the DependsOn line of the other definition.
                Assert.Equal("LorTestDep", l_Service.DependentServices[0].ServiceName_Simple);
                // The status inside the callback is Stopped for both services, so the callback
                // runs after each stop, dependant first.
                Assert.True(l_Service.StopServiceWithDependentServices((inBase, inTarget) => { l_Order.Add("stop " + inTarget.ServiceName_Simple + " " + inTarget.Status); return true; }));
            }
            Assert.Equal(new string[] { "start LorTest", "start LorTestDep", "stop LorTestDep Stopped", "stop LorTest Stopped" }, l_Order.ToArray());
        }

        [Fact]
        public void NTService_ReadsStartModeAccountAndPath()
        {
            using (NTService l_Service = NTService.GetNTService("LorTest"))
            {
                // All values come from LorTest's definition. StartName=.\lorsvc gives user lorsvc
                // with an empty domain and not LocalSystem, and ServicePath is the Program line.
                Assert.Equal(NTService.StartupTypeCode.Auto, l_Service.StartupType);
                Assert.Equal("lorsvc", l_Service.ServiceLogon_UserName);
                Assert.Equal(string.Empty, l_Service.ServiceLogonDomain);
                Assert.False(l_Service.UseLocalSystem);
                Assert.Equal(m_Fixture.ProgramPath, l_Service.ServicePath);
            }
        }

        [Fact]
        public void NTService_UnknownServiceIsNull()
        {
            // A name with no definition yields null rather than an exception.
            Assert.Null(NTService.GetNTService("NoSuchService"));
        }

        [Fact]
        public void ProcessInfo_ReadsCommandLineAndParent()
        {
            // A child of this test process, so its parent id must be this process's id.
            using (Process l_Process = Process.Start("/bin/sleep", "30"))
            {
                try
                {
                    // Until the started process has exec'd, /proc shows no command line yet.
                    for (int l_Try = 0; l_Try < 50 && File.ReadAllText("/proc/" + l_Process.Id + "/cmdline").Length == 0; l_Try++) Thread.Sleep(100);
                    ProcessInfo l_Info = ProcessInfo.GetProcessInfo(l_Process.Id);
                    // The expected text is the program path and its argument separated by one
                    // space.
                    Assert.Equal("/bin/sleep 30", l_Info.CommandLine);
                    Assert.Equal(Process.GetCurrentProcess().Id, l_Info.ParentPID);
                }
                finally
                {
                    // Ends sleep whether or not the assertions pass, instead of leaving it for its
                    // 30 seconds.
                    l_Process.Kill();
                }
            }
        }
    }
}
