/*
 * Drives the watch settings dialogs of UCSServiceControl in-process through FormDriver. Each test
 * fills in fields, clicks buttons, then reads the saved INI files back and compares the messages
 * the dialogs showed with the texts the program's resource builds for the same codes. Drive
 * installs a log writer built on that resource so the dialog messages and M agree, runs the body,
 * and rethrows any failure caught inside a dialog. Post must be called before the click that opens
 * a nested modal dialog. It gives one handler for every such dialog, which picks its steps by
 * dialog type or count and records the first failure in s_DialogError.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Resource;
using lorrevia.com.UCS.Watch;
using UCSServiceControl;
using Xunit;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// UCSServiceControl's Setting > Watch dialogs, driven in-process like the other desktop forms
    /// (FormDriver): fields set, OK clicked, the INI files read back; then the refusals.
    /// </summary>
    public class WatchDialogTests
    {
        /// <summary>
        /// The resource is loaded from the assembly that holds Form6, so M builds the same message
        /// texts the dialogs show.
        /// </summary>
        private static readonly ResourceBase s_Resource = new UCSResource(typeof(Form6).Assembly);

        public WatchDialogTests()
        {
            TestEnvironment.Ensure();
        }

        [Fact]
        public void Form6_SavesPingAndHttpWatchSettings_CancelSavesNothing()
        {
            Drive(inDriver =>
            {
                // Saves count 7, TTL 64 and Enable off for the ping watch. The defaults passed
                // when reading back (0 and true) differ from these values, so the check at the end
                // cannot pass on defaults.
                using (Form6 l_Form = new Form6(new INIPingWatch()))
                {
                    FormDriver.Show(l_Form);
                    Value(l_Form, "numericCheckCount", 7);
                    Value(l_Form, "numericTTL", 64);
                    ((CheckBox)FormDriver.Find(l_Form, "checkEnable")).Checked = false;
                    Click(l_Form, "buttonOK");
                    Assert.Equal(DialogResult.OK, l_Form.DialogResult);
                }
                using (Form6 l_Form = new Form6(new INIHttpWatch()))
                {
                    FormDriver.Show(l_Form);
                    // The ping group is hidden when the dialog edits the HTTP watch.
                    Assert.False(FormDriver.Find(l_Form, "groupPing").Visible);
                    Value(l_Form, "numericTimeoutMilliSeconds", 4500);
                    Click(l_Form, "buttonOK");
                }
                // Reopening the ping dialog must show the saved TTL of 64. Changing it to 9 and
                // then cancelling must leave 64 in the file, as the assertion after Drive checks.
                using (Form6 l_Form = new Form6(new INIPingWatch()))
                {
                    FormDriver.Show(l_Form);
                    Assert.Equal(64m, ((NumericUpDown)FormDriver.Find(l_Form, "numericTTL")).Value);
                    Value(l_Form, "numericTTL", 9);
                    Click(l_Form, "buttonCancel");
                }
            });

            INIFile l_Ping = ReadINI(INIPingWatch.c_FileName);
            Assert.Equal(new object[] { 7, 64, false }, new object[] { l_Ping["CheckCount"].GetIntSingleValue(0), l_Ping["TTL"].GetIntSingleValue(0), l_Ping["Enable"].GetBoolSingleValue(true) });
            // A new INIHttpWatch reads its file again, so 4500 proves that the HTTP watch timeout
            // was written.
            Assert.Equal(4500, new INIHttpWatch().TimeoutMilliSeconds);
        }

        [Fact]
        public void FormA_SavesTheMasterOfASlave_AndRefusesAMissingOrUnknownMaster()
        {
            FormDriver l_Driver = Drive(inDriver =>
            {
                // Edits the "Ping" section of the watch service INI. The "Http" section is checked
                // at the end to show it stayed unchanged.
                INISlaveInfo_Common l_SlaveInfo = new INISlaveInfo_Common(UCSEnvironments.SystemCD, new INIWatchSRV().INIFile, "Ping");
                using (FormA l_Form = new FormA("Ping Watch Slave Settings", l_SlaveInfo))
                {
                    FormDriver.Show(l_Form);
                    ((CheckBox)FormDriver.Find(l_Form, "checkIsSlave")).Checked = true;
                    FormDriver.Find(l_Form, "textMasterFQDN").Text = " ";
                    Click(l_Form, "buttonOK");
                    FormDriver.Find(l_Form, "textMasterFQDN").Text = "no-such-host.invalid";
                    Click(l_Form, "buttonOK");
                    FormDriver.Find(l_Form, "textMasterFQDN").Text = "localhost";
                    Click(l_Form, "buttonOK");
                    FormDriver.Find(l_Form, "textMasterFQDN").Text = "192.0.2.10";
                    Click(l_Form, "buttonOK");
                    Assert.Equal(DialogResult.OK, l_Form.DialogResult);
                }
            });

            // The accepted address adds no message, so only the three refusals are listed, in the
            // order they happened.
            Assert.Equal(new[] { M(2001), M(2002, "no-such-host.invalid"), M(2002, "localhost") }, l_Driver.Messages);
            INISlaveInfo_Common l_Saved = new INISlaveInfo_Common(UCSEnvironments.SystemCD, new INIWatchSRV().INIFile, "Ping");
            Assert.Equal(new object[] { true, "192.0.2.10" }, new object[] { l_Saved.IsSlave, l_Saved.MasterFQDN });
            Assert.False(new INISlaveInfo_Common(UCSEnvironments.SystemCD, new INIWatchSRV().INIFile, "Http").IsSlave);
        }

        [Fact]
        public void FormWebProxyInfo_SavesTheBridgeAndTheHttpWatchProxies_AndRefusesMissingFields()
        {
            FormDriver l_Driver = Drive(inDriver =>
            {
                using (FormWebProxyInfo l_Form = new FormWebProxyInfo())
                {
                    FormDriver.Show(l_Form);
                    ((CheckBox)FormDriver.Find(l_Form, "checkUseProxyServer")).Checked = true;
                    ((RadioButton)FormDriver.Find(l_Form, "radioProxyServerSettings")).Checked = true;
                    ((RadioButton)FormDriver.Find(l_Form, "radioClearTextCredential")).Checked = true;
                    // An empty proxy host gives 4101, port 70000 gives 4102, and an empty user
                    // gives 4103. The fourth OK, with user and password filled in, saves the
                    // settings.
                    FormDriver.Find(l_Form, "textProxyServerFQDN").Text = "";
                    Click(l_Form, "buttonOK");
                    FormDriver.Find(l_Form, "textProxyServerFQDN").Text = "proxy.example.test";
                    FormDriver.Find(l_Form, "textProxyServerPort").Text = "70000";
                    Click(l_Form, "buttonOK");
                    FormDriver.Find(l_Form, "textProxyServerPort").Text = "8080";
                    FormDriver.Find(l_Form, "textProxyServerUserCD").Text = "";
                    Click(l_Form, "buttonOK");
                    FormDriver.Find(l_Form, "textProxyServerUserCD").Text = "alice";
                    FormDriver.Find(l_Form, "textProxyServerUserPassword").Text = "s3cret";
                    Click(l_Form, "buttonOK");
                    Assert.Equal(DialogResult.OK, l_Form.DialogResult);
                }
                // This second dialog edits the proxy of the HTTP watch. Its fields start from the
                // Bridge proxy just saved.
                using (FormWebProxyInfo l_Form = new FormWebProxyInfo(new WebProxyInfo_HttpWatch()))
                {
                    FormDriver.Show(l_Form);
                    // The Http watch's proxy starts as a copy of the Bridge proxy.
                    Assert.Equal("proxy.example.test", FormDriver.Find(l_Form, "textProxyServerFQDN").Text);
                    ((CheckBox)FormDriver.Find(l_Form, "checkUseProxyServer")).Checked = false;
                    Click(l_Form, "buttonOK");
                }
            });

            Assert.Equal(new[] { M(4101), M(4102), M(4103) }, l_Driver.Messages);
            INIWebProxy l_Bridge = new INIWebProxy();
            Assert.Equal(new object[] { true, true, "proxy.example.test", 8080, true, "alice", "s3cret" },
                new object[] { l_Bridge.UseProxyServer, l_Bridge.UseProxyServerSettings, l_Bridge.ProxyServerFQDN, l_Bridge.ProxyServerPort, l_Bridge.UseProxyClearTextCredential, l_Bridge.ProxyServerUserCD, l_Bridge.ProxyServerUserPassword });
            INIWebProxy_HttpWatch l_HttpWatch = new INIWebProxy_HttpWatch();
            // The HTTP watch's proxy is saved as turned off, but it keeps the host copied from the
            // Bridge proxy.
            Assert.Equal(new object[] { false, "proxy.example.test" }, new object[] { l_HttpWatch.UseProxyServer, l_HttpWatch.ProxyServerFQDN });
        }

        [Fact]
        public void FormEventLog_SavesTwoWatchedLogsAReleasedEventAndAFilter_AndRefusesWhatIsMissing()
        {
            FormDriver l_Driver = null;
            l_Driver = Drive(inDriver =>
            {
                // Post runs before any dialog opens, because buttonOK, buttonProperty and
                // buttonFilter open nested modal dialogs. One handler serves all of them and tells
                // them apart by type.
                Post(inDriver, inDialog =>
                {
                    if (inDialog is FormEventLogType)
                    {
                        ((CheckBox)FormDriver.Find(inDialog, "checkWarning")).Checked = true;
                        ((CheckBox)FormDriver.Find(inDialog, "checkBoxUseReleasedEvents")).Checked = true;
                        // buttonReleased opens the released-event list, which the next branch
                        // drives before this dialog's OK runs.
                        Click(inDialog, "buttonReleased");
                        Click(inDialog, "buttonOK");
                    }
                    else if (inDialog is FormEventLogReleasedEventList)
                    {
                        // An empty entry gives 4201, and event ID "x" gives 4202. "MySource" with
                        // 1000 is added. "mysource" with 1000 is then refused with 4203 as a
                        // duplicate even though the case differs, so only one released event is
                        // saved.
                        Click(inDialog, "buttonAdd");
                        FormDriver.Find(inDialog, "textSource").Text = "MySource";
                        FormDriver.Find(inDialog, "textEventID").Text = "x";
                        Click(inDialog, "buttonAdd");
                        FormDriver.Find(inDialog, "textEventID").Text = "1000";
                        Click(inDialog, "buttonAdd");
                        FormDriver.Find(inDialog, "textSource").Text = "mysource";
                        FormDriver.Find(inDialog, "textEventID").Text = "1000";
                        Click(inDialog, "buttonAdd");
                        Click(inDialog, "buttonOK");
                    }
                    else if (inDialog is Form9)
                    {
                        // Add opens the filter editor, which the Form9EventFilter branch drives.
                        // OK then closes the filter list.
                        Click(inDialog, "buttonAdd");
                        Click(inDialog, "buttonOK");
                    }
                    else if (inDialog is Form9EventFilter)
                    {
                        // The first OK with nothing chosen gives 1903. After choosing
                        // "Application", an OK without a source gives 1904. With source "Noisy"
                        // the filter is accepted.
                        Click(inDialog, "buttonOK");
                        ComboBox l_LogType = (ComboBox)FormDriver.Find(inDialog, "comboLogType");
                        l_LogType.SelectedIndex = l_LogType.Items.IndexOf("Application");
                        Click(inDialog, "buttonOK");
                        FormDriver.Find(inDialog, "textSource").Text = "Noisy";
                        Click(inDialog, "buttonOK");
                    }
                });
                using (FormEventLog l_Form = new FormEventLog())
                {
                    FormDriver.Show(l_Form);
                    ListView l_List = (ListView)FormDriver.Find(l_Form, "listView1");
                    // With every log unchecked, OK is refused with 4001.
                    foreach (ListViewItem l_Item in l_List.Items) l_Item.Checked = false;
                    Click(l_Form, "buttonOK");
                    ListViewItem l_Application = l_List.Items.Cast<ListViewItem>().Single(inItem => inItem.Text == "Application");
                    l_List.Items.Cast<ListViewItem>().Single(inItem => inItem.Text == "System").Checked = true;
                    l_Application.Checked = true;
                    // Application is selected so that buttonProperty and buttonFilter apply to it.
                    l_Application.Selected = true;
                    Click(l_Form, "buttonProperty");
                    Click(l_Form, "buttonFilter");
                    Click(l_Form, "buttonOK");
                    Assert.Equal(DialogResult.OK, l_Form.DialogResult);
                }
                // What Form1 does after OK.
                INIWatchSRV_EventLog.Save();
            });

            // The messages follow the order the branches ran: the main form's refusal, then the
            // released-event list, then the filter editor.
            Assert.Equal(new[] { M(4001), M(4201), M(4202), M(4203, "mysource", "1000"), M(1903), M(1904) }, l_Driver.Messages);
            INIFile l_EventLog = ReadINI(INIWatchSRV_EventLog.c_FileName);
            // Each line under WatchEventRaisings describes one watched log. The names are sorted
            // because the saved order is not relied on.
            INIWatchEventRaising[] l_Raisings = l_EventLog["WatchEventRaisings"].Params.Select(inLine => new INIWatchEventRaising(inLine)).ToArray();
            Assert.Equal(new[] { "Application", "System" }, l_Raisings.Select(inRaising => inRaising.LogName).OrderBy(inName => inName).ToArray());
            INIWatchEventRaising l_ApplicationRaising = l_Raisings.Single(inRaising => inRaising.LogName == "Application");
            // The warning and released-event flags come from the FormEventLogType branch.
            Assert.Equal(new object[] { true, true, true }, new object[] { l_ApplicationRaising.ErrorRaising, l_ApplicationRaising.WarningRaising, l_ApplicationRaising.UseReleasedEvents });
            INIReleasedEvent l_Released = new INIReleasedEvent(l_EventLog["ReleasedEvents"].Params.Single());
            Assert.Equal(new object[] { "Application", "MySource", 1000 }, new object[] { l_Released.LogName, l_Released.Source, l_Released.EventID });
            // Last is used because the filter file can hold earlier entries. The Match call with
            // event ID 5 and any text shows that the new filter matches on log and source alone.
            INIEventLogFilter l_Filter = new INIEventLogFilter(ReadINI(INIEventLogFilter.c_FileName)["EventLogFilters"].Params.Last());
            Assert.Equal(new object[] { "Application", "Noisy", true }, new object[] { l_Filter.LogName, l_Filter.Source, l_Filter.Match("Application", "Noisy", 5, "any") });
        }

        [Fact]
        public void Form5_SavesTwoWatchedTextLogsTheWatchReads_RemovesOne_AndRefusesBadFields()
        {
            string l_Folder = TestEnvironment.NewFolder("textlogs");
            // A random name lets the two saved files be found among others by name. The second
            // name extends the first, so Contains(l_Name1) finds both.
            string l_Name1 = "app" + Guid.NewGuid().ToString("N").Substring(0, 8), l_Name2 = l_Name1 + "b";
            FormDriver l_Driver = Drive(inDriver =>
            {
                // Counts the add dialogs in order: the first meets every refusal, the second is a
                // case-only duplicate, and the third is saved.
                int l_Adding = 0;
                Post(inDriver, inDialog =>
                {
                    l_Adding++;
                    if (l_Adding == 1)
                    {
                        // The first dialog shows these messages in turn: empty name 1312, name
                        // with a space 1313, no folder 1301, missing folder 1302, no pattern 1303,
                        // and the bad regex "(" 1304 with the regex error text. The last OK saves
                        // it as UTF8 through combo index 1.
                        Click(inDialog, "buttonOK");
                        FormDriver.Find(inDialog, "textName").Text = "a b";
                        Click(inDialog, "buttonOK");
                        FormDriver.Find(inDialog, "textName").Text = l_Name1;
                        Click(inDialog, "buttonOK");
                        FormDriver.Find(inDialog, "textFolderPath").Text = Path.Combine(l_Folder, "missing");
                        Click(inDialog, "buttonOK");
                        FormDriver.Find(inDialog, "textFolderPath").Text = l_Folder;
                        Click(inDialog, "buttonOK");
                        FormDriver.Find(inDialog, "textFileNamePattern").Text = "(";
                        Click(inDialog, "buttonOK");
                        FormDriver.Find(inDialog, "textFileNamePattern").Text = @"^app.*\.log$";
                        FormDriver.Find(inDialog, "textFileDescription").Text = "Application log";
                        ((ComboBox)FormDriver.Find(inDialog, "comboTextEncodeType")).SelectedIndex = 1;
                        Click(inDialog, "buttonOK");
                    }
                    else
                    {
                        // The second dialog uses l_Name1 in upper case and is refused with 1314,
                        // so the Cancel below closes it. The third uses l_Name2 and is saved.
                        FormDriver.Find(inDialog, "textName").Text = l_Adding == 2 ? l_Name1.ToUpper() : l_Name2;
                        FormDriver.Find(inDialog, "textFolderPath").Text = l_Folder;
                        ((RadioButton)FormDriver.Find(inDialog, "radioWindowsFileMask")).Checked = true;
                        // A Windows file mask is stored as a regex, so "*.txt" is read back as
                        // "^.*\.txt$".
                        FormDriver.Find(inDialog, "textFileNamePattern").Text = "*.txt";
                        ((ComboBox)FormDriver.Find(inDialog, "comboLogRotation")).SelectedIndex = 1;
                        FormDriver.Find(inDialog, "textLogRotation3_FileName").Text = "current.txt";
                        Click(inDialog, "buttonOK");
                        // A refused OK leaves DialogResult at None. Cancel then closes the dialog
                        // so the main form can go on.
                        if (inDialog.DialogResult == DialogResult.None) Click(inDialog, "buttonCancel");
                    }
                });
                using (Form5 l_Form = new Form5())
                {
                    FormDriver.Show(l_Form);
                    Click(l_Form, "buttonAdd");
                    Click(l_Form, "buttonAdd");
                    Click(l_Form, "buttonAdd");
                    // A thread count of 0 is refused with 1315. 3 is accepted and saved.
                    FormDriver.Find(l_Form, "textMaxThreadCount").Text = "0";
                    Click(l_Form, "buttonOK");
                    FormDriver.Find(l_Form, "textMaxThreadCount").Text = "3";
                    Click(l_Form, "buttonOK");
                    Assert.Equal(DialogResult.OK, l_Form.DialogResult);
                }
            }, inText => inText == M(1302, Path.Combine(l_Folder, "missing")) ? DialogResult.No : (DialogResult?)null);

            Assert.Equal(new[] { M(1312), M(1313), M(1301), M(1302, Path.Combine(l_Folder, "missing")), M(1303), M(1304, FormRegularExpression.GetRegularExpressionError("(")), M(1314, l_Name1.ToUpper()), M(1315) }, l_Driver.Messages);
            Assert.Equal(3, ReadINI(INITextLogWatch.c_FileName)["MaxThreadCount"].GetIntSingleValue(0));
            INITextLogWatch_File[] l_Watched = INITextLogWatch_File.GetINITextLogWatch().Where(inFile => inFile.INIFile.INIFileName.Contains(l_Name1)).ToArray();
            Assert.Equal(2, l_Watched.Length);
            Assert.Equal(new object[] { l_Folder, "^app.*\\.log$", INITextLogWatch_File.TextEncodeTypeCode.UTF8, INITextLogWatch_File.LogRotationCode.LogRotation1 },
                new object[] { l_Watched[0].WatchFolderPath, l_Watched[0].FileNameRegular, l_Watched[0].TextEncodeType, l_Watched[0].LogRotation });
            Assert.Equal(new object[] { "^.*\\.txt$", INITextLogWatch_File.LogRotationCode.LogRotation3, "current.txt" },
                new object[] { l_Watched[1].FileNameRegular, l_Watched[1].LogRotation, l_Watched[1].LogRotation3_FileName });

            // A second run removes the l_Name2 entry. Its INI file is deleted on OK, and the
            // l_Name1 file stays.
            Drive(inDriver =>
            {
                using (Form5 l_Form = new Form5())
                {
                    FormDriver.Show(l_Form);
                    ((ListView)FormDriver.Find(l_Form, "listView1")).Items.Cast<ListViewItem>().Single(inItem => inItem.Text == l_Name2).Selected = true;
                    Click(l_Form, "buttonRemove");
                    Click(l_Form, "buttonOK");
                }
            });
            Assert.False(File.Exists(l_Watched[1].INIFile.INIFilePath));
            Assert.True(File.Exists(l_Watched[0].INIFile.INIFilePath));
        }

        [Fact]
        public void Form3_SavesTwoServicesOfTheServiceManager_AndRefusesNoneOrTheSameTwice()
        {
            string l_Services = TestEnvironment.NewFolder("watched-services");
            // Two service definitions go in the folder named by LORREVIA_SERVICES. Form3 lists
            // them by their DisplayName values.
            File.WriteAllText(Path.Combine(l_Services, "LorWatchA.ini"), "DisplayName=Lorrevia Watched A\nProgram=/bin/true\n");
            File.WriteAllText(Path.Combine(l_Services, "LorWatchB.ini"), "DisplayName=Lorrevia Watched B\nProgram=/bin/true\n");
            string l_Before = Environment.GetEnvironmentVariable("LORREVIA_SERVICES");
            Environment.SetEnvironmentVariable("LORREVIA_SERVICES", l_Services);
            // Another test may have left services in the watch list: start from none.
            File.WriteAllText(Path.Combine(INISystem.INIFileFolderPath, INIServiceWatch.c_FileName), "[ServiceNames]\n");
            INIServiceWatch.Refresh();
            try
            {
                FormDriver l_Driver = Drive(inDriver =>
                {
                    using (Form3 l_Form = new Form3())
                    {
                        FormDriver.Show(l_Form);
                        ListView l_List = (ListView)FormDriver.Find(l_Form, "listServices");
                        Assert.Equal(new[] { "Lorrevia Watched A", "Lorrevia Watched B" }, l_List.Items.Cast<ListViewItem>().Select(inItem => inItem.Text).ToArray());
                        // Add with nothing selected gives 1101. Adding A twice gives 1103 with A's
                        // display name. Remove with nothing selected gives 1104.
                        Click(l_Form, "buttonAdd");
                        l_List.Items[0].Selected = true;
                        Click(l_Form, "buttonAdd");
                        Click(l_Form, "buttonAdd");
                        l_List.Items[1].Selected = true;
                        Click(l_Form, "buttonAdd");
                        ListView l_Watched = (ListView)FormDriver.Find(l_Form, "listWatchServices");
                        foreach (ListViewItem l_Item in l_Watched.Items) l_Item.Selected = false;
                        Click(l_Form, "buttonRemove");
                        Click(l_Form, "buttonOK");
                    }
                });

                Assert.Equal(new[] { M(1101), M(1103, "Lorrevia Watched A"), M(1104) }, l_Driver.Messages);
                // The saved list holds the definition file names without extension, not the
                // display names.
                Assert.Equal(new[] { "LorWatchA", "LorWatchB" }, ReadINI(INIServiceWatch.c_FileName)["ServiceNames"].Params);
            }
            finally
            {
                // The variable is restored even when an assertion fails, so later tests see the
                // value they had before.
                Environment.SetEnvironmentVariable("LORREVIA_SERVICES", l_Before);
            }
        }

        [Fact]
        public void Form8_SavesTwoProcesses_OneWithACommandLineTriedOnARunningProcess_AndRefusesBadEntries()
        {
            // A real "sleep 4711" process gives the command-line dialog a line to list. It is
            // killed in the finally block.
            using (Process l_Sleep = Process.Start(new ProcessStartInfo("sleep", "4711") { UseShellExecute = false }))
            {
                try
                {
                    FormDriver l_Driver = Drive(inDriver =>
                    {
                        int l_Entry = 0;
                        Post(inDriver, inDialog =>
                        {
                            // The post-increment is true only for the first Form8ProcessName, so
                            // the later one takes the next branch.
                            if (inDialog is Form8ProcessName && l_Entry++ == 0)
                            {
                                // An empty entry gives 1706, and the process name "System" gives
                                // 1705. With the command line turned on and an empty regex, OK
                                // gives 1708. buttonShowCommandLine then opens the command-line
                                // list, and after it closes the last OK saves the entry.
                                Click(inDialog, "buttonOK");
                                FormDriver.Find(inDialog, "textDisplayProcessName").Text = "Sleeper";
                                FormDriver.Find(inDialog, "textProcessName").Text = "System";
                                Click(inDialog, "buttonOK");
                                FormDriver.Find(inDialog, "textProcessName").Text = "sleep";
                                ((CheckBox)FormDriver.Find(inDialog, "checkCommandLine")).Checked = true;
                                FormDriver.Find(inDialog, "textCommandLineRegularExpression").Text = "";
                                Click(inDialog, "buttonOK");
                                Click(inDialog, "buttonShowCommandLine");
                                Click(inDialog, "buttonOK");
                            }
                            else if (inDialog is Form8ProcessName)
                            {
                                // Reusing the display name "Sleeper" is refused with 1702. "Any
                                // sleep" is accepted without a command-line regex.
                                FormDriver.Find(inDialog, "textDisplayProcessName").Text = "Sleeper";
                                FormDriver.Find(inDialog, "textProcessName").Text = "sleep";
                                Click(inDialog, "buttonOK");
                                FormDriver.Find(inDialog, "textDisplayProcessName").Text = "Any sleep";
                                Click(inDialog, "buttonOK");
                            }
                            else if (inDialog is Form8ProcessName_CommandLine)
                            {
                                ListView l_Lines = (ListView)FormDriver.Find(inDialog, "listView1");
                                Assert.Single(l_Lines.Items.Cast<ListViewItem>(), inItem => inItem.Text.EndsWith("sleep 4711"));
                                foreach (ListViewItem l_Line in l_Lines.Items) l_Line.Selected = l_Line.Text.EndsWith("sleep 4711");
                                // The context-menu handler is called directly through FormDriver.
                                // It opens FormRegularExpression with the selected command line as
                                // test data.
                                FormDriver.Call(inDialog, "menuContextCheck_Click", null, EventArgs.Empty);
                                Click(inDialog, "buttonExit");
                            }
                            else if (inDialog is FormRegularExpression)
                            {
                                FormRegularExpression l_Form = (FormRegularExpression)inDialog;
                                Assert.EndsWith("sleep 4711", l_Form.textTestData.Text);
                                // The first OK is refused with 4301, and checking "sleep (" gives
                                // 4302 with the regex error. Checking the valid pattern gives
                                // 4303, and the final OK returns the pattern to the entry.
                                Click(inDialog, "buttonOK");
                                l_Form.textRegularExpression.Text = "sleep (";
                                Click(inDialog, "buttonCheck");
                                l_Form.textRegularExpression.Text = "sleep 47[0-9]+$";
                                Click(inDialog, "buttonCheck");
                                Click(inDialog, "buttonOK");
                            }
                        });
                        using (Form8 l_Form = new Form8())
                        {
                            FormDriver.Show(l_Form);
                            ListView l_List = l_Form.listView1;
                            // ToArray copies the items first so the list is not changed while it
                            // is being enumerated. Starting from an empty list makes the two added
                            // entries l_Names[0] and l_Names[1].
                            foreach (ListViewItem l_Item in l_List.Items.Cast<ListViewItem>().ToArray()) l_List.Items.Remove(l_Item);
                            Click(l_Form, "buttonAdd");
                            Click(l_Form, "buttonAdd");
                            // A non-numeric interval is refused with 1602. 600 is accepted and
                            // saved.
                            FormDriver.Find(l_Form, "textProcessMonitorIntervalSeconds").Text = "soon";
                            Click(l_Form, "buttonOK");
                            FormDriver.Find(l_Form, "textProcessMonitorIntervalSeconds").Text = "600";
                            Click(l_Form, "buttonOK");
                            Assert.Equal(DialogResult.OK, l_Form.DialogResult);
                        }
                    });

                    Assert.Equal(new[] { M(1706), M(1705), M(1708), M(4301), M(4302, FormRegularExpression.GetRegularExpressionError("sleep (")), M(4303), M(1702), M(1602) }, l_Driver.Messages);
                    INIFile l_Saved = ReadINI(INIProcessWatch.c_FileName);
                    INIProcessName[] l_Names = l_Saved["ProcessNames"].Params.Select(inLine => new INIProcessName(inLine)).ToArray();
                    Assert.Equal(new object[] { "Sleeper", "sleep", true, "sleep 47[0-9]+$" }, new object[] { l_Names[0].DisplayProcessName, l_Names[0].ProcessName, l_Names[0].UseCommandLineRegularExpression, l_Names[0].CommandLineRegularExpression });
                    Assert.Equal(new object[] { "Any sleep", false }, new object[] { l_Names[1].DisplayProcessName, l_Names[1].UseCommandLineRegularExpression });
                    Assert.Equal(600, l_Saved["ProcessMonitorIntervalSeconds"].GetIntSingleValue(0));
                }
                finally
                {
                    l_Sleep.Kill();
                }
            }
        }

        /// <summary>
        /// Runs the forms with UCSServiceControl's messages: its sub-dialogs take them from the
        /// program's first log writer, which in this test run may be another program's.
        /// </summary>
        private static FormDriver Drive(Action<FormDriver> inBody, Func<string, DialogResult?> inAnswer = null)
        {
            // FirstBRGLogWriter is static, so it is replaced through reflection and restored in
            // finally. Other tests then keep the writer they had.
            PropertyInfo l_First = typeof(BRGLogWriter).GetProperty("FirstBRGLogWriter");
            object l_Before = l_First.GetValue(null);
            l_First.SetValue(null, new BRGLogWriter(UCSEnvironments.SystemCD, s_Resource));
            // Cleared before each run so an error from an earlier test is not reported again.
            s_DialogError = null;
            try
            {
                FormDriver l_Driver = FormDriver.Run(inBody, inAnswer);
                // A step that fails inside a dialog's message loop cannot throw through to the
                // test. It is stored instead and rethrown here, with the original as the inner
                // exception.
                if (s_DialogError != null) throw new Exception("A dialog step failed", s_DialogError);
                return l_Driver;
            }
            finally
            {
                l_First.SetValue(null, l_Before);
            }
        }

        /// <summary>
        /// Drives each modal dialog by posting the steps to it, so that a dialog opened by a step
        /// is driven too; after a failed step every open or later dialog is closed, and the test
        /// fails.
        /// </summary>
        private static void Post(FormDriver inDriver, Action<Form> inSteps)
        {
            // BeginInvoke queues the steps until the dialog's modal loop is running. A click
            // inside the steps can then open another modal dialog, which reaches OnDialog in turn.
            inDriver.OnDialog = inDialog => inDialog.BeginInvoke(new Action(() =>
            {
                try
                {
                    // After a failure, later dialogs skip their steps and are only aborted.
                    if (s_DialogError == null) inSteps(inDialog);
                    // A nested dialog may have failed during these steps, so this dialog is
                    // aborted too and the chain of modal dialogs unwinds.
                    if (s_DialogError != null) inDialog.DialogResult = DialogResult.Abort;
                }
                catch (Exception ex)
                {
                    // Only the first exception is kept, because later ones usually follow from it.
                    if (s_DialogError == null) s_DialogError = ex;
                    inDialog.DialogResult = DialogResult.Abort;
                }
            }));
        }

        /// <summary>
        /// This field is shared by every nested dialog of one Drive call and is reset at the start
        /// of each call.
        /// </summary>
        private static Exception s_DialogError;

        private static string M(int inMessageCD, params string[] inValues)
        {
            // Uses the same resource as the writer that Drive installs, so the expected and the
            // shown texts are built the same way.
            return s_Resource.GetMessage(inMessageCD, inValues);
        }

        private static void Click(Control inForm, string inButton)
        {
            ((Button)FormDriver.Find(inForm, inButton)).PerformClick();
        }

        private static void Value(Control inForm, string inNumeric, int inValue)
        {
            ((NumericUpDown)FormDriver.Find(inForm, inNumeric)).Value = inValue;
        }

        private static INIFile ReadINI(string inFileName)
        {
            // A new INIFile is read from the INI folder on each call, so it shows what is on disk,
            // not values held in memory.
            return new INIFile(INISystem.INIFileFolderPath, inFileName, false);
        }
    }
}
