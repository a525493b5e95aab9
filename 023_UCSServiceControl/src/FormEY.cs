using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;

namespace UCSServiceControl
{
    /// <summary>
    /// The select ("Select") or filter ("Filter") database list of a connection (FormES, FormEA,
    /// FormER): whether the list is used, and which of the server's databases are in it. The caller
    /// reads CheckEnable and CheckDatabase after OK.
    /// </summary>
    public partial class FormEY : FormBase
    {
        /// <summary>
        /// A filter list leaves the checked databases out; a select list watches only them, so an
        /// enabled select list must hold one at least (SQLGetDBNames lets nothing through otherwise).
        /// </summary>
        private bool m_IsFilter;

        public FormEY(string inMode, bool inEnable, string[] inAllDBNames, string[] inCheckDBNames, bool inIsFilter)
        {
            InitializeComponent();

            m_IsFilter = inIsFilter;
            CheckEnable = inEnable;
            CheckDatabase = inCheckDBNames;

            Text = inMode + " Databases";
            checkEnable.Text = inIsFilter ? "Leave out the checked databases" : "Watch only the checked databases";
            checkEnable.Checked = inEnable;

            // Names match without case, as SQLGetDBNames compares them. A listed name the server
            // does not have now stays in the list, checked.
            List<string> localCheckDBNames = new List<string>();
            foreach (string localName in inCheckDBNames) localCheckDBNames.Add(localName.ToLower());
            foreach (string localName in inAllDBNames)
            {
                listDatabases.Items.Add(localName, localCheckDBNames.Remove(localName.ToLower()));
            }
            foreach (string localName in inCheckDBNames)
            {
                if (localCheckDBNames.Contains(localName.ToLower())) listDatabases.Items.Add(localName, true);
            }
        }

        public bool CheckEnable { get; private set; }

        public string[] CheckDatabase { get; private set; }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (checkEnable.Checked && !m_IsFilter && listDatabases.CheckedItems.Count == 0)
                {
                    ErrorMessage(4523);
                    listDatabases.Focus();
                    return;
                }

                List<string> localNames = new List<string>();
                foreach (object localItem in listDatabases.CheckedItems)
                {
                    localNames.Add((string)localItem);
                }
                CheckEnable = checkEnable.Checked;
                CheckDatabase = localNames.ToArray();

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
