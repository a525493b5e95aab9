namespace UCSServiceControl
{
    partial class FormSmart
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
            this.components = new System.ComponentModel.Container();
            this.groupInstall = new System.Windows.Forms.GroupBox();
            this.labelDownloadFilePath = new System.Windows.Forms.Label();
            this.textDownloadFilePath = new System.Windows.Forms.TextBox();
            this.buttonDownloadFilePath = new System.Windows.Forms.Button();
            this.buttonDownload = new System.Windows.Forms.Button();
            this.buttonInstall = new System.Windows.Forms.Button();
            this.groupServices = new System.Windows.Forms.GroupBox();
            this.labelLeadingTitle = new System.Windows.Forms.Label();
            this.labelLeadingStatus = new System.Windows.Forms.Label();
            this.labelAgentTitle = new System.Windows.Forms.Label();
            this.labelAgentStatus = new System.Windows.Forms.Label();
            this.labelConditionTitle = new System.Windows.Forms.Label();
            this.labelConditionStatus = new System.Windows.Forms.Label();
            this.labelWatchTitle = new System.Windows.Forms.Label();
            this.labelWatchStatus = new System.Windows.Forms.Label();
            this.buttonStartAll = new System.Windows.Forms.Button();
            this.buttonStopAll = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupInstall.SuspendLayout();
            this.groupServices.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupInstall
            // 
            this.groupInstall.Controls.Add(this.labelDownloadFilePath);
            this.groupInstall.Controls.Add(this.textDownloadFilePath);
            this.groupInstall.Controls.Add(this.buttonDownloadFilePath);
            this.groupInstall.Controls.Add(this.buttonDownload);
            this.groupInstall.Controls.Add(this.buttonInstall);
            this.groupInstall.Location = new System.Drawing.Point(12, 12);
            this.groupInstall.Name = "groupInstall";
            this.groupInstall.Size = new System.Drawing.Size(426, 96);
            this.groupInstall.TabIndex = 0;
            this.groupInstall.TabStop = false;
            this.groupInstall.Text = "Install";
            // 
            // labelDownloadFilePath
            // 
            this.labelDownloadFilePath.AutoSize = true;
            this.labelDownloadFilePath.Location = new System.Drawing.Point(10, 18);
            this.labelDownloadFilePath.Name = "labelDownloadFilePath";
            this.labelDownloadFilePath.Size = new System.Drawing.Size(75, 12);
            this.labelDownloadFilePath.TabIndex = 0;
            this.labelDownloadFilePath.Text = "Download File";
            // 
            // textDownloadFilePath
            // 
            this.textDownloadFilePath.Location = new System.Drawing.Point(10, 34);
            this.textDownloadFilePath.Name = "textDownloadFilePath";
            this.textDownloadFilePath.Size = new System.Drawing.Size(325, 19);
            this.textDownloadFilePath.TabIndex = 1;
            // 
            // buttonDownloadFilePath
            // 
            this.buttonDownloadFilePath.Location = new System.Drawing.Point(341, 32);
            this.buttonDownloadFilePath.Name = "buttonDownloadFilePath";
            this.buttonDownloadFilePath.Size = new System.Drawing.Size(75, 23);
            this.buttonDownloadFilePath.TabIndex = 2;
            this.buttonDownloadFilePath.Text = "ref...";
            this.buttonDownloadFilePath.UseVisualStyleBackColor = true;
            this.buttonDownloadFilePath.Click += new System.EventHandler(this.buttonDownloadFilePath_Click);
            // 
            // buttonDownload
            // 
            this.buttonDownload.Location = new System.Drawing.Point(10, 62);
            this.buttonDownload.Name = "buttonDownload";
            this.buttonDownload.Size = new System.Drawing.Size(120, 23);
            this.buttonDownload.TabIndex = 3;
            this.buttonDownload.Text = "Get Download File...";
            this.buttonDownload.UseVisualStyleBackColor = true;
            this.buttonDownload.Click += new System.EventHandler(this.buttonDownload_Click);
            // 
            // buttonInstall
            // 
            this.buttonInstall.Location = new System.Drawing.Point(341, 62);
            this.buttonInstall.Name = "buttonInstall";
            this.buttonInstall.Size = new System.Drawing.Size(75, 23);
            this.buttonInstall.TabIndex = 4;
            this.buttonInstall.Text = "Install";
            this.buttonInstall.UseVisualStyleBackColor = true;
            this.buttonInstall.Click += new System.EventHandler(this.buttonInstall_Click);
            // 
            // groupServices
            // 
            this.groupServices.Controls.Add(this.labelLeadingTitle);
            this.groupServices.Controls.Add(this.labelLeadingStatus);
            this.groupServices.Controls.Add(this.labelAgentTitle);
            this.groupServices.Controls.Add(this.labelAgentStatus);
            this.groupServices.Controls.Add(this.labelConditionTitle);
            this.groupServices.Controls.Add(this.labelConditionStatus);
            this.groupServices.Controls.Add(this.labelWatchTitle);
            this.groupServices.Controls.Add(this.labelWatchStatus);
            this.groupServices.Controls.Add(this.buttonStartAll);
            this.groupServices.Controls.Add(this.buttonStopAll);
            this.groupServices.Location = new System.Drawing.Point(12, 114);
            this.groupServices.Name = "groupServices";
            this.groupServices.Size = new System.Drawing.Size(426, 150);
            this.groupServices.TabIndex = 1;
            this.groupServices.TabStop = false;
            this.groupServices.Text = "Services";
            // 
            // labelLeadingTitle
            // 
            this.labelLeadingTitle.AutoSize = true;
            this.labelLeadingTitle.Location = new System.Drawing.Point(10, 20);
            this.labelLeadingTitle.Name = "labelLeadingTitle";
            this.labelLeadingTitle.Size = new System.Drawing.Size(100, 12);
            this.labelLeadingTitle.TabIndex = 0;
            this.labelLeadingTitle.Text = "Leading Service";
            // 
            // labelLeadingStatus
            // 
            this.labelLeadingStatus.AutoSize = true;
            this.labelLeadingStatus.Location = new System.Drawing.Point(160, 20);
            this.labelLeadingStatus.Name = "labelLeadingStatus";
            this.labelLeadingStatus.Size = new System.Drawing.Size(100, 12);
            this.labelLeadingStatus.TabIndex = 1;
            this.labelLeadingStatus.Text = "labelStatus";
            // 
            // labelAgentTitle
            // 
            this.labelAgentTitle.AutoSize = true;
            this.labelAgentTitle.Location = new System.Drawing.Point(10, 42);
            this.labelAgentTitle.Name = "labelAgentTitle";
            this.labelAgentTitle.Size = new System.Drawing.Size(100, 12);
            this.labelAgentTitle.TabIndex = 2;
            this.labelAgentTitle.Text = "Agent Service";
            // 
            // labelAgentStatus
            // 
            this.labelAgentStatus.AutoSize = true;
            this.labelAgentStatus.Location = new System.Drawing.Point(160, 42);
            this.labelAgentStatus.Name = "labelAgentStatus";
            this.labelAgentStatus.Size = new System.Drawing.Size(100, 12);
            this.labelAgentStatus.TabIndex = 3;
            this.labelAgentStatus.Text = "labelStatus";
            // 
            // labelConditionTitle
            // 
            this.labelConditionTitle.AutoSize = true;
            this.labelConditionTitle.Location = new System.Drawing.Point(10, 64);
            this.labelConditionTitle.Name = "labelConditionTitle";
            this.labelConditionTitle.Size = new System.Drawing.Size(100, 12);
            this.labelConditionTitle.TabIndex = 4;
            this.labelConditionTitle.Text = "Condition Service";
            // 
            // labelConditionStatus
            // 
            this.labelConditionStatus.AutoSize = true;
            this.labelConditionStatus.Location = new System.Drawing.Point(160, 64);
            this.labelConditionStatus.Name = "labelConditionStatus";
            this.labelConditionStatus.Size = new System.Drawing.Size(100, 12);
            this.labelConditionStatus.TabIndex = 5;
            this.labelConditionStatus.Text = "labelStatus";
            // 
            // labelWatchTitle
            // 
            this.labelWatchTitle.AutoSize = true;
            this.labelWatchTitle.Location = new System.Drawing.Point(10, 86);
            this.labelWatchTitle.Name = "labelWatchTitle";
            this.labelWatchTitle.Size = new System.Drawing.Size(100, 12);
            this.labelWatchTitle.TabIndex = 6;
            this.labelWatchTitle.Text = "Watch Service";
            // 
            // labelWatchStatus
            // 
            this.labelWatchStatus.AutoSize = true;
            this.labelWatchStatus.Location = new System.Drawing.Point(160, 86);
            this.labelWatchStatus.Name = "labelWatchStatus";
            this.labelWatchStatus.Size = new System.Drawing.Size(100, 12);
            this.labelWatchStatus.TabIndex = 7;
            this.labelWatchStatus.Text = "labelStatus";
            // 
            // buttonStartAll
            // 
            this.buttonStartAll.Location = new System.Drawing.Point(260, 116);
            this.buttonStartAll.Name = "buttonStartAll";
            this.buttonStartAll.Size = new System.Drawing.Size(75, 23);
            this.buttonStartAll.TabIndex = 8;
            this.buttonStartAll.Text = "All Start";
            this.buttonStartAll.UseVisualStyleBackColor = true;
            this.buttonStartAll.Click += new System.EventHandler(this.buttonStartAll_Click);
            // 
            // buttonStopAll
            // 
            this.buttonStopAll.Location = new System.Drawing.Point(341, 116);
            this.buttonStopAll.Name = "buttonStopAll";
            this.buttonStopAll.Size = new System.Drawing.Size(75, 23);
            this.buttonStopAll.TabIndex = 9;
            this.buttonStopAll.Text = "All Stop";
            this.buttonStopAll.UseVisualStyleBackColor = true;
            this.buttonStopAll.Click += new System.EventHandler(this.buttonStopAll_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(363, 274);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormSmart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(450, 309);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.groupServices);
            this.Controls.Add(this.groupInstall);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "FormSmart";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "UCS Smart Manager";
            this.groupInstall.ResumeLayout(false);
            this.groupInstall.PerformLayout();
            this.groupServices.ResumeLayout(false);
            this.groupServices.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupInstall;
        private System.Windows.Forms.Label labelDownloadFilePath;
        private System.Windows.Forms.TextBox textDownloadFilePath;
        private System.Windows.Forms.Button buttonDownloadFilePath;
        private System.Windows.Forms.Button buttonDownload;
        private System.Windows.Forms.Button buttonInstall;
        private System.Windows.Forms.GroupBox groupServices;
        private System.Windows.Forms.Label labelLeadingTitle;
        private System.Windows.Forms.Label labelLeadingStatus;
        private System.Windows.Forms.Label labelAgentTitle;
        private System.Windows.Forms.Label labelAgentStatus;
        private System.Windows.Forms.Label labelConditionTitle;
        private System.Windows.Forms.Label labelConditionStatus;
        private System.Windows.Forms.Label labelWatchTitle;
        private System.Windows.Forms.Label labelWatchStatus;
        private System.Windows.Forms.Button buttonStartAll;
        private System.Windows.Forms.Button buttonStopAll;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Timer timer1;
    }
}
