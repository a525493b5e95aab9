using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Watch;

namespace UCSServiceControl
{
    /// <summary>
    /// Common part of the CPU busy (FormF), disk busy (FormG) and disk space (Form7) dialogs: watch
    /// every instance automatically or only the checked ones, and the four intervals. Each dialog
    /// fills it from its settings class in LoadData and writes it back in SaveData.
    /// </summary>
    public partial class FormWatchInstance : FormBase
    {
        /// <summary>
        /// Name of one instance in message 2501 ("CPU", "disk", "drive").
        /// </summary>
        private string m_InstanceTitle;

        /// <summary>
        /// For the designer only.
        /// </summary>
        public FormWatchInstance() : this(String.Empty)
        {
        }

        protected FormWatchInstance(string inInstanceTitle)
        {
            InitializeComponent();

            m_InstanceTitle = inInstanceTitle;
        }

        /// <summary>
        /// Fills the controls from the settings class.
        /// </summary>
        protected virtual void LoadData()
        {
        }

        /// <summary>
        /// Writes the checked controls to the settings class and saves its INI file.
        /// </summary>
        protected virtual void SaveData()
        {
        }

        /// <summary>
        /// True when the checked list is what will be watched (FormF: not with the average only).
        /// </summary>
        protected virtual bool UseInstanceList
        {
            get { return radioSelect.Checked; }
        }

        /// <summary>
        /// The machine's instances first, then saved names the machine does not have now (they stay
        /// checked, so OK does not drop them).
        /// </summary>
        protected void SetData(bool inAutomatic, string[] inMachineNames, string[] inSavedNames)
        {
            List<string> localSavedNames = new List<string>(inSavedNames ?? new string[0]);
            listInstances.Items.Clear();
            foreach (string localName in inMachineNames)
            {
                listInstances.Items.Add(localName, localSavedNames.Contains(localName));
            }
            foreach (string localName in localSavedNames)
            {
                if (!listInstances.Items.Contains(localName)) listInstances.Items.Add(localName, true);
            }

            radioAutomatic.Checked = inAutomatic;
            radioSelect.Checked = !inAutomatic;
            RefreshEnabled();
        }

        protected string[] CheckedNames
        {
            get
            {
                List<string> localNames = new List<string>();
                foreach (object localItem in listInstances.CheckedItems)
                {
                    localNames.Add((string)localItem);
                }
                return localNames.ToArray();
            }
        }

        /// <summary>
        /// The instances of a performance counter category the watch task finds on this machine in
        /// automatic mode (InstanceMonitor: the average instance left out; /proc on Linux).
        /// </summary>
        protected static string[] GetInstanceNames(string inCategoryName, string inAverageInstanceName)
        {
            List<string> localNames = new List<string>();
            foreach (InstanceMonitor localInstanceMonitor in InstanceMonitor.GetInstanceMonitors(String.Empty, inCategoryName, new string[0], inAverageInstanceName))
            {
                if (localInstanceMonitor.InstanceName.Length != 0) localNames.Add(localInstanceMonitor.InstanceName);
            }
            localNames.Sort();
            return localNames.ToArray();
        }

        protected void RefreshEnabled()
        {
            listInstances.Enabled = UseInstanceList;
        }

        private void FormWatchInstance_Shown(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                LoadData();
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
                DialogResult = DialogResult.Cancel;
                Close();
            }
            finally
            {
                SetCursorNormal();
            }
        }

        protected void radio_CheckedChanged(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                RefreshEnabled();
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
                if (UseInstanceList && listInstances.CheckedItems.Count == 0)
                {
                    ErrorMessage(2501, m_InstanceTitle);
                    listInstances.Focus();
                    return;
                }
                if (!groupIntervals.CheckData(this)) return;

                SaveData();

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
