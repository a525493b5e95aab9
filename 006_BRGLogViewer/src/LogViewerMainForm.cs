/*
 * Implements a Windows Forms viewer that opens a log file, shows one page of its records in a
 * six-column list, and lets the user filter, sort, page, export, and open per-record property
 * windows. A file path can come from the command line when the form is first shown, from the open
 * dialog, or from a drag and drop. Each path goes through LoadBRGLogRecords. That method builds a
 * BRGLogReader with two callbacks: doDataCheck, which filters records through the current
 * LogSelectConditionForm, and doDataError, which asks the user whether to continue. It then reads
 * page 1 and calls doShowBRGLogRecords to rebuild the menus and the list. The reader, the
 * condition form, the sort state and the saved record sequence are fields shared by all handlers,
 * so menus that use the reader stay disabled until a file has been loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using lorrevia.com.Bridge.Common;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Threading;

namespace BRGLogViewer
{
	/// <summary>
	/// Summary description for LogViewerMainForm.
	/// </summary>
	public class LogViewerMainForm : FormBase
	{
		/// <summary>
		/// Title captured at the end of the constructor; LoadBRGLogRecords appends it as the last
		/// segment of the title for each loaded file.
		/// </summary>
		private string m_1stFormTitle;
		/// <summary>
		/// Together with m_ModuleCD, this scopes the user registry value that stores the resource
		/// refresh setting.
		/// </summary>
		private string m_ApplicationCD = "";
		private string m_ModuleCD = "";

		/// <summary>
		/// Replaced on every load, so filter conditions start fresh for each opened file;
		/// doDataCheck and doShowBRGLogRecords dereference it.
		/// </summary>
		private LogSelectConditionForm m_LogSelectConditionForm;

		/// <summary>
		/// Registry value name shared by the constructor's read and
		/// menuResourceRefresh_CheckedChanged's write.
		/// </summary>
		private const string c_LogResourceRefreshKey = "LogResourceRefresh";


		/// <summary>
		/// Path after UniversalName conversion; it is shown in the status bar and used to build the
		/// window title.
		/// </summary>
		private string m_LogFilePath;

		/// <summary>
		/// Null until the first file is loaded; every menu handler that uses it is reachable only
		/// after LoadBRGLogRecords enables its menu.
		/// </summary>
		private BRGLogReader m_BRGLogReader = null;

		/// <summary>
		/// Sort state is shared between doShowBRGLogRecords, which resets it to column 1 ascending,
		/// and listView1_ColumnClick, which toggles or changes it.
		/// </summary>
		private int m_CurrentColumn;
		private SortOrder m_CurrentSortOrder;

		private System.ComponentModel.IContainer components;

		public LogViewerMainForm(string inApplicationCD, ResourceBase inResourceBase)
			: base(inApplicationCD, inResourceBase)
		{
			// The using block disposes the splash form once initialization finishes, even if a
			// step throws.
			using (LogViewerSplashForm aLogViewerSplashForm = new LogViewerSplashForm())
			{
				// This call is required by the Windows Form Designer.
				InitializeComponent();
				// ServiceGroupName replaces the designer title; this value becomes m_1stFormTitle
				// below.
				this.Text = INIResource.ServiceGroupName + " Log Viewer";

				m_ApplicationCD = inApplicationCD;
				m_ModuleCD = inResourceBase.ResourceName;

				aLogViewerSplashForm.Show();
				aLogViewerSplashForm.Refresh();

				// Nothing is loaded yet, so every menu that needs m_BRGLogReader is disabled.
				// Export, reload and select condition are re-enabled by LoadBRGLogRecords; the
				// page menus are set by doShowBRGLogRecords.
				menuProperty.Enabled = false;
				menuExport.Enabled = false;
				menuReload.Enabled = false;
				menuSelectCondition.Enabled = false;
				menuPage.Enabled = false;
				menuPage.Visible = false;
				menu1stPage.Enabled = false;
				menu1stPage.Visible = false;
				menuPreviousPage.Enabled = false;
				menuPreviousPage.Visible = false;
				menuNextPage.Enabled = false;
				menuNextPage.Visible = false;
				menuLastPage.Enabled = false;
				menuLastPage.Visible = false;
				menuEnterPage.Enabled = false;
				menuEnterPage.Visible = false;
				menuExportNativeFormat.Enabled = false;
				menuExportNativeFormat.Visible = false;

				// ファイルダイアログでの最初のフォルダを決める
				//	環境変数で指定されたフォルダが設定される
				//  但し、不正な文字を含む場合はサポートされていない
				openFileDialog1.InitialDirectory = BRGEnvironments.GetLogFolderPath();

				m_1stFormTitle = Text;

				//--- Resource Refreshを固定値から読み出す
				using (RegReader aReader = new RegReader(RegBase.RegTypeCode.User, m_ApplicationCD, m_ModuleCD))
				{
					// Only the exact string "true" checks the item; a missing value (default
					// "false") or any other text unchecks it. The designer starts the item
					// checked, so assigning false raises CheckedChanged, which writes "false" back
					// under the same key.
					if (aReader.GetString(c_LogResourceRefreshKey, "false").Equals("true"))
					{
						menuResourceRefresh.Checked = true;
					}
					else
					{
						menuResourceRefresh.Checked = false;
					}
				}

				// Headers stay blank until doShowBRGLogRecords fills them from the log header's
				// titles.
				columnHeader0.Text = string.Empty;
				columnHeader1.Text = string.Empty;
				columnHeader2.Text = string.Empty;
				columnHeader3.Text = string.Empty;
				columnHeader4.Text = string.Empty;
				columnHeader5.Text = string.Empty;

				// Keeps the splash visible for one second before it is closed.
				Thread.Sleep(1000);

				aLogViewerSplashForm.Close();
			}
		}

		/// <summary>
		/// Shown runs after the main window is on screen, so a file named on the command line opens
		/// with the window visible; any failure is reported through ExceptionMessage.
		/// </summary>
		private void LogViewerMainForm_Shown(object sender, System.EventArgs e)
		{
			SetCursorWait();
			try
			{
				// 引数がある時は開く
				InputFileCheck();
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// Accepts zero or one argument after the executable. Any other count reports message 1501.
		/// An argument naming an existing file loads it directly. A directory opens the file dialog
		/// in that folder. Anything else reports message 1502.
		/// </summary>
		private void InputFileCheck()
		{
			// 引数の確認

			string[] aCommandLines = EXEArguments.GetCommandLineArgs();
			// 0: 実行式
			// 1: App Bridgeログファイルへのパス（ファイル名なし、あるいはファイル名付き）
			//	%LogFolder%\ComDataSend
			//	%LogFolder%\Error.2012-8-21.brglog

			if (aCommandLines.Length == 1)
			{
				// ファイル指定なしで通常起動
				return;
			}

			// Two or more arguments after the executable are rejected rather than partly used.
			if (aCommandLines.Length != 2)
			{
				ErrorMessage(1501);
				return;
			}

			string aLogFolderPath = BRGEnvironments.INIEnvironments.LogFolderPath;
			// A trailing separator is ensured so the %LogFolder% substitution below yields a
			// well-formed path.
			if (!aLogFolderPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				aLogFolderPath = aLogFolderPath + Path.DirectorySeparatorChar;
			}

			// 環境変数のようなイレギュラーな文字列を排除すること
			string aArgument = ConvertMethod.StringReplace(aCommandLines[1], "%LogFolder%" + Path.DirectorySeparatorChar, @"%LogFolder%", true);
			// Together with the previous line, this accepts the token with or without a following
			// separator. With LogFolderPath "C:\Logs", "%LogFolder%\ComDataSend" first becomes
			// "%LogFolder%ComDataSend" and then "C:\Logs\ComDataSend".
			aArgument = ConvertMethod.StringReplace(aArgument, @"%LogFolder%", aLogFolderPath, true);

			FileInfo aFileInfo = new FileInfo(aArgument);
			// FileInfo.Exists is false for a directory, so a folder argument falls through to the
			// Directory.Exists check.
			if (aFileInfo.Exists)
			{
				LoadBRGLogRecords(aFileInfo.FullName);
				return;
			}

			if (Directory.Exists(aArgument))
			{
				// ファイルパスかディレクトリーパス
				// ディレクトリーパス
				doOpenFile(aArgument);
				return;
			}

			ErrorMessage(1502);
			return;

		}

		/// <summary>
		/// Property is available only while at least one row is selected; doOpenProperty also
		/// returns early with no selection.
		/// </summary>
		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetCursorWait();
			try
			{
				if (listView1.SelectedItems.Count == 0)
				{
					menuProperty.Enabled = false;
				}
				else
				{
					menuProperty.Enabled = true;
				}
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// Enter opens property windows for the selection, the same action as a double-click.
		/// </summary>
		private void listView1_KeyDown(object sender, KeyEventArgs e)
		{
			SetCursorWait();
			try
			{
				if (e.KeyCode == Keys.Enter)
				{
					doOpenProperty();
				}
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		private void menuOpen_Click(object sender, System.EventArgs e)
		{
			SetCursorWait();
			try
			{
				doOpenFile();
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// inTargetFolderPath is passed only from InputFileCheck for a directory argument. A plain
		/// menu open starts at the folder set in the constructor, or wherever the dialog was last
		/// left. Cancel returns and leaves the currently loaded log untouched.
		/// </summary>
		private void doOpenFile(string inTargetFolderPath = null)
		{
			if (inTargetFolderPath != null)
			{
				// 第２引数で指定されている場合のみ
				openFileDialog1.InitialDirectory = inTargetFolderPath;
			}

			openFileDialog1.FileName = string.Empty;
			// Filter index 1 selects the first pair, so log files are listed first.
			openFileDialog1.Filter = INIResource.ReplaceResourceString("App Bridge Log File (*.brglog)|*.brglog;*.BRGlog|App Bridge EventLog File (*.brgeventlog)|*.brgeventlog;*.BRGEventlog|All files (*.*)|*.*");
			openFileDialog1.FilterIndex = 1;
			openFileDialog1.RestoreDirectory = true;
			openFileDialog1.Title = "Select Log File";

			if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			SetCursorWait();

			LoadBRGLogRecords(openFileDialog1.FileName);
		}

		/// <summary>
		/// Exposes the current reader; it is null before any file is loaded.
		/// </summary>
		public BRGLogReader BRGLogReader
		{
			get
			{
				return m_BRGLogReader;
			}
		}

		/// <summary>
		/// Order matters. The reader is created with the doDataCheck callback, and that callback
		/// dereferences m_LogSelectConditionForm, so the condition form must be assigned before
		/// doReadRecord runs. Example title: module "Svc", file "Error.brglog", system "S1",
		/// computer "PC1" gives "Svc-Error/S1/PC1/" followed by the first title. An empty computer
		/// name drops its segment.
		/// </summary>
		private void LoadBRGLogRecords(string inFilePath)
		{
			m_LogFilePath = UniversalName.GetUniversalFileName(inFilePath);

			m_BRGLogReader = new BRGLogReader(m_LogFilePath, new BRGLogReader.LogDataCheck(doDataCheck), new BRGLogReader.LogDataError(doDataError));

			// The condition form is built from the header's TimeSpamp value, so its defaults
			// depend on the file being opened.
			m_LogSelectConditionForm = new LogSelectConditionForm(m_BRGLogReader.BRGLogHeader.TimeSpamp);

			//---すべてのFormを閉じる
			CloseAllChildForms();

			menuExport.Enabled = true;
			menuReload.Enabled = true;
			menuSelectCondition.Enabled = true;

			toolStripStatusLabelFilePath.Text = m_LogFilePath;

			StringBuilder aBuilder = new StringBuilder();
			aBuilder.Append(m_BRGLogReader.BRGLogHeader.ModuleName + "-" + Path.GetFileNameWithoutExtension(m_LogFilePath) + "/" + m_BRGLogReader.BRGLogHeader.SystemCD);

			if (m_BRGLogReader.BRGLogHeader.ComputerName.Length != 0)
			{
				aBuilder.Append("/" + m_BRGLogReader.BRGLogHeader.ComputerName);
			}

			aBuilder.Append("/" + m_1stFormTitle);

			Text = aBuilder.ToString();

			// The list is about to be rebuilt with no selection, so Property is disabled until a
			// row is picked again.
			menuProperty.Enabled = false;

			// A new file always starts at page 1, with the overflow warning enabled.
			doReadRecord(1);
			doShowBRGLogRecords(true);
		}

		/// <summary>
		/// Page numbers are interpreted by the reader. Callers pass 1, the current page ±1, a page
		/// entered by the user, the reader's LastPageNumber, or int.MaxValue.
		/// </summary>
		private void doReadRecord(int inPageNumber)
		{
			m_BRGLogReader.ReadBRGLogFile(inPageNumber);
		}

		/// <summary>
		/// Passed to the reader as its LogDataCheck callback; the decision comes entirely from the
		/// current condition form's LogSelect.
		/// </summary>
		private bool doDataCheck(BRGLogRecord inBRGLogRecord)
		{
			return m_LogSelectConditionForm.LogSelect(inBRGLogRecord);
		}

		/// <summary>
		/// LogDataError callback. It shows message 1511 with the exception text; No returns false
		/// and Yes returns true to the reader.
		/// </summary>
		private bool doDataError(int inSequence, Exception inException)
		{
			if (ResultMessage(MessageBoxButtons.YesNo, MessageBoxIcon.Error, 1511, new string[] { inException.Message }) == DialogResult.No)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Page menus appear only when the reader is in page control mode. Previous appears from
		/// page 2 on, and Next is hidden at EOF, where the status gains "(EOF)". The "#,##0" format
		/// groups digits, e.g. page 1234 shows as "Page #1,234" with a comma separator.
		/// </summary>
		private void doShowBRGLogRecords(bool inShowOverfolwMessage)
		{
			toolStripStatusLabelSelectCondition.Text = m_LogSelectConditionForm.SelectConditionString;

			if (m_BRGLogReader.InPageControl)
			{
				menuPage.Enabled = true;
				menuPage.Visible = true;
				menu1stPage.Enabled = true;
				menu1stPage.Visible = true;
				menuLastPage.Enabled = true;
				menuLastPage.Visible = true;
				menuEnterPage.Enabled = true;
				menuEnterPage.Visible = true;
				menuExportNativeFormat.Enabled = true;
				menuExportNativeFormat.Visible = true;

				if (m_BRGLogReader.CurrentPageNumber < 2)
				{
					menuPreviousPage.Enabled = false;
					menuPreviousPage.Visible = false;
				}
				else
				{
					menuPreviousPage.Enabled = true;
					menuPreviousPage.Visible = true;
				}

				if (m_BRGLogReader.EOF)
				{
					menuNextPage.Enabled = false;
					menuNextPage.Visible = false;
					toolStripStatusLabelPage.Text = "Page #" + m_BRGLogReader.CurrentPageNumber.ToString("#,##0") + " (EOF)";
				}
				else
				{
					menuNextPage.Enabled = true;
					menuNextPage.Visible = true;
					toolStripStatusLabelPage.Text = "Page #" + m_BRGLogReader.CurrentPageNumber.ToString("#,##0");
				}
			}
			else
			{
				menuPage.Enabled = false;
				menuPage.Visible = false;
				menu1stPage.Enabled = false;
				menu1stPage.Visible = false;
				menuPreviousPage.Enabled = false;
				menuPreviousPage.Visible = false;
				menuNextPage.Enabled = false;
				menuNextPage.Visible = false;
				menuLastPage.Enabled = false;
				menuLastPage.Visible = false;
				menuEnterPage.Enabled = false;
				menuEnterPage.Visible = false;
				menuExportNativeFormat.Enabled = false;
				menuExportNativeFormat.Visible = false;
				toolStripStatusLabelPage.Text = string.Empty;
			}

			// EndUpdate sits in finally so list redrawing resumes even if building a row throws.
			listView1.BeginUpdate();

			try
			{
				// ラベルの修正

				columnHeader0.Text = m_BRGLogReader.BRGLogHeader.Titles[0];
				// "(Local)" is appended because GetLine renders timestamps in local time.
				columnHeader1.Text = m_BRGLogReader.BRGLogHeader.Titles[1] + "(Local)";
				columnHeader2.Text = m_BRGLogReader.BRGLogHeader.Titles[2];
				columnHeader3.Text = m_BRGLogReader.BRGLogHeader.Titles[3];
				columnHeader4.Text = m_BRGLogReader.BRGLogHeader.Titles[4];
				// The header's Titles must hold at least six entries, one per list column.
				columnHeader5.Text = m_BRGLogReader.BRGLogHeader.Titles[5];

				// 一度リストを消く
				listView1.Items.Clear();

				// 時々、ソートの比較テストでエラーが発生する
				listView1.ListViewItemSorter = null;

				// 初回、ソートの初期値はTimeStamp
				m_CurrentColumn = 1;
				// Matches the state after a fresh load, so the first click on the Time Stamp
				// header switches to descending. Rows are added in the reader's order and stay
				// unsorted until a header is clicked.
				m_CurrentSortOrder = SortOrder.Ascending;

				foreach (BRGLogRecord aBRGLogRecord in m_BRGLogReader.BRGLogRecords)
				{
					// Refresh runs only while the Refresh Resource menu is checked. A failure is
					// written to the trace and the record is still listed.
					if (menuResourceRefresh.Checked)
					{
						try
						{
							aBRGLogRecord.Refresh();
						}
						catch (Exception aException)
						{
							System.Diagnostics.Trace.Write("RefreshError : " + aException.Message);
						}
					}

					// Rows are built by GetLine, which stores the record in Tag for the comparer
					// and for selection save and restore.
					listView1.Items.Add(GetLine(aBRGLogRecord));
				}
			}
			finally
			{
				listView1.EndUpdate();
			}

			// Load, select condition, next page, last page and enter page pass true; reload, first
			// page and previous page pass false.
			if (inShowOverfolwMessage == false)
			{
				return;
			}

			if (m_BRGLogReader.EOF == false)
			{
				// Warning 1000 appears when the reader has not reached EOF after the read.
				WarningMessage(1000);
			}
		}

		/// <summary>
		/// Builds the six sub-items in header order. The Message column shows nothing for zero
		/// lines, the line itself for one line, and the first line plus a marker when there are
		/// more.
		/// </summary>
		private ListViewItem GetLine(BRGLogRecord inBRGLogRecord)
		{
			ListViewItem aItem = new ListViewItem();

			aItem.SubItems[0].Text = inBRGLogRecord.LogRecType.ToString();
			aItem.ImageIndex = GetImageIndex(inBRGLogRecord);

			aItem.SubItems.Add(inBRGLogRecord.TimeStamp.ToDisplayLocalDateTime());		// ローカル時刻で表示
			aItem.SubItems.Add(inBRGLogRecord.SubModule);
			aItem.SubItems.Add(inBRGLogRecord.OwnerCD);
			aItem.SubItems.Add(inBRGLogRecord.MessageCD.ToString());

			switch (inBRGLogRecord.MessageLines.Length)
			{
				case 0:
					aItem.SubItems.Add(string.Empty);
					break;

				case 1:
					aItem.SubItems.Add(inBRGLogRecord.MessageLines[0]);
					break;

				default:
					aItem.SubItems.Add(inBRGLogRecord.MessageLines[0] + " ...【more info】");
					break;
			}

			aItem.Tag = inBRGLogRecord;

			return aItem;
		}

		/// <summary>
		/// Returns an index into imageList1, whose images are ordered Information, Warning, Error,
		/// Critical, Debug, Unknown. Any record type not listed here maps to 5. Column 0 sorting
		/// compares these indices.
		/// </summary>
		private int GetImageIndex(BRGLogRecord inBRGLogRecord)
		{
			if (inBRGLogRecord.LogRecType == LogRecTypeCode.Information ||
				 inBRGLogRecord.LogRecType == LogRecTypeCode.Verbose ||
				 inBRGLogRecord.LogRecType == LogRecTypeCode.LogAlways ||
				 inBRGLogRecord.LogRecType == LogRecTypeCode.SuccessAudit)
			{
				return 0;
			}

			if (inBRGLogRecord.LogRecType == LogRecTypeCode.Warning)
			{
				return 1;
			}

			if (inBRGLogRecord.LogRecType == LogRecTypeCode.Error ||
				inBRGLogRecord.LogRecType == LogRecTypeCode.FailureAudit)
			{
				return 2;
			}

			if (inBRGLogRecord.LogRecType == LogRecTypeCode.Critical)
			{
				return 3;
			}

			if (inBRGLogRecord.LogRecType == LogRecTypeCode.Debug)
			{
				return 4;
			}

			return 5;
		}

		private void menuProperty_Click(object sender, System.EventArgs e)
		{
			SetCursorWait();

			try
			{
				doOpenProperty();
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// If the first selected row already has an open property window, that window is activated
		/// and nothing else opens, even when several rows are selected. Otherwise one window opens
		/// per selected row. Show(this) makes each window owned by this form, which is how this
		/// check and CloseAllChildForms find them later.
		/// </summary>
		private void doOpenProperty()
		{
			if (listView1.SelectedItems.Count == 0)
			{
				return;
			}

			//既に開いているプロパティを特定
			// Mono's ShowDialog(owner) also makes the dialogs owned forms: only the property forms count.
			foreach (LogRecordPropertyViewForm aChildForm in OwnedForms.OfType<LogRecordPropertyViewForm>())
			{
				if (Object.ReferenceEquals(listView1.SelectedItems[0], aChildForm.ListViewItem))
				{
					((Form)aChildForm).Activate();
					return;
				}
			}

			// プロパティを起動する
			foreach (ListViewItem aListViewItem in listView1.SelectedItems)
			{
				new LogRecordPropertyViewForm(this, aListViewItem).Show(this);
			}
		}

		/// <summary>
		/// Closes the property windows through the same helper used when a new file is loaded.
		/// </summary>
		private void menuCloseAllChildForms_Click(object sender, System.EventArgs e)
		{
			SetCursorWait();

			try
			{
				CloseAllChildForms();
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// Called on every load, so property windows from a previous file are closed before its
		/// records are replaced.
		/// </summary>
		private void CloseAllChildForms()
		{
			// Mono's ShowDialog(owner) also makes the dialogs owned forms: only the property forms count.
			foreach (Form aForm in OwnedForms.OfType<LogRecordPropertyViewForm>())
			{
				aForm.Close();
			}
		}


		/// <summary>
		/// Cancel leaves the list as it was. After OK the filter restarts from page 1, and the
		/// selected record is kept by sequence number if it still appears.
		/// </summary>
		private void menuSelectCondition_Click(object sender, System.EventArgs e)
		{
			SetCursorWait();
			try
			{
				if (m_LogSelectConditionForm.ShowDialog(this) == DialogResult.Cancel)
				{
					return;
				}

				SetCursorWait();

				doReadRecord(1);

				SaveLogSeq();
				doShowBRGLogRecords(true);
				LoadLogSeq();
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// Writes the current page in the source log's own format, in the format chosen by the
		/// header's LogType. The proposed name adds the page number: file "Error.brglog" on page 3
		/// gives "Error_Page3.brglog". The menu is visible only in page control mode.
		/// </summary>
		private void menuExportNativeFormat_Click(object sender, System.EventArgs e)
		{
			SetCursorWait();
			try
			{
				saveFileDialog1.Title = "Specify Export File";
				saveFileDialog1.AddExtension = true;
				saveFileDialog1.CheckFileExists = false;
				saveFileDialog1.CheckPathExists = true;
				saveFileDialog1.CreatePrompt = false;

				// The export keeps the source log type, so an event log extract is always saved as
				// brgeventlog.
				if (m_BRGLogReader.BRGLogHeader.LogType == BRGLogHeader.LogTypeCode.BridgeLog)
				{
					saveFileDialog1.DefaultExt = "brglog";
					saveFileDialog1.Filter = INIResource.ReplaceResourceString("App Bridge Log File (*.brglog)|*.brglog");
				}
				else
				{
					saveFileDialog1.DefaultExt = "brgeventlog";
					saveFileDialog1.Filter = INIResource.ReplaceResourceString("App Bridge EventLog File (*.brgeventlog)|*.brgeventlog");
				}
				saveFileDialog1.FileName = Path.GetFileNameWithoutExtension(m_BRGLogReader.FilePath)
					+ "_Page" + m_BRGLogReader.CurrentPageNumber.ToString()
					+ "." + saveFileDialog1.DefaultExt;

				saveFileDialog1.FilterIndex = 1;
				saveFileDialog1.OverwritePrompt = true;
				saveFileDialog1.RestoreDirectory = true;
				saveFileDialog1.ValidateNames = true;
				if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
				{
					return;
				}

				string aFilePath = UniversalName.GetUniversalFileName(saveFileDialog1.FileName);

				// Message 1600 is shown only after doSaveNative returns; any exception is reported
				// instead.
				doSaveNative(aFilePath);

				InformationMessage(1600);
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// UTF-8 output: the header's EncodeString followed by each record's EncodeString for the
		/// page currently held by the reader.
		/// </summary>
		private void doSaveNative(string inFilePath)
		{
			using (lorrevia.com.Bridge.Common.TextWriter aTextWriter = new lorrevia.com.Bridge.Common.TextWriter(inFilePath, Encoding.UTF8))
			{
				aTextWriter.Write(m_BRGLogReader.BRGLogHeader.EncodeString);

				foreach (BRGLogRecord aBRGLogRecord in m_BRGLogReader.BRGLogRecords)
				{
					aTextWriter.Write(aBRGLogRecord.EncodeString);
				}
			}
		}

		/// <summary>
		/// Exports the page held by the reader to CSV. After writing, message 1500 asks whether to
		/// open the file; Yes passes the path to Process.Start.
		/// </summary>
		private void menuExport_Click(object sender, System.EventArgs e)
		{
			SetCursorWait();
			try
			{
				saveFileDialog1.FileName = "";
				saveFileDialog1.Title = "Specify Export File";
				saveFileDialog1.AddExtension = true;
				saveFileDialog1.CheckFileExists = false;
				saveFileDialog1.CheckPathExists = true;
				saveFileDialog1.CreatePrompt = false;
				saveFileDialog1.DefaultExt = "csv";
				saveFileDialog1.Filter = "CSV File (*.csv)|*.csv";
				saveFileDialog1.FilterIndex = 1;
				saveFileDialog1.OverwritePrompt = true;
				saveFileDialog1.RestoreDirectory = true;
				saveFileDialog1.ValidateNames = true;
				if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
				{
					return;
				}

				string aCSVPath = UniversalName.GetUniversalFileName(saveFileDialog1.FileName);

				doSaveCSV(aCSVPath);

				if (ResultMessage(MessageBoxButtons.YesNo, MessageBoxIcon.Information, 1500) == DialogResult.No)
				{
					return;
				}

				System.Diagnostics.Process.Start(aCSVPath);
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// The first line is the header titles formatted through CSV.Plain, followed by each
		/// record's CSVString in the reader's order, not the list's sort order.
		/// </summary>
		private void doSaveCSV(string inCSVPath)
		{
			using (lorrevia.com.Bridge.Common.TextWriter aTextWriter = new lorrevia.com.Bridge.Common.TextWriter(inCSVPath, Encoding.UTF8))
			{
				aTextWriter.Write(new CSV(m_BRGLogReader.BRGLogHeader.Titles).Plain);

				foreach (BRGLogRecord aBRGLogRecord in m_BRGLogReader.BRGLogRecords)
				{
					aTextWriter.Write(aBRGLogRecord.CSVString);
				}
			}
		}

		private void menuExit_Click(object sender, System.EventArgs e)
		{
			SetCursorWait();
			try
			{
				Close();
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// Clicking the sorted column flips its order, and clicking another column sorts it
		/// ascending. Assigning a new sorter makes the ListView re-sort at once. Example: after a
		/// load, clicking Time Stamp gives descending; clicking Owner then gives column 3
		/// ascending.
		/// </summary>
		private void listView1_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			SetCursorWait();
			try
			{
				if (m_CurrentColumn == e.Column)
				{
					if (m_CurrentSortOrder.Equals(SortOrder.Ascending))
					{
						m_CurrentSortOrder = SortOrder.Descending;
					}
					else
					{
						m_CurrentSortOrder = SortOrder.Ascending;
					}
				}
				else
				{
					m_CurrentColumn = e.Column;
					m_CurrentSortOrder = SortOrder.Ascending;
				}

				listView1.ListViewItemSorter = new ListViewItemComparer(m_CurrentColumn, m_CurrentSortOrder);

				if (listView1.SelectedItems.Count > 0)
				{
					// Keeps the selected row in view after its position changes.
					listView1.SelectedItems[0].EnsureVisible();
				}
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// Sort comparer for listView1 rows. Each row's Tag must hold a BRGLogRecord, as GetLine
		/// sets it.
		/// </summary>
		internal class ListViewItemComparer : IComparer
		{
			private int m_Col;
			private SortOrder m_SortOrder;

			public ListViewItemComparer(int inColumn, SortOrder inSortOrder)
			{
				m_Col = inColumn;
				m_SortOrder = inSortOrder;
			}

			/// <summary>
			/// Each column compares a record field, with x and y swapped for descending order
			/// instead of negating the result.
			/// </summary>
			public int Compare(object x, object y)
			{
				ListViewItem aListViewItem0 = (ListViewItem)x;
				ListViewItem aListViewItem1 = (ListViewItem)y;
				BRGLogRecord aBRGLogRecord0 = (BRGLogRecord)aListViewItem0.Tag;
				BRGLogRecord aBRGLogRecord1 = (BRGLogRecord)aListViewItem1.Tag;


				switch (m_Col)
				{
					case 0:
							// Icon なので
							// 0:Information
							// 1:Warning
							// 2:Error
							// 3:Critical
							// 4:Debug
							// 5:Unknown
						if (m_SortOrder == SortOrder.Ascending)
						{
							// Ascending puts Information (index 0) first and Unknown (index 5)
							// last.
							return (int)aListViewItem0.ImageIndex - (int)aListViewItem1.ImageIndex;
						}
						else
						{
							return (int)aListViewItem1.ImageIndex - (int)aListViewItem0.ImageIndex;
						}

					case 1:
						if (m_SortOrder == SortOrder.Ascending)
						{
							// The difference is truncated to whole milliseconds. Two records 0.4
							// ms apart give 0, so their RecordSequence decides the order.
							TimeSpan aTimeSpan = aBRGLogRecord0.TimeStamp.DateTime - aBRGLogRecord1.TimeStamp.DateTime;
							int ims = (int)aTimeSpan.TotalMilliseconds;
							if (ims == 0)
							{
								return aBRGLogRecord0.RecordSequence - aBRGLogRecord1.RecordSequence;
							}
							else
							{
								return ims;
							}
						}
						else
						{
							TimeSpan aTimeSpan = aBRGLogRecord1.TimeStamp.DateTime - aBRGLogRecord0.TimeStamp.DateTime;
							int ims = (int)aTimeSpan.TotalMilliseconds;
							if (ims == 0)
							{
								return aBRGLogRecord1.RecordSequence - aBRGLogRecord0.RecordSequence;
							}
							else
							{
								return ims;
							}
						}

					case 2:
						if (m_SortOrder == SortOrder.Ascending)
						{
							// string.Compare without options uses the current culture's ordering.
							return string.Compare(aBRGLogRecord0.SubModule, aBRGLogRecord1.SubModule);
						}
						else
						{
							return string.Compare(aBRGLogRecord1.SubModule, aBRGLogRecord0.SubModule);
						}

					case 3:
						if (m_SortOrder == SortOrder.Ascending)
						{
							return string.Compare(aBRGLogRecord0.OwnerCD, aBRGLogRecord1.OwnerCD);
						}
						else
						{
							return string.Compare(aBRGLogRecord1.OwnerCD, aBRGLogRecord0.OwnerCD);
						}

					case 4:
						if (m_SortOrder == SortOrder.Ascending)
						{
							// MessageCD is compared numerically, so 9 sorts before 10, unlike a
							// text comparison.
							return aBRGLogRecord0.MessageCD - aBRGLogRecord1.MessageCD;
						}
						else
						{
							return aBRGLogRecord1.MessageCD - aBRGLogRecord0.MessageCD;
						}

					// Column 5 compares the displayed message text, including the "more info"
					// marker on multi-line rows.
					default:
						if (m_SortOrder == SortOrder.Ascending)
						{
							return string.Compare(aListViewItem0.SubItems[m_Col].Text, aListViewItem1.SubItems[m_Col].Text);
						}
						else
						{
							return string.Compare(aListViewItem1.SubItems[m_Col].Text, aListViewItem0.SubItems[m_Col].Text);
						}
				}
			}
		}

		/// <summary>
		/// Re-reads the same page, for example to pick up lines added to the file, with no overflow
		/// warning. The selection is restored by record sequence.
		/// </summary>
		private void menuReload_Click(object sender, EventArgs e)
		{
			SetCursorWait();
			try
			{
				SaveLogSeq();

				doReadRecord(m_BRGLogReader.CurrentPageNumber);
				doShowBRGLogRecords(false);

				LoadLogSeq();
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// Records the first selected row's RecordSequence, or -1 when nothing is selected.
		/// </summary>
		private void SaveLogSeq()
		{
			if (listView1.SelectedItems.Count == 0)
			{
				m_LogSeq = -1;
				return;
			}

			BRGLogRecord aBRGLogRecord = (BRGLogRecord)listView1.SelectedItems[0].Tag;
			m_LogSeq = aBRGLogRecord.RecordSequence;
		}

		/// <summary>
		/// Holds the sequence between SaveLogSeq and LoadLogSeq; -1 means no selection to restore.
		/// </summary>
		private int m_LogSeq;

		/// <summary>
		/// Selects the first row whose record has the saved sequence. If that record is no longer
		/// on the page, the list is left with no selection.
		/// </summary>
		private void LoadLogSeq()
		{
			if (m_LogSeq == -1)
			{
				return;
			}

			foreach (ListViewItem aListViewItem in listView1.Items)
			{
				BRGLogRecord aBRGLogRecord = (BRGLogRecord)aListViewItem.Tag;

				if (m_LogSeq == aBRGLogRecord.RecordSequence)
				{
					aListViewItem.Selected = true;
					aListViewItem.EnsureVisible();
					return;
				}
			}
		}

		/// <summary>
		/// Persists each change, whether from the Click toggle below or from the constructor's
		/// assignment. The new setting takes effect the next time doShowBRGLogRecords rebuilds the
		/// list.
		/// </summary>
		private void menuResourceRefresh_CheckedChanged(object sender, EventArgs e)
		{
			SetCursorWait();
			try
			{
				//--- Environmen値へ保存する

				using (RegWriter aWriter = new RegWriter(RegBase.RegTypeCode.User, m_ApplicationCD, m_ModuleCD))
				{
					if (menuResourceRefresh.Checked)
					{
						aWriter.SaveString(c_LogResourceRefreshKey, "true");
					}
					else
					{
						aWriter.SaveString(c_LogResourceRefreshKey, "false");
					}
				}
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// Toggles the check by hand; the item is not set to check on click, so without this a
		/// click would not change it.
		/// </summary>
		private void menuResourceRefresh_Click(object sender, EventArgs e)
		{
			SetCursorWait();
			try
			{
				if (menuResourceRefresh.Checked)
				{
					menuResourceRefresh.Checked = false;
				}
				else
				{
					menuResourceRefresh.Checked = true;
				}
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// Cancelling suppresses the Property context menu when no row is selected.
		/// </summary>
		private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SetCursorWait();
			try
			{
				if (listView1.SelectedItems.Count == 0)
				{
					e.Cancel = true;
				}
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		private void menu1stPage_Click(object sender, EventArgs e)
		{
			SetCursorWait();
			try
			{
				doReadRecord(1);
				doShowBRGLogRecords(false);
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// Guard matching the menu state: page 1 has no previous page.
		/// </summary>
		private void menuPreviousPage_Click(object sender, EventArgs e)
		{
			SetCursorWait();
			try
			{
				if (m_BRGLogReader.CurrentPageNumber < 2)
				{
					return;
				}

				doReadRecord(m_BRGLogReader.CurrentPageNumber - 1);
				doShowBRGLogRecords(false);
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// At EOF there is no next page. The overflow warning is on, so warning 1000 appears while
		/// more pages remain.
		/// </summary>
		private void menuNextPage_Click(object sender, EventArgs e)
		{
			SetCursorWait();
			try
			{
				if (m_BRGLogReader.EOF)
				{
					return;
				}

				doReadRecord(m_BRGLogReader.CurrentPageNumber + 1);
				doShowBRGLogRecords(true);
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// Requests page int.MaxValue; the reader decides which page that resolves to.
		/// </summary>
		private void menuLastPage_Click(object sender, EventArgs e)
		{
			SetCursorWait();
			try
			{
				doReadRecord(int.MaxValue);
				doShowBRGLogRecords(true);
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// SavePage runs before the read so RecoverPage can restore the reader if the entered page
		/// turns out empty. On an empty page, message 1100 asks whether to jump to the last page.
		/// No restores the reader and leaves the list showing the page from before.
		/// </summary>
		private void menuEnterPage_Click(object sender, EventArgs e)
		{
			SetCursorWait();
			try
			{
				EnterPage aEnterPage = new EnterPage(m_BRGLogReader.CurrentPageNumber);

				if (aEnterPage.ShowDialog(this) == DialogResult.Cancel)
				{
					return;
				}

				SetCursorWait();

				m_BRGLogReader.SavePage();

				doReadRecord(aEnterPage.PageNumber);

				if (m_BRGLogReader.BRGLogRecords.Length == 0)
				{
					if (ResultMessage(MessageBoxButtons.YesNo, MessageBoxIcon.Warning, 1100) == DialogResult.No)
					{
						m_BRGLogReader.RecoverPage();
						return;
					}

					doReadRecord(m_BRGLogReader.LastPageNumber);
				}

				doShowBRGLogRecords(true);
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		/// <summary>
		/// Accepts any drag carrying file paths; the dropped path is checked in DragDrop.
		/// </summary>
		private void LogViewerMainForm_DragEnter(object sender, DragEventArgs e)
		{
			//ドラッグされているデータがファイルのときは、カーソルの形を変える
			try
			{
				if (e.Data.GetDataPresent(DataFormats.FileDrop))
				{
					e.Effect = DragDropEffects.All;
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
		}

		/// <summary>
		/// Only the first dropped path is used. A directory or missing file is ignored silently,
		/// because FileInfo.Exists is false for both.
		/// </summary>
		private void LogViewerMainForm_DragDrop(object sender, DragEventArgs e)
		{
			try
			{
				//ドロップされたデータがファイルのときは、ファイル名を表示する
				if (!e.Data.GetDataPresent(DataFormats.FileDrop))
				{
					return;
				}

				string[] aFileList = (string[])e.Data.GetData(DataFormats.FileDrop);
				if (aFileList.Length == 0)
				{
					return;
				}

				FileInfo aFileInfo = new FileInfo(aFileList[0]);
				if (!aFileInfo.Exists)
				{
					return;
				}

				LoadBRGLogRecords(aFileInfo.FullName);
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container that holds the context menu and image list.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogViewerMainForm));
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader0 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuContextProperty = new System.Windows.Forms.ToolStripMenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPage = new System.Windows.Forms.ToolStripMenuItem();
			this.menu1stPage = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPreviousPage = new System.Windows.Forms.ToolStripMenuItem();
			this.menuNextPage = new System.Windows.Forms.ToolStripMenuItem();
			this.menuLastPage = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.menuEnterPage = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuExport = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.menuAppSetting = new System.Windows.Forms.ToolStripMenuItem();
			this.menuResourceRefresh = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuAction = new System.Windows.Forms.ToolStripMenuItem();
			this.menuReload = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuProperty = new System.Windows.Forms.ToolStripMenuItem();
			this.menuCloseAllChildForms = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.menuSelectCondition = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabelFilePath = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelSelectCondition = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelPage = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.menuExportNativeFormat = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader0,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
			this.listView1.ContextMenuStrip = this.contextMenuStrip1;
			this.listView1.FullRowSelect = true;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(0, 24);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(752, 318);
			this.listView1.SmallImageList = this.imageList1;
			this.listView1.TabIndex = 2;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			this.listView1.DoubleClick += new System.EventHandler(this.menuProperty_Click);
			this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyDown);
			// 
			// columnHeader0
			// 
			this.columnHeader0.Text = "Log Type";
			this.columnHeader0.Width = 125;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Time Stamp(Local)";
			this.columnHeader1.Width = 120;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Sub Module";
			this.columnHeader2.Width = 120;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Owner";
			this.columnHeader3.Width = 120;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Number";
			this.columnHeader4.Width = 120;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Message";
			this.columnHeader5.Width = 240;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuContextProperty});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(128, 26);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// menuContextProperty
			// 
			this.menuContextProperty.Name = "menuContextProperty";
			this.menuContextProperty.Size = new System.Drawing.Size(127, 22);
			this.menuContextProperty.Text = "Property...";
			this.menuContextProperty.Click += new System.EventHandler(this.menuProperty_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Information.ico");
			this.imageList1.Images.SetKeyName(1, "Warning.ico");
			this.imageList1.Images.SetKeyName(2, "Error.ico");
			this.imageList1.Images.SetKeyName(3, "Critical.ico");
			this.imageList1.Images.SetKeyName(4, "Debug.ico");
			this.imageList1.Images.SetKeyName(5, "Unknown.ico");
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuAction});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(752, 24);
			this.menuStrip1.TabIndex = 3;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// menuFile
			// 
			this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOpen,
            this.menuPage,
            this.toolStripSeparator1,
            this.menuExportNativeFormat,
            this.menuExport,
            this.toolStripSeparator4,
            this.menuAppSetting,
            this.toolStripSeparator3,
            this.menuExit});
			this.menuFile.Name = "menuFile";
			this.menuFile.Size = new System.Drawing.Size(54, 20);
			this.menuFile.Text = "File (&F)";
			// 
			// menuOpen
			// 
			this.menuOpen.Name = "menuOpen";
			this.menuOpen.Size = new System.Drawing.Size(194, 22);
			this.menuOpen.Text = "Open... (&O)";
			this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
			// 
			// menuPage
			// 
			this.menuPage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu1stPage,
            this.menuPreviousPage,
            this.menuNextPage,
            this.menuLastPage,
            this.toolStripSeparator6,
            this.menuEnterPage});
			this.menuPage.Name = "menuPage";
			this.menuPage.Size = new System.Drawing.Size(194, 22);
			this.menuPage.Text = "Page";
			// 
			// menu1stPage
			// 
			this.menu1stPage.Name = "menu1stPage";
			this.menu1stPage.Size = new System.Drawing.Size(216, 22);
			this.menu1stPage.Text = "Show 1st Page";
			this.menu1stPage.Click += new System.EventHandler(this.menu1stPage_Click);
			// 
			// menuPreviousPage
			// 
			this.menuPreviousPage.Name = "menuPreviousPage";
			this.menuPreviousPage.Size = new System.Drawing.Size(216, 22);
			this.menuPreviousPage.Text = "Show Previous Page";
			this.menuPreviousPage.Click += new System.EventHandler(this.menuPreviousPage_Click);
			// 
			// menuNextPage
			// 
			this.menuNextPage.Name = "menuNextPage";
			this.menuNextPage.Size = new System.Drawing.Size(216, 22);
			this.menuNextPage.Text = "Show Next Page";
			this.menuNextPage.Click += new System.EventHandler(this.menuNextPage_Click);
			// 
			// menuLastPage
			// 
			this.menuLastPage.Name = "menuLastPage";
			this.menuLastPage.Size = new System.Drawing.Size(216, 22);
			this.menuLastPage.Text = "Show Last Page";
			this.menuLastPage.Click += new System.EventHandler(this.menuLastPage_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(213, 6);
			// 
			// menuEnterPage
			// 
			this.menuEnterPage.Name = "menuEnterPage";
			this.menuEnterPage.Size = new System.Drawing.Size(216, 22);
			this.menuEnterPage.Text = "Enter Show Page Number...";
			this.menuEnterPage.Click += new System.EventHandler(this.menuEnterPage_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(191, 6);
			// 
			// menuExport
			// 
			this.menuExport.Name = "menuExport";
			this.menuExport.Size = new System.Drawing.Size(194, 22);
			this.menuExport.Text = "Export(CSV)...";
			this.menuExport.Click += new System.EventHandler(this.menuExport_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(191, 6);
			// 
			// menuAppSetting
			// 
			this.menuAppSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuResourceRefresh});
			this.menuAppSetting.Name = "menuAppSetting";
			this.menuAppSetting.Size = new System.Drawing.Size(194, 22);
			this.menuAppSetting.Text = "Application Setting (&A)";
			// 
			// menuResourceRefresh
			// 
			this.menuResourceRefresh.Checked = true;
			this.menuResourceRefresh.CheckState = System.Windows.Forms.CheckState.Checked;
			this.menuResourceRefresh.Name = "menuResourceRefresh";
			this.menuResourceRefresh.Size = new System.Drawing.Size(182, 22);
			this.menuResourceRefresh.Text = "Refresh Resource (&R)";
			this.menuResourceRefresh.CheckedChanged += new System.EventHandler(this.menuResourceRefresh_CheckedChanged);
			this.menuResourceRefresh.Click += new System.EventHandler(this.menuResourceRefresh_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(191, 6);
			// 
			// menuExit
			// 
			this.menuExit.Name = "menuExit";
			this.menuExit.Size = new System.Drawing.Size(194, 22);
			this.menuExit.Text = "Exit (&E)";
			this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
			// 
			// menuAction
			// 
			this.menuAction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuReload,
            this.toolStripSeparator2,
            this.menuProperty,
            this.menuCloseAllChildForms,
            this.toolStripSeparator5,
            this.menuSelectCondition});
			this.menuAction.Name = "menuAction";
			this.menuAction.Size = new System.Drawing.Size(73, 20);
			this.menuAction.Text = "Action (&A)";
			// 
			// menuReload
			// 
			this.menuReload.Name = "menuReload";
			this.menuReload.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.menuReload.Size = new System.Drawing.Size(175, 22);
			this.menuReload.Text = "Refresh (&R)";
			this.menuReload.Click += new System.EventHandler(this.menuReload_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(172, 6);
			// 
			// menuProperty
			// 
			this.menuProperty.Name = "menuProperty";
			this.menuProperty.Size = new System.Drawing.Size(175, 22);
			this.menuProperty.Text = "Property... (&P)";
			this.menuProperty.Click += new System.EventHandler(this.menuProperty_Click);
			// 
			// menuCloseAllChildForms
			// 
			this.menuCloseAllChildForms.Name = "menuCloseAllChildForms";
			this.menuCloseAllChildForms.Size = new System.Drawing.Size(175, 22);
			this.menuCloseAllChildForms.Text = "Close All Properties";
			this.menuCloseAllChildForms.Click += new System.EventHandler(this.menuCloseAllChildForms_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(172, 6);
			// 
			// menuSelectCondition
			// 
			this.menuSelectCondition.Name = "menuSelectCondition";
			this.menuSelectCondition.Size = new System.Drawing.Size(175, 22);
			this.menuSelectCondition.Text = "Select Condition...";
			this.menuSelectCondition.Click += new System.EventHandler(this.menuSelectCondition_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelFilePath,
            this.toolStripStatusLabelSelectCondition,
            this.toolStripStatusLabelPage});
			this.statusStrip1.Location = new System.Drawing.Point(0, 342);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(752, 22);
			this.statusStrip1.TabIndex = 4;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabelFilePath
			// 
			this.toolStripStatusLabelFilePath.Name = "toolStripStatusLabelFilePath";
			this.toolStripStatusLabelFilePath.Size = new System.Drawing.Size(0, 17);
			this.toolStripStatusLabelFilePath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStripStatusLabelSelectCondition
			// 
			this.toolStripStatusLabelSelectCondition.Name = "toolStripStatusLabelSelectCondition";
			this.toolStripStatusLabelSelectCondition.Size = new System.Drawing.Size(737, 17);
			this.toolStripStatusLabelSelectCondition.Spring = true;
			this.toolStripStatusLabelSelectCondition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStripStatusLabelPage
			// 
			this.toolStripStatusLabelPage.Name = "toolStripStatusLabelPage";
			this.toolStripStatusLabelPage.Size = new System.Drawing.Size(0, 17);
			// 
			// toolLabel1
			// 
			this.toolLabel1.Name = "toolLabel1";
			this.toolLabel1.Size = new System.Drawing.Size(737, 17);
			this.toolLabel1.Spring = true;
			this.toolLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// menuExportNativeFormat
			// 
			this.menuExportNativeFormat.Name = "menuExportNativeFormat";
			this.menuExportNativeFormat.Size = new System.Drawing.Size(194, 22);
			this.menuExportNativeFormat.Text = "Export...";
			this.menuExportNativeFormat.Click += new System.EventHandler(this.menuExportNativeFormat_Click);
			// 
			// LogViewerMainForm
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(752, 364);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "LogViewerMainForm";
			this.Text = "App Bridge Log Viewer";
			this.Shown += new System.EventHandler(this.LogViewerMainForm_Shown);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.LogViewerMainForm_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.LogViewerMainForm_DragEnter);
			this.contextMenuStrip1.ResumeLayout(false);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		/// <summary>
		/// Header texts set by the designer are replaced: they are blanked in the constructor and
		/// later filled from the log header titles.
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader0;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem menuFile;
		private System.Windows.Forms.ToolStripMenuItem menuOpen;
		private System.Windows.Forms.ToolStripMenuItem menuExit;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolLabel1;
		private ToolStripSeparator toolStripSeparator1;
		private OpenFileDialog openFileDialog1;
		private ToolStripMenuItem menuAction;
		private ToolStripMenuItem menuProperty;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem menuExport;
		private ToolStripSeparator toolStripSeparator3;
		private SaveFileDialog saveFileDialog1;
		private ToolStripMenuItem menuCloseAllChildForms;
		/// <summary>
		/// Public, so code outside this class can reach the list directly.
		/// </summary>
		public ListView listView1;
		private ColumnHeader columnHeader5;
		private ToolStripMenuItem menuReload;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem menuAppSetting;
		/// <summary>
		/// The designer starts this item checked; the constructor then applies the value stored in
		/// the registry.
		/// </summary>
		private ToolStripMenuItem menuResourceRefresh;
		private ColumnHeader columnHeader2;
		/// <summary>
		/// Image order must stay aligned with the indices returned by GetImageIndex and compared in
		/// column 0 sorting.
		/// </summary>
		private ImageList imageList1;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripMenuItem menuSelectCondition;
		private ToolStripStatusLabel toolStripStatusLabelFilePath;
		private ToolStripStatusLabel toolStripStatusLabelSelectCondition;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem menuContextProperty;
		private ToolStripStatusLabel toolStripStatusLabelPage;
		private ToolStripMenuItem menuPage;
		private ToolStripMenuItem menuPreviousPage;
		private ToolStripMenuItem menuNextPage;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripMenuItem menuEnterPage;
		private ToolStripMenuItem menu1stPage;
		private ToolStripMenuItem menuLastPage;
		/// <summary>
		/// Visible only in page control mode, as set by doShowBRGLogRecords.
		/// </summary>
		private ToolStripMenuItem menuExportNativeFormat;
	}
}
