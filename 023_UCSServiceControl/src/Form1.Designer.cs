namespace UCSServiceControl
{
    partial class Form1
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem menuFile;
		private System.Windows.Forms.ToolStripMenuItem menuExit;
		private System.Windows.Forms.ToolStripMenuItem menuService;
		private System.Windows.Forms.ToolStripMenuItem menuServiceWatch;
		private System.Windows.Forms.ToolStripMenuItem menuServiceWatchStart;
		private System.Windows.Forms.ToolStripMenuItem menuServiceWatchStop;
		private System.Windows.Forms.ToolStripMenuItem menuServiceAgent;
		private System.Windows.Forms.ToolStripMenuItem menuServiceAgentStart;
		private System.Windows.Forms.ToolStripMenuItem menuServiceAgentStop;
		private System.Windows.Forms.ToolStripMenuItem menuServiceAnotherStart;
		private System.Windows.Forms.ToolStripMenuItem menuServiceCondition;
		private System.Windows.Forms.ToolStripMenuItem menuServiceConditionStart;
		private System.Windows.Forms.ToolStripMenuItem menuServiceConditionStop;
		private System.Windows.Forms.ToolStripMenuItem menuSetting;
		private System.Windows.Forms.ToolStripMenuItem menuWizard;
		public System.Windows.Forms.GroupBox groupWatch;
		private System.Windows.Forms.Label labelWatchTitle;
		private System.Windows.Forms.PictureBox picWatch;
		private System.Windows.Forms.Label labelWatchStatus;
		public System.Windows.Forms.GroupBox groupAgent;
		private System.Windows.Forms.Label labelAgentStatus;
		private System.Windows.Forms.Label labelAgentTitle;
		private System.Windows.Forms.PictureBox picAgent;
		public System.Windows.Forms.GroupBox groupCondition;
		private System.Windows.Forms.Label labelConditionStatus;
		private System.Windows.Forms.Label labelConditionTitle;
		private System.Windows.Forms.PictureBox picCondition;
        private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ToolStripMenuItem menuHelp;
		private System.Windows.Forms.ToolStripMenuItem menuVersionInformation;
		private System.Windows.Forms.ToolStripMenuItem menuSettingWatch;
		private System.Windows.Forms.ToolStripMenuItem menuSettingWatchService;
		private System.Windows.Forms.ToolStripMenuItem menuSettingWatchProcess;
		private System.Windows.Forms.ToolStripMenuItem menuServiceAll;
		private System.Windows.Forms.ToolStripMenuItem menuServiceAllStart;
		private System.Windows.Forms.ToolStripMenuItem menuServiceAllStop;
		private System.Windows.Forms.ToolStripSeparator menuSeparatorCheckInProgress;
		private System.Windows.Forms.ToolStripMenuItem menuTesting;
		private System.Windows.Forms.ToolStripMenuItem menuTestingWriteEventLog;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem menuSettingWatchPing;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem menuSettingWatchTextLog;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripSeparator menuSettingWatchSeparatorEventLog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem menuSettingCondition;
		private System.Windows.Forms.ToolStripMenuItem menuSettingConditionDBMonitor;
		private System.Windows.Forms.ToolStripMenuItem menuSettingConditionTroubleAction;
		private System.Windows.Forms.ToolStripMenuItem menuSettingConditionFileRemove;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripSeparator menuSeparatorSettingSlaveInfo;
		private System.Windows.Forms.ToolStripMenuItem menuSettingSlave;
		private System.Windows.Forms.ToolStripMenuItem menuSettingProxy;
		private System.Windows.Forms.ToolStripMenuItem menuSettingWatchPingSlave;
		private System.Windows.Forms.ToolStripMenuItem menuGetDownloadFile;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ToolStripSeparator menuSeparatorExportSetting;
		private System.Windows.Forms.ToolStripMenuItem menuExportSetting;
		private System.Windows.Forms.SaveFileDialog saveFileDialog2;
		private System.Windows.Forms.ToolStripSeparator menuSeparatorSettingWatchHttp;
        private System.Windows.Forms.ToolStripMenuItem menuSettingWatchEventLog;
		private System.Windows.Forms.ToolStripSeparator menuSeparatorSQLAzure;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.ToolStripMenuItem menuCheckWorkInProgress;
		private System.Windows.Forms.ToolStripMenuItem menuSettingWatchHttp;
		private System.Windows.Forms.ToolStripMenuItem menuSettingWatchHttpSlave;
		private System.Windows.Forms.ToolStripMenuItem menuExportSetting2Cloud;
		private System.Windows.Forms.ToolStripSeparator menuSeparatorExportSetting2Cloud;
		private System.Windows.Forms.ToolStripMenuItem menuExportSetting2File;
		private System.Windows.Forms.ToolStripSeparator menuSeparatorSettingWatchPing;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem menuSettingWatchCPU;
		private System.Windows.Forms.ToolStripMenuItem menuServiceLeading;
		private System.Windows.Forms.ToolStripMenuItem menuServiceLeadingStart;
		private System.Windows.Forms.ToolStripMenuItem menuServiceLeadingStop;
		public System.Windows.Forms.GroupBox groupLeading;
		private System.Windows.Forms.Label labelLeadingStatus;
		private System.Windows.Forms.Label labelLeadingTitle;
		private System.Windows.Forms.PictureBox picLeading;
		private System.Windows.Forms.ToolStripMenuItem menuImportSetting;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem menuSettingWatchDiskSpace;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.ToolStripMenuItem menuSettingWatchDiskBusy;
		private System.Windows.Forms.ToolStripMenuItem menuSettingWatchHttpProxy;
		private System.Windows.Forms.ToolStripMenuItem menuSettingLeading;
		private System.Windows.Forms.ToolStripMenuItem menuSettingLeadingNotification;
		private System.Windows.Forms.ToolStripMenuItem menuSettingLeadingStartupOption;
        private System.Windows.Forms.ToolStripSeparator menuSeparatorPerformanceMonitor;
        private System.Windows.Forms.ToolStripMenuItem menuSettingWatchPerformanceMonitor;
        private System.Windows.Forms.ToolStripMenuItem menuSettingWatchTCPPort;
        private System.Windows.Forms.ToolStripMenuItem menuSettingWatchTCPPortSlave;
        private System.Windows.Forms.ToolStripSeparator menuSeparatorSettingWatchTCPPort;
		private System.Windows.Forms.ToolStripMenuItem menuSettingWatchSQLServer;
		private System.Windows.Forms.ToolStripMenuItem menuSettingWatchSQLServer_Local;
		private System.Windows.Forms.ToolStripMenuItem menuSettingWatchSQLServer_Azure;
		private System.Windows.Forms.ToolStripMenuItem menuSettingWatchSQLServer_AmazonRDS;
        private System.Windows.Forms.ToolStripMenuItem menuServiceAllStart_Limited;
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuGetDownloadFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparatorExportSetting = new System.Windows.Forms.ToolStripSeparator();
			this.menuImportSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.menuExportSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.menuExportSetting2Cloud = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparatorExportSetting2Cloud = new System.Windows.Forms.ToolStripSeparator();
			this.menuExportSetting2File = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuTesting = new System.Windows.Forms.ToolStripMenuItem();
			this.menuTestingWriteEventLog = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparatorCheckInProgress = new System.Windows.Forms.ToolStripSeparator();
			this.menuCheckWorkInProgress = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuService = new System.Windows.Forms.ToolStripMenuItem();
			this.menuServiceAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuServiceAllStart = new System.Windows.Forms.ToolStripMenuItem();
			this.menuServiceAllStart_Limited = new System.Windows.Forms.ToolStripMenuItem();
			this.menuServiceAllStop = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.menuServiceLeading = new System.Windows.Forms.ToolStripMenuItem();
			this.menuServiceLeadingStart = new System.Windows.Forms.ToolStripMenuItem();
			this.menuServiceLeadingStop = new System.Windows.Forms.ToolStripMenuItem();
			this.menuServiceWatch = new System.Windows.Forms.ToolStripMenuItem();
			this.menuServiceWatchStart = new System.Windows.Forms.ToolStripMenuItem();
			this.menuServiceWatchStop = new System.Windows.Forms.ToolStripMenuItem();
			this.menuServiceAgent = new System.Windows.Forms.ToolStripMenuItem();
			this.menuServiceAgentStart = new System.Windows.Forms.ToolStripMenuItem();
			this.menuServiceAgentStop = new System.Windows.Forms.ToolStripMenuItem();
			this.menuServiceCondition = new System.Windows.Forms.ToolStripMenuItem();
			this.menuServiceConditionStart = new System.Windows.Forms.ToolStripMenuItem();
			this.menuServiceConditionStop = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.menuWizard = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.menuSettingLeading = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSettingLeadingNotification = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSettingLeadingStartupOption = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSettingWatch = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSettingWatchPing = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSettingWatchPingSlave = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparatorSettingWatchPing = new System.Windows.Forms.ToolStripSeparator();
			this.menuSettingWatchHttp = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSettingWatchHttpProxy = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSettingWatchHttpSlave = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparatorSettingWatchHttp = new System.Windows.Forms.ToolStripSeparator();
			this.menuSettingWatchTCPPort = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSettingWatchTCPPortSlave = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparatorSettingWatchTCPPort = new System.Windows.Forms.ToolStripSeparator();
			this.menuSettingWatchEventLog = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSettingWatchSeparatorEventLog = new System.Windows.Forms.ToolStripSeparator();
			this.menuSettingWatchTextLog = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.menuSettingWatchService = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.menuSettingWatchProcess = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.menuSettingWatchCPU = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.menuSettingWatchDiskBusy = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuSettingWatchDiskSpace = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparatorSQLAzure = new System.Windows.Forms.ToolStripSeparator();
			this.menuSettingWatchSQLServer = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSettingWatchSQLServer_Local = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSettingWatchSQLServer_Azure = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSettingWatchSQLServer_AmazonRDS = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparatorPerformanceMonitor = new System.Windows.Forms.ToolStripSeparator();
			this.menuSettingWatchPerformanceMonitor = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.menuSettingProxy = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.menuSettingCondition = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSettingConditionDBMonitor = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSettingConditionTroubleAction = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSettingConditionFileRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparatorSettingSlaveInfo = new System.Windows.Forms.ToolStripSeparator();
			this.menuSettingSlave = new System.Windows.Forms.ToolStripMenuItem();
			this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.menuVersionInformation = new System.Windows.Forms.ToolStripMenuItem();
			this.menuServiceAnotherStart = new System.Windows.Forms.ToolStripMenuItem();
			this.groupWatch = new System.Windows.Forms.GroupBox();
			this.labelWatchStatus = new System.Windows.Forms.Label();
			this.labelWatchTitle = new System.Windows.Forms.Label();
			this.picWatch = new System.Windows.Forms.PictureBox();
			this.groupAgent = new System.Windows.Forms.GroupBox();
			this.labelAgentStatus = new System.Windows.Forms.Label();
			this.labelAgentTitle = new System.Windows.Forms.Label();
			this.picAgent = new System.Windows.Forms.PictureBox();
			this.groupCondition = new System.Windows.Forms.GroupBox();
			this.labelConditionStatus = new System.Windows.Forms.Label();
			this.labelConditionTitle = new System.Windows.Forms.Label();
			this.picCondition = new System.Windows.Forms.PictureBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
			this.groupLeading = new System.Windows.Forms.GroupBox();
			this.labelLeadingStatus = new System.Windows.Forms.Label();
			this.labelLeadingTitle = new System.Windows.Forms.Label();
			this.picLeading = new System.Windows.Forms.PictureBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.menuStrip1.SuspendLayout();
			this.groupWatch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picWatch)).BeginInit();
			this.groupAgent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picAgent)).BeginInit();
			this.groupCondition.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCondition)).BeginInit();
			this.groupLeading.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picLeading)).BeginInit();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuService,
            this.menuSetting,
            this.menuHelp});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(393, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// menuFile
			// 
			this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuGetDownloadFile,
            this.menuSeparatorExportSetting,
            this.menuImportSetting,
            this.menuExportSetting,
            this.toolStripSeparator1,
            this.menuTesting,
            this.menuSeparatorCheckInProgress,
            this.menuCheckWorkInProgress,
            this.toolStripSeparator11,
            this.menuExit});
			this.menuFile.Name = "menuFile";
			this.menuFile.Size = new System.Drawing.Size(51, 20);
			this.menuFile.Text = "File(&F)";
			// 
			// menuGetDownloadFile
			// 
			this.menuGetDownloadFile.Name = "menuGetDownloadFile";
			this.menuGetDownloadFile.Size = new System.Drawing.Size(198, 22);
			this.menuGetDownloadFile.Text = "Get Download File...";
			this.menuGetDownloadFile.Click += new System.EventHandler(this.menuGetDownloadFile_Click);
			// 
			// menuSeparatorExportSetting
			// 
			this.menuSeparatorExportSetting.Name = "menuSeparatorExportSetting";
			this.menuSeparatorExportSetting.Size = new System.Drawing.Size(195, 6);
			// 
			// menuImportSetting
			// 
			this.menuImportSetting.Name = "menuImportSetting";
			this.menuImportSetting.Size = new System.Drawing.Size(198, 22);
			this.menuImportSetting.Text = "Import Setting...";
			this.menuImportSetting.Click += new System.EventHandler(this.menuImportSetting_Click);
			// 
			// menuExportSetting
			// 
			this.menuExportSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuExportSetting2Cloud,
            this.menuSeparatorExportSetting2Cloud,
            this.menuExportSetting2File});
			this.menuExportSetting.Name = "menuExportSetting";
			this.menuExportSetting.Size = new System.Drawing.Size(198, 22);
			this.menuExportSetting.Text = "Export Setting";
			// 
			// menuExportSetting2Cloud
			// 
			this.menuExportSetting2Cloud.Name = "menuExportSetting2Cloud";
			this.menuExportSetting2Cloud.Size = new System.Drawing.Size(128, 22);
			this.menuExportSetting2Cloud.Text = "to Cloud...";
			this.menuExportSetting2Cloud.Click += new System.EventHandler(this.menuExportSetting2Cloud_Click);
			// 
			// menuSeparatorExportSetting2Cloud
			// 
			this.menuSeparatorExportSetting2Cloud.Name = "menuSeparatorExportSetting2Cloud";
			this.menuSeparatorExportSetting2Cloud.Size = new System.Drawing.Size(125, 6);
			// 
			// menuExportSetting2File
			// 
			this.menuExportSetting2File.Name = "menuExportSetting2File";
			this.menuExportSetting2File.Size = new System.Drawing.Size(128, 22);
			this.menuExportSetting2File.Text = "to File...";
			this.menuExportSetting2File.Click += new System.EventHandler(this.menuExportSetting2File_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(195, 6);
			// 
			// menuTesting
			// 
			this.menuTesting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTestingWriteEventLog});
			this.menuTesting.Name = "menuTesting";
			this.menuTesting.Size = new System.Drawing.Size(198, 22);
			this.menuTesting.Text = "Testing";
			// 
			// menuTestingWriteEventLog
			// 
			this.menuTestingWriteEventLog.Name = "menuTestingWriteEventLog";
			this.menuTestingWriteEventLog.Size = new System.Drawing.Size(166, 22);
			this.menuTestingWriteEventLog.Text = "Write Event Log...";
			this.menuTestingWriteEventLog.Click += new System.EventHandler(this.menuTestingWriteEventLog_Click);
			// 
			// menuSeparatorCheckInProgress
			// 
			this.menuSeparatorCheckInProgress.Name = "menuSeparatorCheckInProgress";
			this.menuSeparatorCheckInProgress.Size = new System.Drawing.Size(195, 6);
			// 
			// menuCheckWorkInProgress
			// 
			this.menuCheckWorkInProgress.Name = "menuCheckWorkInProgress";
			this.menuCheckWorkInProgress.Size = new System.Drawing.Size(198, 22);
			this.menuCheckWorkInProgress.Text = "Check Work in Progress";
			this.menuCheckWorkInProgress.Click += new System.EventHandler(this.menuCheckWorkInProgress_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(195, 6);
			// 
			// menuExit
			// 
			this.menuExit.Name = "menuExit";
			this.menuExit.Size = new System.Drawing.Size(198, 22);
			this.menuExit.Text = "Exit(&E)";
			this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
			// 
			// menuService
			// 
			this.menuService.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuServiceAll,
            this.toolStripSeparator6,
            this.menuServiceLeading,
            this.menuServiceWatch,
            this.menuServiceAgent,
            this.menuServiceCondition});
			this.menuService.Name = "menuService";
			this.menuService.Size = new System.Drawing.Size(70, 20);
			this.menuService.Text = "Service(&S)";
			// 
			// menuServiceAll
			// 
			this.menuServiceAll.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuServiceAllStart,
            this.menuServiceAllStart_Limited,
            this.menuServiceAllStop});
			this.menuServiceAll.Name = "menuServiceAll";
			this.menuServiceAll.Size = new System.Drawing.Size(166, 22);
			this.menuServiceAll.Text = "All Services";
			// 
			// menuServiceAllStart
			// 
			this.menuServiceAllStart.Name = "menuServiceAllStart";
			this.menuServiceAllStart.Size = new System.Drawing.Size(148, 22);
			this.menuServiceAllStart.Text = "Start";
			this.menuServiceAllStart.Click += new System.EventHandler(this.menuServiceAllStart_Click);
			// 
			// menuServiceAllStart_Limited
			// 
			this.menuServiceAllStart_Limited.Name = "menuServiceAllStart_Limited";
			this.menuServiceAllStart_Limited.Size = new System.Drawing.Size(148, 22);
			this.menuServiceAllStart_Limited.Text = "Start (Limited)";
			this.menuServiceAllStart_Limited.Click += new System.EventHandler(this.menuServiceAllStart_Limited_Click);
			// 
			// menuServiceAllStop
			// 
			this.menuServiceAllStop.Name = "menuServiceAllStop";
			this.menuServiceAllStop.Size = new System.Drawing.Size(148, 22);
			this.menuServiceAllStop.Text = "Stop";
			this.menuServiceAllStop.Click += new System.EventHandler(this.menuServiceAllStop_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(163, 6);
			// 
			// menuServiceLeading
			// 
			this.menuServiceLeading.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuServiceLeadingStart,
            this.menuServiceLeadingStop});
			this.menuServiceLeading.Name = "menuServiceLeading";
			this.menuServiceLeading.Size = new System.Drawing.Size(166, 22);
			this.menuServiceLeading.Text = "Leading Service";
			// 
			// menuServiceLeadingStart
			// 
			this.menuServiceLeadingStart.Name = "menuServiceLeadingStart";
			this.menuServiceLeadingStart.Size = new System.Drawing.Size(98, 22);
			this.menuServiceLeadingStart.Text = "Start";
			this.menuServiceLeadingStart.Click += new System.EventHandler(this.menuServiceLeadingStart_Click);
			// 
			// menuServiceLeadingStop
			// 
			this.menuServiceLeadingStop.Name = "menuServiceLeadingStop";
			this.menuServiceLeadingStop.Size = new System.Drawing.Size(98, 22);
			this.menuServiceLeadingStop.Text = "Stop";
			this.menuServiceLeadingStop.Click += new System.EventHandler(this.menuServiceAllStop_Click);
			// 
			// menuServiceWatch
			// 
			this.menuServiceWatch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuServiceWatchStart,
            this.menuServiceWatchStop});
			this.menuServiceWatch.Name = "menuServiceWatch";
			this.menuServiceWatch.Size = new System.Drawing.Size(166, 22);
			this.menuServiceWatch.Text = "Watch Service";
			// 
			// menuServiceWatchStart
			// 
			this.menuServiceWatchStart.Name = "menuServiceWatchStart";
			this.menuServiceWatchStart.Size = new System.Drawing.Size(152, 22);
			this.menuServiceWatchStart.Text = "Start";
			this.menuServiceWatchStart.Click += new System.EventHandler(this.menuServiceWatchStart_Click);
			// 
			// menuServiceWatchStop
			// 
			this.menuServiceWatchStop.Name = "menuServiceWatchStop";
			this.menuServiceWatchStop.Size = new System.Drawing.Size(152, 22);
			this.menuServiceWatchStop.Text = "Stop";
			this.menuServiceWatchStop.Click += new System.EventHandler(this.menuServiceWatchStop_Click);
			// 
			// menuServiceAgent
			// 
			this.menuServiceAgent.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuServiceAgentStart,
            this.menuServiceAgentStop});
			this.menuServiceAgent.Name = "menuServiceAgent";
			this.menuServiceAgent.Size = new System.Drawing.Size(166, 22);
			this.menuServiceAgent.Text = "Agent Service";
			// 
			// menuServiceAgentStart
			// 
			this.menuServiceAgentStart.Name = "menuServiceAgentStart";
			this.menuServiceAgentStart.Size = new System.Drawing.Size(98, 22);
			this.menuServiceAgentStart.Text = "Start";
			this.menuServiceAgentStart.Click += new System.EventHandler(this.menuServiceAgentStart_Click);
			// 
			// menuServiceAgentStop
			// 
			this.menuServiceAgentStop.Name = "menuServiceAgentStop";
			this.menuServiceAgentStop.Size = new System.Drawing.Size(98, 22);
			this.menuServiceAgentStop.Text = "Stop";
			this.menuServiceAgentStop.Click += new System.EventHandler(this.menuServiceAgentStop_Click);
			// 
			// menuServiceCondition
			// 
			this.menuServiceCondition.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuServiceConditionStart,
            this.menuServiceConditionStop});
			this.menuServiceCondition.Name = "menuServiceCondition";
			this.menuServiceCondition.Size = new System.Drawing.Size(166, 22);
			this.menuServiceCondition.Text = "Condition Service";
			// 
			// menuServiceConditionStart
			// 
			this.menuServiceConditionStart.Name = "menuServiceConditionStart";
			this.menuServiceConditionStart.Size = new System.Drawing.Size(98, 22);
			this.menuServiceConditionStart.Text = "Start";
			this.menuServiceConditionStart.Click += new System.EventHandler(this.menuServiceConditionStart_Click);
			// 
			// menuServiceConditionStop
			// 
			this.menuServiceConditionStop.Name = "menuServiceConditionStop";
			this.menuServiceConditionStop.Size = new System.Drawing.Size(98, 22);
			this.menuServiceConditionStop.Text = "Stop";
			this.menuServiceConditionStop.Click += new System.EventHandler(this.menuServiceConditionStop_Click);
			// 
			// menuSetting
			// 
			this.menuSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuWizard,
            this.toolStripSeparator8,
            this.menuSettingLeading,
            this.menuSettingWatch,
            this.toolStripSeparator3,
            this.menuSettingProxy,
            this.toolStripSeparator9,
            this.menuSettingCondition,
            this.menuSeparatorSettingSlaveInfo,
            this.menuSettingSlave});
			this.menuSetting.Name = "menuSetting";
			this.menuSetting.Size = new System.Drawing.Size(56, 20);
			this.menuSetting.Text = "Setting";
			// 
			// menuWizard
			// 
			this.menuWizard.Name = "menuWizard";
			this.menuWizard.Size = new System.Drawing.Size(166, 22);
			this.menuWizard.Text = "Setting Wizard...";
			this.menuWizard.Click += new System.EventHandler(this.menuWizard_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(163, 6);
			// 
			// menuSettingLeading
			// 
			this.menuSettingLeading.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSettingLeadingNotification,
            this.menuSettingLeadingStartupOption});
			this.menuSettingLeading.Name = "menuSettingLeading";
			this.menuSettingLeading.Size = new System.Drawing.Size(166, 22);
			this.menuSettingLeading.Text = "Leading Service";
			// 
			// menuSettingLeadingNotification
			// 
			this.menuSettingLeadingNotification.Name = "menuSettingLeadingNotification";
			this.menuSettingLeadingNotification.Size = new System.Drawing.Size(158, 22);
			this.menuSettingLeadingNotification.Text = "Notification...";
			this.menuSettingLeadingNotification.Click += new System.EventHandler(this.menuSettingLeadingNotification_Click);
			// 
			// menuSettingLeadingStartupOption
			// 
			this.menuSettingLeadingStartupOption.Name = "menuSettingLeadingStartupOption";
			this.menuSettingLeadingStartupOption.Size = new System.Drawing.Size(158, 22);
			this.menuSettingLeadingStartupOption.Text = "Startup Option..";
			this.menuSettingLeadingStartupOption.Click += new System.EventHandler(this.menuSettingLeadingStartupOption_Click);
			// 
			// menuSettingWatch
			// 
			this.menuSettingWatch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSettingWatchPing,
            this.menuSettingWatchPingSlave,
            this.menuSeparatorSettingWatchPing,
            this.menuSettingWatchHttp,
            this.menuSettingWatchHttpProxy,
            this.menuSettingWatchHttpSlave,
            this.menuSeparatorSettingWatchHttp,
            this.menuSettingWatchTCPPort,
            this.menuSettingWatchTCPPortSlave,
            this.menuSeparatorSettingWatchTCPPort,
            this.menuSettingWatchEventLog,
            this.menuSettingWatchSeparatorEventLog,
            this.menuSettingWatchTextLog,
            this.toolStripSeparator5,
            this.menuSettingWatchService,
            this.toolStripSeparator7,
            this.menuSettingWatchProcess,
            this.toolStripSeparator4,
            this.menuSettingWatchCPU,
            this.toolStripSeparator12,
            this.menuSettingWatchDiskBusy,
            this.toolStripSeparator2,
            this.menuSettingWatchDiskSpace,
            this.menuSeparatorSQLAzure,
            this.menuSettingWatchSQLServer,
            this.menuSeparatorPerformanceMonitor,
            this.menuSettingWatchPerformanceMonitor});
			this.menuSettingWatch.Name = "menuSettingWatch";
			this.menuSettingWatch.Size = new System.Drawing.Size(166, 22);
			this.menuSettingWatch.Text = "Watch Service";
			// 
			// menuSettingWatchPing
			// 
			this.menuSettingWatchPing.Name = "menuSettingWatchPing";
			this.menuSettingWatchPing.Size = new System.Drawing.Size(195, 22);
			this.menuSettingWatchPing.Text = "Ping...";
			this.menuSettingWatchPing.Click += new System.EventHandler(this.menuSettingWatchPing_Click);
			// 
			// menuSettingWatchPingSlave
			// 
			this.menuSettingWatchPingSlave.Name = "menuSettingWatchPingSlave";
			this.menuSettingWatchPingSlave.Size = new System.Drawing.Size(195, 22);
			this.menuSettingWatchPingSlave.Text = "Ping(Slave)...";
			this.menuSettingWatchPingSlave.Click += new System.EventHandler(this.menuSettingWatchPingSlave_Click);
			// 
			// menuSeparatorSettingWatchPing
			// 
			this.menuSeparatorSettingWatchPing.Name = "menuSeparatorSettingWatchPing";
			this.menuSeparatorSettingWatchPing.Size = new System.Drawing.Size(192, 6);
			// 
			// menuSettingWatchHttp
			// 
			this.menuSettingWatchHttp.Name = "menuSettingWatchHttp";
			this.menuSettingWatchHttp.Size = new System.Drawing.Size(195, 22);
			this.menuSettingWatchHttp.Text = "Http....";
			this.menuSettingWatchHttp.Click += new System.EventHandler(this.menuSettingWatchHttp_Click);
			// 
			// menuSettingWatchHttpProxy
			// 
			this.menuSettingWatchHttpProxy.Name = "menuSettingWatchHttpProxy";
			this.menuSettingWatchHttpProxy.Size = new System.Drawing.Size(195, 22);
			this.menuSettingWatchHttpProxy.Text = "Http Proxy...";
			this.menuSettingWatchHttpProxy.Click += new System.EventHandler(this.menuSettingWatchHttpProxy_Click);
			// 
			// menuSettingWatchHttpSlave
			// 
			this.menuSettingWatchHttpSlave.Name = "menuSettingWatchHttpSlave";
			this.menuSettingWatchHttpSlave.Size = new System.Drawing.Size(195, 22);
			this.menuSettingWatchHttpSlave.Text = "Http(Slave)...";
			this.menuSettingWatchHttpSlave.Click += new System.EventHandler(this.menuSettingWatchHttpSlave_Click);
			// 
			// menuSeparatorSettingWatchHttp
			// 
			this.menuSeparatorSettingWatchHttp.Name = "menuSeparatorSettingWatchHttp";
			this.menuSeparatorSettingWatchHttp.Size = new System.Drawing.Size(192, 6);
			// 
			// menuSettingWatchTCPPort
			// 
			this.menuSettingWatchTCPPort.Name = "menuSettingWatchTCPPort";
			this.menuSettingWatchTCPPort.Size = new System.Drawing.Size(195, 22);
			this.menuSettingWatchTCPPort.Text = "TCP Port...";
			this.menuSettingWatchTCPPort.Click += new System.EventHandler(this.menuSettingWatchTCPPort_Click);
			// 
			// menuSettingWatchTCPPortSlave
			// 
			this.menuSettingWatchTCPPortSlave.Name = "menuSettingWatchTCPPortSlave";
			this.menuSettingWatchTCPPortSlave.Size = new System.Drawing.Size(195, 22);
			this.menuSettingWatchTCPPortSlave.Text = "TCP Port(Slave)..";
			this.menuSettingWatchTCPPortSlave.Click += new System.EventHandler(this.menuSettingWatchTCPPortSlave_Click);
			// 
			// menuSeparatorSettingWatchTCPPort
			// 
			this.menuSeparatorSettingWatchTCPPort.Name = "menuSeparatorSettingWatchTCPPort";
			this.menuSeparatorSettingWatchTCPPort.Size = new System.Drawing.Size(192, 6);
			// 
			// menuSettingWatchEventLog
			// 
			this.menuSettingWatchEventLog.Name = "menuSettingWatchEventLog";
			this.menuSettingWatchEventLog.Size = new System.Drawing.Size(195, 22);
			this.menuSettingWatchEventLog.Text = "Event Log...";
			this.menuSettingWatchEventLog.Click += new System.EventHandler(this.menuSettingWatchEventLog_Click);
			// 
			// menuSettingWatchSeparatorEventLog
			// 
			this.menuSettingWatchSeparatorEventLog.Name = "menuSettingWatchSeparatorEventLog";
			this.menuSettingWatchSeparatorEventLog.Size = new System.Drawing.Size(192, 6);
			// 
			// menuSettingWatchTextLog
			// 
			this.menuSettingWatchTextLog.Name = "menuSettingWatchTextLog";
			this.menuSettingWatchTextLog.Size = new System.Drawing.Size(195, 22);
			this.menuSettingWatchTextLog.Text = "Text Log...";
			this.menuSettingWatchTextLog.Click += new System.EventHandler(this.menuSettingWatchTextLog_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(192, 6);
			// 
			// menuSettingWatchService
			// 
			this.menuSettingWatchService.Name = "menuSettingWatchService";
			this.menuSettingWatchService.Size = new System.Drawing.Size(195, 22);
			this.menuSettingWatchService.Text = "Service...";
			this.menuSettingWatchService.Click += new System.EventHandler(this.menuSettingWatchService_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(192, 6);
			// 
			// menuSettingWatchProcess
			// 
			this.menuSettingWatchProcess.Name = "menuSettingWatchProcess";
			this.menuSettingWatchProcess.Size = new System.Drawing.Size(195, 22);
			this.menuSettingWatchProcess.Text = "Process...";
			this.menuSettingWatchProcess.Click += new System.EventHandler(this.menuSettingWatchProcess_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(192, 6);
			// 
			// menuSettingWatchCPU
			// 
			this.menuSettingWatchCPU.Name = "menuSettingWatchCPU";
			this.menuSettingWatchCPU.Size = new System.Drawing.Size(195, 22);
			this.menuSettingWatchCPU.Text = "CPU Busy...";
			this.menuSettingWatchCPU.Click += new System.EventHandler(this.menuSettingWatchCPU_Click);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripSeparator12.Size = new System.Drawing.Size(192, 6);
			// 
			// menuSettingWatchDiskBusy
			// 
			this.menuSettingWatchDiskBusy.Name = "menuSettingWatchDiskBusy";
			this.menuSettingWatchDiskBusy.Size = new System.Drawing.Size(195, 22);
			this.menuSettingWatchDiskBusy.Text = "Disk Busy...";
			this.menuSettingWatchDiskBusy.Click += new System.EventHandler(this.menuSettingWatchDiskBusy_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(192, 6);
			// 
			// menuSettingWatchDiskSpace
			// 
			this.menuSettingWatchDiskSpace.Name = "menuSettingWatchDiskSpace";
			this.menuSettingWatchDiskSpace.Size = new System.Drawing.Size(195, 22);
			this.menuSettingWatchDiskSpace.Text = "Disk Space...";
			this.menuSettingWatchDiskSpace.Click += new System.EventHandler(this.menuSettingWatchDiskSpace_Click);
			// 
			// menuSeparatorSQLAzure
			// 
			this.menuSeparatorSQLAzure.Name = "menuSeparatorSQLAzure";
			this.menuSeparatorSQLAzure.Size = new System.Drawing.Size(192, 6);
			// 
			// menuSettingWatchSQLServer
			// 
			this.menuSettingWatchSQLServer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSettingWatchSQLServer_Local,
            this.menuSettingWatchSQLServer_Azure,
            this.menuSettingWatchSQLServer_AmazonRDS});
			this.menuSettingWatchSQLServer.Name = "menuSettingWatchSQLServer";
			this.menuSettingWatchSQLServer.Size = new System.Drawing.Size(195, 22);
			this.menuSettingWatchSQLServer.Text = "SQL Server";
			// 
			// menuSettingWatchSQLServer_Local
			// 
			this.menuSettingWatchSQLServer_Local.Name = "menuSettingWatchSQLServer_Local";
			this.menuSettingWatchSQLServer_Local.Size = new System.Drawing.Size(206, 22);
			this.menuSettingWatchSQLServer_Local.Text = "Local Databases...";
			this.menuSettingWatchSQLServer_Local.Click += new System.EventHandler(this.menuSettingWatchSQLServer_Local_Click);
			// 
			// menuSettingWatchSQLServer_Azure
			// 
			this.menuSettingWatchSQLServer_Azure.Name = "menuSettingWatchSQLServer_Azure";
			this.menuSettingWatchSQLServer_Azure.Size = new System.Drawing.Size(206, 22);
			this.menuSettingWatchSQLServer_Azure.Text = "Azure Databases...";
			this.menuSettingWatchSQLServer_Azure.Click += new System.EventHandler(this.menuSettingWatchSQLServer_Azure_Click);
			// 
			// menuSettingWatchSQLServer_AmazonRDS
			// 
			this.menuSettingWatchSQLServer_AmazonRDS.Name = "menuSettingWatchSQLServer_AmazonRDS";
			this.menuSettingWatchSQLServer_AmazonRDS.Size = new System.Drawing.Size(206, 22);
			this.menuSettingWatchSQLServer_AmazonRDS.Text = "Amazon RDS Databases...";
			this.menuSettingWatchSQLServer_AmazonRDS.Click += new System.EventHandler(this.menuSettingWatchSQLServer_AmazonRDS_Click);
			// 
			// menuSeparatorPerformanceMonitor
			// 
			this.menuSeparatorPerformanceMonitor.Name = "menuSeparatorPerformanceMonitor";
			this.menuSeparatorPerformanceMonitor.Size = new System.Drawing.Size(192, 6);
			// 
			// menuSettingWatchPerformanceMonitor
			// 
			this.menuSettingWatchPerformanceMonitor.Name = "menuSettingWatchPerformanceMonitor";
			this.menuSettingWatchPerformanceMonitor.Size = new System.Drawing.Size(195, 22);
			this.menuSettingWatchPerformanceMonitor.Text = "Performance Monitor...";
			this.menuSettingWatchPerformanceMonitor.Click += new System.EventHandler(this.menuSettingWatchPerformanceMonitor_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(163, 6);
			// 
			// menuSettingProxy
			// 
			this.menuSettingProxy.Name = "menuSettingProxy";
			this.menuSettingProxy.Size = new System.Drawing.Size(166, 22);
			this.menuSettingProxy.Text = "Proxy...";
			this.menuSettingProxy.Click += new System.EventHandler(this.menuSettingProxy_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(163, 6);
			// 
			// menuSettingCondition
			// 
			this.menuSettingCondition.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSettingConditionDBMonitor,
            this.menuSettingConditionTroubleAction,
            this.menuSettingConditionFileRemove});
			this.menuSettingCondition.Name = "menuSettingCondition";
			this.menuSettingCondition.Size = new System.Drawing.Size(166, 22);
			this.menuSettingCondition.Text = "Condition Service";
			// 
			// menuSettingConditionDBMonitor
			// 
			this.menuSettingConditionDBMonitor.Name = "menuSettingConditionDBMonitor";
			this.menuSettingConditionDBMonitor.Size = new System.Drawing.Size(199, 22);
			this.menuSettingConditionDBMonitor.Text = "Central Unit Functions...";
			this.menuSettingConditionDBMonitor.Click += new System.EventHandler(this.menuSettingConditionDBMonitor_Click);
			// 
			// menuSettingConditionTroubleAction
			// 
			this.menuSettingConditionTroubleAction.Name = "menuSettingConditionTroubleAction";
			this.menuSettingConditionTroubleAction.Size = new System.Drawing.Size(199, 22);
			this.menuSettingConditionTroubleAction.Text = "Trouble Action...";
			this.menuSettingConditionTroubleAction.Click += new System.EventHandler(this.menuSettingConditionTroubleAction_Click);
			// 
			// menuSettingConditionFileRemove
			// 
			this.menuSettingConditionFileRemove.Name = "menuSettingConditionFileRemove";
			this.menuSettingConditionFileRemove.Size = new System.Drawing.Size(199, 22);
			this.menuSettingConditionFileRemove.Text = "File Remove...";
			this.menuSettingConditionFileRemove.Click += new System.EventHandler(this.menuSettingConditionFileRemove_Click);
			// 
			// menuSeparatorSettingSlaveInfo
			// 
			this.menuSeparatorSettingSlaveInfo.Name = "menuSeparatorSettingSlaveInfo";
			this.menuSeparatorSettingSlaveInfo.Size = new System.Drawing.Size(163, 6);
			// 
			// menuSettingSlave
			// 
			this.menuSettingSlave.Name = "menuSettingSlave";
			this.menuSettingSlave.Size = new System.Drawing.Size(166, 22);
			this.menuSettingSlave.Text = "Slave Info...";
			this.menuSettingSlave.Click += new System.EventHandler(this.menuSettingSlave_Click);
			// 
			// menuHelp
			// 
			this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuVersionInformation});
			this.menuHelp.Name = "menuHelp";
			this.menuHelp.Size = new System.Drawing.Size(61, 20);
			this.menuHelp.Text = "Help(&H)";
			// 
			// menuVersionInformation
			// 
			this.menuVersionInformation.Name = "menuVersionInformation";
			this.menuVersionInformation.Size = new System.Drawing.Size(186, 22);
			this.menuVersionInformation.Text = "Version Information...";
			this.menuVersionInformation.Click += new System.EventHandler(this.menuVersionInformation_Click);
			// 
			// menuServiceAnotherStart
			// 
			this.menuServiceAnotherStart.Name = "menuServiceAnotherStart";
			this.menuServiceAnotherStart.Size = new System.Drawing.Size(32, 19);
			// 
			// groupWatch
			// 
			this.groupWatch.Controls.Add(this.labelWatchStatus);
			this.groupWatch.Controls.Add(this.labelWatchTitle);
			this.groupWatch.Controls.Add(this.picWatch);
			this.groupWatch.Location = new System.Drawing.Point(13, 84);
			this.groupWatch.Name = "groupWatch";
			this.groupWatch.Size = new System.Drawing.Size(368, 48);
			this.groupWatch.TabIndex = 1;
			this.groupWatch.TabStop = false;
			// 
			// labelWatchStatus
			// 
			this.labelWatchStatus.AutoSize = true;
			this.labelWatchStatus.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelWatchStatus.Location = new System.Drawing.Point(231, 18);
			this.labelWatchStatus.Name = "labelWatchStatus";
			this.labelWatchStatus.Size = new System.Drawing.Size(96, 16);
			this.labelWatchStatus.TabIndex = 2;
			this.labelWatchStatus.Text = "labelStatus";
			// 
			// labelWatchTitle
			// 
			this.labelWatchTitle.AccessibleDescription = "";
			this.labelWatchTitle.AutoSize = true;
			this.labelWatchTitle.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelWatchTitle.Location = new System.Drawing.Point(40, 18);
			this.labelWatchTitle.Name = "labelWatchTitle";
			this.labelWatchTitle.Size = new System.Drawing.Size(112, 16);
			this.labelWatchTitle.TabIndex = 1;
			this.labelWatchTitle.Text = "Watch Service";
			// 
			// picWatch
			// 
			this.picWatch.Image = global::UCSServiceControl.Properties.Resources.stop2;
			this.picWatch.Location = new System.Drawing.Point(4, 10);
			this.picWatch.Name = "picWatch";
			this.picWatch.Size = new System.Drawing.Size(32, 32);
			this.picWatch.TabIndex = 0;
			this.picWatch.TabStop = false;
			// 
			// groupAgent
			// 
			this.groupAgent.Controls.Add(this.labelAgentStatus);
			this.groupAgent.Controls.Add(this.labelAgentTitle);
			this.groupAgent.Controls.Add(this.picAgent);
			this.groupAgent.Location = new System.Drawing.Point(12, 138);
			this.groupAgent.Name = "groupAgent";
			this.groupAgent.Size = new System.Drawing.Size(368, 48);
			this.groupAgent.TabIndex = 2;
			this.groupAgent.TabStop = false;
			// 
			// labelAgentStatus
			// 
			this.labelAgentStatus.AutoSize = true;
			this.labelAgentStatus.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelAgentStatus.Location = new System.Drawing.Point(232, 18);
			this.labelAgentStatus.Name = "labelAgentStatus";
			this.labelAgentStatus.Size = new System.Drawing.Size(96, 16);
			this.labelAgentStatus.TabIndex = 2;
			this.labelAgentStatus.Text = "labelStatus";
			// 
			// labelAgentTitle
			// 
			this.labelAgentTitle.AutoSize = true;
			this.labelAgentTitle.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelAgentTitle.Location = new System.Drawing.Point(40, 18);
			this.labelAgentTitle.Name = "labelAgentTitle";
			this.labelAgentTitle.Size = new System.Drawing.Size(112, 16);
			this.labelAgentTitle.TabIndex = 1;
			this.labelAgentTitle.Text = "Agent Service";
			// 
			// picAgent
			// 
			this.picAgent.Image = global::UCSServiceControl.Properties.Resources.stop2;
			this.picAgent.Location = new System.Drawing.Point(4, 10);
			this.picAgent.Name = "picAgent";
			this.picAgent.Size = new System.Drawing.Size(32, 32);
			this.picAgent.TabIndex = 0;
			this.picAgent.TabStop = false;
			// 
			// groupCondition
			// 
			this.groupCondition.Controls.Add(this.labelConditionStatus);
			this.groupCondition.Controls.Add(this.labelConditionTitle);
			this.groupCondition.Controls.Add(this.picCondition);
			this.groupCondition.Location = new System.Drawing.Point(13, 192);
			this.groupCondition.Name = "groupCondition";
			this.groupCondition.Size = new System.Drawing.Size(368, 48);
			this.groupCondition.TabIndex = 4;
			this.groupCondition.TabStop = false;
			// 
			// labelConditionStatus
			// 
			this.labelConditionStatus.AutoSize = true;
			this.labelConditionStatus.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelConditionStatus.Location = new System.Drawing.Point(232, 18);
			this.labelConditionStatus.Name = "labelConditionStatus";
			this.labelConditionStatus.Size = new System.Drawing.Size(96, 16);
			this.labelConditionStatus.TabIndex = 2;
			this.labelConditionStatus.Text = "labelStatus";
			// 
			// labelConditionTitle
			// 
			this.labelConditionTitle.AutoSize = true;
			this.labelConditionTitle.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelConditionTitle.Location = new System.Drawing.Point(40, 18);
			this.labelConditionTitle.Name = "labelConditionTitle";
			this.labelConditionTitle.Size = new System.Drawing.Size(144, 16);
			this.labelConditionTitle.TabIndex = 1;
			this.labelConditionTitle.Text = "Condition Service";
			// 
			// picCondition
			// 
			this.picCondition.Image = global::UCSServiceControl.Properties.Resources.stop2;
			this.picCondition.Location = new System.Drawing.Point(4, 10);
			this.picCondition.Name = "picCondition";
			this.picCondition.Size = new System.Drawing.Size(32, 32);
			this.picCondition.TabIndex = 0;
			this.picCondition.TabStop = false;
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// groupLeading
			// 
			this.groupLeading.Controls.Add(this.labelLeadingStatus);
			this.groupLeading.Controls.Add(this.labelLeadingTitle);
			this.groupLeading.Controls.Add(this.picLeading);
			this.groupLeading.Location = new System.Drawing.Point(13, 30);
			this.groupLeading.Name = "groupLeading";
			this.groupLeading.Size = new System.Drawing.Size(368, 48);
			this.groupLeading.TabIndex = 6;
			this.groupLeading.TabStop = false;
			// 
			// labelLeadingStatus
			// 
			this.labelLeadingStatus.AutoSize = true;
			this.labelLeadingStatus.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelLeadingStatus.Location = new System.Drawing.Point(231, 18);
			this.labelLeadingStatus.Name = "labelLeadingStatus";
			this.labelLeadingStatus.Size = new System.Drawing.Size(96, 16);
			this.labelLeadingStatus.TabIndex = 2;
			this.labelLeadingStatus.Text = "labelStatus";
			// 
			// labelLeadingTitle
			// 
			this.labelLeadingTitle.AccessibleDescription = "";
			this.labelLeadingTitle.AutoSize = true;
			this.labelLeadingTitle.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelLeadingTitle.Location = new System.Drawing.Point(40, 18);
			this.labelLeadingTitle.Name = "labelLeadingTitle";
			this.labelLeadingTitle.Size = new System.Drawing.Size(128, 16);
			this.labelLeadingTitle.TabIndex = 1;
			this.labelLeadingTitle.Text = "Leading Service";
			// 
			// picLeading
			// 
			this.picLeading.Image = global::UCSServiceControl.Properties.Resources.stop2;
			this.picLeading.Location = new System.Drawing.Point(4, 10);
			this.picLeading.Name = "picLeading";
			this.picLeading.Size = new System.Drawing.Size(32, 32);
			this.picLeading.TabIndex = 0;
			this.picLeading.TabStop = false;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(393, 251);
			this.Controls.Add(this.groupLeading);
			this.Controls.Add(this.groupCondition);
			this.Controls.Add(this.groupAgent);
			this.Controls.Add(this.groupWatch);
			this.Controls.Add(this.menuStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.Text = "Service Control";
			this.Shown += new System.EventHandler(this.Form1_Shown);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.groupWatch.ResumeLayout(false);
			this.groupWatch.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picWatch)).EndInit();
			this.groupAgent.ResumeLayout(false);
			this.groupAgent.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picAgent)).EndInit();
			this.groupCondition.ResumeLayout(false);
			this.groupCondition.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picCondition)).EndInit();
			this.groupLeading.ResumeLayout(false);
			this.groupLeading.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picLeading)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion
    }
}
