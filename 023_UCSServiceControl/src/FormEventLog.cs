/*
 * Edits the event log watch settings held in the static members of INIWatchSRV_EventLog. Load
 * builds one checkable row per known event log. Each row's Tag carries the INIWatchEventRaising
 * that Property... edits and doSetItem renders. Rows work on copies, so nothing reaches the shared
 * settings until OK, which gathers the ticked rows' objects and writes them back along with the
 * on/off flag. Every handler wraps its work in the wait cursor and reports exceptions through
 * ExceptionMessage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Watch;

namespace UCSServiceControl
{
    /// <summary>
    /// The event log watch (UCSWatchSRV_EventLog.ini): on or off, and which event logs are watched
    /// for which event types (a ticked row; its Property... opens FormEventLogType, which opens the
    /// released events). Filters... opens Form9, which saves the filters itself. OK hands the
    /// settings to INIWatchSRV_EventLog; Form1 then saves them, or reloads them after Cancel.
    /// </summary>
    public partial class FormEventLog : FormBase
    {
        public FormEventLog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// One row per event log of this machine, from the list the settings class checks saved
        /// logs against. A log not yet watched gets the types the watch starts with (Error and
        /// Critical).
        /// </summary>
        private void FormEventLog_Load(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                checkEnableEventLogWatch.Checked = INIWatchSRV_EventLog.EnableEventLogWatch;
                // Which log list is used depends on the API choice in the settings; each entry
                // supplies the LogName matched against saved settings and the LogDisplayName shown
                // in the row.
                EventLogMember[] localEventLogMembers = INIWatchSRV_EventLog.UseNewEventLogAPI ? EventLogMember.EventLogMembers : EventLogMember.EventLogMembers_OldAPI;
                foreach (EventLogMember localEventLogMember in localEventLogMembers)
                {
                    INIWatchEventRaising localINIWatchEventRaising = null;
                    // The scan does not stop at a match, so if several saved entries match one
                    // log, the last one is copied.
                    foreach (INIWatchEventRaising localSaved in INIWatchSRV_EventLog.INIWatchEventRaisings)
                    {
                        if (localSaved.SameCheckLogName(localEventLogMember.LogName))
                        {
                            // A copy, so that Cancel leaves the loaded settings as they were.
                            localINIWatchEventRaising = new INIWatchEventRaising(localSaved.CSVString);
                        }
                    }
                    ListViewItem localItem = listView1.Items.Add(localEventLogMember.LogDisplayName);
                    localItem.SubItems.Add(string.Empty);
                    // A row is ticked only when the log has saved settings. An unsaved log still
                    // carries defaults, so ticking it and pressing OK watches Error and Critical.
                    localItem.Checked = (localINIWatchEventRaising != null);
                    if (localINIWatchEventRaising == null)
                    {
                        localINIWatchEventRaising = new INIWatchEventRaising();
                        localINIWatchEventRaising.LogName = localEventLogMember.LogName;
                        localINIWatchEventRaising.LogDisplayName = localEventLogMember.LogDisplayName;
                        localINIWatchEventRaising.ErrorRaising = true;
                        localINIWatchEventRaising.CriticalRaising = true;
                    }
                    doSetItem(localItem, localINIWatchEventRaising);
                }
                // No row is selected yet, so Property... stays off until SelectedIndexChanged
                // enables it.
                buttonProperty.Enabled = false;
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
        /// Shows the set event types in the second column in a fixed order (Critical and Error set
        /// gives "Critical, Error"; none set gives an empty cell). Stores the object in Tag, where
        /// the Property and OK handlers read it.
        /// </summary>
        private static void doSetItem(ListViewItem inItem, INIWatchEventRaising inINIWatchEventRaising)
        {
            List<string> localTypes = new List<string>();
            if (inINIWatchEventRaising.CriticalRaising) localTypes.Add("Critical");
            if (inINIWatchEventRaising.ErrorRaising) localTypes.Add("Error");
            if (inINIWatchEventRaising.WarningRaising) localTypes.Add("Warning");
            if (inINIWatchEventRaising.InformationRaising) localTypes.Add("Information");
            if (inINIWatchEventRaising.VerboseRaising) localTypes.Add("Verbose");
            if (inINIWatchEventRaising.LogAlwaysRaising) localTypes.Add("LogAlways");
            if (inINIWatchEventRaising.SuccessAuditRaising) localTypes.Add("Success Audit");
            if (inINIWatchEventRaising.FailureAuditRaising) localTypes.Add("Failure Audit");
            inItem.SubItems[1].Text = string.Join(", ", localTypes.ToArray());
            inItem.Tag = inINIWatchEventRaising;
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonProperty.Enabled = (listView1.SelectedItems.Count != 0);
        }

        /// <summary>
        /// Also runs on a double-click in the list; the early returns still pass through finally,
        /// so the cursor is restored.
        /// </summary>
        private void buttonProperty_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (listView1.SelectedItems.Count == 0) return;
                ListViewItem localItem = listView1.SelectedItems[0];
                INIWatchEventRaising localINIWatchEventRaising = (INIWatchEventRaising)localItem.Tag;
                // The row's own object goes to FormEventLogType, and the row is redrawn from it
                // only after OK; any other result leaves the column text as it was.
                if (new FormEventLogType(localINIWatchEventRaising.LogName, localINIWatchEventRaising).ShowDialog(this) != DialogResult.OK) return;
                doSetItem(localItem, localINIWatchEventRaising);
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

        private void buttonFilter_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // The result of Form9 is not used here, and its filters are not part of what OK
                // hands over.
                new Form9().ShowDialog(this);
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
        /// OK has no DialogResult of its own, so the dialog closes only on this path once the check
        /// passes; a failed check keeps it open.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                List<INIWatchEventRaising> localList = new List<INIWatchEventRaising>();
                foreach (ListViewItem localItem in listView1.Items)
                {
                    // Edits made on unticked rows are dropped; only ticked rows, in list order,
                    // form the new set.
                    if (localItem.Checked) localList.Add((INIWatchEventRaising)localItem.Tag);
                }
                // A watch that is on must watch some log.
                if (checkEnableEventLogWatch.Checked && localList.Count == 0)
                {
                    ErrorMessage(4001);
                    listView1.Focus();
                    return;
                }
                // With the watch off, an empty list is accepted and handed over as it is.
                INIWatchSRV_EventLog.EnableEventLogWatch = checkEnableEventLogWatch.Checked;
                INIWatchSRV_EventLog.INIWatchEventRaisings = localList.ToArray();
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
