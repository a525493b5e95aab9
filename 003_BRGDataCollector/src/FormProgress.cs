using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace BRGDataCollector
{
	/// <summary>
	/// Progress window of the collection. A worker thread writes the chosen event logs as
	/// .BRGEventlog extracts and packs them, with the chosen data folders, into the
	/// password-protected archive. The window closes itself with DialogResult OK when the archive
	/// is written, Cancel when the user cancelled, and Abort after it has shown an error.
	/// </summary>
	public class FormProgress : FormBase
	{
		/// <summary>
		/// Folder of the event log extracts, in the work folder and in the archive.
		/// </summary>
		private const string c_EventLogFolderName = "EventLog";

		private string m_OutputFilePath;
		private bool m_AppBridgeFiles;
		private bool m_AppBridgeMonitorFiles;
		private bool m_EventLog;
		private bool m_System;
		private bool m_Application;
		private int m_EventLogHours;
		private string m_Password;

		/// <summary>
		/// Set by [Cancel] on the UI thread, read by the worker thread.
		/// </summary>
		private volatile bool m_Cancel;

		public FormProgress(string inOutputFilePath, bool inAppBridgeFiles, bool inAppBridgeMonitorFiles, bool inEventLog, bool inSystem, bool inApplication, int inEventLogHours, string inPassword)
		{
			InitializeComponent();

			m_OutputFilePath = inOutputFilePath;
			m_AppBridgeFiles = inAppBridgeFiles;
			m_AppBridgeMonitorFiles = inAppBridgeMonitorFiles;
			m_EventLog = inEventLog;
			m_System = inSystem;
			m_Application = inApplication;
			m_EventLogHours = inEventLogHours;
			m_Password = inPassword;
		}

		/// <summary>
		/// The worker starts only once the window is shown, so the handle exists for its Invoke
		/// calls.
		/// </summary>
		private void FormProgress_Shown(object sender, EventArgs e)
		{
			this.Text = INIResource.ReplaceResourceString(this.Text);
			new Thread(doCollect).Start();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			m_Cancel = true;
			buttonCancel.Enabled = false;
		}

		/// <summary>
		/// Worker thread: event log extracts into a work folder under the Temp folder, then the
		/// archive. The work folder is removed at the end whatever happened.
		/// </summary>
		private void doCollect()
		{
			DialogResult l_Result = DialogResult.Cancel;
			string l_WorkFolderPath = Path.Combine(BRGEnvironments.GetTempFolderPath(), "BRGDataCollector" + GUID.GetGUID());
			try
			{
				Directory.CreateDirectory(l_WorkFolderPath);

				using (ZIPArchive l_ZIPArchive = ZIPArchive.GetZIPArchive(ZIPArchive.CompatibilityTypeCode.BridgeStandard, ZIPArchive.CompressLevelCode.Default, m_Password))
				{
					if (m_EventLog)
					{
						string l_EventLogFolderPath = Path.Combine(l_WorkFolderPath, c_EventLogFolderName);
						Directory.CreateDirectory(l_EventLogFolderPath);
						if (m_System && !doWriteEventLog("System", l_EventLogFolderPath)) return;
						if (m_Application && !doWriteEventLog("Application", l_EventLogFolderPath)) return;
						l_ZIPArchive.AddFolder(l_EventLogFolderPath);
					}

					if (m_AppBridgeFiles)
					{
						// The whole root folder except its Temp folder, which holds this work
						// folder and the archive's own temporary files.
						DirectoryInfo l_RootFolder = new DirectoryInfo(BRGEnvironments.RootFolderPath);
						string l_TempFolderPath = new DirectoryInfo(BRGEnvironments.GetTempFolderPath()).FullName;
						foreach (DirectoryInfo l_Folder in l_RootFolder.GetDirectories())
						{
							if (string.Compare(l_Folder.FullName, l_TempFolderPath, true) != 0) l_ZIPArchive.AddFolder(l_Folder);
						}
						foreach (FileInfo l_File in l_RootFolder.GetFiles())
						{
							l_ZIPArchive.AddFile(l_File);
						}
					}

					if (m_AppBridgeMonitorFiles)
					{
						l_ZIPArchive.AddFolder(INISystem.UCSRootFolderPath);
					}

					doShowProgress("Compressing...", 0, 1);
					l_ZIPArchive.ZIPEntryEvent = doZIPEntry;
					// SaveAs is false when the user cancelled during compression.
					if (l_ZIPArchive.SaveAs(m_OutputFilePath)) l_Result = DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				l_Result = DialogResult.Abort;
				Invoke(new MethodInvoker(() => ExceptionMessage(ex)));
			}
			finally
			{
				try
				{
					if (Directory.Exists(l_WorkFolderPath)) FileControl.DeleteFolder(l_WorkFolderPath);
				}
				catch (Exception)
				{
					// A work folder left behind under Temp does no harm.
				}
				Invoke(new MethodInvoker(() => { this.DialogResult = l_Result; this.Close(); }));
			}
		}

		/// <summary>
		/// Writes the entries of the last m_EventLogHours hours of one event log to
		/// &lt;folder&gt;/&lt;log name&gt;.BRGEventlog. Returns false when the user cancelled.
		/// </summary>
		private bool doWriteEventLog(string inLogName, string inFolderPath)
		{
			DateTime l_FromTime = DateTime.Now.AddHours(-m_EventLogHours);

			using (EventLog l_EventLog = new EventLog(inLogName))
			using (EventLogTextWriter l_EventLogTextWriter = new EventLogTextWriter(Path.Combine(inFolderPath, inLogName + EventLogTextWriter.BridgeLogExtension)))
			{
				EventLogEntryCollection l_Entries = l_EventLog.Entries;
				int l_Count = l_Entries.Count;
				for (int l_Index = 0; l_Index < l_Count; l_Index++)
				{
					if (m_Cancel) return false;
					if (l_Index % 100 == 0) doShowProgress(inLogName + " event log...", l_Index, l_Count);

					EventLogEntry l_Entry = l_Entries[l_Index];
					if (l_Entry.TimeGenerated >= l_FromTime) l_EventLogTextWriter.WriteEventLog(new EventLogData(inLogName, l_Entry));
				}
			}
			return !m_Cancel;
		}

		/// <summary>
		/// Progress of the compression, one call per block written; a cancel stops the save.
		/// </summary>
		private void doZIPEntry(object sender, ZIPEntryEventArgs e)
		{
			doShowProgress("Compressing " + e.EntryZIPLocation, e.EntriesNumber, e.EntriesTotal);
			e.Cancel = m_Cancel;
		}

		private void doShowProgress(string inText, int inValue, int inMaximum)
		{
			BeginInvoke(new MethodInvoker(() =>
			{
				labelProgress.Text = inText;
				progressBar1.Maximum = Math.Max(inMaximum, 1);
				progressBar1.Value = Math.Min(Math.Max(inValue, 0), progressBar1.Maximum);
			}));
		}

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelProgress;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button buttonCancel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelProgress = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// labelProgress
			//
			this.labelProgress.AutoEllipsis = true;
			this.labelProgress.Location = new System.Drawing.Point(12, 12);
			this.labelProgress.Name = "labelProgress";
			this.labelProgress.Size = new System.Drawing.Size(360, 16);
			this.labelProgress.TabIndex = 0;
			this.labelProgress.Text = "Initializing...";
			//
			// progressBar1
			//
			this.progressBar1.Location = new System.Drawing.Point(12, 34);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(360, 20);
			this.progressBar1.TabIndex = 1;
			//
			// buttonCancel
			//
			this.buttonCancel.Location = new System.Drawing.Point(154, 64);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			//
			// FormProgress
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(384, 96);
			this.ControlBox = false;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.labelProgress);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormProgress";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "App Bridge Support Data Collector";
			this.Shown += new System.EventHandler(this.FormProgress_Shown);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
