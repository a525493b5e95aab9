/*
 * Drives UCSServiceControl's watch dialogs inside the test process through FormDriver, and checks
 * two things: the messages they raise and the INI files they leave behind. Each test runs its
 * forms inside doDrive. doDrive installs a log writer built on s_Resource, so every refusal lands
 * in FormDriver.Messages as the same text doMessage builds for the expected list. A dialog that a
 * button opens modally is handled by steps that doPost queues on it. A failure in those steps is
 * carried out through s_DialogError. The settings classes are static, so several tests seed them
 * and save before opening a form.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Customize;
using lorrevia.com.UCS.Resource;
using lorrevia.com.UCS.Watch;
using UCSServiceControl;
using Xunit;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// UCSServiceControl's CPU busy, disk busy, disk space, performance monitor and SQL Server
    /// dialogs, driven in-process (FormDriver): settings changed, OK, the INI file read back and the
    /// dialog reopened; then the refusals, and Cancel leaving the file as it was.
    /// </summary>
    public class ResourceWatchDialogTests
    {
        /// <summary>
        /// The expected message texts are built from the same resource assembly the dialogs use,
        /// which makes exact string comparison possible.
        /// </summary>
        private static readonly ResourceBase s_Resource = new UCSResource(typeof(FormE).Assembly);

        public ResourceWatchDialogTests()
        {
            // xUnit builds a new instance for every test, so the environment is ensured before
            // each one.
            TestEnvironment.Ensure();
        }

        [Fact]
        public void CPUBusy_SavesTheCheckedCPUsAndIntervals_AndRefusesNoCPUAndBadIntervals()
        {
            // The driver is returned so that its recorded messages can be compared after all forms
            // have closed.
            FormDriver l_Driver = doDrive(inDriver =>
            {
                using (FormF l_Form = new FormF())
                {
                    FormDriver.Show(l_Form);
                    CheckedListBox l_List = (CheckedListBox)FormDriver.Find(l_Form, "listInstances");
                    // Instance "0" must be listed and "_Total" must not, so the list offers single
                    // CPUs only.
                    Assert.Contains("0", l_List.Items.Cast<string>());
                    Assert.DoesNotContain("_Total", l_List.Items.Cast<string>());
                    ((RadioButton)FormDriver.Find(l_Form, "radioSelect")).Checked = true;
                    ((CheckBox)FormDriver.Find(l_Form, "checkAverage")).Checked = false;
                    // With radioSelect on and every CPU unchecked, this OK must be refused with
                    // message 2501 ("CPU"), the first expected message.
                    for (int l_Index = 0; l_Index < l_List.Items.Count; l_Index++) l_List.SetItemChecked(l_Index, false);
                    doClick(l_Form, "buttonOK");

                    l_List.SetItemChecked(l_List.Items.IndexOf("0"), true);
                    // A watch interval of 0 is below the range 1 to int.MaxValue, so OK raises
                    // 2503 and the dialog stays open.
                    FormDriver.Find(l_Form, "textWatchIntervalSeconds").Text = "0";
                    doClick(l_Form, "buttonOK");
                    // The padded " 30 " is accepted, and the reopened dialog shows "30", so the
                    // value is trimmed. The empty write interval then raises 2502 instead.
                    FormDriver.Find(l_Form, "textWatchIntervalSeconds").Text = " 30 ";
                    FormDriver.Find(l_Form, "textWriteMonitorIntervalSeconds").Text = "";
                    doClick(l_Form, "buttonOK");
                    FormDriver.Find(l_Form, "textWriteMonitorIntervalSeconds").Text = "600";
                    doClick(l_Form, "buttonOK");
                    // Only the fourth OK passes all checks. Three refusals give exactly three
                    // messages.
                    Assert.Equal(DialogResult.OK, l_Form.DialogResult);
                }
                // Reopening a new form reads the saved file back, which proves the settings
                // survive rather than just the controls.
                using (FormF l_Form = new FormF())
                {
                    FormDriver.Show(l_Form);
                    Assert.True(((RadioButton)FormDriver.Find(l_Form, "radioSelect")).Checked);
                    Assert.Equal(new[] { "0" }, ((CheckedListBox)FormDriver.Find(l_Form, "listInstances")).CheckedItems.Cast<string>());
                    Assert.Equal("30", FormDriver.Find(l_Form, "textWatchIntervalSeconds").Text);
                }
            });

            // The order matters: no CPU, then a zero interval, then an empty write interval,
            // matching the three refused OK clicks above.
            Assert.Equal(new[] { doMessage(2501, "CPU"), doMessage(2503, "watch interval", "1", int.MaxValue.ToString()), doMessage(2502, "write interval") }, l_Driver.Messages);
            INIFile l_INIFile = doReadINI(INICPUBusyWatch.c_FileName);
            // A default of true is passed so that a missing key could not also read as false.
            Assert.False(l_INIFile["Automatic"].GetBoolSingleValue(true));
            Assert.False(l_INIFile["Average"].GetBoolSingleValue(false));
            Assert.Equal(new[] { "0" }, l_INIFile["CPUNames"].Params);
            Assert.Equal(30, l_INIFile["WatchIntervalSeconds"].GetIntSingleValue(0));
            Assert.Equal(600, l_INIFile["WriteMonitorIntervalSeconds"].GetIntSingleValue(0));
        }

        /// <summary>
        /// The list holds this machine's disks (/proc on Linux) and the disks the file names (here
        /// as a Windows machine writes them); unchecking one drops it.
        /// </summary>
        [Fact]
        public void DiskBusy_ShowsTheSavedDisks_SavesTheCheckedOnes_CancelSavesNothing()
        {
            // The saved disks carry Windows-style names that no Linux machine reports, so they can
            // only come from the file.
            INIDiskBusyWatch.PhysicalDiskNames = new[] { "0 C:", "1 D:" };
            INIDiskBusyWatch.Automatic = true;
            INIDiskBusyWatch.Save();

            doDrive(inDriver =>
            {
                using (FormG l_Form = new FormG())
                {
                    FormDriver.Show(l_Form);
                    CheckedListBox l_List = (CheckedListBox)FormDriver.Find(l_Form, "listInstances");
                    // The machine's PhysicalDisk instances, less "_Total", come first, followed by
                    // the saved names that were not found among them.
                    Assert.Equal(ProcCounter.GetInstanceNames("PhysicalDisk").Where(inName => inName != "_Total").Concat(new[] { "0 C:", "1 D:" }), l_List.Items.Cast<string>());
                    Assert.Equal(new[] { "0 C:", "1 D:" }, l_List.CheckedItems.Cast<string>());
                    // The list is disabled while the saved Automatic is true, and choosing
                    // radioSelect enables it.
                    Assert.False(l_List.Enabled);
                    ((RadioButton)FormDriver.Find(l_Form, "radioSelect")).Checked = true;
                    Assert.True(l_List.Enabled);
                    l_List.SetItemChecked(l_List.Items.IndexOf("1 D:"), false);
                    // Zero is accepted for the short interval output number, unlike the watch
                    // interval, because OK succeeds below.
                    FormDriver.Find(l_Form, "textWriteMonitorShortIntervalOutputNumber").Text = "0";
                    doClick(l_Form, "buttonOK");
                    Assert.Equal(DialogResult.OK, l_Form.DialogResult);
                }
            });
            INIFile l_INIFile = doReadINI(INIDiskBusyWatch.c_FileName);
            Assert.False(l_INIFile["Automatic"].GetBoolSingleValue(true));
            Assert.Equal(new[] { "0 C:" }, l_INIFile["PhysicalDiskNames"].Params);
            // A default of 5 makes the read of 0 prove that the key was written.
            Assert.Equal(0, l_INIFile["WriteMonitorShortIntervalOutputNumber"].GetIntSingleValue(5));

            // The file's bytes are kept so that Cancel can be shown to write nothing at all.
            byte[] l_Saved = File.ReadAllBytes(doINIPath(INIDiskBusyWatch.c_FileName));
            doDrive(inDriver =>
            {
                using (FormG l_Form = new FormG())
                {
                    FormDriver.Show(l_Form);
                    ((RadioButton)FormDriver.Find(l_Form, "radioAutomatic")).Checked = true;
                    FormDriver.Find(l_Form, "textWatchIntervalSeconds").Text = "5";
                    // Automatic and a new interval are set but then cancelled.
                    doClick(l_Form, "buttonCancel");
                }
            });
            Assert.Equal(l_Saved, File.ReadAllBytes(doINIPath(INIDiskBusyWatch.c_FileName)));
            // The static setting still holds the saved false, so Cancel leaves the in-memory
            // values untouched as well as the file.
            Assert.False(INIDiskBusyWatch.Automatic);
        }

        [Fact]
        public void DiskSpace_SavesTheCheckedFixedDrive_AndRefusesNoDrive()
        {
            FormDriver l_Driver = doDrive(inDriver =>
            {
                using (Form7 l_Form = new Form7())
                {
                    FormDriver.Show(l_Form);
                    CheckedListBox l_List = (CheckedListBox)FormDriver.Find(l_Form, "listInstances");
                    // "/" is the root mount, which is present on any Linux machine this runs on.
                    Assert.Contains("/", l_List.Items.Cast<string>());
                    ((RadioButton)FormDriver.Find(l_Form, "radioSelect")).Checked = true;
                    for (int l_Index = 0; l_Index < l_List.Items.Count; l_Index++) l_List.SetItemChecked(l_Index, false);
                    // Nothing is checked, so this OK raises 2501 with "drive", the only expected
                    // message.
                    doClick(l_Form, "buttonOK");
                    l_List.SetItemChecked(l_List.Items.IndexOf("/"), true);
                    FormDriver.Find(l_Form, "textWatchIntervalSeconds").Text = "120";
                    FormDriver.Find(l_Form, "textWriteMonitorIntervalSeconds_Short").Text = "240";
                    doClick(l_Form, "buttonOK");
                    Assert.Equal(DialogResult.OK, l_Form.DialogResult);
                }
            });

            Assert.Equal(new[] { doMessage(2501, "drive") }, l_Driver.Messages);
            INIFile l_INIFile = doReadINI(INIDiskSpaceWatch.c_FileName);
            Assert.False(l_INIFile["Automatic"].GetBoolSingleValue(true));
            Assert.Equal(new[] { "/" }, l_INIFile["DriveNames"].Params);
            Assert.Equal(new[] { 120, 240 }, new[] { l_INIFile["WatchIntervalSeconds"].GetIntSingleValue(0), l_INIFile["WriteMonitorIntervalSeconds_Short"].GetIntSingleValue(0) });
        }

        /// <summary>
        /// Counters come from this machine (Mono's Processor category); the list is limited to
        /// MaximumWatchCounterInfo.
        /// </summary>
        [Fact]
        public void PerformanceMonitor_AddsCountersOfThisMachine_SavesThem_AndRefusesRepeatsAndTooMany()
        {
            // The test starts from zero counters and a limit of 2, so the third distinct counter
            // must be refused.
            INIPerformanceMonitorWatch l_Seed = new INIPerformanceMonitorWatch();
            l_Seed.WatchCounterInfos = new WatchCounterInfo[0];
            l_Seed.MaximumWatchCounterInfo = 2;
            l_Seed.Save();

            FormDriver l_Driver = doDrive(inDriver =>
            {
                using (FormPerformanceMonitor0 l_Form = new FormPerformanceMonitor0())
                {
                    FormDriver.Show(l_Form);
                    ListView l_ListView = (ListView)FormDriver.Find(l_Form, "listView1");
                    Assert.Empty(l_ListView.Items);
                    // Add is clicked before any category, instance or counter is chosen, which
                    // gives 4801, the first message.
                    doClick(l_Form, "buttonAdd");

                    ComboBox l_Category = (ComboBox)FormDriver.Find(l_Form, "comboCategory");
                    l_Category.SelectedItem = l_Category.Items.Cast<CustomCategory>().Single(inCategory => inCategory.CategoryName == "Processor");
                    ListBox l_Instance = (ListBox)FormDriver.Find(l_Form, "listInstance");
                    ListBox l_Counter = (ListBox)FormDriver.Find(l_Form, "listCounter");
                    // The loop adds four counters: the first "_Total" is added, the second
                    // "_Total" is refused with 4802, "0" fills the limit of 2, and "1" is refused
                    // with 4803 ("2").
                    foreach (string l_InstanceName in new[] { "_Total", "_Total", "0", "1" })
                    {
                        l_Instance.SelectedItem = l_Instance.Items.Cast<CustomInstance>().Single(inInstance => inInstance.InstanceName == l_InstanceName);
                        l_Counter.SelectedItem = l_Counter.Items.Cast<CustomCounter>().Single(inCounter => inCounter.CounterName == "% Processor Time");
                        doClick(l_Form, "buttonAdd");
                    }
                    Assert.Equal(2, l_ListView.Items.Count);
                    // The second row ("0") is unchecked, so it is saved with IsEnable False.
                    l_ListView.Items[1].Checked = false;
                    FormDriver.Find(l_Form, "textWriteMonitorIntervalSeconds").Text = "450";
                    doClick(l_Form, "buttonOK");
                    Assert.Equal(DialogResult.OK, l_Form.DialogResult);
                }
            });

            // Message 4802 names the repeat as a counter path in the form
            // \Category(Instance)\Counter.
            Assert.Equal(new[] { doMessage(4801), doMessage(4802, "\\Processor(_Total)\\% Processor Time"), doMessage(4803, "2") }, l_Driver.Messages);
            // The saved counters are read back through a freshly built settings object.
            INIPerformanceMonitorWatch l_Saved = new INIPerformanceMonitorWatch();
            Assert.Equal(new[] { "Processor/_Total/% Processor Time/True", "Processor/0/% Processor Time/False" },
                l_Saved.WatchCounterInfos.Select(inInfo => inInfo.CategoryName + "/" + inInfo.InstanceName + "/" + inInfo.CounterName + "/" + inInfo.IsEnable));
            Assert.Equal(450, l_Saved.WriteMonitorIntervalSeconds);
            // Only the saved stats type of the "_Total" counter is checked, and it must be Rate.
            Assert.Equal(WatchCounterInfo.StatsTypeCode.Rate, l_Saved.WatchCounterInfos[0].StatsType);
        }

        /// <summary>
        /// Refusals before any server is asked: a new connection is checked field by field, its
        /// password must be typed twice, and a database already in the list is refused (4516).
        /// Removing the saved connection and cancelling leaves UCSSQLServerWatch.ini as it was.
        /// </summary>
        [Fact]
        public void SQLServer_RefusesBadFieldsAndARepeatedDatabase_CancelKeepsTheSavedConnection()
        {
            // NodeID and WebServicePassword are set for the agent before the connection is saved,
            // and the saved connection takes this NodeID.
            INIAgentENV.NodeID = "NODEID-DIALOGS";
            INIAgentENV.WebServicePassword = "dialogs-password";
            INISQLConnection l_Saved = new INISQLConnection(SQLHostTypeCode.None);
            l_Saved.NodeID = INIAgentENV.NodeID;
            l_Saved.FQDN = "sqlhost";
            l_Saved.DBName = "Sales";
            l_Saved.UserCD = "watcher";
            l_Saved.Password = "secret";
            l_Saved.ConnectionString = INISQLServerWatch.ConnectionString_SQLAuth;
            // The static list is cleared so that the saved file holds only this one connection.
            INISQLServerWatch.INISQLConnectionList.Clear();
            INISQLServerWatch.INISQLConnectionList.Add(l_Saved);
            INISQLServerWatch.UpdateDBInformations();
            INISQLServerWatch.Save();
            // These bytes are compared after Cancel to show that the file was not rewritten.
            byte[] l_Before = File.ReadAllBytes(doINIPath(INISQLServerWatch.c_FileName));
            // This counts the FormReenterPassword dialogs opened, and it picks which branch below
            // answers each one.
            int l_Reentries = 0;

            FormDriver l_Driver = doDrive(inDriver =>
            {
                doPost(inDriver, inDialog =>
                {
                    if (inDialog is FormES)
                    {
                        // An empty server name is refused with 4501 before any other field is
                        // looked at.
                        FormDriver.Find(inDialog, "textFQDN").Text = "";
                        doClick(inDialog, "buttonConnect");
                        FormDriver.Find(inDialog, "textFQDN").Text = "SQLHost";
                        ((CheckBox)FormDriver.Find(inDialog, "checkAllDatabases")).Checked = false;
                        FormDriver.Find(inDialog, "textDBName").Text = "master";
                        // With all databases unchecked, a database name of "master" is refused
                        // with 4532.
                        doClick(inDialog, "buttonConnect");
                        FormDriver.Find(inDialog, "textDBName").Text = "sales";
                        FormDriver.Find(inDialog, "textUserCD").Text = "watcher";
                        FormDriver.Find(inDialog, "textPassword").Text = "secret";
                        // "SQLHost" and "sales" differ only in case from the saved "sqlhost" and
                        // "Sales". The repeat is still refused with 4516, so the comparison
                        // ignores case.
                        doClick(inDialog, "buttonConnect");
                        doClick(inDialog, "buttonOK");
                        doClick(inDialog, "buttonCancel");
                    }
                    else if (inDialog is FormReenterPassword && ++l_Reentries == 1)
                    {
                        // The first re-entry differs in case ("secreT"), which gives 4526. The
                        // dialog is then cancelled, so nothing is sent on.
                        FormDriver.Find(inDialog, "textPassword").Text = "secreT";
                        doClick(inDialog, "buttonOK");
                        doClick(inDialog, "buttonCancel");
                    }
                    else if (inDialog is FormReenterPassword)
                    {
                        // The second re-entry matches, which lets the step go on to the duplicate
                        // check that raises 4516.
                        FormDriver.Find(inDialog, "textPassword").Text = "secret";
                        doClick(inDialog, "buttonOK");
                    }
                });
                // doPost was registered first, so the FormES and FormReenterPassword dialogs this
                // form opens are already handled when the buttons are clicked.
                using (FormE l_Form = new FormE(SQLHostTypeCode.None))
                {
                    FormDriver.Show(l_Form);
                    // The port column shows 1433 although none was set on the saved connection.
                    Assert.Equal(new[] { "sqlhost", "1433", "Sales", "watcher" }, l_Form.listView1.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(inSubItem => inSubItem.Text));
                    // Edit is clicked with no row selected. It raises 4541 and opens no FormES, or
                    // FormES steps would have run twice.
                    doClick(l_Form, "buttonEdit");
                    doClick(l_Form, "buttonAdd");
                    // The refused and cancelled Add leaves the one saved row.
                    Assert.Equal(1, l_Form.listView1.Items.Count);
                    l_Form.listView1.Items[0].Selected = true;
                    // The saved connection is removed and then the dialog is cancelled. The file
                    // and the static list must both survive that.
                    doClick(l_Form, "buttonRemove");
                    Assert.Empty(l_Form.listView1.Items);
                    doClick(l_Form, "buttonCancel");
                    Assert.Equal(DialogResult.Cancel, l_Form.DialogResult);
                }
            });

            // Exactly two re-entry dialogs appeared: the mismatched, cancelled one and the
            // matching one.
            Assert.Equal(2, l_Reentries);
            Assert.Equal(new[] { doMessage(4541), doMessage(4501), doMessage(4532), doMessage(4526), doMessage(4516) }, l_Driver.Messages);
            Assert.Equal(l_Before, File.ReadAllBytes(doINIPath(INISQLServerWatch.c_FileName)));
            // Cancel leaves the very object that was saved in the static list, not a copy with
            // equal values.
            Assert.Same(l_Saved, INISQLServerWatch.INISQLConnectionList.Single());
        }

        /// <summary>
        /// Two connections to databases of the SQL Server stand-in: a saved one whose password the server
        /// no longer takes is edited, where a wrong password is refused by the server (4533) and the
        /// corrected one is asked for again (a differing second entry refused, 4526), Connect then succeeds
        /// (4521); a second is added; the preview shows each database's sizes, and OK saves both encrypted
        /// with the agent's web service password.
        /// </summary>
        [Fact]
        public void SQLServer_EditsAChangedPasswordAndAddsAConnectionOnTheStandIn_PreviewsTheirSizes_SavesThemEncrypted()
        {
            using (SqlServerStandIn l_Server = new SqlServerStandIn())
            {
                // The local SQL authentication string has no %Port% (Data Source=%FQDN%): the port
                // goes with the server name.
                string l_FQDN = "127.0.0.1," + l_Server.Port;
                // This login on master creates the databases that the dialogs will connect to.
                using (SqlConnection l_Connection = new SqlConnection("Data Source=" + l_FQDN + ";Database=master;User ID=" + SqlServerStandIn.MasterLogin + ";Password=" + SqlServerStandIn.MasterPassword))
                {
                    l_Connection.Open();
                    // Each statement runs as its own batch. The row inserted into Sales makes its
                    // preview size non-zero.
                    foreach (string l_Batch in new[] { "CREATE DATABASE Sales", "CREATE DATABASE Stock", "USE Sales", "CREATE TABLE Orders (ID int, Note varchar(100))", "INSERT INTO Orders VALUES (1, 'first')" })
                    {
                        using (SqlCommand l_Command = new SqlCommand(l_Batch, l_Connection)) l_Command.ExecuteNonQuery();
                    }
                }
                INIAgentENV.NodeID = "NODEID-DIALOGS";
                INIAgentENV.WebServicePassword = "dialogs-password";
                INISQLConnection l_Stale = new INISQLConnection(SQLHostTypeCode.None);
                l_Stale.NodeID = INIAgentENV.NodeID;
                l_Stale.FQDN = l_FQDN;
                l_Stale.DBName = "Sales";
                l_Stale.UserCD = SqlServerStandIn.MasterLogin;
                // The saved password is one the server does not accept, so editing this connection
                // has to change it.
                l_Stale.Password = "Old-Pass1";
                l_Stale.ConnectionString = INISQLServerWatch.ConnectionString_SQLAuth;
                INISQLServerWatch.INISQLConnectionList.Clear();
                INISQLServerWatch.INISQLConnectionList.Add(l_Stale);
                INISQLServerWatch.UpdateDBInformations();
                INISQLServerWatch.Save();
                // l_Password is the last password typed in FormES, and FormReenterPassword repeats
                // it. l_Differed makes sure only one mismatched entry is tried.
                string l_Password = null;
                bool l_Differed = false;
                List<string> l_Previews = new List<string>();

                FormDriver l_Driver = doDrive(inDriver =>
                {
                    doPost(inDriver, inDialog =>
                    {
                        if (inDialog is FormES)
                        {
                            FormDriver.Find(inDialog, "textFQDN").Text = l_FQDN;
                            ((CheckBox)FormDriver.Find(inDialog, "checkAllDatabases")).Checked = false;
                            FormDriver.Find(inDialog, "textUserCD").Text = SqlServerStandIn.MasterLogin;
                            // No preview has been shown yet only during the first FormES, which is
                            // the one Edit opens. The Add dialog comes after a preview.
                            if (l_Previews.Count == 0)
                            {
                                FormDriver.Find(inDialog, "textDBName").Text = "sales";
                                // The wrong password reaches the server and is refused there. That
                                // gives 4533 with the server's text appended.
                                FormDriver.Find(inDialog, "textPassword").Text = l_Password = "wrong";
                                doClick(inDialog, "buttonConnect");
                                // The correct password is sent by a second Connect, which succeeds
                                // with 4521 after the re-entry below.
                                FormDriver.Find(inDialog, "textPassword").Text = l_Password = SqlServerStandIn.MasterPassword;
                                doClick(inDialog, "buttonConnect");
                            }
                            else
                            {
                                // Add's dialog goes straight to OK with no Connect. The 4515 that
                                // follows its preview shows it is still accepted.
                                FormDriver.Find(inDialog, "textDBName").Text = "Stock";
                                FormDriver.Find(inDialog, "textPassword").Text = l_Password = SqlServerStandIn.MasterPassword;
                            }
                            doClick(inDialog, "buttonOK");
                        }
                        else if (inDialog is FormReenterPassword)
                        {
                            // The first re-entry that comes while the correct password is in use
                            // gets a differing entry, refused with 4526. The matching one is typed
                            // after it.
                            if (l_Password == SqlServerStandIn.MasterPassword && !l_Differed)
                            {
                                l_Differed = true;
                                FormDriver.Find(inDialog, "textPassword").Text = "Master-Pass2";
                                doClick(inDialog, "buttonOK");
                            }
                            FormDriver.Find(inDialog, "textPassword").Text = l_Password;
                            doClick(inDialog, "buttonOK");
                        }
                        else if (inDialog is FormEZ)
                        {
                            // The preview lists one database. Its name and third column are
                            // recorded so that they can be checked after the dialogs close.
                            ListViewItem l_Item = ((ListView)FormDriver.Find(inDialog, "listView1")).Items.Cast<ListViewItem>().Single();
                            l_Previews.Add(l_Item.Text + " " + l_Item.SubItems[2].Text);
                            doClick(inDialog, "buttonOK");
                        }
                    });
                    using (FormE l_Form = new FormE(SQLHostTypeCode.None))
                    {
                        FormDriver.Show(l_Form);
                        // The saved row is selected so that Edit opens it, unlike the earlier
                        // test's Edit with no selection.
                        l_Form.listView1.Items[0].Selected = true;
                        doClick(l_Form, "buttonEdit");
                        doClick(l_Form, "buttonAdd");
                        // "sales" was typed in lower case but is listed, and saved, as "Sales".
                        Assert.Equal(new[] { "Sales", "Stock" }, l_Form.listView1.Items.Cast<ListViewItem>().Select(inItem => inItem.SubItems[2].Text));
                        doClick(l_Form, "buttonOK");
                        Assert.Equal(DialogResult.OK, l_Form.DialogResult);
                    }
                });

                // Only the start of 4533 is compared: it is formatted with an empty value and its
                // trailing blanks are trimmed, and the server's own text follows it.
                Assert.StartsWith(doMessage(4533, "").TrimEnd(), l_Driver.Messages[0]);
                // A 4515 follows each preview, once for the edited connection and once for the
                // added one.
                Assert.Equal(new[] { doMessage(4526), doMessage(4521), doMessage(4515), doMessage(4515) }, l_Driver.Messages.Skip(1));
                Assert.Equal(2, l_Previews.Count);
                Assert.StartsWith("Sales ", l_Previews[0]);
                // Sales holds a table with a row, so its preview size must differ from
                // EditFileSize(0).
                Assert.NotEqual("Sales " + FileControl.EditFileSize(0), l_Previews[0]);
                string[] l_Saved = doReadINI(INISQLServerWatch.c_FileName)["DBInformations"].Params;
                // The raw file must not contain the password in plain text.
                Assert.DoesNotContain(SqlServerStandIn.MasterPassword, File.ReadAllText(doINIPath(INISQLServerWatch.c_FileName)));
                CryptoP2 l_Crypto = new CryptoP2(INIAgentENV.WebServicePassword);
                // Each DBInformations entry decodes with a CryptoP2 keyed by WebServicePassword to
                // a connection string. Node, server, database, login and password must all come
                // back.
                Assert.Equal(new[] { "NODEID-DIALOGS " + l_FQDN + " Sales sa " + SqlServerStandIn.MasterPassword, "NODEID-DIALOGS " + l_FQDN + " Stock sa " + SqlServerStandIn.MasterPassword },
                    l_Saved.Select(inText => new INISQLConnection(l_Crypto.Decode(inText))).Select(inConnection => inConnection.NodeID + " " + inConnection.FQDN + " " + inConnection.DBName + " " + inConnection.UserCD + " " + inConnection.Password));
            }
        }

        /// <summary>
        /// The sub-dialogs of the connection dialogs: the timeout, the database lists and the size
        /// preview give back what was chosen, and refuse what the code cannot use.
        /// </summary>
        [Fact]
        public void SQLServerSubDialogs_GiveBackTheTimeoutAndDatabaseList_AndRefuseBadInput()
        {
            int l_Timeout = 0;
            string[] l_Databases = null;
            FormDriver l_Driver = doDrive(inDriver =>
            {
                using (FormET l_Form = new FormET())
                {
                    // The value is set before Show, and the text box shows it.
                    l_Form.CommandTimeoutSeconds = 30;
                    FormDriver.Show(l_Form);
                    Assert.Equal("30", FormDriver.Find(l_Form, "textCommandTimeoutSeconds").Text);
                    // Non-numeric text is refused with 2503 for the range 1 to int.MaxValue. The
                    // dialog stays open, so "90" can be tried next.
                    FormDriver.Find(l_Form, "textCommandTimeoutSeconds").Text = "x";
                    doClick(l_Form, "buttonOK");
                    FormDriver.Find(l_Form, "textCommandTimeoutSeconds").Text = "90";
                    doClick(l_Form, "buttonOK");
                    l_Timeout = l_Form.CommandTimeoutSeconds;
                }
                // The saved names "STOCK" and "Old" are compared with the available "Sales" and
                // "Stock" below.
                using (FormEY l_Form = new FormEY("Select", false, new[] { "Sales", "Stock" }, new[] { "STOCK", "Old" }, false))
                {
                    FormDriver.Show(l_Form);
                    CheckedListBox l_List = (CheckedListBox)FormDriver.Find(l_Form, "listDatabases");
                    // "STOCK" is shown checked as the available "Stock", so the match ignores
                    // case. "Old", which is not available, is kept and checked.
                    Assert.Equal(new[] { "Stock", "Old" }, l_List.CheckedItems.Cast<string>());
                    ((CheckBox)FormDriver.Find(l_Form, "checkEnable")).Checked = true;
                    // With the feature enabled and nothing checked, OK is refused with 4523.
                    for (int l_Index = 0; l_Index < l_List.Items.Count; l_Index++) l_List.SetItemChecked(l_Index, false);
                    doClick(l_Form, "buttonOK");
                    // Item 0 is "Sales", which becomes the only database given back.
                    l_List.SetItemChecked(0, true);
                    doClick(l_Form, "buttonOK");
                    Assert.True(l_Form.CheckEnable);
                    l_Databases = l_Form.CheckDatabase;
                }
                // The -1 value is shown as "Unlimited", and each of the three sizes is formatted
                // by EditFileSize.
                using (FormEZ l_Form = new FormEZ(new List<DBSettingObject> { new DBSettingObject("Sales", -1, 8192, 4096, 1048576, String.Empty) }))
                {
                    FormDriver.Show(l_Form);
                    Assert.Equal(new[] { "Sales", "Unlimited", FileControl.EditFileSize(8192), FileControl.EditFileSize(4096), FileControl.EditFileSize(1048576), "" },
                        ((ListView)FormDriver.Find(l_Form, "listView1")).Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(inSubItem => inSubItem.Text));
                }
            });

            // One refusal comes from each of the timeout and database dialogs, and the preview
            // raises none.
            Assert.Equal(new[] { doMessage(2503, "command timeout", "1", int.MaxValue.ToString()), doMessage(4523) }, l_Driver.Messages);
            Assert.Equal(90, l_Timeout);
            Assert.Equal(new[] { "Sales" }, l_Databases);
        }

        private static string doMessage(int inMessageCD, params string[] inValues)
        {
            // The message is built the same way as in the dialogs, so the expected values compare
            // as equal strings.
            return s_Resource.GetMessage(inMessageCD, inValues);
        }

        /// <summary>
        /// This is the full path of a settings file, used for byte-level comparisons.
        /// </summary>
        private static string doINIPath(string inFileName)
        {
            return Path.Combine(INISystem.INIFileFolderPath, inFileName);
        }

        /// <summary>
        /// The file is read back from disk, separately from the static settings classes.
        /// </summary>
        private static INIFile doReadINI(string inFileName)
        {
            return new INIFile(INISystem.INIFileFolderPath, inFileName, false, false);
        }

        /// <summary>
        /// A click is performed on the named button of the form or dialog.
        /// </summary>
        private static void doClick(Control inForm, string inButton)
        {
            ((Button)FormDriver.Find(inForm, inButton)).PerformClick();
        }

        /// <summary>
        /// Runs the forms with UCSServiceControl's messages: its dialogs take them from the program's
        /// first log writer, which in this test run may be another program's.
        /// </summary>
        private static FormDriver doDrive(Action<FormDriver> inBody)
        {
            // The writer is swapped through reflection on the static FirstBRGLogWriter property,
            // and restored in finally even when the test fails.
            PropertyInfo l_First = typeof(BRGLogWriter).GetProperty("FirstBRGLogWriter");
            object l_Before = l_First.GetValue(null);
            // This writer uses UCSServiceControl's system code and resources, so the recorded
            // messages match doMessage.
            l_First.SetValue(null, new BRGLogWriter(UCSEnvironments.SystemCD, s_Resource));
            // The error is cleared so that a failure from an earlier run cannot be reported here.
            s_DialogError = null;
            try
            {
                FormDriver l_Driver = FormDriver.Run(inBody);
                // A dialog step's failure is rethrown as the inner exception, after FormDriver.Run
                // has returned normally.
                if (s_DialogError != null) throw new Exception("A dialog step failed", s_DialogError);
                return l_Driver;
            }
            finally
            {
                // The previous writer is restored so that other tests keep their own messages.
                l_First.SetValue(null, l_Before);
            }
        }

        /// <summary>
        /// Each modal dialog gets the steps posted to it, so that a dialog a step opens is driven
        /// too; a failed step closes the dialog and fails the test.
        /// </summary>
        private static void doPost(FormDriver inDriver, Action<Form> inSteps)
        {
            // BeginInvoke queues the steps until the dialog's modal loop is running. A dialog that
            // one of these steps opens then gets the same steps.
            inDriver.OnDialog = inDialog => inDialog.BeginInvoke(new Action(() =>
            {
                try
                {
                    inSteps(inDialog);
                }
                catch (Exception ex)
                {
                    // Only the first failure is kept, because a closed dialog can make the steps
                    // of outer dialogs fail as well.
                    if (s_DialogError == null) s_DialogError = ex;
                    // Abort ends ShowDialog, so a stuck modal dialog cannot hang the test run.
                    inDialog.DialogResult = DialogResult.Abort;
                }
            }));
        }

        /// <summary>
        /// This is set by doPost's steps and cleared and checked by doDrive around each run.
        /// </summary>
        private static Exception s_DialogError;
    }
}
