using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Resource;
using lorrevia.com.UCS.Watch;
using Xunit;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// UCSServiceControl's forms driven in-process (see FormDriver in DesktopProgramTests.cs) against
    /// the four UCS services of bin/, defined for the service-manager stand-in in a folder of each
    /// test. Each test has a UCS root of its own; the UCS settings folder is put back afterwards.
    /// </summary>
    public class ServiceControlTests : IDisposable
    {
        private static readonly string[][] s_Services =
        {
            new[] { "UCSLeadingSRV", "UCS Leading Service", "" },
            new[] { "UCSAgentSRV", "UCS Agent Service", "UCSLeadingSRV" },
            new[] { "UCSConditionSRV", "UCS Condition Service", "UCSLeadingSRV" },
            new[] { "UCSWatchSRV", "UCS Watch Service", "UCSLeadingSRV" },
        };

        private readonly ResourceBase m_Resource = new UCSResource(typeof(UCSServiceControl.Form1).Assembly);
        private readonly string m_Folder;
        private readonly string m_UCSRoot;
        private readonly string m_INIFolder;
        private readonly Dictionary<string, byte[]> m_INIFiles;
        private readonly string[] m_OldVariables;
        private readonly List<Process> m_Processes = new List<Process>();

        public ServiceControlTests()
        {
            TestEnvironment.EnsureUCS();
            m_Folder = TestEnvironment.NewFolder("panel");
            m_INIFolder = UCSEnvironments.BRGEnvironments.INIFileFolderPath;
            m_INIFiles = Directory.GetFiles(m_INIFolder).ToDictionary(inPath => inPath, File.ReadAllBytes);
            m_OldVariables = new[] { Environment.GetEnvironmentVariable("LORREVIA_SERVICES"), Environment.GetEnvironmentVariable("LORREVIA_SERVICES_RUN") };

            string l_Definitions = Path.Combine(m_Folder, "services");
            Directory.CreateDirectory(l_Definitions);
            foreach (string[] l_Service in s_Services)
            {
                File.WriteAllText(Path.Combine(l_Definitions, l_Service[0] + ".ini"), "DisplayName=" + l_Service[1] + "\nProgram=" +
                    Path.Combine(TestEnvironment.RepoFolder, "bin", l_Service[0] + ".exe") + "\nDependsOn=" + l_Service[2] + "\n");
            }
            Environment.SetEnvironmentVariable("LORREVIA_SERVICES", l_Definitions);
            Environment.SetEnvironmentVariable("LORREVIA_SERVICES_RUN", Path.Combine(m_Folder, "run"));

            m_UCSRoot = Path.Combine(m_Folder, "ucs");
            INISystem.UCSRootFolderPath = m_UCSRoot;
        }

        /// <summary>
        /// Ends the services a test left running (by the pids in their lock files) and puts the UCS
        /// settings folder and the settings loaded in this process back as they were.
        /// </summary>
        public void Dispose()
        {
            foreach (Process l_Process in m_Processes)
            {
                if (!l_Process.HasExited) l_Process.Kill();
            }
            string l_Run = Path.Combine(m_Folder, "run");
            if (Directory.Exists(l_Run))
            {
                foreach (string l_LockFile in Directory.GetFiles(l_Run, "*.lock"))
                {
                    try
                    {
                        Process.GetProcessById(int.Parse(File.ReadAllText(l_LockFile).Trim())).Kill();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            Environment.SetEnvironmentVariable("LORREVIA_SERVICES", m_OldVariables[0]);
            Environment.SetEnvironmentVariable("LORREVIA_SERVICES_RUN", m_OldVariables[1]);
            foreach (string l_Path in Directory.GetFiles(m_INIFolder).Where(inPath => !m_INIFiles.ContainsKey(inPath))) File.Delete(l_Path);
            foreach (KeyValuePair<string, byte[]> l_File in m_INIFiles) File.WriteAllBytes(l_File.Key, l_File.Value);
            INISystem.Reload();
            using (new UCSServiceControl.WizardObject())
            {
            }
            typeof(INIResource).GetProperty("InCentralUnit").SetValue(null, false);
        }

        [Fact]
        public void Panel_ShowsTheServices_StartsThemInOrder_AndStopsThem()
        {
            doSetUpAgent("A001");
            List<string> l_States = new List<string>();
            FormDriver l_Driver = doRunPanel(inForm =>
            {
                // The panel's timer repaints the states; here they are repainted after each step.
                l_States.Add(doStates(inForm));
                FormDriver.Call(inForm, "menuServiceWatchStart_Click", null, EventArgs.Empty);
                inForm.RefreshService();
                l_States.Add(doStates(inForm));
                FormDriver.Call(inForm, "menuServiceWatchStop_Click", null, EventArgs.Empty);
                inForm.RefreshService();
                l_States.Add(doStates(inForm));
                FormDriver.Call(inForm, "menuServiceAllStart_Click", null, EventArgs.Empty);
                inForm.RefreshService();
                l_States.Add(doStates(inForm));
                Assert.Equal(new[] { "QuickStart SkipServiceStart", "QuickStart", "QuickStart", "QuickStart" }, doStartArguments());
                FormDriver.Call(inForm, "menuServiceAllStop_Click", null, EventArgs.Empty);
                inForm.RefreshService();
                l_States.Add(doStates(inForm));
            });

            Assert.Empty(l_Driver.Messages);
            Assert.Equal(new[]
            {
                "Stopped Stopped Stopped Stopped",
                "Running Stopped Stopped Running",
                "Running Stopped Stopped Stopped",
                "Running Running Running Running",
                "Stopped Stopped Stopped Stopped",
            }, l_States);
        }

        /// <summary>
        /// Without an owner the panel opens the wizard by itself; a node without intelligence and
        /// outside a central unit goes 00, 10, 99.
        /// </summary>
        [Fact]
        public void Wizard_IsForcedWithoutOwner_AndWritesTheSettingsAndFolders()
        {
            File.Delete(Path.Combine(m_INIFolder, INIAgentENV.c_FileName));
            File.Delete(Path.Combine(m_INIFolder, "UCSAgentSRV.ini"));
            INIAgentENV.Reload();
            string l_DownloadFile = doWriteDownloadFile("B002", ",UsePing,UseTCPPort");
            List<string> l_Pages = new List<string>();
            string l_Complete3 = null;
            FormDriver l_Driver = doRunPanel(inForm => { }, inDialog =>
            {
                l_Pages.Add(inDialog.Name);
                if (inDialog.Name == "FormWizard99") l_Complete3 = FormDriver.Find(inDialog, "labelComplete3").Text;
                if (inDialog.Name == "FormWizard00") FormDriver.Find(inDialog, "textDownloadFilePath").Text = l_DownloadFile;
                if (inDialog.Name == "FormWizard10") ((CheckBox)FormDriver.Find(inDialog, "checkWatchVirtual")).Checked = false;
                doClick(inDialog, inDialog.Name == "FormWizard99" ? "buttonFinish" : "buttonNext");
            });

            Assert.Equal(new[] { "FormWizard00", "FormWizard10", "FormWizard99" }, l_Pages);
            Assert.Equal(m_Resource.GetMessage(3805), l_Complete3);
            Assert.Equal(m_Resource.GetMessage(1001), l_Driver.Messages[0]);
            INIFile l_INIAgentENV = new INIFile(m_INIFolder, INIAgentENV.c_FileName, false, false);
            Assert.Equal(new object[] { "B002", "NODEID-B002", true, false, true }, new object[] { l_INIAgentENV["OwnerCD"].GetStringSingleValue(string.Empty),
                l_INIAgentENV["NodeID"].GetStringSingleValue(string.Empty), l_INIAgentENV["UsePing"].GetBoolSingleValue(false), l_INIAgentENV["UseHttp"].GetBoolSingleValue(false), l_INIAgentENV["UseTCPPort"].GetBoolSingleValue(false) });
            Assert.True(new INIAgentSRV().EnableWebAgent);
            Assert.False(new INIFile(m_INIFolder, "UCSMemoryWatch.ini", false, false)["WatchVirtual"].GetBoolSingleValue(true));
            Assert.True(File.Exists(Path.Combine(m_INIFolder, INIWatchSRV.c_FileName)));
            Assert.True(File.Exists(Path.Combine(m_INIFolder, INIConditionSRV.c_FileName)));
            Assert.True(Directory.Exists(Path.Combine(m_UCSRoot, "Pool", "B002")));
        }

        [Fact]
        public void CheckWorkInProgress_CountsTheQueuedRecords()
        {
            doSetUpAgent("A001");
            string l_Queue = Path.Combine(m_UCSRoot, "Pool", "A001", "Queue");
            Directory.CreateDirectory(l_Queue);
            for (int l_Index = 0; l_Index < 3; l_Index++) File.WriteAllText(Path.Combine(l_Queue, "UTC" + l_Index + ".ucsmonitor"), string.Empty);
            string l_Mail = Path.Combine(m_UCSRoot, "Mail", "A001");
            Directory.CreateDirectory(l_Mail);
            File.WriteAllText(Path.Combine(l_Mail, "UTC0.ucsmail"), string.Empty);
            INIAgentENV.IsUniversalOwner = true;
            INIAgentENV.Save();

            // No: the wait monitor it offers (UCSWaitCount) is not in the tree.
            FormDriver l_Driver = doRunPanel(inForm => FormDriver.Call(inForm, "menuCheckWorkInProgress_Click", null, EventArgs.Empty), null, inText => DialogResult.No);

            Assert.Equal(new[] { m_Resource.GetMessage(1044, "Monitor:3" + Environment.NewLine + "Mail:1" + Environment.NewLine) }, l_Driver.Messages);
        }

        [Fact]
        public void TestingWriteEventLog_StartsUCSEventTester()
        {
            // The panel starts <its folder>/UCSEventTester/UCSEventTester.exe: here its folder is the test's.
            string l_TesterFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UCSEventTester");
            Directory.CreateDirectory(l_TesterFolder);
            foreach (string l_Path in Directory.GetFiles(Path.Combine(TestEnvironment.RepoFolder, "bin", "UCSEventTester")))
            {
                File.Copy(l_Path, Path.Combine(l_TesterFolder, Path.GetFileName(l_Path)), true);
            }
            doSetUpAgent("A001");
            int[] l_Before = doChildren("UCSEventTester.exe");

            doRunPanel(inForm => FormDriver.Call(inForm, "menuTestingWriteEventLog_Click", null, EventArgs.Empty));

            int l_Started = doChildren("UCSEventTester.exe").Except(l_Before).Single();
            Process.GetProcessById(l_Started).Kill();
        }

        /// <summary>
        /// File > Get Download File: WebGate refuses a wrong password and an unknown node (the dialog
        /// stays), then makes the node's download file from its settings.
        /// </summary>
        [Fact]
        public void GetDownloadFile_RefusesAWrongPasswordAndAnUnknownNode_ThenWritesTheFileFromWebGate()
        {
            doSetUpAgent("A001");
            int l_Port = doStartWebGate(doDownloadSettings("E005", ",UseHttp,AgentNodeType=AzureVM"));
            string l_Path = Path.Combine(m_Folder, "Download.ini");

            FormDriver l_Driver = doRunPanel(inForm => FormDriver.Call(inForm, "menuGetDownloadFile_Click", null, EventArgs.Empty), inDialog =>
            {
                if (!(inDialog is UCSServiceControl.FormSmartDownload))
                {
                    doAnswerFileDialog(inDialog, l_Path);
                    return;
                }
                string[] l_Values = { "127.0.0.1", l_Port.ToString(), "admin", "wrong-password", "E005", "NODE-E006" };
                string[] l_Boxes = { "textFQDN", "textPort", "textUserCD", "textPassword", "textOwnerCD", "textNodeCD" };
                for (int l_Index = 0; l_Index < l_Boxes.Length; l_Index++) FormDriver.Find(inDialog, l_Boxes[l_Index]).Text = l_Values[l_Index];
                Button l_OK = (Button)FormDriver.Find(inDialog, "buttonOK");
                inDialog.BeginInvoke((Action)(() =>
                {
                    l_OK.PerformClick();
                    FormDriver.Find(inDialog, "textPassword").Text = "admin-password";
                    l_OK.PerformClick();
                    FormDriver.Find(inDialog, "textNodeCD").Text = "NODE-E005";
                    l_OK.PerformClick();
                }));
            });

            Assert.Equal(3, l_Driver.Messages.Count);
            Assert.StartsWith(m_Resource.GetMessage(6101, string.Empty).Trim(), l_Driver.Messages[0]);
            Assert.Contains("401", l_Driver.Messages[0]);
            Assert.Contains("404", l_Driver.Messages[1]);
            Assert.Equal(m_Resource.GetMessage(6026, l_Path), l_Driver.Messages[2]);
            INIDownload l_INIDownload = new INIDownload(l_Path);
            Assert.Equal(new object[] { "OWNERID-E005", "NODEID-E005", "download-password", true, false, AgentNodeTypeCode.AzureVM, AgentSalesNodeTypeCode.WindowsOnAzureVM, "mercury", l_Port },
                new object[] { l_INIDownload.OwnerID, l_INIDownload.NodeID, l_INIDownload.WebServicePassword, l_INIDownload.UseHttp, l_INIDownload.UsePing, l_INIDownload.AgentNodeType, l_INIDownload.AgentSalesNodeType, l_INIDownload.CloudCD, l_INIDownload.INIDownload_WebGate.Port });
        }

        /// <summary>
        /// File > Export Setting > to Cloud: the settings go to WebGate, its upload number to
        /// UCSDefineUp.ini.
        /// </summary>
        [Fact]
        public void ExportToCloud_UploadsTheSettings_AndKeepsTheUploadNumber()
        {
            doSetUpAgent("A001");
            int l_Port = doStartWebGate("Owner=A001,OWNERID-A001,panel-password\nNode=OWNERID-A001,NODEID-PANEL\n");
            INIAgentENV.WebGate = new INIAgentENV_WebGate("127.0.0.1", l_Port);
            INIAgentENV.Save();

            FormDriver l_Driver = doRunPanel(inForm => FormDriver.Call(inForm, "menuExportSetting2Cloud_Click", null, EventArgs.Empty));

            Assert.Equal(new[] { m_Resource.GetMessage(1028), m_Resource.GetMessage(1030) }, l_Driver.Messages);
            string l_Stored = File.ReadAllText(Path.Combine(m_Folder, "store", "OWNERID-A001", "NODEID-PANEL.INIFile.json"));
            Assert.Equal(1, lorrevia.com.UCS.WebGate.JsonINIFileStrings.GetObject(l_Stored).INIFileUploadNumber);
            Assert.NotEmpty(lorrevia.com.UCS.WebGate.JsonINIFileStrings.GetObject(l_Stored).INIFileStrings);
            Assert.Equal(1, new INIFile(m_INIFolder, INIDefineUp.c_FileName, false, false)["INIFileUploadNumber"].GetIntSingleValue(0));
        }

        /// <summary>
        /// Export to File, a changed setting, then Import of the export: the setting is back, the
        /// panel starts itself again (ended here) and closes.
        /// </summary>
        [Fact]
        public void ExportToFile_ThenImport_BringsTheSettingsBack()
        {
            doSetUpAgent("A001");
            INIMemoryWatch.WatchVirtual = true;
            INIMemoryWatch.Save();
            string l_Export = Path.Combine(m_Folder, "export.ini");
            int[] l_Before = doChildren("UCSServiceControl.exe");

            FormDriver l_Driver = doRunPanel(inForm =>
            {
                FormDriver.Call(inForm, "menuExportSetting2File_Click", null, EventArgs.Empty);
                INIMemoryWatch.WatchVirtual = false;
                INIMemoryWatch.Save();
                FormDriver.Call(inForm, "menuImportSetting_Click", null, EventArgs.Empty);
                Assert.False(inForm.Visible);
            }, inDialog => doAnswerFileDialog(inDialog, l_Export));

            foreach (int l_Pid in doChildren("UCSServiceControl.exe").Except(l_Before)) Process.GetProcessById(l_Pid).Kill();
            Assert.Equal(new[] { m_Resource.GetMessage(1031), m_Resource.GetMessage(1032) }, l_Driver.Messages);
            INIMemoryWatch.Reload();
            Assert.True(INIMemoryWatch.WatchVirtual);
        }

        /// <summary>
        /// Import is refused while a service runs; a file of another node (its password) and a file
        /// of another kind are refused with their messages, and the settings stay as they were.
        /// </summary>
        [Fact]
        public void ImportSetting_RefusesWhileAServiceRuns_AndFilesOfAnotherNodeOrKind()
        {
            doSetUpAgent("A001");
            string l_Export = Path.Combine(m_Folder, "other-node.ini");
            INIAgentENV.WebServicePassword = "another-node";
            INIExportFile l_ExportFile = new INIExportFile { FilePath = l_Export };
            l_ExportFile.Export();
            l_ExportFile.Save();
            INIAgentENV.Reload();
            string l_OtherKind = Path.Combine(m_Folder, "other-kind.ini");
            File.WriteAllText(l_OtherKind, "[FileID]\nUCSSomethingElse\n");
            INIMemoryWatch.WatchVirtual = true;
            INIMemoryWatch.Save();
            string l_Path = null;

            FormDriver l_Driver = doRunPanel(inForm =>
            {
                FormDriver.Call(inForm, "menuServiceLeadingStart_Click", null, EventArgs.Empty);
                FormDriver.Call(inForm, "menuImportSetting_Click", null, EventArgs.Empty);
                FormDriver.Call(inForm, "menuServiceAllStop_Click", null, EventArgs.Empty);
                l_Path = l_Export;
                FormDriver.Call(inForm, "menuImportSetting_Click", null, EventArgs.Empty);
                l_Path = l_OtherKind;
                FormDriver.Call(inForm, "menuImportSetting_Click", null, EventArgs.Empty);
            }, inDialog => doAnswerFileDialog(inDialog, l_Path));

            Assert.Equal(new[] { 1036, 1031, 1053, 1031, 1042 }.Select(inCD => m_Resource.GetMessage(inCD)), l_Driver.Messages);
            INIMemoryWatch.Reload();
            Assert.True(INIMemoryWatch.WatchVirtual);
        }

        /// <summary>
        /// In a central unit with intelligence every page is shown: 00, 01, 10, 20, 94, 99, and
        /// Previous goes back one page.
        /// </summary>
        [Fact]
        public void Wizard_PageOrder_InACentralUnitWithIntelligence()
        {
            string l_DownloadFile = doWriteDownloadFile("C003", ",UseIntelligence");
            doSetUpAgent("A001");
            typeof(INIResource).GetProperty("InCentralUnit").SetValue(null, true);
            string l_Root = Path.Combine(m_Folder, "central");
            List<string> l_Pages = new List<string>();
            string[] l_Buttons = { "Next", "Previous", "Next", "Next", "Next", "Previous", "Next", "Next", "Next", "Previous", "Next", "Finish" };

            FormDriver l_Driver = doRunPanel(inForm => FormDriver.Call(inForm, "menuWizard_Click", null, EventArgs.Empty), inDialog =>
            {
                if (inDialog.Name == "FormWizard00") FormDriver.Find(inDialog, "textDownloadFilePath").Text = l_DownloadFile;
                if (inDialog.Name == "FormWizard01") FormDriver.Find(inDialog, "textUCSRootFolderPath").Text = l_Root;
                if (inDialog.Name == "FormWizard20") ((RadioButton)FormDriver.Find(inDialog, "radioAnother")).Checked = true;
                if (inDialog.Name == "FormWizard94") ((CheckBox)FormDriver.Find(inDialog, "checkUseSMTP")).Checked = false;
                doClick(inDialog, "button" + l_Buttons[l_Pages.Count]);
                l_Pages.Add(inDialog.Name.Substring("FormWizard".Length));
            });

            Assert.Equal(new[] { "00", "01", "00", "01", "10", "20", "10", "20", "94", "99", "94", "99" }, l_Pages);
            Assert.Equal(new[] { m_Resource.GetMessage(3702), m_Resource.GetMessage(3702), m_Resource.GetMessage(1001) }, l_Driver.Messages);
            INIAgentSRV l_INIAgentSRV = new INIAgentSRV();
            Assert.Equal(new[] { false, true, false }, new[] { l_INIAgentSRV.EnableWebAgent, l_INIAgentSRV.EnableAnother, l_INIAgentSRV.EnableIntelligence });
            Assert.Equal(l_Root, INISystem.UCSRootFolderPath);
            Assert.True(Directory.Exists(Path.Combine(l_Root, "Pool", "C003")));
        }

        /// <summary>
        /// -runmode install: the download file gives the agent, the wizard's files are written and
        /// the services started.
        /// </summary>
        [Fact]
        public void Install_SetsTheAgentUpFromADownloadFile_AndStartsTheServices()
        {
            string l_DownloadFile = doWriteDownloadFile("D004", string.Empty);
            string l_States = null;
            FormDriver l_Driver = FormDriver.Run(inDriver =>
            {
                using (UCSServiceControl.FormSmart l_Form = new UCSServiceControl.FormSmart(true))
                {
                    doRunAsTheProgram(l_Form, () =>
                    {
                        FormDriver.Show(l_Form);
                        FormDriver.Find(l_Form, "textDownloadFilePath").Text = l_DownloadFile;
                        ((Button)FormDriver.Find(l_Form, "buttonInstall")).PerformClick();
                        l_States = doStates(l_Form);
                    });
                }
            });

            Assert.Equal(new[] { m_Resource.GetMessage(6005), m_Resource.GetMessage(6001) }, l_Driver.Messages);
            Assert.Equal("Running Running Running Running", l_States);
            Assert.Equal("D004", new INIFile(m_INIFolder, INIAgentENV.c_FileName, false, false)["OwnerCD"].GetStringSingleValue(string.Empty));
            Assert.True(new INIAgentSRV().EnableWebAgent);
            Assert.True(Directory.Exists(Path.Combine(m_UCSRoot, "Pool", "D004")));
        }

        /// <summary>
        /// -runmode smart: the four services' state, All Start and All Stop.
        /// </summary>
        [Fact]
        public void Smart_StartsAndStopsTheServices()
        {
            doSetUpAgent("A001");
            List<string> l_States = new List<string>();
            FormDriver l_Driver = FormDriver.Run(inDriver =>
            {
                using (UCSServiceControl.FormSmart l_Form = new UCSServiceControl.FormSmart(false))
                {
                    FormDriver.Show(l_Form);
                    l_States.Add(doStates(l_Form));
                    ((Button)FormDriver.Find(l_Form, "buttonStartAll")).PerformClick();
                    l_States.Add(doStates(l_Form));
                    ((Button)FormDriver.Find(l_Form, "buttonStopAll")).PerformClick();
                    l_States.Add(doStates(l_Form));
                }
            });

            Assert.Empty(l_Driver.Messages);
            Assert.Equal(new[] { "Stopped Stopped Stopped Stopped", "Running Running Running Running", "Stopped Stopped Stopped Stopped" }, l_States);
        }

        /// <summary>
        /// This node's agent settings: owner, node and password, and the web agent the agent
        /// service needs.
        /// </summary>
        private static void doSetUpAgent(string inOwnerCD)
        {
            INIAgentENV.OwnerID = "OWNERID-" + inOwnerCD;
            INIAgentENV.OwnerCD = inOwnerCD;
            INIAgentENV.NodeID = "NODEID-PANEL";
            INIAgentENV.WebServicePassword = "panel-password";
            INIAgentENV.UseIntelligence = false;
            INIAgentENV.IsUniversalOwner = false;
            INIAgentENV.Save();
            INIAgentSRV l_INIAgentSRV = new INIAgentSRV();
            l_INIAgentSRV.EnableWebAgent = true;
            l_INIAgentSRV.Save();
        }

        /// <summary>
        /// The download file of node NODE-&lt;owner&gt; with these members, as the WebGate stand-in makes it
        /// (fetched as Get Download File does).
        /// </summary>
        private string doWriteDownloadFile(string inOwnerCD, string inNodeMembers)
        {
            int l_Port = doStartWebGate(doDownloadSettings(inOwnerCD, inNodeMembers));
            string[] l_Lines;
            using (lorrevia.com.UCS.WebGate.UCSWebProxy l_UCSWebProxy = new lorrevia.com.UCS.WebGate.UCSWebProxy())
            {
                Assert.True(l_UCSWebProxy.GetDownloadStrings("127.0.0.1", l_Port, "admin", "admin-password", inOwnerCD, "NODE-" + inOwnerCD, out l_Lines));
            }
            string l_Path = Path.Combine(m_Folder, "UCSDownload-" + inOwnerCD + ".ini");
            File.WriteAllLines(l_Path, l_Lines);
            return l_Path;
        }

        /// <summary>
        /// WebGate's owner, its node NODE-&lt;owner&gt; and the user admin.
        /// </summary>
        private static string doDownloadSettings(string inOwnerCD, string inNodeMembers)
        {
            return "Owner=" + inOwnerCD + ",OWNERID-" + inOwnerCD + ",download-password\nNode=OWNERID-" + inOwnerCD + ",NODEID-" + inOwnerCD + ",,NODE-" + inOwnerCD + inNodeMembers + "\nUser=admin,admin-password\n";
        }

        /// <summary>
        /// Starts the WebGate stand-in (bin/WebGate.exe) with these settings on a free port WebGate's
        /// dialogs take (below 49152); it is ended after the test.
        /// </summary>
        private int doStartWebGate(string inSettings)
        {
            int l_Port;
            do
            {
                l_Port = TestEnvironment.GetFreePort();
            } while (l_Port > 49151);
            string l_Settings = Path.Combine(m_Folder, "webgate.ini");
            File.WriteAllText(l_Settings, "Listen=127.0.0.1:" + l_Port + "\n" + inSettings);
            Process l_Process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(TestEnvironment.RepoFolder, "bin", "WebGate.exe") + "\" \"" + l_Settings + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            m_Processes.Add(l_Process);
            while (!l_Process.StandardOutput.ReadLine().Contains("listening"))
            {
            }
            l_Process.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
            return l_Port;
        }

        /// <summary>
        /// Runs the panel with the body; its modal dialogs go to inOnDialog. The panel's question
        /// for a proxy setting file (1050) is answered No and not recorded.
        /// </summary>
        private FormDriver doRunPanel(Action<UCSServiceControl.Form1> inBody, Action<Form> inOnDialog = null, Func<string, DialogResult?> inAnswer = null)
        {
            string l_ProxyQuestion = m_Resource.GetMessage(1050);
            FormDriver l_Driver = FormDriver.Run(inDriver =>
            {
                inDriver.OnDialog = inOnDialog;
                using (UCSServiceControl.Form1 l_Form = new UCSServiceControl.Form1())
                {
                    doRunAsTheProgram(l_Form, () =>
                    {
                        FormDriver.Show(l_Form);
                        inBody(l_Form);
                    });
                }
            }, inText => inText == l_ProxyQuestion ? DialogResult.No : inAnswer?.Invoke(inText));
            l_Driver.Messages.Remove(l_ProxyQuestion);
            return l_Driver;
        }

        /// <summary>
        /// The dialogs built without a log writer take the process's first one for their messages:
        /// in the program that is the main form's, so it is here while the form runs.
        /// </summary>
        private static void doRunAsTheProgram(FormBase inForm, Action inBody)
        {
            PropertyInfo l_First = typeof(BRGLogWriter).GetProperty("FirstBRGLogWriter");
            object l_Before = l_First.GetValue(null);
            l_First.SetValue(null, inForm.BRGLogWriter);
            try
            {
                inBody();
            }
            finally
            {
                l_First.SetValue(null, l_Before);
            }
        }

        /// <summary>
        /// Mono's open and save dialogs are forms of their own: the dialog goes to the file's folder (it
        /// opens in the folder Mono's settings remember, which may no longer exist, and then refuses
        /// Open/Save), the path goes into the dialog's file name box and its Open/Save button is pressed.
        /// </summary>
        private static void doAnswerFileDialog(Form inDialog, string inPath)
        {
            object l_FileDialog = inDialog.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(inDialog);
            object l_FileView = typeof(FileDialog).GetField("mwfFileView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(l_FileDialog);
            l_FileView.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) }).Invoke(l_FileView, new object[] { null, Path.GetDirectoryName(inPath) });
            ComboBox l_FileName = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(l_FileDialog);
            l_FileName.Text = inPath;
            Button l_OpenSave = (Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(l_FileDialog);
            inDialog.BeginInvoke((Action)l_OpenSave.PerformClick);
        }

        /// <summary>
        /// Presses a button of a dialog once the driver's tick has returned, so that a message box
        /// the button raises is answered too.
        /// </summary>
        private static void doClick(Form inDialog, string inButton)
        {
            inDialog.BeginInvoke((Action)((Button)FormDriver.Find(inDialog, inButton)).PerformClick);
        }

        private static string doStates(Form inForm)
        {
            return string.Join(" ", new[] { "labelLeadingStatus", "labelAgentStatus", "labelConditionStatus", "labelWatchStatus" }.Select(inName => FormDriver.Find(inForm, inName).Text));
        }

        /// <summary>
        /// The start arguments of the running services, in the order they were started
        /// (mono-service's command line ends with the program and its arguments).
        /// </summary>
        private string[] doStartArguments()
        {
            return s_Services.Select(inService => Process.GetProcessById(int.Parse(File.ReadAllText(Path.Combine(m_Folder, "run", inService[0] + ".lock")).Trim())))
                .OrderBy(inProcess => inProcess.StartTime)
                .Select(inProcess => ProcessInfo.GetProcessInfo(inProcess.Id).CommandLine)
                .Select(inCommandLine => inCommandLine.Substring(inCommandLine.IndexOf("SRV.exe", StringComparison.Ordinal) + "SRV.exe".Length).Trim())
                .ToArray();
        }

        /// <summary>
        /// Processes this test process started of a program (by its exe name in the command line).
        /// </summary>
        private static int[] doChildren(string inExeName)
        {
            int l_Me = Process.GetCurrentProcess().Id;
            List<int> l_Children = new List<int>();
            foreach (Process l_Process in Process.GetProcesses())
            {
                try
                {
                    ProcessInfo l_Info = ProcessInfo.GetProcessInfo(l_Process.Id);
                    if (l_Info.ParentPID == l_Me && l_Info.CommandLine.Contains(inExeName)) l_Children.Add(l_Process.Id);
                }
                catch (Exception)
                {
                    // The process ended meanwhile.
                }
            }
            return l_Children.ToArray();
        }
    }
}
