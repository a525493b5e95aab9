/*
 * Drives UCSServiceControl's settings dialogs through FormDriver. Each test opens a form with
 * doRun, sets controls, presses buttons, and then reads the resulting INI file back with INIFile.
 * It also compares the messages the driver collected against resource texts. The constructor takes
 * a byte snapshot of both INI folders and installs a log writer built on the UCS resource as the
 * first writer; Dispose restores the writer and the files. Static settings that a dialog changes
 * are put back by each test's own finally block. The trouble-action test runs a listener on
 * loopback port 25, and the file-remove test starts the Leading and Condition services to see the
 * saved rules take effect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Leading;
using lorrevia.com.UCS.Resource;
using Xunit;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// UCSServiceControl's condition, leading and help dialogs, driven in-process (see FormDriver in
    /// DesktopProgramTests.cs): set, OK, read the INI file back; then the refusals and Cancel. The
    /// UCS and Bridge settings folders are put back after each test.
    /// </summary>
    public class ConditionDialogTests : IDisposable
    {
        /// <summary>
        /// Expected message texts come from this resource, which is loaded from the assembly that
        /// holds the dialogs.
        /// </summary>
        private static readonly ResourceBase s_Resource = new UCSResource(typeof(UCSServiceControl.FormB).Assembly);

        /// <summary>
        /// The UCS and Bridge INI folders that are snapshotted here and restored in Dispose.
        /// </summary>
        private readonly string[] m_Folders;
        /// <summary>
        /// Maps each file path in m_Folders to the bytes it held when the test started.
        /// </summary>
        private readonly Dictionary<string, byte[]> m_Files;
        /// <summary>
        /// Kept so that Dispose can reinstate the program's own first writer for later tests.
        /// </summary>
        private readonly BRGLogWriter m_FirstBRGLogWriter;

        public ConditionDialogTests()
        {
            TestEnvironment.Ensure();
            // The UCS root and the agent the Condition service needs (ServiceTests sets them up).
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ServiceTests).TypeHandle);
            // Creates the remove-file settings singleton before the folders are read into the
            // snapshot.
            INIConditionSRV_RemoveFile l_RemoveFile = INIConditionSRV_RemoveFile.INIInstance;
            m_Folders = new[] { INISystem.INIFileFolderPath, new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath };
            // Directory.GetFiles lists only the top level, so files in subfolders are neither
            // captured nor cleaned up.
            m_Files = m_Folders.SelectMany(Directory.GetFiles).ToDictionary(inPath => inPath, File.ReadAllBytes);
            // The dialogs take their messages from the program's first log writer, which in the
            // panel is Form1's.
            m_FirstBRGLogWriter = BRGLogWriter.FirstBRGLogWriter;
            doSetFirstBRGLogWriter(new BRGLogWriter(UCSEnvironments.SystemCD, s_Resource));
        }

        public void Dispose()
        {
            doSetFirstBRGLogWriter(m_FirstBRGLogWriter);
            // Files created during the test, meaning paths missing from the snapshot, are deleted
            // before the snapshot bytes are written back.
            foreach (string l_Path in m_Folders.SelectMany(Directory.GetFiles).Where(inPath => !m_Files.ContainsKey(inPath))) File.Delete(l_Path);
            foreach (KeyValuePair<string, byte[]> l_File in m_Files) File.WriteAllBytes(l_File.Key, l_File.Value);
            // Reloading makes both singletons' in-memory values match the restored files for the
            // next test.
            INIConditionSRV.INIInstance.Reload();
            INIConditionSRV_RemoveFile.INIInstance.Reload();
        }

        private static void doSetFirstBRGLogWriter(BRGLogWriter inBRGLogWriter)
        {
            // GetProperty(string) finds public properties only, so renaming the property or hiding
            // it makes this lookup return null and the call throw. The target is null because the
            // property is static.
            typeof(BRGLogWriter).GetProperty("FirstBRGLogWriter").SetValue(null, inBRGLogWriter);
        }

        [Fact]
        public void CentralUnitFunctions_SavesTheSwitches_AndShowsThemAgain()
        {
            FormDriver l_Driver = doRun(() => new UCSServiceControl.FormB(), inForm =>
            {
                Assert.True(doCheck(inForm, "checkUseMailLog").Checked);
                doCheck(inForm, "checkUseMailLog").Checked = false;
                doCheck(inForm, "checkUseStatistics").Checked = true;
                doCheck(inForm, "checkUseTransportRemove").Checked = true;
                doClick(inForm, "buttonOK");
                Assert.Equal(DialogResult.OK, inForm.DialogResult);
            });

            // OK raised no message box.
            Assert.Empty(l_Driver.Messages);
            INIFile l_INIFile = doINIFile(INISystem.INIFileFolderPath, INIConditionSRV.c_FileName);
            // Each fallback value is the opposite of the expected one, so a missing key fails the
            // assertion instead of passing on the default.
            Assert.False(l_INIFile["UseMailLog"].GetBoolSingleValue(true));
            Assert.True(l_INIFile["UseStatistics"].GetBoolSingleValue(false));
            Assert.True(l_INIFile["UseTransportRemove"].GetBoolSingleValue(false));
            // A new dialog must show the saved values, with checkUseDBMonitor still off.
            doRun(() => new UCSServiceControl.FormB(), inForm =>
            {
                Assert.Equal(new[] { false, true, false, true }, new[] { "checkUseMailLog", "checkUseStatistics", "checkUseDBMonitor", "checkUseTransportRemove" }.Select(inName => doCheck(inForm, inName).Checked));
            });
            // Ticking checkUseDBMonitor and then pressing Cancel must leave both folders byte for
            // byte unchanged.
            doAssertCancelSavesNothing(() => new UCSServiceControl.FormB(), inForm => doCheck(inForm, "checkUseDBMonitor").Checked = true);
        }

        /// <summary>
        /// A command, two recipients (the first address refused) and the SMTP type (an authenticating
        /// type without user refused); the SMTP check reaches a local server on port 25.
        /// </summary>
        [Fact]
        public void TroubleAction_SavesCommandAndRecipients_AfterTheSMTPCheckReachesTheServer()
        {
            string l_Command = Path.Combine(TestEnvironment.NewFolder("trouble"), "trouble.sh");
            File.WriteAllText(l_Command, "#!/bin/sh\n");
            // The first set goes to the recipient-type index 0 dialog and starts with an address
            // the dialog refuses; the second set goes to the index 1 dialog.
            string[][] l_Recipients = { new[] { "not-an-address", "admin@example.com" }, new[] { "ops@example.com" } };
            int l_Recipient = 0;
            FormDriver l_Driver;
            // Listens on loopback port 25 for the SMTP check, and the using block stops it once
            // the dialog is closed.
            using (SMTPServer l_Server = new SMTPServer())
            {
                l_Driver = doRun(() => new UCSServiceControl.FormC(), inForm =>
                {
                    doCheck(inForm, "checkUseCommand").Checked = true;
                    FormDriver.Find(inForm, "textCommandPath").Text = l_Command;
                    doCheck(inForm, "checkUseMail").Checked = true;
                    FormDriver.Find(inForm, "textSMTPFQDN").Text = "127.0.0.1";
                    FormDriver.Find(inForm, "textSenderAddress").Text = "agent@example.com";
                    // Each Add opens a FormCMailAddress dialog, which is handled in the first
                    // branch below.
                    doClick(inForm, "buttonAdd");
                    doClick(inForm, "buttonAdd");
                    // Opens the send-type dialog, which is handled in the else branch below.
                    doClick(inForm, "buttonSMTPType");
                    doClick(inForm, "buttonOK");
                    Assert.Equal(DialogResult.OK, inForm.DialogResult);
                }, inDialog =>
                {
                    // Sub-dialogs arrive in the order they open: two address dialogs, then the
                    // send-type dialog.
                    if (inDialog is UCSServiceControl.FormCMailAddress l_MailAddress)
                    {
                        string[] l_Addresses = l_Recipients[l_Recipient];
                        // The first dialog gets index 0 and the second gets index 1, because
                        // l_Recipient advances once per dialog.
                        l_MailAddress.comboRecipientType.SelectedIndex = l_Recipient++;
                        // Deferred with BeginInvoke so that the message raised by OK on the
                        // refused address is answered too. Each address is then entered and OK is
                        // pressed, once per address.
                        doLater(inDialog, () => l_Addresses.ToList().ForEach(inAddress =>
                        {
                            l_MailAddress.textRecipientAddress.Text = inAddress;
                            doClick(inDialog, "buttonOK");
                        }));
                    }
                    else
                    {
                        ComboBox l_SendType = (ComboBox)FormDriver.Find(inDialog, "comboSendType");
                        // Index 1 is an authenticating type, which OK refuses because no user is
                        // set (message 3706). Index 0 is then selected and accepted.
                        l_SendType.SelectedIndex = 1;
                        // Port 25 makes the check connect to l_Server.
                        FormDriver.Find(inDialog, "textPort").Text = "25";
                        doLater(inDialog, () =>
                        {
                            doClick(inDialog, "buttonOK");
                            l_SendType.SelectedIndex = 0;
                            doClick(inDialog, "buttonOK");
                        });
                    }
                });
                // The count rises only when a session starts with QUIT, so exactly one SMTP check
                // reached the server.
                Assert.Equal(1, l_Server.Sessions);
            }

            // The messages appear in order: first the refused address, then the refused send type.
            Assert.Equal(new[] { s_Resource.GetMessage(2208, "not-an-address"), s_Resource.GetMessage(3706) }, l_Driver.Messages);
            INIFile l_INIFile = doINIFile(INISystem.INIFileFolderPath, INIConditionSRV.c_FileName);
            Assert.True(l_INIFile["UseTroubleCommand"].GetBoolSingleValue(false));
            Assert.Equal(l_Command, l_INIFile["TroubleCommandPath"].GetStringSingleValue(string.Empty));
            Assert.Equal("127.0.0.1", l_INIFile["TroubleMailFQDN"].GetStringSingleValue(string.Empty));
            // Params holds one value per line, and the refused address is not among them.
            Assert.Equal(new[] { "admin@example.com" }, l_INIFile["TroubleMailTos"].Params);
            Assert.Equal(new[] { "ops@example.com" }, l_INIFile["TroubleMailCCs"].Params);
            // Reload so that the singleton reads the file the dialog has just written.
            INIConditionSRV.INIInstance.Reload();
            Assert.Equal(lorrevia.com.Bridge.Mail.SendMail.SendTypeCode.SMTP, INIConditionSRV.INIInstance.TroubleMailSendType);
            doRun(() => new UCSServiceControl.FormC(), inForm =>
            {
                ListView l_List = (ListView)FormDriver.Find(inForm, "listRecipientAddresses");
                // SubItems[0] holds the recipient type and SubItems[1] holds the address.
                Assert.Equal(new[] { "To admin@example.com", "CC ops@example.com" }, l_List.Items.Cast<ListViewItem>().Select(inItem => inItem.SubItems[0].Text + " " + inItem.SubItems[1].Text));
            });
        }

        /// <summary>
        /// A sender that is no mail address is refused; with no SMTP server on port 25 the check
        /// fails and answering No saves nothing.
        /// </summary>
        [Fact]
        public void TroubleAction_RefusesABadSender_AndAnUnreachableSMTPServerOnNo()
        {
            // A recipient is stored first, and l_Before captures the file with it, so the final
            // comparison shows that answering No wrote nothing.
            INIConditionSRV.INIInstance.TroubleMailTos = new[] { "admin@example.com" };
            INIConditionSRV.INIInstance.Save();
            byte[] l_Before = File.ReadAllBytes(Path.Combine(INISystem.INIFileFolderPath, INIConditionSRV.c_FileName));
            FormDriver l_Driver = doRun(() => new UCSServiceControl.FormC(), inForm =>
            {
                doCheck(inForm, "checkUseMail").Checked = true;
                FormDriver.Find(inForm, "textSMTPFQDN").Text = "127.0.0.1";
                FormDriver.Find(inForm, "textSenderAddress").Text = "agent";
                // First OK: a sender without a domain part is refused with message 2205.
                doClick(inForm, "buttonOK");
                FormDriver.Find(inForm, "textSenderAddress").Text = "agent@example.com";
                // Second OK: the SMTP check finds no server on loopback port 25 and asks a
                // question, which the answer function below answers with No.
                doClick(inForm, "buttonOK");
                Assert.NotEqual(DialogResult.OK, inForm.DialogResult);
            }, null, inText => DialogResult.No);

            Assert.Equal(2, l_Driver.Messages.Count);
            Assert.Equal(s_Resource.GetMessage(2205), l_Driver.Messages[0]);
            // Message 3703 is formatted with a marker character, and only the text before the
            // marker is compared, because the rest differs with each failure.
            Assert.StartsWith(s_Resource.GetMessage(3703, "\u0001").Split('\u0001')[0], l_Driver.Messages[1]);
            Assert.Equal(l_Before, File.ReadAllBytes(Path.Combine(INISystem.INIFileFolderPath, INIConditionSRV.c_FileName)));
        }

        /// <summary>
        /// Two rules saved in the file remove dialog; the Condition service (run in-process as in
        /// ServiceTests) removes the old files they match and keeps the others.
        /// </summary>
        [Fact]
        public void FileRemove_SavesTwoRules_WhichTheConditionServiceApplies()
        {
            // Existing rules are cleared, so the saved file holds only the two rules added here.
            INIConditionSRV_RemoveFile.INIInstance.OtherFiles = new INIRemoveFile[0];
            INIConditionSRV_RemoveFile.INIInstance.Save();
            string l_Logs = TestEnvironment.NewFolder("remove-logs");
            string l_Work = TestEnvironment.NewFolder("remove-work");
            doRun(() => new UCSServiceControl.FormD(), inForm =>
            {
                FormDriver.Find(inForm, "textIntervalHours").Text = "2";
                // Rule 1 is *.log in l_Logs, without subfolders, kept for 1 hour. Rule 2 is *.tmp
                // in l_Work, with subfolders, kept for 2 hours.
                doSetRule(inForm, l_Logs, "*.log", false, "1");
                doClick(inForm, "buttonAdd");
                doSetRule(inForm, l_Work, "*.tmp", true, "2");
                doClick(inForm, "buttonAdd");
                doClick(inForm, "buttonOK");
                Assert.Equal(DialogResult.OK, inForm.DialogResult);
            });

            INIFile l_INIFile = doINIFile(INISystem.INIFileFolderPath, INIConditionSRV_RemoveFile.c_FileName);
            Assert.Equal(2, l_INIFile["OtherFileIntervalHours"].GetIntSingleValue(0));
            // Each line is parsed with INIRemoveFile and re-joined from four of its fields, so
            // only those four fields are compared.
            Assert.Equal(new[] { l_Logs + ",*.log,False,1", l_Work + ",*.tmp,True,2" },
                l_INIFile["OtherFiles"].Params.Select(inLine => new INIRemoveFile(inLine)).Select(inRule => string.Join(",", inRule.FolderPath, inRule.FileMask, inRule.WatchSubFolder, inRule.KeepLimitHours)));
            doRun(() => new UCSServiceControl.FormD(), inForm =>
            {
                // SubItems[1] holds each rule's folder path.
                Assert.Equal(new[] { l_Logs, l_Work }, ((ListView)FormDriver.Find(inForm, "listRemoveFiles")).Items.Cast<ListViewItem>().Select(inItem => inItem.SubItems[1].Text));
            });

            // Ages are set through last-write time. old.log (3 hours, limit 1) is removed and
            // new.log (0 hours) stays. old.txt does not match *.log and stays. sub/old.tmp (3
            // hours, limit 2, subfolders watched) is removed, and young.tmp (1 hour) stays.
            string l_OldLog = doFile(l_Logs, "old.log", 3);
            string l_NewLog = doFile(l_Logs, "new.log", 0);
            string l_OldText = doFile(l_Logs, "old.txt", 3);
            string l_OldSubTmp = doFile(Path.Combine(l_Work, "sub"), "old.tmp", 3);
            string l_YoungTmp = doFile(l_Work, "young.tmp", 1);
            var l_Leading = new UCSLeadingSRV.UCSLeadingSRV();
            var l_Condition = new UCSConditionSRV.UCSConditionSRV();
            // Leading is started first and must report ready before Condition is started.
            ServiceTests.Start(l_Leading, "QuickStart");
            try
            {
                ServiceTests.WaitFor(() => INILeadingReady.Ready);
                ServiceTests.Start(l_Condition, "QuickStart");
                ServiceTests.WaitFor(() => !File.Exists(l_OldLog) && !File.Exists(l_OldSubTmp));
            }
            finally
            {
                // The services are stopped in reverse order, even when the wait times out.
                ServiceTests.Stop(l_Condition);
                ServiceTests.Stop(l_Leading);
            }
            // The three files that should survive are checked after both services have stopped.
            Assert.True(File.Exists(l_NewLog) && File.Exists(l_OldText) && File.Exists(l_YoungTmp));
        }

        [Fact]
        public void FileRemove_RefusesAnEmptyFolderABadKeepTimeAndInterval_AndCancelSavesNothing()
        {
            // One rule is saved beforehand; the refusals below must not add a rule, and Cancel
            // must not save its removal.
            INIConditionSRV_RemoveFile.INIInstance.OtherFiles = new[] { new INIRemoveFile("True,/tmp/x,*.log,False,False,24") };
            INIConditionSRV_RemoveFile.INIInstance.Save();
            FormDriver l_Driver = doRun(() => new UCSServiceControl.FormD(), inForm =>
            {
                // A blank folder path is refused by Add (2302).
                doSetRule(inForm, " ", "*.log", false, "1");
                doClick(inForm, "buttonAdd");
                // A negative keep time is refused by Update (2304).
                doSetRule(inForm, "/tmp/y", "*.log", false, "-1");
                doClick(inForm, "buttonUpdate");
                // An interval of 25 hours is refused by OK (2305).
                FormDriver.Find(inForm, "textIntervalHours").Text = "25";
                doClick(inForm, "buttonOK");
                // Remove asks a question (2301), which is answered with its first button, and the
                // list ends up empty.
                doClick(inForm, "buttonRemove");
                Assert.Empty(((ListView)FormDriver.Find(inForm, "listRemoveFiles")).Items);
                doClick(inForm, "buttonCancel");
            });

            Assert.Equal(new[] { 2302, 2304, 2305, 2301 }.Select(inCD => s_Resource.GetMessage(inCD)), l_Driver.Messages);
            // After Cancel, the file still holds the one rule saved at the start.
            Assert.Single(doINIFile(INISystem.INIFileFolderPath, INIConditionSRV_RemoveFile.c_FileName)["OtherFiles"].Params);
        }

        [Fact]
        public void SlaveInfo_SavesTheMasterAndTheLeadingCheck_AndRefusesAMissingOrUnknownMaster()
        {
            FormDriver l_Driver = doRun(() => new UCSServiceControl.Form4(), inForm =>
            {
                // OK with slave ticked and no master set is refused (1201).
                doCheck(inForm, "checkIsSlave").Checked = true;
                doClick(inForm, "buttonOK");
                // A name that cannot be resolved is refused (1202), and the message includes the
                // name.
                FormDriver.Find(inForm, "textMasterFQDN").Text = "no-such-host.invalid";
                doClick(inForm, "buttonOK");
                // A documentation address (RFC 5737): the check only resolves it; loopback is excluded.
                FormDriver.Find(inForm, "textMasterFQDN").Text = "192.0.2.10";
                doCheck(inForm, "checkUseServiceCheckViaLeading").Checked = true;
                doClick(inForm, "buttonOK");
                Assert.Equal(DialogResult.OK, inForm.DialogResult);
            });

            Assert.Equal(new[] { s_Resource.GetMessage(1201), s_Resource.GetMessage(1202, "no-such-host.invalid") }, l_Driver.Messages);
            // The slave settings are written to the Bridge INI folder, not the UCS one.
            INIFile l_INIFile = doINIFile(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath, "SlaveInfo.ini");
            Assert.True(l_INIFile["IsSlave"].GetBoolSingleValue(false));
            Assert.Equal("192.0.2.10", l_INIFile["MasterFQDN"].GetStringSingleValue(string.Empty));
            // A fresh INISlaveInfo reads the stored value back.
            Assert.True(new INISlaveInfo().UseServiceCheckViaLeading);
            doAssertCancelSavesNothing(() => new UCSServiceControl.Form4(), inForm =>
            {
                // The saved master is shown again when the dialog reopens.
                Assert.Equal("192.0.2.10", FormDriver.Find(inForm, "textMasterFQDN").Text);
                doCheck(inForm, "checkIsSlave").Checked = false;
            });
        }

        /// <summary>
        /// The start, stop and shutdown boxes say "do not use": ticked, the setting is false.
        /// </summary>
        [Fact]
        public void Notification_SavesTheSwitches()
        {
            // The current values are saved before the dialog changes them, so the finally block
            // can restore them.
            bool[] l_Old = { INILeadingNotification.UseServiceStart, INILeadingNotification.ExceptQuickStart, INILeadingNotification.UseServerShutdown, INILeadingNotification.UseCloudSetting };
            try
            {
                doRun(() => new UCSServiceControl.FormNotification(), inForm =>
                {
                    doCheck(inForm, "checkNotUseServiceStart").Checked = false;
                    doCheck(inForm, "checkUseQuickStart").Checked = false;
                    doCheck(inForm, "checkNotUseServerShutdown").Checked = true;
                    doCheck(inForm, "checkUseCloudSetting").Checked = true;
                    doClick(inForm, "buttonOK");
                    Assert.Equal(DialogResult.OK, inForm.DialogResult);
                });

                INIFile l_INIFile = doINIFile(INISystem.INIFileFolderPath, INILeadingNotification.c_FileName);
                // A not-use box left unticked gives true and a ticked one gives false.
                // checkUseQuickStart left unticked gives ExceptQuickStart true.
                Assert.Equal(new[] { true, true, false, true }, new[] { "UseServiceStart", "ExceptQuickStart", "UseServerShutdown", "UseCloudSetting" }.Select(inKey => l_INIFile[inKey].GetBoolSingleValue(false)));
                doAssertCancelSavesNothing(() => new UCSServiceControl.FormNotification(), inForm =>
                {
                    // The box shows unticked again, matching the saved ExceptQuickStart value of
                    // true.
                    Assert.False(doCheck(inForm, "checkUseQuickStart").Checked);
                    doCheck(inForm, "checkUseCloudSetting").Checked = false;
                });
            }
            finally
            {
                // The settings are static: the ones of the restored file are put back.
                INILeadingNotification.UseServiceStart = l_Old[0];
                INILeadingNotification.ExceptQuickStart = l_Old[1];
                INILeadingNotification.UseServerShutdown = l_Old[2];
                INILeadingNotification.UseCloudSetting = l_Old[3];
            }
        }

        [Fact]
        public void StartupOption_SavesTheStartWaits_AndRefusesANegativeOne()
        {
            // The current values are saved so the finally block can restore them.
            int[] l_Old = { INILeadingSRV.ServiceStartWaitSeconds_Boot, INILeadingSRV.ServiceStartWaitSeconds_Quick };
            try
            {
                FormDriver l_Driver = doRun(() => new UCSServiceControl.FormStartupOption(), inForm =>
                {
                    FormDriver.Find(inForm, "textBootWaitSeconds").Text = "30";
                    // -1 is refused with 5602, after which 5 is entered and accepted.
                    FormDriver.Find(inForm, "textQuickWaitSeconds").Text = "-1";
                    doClick(inForm, "buttonOK");
                    FormDriver.Find(inForm, "textQuickWaitSeconds").Text = "5";
                    doClick(inForm, "buttonOK");
                    Assert.Equal(DialogResult.OK, inForm.DialogResult);
                });

                Assert.Equal(new[] { s_Resource.GetMessage(5602) }, l_Driver.Messages);
                // The start waits are written to UCSLeadingSRV.ini in the UCS folder.
                INIFile l_INIFile = doINIFile(INISystem.INIFileFolderPath, "UCSLeadingSRV.ini");
                Assert.Equal(30, l_INIFile["ServiceStartWaitSeconds_Boot"].GetIntSingleValue(0));
                Assert.Equal(5, l_INIFile["ServiceStartWaitSeconds_Quick"].GetIntSingleValue(0));
            }
            finally
            {
                // Static too (the Leading stand-in of the other tests waits ServiceStartWaitSeconds_Quick).
                INILeadingSRV.ServiceStartWaitSeconds_Boot = l_Old[0];
                INILeadingSRV.ServiceStartWaitSeconds_Quick = l_Old[1];
            }
        }

        [Fact]
        public void Version_ShowsThisBuildsVersion()
        {
            doRun(() => new UCSServiceControl.FormUCSVersion(), inForm =>
            {
                Assert.Equal("Version 1.19.0.0", FormDriver.Find(inForm, "labelVersion").Text);
            });
        }

        /// <summary>
        /// Shows a new dialog, runs the body on it, then disposes it; its modal sub-dialogs go to
        /// inOnDialog, its messages are answered by inAnswer (else their first button).
        /// </summary>
        private static FormDriver doRun<T>(Func<T> inNew, Action<T> inBody, Action<Form> inOnDialog = null, Func<string, DialogResult?> inAnswer = null) where T : Form
        {
            // Run receives the answer function and returns the driver whose Messages the tests
            // read. The form is disposed as soon as the body returns.
            return FormDriver.Run(inDriver =>
            {
                // Set before the form is shown, so that its sub-dialogs are routed to inOnDialog.
                inDriver.OnDialog = inOnDialog;
                using (T l_Form = inNew())
                {
                    FormDriver.Show(l_Form);
                    inBody(l_Form);
                }
            }, inAnswer);
        }

        /// <summary>
        /// Changes the dialog, presses Cancel: the settings files are as they were.
        /// </summary>
        private void doAssertCancelSavesNothing<T>(Func<T> inNew, Action<T> inChange) where T : Form
        {
            // The path lists and every file's bytes must match, so a new, deleted or changed file
            // each fails the check.
            Dictionary<string, byte[]> l_Before = m_Folders.SelectMany(Directory.GetFiles).ToDictionary(inPath => inPath, File.ReadAllBytes);
            doRun(inNew, inForm =>
            {
                inChange(inForm);
                doClick(inForm, "buttonCancel");
                Assert.Equal(DialogResult.Cancel, inForm.DialogResult);
            });
            Dictionary<string, byte[]> l_After = m_Folders.SelectMany(Directory.GetFiles).ToDictionary(inPath => inPath, File.ReadAllBytes);
            Assert.Equal(l_Before.Keys.OrderBy(inPath => inPath), l_After.Keys.OrderBy(inPath => inPath));
            Assert.All(l_Before, inFile => Assert.Equal(inFile.Value, l_After[inFile.Key]));
        }

        /// <summary>
        /// Fills in the rule fields only; the caller then presses Add or Update.
        /// </summary>
        private static void doSetRule(Form inForm, string inFolder, string inFileMask, bool inWatchSubFolder, string inKeepLimitHours)
        {
            doCheck(inForm, "checkEnable").Checked = true;
            FormDriver.Find(inForm, "textFolderPath").Text = inFolder;
            FormDriver.Find(inForm, "textFileMask").Text = inFileMask;
            doCheck(inForm, "checkWatchSubFolder").Checked = inWatchSubFolder;
            FormDriver.Find(inForm, "textKeepLimitHours").Text = inKeepLimitHours;
        }

        private static CheckBox doCheck(Form inForm, string inName)
        {
            return (CheckBox)FormDriver.Find(inForm, inName);
        }

        private static void doClick(Form inForm, string inName)
        {
            ((Button)FormDriver.Find(inForm, inName)).PerformClick();
        }

        /// <summary>
        /// Runs the steps once the driver's tick has returned, so that the messages they raise are
        /// answered too.
        /// </summary>
        private static void doLater(Form inDialog, Action inSteps)
        {
            inDialog.BeginInvoke(inSteps);
        }

        private static INIFile doINIFile(string inFolder, string inFileName)
        {
            return new INIFile(inFolder, inFileName, false, false);
        }

        private static string doFile(string inFolder, string inName, double inAgeHours)
        {
            Directory.CreateDirectory(inFolder);
            string l_Path = Path.Combine(inFolder, inName);
            File.WriteAllText(l_Path, "x");
            // Backdates the last-write time by inAgeHours, so a value of 3 gives a file three
            // hours old.
            File.SetLastWriteTimeUtc(l_Path, DateTime.UtcNow.AddHours(-inAgeHours));
            return l_Path;
        }

        /// <summary>
        /// A minimal SMTP server on 127.0.0.1:25, the port the trouble action's check uses: it greets
        /// with 220 and answers QUIT with 221.
        /// </summary>
        private sealed class SMTPServer : IDisposable
        {
            /// <summary>
            /// Port 25 is fixed, so Start throws if another process already holds it.
            /// </summary>
            private readonly TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 25);
            /// <summary>
            /// Incremented on the accept callback's thread with Interlocked, and read by the test
            /// after the dialog closes.
            /// </summary>
            private int m_Sessions;

            public SMTPServer()
            {
                m_Listener.Start();
                // Only one accept is pending at a time, because each callback starts the next one.
                m_Listener.BeginAcceptTcpClient(doAccept, null);
            }

            public int Sessions
            {
                get { return m_Sessions; }
            }

            /// <summary>
            /// Greets the client, reads one chunk, and counts the session only when that chunk
            /// starts with QUIT.
            /// </summary>
            private void doAccept(IAsyncResult inResult)
            {
                try
                {
                    using (TcpClient l_Client = m_Listener.EndAcceptTcpClient(inResult))
                    using (NetworkStream l_Stream = l_Client.GetStream())
                    {
                        doWrite(l_Stream, "220 localhost SMTP ready\r\n");
                        byte[] l_Buffer = new byte[1024];
                        // A single Read of at most 1024 bytes, so the command has to arrive in
                        // that first chunk.
                        string l_Command = Encoding.ASCII.GetString(l_Buffer, 0, l_Stream.Read(l_Buffer, 0, l_Buffer.Length));
                        if (l_Command.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase))
                        {
                            Interlocked.Increment(ref m_Sessions);
                            doWrite(l_Stream, "221 Bye\r\n");
                        }
                    }
                    // The next accept is started after the client has been closed.
                    m_Listener.BeginAcceptTcpClient(doAccept, null);
                }
                catch (ObjectDisposedException)
                {
                    // Stopped.
                }
                catch (SocketException)
                {
                    // Stopped.
                }
            }

            private static void doWrite(NetworkStream inStream, string inText)
            {
                byte[] l_Bytes = Encoding.ASCII.GetBytes(inText);
                inStream.Write(l_Bytes, 0, l_Bytes.Length);
            }

            public void Dispose()
            {
                // Stop makes the pending accept callback end in one of the two exceptions caught
                // above.
                m_Listener.Stop();
            }
        }
    }
}
