namespace UCSServiceControl
{
    partial class Form6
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
            this.checkEnable = new System.Windows.Forms.CheckBox();
            this.numericCheckCount = new System.Windows.Forms.NumericUpDown();
            this.numericRetryCount = new System.Windows.Forms.NumericUpDown();
            this.numericRetryIntervalMilliSeconds = new System.Windows.Forms.NumericUpDown();
            this.numericTimeoutMilliSeconds = new System.Windows.Forms.NumericUpDown();
            this.numericWebServiceRefreshIntervalMinutes = new System.Windows.Forms.NumericUpDown();
            this.numericMaxNodeThreadCount = new System.Windows.Forms.NumericUpDown();
            this.numericMaxInstanceCountPerThread = new System.Windows.Forms.NumericUpDown();
            this.numericBufferSizeBytes = new System.Windows.Forms.NumericUpDown();
            this.numericTTL = new System.Windows.Forms.NumericUpDown();
            this.labelCheckCount = new System.Windows.Forms.Label();
            this.labelRetryCount = new System.Windows.Forms.Label();
            this.labelRetryIntervalMilliSeconds = new System.Windows.Forms.Label();
            this.labelTimeoutMilliSeconds = new System.Windows.Forms.Label();
            this.labelWebServiceRefreshIntervalMinutes = new System.Windows.Forms.Label();
            this.labelMaxNodeThreadCount = new System.Windows.Forms.Label();
            this.labelMaxInstanceCountPerThread = new System.Windows.Forms.Label();
            this.labelBufferSizeBytes = new System.Windows.Forms.Label();
            this.labelTTL = new System.Windows.Forms.Label();
            this.labelWatchLocationType = new System.Windows.Forms.Label();
            this.comboWatchLocationType = new System.Windows.Forms.ComboBox();
            this.groupPing = new System.Windows.Forms.GroupBox();
            this.checkFragment = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericCheckCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRetryCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRetryIntervalMilliSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTimeoutMilliSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericWebServiceRefreshIntervalMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxNodeThreadCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxInstanceCountPerThread)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBufferSizeBytes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTTL)).BeginInit();
            this.groupPing.SuspendLayout();
            this.SuspendLayout();
            //
            // checkEnable
            //
            this.checkEnable.AutoSize = true;
            this.checkEnable.Location = new System.Drawing.Point(14, 12);
            this.checkEnable.Name = "checkEnable";
            this.checkEnable.Size = new System.Drawing.Size(100, 16);
            this.checkEnable.TabIndex = 0;
            this.checkEnable.Text = "Watch enabled";
            this.checkEnable.UseVisualStyleBackColor = true;
            //
            // labelCheckCount
            //
            this.labelCheckCount.AutoSize = true;
            this.labelCheckCount.Location = new System.Drawing.Point(12, 44);
            this.labelCheckCount.Name = "labelCheckCount";
            this.labelCheckCount.Size = new System.Drawing.Size(200, 12);
            this.labelCheckCount.Text = "Checks per round";
            //
            // numericCheckCount
            //
            this.numericCheckCount.Location = new System.Drawing.Point(230, 41);
            this.numericCheckCount.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericCheckCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericCheckCount.Name = "numericCheckCount";
            this.numericCheckCount.Size = new System.Drawing.Size(90, 19);
            this.numericCheckCount.TabIndex = 1;
            //
            // labelRetryCount
            //
            this.labelRetryCount.AutoSize = true;
            this.labelRetryCount.Location = new System.Drawing.Point(12, 70);
            this.labelRetryCount.Name = "labelRetryCount";
            this.labelRetryCount.Size = new System.Drawing.Size(200, 12);
            this.labelRetryCount.Text = "Retry rounds";
            //
            // numericRetryCount
            //
            this.numericRetryCount.Location = new System.Drawing.Point(230, 67);
            this.numericRetryCount.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericRetryCount.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericRetryCount.Name = "numericRetryCount";
            this.numericRetryCount.Size = new System.Drawing.Size(90, 19);
            this.numericRetryCount.TabIndex = 2;
            //
            // labelRetryIntervalMilliSeconds
            //
            this.labelRetryIntervalMilliSeconds.AutoSize = true;
            this.labelRetryIntervalMilliSeconds.Location = new System.Drawing.Point(12, 96);
            this.labelRetryIntervalMilliSeconds.Name = "labelRetryIntervalMilliSeconds";
            this.labelRetryIntervalMilliSeconds.Size = new System.Drawing.Size(200, 12);
            this.labelRetryIntervalMilliSeconds.Text = "Retry interval (ms)";
            //
            // numericRetryIntervalMilliSeconds
            //
            this.numericRetryIntervalMilliSeconds.Location = new System.Drawing.Point(230, 93);
            this.numericRetryIntervalMilliSeconds.Maximum = new decimal(new int[] { 3600000, 0, 0, 0 });
            this.numericRetryIntervalMilliSeconds.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.numericRetryIntervalMilliSeconds.Name = "numericRetryIntervalMilliSeconds";
            this.numericRetryIntervalMilliSeconds.Size = new System.Drawing.Size(90, 19);
            this.numericRetryIntervalMilliSeconds.TabIndex = 3;
            //
            // labelTimeoutMilliSeconds
            //
            this.labelTimeoutMilliSeconds.AutoSize = true;
            this.labelTimeoutMilliSeconds.Location = new System.Drawing.Point(12, 122);
            this.labelTimeoutMilliSeconds.Name = "labelTimeoutMilliSeconds";
            this.labelTimeoutMilliSeconds.Size = new System.Drawing.Size(200, 12);
            this.labelTimeoutMilliSeconds.Text = "Timeout (ms)";
            //
            // numericTimeoutMilliSeconds
            //
            this.numericTimeoutMilliSeconds.Location = new System.Drawing.Point(230, 119);
            this.numericTimeoutMilliSeconds.Maximum = new decimal(new int[] { 3600000, 0, 0, 0 });
            this.numericTimeoutMilliSeconds.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericTimeoutMilliSeconds.Name = "numericTimeoutMilliSeconds";
            this.numericTimeoutMilliSeconds.Size = new System.Drawing.Size(90, 19);
            this.numericTimeoutMilliSeconds.TabIndex = 4;
            //
            // labelWebServiceRefreshIntervalMinutes
            //
            this.labelWebServiceRefreshIntervalMinutes.AutoSize = true;
            this.labelWebServiceRefreshIntervalMinutes.Location = new System.Drawing.Point(12, 148);
            this.labelWebServiceRefreshIntervalMinutes.Name = "labelWebServiceRefreshIntervalMinutes";
            this.labelWebServiceRefreshIntervalMinutes.Size = new System.Drawing.Size(200, 12);
            this.labelWebServiceRefreshIntervalMinutes.Text = "Endpoint list refresh (minutes)";
            //
            // numericWebServiceRefreshIntervalMinutes
            //
            this.numericWebServiceRefreshIntervalMinutes.Location = new System.Drawing.Point(230, 145);
            this.numericWebServiceRefreshIntervalMinutes.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            this.numericWebServiceRefreshIntervalMinutes.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericWebServiceRefreshIntervalMinutes.Name = "numericWebServiceRefreshIntervalMinutes";
            this.numericWebServiceRefreshIntervalMinutes.Size = new System.Drawing.Size(90, 19);
            this.numericWebServiceRefreshIntervalMinutes.TabIndex = 5;
            //
            // labelMaxNodeThreadCount
            //
            this.labelMaxNodeThreadCount.AutoSize = true;
            this.labelMaxNodeThreadCount.Location = new System.Drawing.Point(12, 174);
            this.labelMaxNodeThreadCount.Name = "labelMaxNodeThreadCount";
            this.labelMaxNodeThreadCount.Size = new System.Drawing.Size(200, 12);
            this.labelMaxNodeThreadCount.Text = "Maximum threads";
            //
            // numericMaxNodeThreadCount
            //
            this.numericMaxNodeThreadCount.Location = new System.Drawing.Point(230, 171);
            this.numericMaxNodeThreadCount.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericMaxNodeThreadCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericMaxNodeThreadCount.Name = "numericMaxNodeThreadCount";
            this.numericMaxNodeThreadCount.Size = new System.Drawing.Size(90, 19);
            this.numericMaxNodeThreadCount.TabIndex = 6;
            //
            // labelMaxInstanceCountPerThread
            //
            this.labelMaxInstanceCountPerThread.AutoSize = true;
            this.labelMaxInstanceCountPerThread.Location = new System.Drawing.Point(12, 200);
            this.labelMaxInstanceCountPerThread.Name = "labelMaxInstanceCountPerThread";
            this.labelMaxInstanceCountPerThread.Size = new System.Drawing.Size(200, 12);
            this.labelMaxInstanceCountPerThread.Text = "Endpoints per thread";
            //
            // numericMaxInstanceCountPerThread
            //
            this.numericMaxInstanceCountPerThread.Location = new System.Drawing.Point(230, 197);
            this.numericMaxInstanceCountPerThread.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericMaxInstanceCountPerThread.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericMaxInstanceCountPerThread.Name = "numericMaxInstanceCountPerThread";
            this.numericMaxInstanceCountPerThread.Size = new System.Drawing.Size(90, 19);
            this.numericMaxInstanceCountPerThread.TabIndex = 7;
            //
            // labelWatchLocationType
            //
            this.labelWatchLocationType.AutoSize = true;
            this.labelWatchLocationType.Location = new System.Drawing.Point(12, 226);
            this.labelWatchLocationType.Name = "labelWatchLocationType";
            this.labelWatchLocationType.Size = new System.Drawing.Size(200, 12);
            this.labelWatchLocationType.Text = "Watch location";
            //
            // comboWatchLocationType
            //
            this.comboWatchLocationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWatchLocationType.Items.AddRange(new object[] {
            "Each Server",
            "Internet"});
            this.comboWatchLocationType.Location = new System.Drawing.Point(230, 223);
            this.comboWatchLocationType.Name = "comboWatchLocationType";
            this.comboWatchLocationType.Size = new System.Drawing.Size(110, 20);
            this.comboWatchLocationType.TabIndex = 8;
            //
            // groupPing
            //
            this.groupPing.Controls.Add(this.numericBufferSizeBytes);
            this.groupPing.Controls.Add(this.numericTTL);
            this.groupPing.Controls.Add(this.labelBufferSizeBytes);
            this.groupPing.Controls.Add(this.labelTTL);
            this.groupPing.Controls.Add(this.checkFragment);
            this.groupPing.Location = new System.Drawing.Point(12, 253);
            this.groupPing.Name = "groupPing";
            this.groupPing.Size = new System.Drawing.Size(330, 100);
            this.groupPing.TabIndex = 12;
            this.groupPing.TabStop = false;
            this.groupPing.Text = "Ping packet";
            //
            // labelBufferSizeBytes
            //
            this.labelBufferSizeBytes.AutoSize = true;
            this.labelBufferSizeBytes.Location = new System.Drawing.Point(6, 21);
            this.labelBufferSizeBytes.Name = "labelBufferSizeBytes";
            this.labelBufferSizeBytes.Size = new System.Drawing.Size(200, 12);
            this.labelBufferSizeBytes.Text = "Buffer size (bytes)";
            //
            // numericBufferSizeBytes
            //
            this.numericBufferSizeBytes.Location = new System.Drawing.Point(218, 18);
            this.numericBufferSizeBytes.Maximum = new decimal(new int[] { 65500, 0, 0, 0 });
            this.numericBufferSizeBytes.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericBufferSizeBytes.Name = "numericBufferSizeBytes";
            this.numericBufferSizeBytes.Size = new System.Drawing.Size(90, 19);
            this.numericBufferSizeBytes.TabIndex = 9;
            //
            // labelTTL
            //
            this.labelTTL.AutoSize = true;
            this.labelTTL.Location = new System.Drawing.Point(6, 47);
            this.labelTTL.Name = "labelTTL";
            this.labelTTL.Size = new System.Drawing.Size(200, 12);
            this.labelTTL.Text = "TTL";
            //
            // numericTTL
            //
            this.numericTTL.Location = new System.Drawing.Point(218, 44);
            this.numericTTL.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericTTL.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericTTL.Name = "numericTTL";
            this.numericTTL.Size = new System.Drawing.Size(90, 19);
            this.numericTTL.TabIndex = 10;
            //
            // checkFragment
            //
            this.checkFragment.AutoSize = true;
            this.checkFragment.Location = new System.Drawing.Point(8, 72);
            this.checkFragment.Name = "checkFragment";
            this.checkFragment.Size = new System.Drawing.Size(120, 16);
            this.checkFragment.TabIndex = 11;
            this.checkFragment.Text = "Allow fragmentation";
            this.checkFragment.UseVisualStyleBackColor = true;
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(186, 363);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 13;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(267, 363);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 14;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            //
            // Form6
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(354, 398);
            this.Controls.Add(this.checkEnable);
            this.Controls.Add(this.numericCheckCount);
            this.Controls.Add(this.numericRetryCount);
            this.Controls.Add(this.numericRetryIntervalMilliSeconds);
            this.Controls.Add(this.numericTimeoutMilliSeconds);
            this.Controls.Add(this.numericWebServiceRefreshIntervalMinutes);
            this.Controls.Add(this.numericMaxNodeThreadCount);
            this.Controls.Add(this.numericMaxInstanceCountPerThread);
            this.Controls.Add(this.labelCheckCount);
            this.Controls.Add(this.labelRetryCount);
            this.Controls.Add(this.labelRetryIntervalMilliSeconds);
            this.Controls.Add(this.labelTimeoutMilliSeconds);
            this.Controls.Add(this.labelWebServiceRefreshIntervalMinutes);
            this.Controls.Add(this.labelMaxNodeThreadCount);
            this.Controls.Add(this.labelMaxInstanceCountPerThread);
            this.Controls.Add(this.labelWatchLocationType);
            this.Controls.Add(this.comboWatchLocationType);
            this.Controls.Add(this.groupPing);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form6";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Endpoint Watch Settings";
            this.Load += new System.EventHandler(this.Form6_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericCheckCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRetryCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRetryIntervalMilliSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTimeoutMilliSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericWebServiceRefreshIntervalMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxNodeThreadCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxInstanceCountPerThread)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBufferSizeBytes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTTL)).EndInit();
            this.groupPing.ResumeLayout(false);
            this.groupPing.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox checkEnable;
        private System.Windows.Forms.NumericUpDown numericCheckCount;
        private System.Windows.Forms.NumericUpDown numericRetryCount;
        private System.Windows.Forms.NumericUpDown numericRetryIntervalMilliSeconds;
        private System.Windows.Forms.NumericUpDown numericTimeoutMilliSeconds;
        private System.Windows.Forms.NumericUpDown numericWebServiceRefreshIntervalMinutes;
        private System.Windows.Forms.NumericUpDown numericMaxNodeThreadCount;
        private System.Windows.Forms.NumericUpDown numericMaxInstanceCountPerThread;
        private System.Windows.Forms.NumericUpDown numericBufferSizeBytes;
        private System.Windows.Forms.NumericUpDown numericTTL;
        private System.Windows.Forms.Label labelCheckCount;
        private System.Windows.Forms.Label labelRetryCount;
        private System.Windows.Forms.Label labelRetryIntervalMilliSeconds;
        private System.Windows.Forms.Label labelTimeoutMilliSeconds;
        private System.Windows.Forms.Label labelWebServiceRefreshIntervalMinutes;
        private System.Windows.Forms.Label labelMaxNodeThreadCount;
        private System.Windows.Forms.Label labelMaxInstanceCountPerThread;
        private System.Windows.Forms.Label labelBufferSizeBytes;
        private System.Windows.Forms.Label labelTTL;
        private System.Windows.Forms.Label labelWatchLocationType;
        private System.Windows.Forms.ComboBox comboWatchLocationType;
        private System.Windows.Forms.GroupBox groupPing;
        private System.Windows.Forms.CheckBox checkFragment;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
