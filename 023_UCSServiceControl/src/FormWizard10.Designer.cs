namespace UCSServiceControl
{
    partial class FormWizard10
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
            this.checkEventLogWatch = new System.Windows.Forms.CheckBox();
            this.checkWatchPhysical = new System.Windows.Forms.CheckBox();
            this.checkWatchVirtual = new System.Windows.Forms.CheckBox();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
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
            // checkEventLogWatch
            // 
            this.checkEventLogWatch.AutoSize = true;
            this.checkEventLogWatch.Location = new System.Drawing.Point(14, 66);
            this.checkEventLogWatch.Name = "checkEventLogWatch";
            this.checkEventLogWatch.Size = new System.Drawing.Size(109, 16);
            this.checkEventLogWatch.TabIndex = 1;
            this.checkEventLogWatch.Text = "Event Log Watch";
            this.checkEventLogWatch.UseVisualStyleBackColor = true;
            // 
            // checkWatchPhysical
            // 
            this.checkWatchPhysical.AutoSize = true;
            this.checkWatchPhysical.Location = new System.Drawing.Point(14, 88);
            this.checkWatchPhysical.Name = "checkWatchPhysical";
            this.checkWatchPhysical.Size = new System.Drawing.Size(148, 16);
            this.checkWatchPhysical.TabIndex = 2;
            this.checkWatchPhysical.Text = "Physical Memory Watch";
            this.checkWatchPhysical.UseVisualStyleBackColor = true;
            // 
            // checkWatchVirtual
            // 
            this.checkWatchVirtual.AutoSize = true;
            this.checkWatchVirtual.Location = new System.Drawing.Point(14, 110);
            this.checkWatchVirtual.Name = "checkWatchVirtual";
            this.checkWatchVirtual.Size = new System.Drawing.Size(139, 16);
            this.checkWatchVirtual.TabIndex = 3;
            this.checkWatchVirtual.Text = "Virtual Memory Watch";
            this.checkWatchVirtual.UseVisualStyleBackColor = true;
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.Location = new System.Drawing.Point(12, 140);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Size = new System.Drawing.Size(75, 23);
            this.buttonPrevious.TabIndex = 4;
            this.buttonPrevious.Text = "Previous";
            this.buttonPrevious.UseVisualStyleBackColor = true;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(363, 140);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 23);
            this.buttonNext.TabIndex = 5;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // FormWizard10
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(450, 175);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPrevious);
            this.Controls.Add(this.checkWatchVirtual);
            this.Controls.Add(this.checkWatchPhysical);
            this.Controls.Add(this.checkEventLogWatch);
            this.Controls.Add(this.textDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWizard10";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Agent Setting Wizard";
            this.Shown += new System.EventHandler(this.FormWizard10_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textDescription;
        private System.Windows.Forms.CheckBox checkEventLogWatch;
        private System.Windows.Forms.CheckBox checkWatchPhysical;
        private System.Windows.Forms.CheckBox checkWatchVirtual;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.Button buttonNext;
    }
}
