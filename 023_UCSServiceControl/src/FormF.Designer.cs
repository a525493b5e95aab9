namespace UCSServiceControl
{
    partial class FormF
    {
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.checkAverage = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // radioAutomatic
            // 
            this.radioAutomatic.Text = "Watch every CPU";
            // 
            // radioSelect
            // 
            this.radioSelect.Text = "Watch the checked CPUs";
            // 
            // checkAverage
            // 
            this.checkAverage.AutoSize = true;
            this.checkAverage.Location = new System.Drawing.Point(12, 62);
            this.checkAverage.Name = "checkAverage";
            this.checkAverage.TabIndex = 2;
            this.checkAverage.Text = "Watch the average of all CPUs";
            this.checkAverage.UseMnemonic = false;
            this.checkAverage.UseVisualStyleBackColor = true;
            this.checkAverage.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // FormF
            // 
            this.Controls.Add(this.checkAverage);
            this.Name = "FormF";
            this.Text = "CPU Busy Watch Setting";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkAverage;
    }
}
