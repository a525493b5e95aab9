/*
 * The form loads the shared connection list for one host type into listView1, lets the user change
 * the rows, and writes them back only on OK. When the form is shown, each row gets its own
 * INISQLConnection in its Tag. Add, Edit and a double-click pass a connection to the host type's
 * dialog, and Remove drops the selected row. OK puts the rows' Tags in place of that host type's
 * entries, then saves, while Cancel or a failed load closes the form without touching the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Watch;

namespace UCSServiceControl
{
    /// <summary>
    /// Setting > Watch > SQL Server (Local, Azure, Amazon RDS): the connections of one host type in
    /// UCSSQLServerWatch.ini (INISQLServerWatch.INISQLConnectionList, stored encrypted as
    /// DBInformations). Add and Edit open FormES, FormEA or FormER by the host type; those dialogs
    /// check a new entry against listView1. Connections of the other host types are kept as they are.
    /// </summary>
    public partial class FormE : FormBase
    {
        /// <summary>
        /// The caller sets this once. It picks the title, which connections load, which dialog
        /// opens and which entries OK replaces.
        /// </summary>
        private SQLHostTypeCode m_SQLHostType;

        public FormE(SQLHostTypeCode inSQLHostType)
        {
            InitializeComponent();

            m_SQLHostType = inSQLHostType;
        }

        private void FormE_Shown(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // Any host type other than Azure or AmazonRDS keeps the designer title, "SQL
                // Server Watch Setting".
                if (m_SQLHostType == SQLHostTypeCode.Azure)
                {
                    Text = "Azure SQL Databases Watch Setting";
                }
                else if (m_SQLHostType == SQLHostTypeCode.AmazonRDS)
                {
                    Text = "Amazon RDS Databases Watch Setting";
                }

                INISQLServerWatch.Refresh();
                // The rows hold copies, so an edit reaches the shared list only on OK.
                foreach (INISQLConnection localINISQLConnection in INISQLServerWatch.INISQLConnectionList)
                {
                    // Other host types get no row, and OK's RemoveAll leaves them in the list.
                    if (localINISQLConnection.SQLHostType != m_SQLHostType) continue;
                    ListViewItem localItem = new ListViewItem();
                    doSetItem(localItem, new INISQLConnection(localINISQLConnection.EncodeString));
                    listView1.Items.Add(localItem);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
                // If loading fails, the form closes with Cancel, so the caller never sees OK and
                // nothing is saved.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            finally
            {
                SetCursorNormal();
            }
        }

        private static void doSetItem(ListViewItem inItem, INISQLConnection inINISQLConnection)
        {
            // Edit calls this again on an existing row. Without the clear, it would add a second
            // set of Port, Database and User columns.
            inItem.SubItems.Clear();
            inItem.Text = inINISQLConnection.FQDN;
            inItem.SubItems.Add(inINISQLConnection.Port.ToString());
            inItem.SubItems.Add(inINISQLConnection.EditedDBName);
            inItem.SubItems.Add(inINISQLConnection.UserCD);
            // The Tag is the object that Edit hands to the dialog and that OK puts into the shared
            // list.
            inItem.Tag = inINISQLConnection;
        }

        /// <summary>
        /// The connection dialog of this host type; it changes the entry only on OK.
        /// </summary>
        private DialogResult doShowConnectionForm(INISQLConnection inINISQLConnection)
        {
            // Azure opens FormEA, AmazonRDS opens FormER, and every other host type falls through
            // to FormES.
            if (m_SQLHostType == SQLHostTypeCode.Azure)
            {
                return new FormEA(this, inINISQLConnection).ShowDialog(this);
            }
            if (m_SQLHostType == SQLHostTypeCode.AmazonRDS)
            {
                return new FormER(this, inINISQLConnection).ShowDialog(this);
            }
            return new FormES(this, inINISQLConnection).ShowDialog(this);
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // The new connection gets a row only when its dialog returns OK, so a cancelled
                // Add leaves the list as it was.
                INISQLConnection localINISQLConnection = new INISQLConnection(m_SQLHostType);
                if (doShowConnectionForm(localINISQLConnection) != DialogResult.OK) return;

                ListViewItem localItem = new ListViewItem();
                doSetItem(localItem, localINISQLConnection);
                listView1.Items.Add(localItem);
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
                // This handler also runs on a listView1 double-click. With no row selected, it
                // shows error 4541 and opens no dialog.
                if (listView1.SelectedItems.Count == 0)
                {
                    ErrorMessage(4541);
                    return;
                }
                ListViewItem localItem = listView1.SelectedItems[0];
                if (doShowConnectionForm((INISQLConnection)localItem.Tag) != DialogResult.OK) return;

                // The dialog changed the Tag object, so the row is rebuilt from it to show the new
                // values.
                doSetItem(localItem, (INISQLConnection)localItem.Tag);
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
                    ErrorMessage(4541);
                    return;
                }
                // MultiSelect is off, so at most one row is selected. Removing it changes only
                // listView1 until OK.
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

        /// <summary>
        /// Replaces this host type's connections in the shared list and saves them encrypted
        /// (UpdateDBInformations, then Save).
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                List<INISQLConnection> localINISQLConnectionList = INISQLServerWatch.INISQLConnectionList;
                // For example, a list of 2 Local and 1 Azure, saved from the Azure form with 3
                // rows, becomes 2 Local followed by the 3 Azure rows.
                localINISQLConnectionList.RemoveAll(inINISQLConnection => inINISQLConnection.SQLHostType == m_SQLHostType);
                foreach (ListViewItem localItem in listView1.Items)
                {
                    localINISQLConnectionList.Add((INISQLConnection)localItem.Tag);
                }
                INISQLServerWatch.UpdateDBInformations();
                INISQLServerWatch.Save();

                // The form closes with OK only after Save returns. If it throws, the error is
                // shown and the form stays open.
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
                // The shared list was not changed, so closing here discards every row change.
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
