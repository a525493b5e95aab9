namespace UCSServiceControl
{
    partial class FormWizard00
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
            this.labelOwnerCD = new System.Windows.Forms.Label();
            this.textOwnerCD = new System.Windows.Forms.TextBox();
            this.labelNodeID = new System.Windows.Forms.Label();
            this.textNodeID = new System.Windows.Forms.TextBox();
            this.labelDownloadFilePath = new System.Windows.Forms.Label();
            this.textDownloadFilePath = new System.Windows.Forms.TextBox();
            this.buttonDownloadFilePath = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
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
            // labelOwnerCD
            // 
            this.labelOwnerCD.AutoSize = true;
            this.labelOwnerCD.Location = new System.Drawing.Point(12, 66);
            this.labelOwnerCD.Name = "labelOwnerCD";
            this.labelOwnerCD.Size = new System.Drawing.Size(39, 12);
            this.labelOwnerCD.TabIndex = 1;
            this.labelOwnerCD.Text = "Owner";
            // 
            // textOwnerCD
            // 
            this.textOwnerCD.Location = new System.Drawing.Point(96, 63);
            this.textOwnerCD.Name = "textOwnerCD";
            this.textOwnerCD.ReadOnly = true;
            this.textOwnerCD.Size = new System.Drawing.Size(342, 19);
            this.textOwnerCD.TabIndex = 2;
            this.textOwnerCD.TabStop = false;
            // 
            // labelNodeID
            // 
            this.labelNodeID.AutoSize = true;
            this.labelNodeID.Location = new System.Drawing.Point(12, 91);
            this.labelNodeID.Name = "labelNodeID";
            this.labelNodeID.Size = new System.Drawing.Size(31, 12);
            this.labelNodeID.TabIndex = 3;
            this.labelNodeID.Text = "Node";
            // 
            // textNodeID
            // 
            this.textNodeID.Location = new System.Drawing.Point(96, 88);
            this.textNodeID.Name = "textNodeID";
            this.textNodeID.ReadOnly = true;
            this.textNodeID.Size = new System.Drawing.Size(342, 19);
            this.textNodeID.TabIndex = 4;
            this.textNodeID.TabStop = false;
            // 
            // labelDownloadFilePath
            // 
            this.labelDownloadFilePath.AutoSize = true;
            this.labelDownloadFilePath.Location = new System.Drawing.Point(12, 119);
            this.labelDownloadFilePath.Name = "labelDownloadFilePath";
            this.labelDownloadFilePath.Size = new System.Drawing.Size(75, 12);
            this.labelDownloadFilePath.TabIndex = 5;
            this.labelDownloadFilePath.Text = "Download File";
            // 
            // textDownloadFilePath
            // 
            this.textDownloadFilePath.Location = new System.Drawing.Point(12, 134);
            this.textDownloadFilePath.Name = "textDownloadFilePath";
            this.textDownloadFilePath.Size = new System.Drawing.Size(345, 19);
            this.textDownloadFilePath.TabIndex = 6;
            // 
            // buttonDownloadFilePath
            // 
            this.buttonDownloadFilePath.Location = new System.Drawing.Point(363, 132);
            this.buttonDownloadFilePath.Name = "buttonDownloadFilePath";
            this.buttonDownloadFilePath.Size = new System.Drawing.Size(75, 23);
            this.buttonDownloadFilePath.TabIndex = 7;
            this.buttonDownloadFilePath.Text = "ref...";
            this.buttonDownloadFilePath.UseVisualStyleBackColor = true;
            this.buttonDownloadFilePath.Click += new System.EventHandler(this.buttonDownloadFilePath_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(363, 171);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 23);
            this.buttonNext.TabIndex = 8;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // FormWizard00
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(450, 206);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonDownloadFilePath);
            this.Controls.Add(this.textDownloadFilePath);
            this.Controls.Add(this.labelDownloadFilePath);
            this.Controls.Add(this.textNodeID);
            this.Controls.Add(this.labelNodeID);
            this.Controls.Add(this.textOwnerCD);
            this.Controls.Add(this.labelOwnerCD);
            this.Controls.Add(this.textDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWizard00";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Agent Setting Wizard";
            this.Shown += new System.EventHandler(this.FormWizard00_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textDescription;
        private System.Windows.Forms.Label labelOwnerCD;
        private System.Windows.Forms.TextBox textOwnerCD;
        private System.Windows.Forms.Label labelNodeID;
        private System.Windows.Forms.TextBox textNodeID;
        private System.Windows.Forms.Label labelDownloadFilePath;
        private System.Windows.Forms.TextBox textDownloadFilePath;
        private System.Windows.Forms.Button buttonDownloadFilePath;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
