namespace UCSServiceControl
{
    partial class FormA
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
            this.checkIsSlave = new System.Windows.Forms.CheckBox();
            this.labelMasterFQDN = new System.Windows.Forms.Label();
            this.textMasterFQDN = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // checkIsSlave
            //
            this.checkIsSlave.AutoSize = true;
            this.checkIsSlave.Location = new System.Drawing.Point(14, 12);
            this.checkIsSlave.Name = "checkIsSlave";
            this.checkIsSlave.Size = new System.Drawing.Size(180, 16);
            this.checkIsSlave.TabIndex = 0;
            this.checkIsSlave.Text = "This server is a slave (stand-by)";
            this.checkIsSlave.UseVisualStyleBackColor = true;
            this.checkIsSlave.CheckedChanged += new System.EventHandler(this.checkIsSlave_CheckedChanged);
            //
            // labelMasterFQDN
            //
            this.labelMasterFQDN.AutoSize = true;
            this.labelMasterFQDN.Location = new System.Drawing.Point(12, 40);
            this.labelMasterFQDN.Name = "labelMasterFQDN";
            this.labelMasterFQDN.Size = new System.Drawing.Size(120, 12);
            this.labelMasterFQDN.TabIndex = 1;
            this.labelMasterFQDN.Text = "Master server FQDN";
            //
            // textMasterFQDN
            //
            this.textMasterFQDN.Location = new System.Drawing.Point(14, 56);
            this.textMasterFQDN.Name = "textMasterFQDN";
            this.textMasterFQDN.Size = new System.Drawing.Size(300, 19);
            this.textMasterFQDN.TabIndex = 2;
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(158, 90);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(239, 90);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // FormA
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(328, 125);
            this.Controls.Add(this.checkIsSlave);
            this.Controls.Add(this.labelMasterFQDN);
            this.Controls.Add(this.textMasterFQDN);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormA";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Slave Settings";
            this.Load += new System.EventHandler(this.FormA_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox checkIsSlave;
        private System.Windows.Forms.Label labelMasterFQDN;
        private System.Windows.Forms.TextBox textMasterFQDN;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
