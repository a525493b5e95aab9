namespace UCSServiceControl
{
    partial class FormRegularExpression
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
            this.labelRegularExpression = new System.Windows.Forms.Label();
            this.textRegularExpression = new System.Windows.Forms.TextBox();
            this.checkIgnoreCase = new System.Windows.Forms.CheckBox();
            this.labelTestData = new System.Windows.Forms.Label();
            this.textTestData = new System.Windows.Forms.TextBox();
            this.buttonCheck = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labelRegularExpression
            //
            this.labelRegularExpression.Location = new System.Drawing.Point(12, 12);
            this.labelRegularExpression.Size = new System.Drawing.Size(110, 12);
            this.labelRegularExpression.Text = "Regular expression";
            this.labelRegularExpression.AutoSize = true;
            this.labelRegularExpression.Name = "labelRegularExpression";
            this.labelRegularExpression.TabIndex = 0;
            //
            // textRegularExpression
            //
            this.textRegularExpression.Location = new System.Drawing.Point(14, 28);
            this.textRegularExpression.Size = new System.Drawing.Size(400, 19);
            this.textRegularExpression.Name = "textRegularExpression";
            this.textRegularExpression.TabIndex = 1;
            //
            // checkIgnoreCase
            //
            this.checkIgnoreCase.Location = new System.Drawing.Point(14, 54);
            this.checkIgnoreCase.Size = new System.Drawing.Size(90, 16);
            this.checkIgnoreCase.Text = "Ignore case";
            this.checkIgnoreCase.AutoSize = true;
            this.checkIgnoreCase.UseVisualStyleBackColor = true;
            this.checkIgnoreCase.Name = "checkIgnoreCase";
            this.checkIgnoreCase.TabIndex = 2;
            //
            // labelTestData
            //
            this.labelTestData.Location = new System.Drawing.Point(12, 80);
            this.labelTestData.Size = new System.Drawing.Size(200, 12);
            this.labelTestData.Text = "Test text (e.g. a command line)";
            this.labelTestData.AutoSize = true;
            this.labelTestData.Name = "labelTestData";
            this.labelTestData.TabIndex = 3;
            //
            // textTestData
            //
            this.textTestData.Multiline = true;
            this.textTestData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textTestData.Location = new System.Drawing.Point(14, 96);
            this.textTestData.Size = new System.Drawing.Size(400, 60);
            this.textTestData.Name = "textTestData";
            this.textTestData.TabIndex = 4;
            //
            // buttonCheck
            //
            this.buttonCheck.Location = new System.Drawing.Point(14, 166);
            this.buttonCheck.Size = new System.Drawing.Size(75, 23);
            this.buttonCheck.Text = "Check";
            this.buttonCheck.UseVisualStyleBackColor = true;
            this.buttonCheck.Name = "buttonCheck";
            this.buttonCheck.TabIndex = 5;
            this.buttonCheck.Click += new System.EventHandler(this.buttonCheck_Click);
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(258, 166);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(339, 166);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 7;
            //
            // FormRegularExpression
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(428, 201);
            this.Controls.Add(this.labelRegularExpression);
            this.Controls.Add(this.textRegularExpression);
            this.Controls.Add(this.checkIgnoreCase);
            this.Controls.Add(this.labelTestData);
            this.Controls.Add(this.textTestData);
            this.Controls.Add(this.buttonCheck);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRegularExpression";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Regular Expression";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelRegularExpression;
        public System.Windows.Forms.TextBox textRegularExpression;
        public System.Windows.Forms.CheckBox checkIgnoreCase;
        private System.Windows.Forms.Label labelTestData;
        public System.Windows.Forms.TextBox textTestData;
        private System.Windows.Forms.Button buttonCheck;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
