namespace UCSServiceControl
{
    partial class FormG
    {
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // radioAutomatic
            // 
            this.radioAutomatic.Text = "Watch every physical disk";
            // 
            // radioSelect
            // 
            this.radioSelect.Text = "Watch the checked physical disks";
            // 
            // FormG
            // 
            this.Name = "FormG";
            this.Text = "Disk Busy Watch Setting";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
