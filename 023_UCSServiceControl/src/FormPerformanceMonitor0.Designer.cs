namespace UCSServiceControl
{
    partial class FormPerformanceMonitor0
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
            this.groupCounters = new System.Windows.Forms.GroupBox();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnCategory = new System.Windows.Forms.ColumnHeader();
            this.columnInstance = new System.Windows.Forms.ColumnHeader();
            this.columnCounter = new System.Windows.Forms.ColumnHeader();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.groupAdd = new System.Windows.Forms.GroupBox();
            this.labelCategory = new System.Windows.Forms.Label();
            this.comboCategory = new System.Windows.Forms.ComboBox();
            this.labelInstance = new System.Windows.Forms.Label();
            this.listInstance = new System.Windows.Forms.ListBox();
            this.labelCounter = new System.Windows.Forms.Label();
            this.listCounter = new System.Windows.Forms.ListBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.groupIntervals = new UCSServiceControl.WatchIntervalGroup();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupCounters.SuspendLayout();
            this.groupAdd.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupCounters
            // 
            this.groupCounters.Controls.Add(this.listView1);
            this.groupCounters.Controls.Add(this.buttonRemove);
            this.groupCounters.Location = new System.Drawing.Point(12, 12);
            this.groupCounters.Name = "groupCounters";
            this.groupCounters.Size = new System.Drawing.Size(560, 200);
            this.groupCounters.TabIndex = 0;
            this.groupCounters.TabStop = false;
            this.groupCounters.Text = "Watched counters (unchecked ones are kept but not watched)";
            // 
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnCategory,
            this.columnInstance,
            this.columnCounter});
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(12, 20);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(536, 140);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnCategory
            // 
            this.columnCategory.Text = "Category";
            this.columnCategory.Width = 170;
            // 
            // columnInstance
            // 
            this.columnInstance.Text = "Instance";
            this.columnInstance.Width = 150;
            // 
            // columnCounter
            // 
            this.columnCounter.Text = "Counter";
            this.columnCounter.Width = 190;
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(473, 166);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 1;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // groupAdd
            // 
            this.groupAdd.Controls.Add(this.labelCategory);
            this.groupAdd.Controls.Add(this.comboCategory);
            this.groupAdd.Controls.Add(this.labelInstance);
            this.groupAdd.Controls.Add(this.listInstance);
            this.groupAdd.Controls.Add(this.labelCounter);
            this.groupAdd.Controls.Add(this.listCounter);
            this.groupAdd.Controls.Add(this.buttonAdd);
            this.groupAdd.Location = new System.Drawing.Point(12, 218);
            this.groupAdd.Name = "groupAdd";
            this.groupAdd.Size = new System.Drawing.Size(560, 200);
            this.groupAdd.TabIndex = 1;
            this.groupAdd.TabStop = false;
            this.groupAdd.Text = "Counters of this computer";
            // 
            // labelCategory
            // 
            this.labelCategory.AutoSize = true;
            this.labelCategory.Location = new System.Drawing.Point(12, 20);
            this.labelCategory.Name = "labelCategory";
            this.labelCategory.Text = "Category";
            // 
            // comboCategory
            // 
            this.comboCategory.DisplayMember = "CategoryName";
            this.comboCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCategory.Location = new System.Drawing.Point(12, 36);
            this.comboCategory.Name = "comboCategory";
            this.comboCategory.Size = new System.Drawing.Size(536, 20);
            this.comboCategory.TabIndex = 0;
            this.comboCategory.SelectedIndexChanged += new System.EventHandler(this.comboCategory_SelectedIndexChanged);
            // 
            // labelInstance
            // 
            this.labelInstance.AutoSize = true;
            this.labelInstance.Location = new System.Drawing.Point(12, 62);
            this.labelInstance.Name = "labelInstance";
            this.labelInstance.Text = "Instance";
            // 
            // listInstance
            // 
            this.listInstance.DisplayMember = "InstanceName";
            this.listInstance.Location = new System.Drawing.Point(12, 78);
            this.listInstance.Name = "listInstance";
            this.listInstance.Size = new System.Drawing.Size(220, 112);
            this.listInstance.TabIndex = 1;
            this.listInstance.SelectedIndexChanged += new System.EventHandler(this.listInstance_SelectedIndexChanged);
            // 
            // labelCounter
            // 
            this.labelCounter.AutoSize = true;
            this.labelCounter.Location = new System.Drawing.Point(240, 62);
            this.labelCounter.Name = "labelCounter";
            this.labelCounter.Text = "Counter";
            // 
            // listCounter
            // 
            this.listCounter.DisplayMember = "CounterName";
            this.listCounter.Location = new System.Drawing.Point(240, 78);
            this.listCounter.Name = "listCounter";
            this.listCounter.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listCounter.Size = new System.Drawing.Size(227, 112);
            this.listCounter.TabIndex = 2;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(473, 167);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 3;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // groupIntervals
            // 
            this.groupIntervals.Location = new System.Drawing.Point(12, 424);
            this.groupIntervals.Name = "groupIntervals";
            this.groupIntervals.TabIndex = 2;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(416, 526);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(497, 526);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormPerformanceMonitor0
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(584, 561);
            this.Controls.Add(this.groupCounters);
            this.Controls.Add(this.groupAdd);
            this.Controls.Add(this.groupIntervals);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPerformanceMonitor0";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Performance Monitor Watch Setting";
            this.Shown += new System.EventHandler(this.FormPerformanceMonitor0_Shown);
            this.groupCounters.ResumeLayout(false);
            this.groupAdd.ResumeLayout(false);
            this.groupAdd.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupCounters;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnCategory;
        private System.Windows.Forms.ColumnHeader columnInstance;
        private System.Windows.Forms.ColumnHeader columnCounter;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.GroupBox groupAdd;
        private System.Windows.Forms.Label labelCategory;
        private System.Windows.Forms.ComboBox comboCategory;
        private System.Windows.Forms.Label labelInstance;
        private System.Windows.Forms.ListBox listInstance;
        private System.Windows.Forms.Label labelCounter;
        private System.Windows.Forms.ListBox listCounter;
        private System.Windows.Forms.Button buttonAdd;
        private UCSServiceControl.WatchIntervalGroup groupIntervals;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
