/*
 * Drives services inside this process by calling ServiceBase's protected OnStart and OnStop
 * through reflection, and checks their side effects. The tests cover the Condition service
 * deleting files older than its keep limits, the NTServiceBase framework's handling of a cancelled
 * initialize and of thread checks on stop, and NTServiceQueueBase skipping duplicate or
 * not-yet-due instances. The static constructor prepares the machine once, before any test, with
 * the UCS root registry value and the agent owner A001. Start, Stop and WaitFor are internal, and
 * SqlServerTests reuses them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Common.Resource;
using lorrevia.com.UCS.Common;
using Microsoft.Win32;
using Xunit;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// The service framework and the Condition service, run in-process through OnStart/OnStop as the
    /// service host would call them.
    /// </summary>
    public class ServiceTests
    {
        /// <summary>
        /// Runs once per process, before the class is first used. The registry value gives the
        /// services their UCS root, and owner A001 names the pool subfolder the Condition test
        /// fills.
        /// </summary>
        static ServiceTests()
        {
            TestEnvironment.Ensure();
            using (RegistryKey l_Key = Registry.LocalMachine.CreateSubKey(@"Software\Bridge\UCS"))
            {
                l_Key.SetValue("UCSRootFolderPath", Path.Combine(TestEnvironment.BaseFolder, "ucs"));
            }
            INIAgentENV.OwnerCD = "A001";
            INIAgentENV.Save();
        }

        internal static void Start(ServiceBase inService, params string[] inArguments)
        {
            // Wrapping inArguments in an object array passes it as OnStart's single string[]
            // parameter rather than spreading it into separate arguments.
            typeof(ServiceBase).GetMethod("OnStart", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(inService, new object[] { inArguments });
        }

        internal static void Stop(ServiceBase inService)
        {
            // OnStop takes no parameters, hence null for the argument list.
            typeof(ServiceBase).GetMethod("OnStop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(inService, null);
        }

        /// <summary>
        /// Polls every 100 ms for up to inSeconds, then asserts once more. A condition that turns
        /// true at the last moment still passes, and one never met fails the test.
        /// </summary>
        internal static void WaitFor(Func<bool> inCondition, int inSeconds = 20)
        {
            DateTime l_Limit = DateTime.UtcNow.AddSeconds(inSeconds);
            while (!inCondition() && DateTime.UtcNow < l_Limit) Thread.Sleep(100);
            Assert.True(inCondition());
        }

        /// <summary>
        /// Creates a file whose last-write time lies inAgeHours in the past. For example, 3 hours
        /// old against the 1-hour monitor limit, or 72 hours against the 1-day log limit.
        /// </summary>
        private static string doOldFile(string inFolder, string inName, double inAgeHours)
        {
            Directory.CreateDirectory(inFolder);
            string l_Path = Path.Combine(inFolder, inName);
            File.WriteAllText(l_Path, "x");
            File.SetLastWriteTimeUtc(l_Path, DateTime.UtcNow.AddHours(-inAgeHours));
            return l_Path;
        }

        [Fact]
        public void ConditionService_RemovesOldTrashLogsAndRuleFiles_AndKeepsRecentOnes()
        {
            INIConditionSRV l_INI = INIConditionSRV.INIInstance;
            // No quick-start wait, and keep limits low enough that 3- and 72-hour-old files fall
            // outside them while files written now stay inside.
            l_INI.ServiceStartWaitSeconds_Quick = 0;
            l_INI.MonitorFileKeepLimitHours = 1;
            l_INI.BridgeLogFileKeepLimitDays = 1;
            l_INI.Save();
            string l_RuleFolder = TestEnvironment.NewFolder("rule");
            // Registers a removal rule for *.tmp in the new rule folder, in the comma-separated
            // form INIRemoveFile parses.
            INIConditionRemoveFile.SaveINIRemoveFiles(INIConditionRemoveFile.GetRemoveFilesKeyword("TESTAPP"),
                new[] { new INIRemoveFile("True," + l_RuleFolder + ",*.tmp,False,False,1") });

            string l_Trash = Path.Combine(INISystem.PoolFolderPath, "A001", "Trash");
            string l_OldMonitor = doOldFile(l_Trash, "UTC20200101000000_0123456789ABCDEF0123456789ABCDEF.ucsmonitor", 3);
            string l_NewMonitor = doOldFile(l_Trash, "UTC20200101000001_0123456789ABCDEF0123456789ABCDEF.ucsmonitor", 0);
            string l_LogFolder = Path.Combine(BRGEnvironments.GetLogFolderPath(), "TESTMODULE");
            string l_OldLog = doOldFile(l_LogFolder, "UTC20200101.BRGlog", 72);
            string l_NewLog = doOldFile(l_LogFolder, "UTC20200102.BRGlog", 0);
            string l_OldRuleFile = doOldFile(l_RuleFolder, "old.tmp", 3);
            string l_NewRuleFile = doOldFile(l_RuleFolder, "new.tmp", 0);

            // Leading is started first; Condition only starts once Leading's ready flag is set.
            var l_Leading = new UCSLeadingSRV.UCSLeadingSRV();
            Start(l_Leading, "QuickStart");
            var l_Condition = new UCSConditionSRV.UCSConditionSRV();
            try
            {
                WaitFor(() => lorrevia.com.UCS.Leading.INILeadingReady.Ready);
                Start(l_Condition, "QuickStart");
                // Waits until all three old files are gone, then checks that the new files in the
                // same folders survived.
                WaitFor(() => !File.Exists(l_OldMonitor) && !File.Exists(l_OldLog) && !File.Exists(l_OldRuleFile));
                Assert.True(File.Exists(l_NewMonitor) && File.Exists(l_NewLog) && File.Exists(l_NewRuleFile));
            }
            finally
            {
                // Condition stops before Leading, the reverse of the start order.
                Stop(l_Condition);
                Stop(l_Leading);
            }
            // After the stops, Leading's ready flag is cleared and Condition's recorded status is
            // no longer running.
            Assert.False(lorrevia.com.UCS.Leading.INILeadingReady.Ready);
            var l_Status = new ININTServiceStatus("UCSConditionSRV");
            Assert.False(l_Status.IsRunning);
        }

        /// <summary>A bare service on the framework whose handlers the tests set.</summary>
        private sealed class TestService : NTServiceBase
        {
            /// <summary>
            /// Incremented by the event handlers below and read by the tests after their waits.
            /// </summary>
            public int MonitorStarts;
            public int StopRequests;

            public TestService() : base(BRGEnvironments.BridgeSystemCD, new BRGResource("BRGNTService"))
            {
                // The name under which its status is recorded, read back through
                // ININTServiceStatus.
                ServiceName = "LorFrameworkTest";
                NTServiceMonitorStartEvent += (s, e) => MonitorStarts++;
                NTServiceStopRequestEvent += (s, e) => StopRequests++;
            }
        }

        [Fact]
        public void Framework_CancelInInitialize_StopsTheServiceWithoutMonitoring()
        {
            var l_Service = new TestService();
            // Cancelling initialize must end in a stop request without any monitor start.
            l_Service.NTServiceInitializeEvent += (s, e) => e.Cancel = true;
            Start(l_Service);
            WaitFor(() => l_Service.StopRequested);
            // A short pause, so that a late monitor start would still be counted before asserting
            // zero.
            Thread.Sleep(200);
            Assert.Equal(0, l_Service.MonitorStarts);
            Assert.Equal(1, l_Service.StopRequests);
            Assert.False(new ININTServiceStatus("LorFrameworkTest").IsRunning);
        }

        [Fact]
        public void Framework_Stop_RaisesTheThreadCheckUntilNothingIsAlive()
        {
            var l_Service = new TestService();
            int l_Checks = 0;
            // Reports alive on checks 1 and 2 and not alive on check 3, so Stop must ask exactly
            // three times.
            l_Service.NTServiceThreadCheckEvent += (s, e) => e.IsAlive = ++l_Checks < 3;
            Start(l_Service);
            WaitFor(() => l_Service.MonitorStarts == 1);
            Stop(l_Service);
            // The count is already final when Stop returns, so the stop waits for the checks.
            Assert.Equal(3, l_Checks);
            Assert.Equal(1, l_Service.StopRequests);
        }

        /// <summary>A queue service whose one worker counts what it runs.</summary>
        private sealed class TestQueueService : NTServiceQueueBase
        {
            /// <summary>
            /// Filled from the worker thread; adds lock on the list itself.
            /// </summary>
            public readonly List<NTServiceQueueInstance> Executed = new List<NTServiceQueueInstance>();

            public TestQueueService() : base(BRGEnvironments.BridgeSystemCD, new BRGResource("BRGNTService"))
            {
                ServiceName = "LorQueueTest";
                // A short interval, so queued work runs within the tests' waits.
                WorkerThreadIntervalMilliseconds = 50;
            }

            public override NTServiceQueueWorker GetQueueWorker()
            {
                return new Worker(this);
            }

            private sealed class Worker : NTServiceQueueWorker
            {
                public Worker(TestQueueService inService) : base(inService) { }

                public override void ExecQueue(NTServiceQueueInstance inInstance)
                {
                    // The base worker holds the owning service in NTServiceQueueBase, and the cast
                    // gives back this test service.
                    TestQueueService l_Service = (TestQueueService)NTServiceQueueBase;
                    lock (l_Service.Executed) l_Service.Executed.Add(inInstance);
                }
            }
        }

        [Fact]
        public void Framework_Enqueue_SkipsAnInstanceQueuedAlreadyOrNotDueYet()
        {
            var l_Service = new TestQueueService();
            var l_Due = new NTServiceQueueInstance();
            // Not due for an hour, so it must not run during the test.
            var l_Later = new NTServiceQueueInstance { NextTime = new UTCDateTime(DateTime.UtcNow.AddHours(1)) };
            l_Service.Enqueue(l_Due);
            // Queuing the same instance a second time must not make it run twice.
            l_Service.Enqueue(l_Due);
            l_Service.Enqueue(l_Later);
            Start(l_Service);
            try
            {
                WaitFor(() => l_Service.Executed.Count == 1);
                // Waits across several worker intervals to show that no second run arrives.
                Thread.Sleep(300);
                Assert.Equal(new[] { l_Due }, l_Service.Executed);
                // Once it has run, the same instance can be queued again and runs again.
                l_Service.Enqueue(l_Due);
                WaitFor(() => l_Service.Executed.Count == 2);
            }
            finally
            {
                Stop(l_Service);
            }
        }
    }
}
