namespace UCSServiceControl
{
    partial class FormStartupOption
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
            this.labelBootWaitSeconds = new System.Windows.Forms.Label();
            this.textBootWaitSeconds = new System.Windows.Forms.TextBox();
            this.labelQuickWaitSeconds = new System.Windows.Forms.Label();
            this.textQuickWaitSeconds = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labelBootWaitSeconds
            //
            this.labelBootWaitSeconds.AutoSize = true;
            this.labelBootWaitSeconds.Location = new System.Drawing.Point(12, 15);
            this.labelBootWaitSeconds.Name = "labelBootWaitSeconds";
            this.labelBootWaitSeconds.Size = new System.Drawing.Size(170, 12);
            this.labelBootWaitSeconds.TabIndex = 0;
            this.labelBootWaitSeconds.Text = "Start wait at boot (seconds)";
            //
            // textBootWaitSeconds
            //
            this.textBootWaitSeconds.Location = new System.Drawing.Point(220, 12);
            this.textBootWaitSeconds.Name = "textBootWaitSeconds";
            this.textBootWaitSeconds.Size = new System.Drawing.Size(70, 19);
            this.textBootWaitSeconds.TabIndex = 1;
            //
            // labelQuickWaitSeconds
            //
            this.labelQuickWaitSeconds.AutoSize = true;
            this.labelQuickWaitSeconds.Location = new System.Drawing.Point(12, 44);
            this.labelQuickWaitSeconds.Name = "labelQuickWaitSeconds";
            this.labelQuickWaitSeconds.Size = new System.Drawing.Size(200, 12);
            this.labelQuickWaitSeconds.TabIndex = 2;
            this.labelQuickWaitSeconds.Text = "Start wait at quick start (seconds)";
            //
            // textQuickWaitSeconds
            //
            this.textQuickWaitSeconds.Location = new System.Drawing.Point(220, 41);
            this.textQuickWaitSeconds.Name = "textQuickWaitSeconds";
            this.textQuickWaitSeconds.Size = new System.Drawing.Size(70, 19);
            this.textQuickWaitSeconds.TabIndex = 3;
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(134, 76);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(215, 76);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // FormStartupOption
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(302, 111);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textQuickWaitSeconds);
            this.Controls.Add(this.labelQuickWaitSeconds);
            this.Controls.Add(this.textBootWaitSeconds);
            this.Controls.Add(this.labelBootWaitSeconds);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStartupOption";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Leading Service / Startup Option";
            this.Shown += new System.EventHandler(this.FormStartupOption_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelBootWaitSeconds;
        private System.Windows.Forms.TextBox textBootWaitSeconds;
        private System.Windows.Forms.Label labelQuickWaitSeconds;
        private System.Windows.Forms.TextBox textQuickWaitSeconds;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
