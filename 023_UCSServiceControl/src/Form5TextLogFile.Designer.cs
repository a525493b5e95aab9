namespace UCSServiceControl
{
    partial class Form5TextLogFile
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
            this.labelName = new System.Windows.Forms.Label();
            this.textName = new System.Windows.Forms.TextBox();
            this.checkEnable = new System.Windows.Forms.CheckBox();
            this.labelFileDescription = new System.Windows.Forms.Label();
            this.textFileDescription = new System.Windows.Forms.TextBox();
            this.labelFolderPath = new System.Windows.Forms.Label();
            this.textFolderPath = new System.Windows.Forms.TextBox();
            this.groupFileName = new System.Windows.Forms.GroupBox();
            this.radioRegularExpression = new System.Windows.Forms.RadioButton();
            this.radioWindowsFileMask = new System.Windows.Forms.RadioButton();
            this.textFileNamePattern = new System.Windows.Forms.TextBox();
            this.labelTextEncodeType = new System.Windows.Forms.Label();
            this.comboTextEncodeType = new System.Windows.Forms.ComboBox();
            this.labelLineDelimiterType = new System.Windows.Forms.Label();
            this.comboLineDelimiterType = new System.Windows.Forms.ComboBox();
            this.labelLogRotation = new System.Windows.Forms.Label();
            this.comboLogRotation = new System.Windows.Forms.ComboBox();
            this.labelLogRotation3_FileName = new System.Windows.Forms.Label();
            this.textLogRotation3_FileName = new System.Windows.Forms.TextBox();
            this.checkWatchTargetFolder = new System.Windows.Forms.CheckBox();
            this.checkWatchSubFolder = new System.Windows.Forms.CheckBox();
            this.checkWatchRecursiveSubFolder = new System.Windows.Forms.CheckBox();
            this.labelSubFolderNamePattern = new System.Windows.Forms.Label();
            this.textSubFolderNamePattern = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupFileName.SuspendLayout();
            this.SuspendLayout();
            //
            // labelName
            //
            this.labelName.Location = new System.Drawing.Point(12, 12);
            this.labelName.Size = new System.Drawing.Size(90, 12);
            this.labelName.Text = "Settings name";
            this.labelName.AutoSize = true;
            this.labelName.Name = "labelName";
            this.labelName.TabIndex = 0;
            //
            // textName
            //
            this.textName.Location = new System.Drawing.Point(130, 9);
            this.textName.Size = new System.Drawing.Size(150, 19);
            this.textName.Name = "textName";
            this.textName.TabIndex = 1;
            //
            // checkEnable
            //
            this.checkEnable.Location = new System.Drawing.Point(290, 11);
            this.checkEnable.Size = new System.Drawing.Size(100, 16);
            this.checkEnable.Text = "Watch this log";
            this.checkEnable.AutoSize = true;
            this.checkEnable.UseVisualStyleBackColor = true;
            this.checkEnable.Name = "checkEnable";
            this.checkEnable.TabIndex = 2;
            //
            // labelFileDescription
            //
            this.labelFileDescription.Location = new System.Drawing.Point(12, 40);
            this.labelFileDescription.Size = new System.Drawing.Size(90, 12);
            this.labelFileDescription.Text = "Description";
            this.labelFileDescription.AutoSize = true;
            this.labelFileDescription.Name = "labelFileDescription";
            this.labelFileDescription.TabIndex = 3;
            //
            // textFileDescription
            //
            this.textFileDescription.Location = new System.Drawing.Point(130, 37);
            this.textFileDescription.Size = new System.Drawing.Size(300, 19);
            this.textFileDescription.Name = "textFileDescription";
            this.textFileDescription.TabIndex = 4;
            //
            // labelFolderPath
            //
            this.labelFolderPath.Location = new System.Drawing.Point(12, 59);
            this.labelFolderPath.Size = new System.Drawing.Size(110, 32);
            this.labelFolderPath.Text = "Folder (%name% allowed)";
            this.labelFolderPath.Name = "labelFolderPath";
            this.labelFolderPath.TabIndex = 5;
            //
            // textFolderPath
            //
            this.textFolderPath.Location = new System.Drawing.Point(130, 65);
            this.textFolderPath.Size = new System.Drawing.Size(300, 19);
            this.textFolderPath.Name = "textFolderPath";
            this.textFolderPath.TabIndex = 6;
            //
            // groupFileName
            //
            this.groupFileName.Controls.Add(this.radioRegularExpression);
            this.groupFileName.Controls.Add(this.radioWindowsFileMask);
            this.groupFileName.Controls.Add(this.textFileNamePattern);
            this.groupFileName.Location = new System.Drawing.Point(12, 94);
            this.groupFileName.Size = new System.Drawing.Size(418, 68);
            this.groupFileName.Text = "File names";
            this.groupFileName.Name = "groupFileName";
            this.groupFileName.TabIndex = 7;
            //
            // radioRegularExpression
            //
            this.radioRegularExpression.Location = new System.Drawing.Point(10, 18);
            this.radioRegularExpression.Size = new System.Drawing.Size(130, 16);
            this.radioRegularExpression.Text = "Regular expression";
            this.radioRegularExpression.AutoSize = true;
            this.radioRegularExpression.UseVisualStyleBackColor = true;
            this.radioRegularExpression.Name = "radioRegularExpression";
            this.radioRegularExpression.TabIndex = 8;
            //
            // radioWindowsFileMask
            //
            this.radioWindowsFileMask.Location = new System.Drawing.Point(150, 18);
            this.radioWindowsFileMask.Size = new System.Drawing.Size(130, 16);
            this.radioWindowsFileMask.Text = "Mask (* and ?)";
            this.radioWindowsFileMask.AutoSize = true;
            this.radioWindowsFileMask.UseVisualStyleBackColor = true;
            this.radioWindowsFileMask.Name = "radioWindowsFileMask";
            this.radioWindowsFileMask.TabIndex = 9;
            //
            // textFileNamePattern
            //
            this.textFileNamePattern.Location = new System.Drawing.Point(10, 40);
            this.textFileNamePattern.Size = new System.Drawing.Size(396, 19);
            this.textFileNamePattern.Name = "textFileNamePattern";
            this.textFileNamePattern.TabIndex = 10;
            //
            // labelTextEncodeType
            //
            this.labelTextEncodeType.Location = new System.Drawing.Point(12, 174);
            this.labelTextEncodeType.Size = new System.Drawing.Size(90, 12);
            this.labelTextEncodeType.Text = "Encoding";
            this.labelTextEncodeType.AutoSize = true;
            this.labelTextEncodeType.Name = "labelTextEncodeType";
            this.labelTextEncodeType.TabIndex = 11;
            //
            // comboTextEncodeType
            //
            this.comboTextEncodeType.Items.AddRange(new object[] {"Shift_JIS", "UTF-8"});
            this.comboTextEncodeType.Location = new System.Drawing.Point(130, 171);
            this.comboTextEncodeType.Size = new System.Drawing.Size(120, 20);
            this.comboTextEncodeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTextEncodeType.Name = "comboTextEncodeType";
            this.comboTextEncodeType.TabIndex = 12;
            //
            // labelLineDelimiterType
            //
            this.labelLineDelimiterType.Location = new System.Drawing.Point(12, 202);
            this.labelLineDelimiterType.Size = new System.Drawing.Size(90, 12);
            this.labelLineDelimiterType.Text = "Line end";
            this.labelLineDelimiterType.AutoSize = true;
            this.labelLineDelimiterType.Name = "labelLineDelimiterType";
            this.labelLineDelimiterType.TabIndex = 13;
            //
            // comboLineDelimiterType
            //
            this.comboLineDelimiterType.Items.AddRange(new object[] {"CR LF", "CR", "LF"});
            this.comboLineDelimiterType.Location = new System.Drawing.Point(130, 199);
            this.comboLineDelimiterType.Size = new System.Drawing.Size(120, 20);
            this.comboLineDelimiterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLineDelimiterType.Name = "comboLineDelimiterType";
            this.comboLineDelimiterType.TabIndex = 14;
            //
            // labelLogRotation
            //
            this.labelLogRotation.Location = new System.Drawing.Point(12, 230);
            this.labelLogRotation.Size = new System.Drawing.Size(90, 12);
            this.labelLogRotation.Text = "Log rotation";
            this.labelLogRotation.AutoSize = true;
            this.labelLogRotation.Name = "labelLogRotation";
            this.labelLogRotation.TabIndex = 15;
            //
            // comboLogRotation
            //
            this.comboLogRotation.Items.AddRange(new object[] {"1: files matching the name", "3: one file, older lines moved to backups"});
            this.comboLogRotation.Location = new System.Drawing.Point(130, 227);
            this.comboLogRotation.Size = new System.Drawing.Size(300, 20);
            this.comboLogRotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLogRotation.Name = "comboLogRotation";
            this.comboLogRotation.TabIndex = 16;
            this.comboLogRotation.SelectedIndexChanged += new System.EventHandler(this.control_Changed);
            //
            // labelLogRotation3_FileName
            //
            this.labelLogRotation3_FileName.Location = new System.Drawing.Point(12, 249);
            this.labelLogRotation3_FileName.Size = new System.Drawing.Size(100, 32);
            this.labelLogRotation3_FileName.Text = "File name (rotation 3)";
            this.labelLogRotation3_FileName.Name = "labelLogRotation3_FileName";
            this.labelLogRotation3_FileName.TabIndex = 17;
            //
            // textLogRotation3_FileName
            //
            this.textLogRotation3_FileName.Location = new System.Drawing.Point(130, 255);
            this.textLogRotation3_FileName.Size = new System.Drawing.Size(300, 19);
            this.textLogRotation3_FileName.Name = "textLogRotation3_FileName";
            this.textLogRotation3_FileName.TabIndex = 18;
            //
            // checkWatchTargetFolder
            //
            this.checkWatchTargetFolder.Location = new System.Drawing.Point(14, 286);
            this.checkWatchTargetFolder.Size = new System.Drawing.Size(130, 16);
            this.checkWatchTargetFolder.Text = "Files in the folder";
            this.checkWatchTargetFolder.AutoSize = true;
            this.checkWatchTargetFolder.UseVisualStyleBackColor = true;
            this.checkWatchTargetFolder.Name = "checkWatchTargetFolder";
            this.checkWatchTargetFolder.TabIndex = 19;
            this.checkWatchTargetFolder.CheckedChanged += new System.EventHandler(this.control_Changed);
            //
            // checkWatchSubFolder
            //
            this.checkWatchSubFolder.Location = new System.Drawing.Point(150, 286);
            this.checkWatchSubFolder.Size = new System.Drawing.Size(130, 16);
            this.checkWatchSubFolder.Text = "In its sub folders";
            this.checkWatchSubFolder.AutoSize = true;
            this.checkWatchSubFolder.UseVisualStyleBackColor = true;
            this.checkWatchSubFolder.Name = "checkWatchSubFolder";
            this.checkWatchSubFolder.TabIndex = 20;
            this.checkWatchSubFolder.CheckedChanged += new System.EventHandler(this.control_Changed);
            //
            // checkWatchRecursiveSubFolder
            //
            this.checkWatchRecursiveSubFolder.Location = new System.Drawing.Point(290, 286);
            this.checkWatchRecursiveSubFolder.Size = new System.Drawing.Size(140, 16);
            this.checkWatchRecursiveSubFolder.Text = "At every depth";
            this.checkWatchRecursiveSubFolder.AutoSize = true;
            this.checkWatchRecursiveSubFolder.UseVisualStyleBackColor = true;
            this.checkWatchRecursiveSubFolder.Name = "checkWatchRecursiveSubFolder";
            this.checkWatchRecursiveSubFolder.TabIndex = 21;
            this.checkWatchRecursiveSubFolder.CheckedChanged += new System.EventHandler(this.control_Changed);
            //
            // labelSubFolderNamePattern
            //
            this.labelSubFolderNamePattern.Location = new System.Drawing.Point(12, 314);
            this.labelSubFolderNamePattern.Size = new System.Drawing.Size(110, 12);
            this.labelSubFolderNamePattern.Text = "Sub folder names";
            this.labelSubFolderNamePattern.AutoSize = true;
            this.labelSubFolderNamePattern.Name = "labelSubFolderNamePattern";
            this.labelSubFolderNamePattern.TabIndex = 22;
            //
            // textSubFolderNamePattern
            //
            this.textSubFolderNamePattern.Location = new System.Drawing.Point(130, 311);
            this.textSubFolderNamePattern.Size = new System.Drawing.Size(300, 19);
            this.textSubFolderNamePattern.Name = "textSubFolderNamePattern";
            this.textSubFolderNamePattern.TabIndex = 23;
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(274, 346);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 24;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(355, 346);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 25;
            //
            // Form5TextLogFile
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(442, 381);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.checkEnable);
            this.Controls.Add(this.labelFileDescription);
            this.Controls.Add(this.textFileDescription);
            this.Controls.Add(this.labelFolderPath);
            this.Controls.Add(this.textFolderPath);
            this.Controls.Add(this.groupFileName);
            this.Controls.Add(this.labelTextEncodeType);
            this.Controls.Add(this.comboTextEncodeType);
            this.Controls.Add(this.labelLineDelimiterType);
            this.Controls.Add(this.comboLineDelimiterType);
            this.Controls.Add(this.labelLogRotation);
            this.Controls.Add(this.comboLogRotation);
            this.Controls.Add(this.labelLogRotation3_FileName);
            this.Controls.Add(this.textLogRotation3_FileName);
            this.Controls.Add(this.checkWatchTargetFolder);
            this.Controls.Add(this.checkWatchSubFolder);
            this.Controls.Add(this.checkWatchRecursiveSubFolder);
            this.Controls.Add(this.labelSubFolderNamePattern);
            this.Controls.Add(this.textSubFolderNamePattern);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form5TextLogFile";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Text Log";
            this.Load += new System.EventHandler(this.Form5TextLogFile_Load);
            this.groupFileName.ResumeLayout(false);
            this.groupFileName.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textName;
        private System.Windows.Forms.CheckBox checkEnable;
        private System.Windows.Forms.Label labelFileDescription;
        private System.Windows.Forms.TextBox textFileDescription;
        private System.Windows.Forms.Label labelFolderPath;
        private System.Windows.Forms.TextBox textFolderPath;
        private System.Windows.Forms.GroupBox groupFileName;
        private System.Windows.Forms.RadioButton radioRegularExpression;
        private System.Windows.Forms.RadioButton radioWindowsFileMask;
        private System.Windows.Forms.TextBox textFileNamePattern;
        private System.Windows.Forms.Label labelTextEncodeType;
        private System.Windows.Forms.ComboBox comboTextEncodeType;
        private System.Windows.Forms.Label labelLineDelimiterType;
        private System.Windows.Forms.ComboBox comboLineDelimiterType;
        private System.Windows.Forms.Label labelLogRotation;
        private System.Windows.Forms.ComboBox comboLogRotation;
        private System.Windows.Forms.Label labelLogRotation3_FileName;
        private System.Windows.Forms.TextBox textLogRotation3_FileName;
        private System.Windows.Forms.CheckBox checkWatchTargetFolder;
        private System.Windows.Forms.CheckBox checkWatchSubFolder;
        private System.Windows.Forms.CheckBox checkWatchRecursiveSubFolder;
        private System.Windows.Forms.Label labelSubFolderNamePattern;
        private System.Windows.Forms.TextBox textSubFolderNamePattern;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
