namespace UCSServiceControl
{
    partial class FormEventLog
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
            this.checkEnableEventLogWatch = new System.Windows.Forms.CheckBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnLogName = new System.Windows.Forms.ColumnHeader();
            this.columnTypes = new System.Windows.Forms.ColumnHeader();
            this.buttonProperty = new System.Windows.Forms.Button();
            this.buttonFilter = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // checkEnableEventLogWatch
            //
            this.checkEnableEventLogWatch.Location = new System.Drawing.Point(14, 12);
            this.checkEnableEventLogWatch.Size = new System.Drawing.Size(160, 16);
            this.checkEnableEventLogWatch.Text = "Watch the event logs";
            this.checkEnableEventLogWatch.AutoSize = true;
            this.checkEnableEventLogWatch.UseVisualStyleBackColor = true;
            this.checkEnableEventLogWatch.Name = "checkEnableEventLogWatch";
            this.checkEnableEventLogWatch.TabIndex = 0;
            //
            // listView1
            //
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnLogName, this.columnTypes});
            this.listView1.CheckBoxes = true;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.MultiSelect = false;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.Location = new System.Drawing.Point(12, 36);
            this.listView1.Size = new System.Drawing.Size(420, 200);
            this.listView1.Name = "listView1";
            this.listView1.TabIndex = 1;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.DoubleClick += new System.EventHandler(this.buttonProperty_Click);
            //
            // columnLogName
            //
            this.columnLogName.Width = 170;
            this.columnLogName.Text = "Event Log";
            //
            // columnTypes
            //
            this.columnTypes.Width = 240;
            this.columnTypes.Text = "Watched Types";
            //
            // buttonProperty
            //
            this.buttonProperty.Location = new System.Drawing.Point(12, 244);
            this.buttonProperty.Size = new System.Drawing.Size(90, 23);
            this.buttonProperty.Text = "Property...";
            this.buttonProperty.UseVisualStyleBackColor = true;
            this.buttonProperty.Name = "buttonProperty";
            this.buttonProperty.TabIndex = 2;
            this.buttonProperty.Click += new System.EventHandler(this.buttonProperty_Click);
            //
            // buttonFilter
            //
            this.buttonFilter.Location = new System.Drawing.Point(108, 244);
            this.buttonFilter.Size = new System.Drawing.Size(90, 23);
            this.buttonFilter.Text = "Filters...";
            this.buttonFilter.UseVisualStyleBackColor = true;
            this.buttonFilter.Name = "buttonFilter";
            this.buttonFilter.TabIndex = 3;
            this.buttonFilter.Click += new System.EventHandler(this.buttonFilter_Click);
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(276, 282);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(357, 282);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 5;
            //
            // FormEventLog
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(444, 317);
            this.Controls.Add(this.checkEnableEventLogWatch);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.buttonProperty);
            this.Controls.Add(this.buttonFilter);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEventLog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Event Log Watch Settings";
            this.Load += new System.EventHandler(this.FormEventLog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox checkEnableEventLogWatch;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnLogName;
        private System.Windows.Forms.ColumnHeader columnTypes;
        private System.Windows.Forms.Button buttonProperty;
        private System.Windows.Forms.Button buttonFilter;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
