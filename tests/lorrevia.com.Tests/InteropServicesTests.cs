/*
 * Calls the interop-services library the way an outside program would, against an agent set up
 * once by the static constructor. The static constructor points the UCS root at the shared test
 * base folder in the registry and saves the agent's owner as A001. Each test then checks a visible
 * effect: error records queued in an owner's pool folder, a mail file, the service-watch settings,
 * or saved file-removal rules. Settings that a test switches on for one check are put back in a
 * finally block, so later tests see the default.
 */
using System;
using System.IO;
using System.Linq;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.InteropServices;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Watch;
using Microsoft.Win32;
using Xunit;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// UCSInteropServices (022) as a customer's program calls it, on this test machine's agent (owner A001).
    /// </summary>
    public class InteropServicesTests
    {
        /// <summary>
        /// Runs once, before the first test of the class.
        /// </summary>
        static InteropServicesTests()
        {
            TestEnvironment.Ensure();
            using (RegistryKey l_Key = Registry.LocalMachine.CreateSubKey(@"Software\Bridge\UCS"))
            {
                l_Key.SetValue("UCSRootFolderPath", Path.Combine(TestEnvironment.BaseFolder, "ucs"));
            }
            INIAgentENV.OwnerID = "OWNERID-A001";
            INIAgentENV.OwnerCD = "A001";
            // Saves the owner ID and code that the library stamps on records written for this
            // agent.
            INIAgentENV.Save();
        }

        [Fact]
        public void Message_WritesAnErrorRecordForThisOwner_AndRefusesAForeignOwnerUnlessUniversal()
        {
            // The pool queue folder of owner A001.
            string l_Queue = Path.Combine(INISystem.PoolFolderPath, "A001", UCSEnvironments.PoolQueueFolderName);
            Message.WriteErrorMessage("interop: backup failed");
            // Every queue file is parsed, and the record is picked by its text so that records
            // already in the queue do not matter.
            MNTErrorMessage l_Record = Directory.GetFiles(l_Queue).SelectMany(MNTBase.GetUCSMonitorFile).OfType<MNTErrorMessage>()
                .Single(r => r.MessageText == "interop: backup failed");
            Assert.Equal("OWNERID-A001", l_Record.NotificationOwnerID);

            // Writing for an owner other than the agent's own is refused by default.
            Assert.Throws<UserException>(() => Message.WriteErrorMessage("OWNERID-I022", "I022", "foreign"));
            // With the universal-owner flag set, the same call succeeds. The flag is cleared in
            // finally so other tests keep the default.
            INIAgentENV.IsUniversalOwner = true;
            try
            {
                Message.WriteErrorMessage("OWNERID-I022", "I022", "foreign");
            }
            finally
            {
                INIAgentENV.IsUniversalOwner = false;
            }
            // The foreign owner's record lands in that owner's own queue folder.
            Assert.NotEmpty(Directory.GetFiles(Path.Combine(INISystem.PoolFolderPath, "I022", UCSEnvironments.PoolQueueFolderName)));
        }

        [Fact]
        public void Mail_WritesAMailFileWhenSMTPIsOn_AndIsRefusedWhenOff()
        {
            string l_Attachment = Path.Combine(TestEnvironment.NewFolder("mail"), "report.txt");
            File.WriteAllText(l_Attachment, "report");
            // With SMTP switched off, Send is refused before any file is written.
            INIConditionSRV.INIInstance.UseSMTP = false;
            Assert.Throws<UserException>(() => Mail.Send("from@example.com", new[] { "a@example.com" }, new string[0], new string[0], "s", "b"));

            INIConditionSRV.INIInstance.UseSMTP = true;
            // Existing mail files are listed first, so that Except below isolates the one file
            // this call adds.
            string[] l_Before = Directory.Exists(INISystem.MailFolderPath) ? Directory.GetFiles(INISystem.MailFolderPath) : new string[0];
            Mail.Send("from@example.com", new[] { "a@example.com", "b@example.com" }, new string[0], new string[0], "Disk full", "body", new[] { l_Attachment });
            string l_MailFile = Directory.GetFiles(INISystem.MailFolderPath, "*" + MailFile.c_FileExtension).Except(l_Before).Single();
            Assert.True(new FileInfo(l_MailFile).Length > 0);
        }

        [Fact]
        public void WatchService_AddsAServiceOfTheServiceManager_RefusesAnUnknownOne_AndRemovesIt()
        {
            string l_Services = TestEnvironment.NewFolder("interop-services");
            // A minimal service definition; the name the test uses matches the file name.
            File.WriteAllText(Path.Combine(l_Services, "LorWatched.ini"), "DisplayName=Lor Watched\nProgram=/bin/true\n");
            string l_Saved = Environment.GetEnvironmentVariable("LORREVIA_SERVICES");
            // Points the service lookup at the test folder; the old value is restored in finally.
            Environment.SetEnvironmentVariable("LORREVIA_SERVICES", l_Services);
            try
            {
                WatchService.AddWatchService("LorWatched");
                // A name with no definition file is refused.
                Assert.Throws<UserException>(() => WatchService.AddWatchService("LorMissing"));
                // Refresh re-reads the watch settings from disk before each check.
                INIServiceWatch.Refresh();
                Assert.True(INIServiceWatch.FindServiceName("LorWatched"));

                // Removal is given the name in lower case, and the entry still disappears, so the
                // match ignores case.
                WatchService.RemoveWatchService("lorwatched");
                INIServiceWatch.Refresh();
                Assert.False(INIServiceWatch.FindServiceName("LorWatched"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("LORREVIA_SERVICES", l_Saved);
            }
        }

        [Fact]
        public void RemoveFileWatcher_SavesAnApplicationsRules_AndRemoveApplicationTakesThemOut()
        {
            var l_Watcher = new RemoveFileWatcher("INTEROPAPP");
            l_Watcher.INIRemoveFileList.Add(new INIRemoveFile("True,/var/tmp/interop,*.log,False,False,24"));
            l_Watcher.INIRemoveFileList.Add(new INIRemoveFile("True,/var/tmp/interop2,*.tmp,True,False,48"));
            l_Watcher.Save();
            // A new instance reads what Save wrote, giving both rules.
            Assert.Equal(2, new RemoveFileWatcher("INTEROPAPP").INIRemoveFileList.Count);

            l_Watcher.RemoveApplication();
            // After RemoveApplication, a fresh read finds no rules for the application.
            Assert.Empty(new RemoveFileWatcher("INTEROPAPP").INIRemoveFileList);
        }
    }
}
