/*
 * Tests the watch tasks of the watch service, in this process and as a separately started service,
 * by reading back the monitor records they write as .ucsmonitor files in the owner's queue folder
 * and the entries of the BRG logs. The static constructor writes settings that all tests share:
 * the error conditions and one-second intervals for the CPU and memory tasks. In-process tests
 * build a service with doNewService, a task line with doNewTask and a fresh INIWatchSRV folder,
 * run the task with doRun, then filter the queue by a start time taken before the run. doWaitFor
 * polls every read for at most 30 seconds. TextLogTarget wraps one text log watch on a folder;
 * WatchMachine builds a separate machine folder and runs the built service and WebGate programs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.CentralUnit;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Resource;
using lorrevia.com.UCS.Watch;
using Xunit;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// The watch tasks of UCSWatchSRV in this process, each through its WTC class (or the service's
    /// WorkerInstance) and its settings files in the UCS INI folder; the records they write go to the
    /// owner's queue of the test machine. The error conditions (UCSDefineUp.ini) flag CPU over 80 %,
    /// text log lines with ERROR and Error entries of the event log.
    /// </summary>
    public class WatchTests
    {
        static WatchTests()
        {
            // Called before any INI file is written, so whatever it prepares is in place for the
            // INISystem paths used below.
            TestEnvironment.EnsureUCS();
            // The threshold of 80 is what the Stock test relies on: its samples of 10, 20 and 40
            // count as good and 95 as bad.
            TBLErrorCondition_CPUBusy l_CPUBusy = new TBLErrorCondition_CPUBusy { CPUName = string.Empty, BusyMaxPercent = 80 };
            TBLErrorCondition_TextLog l_TextLog = new TBLErrorCondition_TextLog { TextPattern = "ERROR" };
            TBLErrorCondition_EventLog l_EventLog = new TBLErrorCondition_EventLog();
            // Every condition gets a start time one day in the past, which is earlier than any
            // record the tests create.
            foreach (TBLErrorCondition l_Condition in new TBLErrorCondition[] { l_CPUBusy, l_TextLog, l_EventLog })
            {
                l_Condition.SetServiceStartTime(DateTime.Now.AddDays(-1));
            }
            // Each condition's EncodeString goes under its own section. WatchMachine copies this
            // same file into its machine folder, so the separate service sees the same conditions.
            File.WriteAllText(Path.Combine(INISystem.INIFileFolderPath, INIDefineUp.c_FileName),
                "[ErrorConditions_Node_CPUBusy]\n" + l_CPUBusy.EncodeString + "\n" +
                "[ErrorConditions_Node_TextLog]\n" + l_TextLog.EncodeString + "\n" +
                "[ErrorConditions_Node_EventLog]\n" + l_EventLog.EncodeString + "\n");
            // Reloaded so that in-process readers of the conditions see the file just written
            // rather than any earlier copy.
            INIDefineUp.Reload();
            // The counter tasks run every second here.
            File.WriteAllText(Path.Combine(INISystem.INIFileFolderPath, INICPUBusyWatch.c_FileName), "[WatchIntervalSeconds]\n1\n");
            File.WriteAllText(Path.Combine(INISystem.INIFileFolderPath, INIMemoryWatch.c_FileName), "[WatchIntervalSeconds]\n1\n");
            // Another test class may have loaded the memory and CPU watch settings already.
            INIMemoryWatch.Reload();
            INICPUBusyWatch.Refresh();
        }

        [Fact]
        public void CounterTasks_CPUAndMemory_WriteThisMachinesValues()
        {
            // Taken before any run; doReadQueue moves it one second earlier when it filters.
            UTCDateTime l_Start = UTCDateTime.NowDateTime;
            UCSWatchSRVBase l_Service = doNewService();
            // Both workers share one service, but each gets its own INIWatchSRV folder.
            WorkerInstance l_CPU = new WorkerInstance(l_Service, doNewINIWatchSRV(), doNewTask("UCSCPUBusyWatch,CPU Busy,20,40,60,True,0,120"));
            WorkerInstance l_Memory = new WorkerInstance(l_Service, doNewINIWatchSRV(), doNewTask("UCSMemoryWatch,Memory,20,50,60,True,0,120"));
            // The first run of a counter only takes the baseline; the next, an interval later, writes.
            for (int l_Run = 0; l_Run < 2; l_Run++)
            {
                // Each pass runs both tasks once. The one-second sleep matches the
                // WatchIntervalSeconds of 1 set in the static constructor, so the second pass
                // falls an interval after the first.
                doRun(l_CPU);
                doRun(l_Memory);
                Thread.Sleep(1000);
            }
            // The tasks are ended before the queue is read.
            l_CPU.Finally();
            l_Memory.Finally();

            MNTBase[] l_Records = doReadQueue(l_Start);
            // Automatic, not averaged: one record per processor of /proc/stat.
            MNTCPUBusy[] l_CPUs = l_Records.OfType<MNTCPUBusy>().ToArray();
            // CPU names are compared as numbers. With 12 processors the expected list is "0" to
            // "11", and sorting by string would put "10" before "2".
            Assert.Equal(Enumerable.Range(0, Environment.ProcessorCount).Select(l_Index => l_Index.ToString()), l_CPUs.Select(l_CPU => l_CPU.CPUName).OrderBy(l_Name => int.Parse(l_Name)));
            Assert.All(l_CPUs, l_CPU => Assert.InRange(l_CPU.BusyPercent_Average, 0f, 100f));

            // A line such as "MemTotal:  16384 kB" splits into MemTotal, 16384 and kB. Field one
            // times 1024 gives 16777216 bytes.
            Dictionary<string, double> l_MemInfo = File.ReadAllLines("/proc/meminfo").Select(l_Line => l_Line.Split(new[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries))
                .ToDictionary(l_Fields => l_Fields[0], l_Fields => double.Parse(l_Fields[1]) * 1024);
            MNTPhysicalMemory l_Physical = Assert.Single(l_Records.OfType<MNTPhysicalMemory>());
            // The total is fixed, so it must match exactly.
            Assert.Equal(l_MemInfo["MemTotal"], l_Physical.CapacityBytes);
            // Available memory moves between the read and the task's sample, hence a band of plus
            // or minus 20 %.
            Assert.InRange(l_Physical.FreeSpaceBytes_Average, l_MemInfo["MemAvailable"] * 0.8, l_MemInfo["MemAvailable"] * 1.2);
            MNTVirtualMemory l_Virtual = Assert.Single(l_Records.OfType<MNTVirtualMemory>());
            // Virtual capacity is expected to be physical plus swap, to within 1 %.
            Assert.InRange(l_Virtual.CapacityBytes, (l_MemInfo["MemTotal"] + l_MemInfo["SwapTotal"]) * 0.99, (l_MemInfo["MemTotal"] + l_MemInfo["SwapTotal"]) * 1.01);
        }

        [Fact]
        public void ObjectTasks_CountTheProcessesByCommandLine_AndReadTheServiceStatus()
        {
            // The random number makes the sleep command line unique to this run, so sleep
            // processes started elsewhere are not counted; it also keeps the processes alive for
            // over a thousand seconds.
            string l_Seconds = new Random().Next(1000, 9999).ToString();
            // Two process lines. Each has a Base64 display name and a pattern anchored with $. The
            // second pattern puts a 1 before the number: for 4821 it is "sleep 14821$", which the
            // started "sleep 4821" processes do not match, so its count must be 0.
            File.WriteAllText(Path.Combine(INISystem.INIFileFolderPath, INIProcessWatch.c_FileName), "[ProcessNames]\n" +
                "sleep,True," + ConvertMethod.String2Base64_UTF8("sleep " + l_Seconds) + ",True,sleep " + l_Seconds + "$,False\n" +
                "sleep,True," + ConvertMethod.String2Base64_UTF8("sleep other") + ",True,sleep 1" + l_Seconds + "$,False\n");
            INIProcessWatch.Reload();
            // A service definition whose Program does not exist, so the watched service can only
            // be reported as Stopped.
            string l_Services = TestEnvironment.NewFolder("watch-services");
            File.WriteAllText(Path.Combine(l_Services, "LorWatched.ini"), "DisplayName=Lorrevia Watched Service\nProgram=/nonexistent/LorWatched.exe\n");
            // The two environment variables point service lookup at this folder and at a run
            // folder inside it.
            Environment.SetEnvironmentVariable("LORREVIA_SERVICES", l_Services);
            Environment.SetEnvironmentVariable("LORREVIA_SERVICES_RUN", Path.Combine(l_Services, "run"));
            File.WriteAllText(Path.Combine(INISystem.INIFileFolderPath, INIServiceWatch.c_FileName), "[ServiceNames]\nLorWatched\n");
            INIServiceWatch.Reload();

            UTCDateTime l_Start = UTCDateTime.NowDateTime;
            // Two identical processes, so the matching line must count 2.
            Process[] l_Sleeps = { Process.Start("sleep", l_Seconds), Process.Start("sleep", l_Seconds) };
            try
            {
                UCSWatchSRVBase l_Service = doNewService();
                // until both have become sleep (a started process runs the caller's program first)
                doWaitFor(() => l_Sleeps.Where(l_Sleep => File.ReadAllText("/proc/" + l_Sleep.Id + "/cmdline").Contains("sleep")).ToArray(), 2);
                // The process and service tasks run one after the other, both while the sleeps are
                // alive.
                doRun(new WorkerInstance(l_Service, doNewINIWatchSRV(), doNewTask("UCSProcessWatch,Process,20,21,60,True,0,120")));
                doRun(new WorkerInstance(l_Service, doNewINIWatchSRV(), doNewTask("UCSServiceWatch,Service,20,20,60,True,0,120")));
            }
            finally
            {
                // Killed in finally, so the sleeps do not outlive a failed run.
                foreach (Process l_Sleep in l_Sleeps) l_Sleep.Kill();
            }

            MNTBase[] l_Records = doReadQueue(l_Start);
            // Single also fails if a display name produced more than one record.
            Assert.Equal(2, l_Records.OfType<MNTProcess>().Single(l_Process => l_Process.DisplayProcessName == "sleep " + l_Seconds).ProcessCount);
            Assert.Equal(0, l_Records.OfType<MNTProcess>().Single(l_Process => l_Process.DisplayProcessName == "sleep other").ProcessCount);
            MNTService l_Watched = Assert.Single(l_Records.OfType<MNTService>());
            // Comparing object arrays checks the three fields in one assertion.
            Assert.Equal(new object[] { "LorWatched", "Lorrevia Watched Service", "Stopped" },
                new object[] { l_Watched.ServiceName, l_Watched.ServiceDisplayName, l_Watched.ServiceStatus.ToString() });
        }

        [Fact]
        public void TextLog_WritesTheErrorLinesAppendedToAFileAndOfANewFile()
        {
            string l_Folder = TestEnvironment.NewFolder("textlog");
            // This line exists before the first Watch and is absent from the expected lines below.
            File.WriteAllText(Path.Combine(l_Folder, "app1.log"), "ERROR before the watch\n");
            using (TextLogTarget l_Target = new TextLogTarget(l_Folder, "[FileNamePattern]\n^app.*\\.log$\n"))
            {
                // The first run takes the folder's current state; later runs report only what
                // changed.
                l_Target.Watch();
                // Of the two appended lines, only the one with ERROR matches the TextLog
                // condition.
                File.AppendAllText(Path.Combine(l_Folder, "app1.log"), "fine\nERROR appended\n");
                // A file that appears after the first run is read from its start.
                File.WriteAllText(Path.Combine(l_Folder, "app2.log"), "ERROR in a new file\n");
                l_Target.Watch();

                // The expected order follows the queue files' name order and the order in which
                // records were written.
                Assert.Equal(new[] { "app1.log: ERROR appended", "app2.log: ERROR in a new file" }, l_Target.WaitForLines(2));
            }
        }

        [Fact]
        public void TextLog_Rotation3_ReadsTheRestOfTheRotatedFileAndAllOfTheNewOne()
        {
            string l_Folder = TestEnvironment.NewFolder("textlog");
            string l_Log = Path.Combine(l_Folder, "app.log");
            File.WriteAllText(l_Log, "started\n");
            // The rotation keys name app.log as the live file, and the pattern admits both app.log
            // and numbered copies such as app.log.1.
            using (TextLogTarget l_Target = new TextLogTarget(l_Folder, "[LogRotation]\nLogRotation3\n[LogRotation3_FileName]\napp.log\n[FileNamePattern]\n^app\\.log(\\.\\d+)?$\n"))
            {
                l_Target.Watch();
                // Appended after the baseline and before the rename, so this line is found only if
                // the rest of the rotated file is read.
                File.AppendAllText(l_Log, "ERROR before the rotation\n");
                File.Move(l_Log, l_Log + ".1");
                // The new app.log is a new file, so all of it is read.
                File.WriteAllText(l_Log, "ERROR after the rotation\n");
                l_Target.Watch();

                Assert.Equal(new[] { "app.log.1: ERROR before the rotation", "app.log: ERROR after the rotation" }, l_Target.WaitForLines(2));
            }
        }

        [Fact]
        public void TCPPort_EachEndpointOfTheOwnerIsChecked()
        {
            // CheckCount 2, RetryCount 2, 10 ms between rounds and a 1000 ms timeout. The next
            // test uses the same settings.
            File.WriteAllText(Path.Combine(INISystem.INIFileFolderPath, INITCPPortWatch.c_FileName), "[CheckCount]\n2\n[RetryCount]\n2\n[RetryIntervalMilliSeconds]\n10\n[TimeoutMilliSeconds]\n1000\n");
            // Port 0 lets the system pick a free port; the real port is read from LocalEndpoint
            // after Start.
            TcpListener l_First = new TcpListener(IPAddress.Loopback, 0);
            TcpListener l_Second = new TcpListener(IPAddress.Loopback, 0);
            l_First.Start();
            l_Second.Start();
            try
            {
                MNTTCPPort[] l_Records = doWatchTCPPorts(((IPEndPoint)l_First.LocalEndpoint).Port, ((IPEndPoint)l_Second.LocalEndpoint).Port);
                Assert.Equal(2, l_Records.Length);
                // With CheckCount 2, two successes and no failures means no retry round followed
                // the first.
                Assert.All(l_Records, l_Record => Assert.Equal(new[] { 2, 0 }, new[] { l_Record.SuccessCount, l_Record.FailCount }));
            }
            finally
            {
                l_First.Stop();
                l_Second.Stop();
            }
        }

        [Fact]
        public void TCPPort_AClosedPortIsTriedInEveryRetryRound()
        {
            File.WriteAllText(Path.Combine(INISystem.INIFileFolderPath, INITCPPortWatch.c_FileName), "[CheckCount]\n2\n[RetryCount]\n2\n[RetryIntervalMilliSeconds]\n10\n[TimeoutMilliSeconds]\n1000\n");
            // A free port with no listener, so every connection fails.
            MNTTCPPort l_Record = Assert.Single(doWatchTCPPorts(TestEnvironment.GetFreePort()));
            // CheckCount checks in each of RetryCount + 1 rounds, all failed.
            Assert.Equal(new[] { 0, 6 }, new[] { l_Record.SuccessCount, l_Record.FailCount });
            // -1 is the average when no check succeeded.
            Assert.Equal(-1, l_Record.AverageResponseTimeMilliSeconds);
        }

        [Fact]
        public void EventLog_AnErrorEntryMatchingAConditionBecomesARecord()
        {
            UTCDateTime l_Start = UTCDateTime.NowDateTime;
            // The Guid makes the message unique to this run.
            string l_Message = "ERROR from the watch test " + Guid.NewGuid().ToString("N");
            UCSWatchSRVBase l_Service = doNewService();
            // Application log: Error and Critical entries, no heartbeat.
            INIWatchEventRaising l_Raising = new INIWatchEventRaising("Application,Application,False,False,True,False,False,False,False,True,False,False");
            EventLogRaisingType1 l_Watch = new EventLogRaisingType1(l_Service, doNewINIWatchSRV(), l_Raising);
            // Started before the entries are written, so both entries fall within the watch.
            l_Watch.StartRaising();
            try
            {
                // An Information entry from the same source. If it produced a record, the Single
                // below would fail.
                EventLog.WriteEntry("LorWatchTest", "fine", EventLogEntryType.Information, 1);
                EventLog.WriteEntry("LorWatchTest", l_Message, EventLogEntryType.Error, 77);
                MNTEventLog l_Record = doWaitFor(() => doReadQueue(l_Start).OfType<MNTEventLog>().Where(l_Entry => l_Entry.Source == "LorWatchTest").ToArray(), 1).Single();
                // MessageCD is cast to long and compared with 77L because a boxed int never equals
                // a boxed long.
                Assert.Equal(new object[] { "Application", 77L, l_Message }, new object[] { l_Record.LogName, (long)l_Record.MessageCD, l_Record.Message });
            }
            finally
            {
                // Stopped in finally, even when an assertion fails.
                l_Watch.StopRaising();
            }
        }

        [Fact]
        public void ExeTask_AnExitCodeOutsideTheNormalCodesIsLogged()
        {
            string l_Script = Path.Combine(TestEnvironment.NewFolder("exe"), "exit3.sh");
            File.WriteAllText(l_Script, "#!/bin/sh\nexit 3\n");
            // WaitForExit makes sure the script is executable before any task runs it.
            Process.Start("chmod", "+x " + l_Script).WaitForExit();
            UCSWatchSRVBase l_Service = doNewService();
            // An error of the service also goes to the WebGate (none here): once, without waits.
            int[] l_Retries = { INIAgentENV_WebService.WebServiceRetryCount, INIAgentENV_WebService.MonitorDirectRetryMaximumCount };
            INIAgentENV_WebService.WebServiceRetryCount = 0;
            INIAgentENV_WebService.MonitorDirectRetryMaximumCount = 0;
            try
            {
                // The two task lines differ only in the seventh field, 3 against 0. The same
                // script, which exits with 3, is run by both.
                doRun(new WorkerInstance(l_Service, doNewINIWatchSRV(), doNewTask("EXIT0,Exit 3 is normal,10," + l_Script + ",60,True,3,60")));
                doRun(new WorkerInstance(l_Service, doNewINIWatchSRV(), doNewTask("EXIT3,Exit 3 is not normal,10," + l_Script + ",60,True,0,60")));
            }
            finally
            {
                INIAgentENV_WebService.WebServiceRetryCount = l_Retries[0];
                INIAgentENV_WebService.MonitorDirectRetryMaximumCount = l_Retries[1];
            }

            // The service's unique module name gives it its own log folder. Exactly one record
            // with MessageCD 3130 must exist, so the EXIT0 run logged none.
            BRGLogRecord l_Record = Assert.Single(doReadLog(Path.Combine(new BRGEnvironments(UCSEnvironments.SystemCD).LogFolderPath, l_Service.BRGLogWriter.ModuleName)), l_Log => l_Log.MessageCD == 3130);
            // The message values carry the exit code as text.
            Assert.Equal(new object[] { LogRecTypeCode.Error, "EXIT3", new[] { "3" } }, new object[] { l_Record.LogRecType, l_Record.SubModule, l_Record.MessageValues });
        }

        [Fact]
        public void BadTaskDefinitions_AreRefused()
        {
            // Rejected when the line is read, before any worker exists.
            UserException l_NoExe = Assert.Throws<UserException>(() => doNewTask("EXE1,Missing,10,/nonexistent/program,60,True,0,60"));
            Assert.Equal("WatchTask Error --- ModulePath Not Found", l_NoExe.Message);
            // This line reads without error, but WorkerInstance refuses the type 99.
            UserException l_NoType = Assert.Throws<UserException>(() => new WorkerInstance(doNewService(), doNewINIWatchSRV(), doNewTask("DLL99,Unknown,20,99,60,True,0,60")));
            Assert.Equal("Invalid WatchDLLType" + Environment.NewLine + "99", l_NoType.Message);
        }

        [Fact]
        public void Stock_GoodValuesAreMergedAndABadValueIsWrittenAtOnce()
        {
            // A real CPU task, used only as the writer for the stock.
            WTCCPUBusy l_WTC = new WTCCPUBusy(doNewINIWatchSRV(), doNewTask("UCSCPUBusyWatch,CPU Busy,20,40,60,True,0,120"), doNewService(), TestEnvironment.OwnerCD);
            // A unique CPU name keeps these records apart from those of other tests, since the
            // queue is read from its very start.
            string l_CPU = "stock-" + Guid.NewGuid().ToString("N");
            // samples of 10 s one after the other (the average of merged samples is weighted by their time)
            DateTime l_Time = DateTime.UtcNow.AddSeconds(-40);
            // The lambda moves the captured l_Time forward on every call. Each sample covers the
            // 10 s up to its end time.
            Func<float, MNTCPUBusy> l_Sample = l_Percent =>
            {
                l_Time = l_Time.AddSeconds(10);
                return new MNTCPUBusy(WatcherTypeCode.UCSWindowsWatcher, new UTCDateTime(l_Time.AddSeconds(-10)), l_CPU, l_Percent, new UTCDateTime(l_Time));
            };
            // Reads from InitialDateTime, which doReadQueue uses without moving it back a second.
            Func<float[]> l_Written = () => doReadQueue(UTCDateTime.InitialDateTime).OfType<MNTCPUBusy>().Where(l_Record => l_Record.CPUName == l_CPU).Select(l_Record => l_Record.BusyPercent_Average).ToArray();

            // The first value is written as it comes; later good values within the interval wait.
            StockMonitor_CPUBusy l_Stock = new StockMonitor_CPUBusy(l_WTC, l_Sample(10f));
            l_Stock.StockAndWrite(l_Sample(20f));
            l_Stock.StockAndWrite(l_Sample(40f));
            // 20 and 40 are good values inside the interval, so only the first value has been
            // written.
            Assert.Equal(new[] { 10f }, l_Written());

            // Good to bad: the merged good values, then the bad one, at once.
            l_Stock.StockAndWrite(l_Sample(95f));
            // The merged value is (20 × 10 s + 40 × 10 s) / 20 s = 30, written before the 95,
            // which is over the CPU condition of 80.
            Assert.Equal(new[] { 10f, 30f, 95f }, l_Written());
        }

        [Fact]
        public void WatchService_UnderTheServiceStandIn_WritesTheRecordsOfItsTasks()
        {
            string l_Seconds = new Random().Next(1000, 9999).ToString();
            // Four task lines: CPU, memory, process, and text log with an interval of 1.
            using (WatchMachine l_Machine = new WatchMachine(
                "UCSCPUBusyWatch,CPU Busy,20,40,60,True,0,120\nUCSMemoryWatch,Memory,20,50,60,True,0,120\n" +
                "UCSProcessWatch,Process,20,21,60,True,0,120\nUCSTextLogWatch,TextLog,20,70,1,True,0,120\n"))
            {
                string l_Logs = TestEnvironment.NewFolder("watchsrv-logs");
                l_Machine.WriteINIFile("UCSCPUBusyWatch.ini", "[WatchIntervalSeconds]\n1\n");
                l_Machine.WriteINIFile("UCSMemoryWatch.ini", "[WatchIntervalSeconds]\n1\n");
                l_Machine.WriteINIFile("UCSProcessWatch.ini", "[ProcessNames]\nsleep,True," + ConvertMethod.String2Base64_UTF8("sleep " + l_Seconds) + ",True,sleep " + l_Seconds + "$,False\n");
                // The text log settings of this machine point at a folder of this test.
                l_Machine.WriteINIFile("UCSTextLogWatch_app.ini", "[FolderPath]\n" + l_Logs + "\n[FileNamePattern]\n^app.*\\.log$\n[TextEncodeType]\nUTF8\n[LineDelimiterType]\nLF\n");
                Process[] l_Sleeps = { Process.Start("sleep", l_Seconds), Process.Start("sleep", l_Seconds) };
                try
                {
                    l_Machine.StartService();
                    // the text log has taken its first look at the folder (lines of files it then knows are not read)
                    Assert.NotEmpty(doWaitFor(() => l_Machine.ReadLog().Where(l_Line => l_Line.MessageCD == 2040).ToArray(), 1));
                    // Written after the service's first look, so these files count as new and are
                    // read in full.
                    File.WriteAllText(Path.Combine(l_Logs, "app1.log"), "ERROR first\n");
                    File.WriteAllText(Path.Combine(l_Logs, "app2.log"), "fine\nERROR second\n");
                    // An Error entry with ERROR in its message, which matches the EventLog
                    // condition.
                    EventLog.WriteEntry("LorWatchService", "ERROR for the service " + l_Seconds, EventLogEntryType.Error, 78);
                    // each kind of record there (a counter writes from its second run on; a processor that is
                    // busy over the condition is written at once, the others with them a moment later)
                    doWaitFor(() =>
                    {
                        MNTBase[] l_Queue = l_Machine.ReadQueue();
                        bool l_AllCPUs = l_Queue.OfType<MNTCPUBusy>().Select(l_CPU => l_CPU.CPUName).Distinct().Count() == Environment.ProcessorCount;
                        return l_AllCPUs ? l_Queue.GroupBy(l_Record => l_Record.GetType()).ToArray() : new IGrouping<Type, MNTBase>[0];
                    }, 6);
                }
                finally
                {
                    // The sleeps are killed and the service is stopped even when the wait fails.
                    foreach (Process l_Sleep in l_Sleeps) l_Sleep.Kill();
                    l_Machine.StopService();
                }

                MNTBase[] l_Records = l_Machine.ReadQueue();
                Assert.Equal(Environment.ProcessorCount, l_Records.OfType<MNTCPUBusy>().Select(l_CPU => l_CPU.CPUName).Distinct().Count());
                Assert.NotEmpty(l_Records.OfType<MNTPhysicalMemory>());
                Assert.NotEmpty(l_Records.OfType<MNTVirtualMemory>());
                // Two started sleeps match the one process line.
                Assert.Equal(2, l_Records.OfType<MNTProcess>().First().ProcessCount);
                Assert.Equal(new[] { "app1.log: ERROR first", "app2.log: ERROR second" }, l_Records.OfType<MNTTextLog>().Select(l_Line => l_Line.TextFileName + ": " + l_Line.LogText).OrderBy(l_Line => l_Line));
                Assert.Equal("ERROR for the service " + l_Seconds, Assert.Single(l_Records.OfType<MNTEventLog>()).Message);
            }
        }

        [Fact]
        public void WatchService_ChecksTheEndpointsWebGateLists()
        {
            // A local HTTP site on a free port, to be the reachable one of the Http endpoints.
            HttpListener l_Site = new HttpListener();
            int l_SitePort = TestEnvironment.GetFreePort();
            l_Site.Prefixes.Add("http://127.0.0.1:" + l_SitePort + "/");
            l_Site.Start();
            // Each request is answered by closing its response. Stop makes GetContext throw, which
            // ends the loop; that exception is swallowed.
            Thread l_Answer = new Thread(() =>
            {
                try
                {
                    while (true) l_Site.GetContext().Response.Close();
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true };
            l_Answer.Start();
            try
            {
                using (WatchMachine l_Machine = new WatchMachine("UCSPingWatch,Ping,20,10,60,True,0,120\nUCSHttpWatch,Http,20,11,60,True,0,120\nUCSTCPPortWatch,TCPPort,20,12,60,True,0,120\n"))
                {
                    foreach (string l_Type in new[] { "Ping", "Http", "TCPPort" })
                    {
                        // Every watch type gets the same location type as the third field of the
                        // endpoint lines, CheckCount 2 and 10 ms between retries; RetryCount is
                        // left at its default.
                        l_Machine.WriteINIFile("UCS" + l_Type + "Watch.ini", "[WatchLocationType]\n1002\n[CheckCount]\n2\n[RetryIntervalMilliSeconds]\n10\n");
                    }
                    // Two ping endpoints, a live and a dead HTTP site (a free port with no
                    // listener), and a TCP port on the live site's port.
                    l_Machine.StartWebGate(
                        "Endpoint=OWNER-0001,100,1002,NODE-0001,ping address,127.0.0.1\n" +
                        "Endpoint=OWNER-0001,100,1002,NODE-0001,ping name,localhost\n" +
                        "Endpoint=OWNER-0001,200,1002,NODE-0001,site,http://127.0.0.1:" + l_SitePort + "/\n" +
                        "Endpoint=OWNER-0001,200,1002,NODE-0001,no site,http://127.0.0.1:" + TestEnvironment.GetFreePort() + "/\n" +
                        "Endpoint=OWNER-0001,300,1002,NODE-0001,port,\"/TCPPortWatch/,127.0.0.1,100," + l_SitePort + "\"\n");
                    try
                    {
                        l_Machine.StartService();
                        // Waits for five records: two ping, two HTTP and one TCP port.
                        doWaitFor(() => l_Machine.ReadQueue().Where(l_Record => l_Record is MNTPing || l_Record is MNTHttp || l_Record is MNTTCPPort).ToArray(), 5);
                    }
                    finally
                    {
                        l_Machine.StopService();
                    }

                    MNTBase[] l_Records = l_Machine.ReadQueue();
                    // Each record becomes "display successes/failures", sorted, so the order in
                    // which the records were written does not matter.
                    Assert.Equal(new[] { "ping address 2/0", "ping name 2/0" }, l_Records.OfType<MNTPing>().Select(l_Ping => l_Ping.ForDisplayEndpoint + " " + l_Ping.SuccessCount + "/" + l_Ping.FailCount).OrderBy(l_Text => l_Text));
                    // the site that is not there is tried in both rounds (RetryCount 1)
                    Assert.Equal(new[] { "no site 0/4", "site 2/0" }, l_Records.OfType<MNTHttp>().Select(l_Http => l_Http.ForDisplayEndpoint + " " + l_Http.SuccessCount + "/" + l_Http.FailCount).OrderBy(l_Text => l_Text));
                    Assert.Equal(new[] { "port 2/0" }, l_Records.OfType<MNTTCPPort>().Select(l_Port => l_Port.ForDisplayEndpoint + " " + l_Port.SuccessCount + "/" + l_Port.FailCount));
                }
            }
            finally
            {
                // Stopping the listener also ends the answering thread.
                l_Site.Stop();
            }
        }

        /// <summary>
        /// Watches the TCP ports of 127.0.0.1 as one owner's endpoints; returns their records.
        /// </summary>
        private static MNTTCPPort[] doWatchTCPPorts(params int[] inPorts)
        {
            UTCDateTime l_Start = UTCDateTime.NowDateTime;
            // One display name is shared by all the endpoints of this call, so their records can
            // be picked from the queue.
            string l_Display = "port-" + Guid.NewGuid().ToString("N");
            EndpointOwner l_Owner = new EndpointOwner("OWNERID-" + TestEnvironment.OwnerCD, TestEnvironment.OwnerCD);
            foreach (int l_Port in inPorts)
            {
                l_Owner.AddAddress("NODEID-01", l_Display, new TCPPortInfo { FQDN = "127.0.0.1", PortType = TCPPortInfo.PortTypeCode.TCP, PortNumber = l_Port }, DNSRecoveryTypeCode.NoRecovery, CheckMethod.CheckFQDNTypeCode.AllIP);
            }
            WTCTCPPort l_WTC = new WTCTCPPort(doNewINIWatchSRV(), doNewTask("UCSTCPPortWatch,TCP Port,20,12,60,True,0,120"), new INITCPPortWatch(), l_Owner, doNewService(), TestEnvironment.OwnerCD);
            // Initialize must come before Watch, and Finally after it; the records are read only
            // once the task has ended.
            l_WTC.Initialize();
            Assert.Equal(0, l_WTC.Watch());
            l_WTC.Finally();
            return doReadQueue(l_Start).OfType<MNTTCPPort>().Where(l_Record => l_Record.ForDisplayEndpoint == l_Display).ToArray();
        }

        /// <summary>
        /// The watch service as its program makes it, its log in a folder of this test.
        /// </summary>
        private static UCSWatchSRVBase doNewService()
        {
            // Each call makes a new service object; the fixed ServiceName is what the service is
            // known by.
            UCSWatchSRVBase l_Service = new UCSWatchSRVBase(UCSEnvironments.SystemCD, new UCSResource("UCSWatchSRV"));
            l_Service.ServiceName = "UCSWatchSRV";
            // A unique module name gives each service its own BRG log folder, which the ExeTask
            // test reads by this name.
            l_Service.BRGLogWriter.ModuleName = "WatchTests-" + Guid.NewGuid().ToString("N");
            return l_Service;
        }

        private static INIWatchSRV doNewINIWatchSRV()
        {
            // A new folder on every call, so no two workers share their INIWatchSRV settings.
            return new INIWatchSRV(TestEnvironment.NewFolder("watchsrv"));
        }

        /// <summary>
        /// One line of UCSWatchTasks.ini [WatchTasks], read as the service reads it.
        /// </summary>
        private static INIWatchTask doNewTask(string inCSVString)
        {
            // The line is parsed against a fresh INIWatchTasks, so parsing errors surface here, as
            // BadTaskDefinitions relies on.
            return new INIWatchTask(doNewINIWatchSRV().INIWatchTasks, inCSVString);
        }

        /// <summary>
        /// One run of the task, as the service's monitor tick starts it, to its end.
        /// </summary>
        private static void doRun(WorkerInstance inWorkerInstance)
        {
            // Knock starts one run; the poll yields an empty array while the worker runs and one
            // element once it has stopped.
            inWorkerInstance.Knock();
            doWaitFor(() => inWorkerInstance.IsRunning ? new object[0] : new object[1], 1);
        }

        private static T[] doWaitFor<T>(Func<T[]> inRead, int inCount)
        {
            // Every wait ends after 30 s at most. The last read is returned even when it is short,
            // and the caller's assertions then fail on it. For a count of 2, reads of none, one
            // and two items return after about 400 ms.
            DateTime l_Until = DateTime.UtcNow.AddSeconds(30);
            T[] l_Items = inRead();
            while (l_Items.Length < inCount && DateTime.UtcNow < l_Until)
            {
                Thread.Sleep(200);
                l_Items = inRead();
            }
            return l_Items;
        }

        /// <summary>
        /// The records of the owner's queue that occurred from inStart on.
        /// </summary>
        private static MNTBase[] doReadQueue(UTCDateTime inStart)
        {
            // InitialDateTime is used as is. Any other start is moved one second earlier, so
            // records stamped up to a second before it still count.
            DateTime l_From = inStart.DateTime == UTCDateTime.InitialDateTime.DateTime ? inStart.DateTime : inStart.DateTime.AddSeconds(-1);
            DirectoryInfo l_Queue = new DirectoryInfo(Path.Combine(INISystem.PoolFolderPath, TestEnvironment.OwnerCD, UCSEnvironments.PoolQueueFolderName));
            // A queue folder that does not exist yet means no records, not an error.
            if (!l_Queue.Exists) return new MNTBase[0];
            // Files are read in name order, and their records in file order.
            return l_Queue.GetFiles("*.ucsmonitor").OrderBy(l_File => l_File.Name).SelectMany(l_File => MNTBase.GetUCSMonitorFile(l_File.FullName))
                .Where(l_Record => l_Record.OccurredTime.DateTime >= l_From).ToArray();
        }

        /// <summary>
        /// Every record of the BRG logs in the folder (a module's log folder).
        /// </summary>
        private static BRGLogRecord[] doReadLog(string inFolder)
        {
            List<BRGLogRecord> l_Records = new List<BRGLogRecord>();
            foreach (string l_File in Directory.GetFiles(inFolder))
            {
                BRGLogReader l_Reader = new BRGLogReader(l_File);
                // Pages are read from 1 on until EOF, so page 1 is read even when it is also the
                // last. Directory.GetFiles throws on a missing folder, which ReadLog catches.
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
        /// One text log target (UCSTextLogWatch_&lt;name&gt;.ini, UTF-8, LF lines) and the text log
        /// watch over it; disposing ends the watch and removes the target.
        /// </summary>
        private sealed class TextLogTarget : IDisposable
        {
            private readonly string m_Folder;
            private readonly string m_INIFilePath;
            /// <summary>
            /// Set at construction; WaitForLines reads the queue from this time on.
            /// </summary>
            private readonly UTCDateTime m_Start = UTCDateTime.NowDateTime;
            private readonly WTCTextLog m_WTC;

            public TextLogTarget(string inFolder, string inKeys)
            {
                m_Folder = inFolder;
                // The INI file name carries the folder's last path segment.
                m_INIFilePath = Path.Combine(INISystem.INIFileFolderPath, "UCSTextLogWatch_" + Path.GetFileName(inFolder) + ".ini");
                // Fixed keys for the folder, UTF-8 and LF, followed by the caller's keys.
                File.WriteAllText(m_INIFilePath, "[FolderPath]\n" + inFolder + "\n[TextEncodeType]\nUTF8\n[LineDelimiterType]\nLF\n" + inKeys);
                m_WTC = new WTCTextLog(doNewINIWatchSRV(), doNewTask("UCSTextLogWatch,TextLog,20,70,60,True,0,120"), doNewService(), TestEnvironment.OwnerCD);
                m_WTC.Initialize();
            }

            /// <summary>
            /// One run of the task, waited for (the worker threads take the target from a queue).
            /// </summary>
            public void Watch()
            {
                m_WTC.Watch();
                // Watch only queues the target for the worker threads; the 2.5 s sleep lets them
                // finish before the test goes on.
                Thread.Sleep(2500);
            }

            public string[] WaitForLines(int inCount)
            {
                // Only records from this target's folder count, as "file: line".
                return doWaitFor(() => doReadQueue(m_Start).OfType<MNTTextLog>().Where(l_Record => l_Record.TextFileFolderPath == m_Folder)
                    .Select(l_Record => l_Record.TextFileName + ": " + l_Record.LogText).ToArray(), inCount);
            }

            public void Dispose()
            {
                // The task is ended before its INI file is deleted.
                m_WTC.Finally();
                File.Delete(m_INIFilePath);
            }
        }

        /// <summary>
        /// A machine of its own for UCSWatchSRV (registry, Bridge root, UCS root, the Leading service's
        /// standby file), the agent A001 (OWNER-0001, NODE-0001) whose WebGate is the stand-in on a free
        /// port, the service defined for the service-manager stand-in; the event log is this process's.
        /// Disposing stops what the test started, by process id.
        /// </summary>
        private sealed class WatchMachine : IDisposable
        {
            private const string c_Password = "secret-A001";
            /// <summary>
            /// Every path of this machine lies under this folder.
            /// </summary>
            private readonly string m_Folder = TestEnvironment.NewFolder("watchsrv-machine");
            private readonly Dictionary<string, string> m_Environment;
            /// <summary>
            /// Chosen before anything starts, because the agent INI written in the constructor
            /// already names this port.
            /// </summary>
            private readonly int m_WebGatePort = TestEnvironment.GetFreePort();
            private readonly WindowsServices.ServiceController m_Controller;
            /// <summary>
            /// Null until StartWebGate runs; Dispose checks for this.
            /// </summary>
            private Process m_WebGate;

            public WatchMachine(string inWatchTasks)
            {
                // Builds the machine folder and returns its environment values, of which
                // MONO_REGISTRY_PATH is used in StartService.
                m_Environment = TestEnvironment.NewMachine(m_Folder);
                // The agent settings name the WebGate at the chosen port. The password is encoded
                // with CryptoP2 keyed by the agent INI file name, while StartWebGate hands the
                // WebGate the same password unencoded.
                WriteINIFile("UCSAgentENV.ini", "[FileVersion]\n010001\n[OwnerID]\nOWNER-0001\n[OwnerCD]\nA001\n[NodeID]\nNODE-0001\n" +
                    "[WebGate]\n127.0.0.1," + m_WebGatePort + "\n[WebServicePassword]\n" + new CryptoP2(INIAgentENV.c_FileName).Encode(c_Password) + "\n");
                WriteINIFile("UCSAgentENV_WebService.ini", "[WebServiceRetryCount]\n0\n");
                WriteINIFile("UCSWatchSRV.ini", "[ServiceStartWaitSeconds_Quick]\n0\n[ServiceWatchIntervalSeconds]\n1\n");
                WriteINIFile("UCSWatchTasks.ini", "[WatchTasks]\n" + inWatchTasks);
                // The error conditions written by the static constructor are copied into this
                // machine.
                WriteINIFile(INIDefineUp.c_FileName, File.ReadAllText(Path.Combine(INISystem.INIFileFolderPath, INIDefineUp.c_FileName)));
                Directory.CreateDirectory(Path.Combine(m_Folder, "ucs", "Pool"));
                // An empty ready file in the machine's Pool folder, the standby file named in the
                // class summary.
                File.WriteAllText(Path.Combine(m_Folder, "ucs", "Pool", "UTC20240101000000_" + Guid.NewGuid().ToString("N").ToUpper() + ".ucsstandbycnt_ready"), string.Empty);
                string l_Services = Path.Combine(m_Folder, "services");
                Directory.CreateDirectory(l_Services);
                // The service definition points at the built UCSWatchSRV.exe.
                File.WriteAllText(Path.Combine(l_Services, "UCSWatchSRV.ini"), "DisplayName=UCS Watch Service\nProgram=" + Path.Combine(TestEnvironment.RepoFolder, "bin", "UCSWatchSRV.exe") + "\n");
                // These environment variables replace any values an earlier test set in this
                // process.
                Environment.SetEnvironmentVariable("LORREVIA_SERVICES", l_Services);
                Environment.SetEnvironmentVariable("LORREVIA_SERVICES_RUN", Path.Combine(m_Folder, "run"));
                // The controller finds the service by the DisplayName of the definition above.
                m_Controller = new WindowsServices.ServiceController("UCS Watch Service");
            }

            public void WriteINIFile(string inName, string inText)
            {
                // Files go into the machine's root/INIFile/UCS folder, not the in-process INI
                // folder.
                File.WriteAllText(Path.Combine(m_Folder, "root", "INIFile", "UCS", inName), inText);
            }

            /// <summary>
            /// The WebGate stand-in knowing the owner and node, with the given endpoint lines.
            /// </summary>
            public void StartWebGate(string inEndpoints)
            {
                string l_Settings = Path.Combine(m_Folder, "webgate.ini");
                File.WriteAllText(l_Settings, "Listen=127.0.0.1:" + m_WebGatePort + "\nOwner=A001,OWNER-0001," + c_Password + "\nNode=OWNER-0001,NODE-0001\n" + inEndpoints);
                // The WebGate runs under mono with its settings file as the one argument.
                ProcessStartInfo l_Info = new ProcessStartInfo("mono", "\"" + Path.Combine(TestEnvironment.RepoFolder, "bin", "WebGate.exe") + "\" \"" + l_Settings + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                };
                m_WebGate = Process.Start(l_Info);
                // Blocks until the first output line, which must say listening, so the WebGate is
                // ready before the service starts.
                Assert.Contains("listening", m_WebGate.StandardOutput.ReadLine());
                // Reads the rest of the output in the background, so the pipe cannot fill and
                // stall the WebGate.
                m_WebGate.StandardOutput.ReadToEndAsync();
            }

            /// <summary>
            /// Starts the service through the stand-in, which hands on this process's environment:
            /// the machine's registry for the while.
            /// </summary>
            public void StartService()
            {
                string l_Registry = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
                // The machine's registry is set only for the Start call and restored in finally.
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", m_Environment["MONO_REGISTRY_PATH"]);
                try
                {
                    m_Controller.Start(new[] { "QuickStart" });
                }
                finally
                {
                    Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", l_Registry);
                }
            }

            /// <summary>
            /// Stops the service and waits for its end (its lock file gone); a service that does not end is killed.
            /// </summary>
            public void StopService()
            {
                // Stop is sent only to a running service.
                if (m_Controller.Status == System.ServiceProcess.ServiceControllerStatus.Running) m_Controller.Stop();
                string l_Lock = Path.Combine(m_Folder, "run", "UCSWatchSRV.lock");
                // Waits up to 100 × 100 ms = 10 s for the lock file to go.
                for (int l_Wait = 0; l_Wait < 100 && File.Exists(l_Lock); l_Wait++) Thread.Sleep(100);
                // The lock file holds the service's process id, and that process is killed.
                if (File.Exists(l_Lock)) Process.GetProcessById(int.Parse(File.ReadAllText(l_Lock).Trim())).Kill();
            }

            public MNTBase[] ReadQueue()
            {
                // A001 is the owner code written into this machine's agent INI.
                string l_Queue = Path.Combine(m_Folder, "ucs", "Pool", "A001", "Queue");
                if (!Directory.Exists(l_Queue)) return new MNTBase[0];
                // No time filter is applied, since this machine's queue holds only this test's
                // records.
                return Directory.GetFiles(l_Queue, "*.ucsmonitor").OrderBy(l_File => l_File).SelectMany(l_File => MNTBase.GetUCSMonitorFile(l_File)).ToArray();
            }

            /// <summary>
            /// The service's log; empty while it is not there or a line is half written.
            /// </summary>
            public BRGLogRecord[] ReadLog()
            {
                try
                {
                    // Any failure to read, a missing folder or a half-written line, gives an empty
                    // result, so doWaitFor simply polls again.
                    return doReadLog(Path.Combine(m_Folder, "root", "Log", "UCS", "UCSWatchSRV"));
                }
                catch (Exception)
                {
                    return new BRGLogRecord[0];
                }
            }

            public void Dispose()
            {
                // The service is stopped first; the WebGate is killed only if it was started and
                // is still running.
                StopService();
                if (m_WebGate != null && !m_WebGate.HasExited) m_WebGate.Kill();
            }
        }
    }
}
