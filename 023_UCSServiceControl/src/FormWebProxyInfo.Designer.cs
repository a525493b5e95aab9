namespace UCSServiceControl
{
    partial class FormWebProxyInfo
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
            this.checkUseProxyServer = new System.Windows.Forms.CheckBox();
            this.groupProxyServer = new System.Windows.Forms.GroupBox();
            this.radioSystemProxy = new System.Windows.Forms.RadioButton();
            this.radioProxyServerSettings = new System.Windows.Forms.RadioButton();
            this.labelProxyServerFQDN = new System.Windows.Forms.Label();
            this.textProxyServerFQDN = new System.Windows.Forms.TextBox();
            this.labelProxyServerPort = new System.Windows.Forms.Label();
            this.textProxyServerPort = new System.Windows.Forms.TextBox();
            this.groupCredential = new System.Windows.Forms.GroupBox();
            this.radioNoCredential = new System.Windows.Forms.RadioButton();
            this.radioDefaultCredential = new System.Windows.Forms.RadioButton();
            this.radioClearTextCredential = new System.Windows.Forms.RadioButton();
            this.labelProxyServerUserCD = new System.Windows.Forms.Label();
            this.textProxyServerUserCD = new System.Windows.Forms.TextBox();
            this.labelProxyServerUserPassword = new System.Windows.Forms.Label();
            this.textProxyServerUserPassword = new System.Windows.Forms.TextBox();
            this.labelProxyServerUserDomain = new System.Windows.Forms.Label();
            this.textProxyServerUserDomain = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupProxyServer.SuspendLayout();
            this.groupCredential.SuspendLayout();
            this.SuspendLayout();
            //
            // checkUseProxyServer
            //
            this.checkUseProxyServer.Location = new System.Drawing.Point(14, 12);
            this.checkUseProxyServer.Size = new System.Drawing.Size(130, 16);
            this.checkUseProxyServer.Text = "Use a proxy server";
            this.checkUseProxyServer.AutoSize = true;
            this.checkUseProxyServer.UseVisualStyleBackColor = true;
            this.checkUseProxyServer.Name = "checkUseProxyServer";
            this.checkUseProxyServer.TabIndex = 0;
            this.checkUseProxyServer.CheckedChanged += new System.EventHandler(this.control_CheckedChanged);
            //
            // groupProxyServer
            //
            this.groupProxyServer.Controls.Add(this.radioSystemProxy);
            this.groupProxyServer.Controls.Add(this.radioProxyServerSettings);
            this.groupProxyServer.Controls.Add(this.labelProxyServerFQDN);
            this.groupProxyServer.Controls.Add(this.textProxyServerFQDN);
            this.groupProxyServer.Controls.Add(this.labelProxyServerPort);
            this.groupProxyServer.Controls.Add(this.textProxyServerPort);
            this.groupProxyServer.Location = new System.Drawing.Point(12, 36);
            this.groupProxyServer.Size = new System.Drawing.Size(340, 110);
            this.groupProxyServer.Text = "Proxy server";
            this.groupProxyServer.Name = "groupProxyServer";
            this.groupProxyServer.TabIndex = 1;
            //
            // radioSystemProxy
            //
            this.radioSystemProxy.Location = new System.Drawing.Point(10, 18);
            this.radioSystemProxy.Size = new System.Drawing.Size(200, 16);
            this.radioSystemProxy.Text = "Use the system's proxy settings";
            this.radioSystemProxy.AutoSize = true;
            this.radioSystemProxy.UseVisualStyleBackColor = true;
            this.radioSystemProxy.Name = "radioSystemProxy";
            this.radioSystemProxy.TabIndex = 2;
            this.radioSystemProxy.CheckedChanged += new System.EventHandler(this.control_CheckedChanged);
            //
            // radioProxyServerSettings
            //
            this.radioProxyServerSettings.Location = new System.Drawing.Point(10, 40);
            this.radioProxyServerSettings.Size = new System.Drawing.Size(200, 16);
            this.radioProxyServerSettings.Text = "Use this proxy server";
            this.radioProxyServerSettings.AutoSize = true;
            this.radioProxyServerSettings.UseVisualStyleBackColor = true;
            this.radioProxyServerSettings.Name = "radioProxyServerSettings";
            this.radioProxyServerSettings.TabIndex = 3;
            this.radioProxyServerSettings.CheckedChanged += new System.EventHandler(this.control_CheckedChanged);
            //
            // labelProxyServerFQDN
            //
            this.labelProxyServerFQDN.Location = new System.Drawing.Point(26, 64);
            this.labelProxyServerFQDN.Size = new System.Drawing.Size(40, 12);
            this.labelProxyServerFQDN.Text = "FQDN";
            this.labelProxyServerFQDN.AutoSize = true;
            this.labelProxyServerFQDN.Name = "labelProxyServerFQDN";
            this.labelProxyServerFQDN.TabIndex = 4;
            //
            // textProxyServerFQDN
            //
            this.textProxyServerFQDN.Location = new System.Drawing.Point(28, 80);
            this.textProxyServerFQDN.Size = new System.Drawing.Size(220, 19);
            this.textProxyServerFQDN.Name = "textProxyServerFQDN";
            this.textProxyServerFQDN.TabIndex = 5;
            //
            // labelProxyServerPort
            //
            this.labelProxyServerPort.Location = new System.Drawing.Point(258, 64);
            this.labelProxyServerPort.Size = new System.Drawing.Size(30, 12);
            this.labelProxyServerPort.Text = "Port";
            this.labelProxyServerPort.AutoSize = true;
            this.labelProxyServerPort.Name = "labelProxyServerPort";
            this.labelProxyServerPort.TabIndex = 6;
            //
            // textProxyServerPort
            //
            this.textProxyServerPort.Location = new System.Drawing.Point(260, 80);
            this.textProxyServerPort.Size = new System.Drawing.Size(66, 19);
            this.textProxyServerPort.Name = "textProxyServerPort";
            this.textProxyServerPort.TabIndex = 7;
            //
            // groupCredential
            //
            this.groupCredential.Controls.Add(this.radioNoCredential);
            this.groupCredential.Controls.Add(this.radioDefaultCredential);
            this.groupCredential.Controls.Add(this.radioClearTextCredential);
            this.groupCredential.Controls.Add(this.labelProxyServerUserCD);
            this.groupCredential.Controls.Add(this.textProxyServerUserCD);
            this.groupCredential.Controls.Add(this.labelProxyServerUserPassword);
            this.groupCredential.Controls.Add(this.textProxyServerUserPassword);
            this.groupCredential.Controls.Add(this.labelProxyServerUserDomain);
            this.groupCredential.Controls.Add(this.textProxyServerUserDomain);
            this.groupCredential.Location = new System.Drawing.Point(12, 154);
            this.groupCredential.Size = new System.Drawing.Size(340, 196);
            this.groupCredential.Text = "Proxy authentication";
            this.groupCredential.Name = "groupCredential";
            this.groupCredential.TabIndex = 8;
            //
            // radioNoCredential
            //
            this.radioNoCredential.Location = new System.Drawing.Point(10, 18);
            this.radioNoCredential.Size = new System.Drawing.Size(200, 16);
            this.radioNoCredential.Text = "None";
            this.radioNoCredential.AutoSize = true;
            this.radioNoCredential.UseVisualStyleBackColor = true;
            this.radioNoCredential.Name = "radioNoCredential";
            this.radioNoCredential.TabIndex = 9;
            this.radioNoCredential.CheckedChanged += new System.EventHandler(this.control_CheckedChanged);
            //
            // radioDefaultCredential
            //
            this.radioDefaultCredential.Location = new System.Drawing.Point(10, 40);
            this.radioDefaultCredential.Size = new System.Drawing.Size(260, 16);
            this.radioDefaultCredential.Text = "The account the program runs as";
            this.radioDefaultCredential.AutoSize = true;
            this.radioDefaultCredential.UseVisualStyleBackColor = true;
            this.radioDefaultCredential.Name = "radioDefaultCredential";
            this.radioDefaultCredential.TabIndex = 10;
            this.radioDefaultCredential.CheckedChanged += new System.EventHandler(this.control_CheckedChanged);
            //
            // radioClearTextCredential
            //
            this.radioClearTextCredential.Location = new System.Drawing.Point(10, 62);
            this.radioClearTextCredential.Size = new System.Drawing.Size(200, 16);
            this.radioClearTextCredential.Text = "This user";
            this.radioClearTextCredential.AutoSize = true;
            this.radioClearTextCredential.UseVisualStyleBackColor = true;
            this.radioClearTextCredential.Name = "radioClearTextCredential";
            this.radioClearTextCredential.TabIndex = 11;
            this.radioClearTextCredential.CheckedChanged += new System.EventHandler(this.control_CheckedChanged);
            //
            // labelProxyServerUserCD
            //
            this.labelProxyServerUserCD.Location = new System.Drawing.Point(26, 86);
            this.labelProxyServerUserCD.Size = new System.Drawing.Size(60, 12);
            this.labelProxyServerUserCD.Text = "User name";
            this.labelProxyServerUserCD.AutoSize = true;
            this.labelProxyServerUserCD.Name = "labelProxyServerUserCD";
            this.labelProxyServerUserCD.TabIndex = 12;
            //
            // textProxyServerUserCD
            //
            this.textProxyServerUserCD.Location = new System.Drawing.Point(28, 102);
            this.textProxyServerUserCD.Size = new System.Drawing.Size(200, 19);
            this.textProxyServerUserCD.Name = "textProxyServerUserCD";
            this.textProxyServerUserCD.TabIndex = 13;
            //
            // labelProxyServerUserPassword
            //
            this.labelProxyServerUserPassword.Location = new System.Drawing.Point(26, 126);
            this.labelProxyServerUserPassword.Size = new System.Drawing.Size(60, 12);
            this.labelProxyServerUserPassword.Text = "Password";
            this.labelProxyServerUserPassword.AutoSize = true;
            this.labelProxyServerUserPassword.Name = "labelProxyServerUserPassword";
            this.labelProxyServerUserPassword.TabIndex = 14;
            //
            // textProxyServerUserPassword
            //
            this.textProxyServerUserPassword.PasswordChar = '*';
            this.textProxyServerUserPassword.Location = new System.Drawing.Point(28, 142);
            this.textProxyServerUserPassword.Size = new System.Drawing.Size(200, 19);
            this.textProxyServerUserPassword.Name = "textProxyServerUserPassword";
            this.textProxyServerUserPassword.TabIndex = 15;
            //
            // labelProxyServerUserDomain
            //
            this.labelProxyServerUserDomain.Location = new System.Drawing.Point(236, 126);
            this.labelProxyServerUserDomain.Size = new System.Drawing.Size(50, 12);
            this.labelProxyServerUserDomain.Text = "Domain";
            this.labelProxyServerUserDomain.AutoSize = true;
            this.labelProxyServerUserDomain.Name = "labelProxyServerUserDomain";
            this.labelProxyServerUserDomain.TabIndex = 16;
            //
            // textProxyServerUserDomain
            //
            this.textProxyServerUserDomain.Location = new System.Drawing.Point(238, 142);
            this.textProxyServerUserDomain.Size = new System.Drawing.Size(90, 19);
            this.textProxyServerUserDomain.Name = "textProxyServerUserDomain";
            this.textProxyServerUserDomain.TabIndex = 17;
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(196, 362);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 18;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(277, 362);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 19;
            //
            // FormWebProxyInfo
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(364, 397);
            this.Controls.Add(this.checkUseProxyServer);
            this.Controls.Add(this.groupProxyServer);
            this.Controls.Add(this.groupCredential);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWebProxyInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Http Watch Proxy Settings";
            this.Load += new System.EventHandler(this.FormWebProxyInfo_Load);
            this.groupProxyServer.ResumeLayout(false);
            this.groupProxyServer.PerformLayout();
            this.groupCredential.ResumeLayout(false);
            this.groupCredential.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox checkUseProxyServer;
        private System.Windows.Forms.GroupBox groupProxyServer;
        private System.Windows.Forms.RadioButton radioSystemProxy;
        private System.Windows.Forms.RadioButton radioProxyServerSettings;
        private System.Windows.Forms.Label labelProxyServerFQDN;
        private System.Windows.Forms.TextBox textProxyServerFQDN;
        private System.Windows.Forms.Label labelProxyServerPort;
        private System.Windows.Forms.TextBox textProxyServerPort;
        private System.Windows.Forms.GroupBox groupCredential;
        private System.Windows.Forms.RadioButton radioNoCredential;
        private System.Windows.Forms.RadioButton radioDefaultCredential;
        private System.Windows.Forms.RadioButton radioClearTextCredential;
        private System.Windows.Forms.Label labelProxyServerUserCD;
        private System.Windows.Forms.TextBox textProxyServerUserCD;
        private System.Windows.Forms.Label labelProxyServerUserPassword;
        private System.Windows.Forms.TextBox textProxyServerUserPassword;
        private System.Windows.Forms.Label labelProxyServerUserDomain;
        private System.Windows.Forms.TextBox textProxyServerUserDomain;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
