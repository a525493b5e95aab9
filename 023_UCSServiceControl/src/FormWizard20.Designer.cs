namespace UCSServiceControl
{
    partial class FormWizard20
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
            this.groupAgentKind = new System.Windows.Forms.GroupBox();
            this.radioAnother = new System.Windows.Forms.RadioButton();
            this.radioIntelligence = new System.Windows.Forms.RadioButton();
            this.checkUseStatistics = new System.Windows.Forms.CheckBox();
            this.checkUseDBMonitor = new System.Windows.Forms.CheckBox();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.groupAgentKind.SuspendLayout();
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
            // groupAgentKind
            // 
            this.groupAgentKind.Controls.Add(this.radioAnother);
            this.groupAgentKind.Controls.Add(this.radioIntelligence);
            this.groupAgentKind.Location = new System.Drawing.Point(12, 60);
            this.groupAgentKind.Name = "groupAgentKind";
            this.groupAgentKind.Size = new System.Drawing.Size(426, 68);
            this.groupAgentKind.TabIndex = 1;
            this.groupAgentKind.TabStop = false;
            this.groupAgentKind.Text = "Agent";
            // 
            // radioIntelligence
            // 
            this.radioIntelligence.AutoSize = true;
            this.radioIntelligence.Location = new System.Drawing.Point(10, 18);
            this.radioIntelligence.Name = "radioIntelligence";
            this.radioIntelligence.Size = new System.Drawing.Size(84, 16);
            this.radioIntelligence.TabIndex = 0;
            this.radioIntelligence.TabStop = true;
            this.radioIntelligence.Text = "Intelligence";
            this.radioIntelligence.UseVisualStyleBackColor = true;
            // 
            // radioAnother
            // 
            this.radioAnother.AutoSize = true;
            this.radioAnother.Location = new System.Drawing.Point(10, 42);
            this.radioAnother.Name = "radioAnother";
            this.radioAnother.Size = new System.Drawing.Size(63, 16);
            this.radioAnother.TabIndex = 1;
            this.radioAnother.Text = "Another";
            this.radioAnother.UseVisualStyleBackColor = true;
            // 
            // checkUseStatistics
            // 
            this.checkUseStatistics.AutoSize = true;
            this.checkUseStatistics.Location = new System.Drawing.Point(14, 138);
            this.checkUseStatistics.Name = "checkUseStatistics";
            this.checkUseStatistics.Size = new System.Drawing.Size(96, 16);
            this.checkUseStatistics.TabIndex = 2;
            this.checkUseStatistics.Text = "Use Statistics";
            this.checkUseStatistics.UseVisualStyleBackColor = true;
            // 
            // checkUseDBMonitor
            // 
            this.checkUseDBMonitor.AutoSize = true;
            this.checkUseDBMonitor.Location = new System.Drawing.Point(14, 160);
            this.checkUseDBMonitor.Name = "checkUseDBMonitor";
            this.checkUseDBMonitor.Size = new System.Drawing.Size(104, 16);
            this.checkUseDBMonitor.TabIndex = 3;
            this.checkUseDBMonitor.Text = "Use DB Monitor";
            this.checkUseDBMonitor.UseVisualStyleBackColor = true;
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.Location = new System.Drawing.Point(12, 190);
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.Size = new System.Drawing.Size(75, 23);
            this.buttonPrevious.TabIndex = 4;
            this.buttonPrevious.Text = "Previous";
            this.buttonPrevious.UseVisualStyleBackColor = true;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(363, 190);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 23);
            this.buttonNext.TabIndex = 5;
            this.buttonNext.Text = "Next";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // FormWizard20
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(450, 225);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPrevious);
            this.Controls.Add(this.checkUseDBMonitor);
            this.Controls.Add(this.checkUseStatistics);
            this.Controls.Add(this.groupAgentKind);
            this.Controls.Add(this.textDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWizard20";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Agent Setting Wizard";
            this.Shown += new System.EventHandler(this.FormWizard20_Shown);
            this.groupAgentKind.ResumeLayout(false);
            this.groupAgentKind.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textDescription;
        private System.Windows.Forms.GroupBox groupAgentKind;
        private System.Windows.Forms.RadioButton radioAnother;
        private System.Windows.Forms.RadioButton radioIntelligence;
        private System.Windows.Forms.CheckBox checkUseStatistics;
        private System.Windows.Forms.CheckBox checkUseDBMonitor;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.Button buttonNext;
    }
}
