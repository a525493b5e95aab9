namespace UCSServiceControl
{
    partial class FormEventLogReleasedEventList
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
            this.labelLogName = new System.Windows.Forms.Label();
            this.textLogName = new System.Windows.Forms.TextBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnSource = new System.Windows.Forms.ColumnHeader();
            this.columnEventID = new System.Windows.Forms.ColumnHeader();
            this.labelSource = new System.Windows.Forms.Label();
            this.textSource = new System.Windows.Forms.TextBox();
            this.labelEventID = new System.Windows.Forms.Label();
            this.textEventID = new System.Windows.Forms.TextBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labelLogName
            //
            this.labelLogName.Location = new System.Drawing.Point(12, 12);
            this.labelLogName.Size = new System.Drawing.Size(60, 12);
            this.labelLogName.Text = "Event Log";
            this.labelLogName.AutoSize = true;
            this.labelLogName.Name = "labelLogName";
            this.labelLogName.TabIndex = 0;
            //
            // textLogName
            //
            this.textLogName.ReadOnly = true;
            this.textLogName.TabStop = false;
            this.textLogName.Location = new System.Drawing.Point(90, 9);
            this.textLogName.Size = new System.Drawing.Size(200, 19);
            this.textLogName.Name = "textLogName";
            this.textLogName.TabIndex = 1;
            //
            // listView1
            //
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnSource, this.columnEventID});
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.MultiSelect = false;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.Location = new System.Drawing.Point(12, 36);
            this.listView1.Size = new System.Drawing.Size(360, 160);
            this.listView1.Name = "listView1";
            this.listView1.TabIndex = 2;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            //
            // columnSource
            //
            this.columnSource.Width = 250;
            this.columnSource.Text = "Source";
            //
            // columnEventID
            //
            this.columnEventID.Width = 90;
            this.columnEventID.Text = "Event ID";
            //
            // labelSource
            //
            this.labelSource.Location = new System.Drawing.Point(12, 206);
            this.labelSource.Size = new System.Drawing.Size(60, 12);
            this.labelSource.Text = "Source";
            this.labelSource.AutoSize = true;
            this.labelSource.Name = "labelSource";
            this.labelSource.TabIndex = 3;
            //
            // textSource
            //
            this.textSource.Location = new System.Drawing.Point(14, 222);
            this.textSource.Size = new System.Drawing.Size(200, 19);
            this.textSource.Name = "textSource";
            this.textSource.TabIndex = 4;
            //
            // labelEventID
            //
            this.labelEventID.Location = new System.Drawing.Point(220, 206);
            this.labelEventID.Size = new System.Drawing.Size(60, 12);
            this.labelEventID.Text = "Event ID";
            this.labelEventID.AutoSize = true;
            this.labelEventID.Name = "labelEventID";
            this.labelEventID.TabIndex = 5;
            //
            // textEventID
            //
            this.textEventID.Location = new System.Drawing.Point(222, 222);
            this.textEventID.Size = new System.Drawing.Size(70, 19);
            this.textEventID.Name = "textEventID";
            this.textEventID.TabIndex = 6;
            //
            // buttonAdd
            //
            this.buttonAdd.Location = new System.Drawing.Point(298, 220);
            this.buttonAdd.Size = new System.Drawing.Size(74, 23);
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.TabIndex = 7;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            //
            // buttonRemove
            //
            this.buttonRemove.Location = new System.Drawing.Point(298, 249);
            this.buttonRemove.Size = new System.Drawing.Size(74, 23);
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.TabIndex = 8;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(216, 286);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 9;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(297, 286);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 10;
            //
            // FormEventLogReleasedEventList
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 321);
            this.Controls.Add(this.labelLogName);
            this.Controls.Add(this.textLogName);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.labelSource);
            this.Controls.Add(this.textSource);
            this.Controls.Add(this.labelEventID);
            this.Controls.Add(this.textEventID);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEventLogReleasedEventList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Released Events";
            this.Load += new System.EventHandler(this.FormEventLogReleasedEventList_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelLogName;
        private System.Windows.Forms.TextBox textLogName;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnSource;
        private System.Windows.Forms.ColumnHeader columnEventID;
        private System.Windows.Forms.Label labelSource;
        private System.Windows.Forms.TextBox textSource;
        private System.Windows.Forms.Label labelEventID;
        private System.Windows.Forms.TextBox textEventID;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
