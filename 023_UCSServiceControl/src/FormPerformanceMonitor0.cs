/*
 * Edits the shared performance-monitor settings object: its watched counter list and its four
 * interval values. Edits stay in the form until OK. On Shown the settings are refreshed, each
 * stored counter becomes a list row whose Tag holds a copy, and the category combo fills; picking
 * a category then an instance fills the counter list. Add turns selected counters into new rows,
 * Remove drops rows, and OK checks the intervals, writes rows and intervals back, saves and
 * closes. Cancel writes nothing back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Customize;

namespace UCSServiceControl
{
    /// <summary>
    /// Setting > Watch > Performance Monitor: the counters WTCPerformanceMonitor samples and its
    /// intervals, UCSPerformanceMonitorWatch.ini (INIPerformanceMonitorWatch). Counters are picked
    /// from this machine's categories, instances and counters (CustomCategory); an unchecked row
    /// stays in the file but is not watched (IsEnable).
    /// </summary>
    public partial class FormPerformanceMonitor0 : FormBase
    {
        /// <summary>
        /// Set only in Shown; buttonAdd_Click and buttonOK_Click read it, so both rely on Shown
        /// having completed first.
        /// </summary>
        private INIPerformanceMonitorWatch m_INIPerformanceMonitorWatch = null;

        public FormPerformanceMonitor0()
        {
            InitializeComponent();
        }

        private void FormPerformanceMonitor0_Shown(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                m_INIPerformanceMonitorWatch = INIPerformanceMonitorWatch.GetInstance();
                // Refreshed before the rows are built, so they start from the object's refreshed
                // state rather than from whatever an earlier use of the same instance left in it.
                m_INIPerformanceMonitorWatch.Refresh();

                // The rows hold copies, so the shared settings object changes only on OK.
                foreach (WatchCounterInfo localWatchCounterInfo in m_INIPerformanceMonitorWatch.WatchCounterInfos)
                {
                    doAddItem(new WatchCounterInfo(localWatchCounterInfo.EncodeString));
                }
                // The four values go in SetData's parameter order; buttonOK_Click reads them back
                // one by one through the matching properties.
                groupIntervals.SetData(m_INIPerformanceMonitorWatch.WatchIntervalSeconds, m_INIPerformanceMonitorWatch.WriteMonitorIntervalSeconds, m_INIPerformanceMonitorWatch.WriteMonitorIntervalSeconds_Short, m_INIPerformanceMonitorWatch.WriteMonitorShortIntervalOutputNumber);

                comboCategory.Items.AddRange(CustomCategory.CustomCategories);
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
                // A load failure closes the dialog as cancelled, so the caller treats it like
                // Cancel.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            finally
            {
                SetCursorNormal();
            }
        }

        private void doAddItem(WatchCounterInfo inWatchCounterInfo)
        {
            // Columns are category, instance, counter. The Tag is the object buttonAdd_Click
            // compares and buttonOK_Click writes back, and both cast it to WatchCounterInfo.
            ListViewItem localItem = new ListViewItem(new string[] { inWatchCounterInfo.CategoryName, inWatchCounterInfo.InstanceName, inWatchCounterInfo.CounterName });
            localItem.Checked = inWatchCounterInfo.IsEnable;
            localItem.Tag = inWatchCounterInfo;
            listView1.Items.Add(localItem);
        }

        /// <summary>
        /// The counter path as Windows writes it, for messages.
        /// </summary>
        private static string doGetCounterPath(WatchCounterInfo inWatchCounterInfo)
        {
            // With category Processor, instance _Total and counter "% Processor Time" this gives
            // \Processor(_Total)\% Processor Time; an empty instance drops the parentheses, as in
            // \Memory\Available MBytes.
            string localInstance = inWatchCounterInfo.InstanceName.Length == 0 ? String.Empty : "(" + inWatchCounterInfo.InstanceName + ")";
            return "\\" + inWatchCounterInfo.CategoryName + localInstance + "\\" + inWatchCounterInfo.CounterName;
        }

        private void comboCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // Both lower lists clear before anything else, so the counters of the previous
                // category never stay on screen, even when nothing is selected.
                listInstance.Items.Clear();
                listCounter.Items.Clear();
                CustomCategory localCustomCategory = (CustomCategory)comboCategory.SelectedItem;
                // With no category selected, both lists stay empty.
                if (localCustomCategory == null) return;

                listInstance.Items.AddRange(localCustomCategory.CustomInstances);
                // A single-instance category has one nameless instance (an empty row): its counters
                // show at once.
                if (listInstance.Items.Count == 1) listInstance.SelectedIndex = 0;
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

        private void listInstance_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // Cleared first, so deselecting an instance empties the counter list.
                listCounter.Items.Clear();
                CustomInstance localCustomInstance = (CustomInstance)listInstance.SelectedItem;
                if (localCustomInstance == null) return;

                listCounter.Items.AddRange(localCustomInstance.CustomCounters);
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
        /// Adds the selected counters of the selected instance; a counter already listed (same
        /// category, instance and counter, WatchCounterInfo.Comparer) or one over
        /// MaximumWatchCounterInfo stops the adding with a message.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (listCounter.SelectedItems.Count == 0)
                {
                    ErrorMessage(4801);
                    listCounter.Focus();
                    return;
                }

                // Each selected counter is checked against every row, including rows added earlier
                // in this same loop. A stop returns at once: counters already added in this click
                // stay listed, and the rest are not tried.
                foreach (CustomCounter localCustomCounter in listCounter.SelectedItems)
                {
                    WatchCounterInfo localWatchCounterInfo = new WatchCounterInfo(localCustomCounter);
                    foreach (ListViewItem localItem in listView1.Items)
                    {
                        // A match compares as 0, giving the same category, instance and counter;
                        // the check state plays no part, so an unchecked row still blocks a
                        // duplicate.
                        if (WatchCounterInfo.Comparer((WatchCounterInfo)localItem.Tag, localWatchCounterInfo) == 0)
                        {
                            ErrorMessage(4802, doGetCounterPath(localWatchCounterInfo));
                            return;
                        }
                    }
                    // Unchecked rows count toward the limit. Example: with a maximum of 10, 9 rows
                    // and 3 new counters selected, the first is added (9 < 10), the second meets
                    // 10 >= 10 and shows the message, and the third is never tried.
                    if (listView1.Items.Count >= m_INIPerformanceMonitorWatch.MaximumWatchCounterInfo)
                    {
                        ErrorMessage(4803, m_INIPerformanceMonitorWatch.MaximumWatchCounterInfo.ToString());
                        return;
                    }

                    doAddItem(localWatchCounterInfo);
                }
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
                if (listView1.SelectedItems.Count == 0)
                {
                    ErrorMessage(4804);
                    return;
                }
                foreach (ListViewItem localItem in listView1.SelectedItems)
                {
                    listView1.Items.Remove(localItem);
                }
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
                // When the interval check fails, nothing is written and the form stays open.
                if (!groupIntervals.CheckData(this)) return;

                List<WatchCounterInfo> localWatchCounterInfos = new List<WatchCounterInfo>();
                foreach (ListViewItem localItem in listView1.Items)
                {
                    WatchCounterInfo localWatchCounterInfo = (WatchCounterInfo)localItem.Tag;
                    // The check box reaches the object only here, so ticking a row has no effect
                    // until OK.
                    localWatchCounterInfo.IsEnable = localItem.Checked;
                    localWatchCounterInfos.Add(localWatchCounterInfo);
                }

                // The whole array is replaced in list order, so removed rows drop out of the saved
                // settings and added rows appear in the order they were added.
                m_INIPerformanceMonitorWatch.WatchCounterInfos = localWatchCounterInfos.ToArray();
                m_INIPerformanceMonitorWatch.WatchIntervalSeconds = groupIntervals.WatchIntervalSeconds;
                m_INIPerformanceMonitorWatch.WriteMonitorIntervalSeconds = groupIntervals.WriteMonitorIntervalSeconds;
                m_INIPerformanceMonitorWatch.WriteMonitorIntervalSeconds_Short = groupIntervals.WriteMonitorIntervalSeconds_Short;
                m_INIPerformanceMonitorWatch.WriteMonitorShortIntervalOutputNumber = groupIntervals.WriteMonitorShortIntervalOutputNumber;
                // Saved only after the list and all four intervals are assigned.
                m_INIPerformanceMonitorWatch.Save();

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open, and any properties assigned before the failure
                // remain set on the shared object.
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                DialogResult = DialogResult.Cancel;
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
