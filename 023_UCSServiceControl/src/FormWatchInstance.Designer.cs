namespace UCSServiceControl
{
    partial class FormWatchInstance
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.radioAutomatic = new System.Windows.Forms.RadioButton();
            this.radioSelect = new System.Windows.Forms.RadioButton();
            this.listInstances = new System.Windows.Forms.CheckedListBox();
            this.groupIntervals = new UCSServiceControl.WatchIntervalGroup();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // radioAutomatic
            // 
            this.radioAutomatic.AutoSize = true;
            this.radioAutomatic.Location = new System.Drawing.Point(12, 12);
            this.radioAutomatic.Name = "radioAutomatic";
            this.radioAutomatic.TabIndex = 0;
            this.radioAutomatic.Text = "Watch all automatically";
            this.radioAutomatic.UseVisualStyleBackColor = true;
            this.radioAutomatic.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // radioSelect
            // 
            this.radioSelect.AutoSize = true;
            this.radioSelect.Location = new System.Drawing.Point(12, 37);
            this.radioSelect.Name = "radioSelect";
            this.radioSelect.TabIndex = 1;
            this.radioSelect.Text = "Watch the checked ones";
            this.radioSelect.UseVisualStyleBackColor = true;
            this.radioSelect.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // listInstances
            // 
            this.listInstances.CheckOnClick = true;
            this.listInstances.Location = new System.Drawing.Point(30, 87);
            this.listInstances.Name = "listInstances";
            this.listInstances.Size = new System.Drawing.Size(327, 100);
            this.listInstances.TabIndex = 3;
            // 
            // groupIntervals
            // 
            this.groupIntervals.Location = new System.Drawing.Point(12, 196);
            this.groupIntervals.Name = "groupIntervals";
            this.groupIntervals.TabIndex = 4;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(201, 330);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(282, 330);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormWatchInstance
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(370, 365);
            this.Controls.Add(this.radioAutomatic);
            this.Controls.Add(this.radioSelect);
            this.Controls.Add(this.listInstances);
            this.Controls.Add(this.groupIntervals);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWatchInstance";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.FormWatchInstance_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.RadioButton radioAutomatic;
        protected System.Windows.Forms.RadioButton radioSelect;
        protected System.Windows.Forms.CheckedListBox listInstances;
        protected UCSServiceControl.WatchIntervalGroup groupIntervals;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
