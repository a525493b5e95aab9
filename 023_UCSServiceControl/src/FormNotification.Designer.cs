namespace UCSServiceControl
{
    partial class FormNotification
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
            this.groupServiceStart = new System.Windows.Forms.GroupBox();
            this.checkNotUseServiceStart = new System.Windows.Forms.CheckBox();
            this.checkUseQuickStart = new System.Windows.Forms.CheckBox();
            this.groupServiceStop = new System.Windows.Forms.GroupBox();
            this.checkNotUseServiceStop = new System.Windows.Forms.CheckBox();
            this.checkNotUseServerShutdown = new System.Windows.Forms.CheckBox();
            this.checkUseCloudSetting = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupServiceStart.SuspendLayout();
            this.groupServiceStop.SuspendLayout();
            this.SuspendLayout();
            //
            // groupServiceStart
            //
            this.groupServiceStart.Controls.Add(this.checkUseQuickStart);
            this.groupServiceStart.Controls.Add(this.checkNotUseServiceStart);
            this.groupServiceStart.Location = new System.Drawing.Point(12, 12);
            this.groupServiceStart.Name = "groupServiceStart";
            this.groupServiceStart.Size = new System.Drawing.Size(320, 70);
            this.groupServiceStart.TabIndex = 0;
            this.groupServiceStart.TabStop = false;
            this.groupServiceStart.Text = "Service Start";
            //
            // checkNotUseServiceStart
            //
            this.checkNotUseServiceStart.AutoSize = true;
            this.checkNotUseServiceStart.Location = new System.Drawing.Point(12, 20);
            this.checkNotUseServiceStart.Name = "checkNotUseServiceStart";
            this.checkNotUseServiceStart.Size = new System.Drawing.Size(280, 16);
            this.checkNotUseServiceStart.TabIndex = 0;
            this.checkNotUseServiceStart.Text = "Do not use the service start command";
            this.checkNotUseServiceStart.UseVisualStyleBackColor = true;
            this.checkNotUseServiceStart.CheckedChanged += new System.EventHandler(this.checkNotUseServiceStart_CheckedChanged);
            //
            // checkUseQuickStart
            //
            this.checkUseQuickStart.AutoSize = true;
            this.checkUseQuickStart.Location = new System.Drawing.Point(28, 44);
            this.checkUseQuickStart.Name = "checkUseQuickStart";
            this.checkUseQuickStart.Size = new System.Drawing.Size(264, 16);
            this.checkUseQuickStart.TabIndex = 1;
            this.checkUseQuickStart.Text = "Use quick start when the services start";
            this.checkUseQuickStart.UseVisualStyleBackColor = true;
            //
            // groupServiceStop
            //
            this.groupServiceStop.Controls.Add(this.checkNotUseServerShutdown);
            this.groupServiceStop.Controls.Add(this.checkNotUseServiceStop);
            this.groupServiceStop.Location = new System.Drawing.Point(12, 90);
            this.groupServiceStop.Name = "groupServiceStop";
            this.groupServiceStop.Size = new System.Drawing.Size(320, 70);
            this.groupServiceStop.TabIndex = 1;
            this.groupServiceStop.TabStop = false;
            this.groupServiceStop.Text = "Service Stop";
            //
            // checkNotUseServiceStop
            //
            this.checkNotUseServiceStop.AutoSize = true;
            this.checkNotUseServiceStop.Location = new System.Drawing.Point(12, 20);
            this.checkNotUseServiceStop.Name = "checkNotUseServiceStop";
            this.checkNotUseServiceStop.Size = new System.Drawing.Size(280, 16);
            this.checkNotUseServiceStop.TabIndex = 0;
            this.checkNotUseServiceStop.Text = "Do not use the service stop command";
            this.checkNotUseServiceStop.UseVisualStyleBackColor = true;
            //
            // checkNotUseServerShutdown
            //
            this.checkNotUseServerShutdown.AutoSize = true;
            this.checkNotUseServerShutdown.Location = new System.Drawing.Point(12, 44);
            this.checkNotUseServerShutdown.Name = "checkNotUseServerShutdown";
            this.checkNotUseServerShutdown.Size = new System.Drawing.Size(280, 16);
            this.checkNotUseServerShutdown.TabIndex = 1;
            this.checkNotUseServerShutdown.Text = "Do not use the server shutdown";
            this.checkNotUseServerShutdown.UseVisualStyleBackColor = true;
            //
            // checkUseCloudSetting
            //
            this.checkUseCloudSetting.AutoSize = true;
            this.checkUseCloudSetting.Location = new System.Drawing.Point(24, 170);
            this.checkUseCloudSetting.Name = "checkUseCloudSetting";
            this.checkUseCloudSetting.Size = new System.Drawing.Size(280, 16);
            this.checkUseCloudSetting.TabIndex = 2;
            this.checkUseCloudSetting.Text = "Use the settings from the cloud";
            this.checkUseCloudSetting.UseVisualStyleBackColor = true;
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(176, 200);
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
            this.buttonCancel.Location = new System.Drawing.Point(257, 200);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // FormNotification
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(344, 235);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkUseCloudSetting);
            this.Controls.Add(this.groupServiceStop);
            this.Controls.Add(this.groupServiceStart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNotification";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Leading Service / Notification";
            this.Shown += new System.EventHandler(this.FormNotification_Shown);
            this.groupServiceStart.ResumeLayout(false);
            this.groupServiceStart.PerformLayout();
            this.groupServiceStop.ResumeLayout(false);
            this.groupServiceStop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupServiceStart;
        private System.Windows.Forms.CheckBox checkNotUseServiceStart;
        private System.Windows.Forms.CheckBox checkUseQuickStart;
        private System.Windows.Forms.GroupBox groupServiceStop;
        private System.Windows.Forms.CheckBox checkNotUseServiceStop;
        private System.Windows.Forms.CheckBox checkNotUseServerShutdown;
        private System.Windows.Forms.CheckBox checkUseCloudSetting;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
