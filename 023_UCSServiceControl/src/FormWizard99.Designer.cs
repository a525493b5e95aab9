namespace UCSServiceControl
{
    partial class FormWizard99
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWizard99));
            this.labelComplete1 = new System.Windows.Forms.Label();
            this.labelComplete2 = new System.Windows.Forms.Label();
            this.buttonFinish = new System.Windows.Forms.Button();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.labelComplete3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelComplete1
            // 
            this.labelComplete1.AutoSize = true;
            this.labelComplete1.Location = new System.Drawing.Point(12, 9);
            this.labelComplete1.Name = "labelComplete1";
            this.labelComplete1.Size = new System.Drawing.Size(59, 12);
            this.labelComplete1.TabIndex = 0;
            this.labelComplete1.Text = "Complete1";
            // 
            // labelComplete2
            // 
            this.labelComplete2.AutoSize = true;
            this.labelComplete2.Location = new System.Drawing.Point(12, 43);
            this.labelComplete2.Name = "labelComplete2";
            this.labelComplete2.Size = new System.Drawing.Size(59, 12);
            this.labelComplete2.TabIndex = 1;
            this.labelComplete2.Text = "Complete2";
            // 
            // buttonFinish
            // 
            this.buttonFinish.Location = new System.Drawing.Point(363, 111);
            this.buttonFinish.Name = "buttonFinish";
            this.buttonFinish.Size = new System.Drawing.Size(75, 23);
            this.buttonFinish.TabIndex = 3;
            this.buttonFinish.Text = "Finish";
            this.buttonFinish.UseVisualStyleBackColor = true;
            this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.Location = new System.Drawing.Point(17, 111);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Size = new System.Drawing.Size(75, 23);
            this.buttonPrevious.TabIndex = 2;
            this.buttonPrevious.Text = "Previous";
            this.buttonPrevious.UseVisualStyleBackColor = true;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // labelComplete3
            // 
            this.labelComplete3.AutoSize = true;
            this.labelComplete3.Location = new System.Drawing.Point(12, 70);
            this.labelComplete3.Name = "labelComplete3";
            this.labelComplete3.Size = new System.Drawing.Size(59, 12);
            this.labelComplete3.TabIndex = 4;
            this.labelComplete3.Text = "Complete3";
            // 
            // FormWizard99
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(450, 149);
            this.Controls.Add(this.labelComplete3);
            this.Controls.Add(this.buttonPrevious);
            this.Controls.Add(this.buttonFinish);
            this.Controls.Add(this.labelComplete2);
            this.Controls.Add(this.labelComplete1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWizard99";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Agent Setting Wizard";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelComplete1;
        private System.Windows.Forms.Label labelComplete2;
        private System.Windows.Forms.Button buttonFinish;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.Label labelComplete3;

    }
}
