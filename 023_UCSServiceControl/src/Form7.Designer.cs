namespace UCSServiceControl
{
    partial class Form7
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
            this.radioAutomatic.Text = "Watch every fixed drive";
            // 
            // radioSelect
            // 
            this.radioSelect.Text = "Watch the checked drives";
            // 
            // Form7
            // 
            this.Name = "Form7";
            this.Text = "Disk Space Watch Setting";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
