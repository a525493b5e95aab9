namespace UCSServiceControl
{
    partial class FormES
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupLogMaximumSize = new System.Windows.Forms.GroupBox();
            this.checkLogAutoSizing = new System.Windows.Forms.CheckBox();
            this.comboLogMaximumUnit = new System.Windows.Forms.ComboBox();
            this.textLogMaximumSize = new System.Windows.Forms.TextBox();
            this.groupDatabase = new System.Windows.Forms.GroupBox();
            this.checkAllDatabases = new System.Windows.Forms.CheckBox();
            this.checkWatchTransactionLog = new System.Windows.Forms.CheckBox();
            this.textDBName = new System.Windows.Forms.TextBox();
            this.labelDBName = new System.Windows.Forms.Label();
            this.groupDBMaximumSize = new System.Windows.Forms.GroupBox();
            this.checkDBAutoSizing = new System.Windows.Forms.CheckBox();
            this.comboDBMaximumUnit = new System.Windows.Forms.ComboBox();
            this.textDBMaximumSize = new System.Windows.Forms.TextBox();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.groupSecurity = new System.Windows.Forms.GroupBox();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textUserCD = new System.Windows.Forms.TextBox();
            this.labelUserCD = new System.Windows.Forms.Label();
            this.groupServer = new System.Windows.Forms.GroupBox();
            this.textPort = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.textFQDN = new System.Windows.Forms.TextBox();
            this.labelFQDN = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonTimeout = new System.Windows.Forms.Button();
            this.buttonSelectDB = new System.Windows.Forms.Button();
            this.buttonFilterDBs = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupLogMaximumSize.SuspendLayout();
            this.groupDatabase.SuspendLayout();
            this.groupDBMaximumSize.SuspendLayout();
            this.groupSecurity.SuspendLayout();
            this.groupServer.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupLogMaximumSize
            // 
            this.groupLogMaximumSize.Controls.Add(this.checkLogAutoSizing);
            this.groupLogMaximumSize.Controls.Add(this.comboLogMaximumUnit);
            this.groupLogMaximumSize.Controls.Add(this.textLogMaximumSize);
            this.groupLogMaximumSize.Location = new System.Drawing.Point(288, 227);
            this.groupLogMaximumSize.Name = "groupLogMaximumSize";
            this.groupLogMaximumSize.Size = new System.Drawing.Size(259, 54);
            this.groupLogMaximumSize.TabIndex = 5;
            this.groupLogMaximumSize.TabStop = false;
            this.groupLogMaximumSize.Text = "Transaction Log Maximum Size";
            // 
            // checkLogAutoSizing
            // 
            this.checkLogAutoSizing.AutoSize = true;
            this.checkLogAutoSizing.Location = new System.Drawing.Point(171, 25);
            this.checkLogAutoSizing.Name = "checkLogAutoSizing";
            this.checkLogAutoSizing.Size = new System.Drawing.Size(82, 16);
            this.checkLogAutoSizing.TabIndex = 2;
            this.checkLogAutoSizing.Text = "Auto Sizing";
            this.checkLogAutoSizing.UseVisualStyleBackColor = true;
            this.checkLogAutoSizing.CheckedChanged += new System.EventHandler(this.checkLogAutoSizing_CheckedChanged);
            // 
            // comboLogMaximumUnit
            // 
            this.comboLogMaximumUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLogMaximumUnit.FormattingEnabled = true;
            this.comboLogMaximumUnit.Items.AddRange(new object[] {
            "B",
            "KB",
            "MB",
            "GB",
            "TB",
            "PB"});
            this.comboLogMaximumUnit.Location = new System.Drawing.Point(105, 23);
            this.comboLogMaximumUnit.Name = "comboLogMaximumUnit";
            this.comboLogMaximumUnit.Size = new System.Drawing.Size(49, 20);
            this.comboLogMaximumUnit.TabIndex = 1;
            // 
            // textLogMaximumSize
            // 
            this.textLogMaximumSize.Location = new System.Drawing.Point(16, 23);
            this.textLogMaximumSize.Name = "textLogMaximumSize";
            this.textLogMaximumSize.Size = new System.Drawing.Size(83, 19);
            this.textLogMaximumSize.TabIndex = 0;
            // 
            // groupDatabase
            // 
            this.groupDatabase.Controls.Add(this.checkAllDatabases);
            this.groupDatabase.Controls.Add(this.checkWatchTransactionLog);
            this.groupDatabase.Controls.Add(this.textDBName);
            this.groupDatabase.Controls.Add(this.labelDBName);
            this.groupDatabase.Location = new System.Drawing.Point(12, 167);
            this.groupDatabase.Name = "groupDatabase";
            this.groupDatabase.Size = new System.Drawing.Size(259, 114);
            this.groupDatabase.TabIndex = 1;
            this.groupDatabase.TabStop = false;
            this.groupDatabase.Text = "Database Information";
            // 
            // checkAllDatabases
            // 
            this.checkAllDatabases.AutoSize = true;
            this.checkAllDatabases.Location = new System.Drawing.Point(14, 63);
            this.checkAllDatabases.Name = "checkAllDatabases";
            this.checkAllDatabases.Size = new System.Drawing.Size(112, 16);
            this.checkAllDatabases.TabIndex = 2;
            this.checkAllDatabases.Text = "Query Databases";
            this.checkAllDatabases.UseVisualStyleBackColor = true;
            this.checkAllDatabases.CheckedChanged += new System.EventHandler(this.checkAllDatabases_CheckedChanged);
            // 
            // checkWatchTransactionLog
            // 
            this.checkWatchTransactionLog.AutoSize = true;
            this.checkWatchTransactionLog.Checked = true;
            this.checkWatchTransactionLog.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkWatchTransactionLog.Location = new System.Drawing.Point(14, 85);
            this.checkWatchTransactionLog.Name = "checkWatchTransactionLog";
            this.checkWatchTransactionLog.Size = new System.Drawing.Size(141, 16);
            this.checkWatchTransactionLog.TabIndex = 3;
            this.checkWatchTransactionLog.Text = "Watch Transaction Log";
            this.checkWatchTransactionLog.UseVisualStyleBackColor = true;
            this.checkWatchTransactionLog.CheckedChanged += new System.EventHandler(this.checkWatchTransactionLog_CheckedChanged);
            // 
            // textDBName
            // 
            this.textDBName.Location = new System.Drawing.Point(14, 38);
            this.textDBName.Name = "textDBName";
            this.textDBName.Size = new System.Drawing.Size(230, 19);
            this.textDBName.TabIndex = 1;
            // 
            // labelDBName
            // 
            this.labelDBName.AutoSize = true;
            this.labelDBName.Location = new System.Drawing.Point(12, 23);
            this.labelDBName.Name = "labelDBName";
            this.labelDBName.Size = new System.Drawing.Size(54, 12);
            this.labelDBName.TabIndex = 0;
            this.labelDBName.Text = "DB Name";
            // 
            // groupDBMaximumSize
            // 
            this.groupDBMaximumSize.Controls.Add(this.checkDBAutoSizing);
            this.groupDBMaximumSize.Controls.Add(this.comboDBMaximumUnit);
            this.groupDBMaximumSize.Controls.Add(this.textDBMaximumSize);
            this.groupDBMaximumSize.Location = new System.Drawing.Point(288, 167);
            this.groupDBMaximumSize.Name = "groupDBMaximumSize";
            this.groupDBMaximumSize.Size = new System.Drawing.Size(259, 54);
            this.groupDBMaximumSize.TabIndex = 3;
            this.groupDBMaximumSize.TabStop = false;
            this.groupDBMaximumSize.Text = "DB(rows) Maximum Size";
            // 
            // checkDBAutoSizing
            // 
            this.checkDBAutoSizing.AutoSize = true;
            this.checkDBAutoSizing.Location = new System.Drawing.Point(171, 25);
            this.checkDBAutoSizing.Name = "checkDBAutoSizing";
            this.checkDBAutoSizing.Size = new System.Drawing.Size(82, 16);
            this.checkDBAutoSizing.TabIndex = 2;
            this.checkDBAutoSizing.Text = "Auto Sizing";
            this.checkDBAutoSizing.UseVisualStyleBackColor = true;
            this.checkDBAutoSizing.CheckedChanged += new System.EventHandler(this.checkDBAutoSizing_CheckedChanged);
            // 
            // comboDBMaximumUnit
            // 
            this.comboDBMaximumUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDBMaximumUnit.FormattingEnabled = true;
            this.comboDBMaximumUnit.Items.AddRange(new object[] {
            "B",
            "KB",
            "MB",
            "GB",
            "TB",
            "PB"});
            this.comboDBMaximumUnit.Location = new System.Drawing.Point(105, 23);
            this.comboDBMaximumUnit.Name = "comboDBMaximumUnit";
            this.comboDBMaximumUnit.Size = new System.Drawing.Size(49, 20);
            this.comboDBMaximumUnit.TabIndex = 1;
            // 
            // textDBMaximumSize
            // 
            this.textDBMaximumSize.Location = new System.Drawing.Point(16, 23);
            this.textDBMaximumSize.Name = "textDBMaximumSize";
            this.textDBMaximumSize.Size = new System.Drawing.Size(83, 19);
            this.textDBMaximumSize.TabIndex = 0;
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(12, 295);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(75, 23);
            this.buttonConnect.TabIndex = 6;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // groupSecurity
            // 
            this.groupSecurity.Controls.Add(this.textPassword);
            this.groupSecurity.Controls.Add(this.labelPassword);
            this.groupSecurity.Controls.Add(this.textUserCD);
            this.groupSecurity.Controls.Add(this.labelUserCD);
            this.groupSecurity.Location = new System.Drawing.Point(288, 12);
            this.groupSecurity.Name = "groupSecurity";
            this.groupSecurity.Size = new System.Drawing.Size(259, 149);
            this.groupSecurity.TabIndex = 2;
            this.groupSecurity.TabStop = false;
            this.groupSecurity.Text = "Security Information";
            // 
            // textPassword
            // 
            this.textPassword.Location = new System.Drawing.Point(14, 89);
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '●';
            this.textPassword.Size = new System.Drawing.Size(230, 19);
            this.textPassword.TabIndex = 3;
            this.textPassword.TextChanged += new System.EventHandler(this.textPassword_TextChanged);
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(14, 74);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(82, 12);
            this.labelPassword.TabIndex = 2;
            this.labelPassword.Text = "User Password";
            // 
            // textUserCD
            // 
            this.textUserCD.Location = new System.Drawing.Point(14, 39);
            this.textUserCD.Name = "textUserCD";
            this.textUserCD.Size = new System.Drawing.Size(230, 19);
            this.textUserCD.TabIndex = 1;
            // 
            // labelUserCD
            // 
            this.labelUserCD.AutoSize = true;
            this.labelUserCD.Location = new System.Drawing.Point(14, 24);
            this.labelUserCD.Name = "labelUserCD";
            this.labelUserCD.Size = new System.Drawing.Size(49, 12);
            this.labelUserCD.TabIndex = 0;
            this.labelUserCD.Text = "User CD";
            // 
            // groupServer
            // 
            this.groupServer.Controls.Add(this.textPort);
            this.groupServer.Controls.Add(this.labelPort);
            this.groupServer.Controls.Add(this.textFQDN);
            this.groupServer.Controls.Add(this.labelFQDN);
            this.groupServer.Location = new System.Drawing.Point(12, 12);
            this.groupServer.Name = "groupServer";
            this.groupServer.Size = new System.Drawing.Size(259, 149);
            this.groupServer.TabIndex = 0;
            this.groupServer.TabStop = false;
            this.groupServer.Text = "Server Information";
            // 
            // textPort
            // 
            this.textPort.Location = new System.Drawing.Point(14, 89);
            this.textPort.Name = "textPort";
            this.textPort.Size = new System.Drawing.Size(230, 19);
            this.textPort.TabIndex = 3;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(14, 74);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(36, 12);
            this.labelPort.TabIndex = 2;
            this.labelPort.Text = "Port #";
            // 
            // textFQDN
            // 
            this.textFQDN.Enabled = false;
            this.textFQDN.Location = new System.Drawing.Point(14, 39);
            this.textFQDN.Name = "textFQDN";
            this.textFQDN.Size = new System.Drawing.Size(230, 19);
            this.textFQDN.TabIndex = 1;
            // 
            // labelFQDN
            // 
            this.labelFQDN.AutoSize = true;
            this.labelFQDN.Location = new System.Drawing.Point(14, 24);
            this.labelFQDN.Name = "labelFQDN";
            this.labelFQDN.Size = new System.Drawing.Size(36, 12);
            this.labelFQDN.TabIndex = 0;
            this.labelFQDN.Text = "FQDN";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(472, 295);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(391, 295);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonTimeout
            // 
            this.buttonTimeout.Location = new System.Drawing.Point(148, 295);
            this.buttonTimeout.Name = "buttonTimeout";
            this.buttonTimeout.Size = new System.Drawing.Size(75, 23);
            this.buttonTimeout.TabIndex = 7;
            this.buttonTimeout.Text = "Timeout";
            this.buttonTimeout.UseVisualStyleBackColor = true;
            this.buttonTimeout.Click += new System.EventHandler(this.buttonTimeout_Click);
            // 
            // buttonSelectDB
            // 
            this.buttonSelectDB.Enabled = false;
            this.buttonSelectDB.Location = new System.Drawing.Point(229, 295);
            this.buttonSelectDB.Name = "buttonSelectDB";
            this.buttonSelectDB.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectDB.TabIndex = 8;
            this.buttonSelectDB.Text = "Select DB";
            this.buttonSelectDB.UseVisualStyleBackColor = true;
            this.buttonSelectDB.Click += new System.EventHandler(this.buttonSelectDB_Click);
            // 
            // buttonFilterDBs
            // 
            this.buttonFilterDBs.Location = new System.Drawing.Point(310, 295);
            this.buttonFilterDBs.Name = "buttonFilterDBs";
            this.buttonFilterDBs.Size = new System.Drawing.Size(75, 23);
            this.buttonFilterDBs.TabIndex = 9;
            this.buttonFilterDBs.Text = "Filter DB";
            this.buttonFilterDBs.UseVisualStyleBackColor = true;
            this.buttonFilterDBs.Click += new System.EventHandler(this.buttonFilterDBs_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // FormES
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(564, 328);
            this.ControlBox = false;
            this.Controls.Add(this.buttonTimeout);
            this.Controls.Add(this.buttonSelectDB);
            this.Controls.Add(this.buttonFilterDBs);
            this.Controls.Add(this.groupLogMaximumSize);
            this.Controls.Add(this.groupDatabase);
            this.Controls.Add(this.groupDBMaximumSize);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.groupSecurity);
            this.Controls.Add(this.groupServer);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormES";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Local Databases Setting";
            this.Shown += new System.EventHandler(this.FormES_Shown);
            this.groupLogMaximumSize.ResumeLayout(false);
            this.groupLogMaximumSize.PerformLayout();
            this.groupDatabase.ResumeLayout(false);
            this.groupDatabase.PerformLayout();
            this.groupDBMaximumSize.ResumeLayout(false);
            this.groupDBMaximumSize.PerformLayout();
            this.groupSecurity.ResumeLayout(false);
            this.groupSecurity.PerformLayout();
            this.groupServer.ResumeLayout(false);
            this.groupServer.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupLogMaximumSize;
        private System.Windows.Forms.CheckBox checkLogAutoSizing;
        private System.Windows.Forms.ComboBox comboLogMaximumUnit;
        private System.Windows.Forms.TextBox textLogMaximumSize;
        private System.Windows.Forms.GroupBox groupDatabase;
        private System.Windows.Forms.CheckBox checkWatchTransactionLog;
        private System.Windows.Forms.TextBox textDBName;
        private System.Windows.Forms.Label labelDBName;
        private System.Windows.Forms.GroupBox groupDBMaximumSize;
        private System.Windows.Forms.CheckBox checkDBAutoSizing;
        private System.Windows.Forms.ComboBox comboDBMaximumUnit;
        private System.Windows.Forms.TextBox textDBMaximumSize;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.GroupBox groupSecurity;
        private System.Windows.Forms.TextBox textPassword;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textUserCD;
        private System.Windows.Forms.Label labelUserCD;
        private System.Windows.Forms.GroupBox groupServer;
        private System.Windows.Forms.TextBox textPort;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.TextBox textFQDN;
        private System.Windows.Forms.Label labelFQDN;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.CheckBox checkAllDatabases;
        private System.Windows.Forms.Button buttonTimeout;
        private System.Windows.Forms.Button buttonSelectDB;
        private System.Windows.Forms.Button buttonFilterDBs;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
