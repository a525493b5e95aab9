/*
 * Lets the user view and change the list of event log filters held in
 * INIEventLogFilter.INIEventLogFilters. On load each filter is copied into a row of the list view.
 * Add and Edit open a Form9EventFilter dialog on a filter object that then lives in that row's
 * Tag, and Remove drops a row after a confirmation prompt. Only OK writes anything back: it
 * gathers the Tag objects into a new static array and calls INIEventLogFilter.Save, while Cancel
 * just closes.
 */
namespace UCSServiceControl
{
    using lorrevia.com.Bridge.Common;
    using lorrevia.com.UCS.Watch;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Form9 : FormBase
    {
        /// <summary>
        /// Created in Form9_Load and passed to every Form9EventFilter dialog opened from this form.
        /// </summary>
        private INIWatchSRV m_INIWatchSRV;
        private IContainer components;
        private ListView listView1;
        private Button buttonAdd;
        private Button buttonEdit;
        private Button buttonRemove;
        private Button buttonOK;
        private Button buttonCancel;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;

        public Form9()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Each row's Tag holds a copy of the filter, so that edits made before Cancel do not stay
        /// in INIEventLogFilter.INIEventLogFilters. Later handlers read filters back from Tag.
        /// </summary>
        private void Form9_Load(object sender, EventArgs e)
        {
            this.m_INIWatchSRV = new INIWatchSRV();
            foreach (INIEventLogFilter current in INIEventLogFilter.INIEventLogFilters)
            {
                this.AddItem(new INIEventLogFilter(current.CSVString));
            }
            this.buttonEdit.Enabled = false;
            this.buttonRemove.Enabled = false;
        }

        /// <summary>
        /// Cells are filled in the order of the five column headers; buttonEdit_Click later
        /// rewrites SubItems[0] to SubItems[4] by the same positions, so both places must change
        /// together.
        /// </summary>
        private void AddItem(INIEventLogFilter inINIEventLogFilter)
        {
            ListViewItem item = this.listView1.Items.Add(inINIEventLogFilter.LogName);
            item.SubItems.Add(inINIEventLogFilter.Source);
            item.SubItems.Add(inINIEventLogFilter.MessageCDString);
            item.SubItems.Add(inINIEventLogFilter.MessageRegularExpression);
            item.SubItems.Add(inINIEventLogFilter.MessageCaseIgnore.ToString());
            item.Tag = inINIEventLogFilter;
        }

        /// <summary>
        /// MultiSelect is off, so at most one row is selected, and Edit and Remove are enabled only
        /// while one is.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listView1.SelectedItems.Count == 0)
            {
                this.buttonEdit.Enabled = false;
                this.buttonRemove.Enabled = false;
            }
            else
            {
                this.buttonEdit.Enabled = true;
                this.buttonRemove.Enabled = true;
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // The finally block restores the cursor even when the dialog or AddItem throws; every
            // handler here uses this pattern, with ExceptionMessage reporting the error instead of
            // letting it escape.
            this.SetCursorWait();
            try
            {
                // The blank filter is filled in by the dialog only on OK; any result other than
                // Cancel adds a row, and on Cancel the object is simply dropped.
                INIEventLogFilter inINIEventLogFilter = new INIEventLogFilter();
                if (new Form9EventFilter(this.m_INIWatchSRV, inINIEventLogFilter).ShowDialog(this) != DialogResult.Cancel)
                {
                    this.AddItem(inINIEventLogFilter);
                }
            }
            catch (Exception exception)
            {
                this.ExceptionMessage(exception);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            this.SetCursorWait();
            try
            {
                // The list view's DoubleClick is also wired to this handler, so this check keeps
                // an empty selection from being indexed.
                if (this.listView1.SelectedItems.Count != 0)
                {
                    // The dialog writes straight into this Tag object, so afterwards only the cell
                    // text needs refreshing, in the same column order AddItem used.
                    INIEventLogFilter tag = (INIEventLogFilter)this.listView1.SelectedItems[0].Tag;
                    if (new Form9EventFilter(this.m_INIWatchSRV, tag).ShowDialog(this) != DialogResult.Cancel)
                    {
                        this.listView1.SelectedItems[0].SubItems[0].Text = tag.LogName;
                        this.listView1.SelectedItems[0].SubItems[1].Text = tag.Source;
                        this.listView1.SelectedItems[0].SubItems[2].Text = tag.MessageCDString;
                        this.listView1.SelectedItems[0].SubItems[3].Text = tag.MessageRegularExpression;
                        this.listView1.SelectedItems[0].SubItems[4].Text = tag.MessageCaseIgnore.ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                this.ExceptionMessage(exception);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            this.SetCursorWait();
            try
            {
                // The && stops the confirmation prompt from appearing when nothing is selected;
                // choosing Cancel in the prompt keeps the row.
                if ((this.listView1.SelectedItems.Count != 0) && (base.ResultMessage(MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, 0x709, new string[0]) != DialogResult.Cancel))
                {
                    this.listView1.Items.Remove(this.listView1.SelectedItems[0]);
                }
            }
            catch (Exception exception)
            {
                this.ExceptionMessage(exception);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.SetCursorWait();
            try
            {
                // Rows are read in the list view's current Items order, and that order becomes the
                // order of the saved array.
                List<INIEventLogFilter> list = new List<INIEventLogFilter>();
                foreach (ListViewItem item in this.listView1.Items)
                {
                    list.Add((INIEventLogFilter)item.Tag);
                }
                // The static array is replaced before Save runs; if either step throws, the error
                // is shown and the dialog stays open with its rows unchanged.
                INIEventLogFilter.INIEventLogFilters = list.ToArray();
                INIEventLogFilter.Save();
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
            catch (Exception exception)
            {
                this.ExceptionMessage(exception);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.SetCursorWait();
            try
            {
                base.DialogResult = DialogResult.Cancel;
                base.Close();
            }
            catch (Exception exception)
            {
                this.ExceptionMessage(exception);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// DoubleClick on the list reuses the Edit handler. CancelButton and the Cancel button's
        /// own DialogResult let Escape close the dialog as Cancel. ControlBox is off, so the title
        /// bar has no close button.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView1 = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.buttonAdd = new Button();
            this.buttonEdit = new Button();
            this.buttonRemove = new Button();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            base.SuspendLayout();
            this.listView1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
            this.listView1.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3, this.columnHeader4, this.columnHeader5 });
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(15, 12);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(0x1b3, 0xbf);
            this.listView1.Sorting = SortOrder.Ascending;
            this.listView1.TabIndex = 2;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.DoubleClick += new EventHandler(this.buttonEdit_Click);
            this.columnHeader1.Text = "Log Type";
            this.columnHeader1.Width = 0x41;
            this.columnHeader2.Text = "Source";
            this.columnHeader2.Width = 0x53;
            this.columnHeader3.Text = "Message ID";
            this.columnHeader3.Width = 0x6a;
            this.columnHeader4.Text = "Message";
            this.columnHeader4.Width = 0x52;
            this.columnHeader5.Text = "Case Ignore";
            this.columnHeader5.Width = 0x4f;
            this.buttonAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonAdd.Location = new System.Drawing.Point(13, 210);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(60, 0x17);
            this.buttonAdd.TabIndex = 3;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            this.buttonEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonEdit.Location = new System.Drawing.Point(0x4f, 210);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new Size(60, 0x17);
            this.buttonEdit.TabIndex = 4;
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
            this.buttonRemove.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonRemove.Location = new System.Drawing.Point(0x91, 210);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new Size(60, 0x17);
            this.buttonRemove.TabIndex = 5;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new EventHandler(this.buttonRemove_Click);
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.Location = new System.Drawing.Point(0x144, 210);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(60, 0x17);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(390, 210);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(60, 0x17);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.AcceptButton = this.buttonOK;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            base.ClientSize = new Size(0x1d0, 0xf0);
            base.ControlBox = false;
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.buttonRemove);
            base.Controls.Add(this.buttonEdit);
            base.Controls.Add(this.buttonAdd);
            base.Controls.Add(this.listView1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.MinimumSize = new Size(0x1d8, 0xc7);
            base.Name = "Form9";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Event Log Filters";
            this.Load += new EventHandler(this.Form9_Load);
            base.ResumeLayout(false);
        }
    }
}
