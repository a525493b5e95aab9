namespace UCSServiceControl
{
    partial class FormB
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
            this.groupFunctions = new System.Windows.Forms.GroupBox();
            this.checkUseMailLog = new System.Windows.Forms.CheckBox();
            this.checkUseStatistics = new System.Windows.Forms.CheckBox();
            this.checkUseDBMonitor = new System.Windows.Forms.CheckBox();
            this.checkUsePhoneCall = new System.Windows.Forms.CheckBox();
            this.checkUseTransportMonitor = new System.Windows.Forms.CheckBox();
            this.checkUseTransportRemove = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupFunctions.SuspendLayout();
            this.SuspendLayout();
            //
            // groupFunctions
            //
            this.groupFunctions.Controls.Add(this.checkUseMailLog);
            this.groupFunctions.Controls.Add(this.checkUseStatistics);
            this.groupFunctions.Controls.Add(this.checkUseDBMonitor);
            this.groupFunctions.Controls.Add(this.checkUsePhoneCall);
            this.groupFunctions.Controls.Add(this.checkUseTransportMonitor);
            this.groupFunctions.Controls.Add(this.checkUseTransportRemove);
            this.groupFunctions.Location = new System.Drawing.Point(12, 12);
            this.groupFunctions.Name = "groupFunctions";
            this.groupFunctions.Size = new System.Drawing.Size(300, 172);
            this.groupFunctions.TabIndex = 0;
            this.groupFunctions.TabStop = false;
            this.groupFunctions.Text = "Central Unit Functions";
            //
            // checkUseMailLog
            //
            this.checkUseMailLog.AutoSize = true;
            this.checkUseMailLog.Location = new System.Drawing.Point(12, 20);
            this.checkUseMailLog.Name = "checkUseMailLog";
            this.checkUseMailLog.Size = new System.Drawing.Size(240, 16);
            this.checkUseMailLog.TabIndex = 0;
            this.checkUseMailLog.Text = "Keep the log of the mails sent";
            this.checkUseMailLog.UseVisualStyleBackColor = true;
            //
            // checkUseStatistics
            //
            this.checkUseStatistics.AutoSize = true;
            this.checkUseStatistics.Location = new System.Drawing.Point(12, 44);
            this.checkUseStatistics.Name = "checkUseStatistics";
            this.checkUseStatistics.Size = new System.Drawing.Size(240, 16);
            this.checkUseStatistics.TabIndex = 1;
            this.checkUseStatistics.Text = "Statistics";
            this.checkUseStatistics.UseVisualStyleBackColor = true;
            //
            // checkUseDBMonitor
            //
            this.checkUseDBMonitor.AutoSize = true;
            this.checkUseDBMonitor.Location = new System.Drawing.Point(12, 68);
            this.checkUseDBMonitor.Name = "checkUseDBMonitor";
            this.checkUseDBMonitor.Size = new System.Drawing.Size(240, 16);
            this.checkUseDBMonitor.TabIndex = 2;
            this.checkUseDBMonitor.Text = "Database monitor";
            this.checkUseDBMonitor.UseVisualStyleBackColor = true;
            //
            // checkUsePhoneCall
            //
            this.checkUsePhoneCall.AutoSize = true;
            this.checkUsePhoneCall.Location = new System.Drawing.Point(12, 92);
            this.checkUsePhoneCall.Name = "checkUsePhoneCall";
            this.checkUsePhoneCall.Size = new System.Drawing.Size(240, 16);
            this.checkUsePhoneCall.TabIndex = 3;
            this.checkUsePhoneCall.Text = "Phone call notification";
            this.checkUsePhoneCall.UseVisualStyleBackColor = true;
            //
            // checkUseTransportMonitor
            //
            this.checkUseTransportMonitor.AutoSize = true;
            this.checkUseTransportMonitor.Location = new System.Drawing.Point(12, 116);
            this.checkUseTransportMonitor.Name = "checkUseTransportMonitor";
            this.checkUseTransportMonitor.Size = new System.Drawing.Size(240, 16);
            this.checkUseTransportMonitor.TabIndex = 4;
            this.checkUseTransportMonitor.Text = "Transport monitor";
            this.checkUseTransportMonitor.UseVisualStyleBackColor = true;
            //
            // checkUseTransportRemove
            //
            this.checkUseTransportRemove.AutoSize = true;
            this.checkUseTransportRemove.Location = new System.Drawing.Point(12, 140);
            this.checkUseTransportRemove.Name = "checkUseTransportRemove";
            this.checkUseTransportRemove.Size = new System.Drawing.Size(240, 16);
            this.checkUseTransportRemove.TabIndex = 5;
            this.checkUseTransportRemove.Text = "Remove transported data once collected";
            this.checkUseTransportRemove.UseVisualStyleBackColor = true;
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(156, 194);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(237, 194);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // FormB
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(324, 229);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupFunctions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormB";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Condition Service / Central Unit Functions";
            this.Shown += new System.EventHandler(this.FormB_Shown);
            this.groupFunctions.ResumeLayout(false);
            this.groupFunctions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupFunctions;
        private System.Windows.Forms.CheckBox checkUseMailLog;
        private System.Windows.Forms.CheckBox checkUseStatistics;
        private System.Windows.Forms.CheckBox checkUseDBMonitor;
        private System.Windows.Forms.CheckBox checkUsePhoneCall;
        private System.Windows.Forms.CheckBox checkUseTransportMonitor;
        private System.Windows.Forms.CheckBox checkUseTransportRemove;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
