namespace UCSServiceControl
{
    partial class FormEA
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupServer = new System.Windows.Forms.GroupBox();
            this.textPort = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.textFQDN = new System.Windows.Forms.TextBox();
            this.labelFQDN = new System.Windows.Forms.Label();
            this.groupSecurity = new System.Windows.Forms.GroupBox();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textUserCD = new System.Windows.Forms.TextBox();
            this.labelUserCD = new System.Windows.Forms.Label();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.groupWatchParameters = new System.Windows.Forms.GroupBox();
            this.labelDBMaximumSize = new System.Windows.Forms.Label();
            this.checkDBAutoSizing = new System.Windows.Forms.CheckBox();
            this.comboDBMaximumUnit = new System.Windows.Forms.ComboBox();
            this.textDBMaximumSize = new System.Windows.Forms.TextBox();
            this.groupDatabase = new System.Windows.Forms.GroupBox();
            this.checkAllDatabases = new System.Windows.Forms.CheckBox();
            this.textDBName = new System.Windows.Forms.TextBox();
            this.labelDBName = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.buttonFilterDBs = new System.Windows.Forms.Button();
            this.buttonSelectDB = new System.Windows.Forms.Button();
            this.buttonTimeout = new System.Windows.Forms.Button();
            this.groupServer.SuspendLayout();
            this.groupSecurity.SuspendLayout();
            this.groupWatchParameters.SuspendLayout();
            this.groupDatabase.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(391, 295);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(472, 295);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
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
            this.textPort.Location = new System.Drawing.Point(14, 90);
            this.textPort.Name = "textPort";
            this.textPort.Size = new System.Drawing.Size(230, 19);
            this.textPort.TabIndex = 5;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(14, 75);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(36, 12);
            this.labelPort.TabIndex = 4;
            this.labelPort.Text = "Port #";
            // 
            // textFQDN
            // 
            this.textFQDN.Location = new System.Drawing.Point(14, 40);
            this.textFQDN.Name = "textFQDN";
            this.textFQDN.Size = new System.Drawing.Size(230, 19);
            this.textFQDN.TabIndex = 3;
            // 
            // labelFQDN
            // 
            this.labelFQDN.AutoSize = true;
            this.labelFQDN.Location = new System.Drawing.Point(14, 25);
            this.labelFQDN.Name = "labelFQDN";
            this.labelFQDN.Size = new System.Drawing.Size(36, 12);
            this.labelFQDN.TabIndex = 2;
            this.labelFQDN.Text = "FQDN";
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
            this.textPassword.Location = new System.Drawing.Point(17, 90);
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '●';
            this.textPassword.Size = new System.Drawing.Size(230, 19);
            this.textPassword.TabIndex = 4;
            this.textPassword.TextChanged += new System.EventHandler(this.textPassword_TextChanged);
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(17, 75);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(82, 12);
            this.labelPassword.TabIndex = 3;
            this.labelPassword.Text = "User Password";
            // 
            // textUserCD
            // 
            this.textUserCD.Location = new System.Drawing.Point(17, 40);
            this.textUserCD.Name = "textUserCD";
            this.textUserCD.Size = new System.Drawing.Size(230, 19);
            this.textUserCD.TabIndex = 2;
            // 
            // labelUserCD
            // 
            this.labelUserCD.AutoSize = true;
            this.labelUserCD.Location = new System.Drawing.Point(17, 25);
            this.labelUserCD.Name = "labelUserCD";
            this.labelUserCD.Size = new System.Drawing.Size(49, 12);
            this.labelUserCD.TabIndex = 1;
            this.labelUserCD.Text = "User CD";
            // 
            // buttonConnect
            // 
            this.buttonConnect.Location = new System.Drawing.Point(12, 295);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(75, 23);
            this.buttonConnect.TabIndex = 4;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // groupWatchParameters
            // 
            this.groupWatchParameters.Controls.Add(this.labelDBMaximumSize);
            this.groupWatchParameters.Controls.Add(this.checkDBAutoSizing);
            this.groupWatchParameters.Controls.Add(this.comboDBMaximumUnit);
            this.groupWatchParameters.Controls.Add(this.textDBMaximumSize);
            this.groupWatchParameters.Location = new System.Drawing.Point(288, 167);
            this.groupWatchParameters.Name = "groupWatchParameters";
            this.groupWatchParameters.Size = new System.Drawing.Size(259, 114);
            this.groupWatchParameters.TabIndex = 3;
            this.groupWatchParameters.TabStop = false;
            this.groupWatchParameters.Text = "Watch Parameters";
            // 
            // labelDBMaximumSize
            // 
            this.labelDBMaximumSize.AutoSize = true;
            this.labelDBMaximumSize.Location = new System.Drawing.Point(17, 30);
            this.labelDBMaximumSize.Name = "labelDBMaximumSize";
            this.labelDBMaximumSize.Size = new System.Drawing.Size(98, 12);
            this.labelDBMaximumSize.TabIndex = 6;
            this.labelDBMaximumSize.Text = "DB Maximum Size";
            // 
            // checkDBAutoSizing
            // 
            this.checkDBAutoSizing.AutoSize = true;
            this.checkDBAutoSizing.Location = new System.Drawing.Point(17, 76);
            this.checkDBAutoSizing.Name = "checkDBAutoSizing";
            this.checkDBAutoSizing.Size = new System.Drawing.Size(82, 16);
            this.checkDBAutoSizing.TabIndex = 5;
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
            this.comboDBMaximumUnit.Location = new System.Drawing.Point(157, 45);
            this.comboDBMaximumUnit.Name = "comboDBMaximumUnit";
            this.comboDBMaximumUnit.Size = new System.Drawing.Size(49, 20);
            this.comboDBMaximumUnit.TabIndex = 4;
            // 
            // textDBMaximumSize
            // 
            this.textDBMaximumSize.Location = new System.Drawing.Point(17, 45);
            this.textDBMaximumSize.Name = "textDBMaximumSize";
            this.textDBMaximumSize.Size = new System.Drawing.Size(134, 19);
            this.textDBMaximumSize.TabIndex = 3;
            // 
            // groupDatabase
            // 
            this.groupDatabase.Controls.Add(this.checkAllDatabases);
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
            this.checkAllDatabases.Location = new System.Drawing.Point(14, 76);
            this.checkAllDatabases.Name = "checkAllDatabases";
            this.checkAllDatabases.Size = new System.Drawing.Size(112, 16);
            this.checkAllDatabases.TabIndex = 2;
            this.checkAllDatabases.Text = "Query Databases";
            this.checkAllDatabases.UseVisualStyleBackColor = true;
            this.checkAllDatabases.CheckedChanged += new System.EventHandler(this.checkAllDatabases_CheckedChanged);
            // 
            // textDBName
            // 
            this.textDBName.Location = new System.Drawing.Point(14, 45);
            this.textDBName.Name = "textDBName";
            this.textDBName.Size = new System.Drawing.Size(230, 19);
            this.textDBName.TabIndex = 1;
            // 
            // labelDBName
            // 
            this.labelDBName.AutoSize = true;
            this.labelDBName.Location = new System.Drawing.Point(14, 30);
            this.labelDBName.Name = "labelDBName";
            this.labelDBName.Size = new System.Drawing.Size(54, 12);
            this.labelDBName.TabIndex = 0;
            this.labelDBName.Text = "DB Name";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // buttonFilterDBs
            // 
            this.buttonFilterDBs.Location = new System.Drawing.Point(310, 295);
            this.buttonFilterDBs.Name = "buttonFilterDBs";
            this.buttonFilterDBs.Size = new System.Drawing.Size(75, 23);
            this.buttonFilterDBs.TabIndex = 7;
            this.buttonFilterDBs.Text = "Filter DB";
            this.buttonFilterDBs.UseVisualStyleBackColor = true;
            this.buttonFilterDBs.Click += new System.EventHandler(this.buttonFilterDBs_Click);
            // 
            // buttonSelectDB
            // 
            this.buttonSelectDB.Enabled = false;
            this.buttonSelectDB.Location = new System.Drawing.Point(229, 295);
            this.buttonSelectDB.Name = "buttonSelectDB";
            this.buttonSelectDB.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectDB.TabIndex = 6;
            this.buttonSelectDB.Text = "Select DB";
            this.buttonSelectDB.UseVisualStyleBackColor = true;
            this.buttonSelectDB.Click += new System.EventHandler(this.buttonSelectDB_Click);
            // 
            // buttonTimeout
            // 
            this.buttonTimeout.Location = new System.Drawing.Point(148, 295);
            this.buttonTimeout.Name = "buttonTimeout";
            this.buttonTimeout.Size = new System.Drawing.Size(75, 23);
            this.buttonTimeout.TabIndex = 5;
            this.buttonTimeout.Text = "Timeout";
            this.buttonTimeout.UseVisualStyleBackColor = true;
            this.buttonTimeout.Click += new System.EventHandler(this.buttonTimeout_Click);
            // 
            // FormEA
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(559, 330);
            this.ControlBox = false;
            this.Controls.Add(this.buttonTimeout);
            this.Controls.Add(this.buttonSelectDB);
            this.Controls.Add(this.buttonFilterDBs);
            this.Controls.Add(this.groupDatabase);
            this.Controls.Add(this.groupWatchParameters);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.groupSecurity);
            this.Controls.Add(this.groupServer);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEA";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Azure Databases Setting";
            this.Shown += new System.EventHandler(this.FormEA_Shown);
            this.groupServer.ResumeLayout(false);
            this.groupServer.PerformLayout();
            this.groupSecurity.ResumeLayout(false);
            this.groupSecurity.PerformLayout();
            this.groupWatchParameters.ResumeLayout(false);
            this.groupWatchParameters.PerformLayout();
            this.groupDatabase.ResumeLayout(false);
            this.groupDatabase.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupServer;
        private System.Windows.Forms.TextBox textPort;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.TextBox textFQDN;
        private System.Windows.Forms.Label labelFQDN;
        private System.Windows.Forms.GroupBox groupSecurity;
        private System.Windows.Forms.TextBox textPassword;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textUserCD;
        private System.Windows.Forms.Label labelUserCD;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.GroupBox groupWatchParameters;
        private System.Windows.Forms.ComboBox comboDBMaximumUnit;
        private System.Windows.Forms.TextBox textDBMaximumSize;
        private System.Windows.Forms.GroupBox groupDatabase;
        private System.Windows.Forms.TextBox textDBName;
        private System.Windows.Forms.Label labelDBName;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.CheckBox checkAllDatabases;
        private System.Windows.Forms.CheckBox checkDBAutoSizing;
        private System.Windows.Forms.Label labelDBMaximumSize;
        private System.Windows.Forms.Button buttonFilterDBs;
        private System.Windows.Forms.Button buttonSelectDB;
        private System.Windows.Forms.Button buttonTimeout;
    }
}
