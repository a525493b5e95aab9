namespace UCSServiceControl
{
    partial class FormD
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
            this.labelIntervalHours = new System.Windows.Forms.Label();
            this.textIntervalHours = new System.Windows.Forms.TextBox();
            this.listRemoveFiles = new System.Windows.Forms.ListView();
            this.columnEnable = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnFolderPath = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnFileMask = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnWatchSubFolder = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnRemoveSubFolder = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnKeepLimitHours = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.groupRule = new System.Windows.Forms.GroupBox();
            this.checkEnable = new System.Windows.Forms.CheckBox();
            this.labelFolderPath = new System.Windows.Forms.Label();
            this.textFolderPath = new System.Windows.Forms.TextBox();
            this.buttonFolderPath = new System.Windows.Forms.Button();
            this.labelFileMask = new System.Windows.Forms.Label();
            this.textFileMask = new System.Windows.Forms.TextBox();
            this.labelKeepLimitHours = new System.Windows.Forms.Label();
            this.textKeepLimitHours = new System.Windows.Forms.TextBox();
            this.checkWatchSubFolder = new System.Windows.Forms.CheckBox();
            this.checkRemoveSubFolder = new System.Windows.Forms.CheckBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.groupRule.SuspendLayout();
            this.SuspendLayout();
            //
            // labelIntervalHours
            //
            this.labelIntervalHours.AutoSize = true;
            this.labelIntervalHours.Location = new System.Drawing.Point(12, 15);
            this.labelIntervalHours.Name = "labelIntervalHours";
            this.labelIntervalHours.Size = new System.Drawing.Size(180, 12);
            this.labelIntervalHours.TabIndex = 0;
            this.labelIntervalHours.Text = "Remove every (hours, 1 to 24)";
            //
            // textIntervalHours
            //
            this.textIntervalHours.Location = new System.Drawing.Point(220, 12);
            this.textIntervalHours.Name = "textIntervalHours";
            this.textIntervalHours.Size = new System.Drawing.Size(50, 19);
            this.textIntervalHours.TabIndex = 1;
            //
            // listRemoveFiles
            //
            this.listRemoveFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnEnable,
            this.columnFolderPath,
            this.columnFileMask,
            this.columnWatchSubFolder,
            this.columnRemoveSubFolder,
            this.columnKeepLimitHours});
            this.listRemoveFiles.FullRowSelect = true;
            this.listRemoveFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listRemoveFiles.HideSelection = false;
            this.listRemoveFiles.Location = new System.Drawing.Point(12, 40);
            this.listRemoveFiles.MultiSelect = false;
            this.listRemoveFiles.Name = "listRemoveFiles";
            this.listRemoveFiles.Size = new System.Drawing.Size(600, 130);
            this.listRemoveFiles.TabIndex = 2;
            this.listRemoveFiles.UseCompatibleStateImageBehavior = false;
            this.listRemoveFiles.View = System.Windows.Forms.View.Details;
            this.listRemoveFiles.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listRemoveFiles_ItemSelectionChanged);
            //
            // columnEnable
            //
            this.columnEnable.Text = "Enable";
            this.columnEnable.Width = 56;
            //
            // columnFolderPath
            //
            this.columnFolderPath.Text = "Folder";
            this.columnFolderPath.Width = 170;
            //
            // columnFileMask
            //
            this.columnFileMask.Text = "File Mask";
            this.columnFileMask.Width = 80;
            //
            // columnWatchSubFolder
            //
            this.columnWatchSubFolder.Text = "Sub Folders";
            this.columnWatchSubFolder.Width = 76;
            //
            // columnRemoveSubFolder
            //
            this.columnRemoveSubFolder.Text = "Remove Sub Folders";
            this.columnRemoveSubFolder.Width = 120;
            //
            // columnKeepLimitHours
            //
            this.columnKeepLimitHours.Text = "Keep (hours)";
            this.columnKeepLimitHours.Width = 84;
            //
            // groupRule
            //
            this.groupRule.Controls.Add(this.checkRemoveSubFolder);
            this.groupRule.Controls.Add(this.checkWatchSubFolder);
            this.groupRule.Controls.Add(this.textKeepLimitHours);
            this.groupRule.Controls.Add(this.labelKeepLimitHours);
            this.groupRule.Controls.Add(this.textFileMask);
            this.groupRule.Controls.Add(this.labelFileMask);
            this.groupRule.Controls.Add(this.buttonFolderPath);
            this.groupRule.Controls.Add(this.textFolderPath);
            this.groupRule.Controls.Add(this.labelFolderPath);
            this.groupRule.Controls.Add(this.checkEnable);
            this.groupRule.Location = new System.Drawing.Point(12, 178);
            this.groupRule.Name = "groupRule";
            this.groupRule.Size = new System.Drawing.Size(600, 128);
            this.groupRule.TabIndex = 3;
            this.groupRule.TabStop = false;
            this.groupRule.Text = "Rule";
            //
            // checkEnable
            //
            this.checkEnable.AutoSize = true;
            this.checkEnable.Location = new System.Drawing.Point(12, 18);
            this.checkEnable.Name = "checkEnable";
            this.checkEnable.Size = new System.Drawing.Size(80, 16);
            this.checkEnable.TabIndex = 0;
            this.checkEnable.Text = "Enable";
            this.checkEnable.UseVisualStyleBackColor = true;
            //
            // labelFolderPath
            //
            this.labelFolderPath.AutoSize = true;
            this.labelFolderPath.Location = new System.Drawing.Point(10, 45);
            this.labelFolderPath.Name = "labelFolderPath";
            this.labelFolderPath.Size = new System.Drawing.Size(60, 12);
            this.labelFolderPath.TabIndex = 1;
            this.labelFolderPath.Text = "Folder";
            //
            // textFolderPath
            //
            this.textFolderPath.Location = new System.Drawing.Point(120, 42);
            this.textFolderPath.Name = "textFolderPath";
            this.textFolderPath.Size = new System.Drawing.Size(410, 19);
            this.textFolderPath.TabIndex = 2;
            //
            // buttonFolderPath
            //
            this.buttonFolderPath.Location = new System.Drawing.Point(536, 40);
            this.buttonFolderPath.Name = "buttonFolderPath";
            this.buttonFolderPath.Size = new System.Drawing.Size(50, 23);
            this.buttonFolderPath.TabIndex = 3;
            this.buttonFolderPath.Text = "ref...";
            this.buttonFolderPath.UseVisualStyleBackColor = true;
            this.buttonFolderPath.Click += new System.EventHandler(this.buttonFolderPath_Click);
            //
            // labelFileMask
            //
            this.labelFileMask.AutoSize = true;
            this.labelFileMask.Location = new System.Drawing.Point(10, 71);
            this.labelFileMask.Name = "labelFileMask";
            this.labelFileMask.Size = new System.Drawing.Size(60, 12);
            this.labelFileMask.TabIndex = 4;
            this.labelFileMask.Text = "File Mask";
            //
            // textFileMask
            //
            this.textFileMask.Location = new System.Drawing.Point(120, 68);
            this.textFileMask.Name = "textFileMask";
            this.textFileMask.Size = new System.Drawing.Size(120, 19);
            this.textFileMask.TabIndex = 5;
            //
            // labelKeepLimitHours
            //
            this.labelKeepLimitHours.AutoSize = true;
            this.labelKeepLimitHours.Location = new System.Drawing.Point(270, 71);
            this.labelKeepLimitHours.Name = "labelKeepLimitHours";
            this.labelKeepLimitHours.Size = new System.Drawing.Size(180, 12);
            this.labelKeepLimitHours.TabIndex = 6;
            this.labelKeepLimitHours.Text = "Keep files newer than (hours)";
            //
            // textKeepLimitHours
            //
            this.textKeepLimitHours.Location = new System.Drawing.Point(470, 68);
            this.textKeepLimitHours.Name = "textKeepLimitHours";
            this.textKeepLimitHours.Size = new System.Drawing.Size(60, 19);
            this.textKeepLimitHours.TabIndex = 7;
            //
            // checkWatchSubFolder
            //
            this.checkWatchSubFolder.AutoSize = true;
            this.checkWatchSubFolder.Location = new System.Drawing.Point(12, 98);
            this.checkWatchSubFolder.Name = "checkWatchSubFolder";
            this.checkWatchSubFolder.Size = new System.Drawing.Size(160, 16);
            this.checkWatchSubFolder.TabIndex = 8;
            this.checkWatchSubFolder.Text = "Include sub folders";
            this.checkWatchSubFolder.UseVisualStyleBackColor = true;
            //
            // checkRemoveSubFolder
            //
            this.checkRemoveSubFolder.AutoSize = true;
            this.checkRemoveSubFolder.Location = new System.Drawing.Point(200, 98);
            this.checkRemoveSubFolder.Name = "checkRemoveSubFolder";
            this.checkRemoveSubFolder.Size = new System.Drawing.Size(200, 16);
            this.checkRemoveSubFolder.TabIndex = 9;
            this.checkRemoveSubFolder.Text = "Remove emptied sub folders";
            this.checkRemoveSubFolder.UseVisualStyleBackColor = true;
            //
            // buttonAdd
            //
            this.buttonAdd.Location = new System.Drawing.Point(12, 314);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 4;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            //
            // buttonUpdate
            //
            this.buttonUpdate.Location = new System.Drawing.Point(93, 314);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdate.TabIndex = 5;
            this.buttonUpdate.Text = "Update";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            //
            // buttonRemove
            //
            this.buttonRemove.Location = new System.Drawing.Point(174, 314);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 6;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(456, 350);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(537, 350);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // folderBrowserDialog1
            //
            //
            // FormD
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(624, 385);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.groupRule);
            this.Controls.Add(this.listRemoveFiles);
            this.Controls.Add(this.textIntervalHours);
            this.Controls.Add(this.labelIntervalHours);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormD";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Condition Service / File Remove";
            this.Shown += new System.EventHandler(this.FormD_Shown);
            this.groupRule.ResumeLayout(false);
            this.groupRule.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelIntervalHours;
        private System.Windows.Forms.TextBox textIntervalHours;
        private System.Windows.Forms.ListView listRemoveFiles;
        private System.Windows.Forms.ColumnHeader columnEnable;
        private System.Windows.Forms.ColumnHeader columnFolderPath;
        private System.Windows.Forms.ColumnHeader columnFileMask;
        private System.Windows.Forms.ColumnHeader columnWatchSubFolder;
        private System.Windows.Forms.ColumnHeader columnRemoveSubFolder;
        private System.Windows.Forms.ColumnHeader columnKeepLimitHours;
        private System.Windows.Forms.GroupBox groupRule;
        private System.Windows.Forms.CheckBox checkEnable;
        private System.Windows.Forms.Label labelFolderPath;
        private System.Windows.Forms.TextBox textFolderPath;
        private System.Windows.Forms.Button buttonFolderPath;
        private System.Windows.Forms.Label labelFileMask;
        private System.Windows.Forms.TextBox textFileMask;
        private System.Windows.Forms.Label labelKeepLimitHours;
        private System.Windows.Forms.TextBox textKeepLimitHours;
        private System.Windows.Forms.CheckBox checkWatchSubFolder;
        private System.Windows.Forms.CheckBox checkRemoveSubFolder;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
