namespace UCSServiceControl
{
    partial class FormSmartDownload
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFQDN = new System.Windows.Forms.Label();
            this.textFQDN = new System.Windows.Forms.TextBox();
            this.labelPort = new System.Windows.Forms.Label();
            this.textPort = new System.Windows.Forms.TextBox();
            this.labelUserCD = new System.Windows.Forms.Label();
            this.textUserCD = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.labelOwnerCD = new System.Windows.Forms.Label();
            this.textOwnerCD = new System.Windows.Forms.TextBox();
            this.labelNodeCD = new System.Windows.Forms.Label();
            this.textNodeCD = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFQDN
            // 
            this.labelFQDN.AutoSize = true;
            this.labelFQDN.Location = new System.Drawing.Point(12, 15);
            this.labelFQDN.Name = "labelFQDN";
            this.labelFQDN.Size = new System.Drawing.Size(80, 12);
            this.labelFQDN.TabIndex = 0;
            this.labelFQDN.Text = "WebGate FQDN";
            // 
            // textFQDN
            // 
            this.textFQDN.Location = new System.Drawing.Point(110, 12);
            this.textFQDN.Name = "textFQDN";
            this.textFQDN.Size = new System.Drawing.Size(250, 19);
            this.textFQDN.TabIndex = 1;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(12, 40);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(80, 12);
            this.labelPort.TabIndex = 2;
            this.labelPort.Text = "Port";
            // 
            // textPort
            // 
            this.textPort.Location = new System.Drawing.Point(110, 37);
            this.textPort.Name = "textPort";
            this.textPort.Size = new System.Drawing.Size(250, 19);
            this.textPort.TabIndex = 3;
            // 
            // labelUserCD
            // 
            this.labelUserCD.AutoSize = true;
            this.labelUserCD.Location = new System.Drawing.Point(12, 65);
            this.labelUserCD.Name = "labelUserCD";
            this.labelUserCD.Size = new System.Drawing.Size(80, 12);
            this.labelUserCD.TabIndex = 4;
            this.labelUserCD.Text = "User ID";
            // 
            // textUserCD
            // 
            this.textUserCD.Location = new System.Drawing.Point(110, 62);
            this.textUserCD.Name = "textUserCD";
            this.textUserCD.Size = new System.Drawing.Size(250, 19);
            this.textUserCD.TabIndex = 5;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(12, 90);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(80, 12);
            this.labelPassword.TabIndex = 6;
            this.labelPassword.Text = "Password";
            // 
            // textPassword
            // 
            this.textPassword.Location = new System.Drawing.Point(110, 87);
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(250, 19);
            this.textPassword.TabIndex = 7;
            // 
            // labelOwnerCD
            // 
            this.labelOwnerCD.AutoSize = true;
            this.labelOwnerCD.Location = new System.Drawing.Point(12, 115);
            this.labelOwnerCD.Name = "labelOwnerCD";
            this.labelOwnerCD.Size = new System.Drawing.Size(80, 12);
            this.labelOwnerCD.TabIndex = 8;
            this.labelOwnerCD.Text = "Owner";
            // 
            // textOwnerCD
            // 
            this.textOwnerCD.Location = new System.Drawing.Point(110, 112);
            this.textOwnerCD.Name = "textOwnerCD";
            this.textOwnerCD.Size = new System.Drawing.Size(250, 19);
            this.textOwnerCD.TabIndex = 9;
            // 
            // labelNodeCD
            // 
            this.labelNodeCD.AutoSize = true;
            this.labelNodeCD.Location = new System.Drawing.Point(12, 140);
            this.labelNodeCD.Name = "labelNodeCD";
            this.labelNodeCD.Size = new System.Drawing.Size(80, 12);
            this.labelNodeCD.TabIndex = 10;
            this.labelNodeCD.Text = "Node";
            // 
            // textNodeCD
            // 
            this.textNodeCD.Location = new System.Drawing.Point(110, 137);
            this.textNodeCD.Name = "textNodeCD";
            this.textNodeCD.Size = new System.Drawing.Size(250, 19);
            this.textNodeCD.TabIndex = 11;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(204, 172);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 12;
            this.buttonOK.Text = "Download";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(285, 172);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 13;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormSmartDownload
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(372, 207);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textNodeCD);
            this.Controls.Add(this.labelNodeCD);
            this.Controls.Add(this.textOwnerCD);
            this.Controls.Add(this.labelOwnerCD);
            this.Controls.Add(this.textPassword);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textUserCD);
            this.Controls.Add(this.labelUserCD);
            this.Controls.Add(this.textPort);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.textFQDN);
            this.Controls.Add(this.labelFQDN);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSmartDownload";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Get Download File";
            this.Shown += new System.EventHandler(this.FormSmartDownload_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelFQDN;
        private System.Windows.Forms.TextBox textFQDN;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.TextBox textPort;
        private System.Windows.Forms.Label labelUserCD;
        private System.Windows.Forms.TextBox textUserCD;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textPassword;
        private System.Windows.Forms.Label labelOwnerCD;
        private System.Windows.Forms.TextBox textOwnerCD;
        private System.Windows.Forms.Label labelNodeCD;
        private System.Windows.Forms.TextBox textNodeCD;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
