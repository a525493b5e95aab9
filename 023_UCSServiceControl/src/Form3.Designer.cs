namespace UCSServiceControl
{
    partial class Form3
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
            this.labelServices = new System.Windows.Forms.Label();
            this.listServices = new System.Windows.Forms.ListView();
            this.columnServicesDisplayName = new System.Windows.Forms.ColumnHeader();
            this.columnServicesServiceName = new System.Windows.Forms.ColumnHeader();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.labelWatchServices = new System.Windows.Forms.Label();
            this.listWatchServices = new System.Windows.Forms.ListView();
            this.columnWatchDisplayName = new System.Windows.Forms.ColumnHeader();
            this.columnWatchServiceName = new System.Windows.Forms.ColumnHeader();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // labelServices
            //
            this.labelServices.Location = new System.Drawing.Point(12, 12);
            this.labelServices.Size = new System.Drawing.Size(120, 12);
            this.labelServices.Text = "Services of this machine";
            this.labelServices.AutoSize = true;
            this.labelServices.Name = "labelServices";
            this.labelServices.TabIndex = 0;
            //
            // listServices
            //
            this.listServices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnServicesDisplayName, this.columnServicesServiceName});
            this.listServices.FullRowSelect = true;
            this.listServices.HideSelection = false;
            this.listServices.MultiSelect = false;
            this.listServices.UseCompatibleStateImageBehavior = false;
            this.listServices.View = System.Windows.Forms.View.Details;
            this.listServices.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listServices.Location = new System.Drawing.Point(12, 28);
            this.listServices.Size = new System.Drawing.Size(280, 260);
            this.listServices.Name = "listServices";
            this.listServices.TabIndex = 1;
            this.listServices.DoubleClick += new System.EventHandler(this.buttonAdd_Click);
            //
            // columnServicesDisplayName
            //
            this.columnServicesDisplayName.Width = 150;
            this.columnServicesDisplayName.Text = "Display Name";
            //
            // columnServicesServiceName
            //
            this.columnServicesServiceName.Width = 120;
            this.columnServicesServiceName.Text = "Service Name";
            //
            // buttonAdd
            //
            this.buttonAdd.Location = new System.Drawing.Point(297, 120);
            this.buttonAdd.Size = new System.Drawing.Size(76, 23);
            this.buttonAdd.Text = "Add >>";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.TabIndex = 2;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            //
            // buttonRemove
            //
            this.buttonRemove.Location = new System.Drawing.Point(297, 150);
            this.buttonRemove.Size = new System.Drawing.Size(76, 23);
            this.buttonRemove.Text = "<< Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.TabIndex = 3;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            //
            // labelWatchServices
            //
            this.labelWatchServices.Location = new System.Drawing.Point(378, 12);
            this.labelWatchServices.Size = new System.Drawing.Size(120, 12);
            this.labelWatchServices.Text = "Watched services";
            this.labelWatchServices.AutoSize = true;
            this.labelWatchServices.Name = "labelWatchServices";
            this.labelWatchServices.TabIndex = 4;
            //
            // listWatchServices
            //
            this.listWatchServices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnWatchDisplayName, this.columnWatchServiceName});
            this.listWatchServices.FullRowSelect = true;
            this.listWatchServices.HideSelection = false;
            this.listWatchServices.MultiSelect = false;
            this.listWatchServices.UseCompatibleStateImageBehavior = false;
            this.listWatchServices.View = System.Windows.Forms.View.Details;
            this.listWatchServices.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listWatchServices.Location = new System.Drawing.Point(378, 28);
            this.listWatchServices.Size = new System.Drawing.Size(280, 260);
            this.listWatchServices.Name = "listWatchServices";
            this.listWatchServices.TabIndex = 5;
            this.listWatchServices.DoubleClick += new System.EventHandler(this.buttonRemove_Click);
            //
            // columnWatchDisplayName
            //
            this.columnWatchDisplayName.Width = 150;
            this.columnWatchDisplayName.Text = "Display Name";
            //
            // columnWatchServiceName
            //
            this.columnWatchServiceName.Width = 120;
            this.columnWatchServiceName.Text = "Service Name";
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(502, 300);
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
            this.buttonCancel.Location = new System.Drawing.Point(583, 300);
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 7;
            //
            // Form3
            //
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(670, 335);
            this.Controls.Add(this.labelServices);
            this.Controls.Add(this.listServices);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.labelWatchServices);
            this.Controls.Add(this.listWatchServices);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form3";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Service Watch Settings";
            this.Load += new System.EventHandler(this.Form3_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelServices;
        private System.Windows.Forms.ListView listServices;
        private System.Windows.Forms.ColumnHeader columnServicesDisplayName;
        private System.Windows.Forms.ColumnHeader columnServicesServiceName;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.Label labelWatchServices;
        private System.Windows.Forms.ListView listWatchServices;
        private System.Windows.Forms.ColumnHeader columnWatchDisplayName;
        private System.Windows.Forms.ColumnHeader columnWatchServiceName;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
