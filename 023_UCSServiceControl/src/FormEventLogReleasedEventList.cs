/*
 * Keeps an editable list of released events for the one log name given to the constructor. Load
 * reads that log's entries from INIWatchSRV_EventLog. Add checks the two text boxes through
 * CheckData before adding a row, Remove deletes the selected row after a confirmation, and OK
 * hands over the rows as they stand. Each row shows the source as its text and the ID in the
 * second column, with the ID also kept as an int in Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Watch;

namespace UCSServiceControl
{
    /// <summary>
    /// The released events of one event log: events (source and ID) that the event log watch passes
    /// over while the log uses released events. OK hands the list to INIWatchSRV_EventLog, which
    /// the event log menu of Form1 saves or reloads; Cancel hands over nothing.
    /// </summary>
    public partial class FormEventLogReleasedEventList : FormBase
    {
        /// <summary>
        /// Set once in the constructor; used for the read-only box, the load and every saved entry.
        /// </summary>
        private string m_LogName;

        public FormEventLogReleasedEventList(string inLogName)
        {
            InitializeComponent();
            m_LogName = inLogName;
        }

        private void FormEventLogReleasedEventList_Load(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                textLogName.Text = m_LogName;
                foreach (INIReleasedEvent localINIReleasedEvent in INIWatchSRV_EventLog.GetReleasedEvnets(m_LogName))
                {
                    doAddItem(localINIReleasedEvent.Source, localINIReleasedEvent.EventID);
                }
                buttonRemove.Enabled = false;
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
        /// Returns the new row so Add can select it; the int in Tag, not the shown text, is what
        /// CheckData and OK read.
        /// </summary>
        private ListViewItem doAddItem(string inSource, int inEventID)
        {
            ListViewItem localItem = listView1.Items.Add(inSource);
            localItem.SubItems.Add(inEventID.ToString());
            localItem.Tag = inEventID;
            return localItem;
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonRemove.Enabled = (listView1.SelectedItems.Count != 0);
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                int localEventID;
                // On a failed check, CheckData has already shown the message and moved focus, so
                // nothing is added and the boxes keep their text.
                if (!CheckData(out localEventID)) return;
                doAddItem(textSource.Text, localEventID).Selected = true;
                textSource.Text = string.Empty;
                textEventID.Text = string.Empty;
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
        /// A source, an event ID of 0 to 65535, and no row with the same source (case ignored, as
        /// the watch compares them) and ID.
        /// </summary>
        private bool CheckData(out int outEventID)
        {
            outEventID = 0;
            // Trimmed text is written back into the boxes, so both the new row and the duplicate
            // check use it without surrounding spaces.
            textSource.Text = textSource.Text.Trim();
            textEventID.Text = textEventID.Text.Trim();
            if (textSource.Text.Length == 0)
            {
                ErrorMessage(4201);
                textSource.Focus();
                return false;
            }
            // A parse failure and an out-of-range value share one message: "abc", "-1" and "70000"
            // all fail, while "65535" passes.
            if (!int.TryParse(textEventID.Text, out outEventID) || outEventID < 0 || outEventID > 65535)
            {
                ErrorMessage(4202);
                textEventID.Focus();
                return false;
            }
            foreach (ListViewItem localItem in listView1.Items)
            {
                // Case is ignored for the source only, so "Application" with ID 100 clashes with a
                // row "application" 100, but not with "Application" 1000.
                if (string.Compare(localItem.Text, textSource.Text, true) == 0 && (int)localItem.Tag == outEventID)
                {
                    ErrorMessage(4203, textSource.Text, textEventID.Text);
                    textSource.Focus();
                    return false;
                }
            }
            return true;
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (listView1.SelectedItems.Count == 0) return;
                ListViewItem localItem = listView1.SelectedItems[0];
                // The confirmation shows the source and ID, and nothing is removed unless it
                // returns OK.
                if (ResultMessage(MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, 4205, localItem.Text, localItem.SubItems[1].Text) != DialogResult.OK) return;
                listView1.Items.Remove(localItem);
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
                List<INIReleasedEvent> localList = new List<INIReleasedEvent>();
                foreach (ListViewItem localItem in listView1.Items)
                {
                    // Every row is saved under m_LogName, and the whole set is handed over in one
                    // call, including an empty one.
                    localList.Add(new INIReleasedEvent(m_LogName, localItem.Text, (int)localItem.Tag));
                }
                INIWatchSRV_EventLog.SetReleasedEvnets(m_LogName, localList.ToArray());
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
