/*
 * Edits the list of processes the process watch counts and its report interval. Load reads
 * INIProcessWatch into rows whose Tags hold INIProcessName objects. Add and Edit pass one of those
 * objects to Form8ProcessName and redraw its row through doSetItem, and Remove drops a row after a
 * confirmation. OK turns the rows, in list order, back into INIProcessWatch.INIProcessNames and
 * saves, and it is the only path that calls Save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Watch;

namespace UCSServiceControl
{
    /// <summary>
    /// The processes the process watch counts (UCSProcessWatch.ini). Each row's Tag is a copy of an
    /// INIProcessName that Form8ProcessName edits; OK stores the rows through INIProcessWatch, Cancel
    /// drops them.
    /// </summary>
    public partial class Form8 : FormBase
    {
        public Form8()
        {
            InitializeComponent();
        }

        private void Form8_Load(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                INIProcessWatch.Refresh();
                foreach (INIProcessName localINIProcessName in INIProcessWatch.INIProcessNames)
                {
                    // Copies, so that a cancelled dialog leaves the loaded settings as they were.
                    doSetItem(listView1.Items.Add(string.Empty), new INIProcessName(localINIProcessName.CSVString));
                }
                textProcessMonitorIntervalSeconds.Text = INIProcessWatch.ProcessMonitorIntervalSeconds.ToString();
                // No row is selected right after filling, so the form starts with Edit and Remove
                // disabled.
                doRefreshButtons();
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// Fills a row's columns in header order: display name, process name, enabled, then the
        /// command line pattern, which is blank unless UseCommandLineRegularExpression is set.
        /// Sub-items past the first are removed before the three are added, so a row redrawn after
        /// an edit keeps four columns instead of growing to seven.
        /// </summary>
        private static void doSetItem(ListViewItem inItem, INIProcessName inINIProcessName)
        {
            inItem.Text = inINIProcessName.DisplayProcessName;
            while (inItem.SubItems.Count > 1) inItem.SubItems.RemoveAt(1);
            inItem.SubItems.Add(inINIProcessName.ProcessName);
            inItem.SubItems.Add(inINIProcessName.Enable.ToString());
            inItem.SubItems.Add(inINIProcessName.UseCommandLineRegularExpression ? inINIProcessName.CommandLineRegularExpression : string.Empty);
            inItem.Tag = inINIProcessName;
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            doRefreshButtons();
        }

        private void doRefreshButtons()
        {
            buttonEdit.Enabled = (listView1.SelectedItems.Count != 0);
            buttonRemove.Enabled = (listView1.SelectedItems.Count != 0);
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // The blank entry becomes a row only when the dialog returns OK; a cancelled add
                // leaves the list as it was.
                INIProcessName localINIProcessName = new INIProcessName();
                // Form8ProcessName looks for duplicates in this form's list, so it is shown owned
                // by this form.
                if (new Form8ProcessName(localINIProcessName).ShowDialog(this) != DialogResult.OK) return;
                ListViewItem localItem = listView1.Items.Add(string.Empty);
                doSetItem(localItem, localINIProcessName);
                localItem.Selected = true;
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // The check also covers a double-click, which reaches this handler without going
                // through the disabled Edit button.
                if (listView1.SelectedItems.Count == 0) return;
                ListViewItem localItem = listView1.SelectedItems[0];
                // The row's own Tag object goes to the dialog, and after OK the row is redrawn
                // from that same object.
                if (new Form8ProcessName((INIProcessName)localItem.Tag).ShowDialog(this) != DialogResult.OK) return;
                doSetItem(localItem, (INIProcessName)localItem.Tag);
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (listView1.SelectedItems.Count == 0) return;
                // Message 1601 is shown with the row's display name; any answer but OK keeps the
                // row.
                if (ResultMessage(MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, 1601, listView1.SelectedItems[0].Text) != DialogResult.OK) return;
                // The entry leaves with its row, so the next OK no longer saves it.
                listView1.Items.Remove(listView1.SelectedItems[0]);
                doRefreshButtons();
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                int localSeconds;
                textProcessMonitorIntervalSeconds.Text = textProcessMonitorIntervalSeconds.Text.Trim();
                // The count is written at least this often even when it does not change.
                if (!int.TryParse(textProcessMonitorIntervalSeconds.Text, out localSeconds) || localSeconds < 1)
                {
                    // Input must parse as an int of at least 1: " 30 " is trimmed and accepted,
                    // while "0", "-5", "abc", an empty box or a value beyond int range fails and
                    // focus returns to the box.
                    ErrorMessage(1602);
                    textProcessMonitorIntervalSeconds.Focus();
                    return;
                }
                List<INIProcessName> localList = new List<INIProcessName>();
                foreach (ListViewItem localItem in listView1.Items)
                {
                    localList.Add((INIProcessName)localItem.Tag);
                }
                // Nothing is assigned until the interval is valid, so a rejected OK leaves
                // INIProcessWatch untouched.
                INIProcessWatch.INIProcessNames = localList.ToArray();
                INIProcessWatch.ProcessMonitorIntervalSeconds = localSeconds;
                INIProcessWatch.Save();
                // The dialog closes only after Save returns; if Save throws, the catch shows the
                // error and the form stays open with its rows.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }
    }
}
