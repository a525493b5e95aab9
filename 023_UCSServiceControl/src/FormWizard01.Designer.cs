namespace UCSServiceControl
{
    partial class FormWizard01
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
            this.textDescription = new System.Windows.Forms.TextBox();
            this.labelUCSRootFolderPath = new System.Windows.Forms.Label();
            this.textUCSRootFolderPath = new System.Windows.Forms.TextBox();
            this.buttonUCSRootFolderPath = new System.Windows.Forms.Button();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // textDescription
            // 
            this.textDescription.Location = new System.Drawing.Point(12, 12);
            this.textDescription.Multiline = true;
            this.textDescription.Name = "textDescription";
            this.textDescription.ReadOnly = true;
            this.textDescription.Size = new System.Drawing.Size(426, 42);
            this.textDescription.TabIndex = 0;
            this.textDescription.TabStop = false;
            // 
            // labelUCSRootFolderPath
            // 
            this.labelUCSRootFolderPath.AutoSize = true;
            this.labelUCSRootFolderPath.Location = new System.Drawing.Point(12, 66);
            this.labelUCSRootFolderPath.Name = "labelUCSRootFolderPath";
            this.labelUCSRootFolderPath.Size = new System.Drawing.Size(93, 12);
            this.labelUCSRootFolderPath.TabIndex = 1;
            this.labelUCSRootFolderPath.Text = "UCS Root Folder";
            // 
            // textUCSRootFolderPath
            // 
            this.textUCSRootFolderPath.Location = new System.Drawing.Point(12, 81);
            this.textUCSRootFolderPath.Name = "textUCSRootFolderPath";
            this.textUCSRootFolderPath.Size = new System.Drawing.Size(345, 19);
            this.textUCSRootFolderPath.TabIndex = 2;
            // 
            // buttonUCSRootFolderPath
            // 
            this.buttonUCSRootFolderPath.Location = new System.Drawing.Point(363, 79);
            this.buttonUCSRootFolderPath.Name = "buttonUCSRootFolderPath";
            this.buttonUCSRootFolderPath.Size = new System.Drawing.Size(75, 23);
            this.buttonUCSRootFolderPath.TabIndex = 3;
            this.buttonUCSRootFolderPath.Text = "ref...";
            this.buttonUCSRootFolderPath.UseVisualStyleBackColor = true;
            this.buttonUCSRootFolderPath.Click += new System.EventHandler(this.buttonUCSRootFolderPath_Click);
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.Location = new System.Drawing.Point(12, 118);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Size = new System.Drawing.Size(75, 23);
            this.buttonPrevious.TabIndex = 4;
            this.buttonPrevious.Text = "Previous";
            this.buttonPrevious.UseVisualStyleBackColor = true;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(363, 118);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 23);
            this.buttonNext.TabIndex = 5;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // FormWizard01
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(450, 153);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPrevious);
            this.Controls.Add(this.buttonUCSRootFolderPath);
            this.Controls.Add(this.textUCSRootFolderPath);
            this.Controls.Add(this.labelUCSRootFolderPath);
            this.Controls.Add(this.textDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWizard01";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Agent Setting Wizard";
            this.Shown += new System.EventHandler(this.FormWizard01_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textDescription;
        private System.Windows.Forms.Label labelUCSRootFolderPath;
        private System.Windows.Forms.TextBox textUCSRootFolderPath;
        private System.Windows.Forms.Button buttonUCSRootFolderPath;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
