namespace UCSServiceControl
{
    partial class FormEZ
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnDBName = new System.Windows.Forms.ColumnHeader();
            this.columnDBMaximumSize = new System.Windows.Forms.ColumnHeader();
            this.columnAllocatedSize = new System.Windows.Forms.ColumnHeader();
            this.columnUsedSize = new System.Windows.Forms.ColumnHeader();
            this.columnSettingMaximumSize = new System.Windows.Forms.ColumnHeader();
            this.columnStatus = new System.Windows.Forms.ColumnHeader();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Location = new System.Drawing.Point(12, 9);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Text = "These databases will be watched with the maximum sizes shown. Save the connection?";
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnDBName,
            this.columnDBMaximumSize,
            this.columnAllocatedSize,
            this.columnUsedSize,
            this.columnSettingMaximumSize,
            this.columnStatus});
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(12, 30);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(620, 200);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnDBName
            // 
            this.columnDBName.Text = "Database";
            this.columnDBName.Width = 140;
            // 
            // columnDBMaximumSize
            // 
            this.columnDBMaximumSize.Text = "Maximum Size";
            this.columnDBMaximumSize.Width = 100;
            // 
            // columnAllocatedSize
            // 
            this.columnAllocatedSize.Text = "Allocated";
            this.columnAllocatedSize.Width = 90;
            // 
            // columnUsedSize
            // 
            this.columnUsedSize.Text = "Used";
            this.columnUsedSize.Width = 90;
            // 
            // columnSettingMaximumSize
            // 
            this.columnSettingMaximumSize.Text = "Watch Maximum";
            this.columnSettingMaximumSize.Width = 100;
            // 
            // columnStatus
            // 
            this.columnStatus.Text = "Status";
            this.columnStatus.Width = 90;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(476, 240);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(557, 240);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormEZ
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(644, 275);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEZ";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Database Size Preview";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnDBName;
        private System.Windows.Forms.ColumnHeader columnDBMaximumSize;
        private System.Windows.Forms.ColumnHeader columnAllocatedSize;
        private System.Windows.Forms.ColumnHeader columnUsedSize;
        private System.Windows.Forms.ColumnHeader columnSettingMaximumSize;
        private System.Windows.Forms.ColumnHeader columnStatus;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
