namespace UCSServiceControl
{
    partial class FormCMailAddress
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
            this.labelRecipientType = new System.Windows.Forms.Label();
            this.comboRecipientType = new System.Windows.Forms.ComboBox();
            this.labelRecipientAddress = new System.Windows.Forms.Label();
            this.textRecipientAddress = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labelRecipientType
            //
            this.labelRecipientType.AutoSize = true;
            this.labelRecipientType.Location = new System.Drawing.Point(12, 15);
            this.labelRecipientType.Name = "labelRecipientType";
            this.labelRecipientType.Size = new System.Drawing.Size(84, 12);
            this.labelRecipientType.TabIndex = 0;
            this.labelRecipientType.Text = "Recipient Type";
            //
            // comboRecipientType
            //
            this.comboRecipientType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRecipientType.Items.AddRange(new object[] {
            "To",
            "CC",
            "BCC"});
            this.comboRecipientType.Location = new System.Drawing.Point(120, 12);
            this.comboRecipientType.Name = "comboRecipientType";
            this.comboRecipientType.Size = new System.Drawing.Size(80, 20);
            this.comboRecipientType.TabIndex = 1;
            //
            // labelRecipientAddress
            //
            this.labelRecipientAddress.AutoSize = true;
            this.labelRecipientAddress.Location = new System.Drawing.Point(12, 44);
            this.labelRecipientAddress.Name = "labelRecipientAddress";
            this.labelRecipientAddress.Size = new System.Drawing.Size(72, 12);
            this.labelRecipientAddress.TabIndex = 2;
            this.labelRecipientAddress.Text = "Mail Address";
            //
            // textRecipientAddress
            //
            this.textRecipientAddress.Location = new System.Drawing.Point(120, 41);
            this.textRecipientAddress.Name = "textRecipientAddress";
            this.textRecipientAddress.Size = new System.Drawing.Size(232, 19);
            this.textRecipientAddress.TabIndex = 3;
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(196, 75);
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
            this.buttonCancel.Location = new System.Drawing.Point(277, 75);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // FormCMailAddress
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(364, 110);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textRecipientAddress);
            this.Controls.Add(this.labelRecipientAddress);
            this.Controls.Add(this.comboRecipientType);
            this.Controls.Add(this.labelRecipientType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCMailAddress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Trouble Mail / Recipient";
            this.Shown += new System.EventHandler(this.FormCMailAddress_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelRecipientType;
        public System.Windows.Forms.ComboBox comboRecipientType;
        private System.Windows.Forms.Label labelRecipientAddress;
        public System.Windows.Forms.TextBox textRecipientAddress;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
