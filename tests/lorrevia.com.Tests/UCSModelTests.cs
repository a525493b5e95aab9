/*
 * Exercises the UCS model on the temporary machine that TestEnvironment builds: records, mail and
 * webhook files are saved under owner folders of the UCS root and read back, settings are
 * exported, imported and backed up in the INI folder, and JSON, message texts, error conditions
 * and flags are checked. The static constructor calls EnsureUCS before any test runs, so the UCS
 * root and this node's agent settings (owner A001, web service password) are in place. Agent
 * settings are static state shared by every test in the process. Tests that change them restore
 * the old value in a finally block, and the assembly runs tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Json;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Resource;
using Microsoft.Win32;
using Xunit;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// The UCS model on the test machine: the UCS root folder is set in the registry value the
    /// code reads (HKLM\Software\Bridge\UCS\UCSRootFolderPath), and this node's agent settings
    /// are written once through INIAgentENV.
    /// </summary>
    public class UCSModelTests
    {
        /// <summary>
        /// Records created here with null owner arguments are expected under this owner code's
        /// folders, because EnsureUCS wrote it into the agent settings.
        /// </summary>
        private const string c_OwnerCD = TestEnvironment.OwnerCD;
        private static readonly string s_UCSRootFolder;

        /// <summary>
        /// Runs before the first test of the class. EnsureUCS must come before any UCS call, and it
        /// does nothing if another test class has already run it.
        /// </summary>
        static UCSModelTests()
        {
            TestEnvironment.EnsureUCS();
            s_UCSRootFolder = TestEnvironment.UCSRootFolder;
        }

        /// <summary>
        /// Saves one record of every kind and checks that each comes back from the owner queue with
        /// the same type and encoding.
        /// </summary>
        [Fact]
        public void MonitorRecords_OfEveryType_GoToTheOwnerQueueAndReadBackEqual()
        {
            // One timestamp is shared by the records so each one encodes the same value it is
            // compared against later.
            UTCDateTime l_Now = UTCDateTime.NowDateTime;
            var l_TCPPortInfo = new TCPPortInfo { FQDN = "db.example", PortType = TCPPortInfo.PortTypeCode.TCP, PortNumber = 1433 };
            // Seven fields filled by index. EventLogData is built from this array's
            // Base64Extension.
            var l_EventLog = new BSTRX(7) { [0] = "Application", [1] = l_Now.SaveDateTimeWithMillisec, [2] = "30", [3] = "App", [4] = "1000", [5] = "failed", [6] = "host" };
            var l_Records = new List<MNTBase>
            {
                new MNTPing(WatcherTypeCode.UCSPingWatcher, null, null, null, "web", "10.0.0.1", 3, 1, 1, 9, 4, "lost 1"),
                new MNTHttp(WatcherTypeCode.UCSHttpWatcher, null, null, null, "site", "http://site/", 2, 0, 10, 20, 15, "ok"),
                new MNTTCPPort(WatcherTypeCode.UCSTCPPortWatcher, null, null, null, "db", l_TCPPortInfo, 1, 0, 3, 3, 3, "ok"),
                new MNTAzureInstance(WatcherTypeCode.UCSIntelligence, null, null, null, "svc", "role", AzureDeploymentSlotTypeCode.Production, 2, 1, new MNTAzureInstanceInfo[0], new MNTAzureInstanceInfo[0]),
                new MNTVMWatch_Azure(WatcherTypeCode.UCSIntelligence, null, null, null, "svc", "role", "dep", (VMWatchStatusCode)200, "Running", false),
                new MNTVMWatch_Amazon(WatcherTypeCode.UCSIntelligence, null, null, null, "ap-northeast-1", "i-0123", (VMWatchStatusCode)100, "running", true),
                new MNTEventLog(WatcherTypeCode.EventLog_Watch, new EventLogData(l_EventLog.Base64Extension), true, false),
                new MNTService(WatcherTypeCode.UCSWindowsWatcher, "svc", "Service", System.ServiceProcess.ServiceControllerStatus.Stopped),
                new MNTProcess(WatcherTypeCode.UCSWindowsWatcher, "proc", 2, "Proc"),
                new MNTDiskSpace(WatcherTypeCode.UCSWindowsWatcher, "/", "root", 1000, 400, l_Now),
                new MNTDiskBusy(WatcherTypeCode.UCSWindowsWatcher, l_Now, "sda", 12.5f, l_Now),
                new MNTCPUBusy(WatcherTypeCode.UCSWindowsWatcher, l_Now, "0", 50f, l_Now),
                new MNTPhysicalMemory(WatcherTypeCode.UCSWindowsWatcher, l_Now, 2048, 1024, l_Now),
                new MNTVirtualMemory(WatcherTypeCode.UCSWindowsWatcher, l_Now, 4096, 1024, l_Now),
                new MNTNetwork(WatcherTypeCode.UCSWindowsWatcher, l_Now, "eth0", 1000000, 10f, 20f, l_Now),
                new MNTTextLog(WatcherTypeCode.UCSWindowsWatcher, "/var/log", "app.log", "app", "ERROR x", true),
                new MNTDBSpace(WatcherTypeCode.UCSDBMonitor, null, "DB1", 100, 80, 60),
                new MNTDBQuery(WatcherTypeCode.UCSDBMonitor, null, "DB1", "Q1", "select 1", 1, 5, "ok"),
                new MNTErrorMessage(WatcherTypeCode.UCSCommand, "error text"),
                new MNTWarningMessage(WatcherTypeCode.UCSCommand, "warning text"),
                new MNTInformationMessage(WatcherTypeCode.UCSCommand, "information text"),
                new MNTDummy(WatcherTypeCode.UCSWindowsWatcher),
                new MNTOperation(MNTOperation.FunctionCode.ChangeNotification, WatcherTypeCode.UCSCommand, new[] { "True", "False", "False" }),
                new MNTCustom0(WatcherTypeCode.UCSCommand, l_Now, l_Now, "order", "key", "value", "k1", "k2", "k3", "k4", "k5", MNTCustomBase.CustomStatusCode.Warning, "CW01", 3f, 1f, 5f),
                new MNTCustom1(WatcherTypeCode.UCSWindowsWatcher, null, null, null, l_Now, l_Now, "order", "key", "value", "k1", "k2", "k3", "k4", "k5", MNTCustomBase.CustomStatusCode.Good, "CW02", 3f, 1f, 5f, MNTCustom1.GraphTypeCode.Rate),
            };

            // Owner arguments left null must still end in c_OwnerCD's queue, which the read below
            // depends on.
            foreach (MNTBase l_Record in l_Records) l_Record.SaveUCSMonitorFile();

            string l_Queue = Path.Combine(s_UCSRootFolder, "Pool", c_OwnerCD, "Queue");
            var l_Read = new Dictionary<string, MNTBase>();
            // Every file in the queue is read, including files other tests saved there. Keying by
            // RecID keeps those extra records from breaking the lookups.
            foreach (FileInfo l_File in new DirectoryInfo(l_Queue).GetFiles())
            {
                // The file name is the failure message. The stamp read here is not used.
                Assert.True(MNTBase.IsMonitorFile(l_File, out UTCDateTime l_Stamp), l_File.Name);
                // One file may hold several records. A repeated RecID keeps the last one read.
                foreach (MNTBase l_Record in MNTBase.GetUCSMonitorFile(l_File.FullName)) l_Read[l_Record.RecID] = l_Record;
            }
            // Counts the distinct record types against the enum's member count, so the coverage of
            // the list is checked, not only the round trip.
            Assert.Equal(Enum.GetValues(typeof(MonitorRecTypeCode)).Length, l_Records.Select(l_Record => l_Record.MonitorRecType).Distinct().Count());
            foreach (MNTBase l_Record in l_Records)
            {
                // Throws KeyNotFoundException if a saved record was not found in any queue file.
                MNTBase l_Back = l_Read[l_Record.RecID];
                Assert.Equal(l_Record.GetType(), l_Back.GetType());
                // EncodeString compares the whole serialized content, not only the class.
                Assert.Equal(l_Record.EncodeString, l_Back.EncodeString);
            }
        }

        [Fact]
        public void MonitorRecord_WithoutOwnerCD_IsRefused()
        {
            // An explicit empty OwnerCD is given. Construction succeeds, and the refusal is
            // expected only at save.
            var l_Record = new MNTErrorMessage(WatcherTypeCode.UCSCommand, "OWNERID-X", string.Empty, "text");
            var l_Error = Assert.Throws<UserException>(() => l_Record.SaveUCSMonitorFile());
            Assert.Equal("OwnerCD is Empty!", l_Error.Message);
        }

        /// <summary>
        /// An export checks against this node's password: it imports here and is refused when the
        /// password differs.
        /// </summary>
        [Fact]
        public void SettingsExport_ImportsBackOnThisNode_AndIsRefusedOnAnother()
        {
            string l_INIFolder = UCSEnvironments.BRGEnvironments.INIFileFolderPath;
            string l_Setting = Path.Combine(l_INIFolder, "UCSPingWatch.ini");
            File.WriteAllText(l_Setting, "[WatchIntervalSeconds]\n30\n");
            // NewFolder adds a GUID, so each run writes a fresh export file.
            string l_ExportPath = Path.Combine(TestEnvironment.NewFolder("export"), "UCSExportFile.ini");

            var l_Export = new INIExportFile(l_ExportPath);
            // Export collects the settings and Save writes them to the path. Both are needed
            // before the file can be read back.
            l_Export.Export();
            l_Export.Save();
            // Deleting the setting proves the import recreates it.
            File.Delete(l_Setting);

            Assert.Equal(INIFileImportResult.Success, new INIExportFile(l_ExportPath).Import());
            // Line endings are normalized because the import may write CRLF.
            Assert.Equal("[WatchIntervalSeconds]\n30\n", File.ReadAllText(l_Setting).Replace("\r\n", "\n"));

            string l_Password = INIAgentENV.WebServicePassword;
            INIAgentENV.WebServicePassword = "another-node";
            try
            {
                Assert.Equal(INIFileImportResult.InvalidHashValue, new INIExportFile(l_ExportPath).Import());
            }
            finally
            {
                // Restored so later tests see this node's password again.
                INIAgentENV.WebServicePassword = l_Password;
            }
        }

        [Fact]
        public void SettingsImport_ThatDoesNotDecode_KeepsTheCurrentSettings()
        {
            string l_Setting = Path.Combine(UCSEnvironments.BRGEnvironments.INIFileFolderPath, "UCSPingWatch.ini");
            File.WriteAllText(l_Setting, "[WatchIntervalSeconds]\n30\n");
            // Exports the settings as strings without writing a file.
            string[] l_Attachments = INIExportFileBase.ExportINIFileStrings();

            string l_Password = INIAgentENV.WebServicePassword;
            INIAgentENV.WebServicePassword = "another-node";
            try
            {
                // Strings exported under the original password are expected to fail decoding once
                // it has changed.
                Assert.Equal(INIFileImportResult.DecodeError, INIExportFileBase.ImportINIFileStrings(l_Attachments));
            }
            finally
            {
                INIAgentENV.WebServicePassword = l_Password;
            }
            Assert.Equal("[WatchIntervalSeconds]\n30\n", File.ReadAllText(l_Setting));
        }

        [Fact]
        public void SettingsBackup_WithANonINIFile_RestoresTheMissingSettingOnly()
        {
            string l_INIFolder = UCSEnvironments.BRGEnvironments.INIFileFolderPath;
            string l_Setting = Path.Combine(l_INIFolder, "UCSPingWatch.ini");
            string l_Note = Path.Combine(l_INIFolder, "note.txt");
            File.WriteAllText(l_Setting, "[WatchIntervalSeconds]\n30\n");
            File.WriteAllText(l_Note, "note");
            // The backup goes under a fresh GUID folder.
            var l_Backup = new BackupMethod(l_INIFolder, Path.Combine(TestEnvironment.NewFolder("backup"), "Backup"));
            l_Backup.BackupFiles();
            File.Delete(l_Setting);
            File.Delete(l_Note);

            // Two files were deleted but the count is 1: only UCSPingWatch.ini is expected back,
            // not note.txt.
            Assert.Equal(1, l_Backup.RestoreFiles());
            Assert.Equal("[WatchIntervalSeconds]\n30\n", File.ReadAllText(l_Setting));
        }

        [Fact]
        public void MailAndWebHookFiles_AreQueuedUnderTheOwner_AndReadBack()
        {
            // One To entry holds two addresses separated by "; ".
            var l_Mail = new MailFile(c_OwnerCD, "ucs@example", new[] { "a@example; b@example" }, new string[0], new string[0], "Subject", "Body");
            l_Mail.Save();
            // A saved mail is expected at Mail/<OwnerCD>/<MailID>.ucsmail.
            string l_MailPath = Path.Combine(s_UCSRootFolder, "Mail", c_OwnerCD, l_Mail.MailID + ".ucsmail");
            Assert.True(File.Exists(l_MailPath));
            var l_MailBack = new MailFile(l_MailPath);
            // On reading back, the single entry comes out as two addresses.
            Assert.Equal(new[] { "a@example", "b@example" }, l_MailBack.Tos);
            Assert.Equal("Body", l_MailBack.Body);

            var l_Hook = new WebHookFile("OWNERID-A001", c_OwnerCD, "Owner", "MN1", "MNCD", "MND1", WebHookFile.WebHookTypeCode.Slack, "slack.hook", "0110-010-A", "Subject", "Body", "C1");
            l_Hook.Save();
            // A Slack webhook file is expected with the prefix "S_" before its ID.
            string l_HookPath = Path.Combine(s_UCSRootFolder, "WebHook", c_OwnerCD, "S_" + l_Hook.WebHookID + ".ucswebhook");
            Assert.True(File.Exists(l_HookPath));
            var l_HookBack = new WebHookFile(l_HookPath);
            Assert.Equal("0110-010-A", l_HookBack.MessageCD);
            Assert.Equal("slack.hook", l_HookBack.ToAddr);
        }

        [Fact]
        public void WorkInProgress_CountsQueuedMonitorMailAndWebHookFiles()
        {
            // Owner B002 is used only in this test, so its counts are not mixed with the A001
            // files other tests leave behind.
            new MNTErrorMessage(WatcherTypeCode.UCSCommand, "OWNERID-B002", "B002", "text").SaveUCSMonitorFile();
            new MailFile("B002", "ucs@example", new[] { "a@example" }, new string[0], new string[0], "S", "B").Save();
            new WebHookFile("OWNERID-B002", "B002", "Owner", "MN1", "MNCD", "MND1", WebHookFile.WebHookTypeCode.Teams, "teams.hook", "0110-010-A", "S", "B", "C1").Save();

            // Single throws if B002 has no entry or more than one.
            WorkInProgressMember l_Member = new WorkInProgress().WorkInProgressMembers.Single(l_Item => l_Item.OwnerCD == "B002");

            // Exact counts hold because nothing else writes for B002 and BaseFolder is new for
            // each process.
            Assert.Equal(1, l_Member.MonitorCount);
            Assert.Equal(1, l_Member.MailCount);
            Assert.Equal(1, l_Member.WebHookCount);
        }

        [Fact]
        public void JsonContract_SerializesAndDeserializesThroughItsBase()
        {
            // Held as JsonBase so GetJsonString is called through the base type.
            JsonBase l_Json = new JsonWorkInProgress { Members = new[] { new JsonWorkInProgressMember { OwnerCD = "C003", MonitorCount = 2, MailCount = 1 } } };

            var l_Back = JsonBase.Deserialize<JsonWorkInProgress>(l_Json.GetJsonString());

            JsonWorkInProgressMember l_Member = Assert.Single(l_Back.Members);
            Assert.Equal("C003", l_Member.OwnerCD);
            Assert.Equal(2, l_Member.MonitorCount);
            Assert.Equal(1, l_Member.MailCount);
        }

        [Fact]
        public void MessageTexts_ComeFromTheEmbeddedResources_WithPlaceholdersFilled()
        {
            MessageResource l_Text = MessageResource.GetMessageResource("0030-010-A");
            var l_Record = new MNTService(WatcherTypeCode.UCSWindowsWatcher, "cron", "Cron", System.ServiceProcess.ServiceControllerStatus.Stopped);

            // The agent's owner code A001 and "WEB01" go into the subject as shown below.
            // "Trouble" is not checked.
            MessageConstantObject l_Message = l_Record.ReplaceMessage(new MessageConstantObject(l_Text.MessageCD, l_Text.Subject, l_Text.Body), "WEB01", "Trouble");

            Assert.Equal("[A001][WEB01] Service Cron is Stopped", l_Message.Subject);
            Assert.Contains("Service status: Stopped", l_Message.Body);
            // Message 1300's three values fill its placeholders in the order given.
            Assert.Equal("Name resolution of h1 succeeded after retrying: 10.0.0.1 (try 2).", new UCSDNSRecoveryResource("UCSDNSRecovery").GetMessage(1300, "h1", "10.0.0.1", "2"));
        }

        [Fact]
        public void ErrorCondition_NamingTheCPU_WinsOverTheGeneralOne_AndJudgesTheAverage()
        {
            // An empty CPUName is the general condition that applies to any CPU.
            var l_General = new TBLErrorCondition_CPUBusy { CPUName = string.Empty, BusyMaxPercent = 90 };
            var l_Named = new TBLErrorCondition_CPUBusy { CPUName = "0", BusyMaxPercent = 50 };
            var l_Conditions = new TBLErrorCondition_CPUBusy[] { l_General, l_Named };
            // The conditions are sorted with Compare before lookup. The asserts then expect the
            // named condition for CPU 0 and the general one for CPU 1.
            Array.Sort(l_Conditions, ErrorCondition_CPUBusy.Compare);
            UTCDateTime l_Now = UTCDateTime.NowDateTime;
            l_Now.AddMinutes(1);
            UTCDateTime l_Start = UTCDateTime.NowDateTime;
            var l_CPU0 = new MNTCPUBusy(WatcherTypeCode.UCSWindowsWatcher, l_Start, "0", 70f, l_Now);
            var l_CPU1 = new MNTCPUBusy(WatcherTypeCode.UCSWindowsWatcher, l_Start, "1", 70f, l_Now);

            Assert.Same(l_Named, ErrorCondition_CPUBusy.GetErrorCondition(l_Conditions, l_Now, l_CPU0));
            Assert.Same(l_General, ErrorCondition_CPUBusy.GetErrorCondition(l_Conditions, l_Now, l_CPU1));
            // The value 70 is above the named maximum of 50, so it is not good. Against the
            // general maximum of 90 it is good.
            Assert.False(ErrorCondition_CPUBusy.CheckErrorConditionIsGood(l_Named, l_CPU0));
            Assert.True(ErrorCondition_CPUBusy.CheckErrorConditionIsGood(l_General, l_CPU1));
        }

        [Fact]
        public void LeadingReady_OnlyWhileTheStandbyFileIsInThePool()
        {
            // A uniquely named ready file placed directly in the Pool folder.
            string l_ReadyFile = Path.Combine(s_UCSRootFolder, "Pool", "UTC20240101000000_" + Guid.NewGuid().ToString("N").ToUpper() + ".ucsstandbycnt_ready");
            // Ready must be false before the file exists.
            Assert.False(lorrevia.com.UCS.Leading.INILeadingReady.Ready);

            File.WriteAllText(l_ReadyFile, string.Empty);
            try
            {
                Assert.True(lorrevia.com.UCS.Leading.INILeadingReady.Ready);
            }
            finally
            {
                // Deleted in finally so Ready is false again for later tests.
                File.Delete(l_ReadyFile);
            }
        }

        [Fact]
        public void MultiInstanceNode_WithoutInstanceSettings_TakesMessages_AndRefusesMeasurements()
        {
            // The flag is set on the shared agent settings and reset in finally.
            INIAgentENV.IsMultiInstanceNode = true;
            try
            {
                // INIInstanceENV is reloaded after the flag changes, and again after it is reset.
                INIInstanceENV.Reload();
                // A message is accepted with an empty NodeInstanceID.
                Assert.Equal(string.Empty, new MNTErrorMessage(WatcherTypeCode.UCSCommand, "text").NodeInstanceID);
                // A measurement is refused at construction, not at save.
                var l_Error = Assert.Throws<UserException>(() => new MNTProcess(WatcherTypeCode.UCSWindowsWatcher, "proc", 1, "Proc"));
                Assert.Equal("NodeInstanceID is Empty!", l_Error.Message);
            }
            finally
            {
                INIAgentENV.IsMultiInstanceNode = false;
                INIInstanceENV.Reload();
            }
        }

        /// <summary>A new upload record (its timeout not yet occurred) gives its encode string for the web server's restore.</summary>
        [Fact]
        public void NewDTSUpload_GivesItsEncodeString()
        {
            TBLDTSUpload l_Upload = new TBLDTSUpload("UPLOAD-1");
            // For a new record, the timeout time is still the initial value.
            Assert.Equal(UTCDateTime.InitialDateTime.DateTime, l_Upload.UploadTimeoutOccurredTime.DateTime);
            Assert.NotEmpty(l_Upload.EncodeString);
        }

        [Fact]
        public void Node_EncodeString_KeepsItsSelectTags()
        {
            var l_Node = new TBLNode { SelectTags = new[] { "db", "web" } };

            // The constructor that takes an encode string must restore SelectTags in their order.
            var l_Back = new TBLNode(l_Node.EncodeString);

            Assert.Equal(new[] { "db", "web" }, l_Back.SelectTags);
        }

        [Fact]
        public void DBSpaceResource_IsSentAsTheUsedShareOfTheMaximum()
        {
            // The expected 30 matches 300 as a percentage of 1000.
            var l_Monitor = new TBLStatisticsMonitor_DBSpace(new MNTDBSpace(WatcherTypeCode.UCSDBMonitor, null, "DB1", 1000, 800, 300));
            var l_List = new List<JsonResource>();

            // Adding one Hour sum must give exactly one resource.
            JsonResource.AddJsonResource(l_List, new TBLStatisticsSum_DBSpace(StatisticsSumTypeCode.Hour, l_Monitor, 0));

            JsonResource l_Resource = Assert.Single(l_List);
            // With a single measurement, the average and the maximum are the same value.
            Assert.Equal("30", l_Resource.MonitorValueAverage);
            Assert.Equal("30", l_Resource.MonitorValueMaximum);
        }

        [Fact]
        public void PrimaryOwnerInsert_WithTheUserDisabled_IsWrittenWithUserEnableFalse()
        {
            // UserEnable is set to false explicitly.
            var l_Insert = new JsonPrimaryOwner_Insert { OwnerCD = "C010", OwnerName = "Owner", BillingType = BillingTypeCode.Sales, WebGateRouteCD = "R1", UserMailAddr = "user@example.com", UserRemarks = string.Empty, UserEnable = false };

            string l_Json = l_Insert.GetJsonString();

            // Checks the literal text: no space after the colon and lowercase false, so the false
            // value is written out, not left out.
            Assert.Contains("\"UserEnable\":false", l_Json);
        }
    }
}
