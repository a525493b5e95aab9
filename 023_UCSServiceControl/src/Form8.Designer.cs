namespace UCSServiceControl
{
    partial class Form8
    {
        /// <summary>
        /// Designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnDisplayProcessName = new System.Windows.Forms.ColumnHeader();
            this.columnProcessName = new System.Windows.Forms.ColumnHeader();
            this.columnEnable = new System.Windows.Forms.ColumnHeader();
            this.columnCommandLine = new System.Windows.Forms.ColumnHeader();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.labelProcessMonitorIntervalSeconds = new System.Windows.Forms.Label();
            this.textProcessMonitorIntervalSeconds = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // listView1
            //
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnDisplayProcessName, this.columnProcessName, this.columnEnable, this.columnCommandLine});
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.MultiSelect = false;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.Location = new System.Drawing.Point(12, 12);
            this.listView1.Size = new System.Drawing.Size(460, 180);
            this.listView1.Name = "listView1";
            this.listView1.TabIndex = 0;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.DoubleClick += new System.EventHandler(this.buttonEdit_Click);
            //
            // columnDisplayProcessName
            //
            this.columnDisplayProcessName.Width = 130;
            this.columnDisplayProcessName.Text = "Display Name";
            //
            // columnProcessName
            //
            this.columnProcessName.Width = 110;
            this.columnProcessName.Text = "Process Name";
            //
            // columnEnable
            //
            this.columnEnable.Width = 60;
            this.columnEnable.Text = "Enabled";
            //
            // columnCommandLine
            //
            this.columnCommandLine.Width = 150;
            this.columnCommandLine.Text = "Command Line";
            //
            // buttonAdd
            //
            this.buttonAdd.Location = new System.Drawing.Point(12, 200);
            this.buttonAdd.Size = new System.Drawing.Size(70, 23);
            this.buttonAdd.Text = "Add...";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            //
            // buttonEdit
            //
            this.buttonEdit.Location = new System.Drawing.Point(88, 200);
            this.buttonEdit.Size = new System.Drawing.Size(70, 23);
            this.buttonEdit.Text = "Edit...";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.TabIndex = 2;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            //
            // buttonRemove
            //
            this.buttonRemove.Location = new System.Drawing.Point(164, 200);
            this.buttonRemove.Size = new System.Drawing.Size(70, 23);
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.TabIndex = 3;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            //
            // labelProcessMonitorIntervalSeconds
            //
            this.labelProcessMonitorIntervalSeconds.Location = new System.Drawing.Point(12, 239);
            this.labelProcessMonitorIntervalSeconds.Size = new System.Drawing.Size(200, 12);
            this.labelProcessMonitorIntervalSeconds.Text = "Report the count at least every (seconds)";
            this.labelProcessMonitorIntervalSeconds.AutoSize = true;
            this.labelProcessMonitorIntervalSeconds.Name = "labelProcessMonitorIntervalSeconds";
            this.labelProcessMonitorIntervalSeconds.TabIndex = 4;
            //
            // textProcessMonitorIntervalSeconds
            //
            this.textProcessMonitorIntervalSeconds.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textProcessMonitorIntervalSeconds.Location = new System.Drawing.Point(250, 236);
            this.textProcessMonitorIntervalSeconds.Size = new System.Drawing.Size(70, 19);
            this.textProcessMonitorIntervalSeconds.Name = "textProcessMonitorIntervalSeconds";
            this.textProcessMonitorIntervalSeconds.TabIndex = 5;
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(316, 270);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(397, 270);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 7;
            //
            // Form8
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(484, 305);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.labelProcessMonitorIntervalSeconds);
            this.Controls.Add(this.textProcessMonitorIntervalSeconds);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form8";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Process Watch Settings";
            this.Load += new System.EventHandler(this.Form8_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnDisplayProcessName;
        private System.Windows.Forms.ColumnHeader columnProcessName;
        private System.Windows.Forms.ColumnHeader columnEnable;
        private System.Windows.Forms.ColumnHeader columnCommandLine;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Label labelProcessMonitorIntervalSeconds;
        private System.Windows.Forms.TextBox textProcessMonitorIntervalSeconds;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
