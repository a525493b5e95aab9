namespace UCSServiceControl
{
    partial class FormSMTPType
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
            this.labelSendType = new System.Windows.Forms.Label();
            this.comboSendType = new System.Windows.Forms.ComboBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.textPort = new System.Windows.Forms.TextBox();
            this.labelUserName = new System.Windows.Forms.Label();
            this.textUserName = new System.Windows.Forms.TextBox();
            this.labelUserPassword = new System.Windows.Forms.Label();
            this.textUserPassword = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labelSendType
            //
            this.labelSendType.AutoSize = true;
            this.labelSendType.Location = new System.Drawing.Point(12, 15);
            this.labelSendType.Name = "labelSendType";
            this.labelSendType.Size = new System.Drawing.Size(60, 12);
            this.labelSendType.TabIndex = 0;
            this.labelSendType.Text = "SMTP Type";
            //
            // comboSendType
            //
            this.comboSendType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSendType.Items.AddRange(new object[] {
            "SMTP",
            "SMTP Authentication",
            "SMTPs",
            "SMTPs Authentication"});
            this.comboSendType.Location = new System.Drawing.Point(110, 12);
            this.comboSendType.Name = "comboSendType";
            this.comboSendType.Size = new System.Drawing.Size(180, 20);
            this.comboSendType.TabIndex = 1;
            this.comboSendType.SelectedIndexChanged += new System.EventHandler(this.comboSendType_SelectedIndexChanged);
            //
            // labelPort
            //
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(12, 44);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(27, 12);
            this.labelPort.TabIndex = 2;
            this.labelPort.Text = "Port";
            //
            // textPort
            //
            this.textPort.Location = new System.Drawing.Point(110, 41);
            this.textPort.Name = "textPort";
            this.textPort.Size = new System.Drawing.Size(60, 19);
            this.textPort.TabIndex = 3;
            //
            // labelUserName
            //
            this.labelUserName.AutoSize = true;
            this.labelUserName.Location = new System.Drawing.Point(12, 73);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(60, 12);
            this.labelUserName.TabIndex = 4;
            this.labelUserName.Text = "User Name";
            //
            // textUserName
            //
            this.textUserName.Location = new System.Drawing.Point(110, 70);
            this.textUserName.Name = "textUserName";
            this.textUserName.Size = new System.Drawing.Size(180, 19);
            this.textUserName.TabIndex = 5;
            //
            // labelUserPassword
            //
            this.labelUserPassword.AutoSize = true;
            this.labelUserPassword.Location = new System.Drawing.Point(12, 102);
            this.labelUserPassword.Name = "labelUserPassword";
            this.labelUserPassword.Size = new System.Drawing.Size(54, 12);
            this.labelUserPassword.TabIndex = 6;
            this.labelUserPassword.Text = "Password";
            //
            // textUserPassword
            //
            this.textUserPassword.Location = new System.Drawing.Point(110, 99);
            this.textUserPassword.Name = "textUserPassword";
            this.textUserPassword.PasswordChar = '*';
            this.textUserPassword.Size = new System.Drawing.Size(180, 19);
            this.textUserPassword.TabIndex = 7;
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(134, 133);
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
            this.buttonCancel.Location = new System.Drawing.Point(215, 133);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // FormSMTPType
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(302, 168);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textUserPassword);
            this.Controls.Add(this.labelUserPassword);
            this.Controls.Add(this.textUserName);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.textPort);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.comboSendType);
            this.Controls.Add(this.labelSendType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSMTPType";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SMTP Type";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelSendType;
        private System.Windows.Forms.ComboBox comboSendType;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.TextBox textPort;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.TextBox textUserName;
        private System.Windows.Forms.Label labelUserPassword;
        private System.Windows.Forms.TextBox textUserPassword;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
