namespace UCSServiceControl
{
    partial class Form4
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
            this.checkUseServiceCheckViaLeading = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // checkIsSlave
            //
            this.checkIsSlave.AutoSize = true;
            this.checkIsSlave.Location = new System.Drawing.Point(14, 12);
            this.checkIsSlave.Name = "checkIsSlave";
            this.checkIsSlave.Size = new System.Drawing.Size(280, 16);
            this.checkIsSlave.TabIndex = 0;
            this.checkIsSlave.Text = "This server is a slave of a master server";
            this.checkIsSlave.UseVisualStyleBackColor = true;
            this.checkIsSlave.CheckedChanged += new System.EventHandler(this.checkIsSlave_CheckedChanged);
            //
            // labelMasterFQDN
            //
            this.labelMasterFQDN.AutoSize = true;
            this.labelMasterFQDN.Location = new System.Drawing.Point(30, 38);
            this.labelMasterFQDN.Name = "labelMasterFQDN";
            this.labelMasterFQDN.Size = new System.Drawing.Size(120, 12);
            this.labelMasterFQDN.TabIndex = 1;
            this.labelMasterFQDN.Text = "Master Server FQDN";
            //
            // textMasterFQDN
            //
            this.textMasterFQDN.Location = new System.Drawing.Point(32, 54);
            this.textMasterFQDN.Name = "textMasterFQDN";
            this.textMasterFQDN.Size = new System.Drawing.Size(290, 19);
            this.textMasterFQDN.TabIndex = 2;
            //
            // checkUseServiceCheckViaLeading
            //
            this.checkUseServiceCheckViaLeading.AutoSize = true;
            this.checkUseServiceCheckViaLeading.Location = new System.Drawing.Point(14, 86);
            this.checkUseServiceCheckViaLeading.Name = "checkUseServiceCheckViaLeading";
            this.checkUseServiceCheckViaLeading.Size = new System.Drawing.Size(300, 16);
            this.checkUseServiceCheckViaLeading.TabIndex = 3;
            this.checkUseServiceCheckViaLeading.Text = "Check the services through the Leading service";
            this.checkUseServiceCheckViaLeading.UseVisualStyleBackColor = true;
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(166, 116);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(247, 116);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // Form4
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(334, 151);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkUseServiceCheckViaLeading);
            this.Controls.Add(this.textMasterFQDN);
            this.Controls.Add(this.labelMasterFQDN);
            this.Controls.Add(this.checkIsSlave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form4";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Slave Info";
            this.Shown += new System.EventHandler(this.Form4_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkIsSlave;
        private System.Windows.Forms.Label labelMasterFQDN;
        private System.Windows.Forms.TextBox textMasterFQDN;
        private System.Windows.Forms.CheckBox checkUseServiceCheckViaLeading;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
