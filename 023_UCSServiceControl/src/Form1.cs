/*
 * Main window of a control panel for four Windows services: Leading, Watch, Agent and Condition. A
 * 500 ms timer calls RefreshService, which reads each service's status from the shared
 * ServiceControl and redraws its group box, icon, status label and Start/Stop menu items. Service
 * handlers first call WaitRefresh to pause the timer, then act through ServiceControl, and
 * re-enable the timer in their finally block. Starting Watch, Agent or Condition always starts
 * Leading first. Other handlers open settings dialogs, run the setup wizard, or import and export
 * the INI settings. An import backs up the INI folder first, restores it if the import fails, and
 * relaunches the program if it succeeds.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using static lorrevia.com.Bridge.Common.NTService;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Watch;
using lorrevia.com.UCS.Resource;
using lorrevia.com.UCS.WebGate;
using lorrevia.com.UCS.Azure;

namespace UCSServiceControl
{
    public partial class Form1 : FormBase
	{
		/// <summary>
		/// Created once in the constructor before the first RefreshService. Every status check in
		/// this form reads through it, so nothing here may run before it is assigned.
		/// </summary>
		private ServiceControl m_ServiceControl = null;
		/// <summary>
		/// True only while timer1_Tick is running RefreshService. WaitRefresh polls it so that a
		/// service operation does not overlap a timer refresh.
		/// </summary>
		private bool m_RefreshingService = false;
		/// <summary>
		/// Builds the menus, applies the owner-only hiding, takes a first service snapshot and sets
		/// menu visibility while Form0 is on screen. The polling timer starts only after all of
		/// this, so the first tick always finds m_ServiceControl set.
		/// </summary>
		public Form1() : base(UCSEnvironments.SystemCD, new UCSResource(System.Reflection.Assembly.GetExecutingAssembly()))
		{
			// Form0 is shown and refreshed before the slower setup below, and the using block
			// disposes it once it is closed.
			using (Form0 Form0Object = new Form0())
			{
				this.InitializeComponent();
				Form0Object.Show();
				Form0Object.Refresh();
				//----------
				if (!INIAgentENV.IsUCSOwner)
				{
					// On a node that is not the UCS owner, the Central Unit Functions, Trouble
					// Action and Slave Info items are disabled and hidden. Nothing later in this
					// form shows them again.
					this.menuSettingConditionDBMonitor.Enabled = false;
					this.menuSettingConditionDBMonitor.Visible = false;
					//----------
					this.menuSettingConditionTroubleAction.Enabled = false;
					this.menuSettingConditionTroubleAction.Visible = false;
					//----------
					this.menuSeparatorSettingSlaveInfo.Visible = false;
					this.menuSettingSlave.Enabled = false;
					this.menuSettingSlave.Visible = false;
				}
				//----------
				this.m_ServiceControl = new ServiceControl(this);
				// Must follow the ServiceControl construction, because RefreshService reads every
				// service through m_ServiceControl.
				this.RefreshService();
				using (WizardObject WizardObjectObject = new WizardObject())
				{
					this.RefreshMenu(WizardObjectObject);
				}
				//----------
				System.Threading.Thread.Sleep(500);
				// The 500 ms sleep before this keeps Form0 on screen for at least that long, even
				// when setup finishes at once.
				Form0Object.Close();
			}
			// Enabled here rather than in the designer, so ticks begin only once construction is
			// complete.
			this.timer1.Enabled = true;
		}

		/// <summary>
		/// Called by the timer and before and after each service action. It first refreshes
		/// ServiceControl's view, then updates the four service panels, then derives the All
		/// Services Start and Stop state.
		/// </summary>
		public void RefreshService()
		{
			this.m_ServiceControl.RefreshService();
			//----------
			doRefreshService(this.groupLeading, this.m_ServiceControl.UCSLeadingService, this.menuServiceLeading, this.menuServiceLeadingStart, this.menuServiceLeadingStop, this.picLeading, this.labelLeadingStatus);
			doRefreshService(this.groupWatch, this.m_ServiceControl.UCSWatchService, this.menuServiceWatch, this.menuServiceWatchStart, this.menuServiceWatchStop, this.picWatch, this.labelWatchStatus);
			doRefreshService(this.groupAgent, this.m_ServiceControl.UCSAgentService, this.menuServiceAgent, this.menuServiceAgentStart, this.menuServiceAgentStop, this.picAgent, this.labelAgentStatus);
			doRefreshService(this.groupCondition, this.m_ServiceControl.UCSConditionService, this.menuServiceCondition, this.menuServiceConditionStart, this.menuServiceConditionStop, this.picCondition, this.labelConditionStatus);
			//----------
			bool StartEnabled = false;
			// All Start is enabled if any service is Stopped, and All Stop is enabled if any
			// service is Running. For example, Leading Running, Watch Stopped, Agent StartPending
			// and Condition Running enable both items. If all four are StartPending, both items
			// stay disabled.
			bool StopEnabled = false;
			//----------
			if (this.m_ServiceControl.UCSLeadingService.Status == NTServiceStatus.Running)
			{
				StopEnabled = true;
			}
			else if (this.m_ServiceControl.UCSLeadingService.Status == NTServiceStatus.Stopped)
			{
				StartEnabled = true;
			}
			//----------
			if (this.m_ServiceControl.UCSWatchService.Status == NTServiceStatus.Running)
			{
				StopEnabled = true;
			}
			else if (this.m_ServiceControl.UCSWatchService.Status == NTServiceStatus.Stopped)
			{
				StartEnabled = true;
			}
			//----------
			if (this.m_ServiceControl.UCSAgentService.Status == NTServiceStatus.Running)
			{
				StopEnabled = true;
			}
			else if (this.m_ServiceControl.UCSAgentService.Status == NTServiceStatus.Stopped)
			{
				StartEnabled = true;
			}
			//----------
			if (this.m_ServiceControl.UCSConditionService.Status == NTServiceStatus.Running)
			{
				StopEnabled = true;
			}
			else if (this.m_ServiceControl.UCSConditionService.Status == NTServiceStatus.Stopped)
			{
				StartEnabled = true;
			}
			//----------
			this.menuServiceAllStart.Enabled = StartEnabled;
			// Updated only on owner nodes. On other nodes RefreshMenu has already disabled and
			// hidden Start (Limited), and this keeps it that way.
			if (INIAgentENV.IsUCSOwner)
			{
				this.menuServiceAllStart_Limited.Enabled = StartEnabled;
			}
			this.menuServiceAllStop.Enabled = StopEnabled;
		}

		/// <summary>
		/// Returns false when the service object is null. In that case the whole panel and its
		/// submenu are disabled, the icon is hidden and the status text is cleared. Otherwise it
		/// returns true after showing the status text and the matching icon.
		/// </summary>
		private bool doRefreshService(GroupBox inGroup, NTService inService, ToolStripMenuItem inmenuService, ToolStripMenuItem inmenuStart, ToolStripMenuItem inmenuStop, PictureBox inPicture, Label inLabelStatus)
		{
			if (inService == null)
			{
				inmenuService.Enabled = false;
				inmenuStart.Enabled = false;
				inmenuStop.Enabled = false;
				inLabelStatus.Text = string.Empty;
				inPicture.Visible = false;
				inGroup.Enabled = false;
				//----------
				return false;
			}
			//----------
			inmenuService.Enabled = true;
			// Re-enables a panel that an earlier null service had disabled, so a service that
			// appears later is picked up on the next tick.
			inmenuService.Visible = true;
			inLabelStatus.Text = inService.Status.ToString();
			inPicture.Visible = true;
			inGroup.Enabled = true;

			//----------
			if (inService.Status == NTServiceStatus.Running)
			{
				inmenuStart.Enabled = false;
				inmenuStop.Enabled = true;
				//----------
				inPicture.Image = Properties.Resources.Running2;
			}
			else if (inService.Status == NTServiceStatus.Stopped)
			{
				inmenuStart.Enabled = true;
				inmenuStop.Enabled = false;
				//----------
				inPicture.Image = Properties.Resources.stop2;
			}
			else if (inService.Status == NTServiceStatus.StartPending)
			{
				inmenuStart.Enabled = false;
				inmenuStop.Enabled = false;
				//----------
				inPicture.Image = Properties.Resources.Pending2;
			}
			else
			{
				// Any status other than Running, Stopped or StartPending disables both Start and
				// Stop and shows PendingB2, so the user cannot act while the service is changing
				// state.
				inmenuStart.Enabled = false;
				inmenuStop.Enabled = false;
				//----------
				inPicture.Image = Properties.Resources.PendingB2;
			}
			return true;
		}

		/// <summary>
		/// Sets which menu items are visible from INIAgentENV flags. It runs at startup and again
		/// after a wizard save, so changes made in the wizard show up without a restart.
		/// </summary>
		private void RefreshMenu(WizardObject inWizardObject)
		{
			//----------
			if (INIAgentENV.UsePing)
			{
				this.menuSettingWatchPing.Enabled = true;
				this.menuSettingWatchPing.Visible = true;
				// The Slave variant of each watch item (Ping, Http, TCP Port) is shown only to
				// non-owner nodes, and only when that watch feature is on. Its separator follows
				// the feature flag alone.
				if (INIAgentENV.IsUCSOwner)
				{
					this.menuSettingWatchPingSlave.Enabled = false;
					this.menuSettingWatchPingSlave.Visible = false;
				}
				else
				{
					this.menuSettingWatchPingSlave.Enabled = true;
					this.menuSettingWatchPingSlave.Visible = true;
				}
				this.menuSeparatorSettingWatchPing.Visible = true;
			}
			else
			{
				this.menuSettingWatchPing.Enabled = false;
				this.menuSettingWatchPing.Visible = false;
				this.menuSettingWatchPingSlave.Enabled = false;
				this.menuSettingWatchPingSlave.Visible = false;
				this.menuSeparatorSettingWatchPing.Visible = false;
			}
			//----------
			if (INIAgentENV.UseHttp)
			{
				this.menuSettingWatchHttp.Enabled = true;
				this.menuSettingWatchHttp.Visible = true;

				this.menuSettingWatchHttpProxy.Enabled = true;
				this.menuSettingWatchHttpProxy.Visible = true;

				if (INIAgentENV.IsUCSOwner)
				{
					this.menuSettingWatchHttpSlave.Enabled = false;
					this.menuSettingWatchHttpSlave.Visible = false;
				}
				else
				{
					this.menuSettingWatchHttpSlave.Enabled = true;
					this.menuSettingWatchHttpSlave.Visible = true;
				}
				this.menuSeparatorSettingWatchHttp.Visible = true;
			}
			else
			{
				this.menuSettingWatchHttp.Enabled = false;
				this.menuSettingWatchHttp.Visible = false;
				this.menuSettingWatchHttpProxy.Enabled = false;
				this.menuSettingWatchHttpProxy.Visible = false;
				this.menuSettingWatchHttpSlave.Enabled = false;
				this.menuSettingWatchHttpSlave.Visible = false;
				this.menuSeparatorSettingWatchHttp.Visible = false;
			}
			//----------
			if (INIAgentENV.UseTCPPort)
			{
				this.menuSettingWatchTCPPort.Enabled = true;
				this.menuSettingWatchTCPPort.Visible = true;
				if (INIAgentENV.IsUCSOwner)
				{
					this.menuSettingWatchTCPPortSlave.Enabled = false;
					this.menuSettingWatchTCPPortSlave.Visible = false;
				}
				else
				{
					this.menuSettingWatchTCPPortSlave.Enabled = true;
					this.menuSettingWatchTCPPortSlave.Visible = true;
				}
				this.menuSeparatorSettingWatchTCPPort.Visible = true;
			}
			else
			{
				this.menuSettingWatchTCPPort.Enabled = false;
				this.menuSettingWatchTCPPort.Visible = false;
				this.menuSettingWatchTCPPortSlave.Enabled = false;
				this.menuSettingWatchTCPPortSlave.Visible = false;
				this.menuSeparatorSettingWatchTCPPort.Visible = false;
			}
			//----------
			this.menuSettingWatchEventLog.Enabled = true;
			// These seven watch items are enabled here in every case. Their Visible property is
			// never changed by this form.
			this.menuSettingWatchTextLog.Enabled = true;
			this.menuSettingWatchService.Enabled = true;
			this.menuSettingWatchProcess.Enabled = true;
			this.menuSettingWatchCPU.Enabled = true;
			this.menuSettingWatchDiskBusy.Enabled = true;
			this.menuSettingWatchDiskSpace.Enabled = true;
			//----------
			if (INIAgentENV.UseCustomWatch)
			{
				this.menuSeparatorPerformanceMonitor.Visible = true;
				this.menuSettingWatchPerformanceMonitor.Enabled = true;
				this.menuSettingWatchPerformanceMonitor.Visible = true;
			}
			else
			{
				this.menuSeparatorPerformanceMonitor.Visible = false;
				this.menuSettingWatchPerformanceMonitor.Enabled = false;
				this.menuSettingWatchPerformanceMonitor.Visible = false;
			}
			//----------
			bool EnableExportSetting2Cloud = INIAgentENV.IsMultiInstanceNode;
			//----------
			if (INIAgentENV.UseIntelligence)
			{
				// With UseIntelligence on, all import and export items are disabled. Otherwise
				// import, export and export-to-file are enabled, and export-to-cloud also needs
				// IsMultiInstanceNode.
				this.menuImportSetting.Enabled = false;
				this.menuExportSetting.Enabled = false;
				this.menuExportSetting2File.Enabled = false;
				this.menuExportSetting2Cloud.Enabled = false;
			}
			else
			{
				this.menuImportSetting.Enabled = true;
				this.menuExportSetting.Enabled = true;
				this.menuExportSetting2File.Enabled = true;
				if (EnableExportSetting2Cloud)
				{
					this.menuExportSetting2Cloud.Enabled = true;
				}
				else
				{
					this.menuExportSetting2Cloud.Enabled = false;
				}
			}
			//----------
			this.menuImportSetting.Visible = this.menuImportSetting.Enabled;
			// Visibility copies the Enabled state just set, so disabled entries disappear instead
			// of showing greyed. For example, with UseIntelligence off and IsMultiInstanceNode
			// off, "to Cloud..." and the separator above "to File..." are hidden.
			this.menuExportSetting.Visible = this.menuExportSetting.Enabled;
			this.menuExportSetting2File.Visible = this.menuExportSetting2File.Enabled;
			this.menuExportSetting2Cloud.Visible = this.menuExportSetting2Cloud.Enabled;
			this.menuSeparatorExportSetting.Visible = this.menuExportSetting.Enabled;
			this.menuSeparatorExportSetting2Cloud.Visible = this.menuExportSetting2Cloud.Enabled;
			//----------
			if (INIAgentENV.IsMultiInstanceNode)
			{
				this.menuSettingLeadingStartupOption.Enabled = true;
				this.menuSettingLeadingStartupOption.Visible = true;
			}
			else
			{
				this.menuSettingLeadingStartupOption.Enabled = false;
				this.menuSettingLeadingStartupOption.Visible = false;
			}
			//----------
			this.menuServiceAllStart_Limited.Enabled = INIAgentENV.IsUCSOwner;
			// Start (Limited) exists only for owner nodes. RefreshService relies on this when it
			// skips the item on other nodes.
			this.menuServiceAllStart_Limited.Visible = INIAgentENV.IsUCSOwner;
		}

		/// <summary>
		/// Runs once the window is first visible, so dialogs opened here have a visible owner.
		/// </summary>
		private void Form1_Shown(object sender, EventArgs e)
		{
			// An empty OwnerCD starts the wizard at once. If the wizard fails or is cancelled, the
			// window closes before any proxy prompt.
			if (INIAgentENV.OwnerCD.Length == 0)
			{
				if (!this.WizardStart())
				{
					this.Close();
					return;
				}
				// The wizard has closed the panel itself (1001: the agent kind changed).
				if (this.IsDisposed) return;
			}
			//----------
			INIWebProxy WebProxyObject = new INIWebProxy();
			// When no web proxy INI file exists, the user is asked whether to set one up now.
			if (!WebProxyObject.ExitsINIFile)
			{
				DialogResult dr = this.ResultMessage(MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, 1050);
				if (dr == DialogResult.Yes)
				{
					this.doShowFormWebProxyInfo();
				}
				//----------
				WebProxyObject.Reload();
				// Reload picks up anything the proxy dialog wrote. If the file is still missing,
				// for example because the user answered No, nothing is saved here and this method
				// will ask again on the next start.
				if (WebProxyObject.ExitsINIFile)
				{
					WebProxyObject.Save();
				}
			}
		}

		/// <summary>
		/// The 500 ms tick set in the designer. The flag is cleared in finally so that an exception
		/// shown by ExceptionMessage cannot leave WaitRefresh waiting forever.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			this.m_RefreshingService = true;
			try
			{
				this.RefreshService();
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.m_RefreshingService = false;
			}
		}

		/// <summary>
		/// Stops the timer and then waits in 500 ms steps until no tick is inside RefreshService.
		/// Callers must set timer1.Enabled back to true themselves; every service handler does this
		/// in its finally block.
		/// </summary>
		private void WaitRefresh()
		{
			this.timer1.Enabled = false;
			// Refresh repaints the form on each pass. The loop ends at once when the flag is
			// already false, which is the usual case.
			do
			{
				this.Refresh();
				//----------
				if (this.m_RefreshingService == false) break;
				System.Threading.Thread.Sleep(500);
			} while (true);
		}

		/// <summary>
		/// Starts UCSEventTester.exe from the UCSEventTester subfolder of the program folder, with
		/// no arguments. Failures to start it go to ExceptionMessage.
		/// </summary>
		private void menuTestingWriteEventLog_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				string AppGuideName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UCSEventTester", "UCSEventTester.exe");
				ProcessControl.CreateProcess(AppGuideName, string.Empty);
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		private void menuExit_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				this.Close();
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Refreshes the status first so ServiceControl acts on current state, then starts every
		/// service in non-limited mode. Message 1049 is shown when StartAllServices returns false.
		/// </summary>
		private void menuServiceAllStart_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				this.WaitRefresh();
				this.RefreshService();
				// The flag is the only difference from the Limited handler below, which passes
				// true.
				bool result = this.m_ServiceControl.StartAllServices(false);
				if (!result)
				{
					this.ErrorMessage(1049);
				}
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.timer1.Enabled = true;
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Same sequence as Start, but passes true to StartAllServices. Only owner nodes can see or
		/// use this item.
		/// </summary>
		private void menuServiceAllStart_Limited_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				this.WaitRefresh();
				this.RefreshService();
				bool result = this.m_ServiceControl.StartAllServices(true);
				if (!result)
				{
					this.ErrorMessage(1049);
				}
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.timer1.Enabled = true;
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Handles both All Services &gt; Stop and Leading Service &gt; Stop, because the designer
		/// wires both items to this method.
		/// </summary>
		private void menuServiceAllStop_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				this.WaitRefresh();
				this.RefreshService();
				//----------
				bool StoppedLeadingService;
				bool StoppedWatchService;
				bool StoppedAgentService;
				bool StoppedConditionService;
				// The out flags report which services this call actually stopped. Only the Agent
				// and Condition flags go on to the pending-work check.
				this.m_ServiceControl.StopAllServices(out StoppedLeadingService, out StoppedWatchService, out StoppedAgentService, out StoppedConditionService);
				//----------
				this.doCheckWorkInProgress4StopService(StoppedAgentService, StoppedConditionService);
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.timer1.Enabled = true;
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// The result of StartLeadingService is not checked. The RefreshService afterwards updates
		/// the panels either way.
		/// </summary>
		private void menuServiceLeadingStart_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				this.WaitRefresh();
				this.RefreshService();
				this.m_ServiceControl.StartLeadingService(false);
				this.RefreshService();
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.timer1.Enabled = true;
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Leading is started first. If that fails, Watch is not attempted.
		/// </summary>
		private void menuServiceWatchStart_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				this.WaitRefresh();
				this.RefreshService();
				bool result = this.m_ServiceControl.StartLeadingService(false);
				// This return still passes through finally, so the timer restarts and the cursor
				// is reset.
				if (!result) return;
				this.RefreshService();
				this.m_ServiceControl.StartWatchService(false);
				this.RefreshService();
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.timer1.Enabled = true;
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Stops only the Watch service. Unlike the Agent and Condition stop handlers, no
		/// pending-work check follows.
		/// </summary>
		private void menuServiceWatchStop_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				this.WaitRefresh();
				this.RefreshService();
				this.m_ServiceControl.StopWatchService();
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.timer1.Enabled = true;
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Like Watch start: Leading must start successfully before the Agent service is started.
		/// </summary>
		private void menuServiceAgentStart_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				this.WaitRefresh();
				this.RefreshService();
				if (!this.m_ServiceControl.StartLeadingService(false)) return;
				this.RefreshService();
				this.m_ServiceControl.StartAgentService();
				this.RefreshService();
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.timer1.Enabled = true;
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// The pending-work check runs only when the stop succeeded, and it counts monitor work
		/// only, since the Condition flag passed is false.
		/// </summary>
		private void menuServiceAgentStop_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				this.WaitRefresh();
				this.RefreshService();
				bool result = this.m_ServiceControl.StopAgentService();
				if (result)
				{
					this.doCheckWorkInProgress4StopService(true, false);
				}
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.timer1.Enabled = true;
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Leading must start successfully before the Condition service is started with a false
		/// argument.
		/// </summary>
		private void menuServiceConditionStart_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				this.WaitRefresh();
				this.RefreshService();
				if (!this.m_ServiceControl.StartLeadingService(false)) return;
				this.RefreshService();
				this.m_ServiceControl.StartConditionService(false);
				this.RefreshService();
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.timer1.Enabled = true;
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// On a successful stop, it checks the Condition-side queues (mail, webhook, statistics)
		/// but not monitor work.
		/// </summary>
		private void menuServiceConditionStop_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				this.WaitRefresh();
				this.RefreshService();
				bool result = this.m_ServiceControl.StopConditionService();
				if (result)
				{
					this.doCheckWorkInProgress4StopService(false, true);
				}
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.timer1.Enabled = true;
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Set by doWizard to the WizardObject created for the current run and reachable through
		/// the property below. The method's own page 20 branch writes through that property.
		/// </summary>
		private WizardObject m_WizardObject = null;
		public WizardObject WizardObject
		{
			get { return this.m_WizardObject; }
		}

		/// <summary>
		/// Its bool result is dropped here. Only Form1_Shown acts on a failed wizard.
		/// </summary>
		private void menuWizard_Click(object sender, EventArgs e)
		{
			this.WizardStart();
		}

		/// <summary>
		/// Every service is stopped before the wizard runs, and the timer is re-enabled in finally.
		/// Returns false if the user cancels the stop prompt, cancels the wizard, or an exception
		/// occurs.
		/// </summary>
		private bool WizardStart()
		{
			this.SetCursorWait();
			try
			{
				this.WaitRefresh();
				bool StopLeadingService;
				bool StopWatchService;
				bool StopAgentService;
				bool StopConditionService;
				// The four stop flags are filled but not read here. Only the true/false result
				// decides whether the wizard goes ahead.
				bool result = this.CheckServiceStopped(out StopLeadingService, out StopWatchService, out StopAgentService, out StopConditionService);
				if (!result) return false;
				//----------
				bool OwnerNodeChanged;
				result = this.doWizard(out OwnerNodeChanged);
				if (result)
				{
					// When the out value is true, the form shows message 1001 and closes itself.
					// Form1_Shown then sees IsDisposed and returns.
					if (OwnerNodeChanged)
					{
						this.InformationMessage(1001);
						this.Close();
					}
					else
					{
						this.InformationMessage(1002);
					}
				}
				return result;
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
				return false;
			}
			finally
			{
				this.timer1.Enabled = true;
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Always calls StopAllServices unless the user cancels. The confirmation prompt appears
		/// only when Leading is Running, so if Leading is stopped but another service is running,
		/// the stop happens without asking.
		/// </summary>
		private bool CheckServiceStopped(out bool outStopLeadingService, out bool outStopWatchService, out bool outStopAgentService, out bool outStopConditionService)
		{
			outStopLeadingService = false;
			outStopWatchService = false;
			outStopAgentService = false;
			outStopConditionService = false;
			//----------
			if (this.m_ServiceControl.UCSLeadingService.Status == NTServiceStatus.Running)
			{
				DialogResult dr = this.ResultMessage(MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, 1003);
				if (dr == DialogResult.Cancel) return false;
			}
			//----------
			this.m_ServiceControl.StopAllServices(out outStopLeadingService, out outStopWatchService, out outStopAgentService, out outStopConditionService);
			//----------
			this.RefreshService();
			return true;
		}

        /// <summary>
        /// A page state machine. CurrentPage picks the dialog to show, and StartAgentService
        /// records the direction of travel: true after Next, false after Previous. Pages with
        /// nothing to show use that flag to pass straight on in the same direction.
        /// </summary>
        private bool doWizard(out bool outRestart)
		{
			outRestart = false;
			//----------
			bool StartAgentService = false;
			//----------
			using (WizardObject WizardObjectObject = new WizardObject())
			{
				this.m_WizardObject = WizardObjectObject;
				//----------
				int CurrentPage = 0;
				// Declared outside the loop because the code after the loop reads its Next flag.
				// The loop can only exit through the page 99 break, so it is always assigned by
				// then.
				FormWizard99 FormWizard99Object;
				// Forward paths: outside a central unit 0→10→20→94→99, with pages 20 and 94
				// possibly showing no dialog. In a central unit the path is 0→1→10→20→94→99.
				// Closing any page without Previous or Next returns false, and the using block
				// disposes the WizardObject.
				while (true)
				{
					this.Refresh();
					// Next goes to page 1 in a central unit and to page 10 otherwise. Leaving this
					// page any other way ends the wizard.
					if (CurrentPage == 0)
					{
						FormWizard00 FormWizard00Object = new FormWizard00(this);
						FormWizard00Object.ShowDialog(this);
						if (FormWizard00Object.Next)
						{
							if (INIResource.InCentralUnit)
							{
								CurrentPage = 1;
							}
							else
							{
								CurrentPage = 10;
							}
							StartAgentService = true;
							continue;
						}
						return false;
					}

					// Page 1 is reached only in a central unit. Previous returns to page 0.
					if (CurrentPage == 1)
					{
						FormWizard01 FormWizard01Object = new FormWizard01();
						FormWizard01Object.ShowDialog(this);
						if (FormWizard01Object.Previous)
						{
							CurrentPage = 0;
							StartAgentService = false;
							continue;
						}
						if (FormWizard01Object.Next)
						{
							CurrentPage = 10;
							StartAgentService = true;
							continue;
						}
						return false;
					}

					// Previous goes back to page 1 or page 0, by the same InCentralUnit test page
					// 0 used on the way in.
					if (CurrentPage == 10)
					{
						FormWizard10 FormWizard10Object = new FormWizard10(this);
						FormWizard10Object.ShowDialog(this);
						if (FormWizard10Object.Previous)
						{
							if (INIResource.InCentralUnit)
							{
								CurrentPage = 1;
							}
							else
							{
								CurrentPage = 0;
							}
							StartAgentService = false;
							continue;
						}
						if (FormWizard10Object.Next)
						{
							CurrentPage = 20;
							StartAgentService = true;
							continue;
						}
						return false;
					}

					// The dialog appears only with UseIntelligence. Otherwise defaults are written
					// and the page is skipped in the current direction: from page 10 going forward
					// it moves to 94, and from page 94 going back it returns to 10.
					if (CurrentPage == 20)
					{
						if (INIAgentENV.UseIntelligence)
						{
							FormWizard20 FormWizard20Object = new FormWizard20(this);
							FormWizard20Object.ShowDialog(this);
							if (FormWizard20Object.Previous)
							{
								StartAgentService = false;
							}
							else if (FormWizard20Object.Next)
							{
								StartAgentService = true;
							}
							else
							{
								return false;
							}
						}
						else
						{
							// The non-Intelligence defaults: web agent on, another and
							// intelligence off, statistics and DB monitor off.
							this.WizardObject.INIAgentSRV.EnableWebAgent = true;
							this.WizardObject.INIAgentSRV.EnableAnother = false;
							this.WizardObject.INIAgentSRV.EnableIntelligence = false;
							INIConditionSRV.INIInstance.UseStatistics = false;
							INIConditionSRV.INIInstance.UseDBMonitor = false;
						}
						// In the UseIntelligence branch, Previous (false) goes to page 10 and Next
						// (true) goes to page 94.
						if (StartAgentService)
						{
							CurrentPage = 94;
						}
						else
						{
							CurrentPage = 10;
						}
						continue;
					}

					// The dialog appears only in a central unit. Elsewhere UseSMTP is forced off,
					// and the page passes on to 99 or back to 20 by direction.
					if (CurrentPage == 94)
					{
						if (INIResource.InCentralUnit)
						{
							FormWizard94 FormWizard94Object = new FormWizard94(this);
							FormWizard94Object.ShowDialog(this);
							if (FormWizard94Object.Previous)
							{
								CurrentPage = 20;
								StartAgentService = false;
								continue;
							}
							if (FormWizard94Object.Next)
							{
								CurrentPage = 99;
								StartAgentService = true;
								continue;
							}
							return false;
						}
						INIConditionSRV.INIInstance.UseSMTP = false;
						if (StartAgentService)
						{
							CurrentPage = 99;
						}
						else
						{
							CurrentPage = 20;
						}
						continue;
					}

					// Any CurrentPage without its own branch, which in practice is 99, shows the
					// last page. Previous returns to 94, and anything else leaves the loop.
					FormWizard99Object = new FormWizard99(this);
					FormWizard99Object.ShowDialog(this);
					if (!FormWizard99Object.Previous) break;
					CurrentPage = 94;
					StartAgentService = false;
				}

				//----------
				if (!FormWizard99Object.Next) return false;
				// The out value becomes true if any of the three agent flags reports a change,
				// which tells WizardStart to close the form.
				if (m_WizardObject.INIAgentSRV.UpdateEnebleWebAgent) outRestart = true;
				if (m_WizardObject.INIAgentSRV.UpdatedEnableAnother) outRestart = true;
				if (m_WizardObject.INIAgentSRV.UpdatedEnableIntelligence) outRestart = true;

                //----------
                m_WizardObject.Save();
                // Saving comes first, then the menus are rebuilt from the INIAgentENV flags the
                // wizard may have changed.
                this.RefreshMenu(m_WizardObject);
            }
			return true;
		}

		/// <summary>
		/// Only an OK result shows the completion text. Its wording depends on whether the Watch
		/// service is running.
		/// </summary>
		private void menuSettingWatchTextLog_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				Form5 Form5Object = new Form5();
				DialogResult dr = Form5Object.ShowDialog(this);
				if (dr == DialogResult.OK)
				{
					this.ShowCompleteMessageUnderWatchService(1006);
				}
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Any result other than Cancel saves. Cancel reloads INIWatchSRV_EventLog, dropping
		/// unsaved edits the dialog made there.
		/// </summary>
		private void menuSettingWatchEventLog_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				FormEventLog FormEventLogObject = new FormEventLog();
                //----------
                DialogResult dr = FormEventLogObject.ShowDialog(this);
				if (dr == DialogResult.Cancel)
				{
					INIWatchSRV_EventLog.Reload();
					return;
				}
				INIWatchSRV_EventLog.Save();
				this.ShowCompleteMessageUnderWatchService(1005);
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Form6 is shared by the Ping, Http and TCP Port handlers. Each passes its own watch INI
		/// object and shows its own completion message on OK.
		/// </summary>
		private void menuSettingWatchPing_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				INIPingWatch INIPingWatchObject = new INIPingWatch();
				Form6 Form6Object = new Form6(INIPingWatchObject);
				DialogResult dr = Form6Object.ShowDialog(this);
				if (dr == DialogResult.OK)
				{
					this.InformationMessage(1008);
				}
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Slave settings are read from the Watch service INI file under the section key "Ping".
		/// The Http and TCP Port variants below differ only in that key, the window title and the
		/// message.
		/// </summary>
		private void menuSettingWatchPingSlave_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				INIWatchSRV INIWatchSRVObject = new INIWatchSRV();
				INISlaveInfo_Common INISlaveInfoObject = new INISlaveInfo_Common(UCSEnvironments.SystemCD, INIWatchSRVObject.INIFile, "Ping");
				FormA FormAObject = new FormA("Ping Watch Slave Settings", INISlaveInfoObject);
				DialogResult dr = FormAObject.ShowDialog(this);
				if (dr == DialogResult.Cancel) return;
				this.ShowCompleteMessageUnderWatchService(1009);
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		private void menuSettingWatchHttp_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				INIHttpWatch INIHttpWatchObject = new INIHttpWatch();
				Form6 Form6Object = new Form6(INIHttpWatchObject);
				DialogResult dr = Form6Object.ShowDialog(this);
				if (dr == DialogResult.OK)
				{
					this.InformationMessage(1027);
				}
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Edits the proxy used by HTTP watching, which is kept apart from the general proxy in
		/// doShowFormWebProxyInfo.
		/// </summary>
		private void menuSettingWatchHttpProxy_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
                WebProxyInfo_HttpWatch WebProxyInfo_HttpWatchObject = new WebProxyInfo_HttpWatch();
				FormWebProxyInfo FormWebProxyInfoObject = new FormWebProxyInfo(WebProxyInfo_HttpWatchObject);
				DialogResult dr = FormWebProxyInfoObject.ShowDialog(this);
				if (dr == DialogResult.OK)
				{
					this.ShowCompleteMessageUnderWatchService(5002);
				}
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		private void menuSettingWatchHttpSlave_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				INIWatchSRV INIWatchSRVObject = new INIWatchSRV();
				INISlaveInfo_Common INISlaveInfoObject = new INISlaveInfo_Common(UCSEnvironments.SystemCD, INIWatchSRVObject.INIFile, "Http");
				FormA FormAObject = new FormA("Http Watch Slave Settings", INISlaveInfoObject);
				DialogResult dr = FormAObject.ShowDialog(this);
				if (dr == DialogResult.Cancel) return;
				this.ShowCompleteMessageUnderWatchService(1041);
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		private void menuSettingWatchTCPPort_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				INITCPPortWatch INITCPPortWatchObject = new INITCPPortWatch();
				Form6 Form6Object = new Form6(INITCPPortWatchObject);
				DialogResult dr = Form6Object.ShowDialog(this);
				if (dr == DialogResult.OK)
				{
					this.InformationMessage(1051);
				}
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		private void menuSettingWatchTCPPortSlave_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				INIWatchSRV INIWatchSRVObject = new INIWatchSRV();
				INISlaveInfo_Common INISlaveInfoObject = new INISlaveInfo_Common(UCSEnvironments.SystemCD, INIWatchSRVObject.INIFile, "TCPPort");
				FormA FormAObject = new FormA("TCP Port Watch Slave Settings", INISlaveInfoObject);
				DialogResult dr = FormAObject.ShowDialog(this);
				if (dr == DialogResult.Cancel) return;
				this.ShowCompleteMessageUnderWatchService(1052);
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		private void menuSettingWatchService_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				Form3 Form3Object = new Form3();
				DialogResult dr = Form3Object.ShowDialog(this);
				if (dr == DialogResult.OK)
				{
					this.InformationMessage(1010);
				}
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		private void menuSettingWatchProcess_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				Form8 Form8Object = new Form8();
				DialogResult dr = Form8Object.ShowDialog(this);
				if (dr == DialogResult.OK)
				{
					this.InformationMessage(1011);
				}
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// All three SQL Server handlers first make sure the SQL Server watch task is installed.
		/// They then open FormE with the host type (None, Azure or AmazonRDS) and show a
		/// host-specific message on OK.
		/// </summary>
		private void menuSettingWatchSQLServer_Local_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				if (!this.ImportSQLServerWatch()) return;
				FormE FormEObject = new FormE(SQLHostTypeCode.None);
				DialogResult dr = FormEObject.ShowDialog(this);
				if (dr != DialogResult.OK) return;
				this.InformationMessage(1024);
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		private void menuSettingWatchSQLServer_Azure_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				if (!this.ImportSQLServerWatch()) return;
				FormE FormEObject = new FormE(SQLHostTypeCode.Azure);
				DialogResult dr = FormEObject.ShowDialog(this);
				if (dr != DialogResult.OK) return;
				this.InformationMessage(1023);
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		private void menuSettingWatchSQLServer_AmazonRDS_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				if (!this.ImportSQLServerWatch()) return;
				FormE FormEObject = new FormE(SQLHostTypeCode.AmazonRDS);
				DialogResult dr = FormEObject.ShowDialog(this);
				if (dr != DialogResult.OK) return;
				this.InformationMessage(1022);
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Returns true right away when the task already exists. Otherwise it asks the user, and on
		/// Yes installs the task, saves the Watch INI and reports it. Answering No returns false,
		/// and the calling handler then stops.
		/// </summary>
		private bool ImportSQLServerWatch()
		{
			INIWatchSRV INIWatchSRVObject = new INIWatchSRV();
			if (INIWatchSRVObject.FoundINIWatchTask(WTCSQLServer.MyTaskCD) != null) return true;
			//----------
			DialogResult dr = this.ResultMessage(MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, 1017);
			if (dr == DialogResult.No) return false;
			//----------
			INIWatchSRVObject = new INIWatchSRV();
			// Checked again on a fresh INIWatchSRV, so Install runs only when that instance also
			// lacks the task.
			if (INIWatchSRVObject.FoundINIWatchTask(WTCSQLServer.MyTaskCD) != null) return true;
			//----------
			WTCSQLServer.Install(INIWatchSRVObject);
			INIWatchSRVObject.Save();
			this.ShowCompleteMessageUnderWatchService(1018);
			return true;
		}
		
		/// <summary>
		/// Has no catch block. Exceptions go to the caller, but finally still restarts the timer
		/// that WaitRefresh stopped. Returns false, without a restart, when Watch fails to stop.
		/// </summary>
		private bool doRestartWatchService()
		{
			try
			{
				this.WaitRefresh();
				this.RefreshService();
				bool result = this.m_ServiceControl.StopWatchService();
				if (!result) return false;
				this.RefreshService();
				this.m_ServiceControl.StartWatchService(false);
				this.RefreshService();
				return true;
			}
			finally
			{
				this.timer1.Enabled = true;
			}
		}

		private void menuSettingProxy_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				this.doShowFormWebProxyInfo();
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Shared by the Proxy menu and the first-run prompt in Form1_Shown. The completion text
		/// depends on the Leading service status.
		/// </summary>
		private void doShowFormWebProxyInfo()
		{
			FormWebProxyInfo FormWebProxyInfoObject = new FormWebProxyInfo();
			DialogResult dr = FormWebProxyInfoObject.ShowDialog(this);
			if (dr == DialogResult.OK)
			{
				this.ShowCompleteMessageUnderAllService(5001);
			}
		}

		/// <summary>
		/// Central Unit Functions and Trouble Action share completion message 1016, and the text
		/// depends on the Condition service state. Only owner nodes can see either item.
		/// </summary>
		private void menuSettingConditionDBMonitor_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				FormB FormBObject = new FormB();
				DialogResult dr = FormBObject.ShowDialog(this);
				if (dr == DialogResult.Cancel) return;
				this.ShowCompleteMessageUnderConditionService(1016);
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		private void menuSettingConditionTroubleAction_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				FormC FormCObject = new FormC();
				DialogResult dr = FormCObject.ShowDialog(this);
				if (dr == DialogResult.Cancel) return;
				this.ShowCompleteMessageUnderConditionService(1016);
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Unlike the other Condition settings, this one shows a fixed information message whatever
		/// the service state.
		/// </summary>
		private void menuSettingConditionFileRemove_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				FormD FormDObject = new FormD();
				DialogResult dr = FormDObject.ShowDialog(this);
				if (dr == DialogResult.Cancel) return;
				this.InformationMessage(1040);
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Any result other than Cancel counts as saved. Form4 is reached only on owner nodes.
		/// </summary>
		private void menuSettingSlave_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				Form4 Form4Object = new Form4();
				DialogResult dr = Form4Object.ShowDialog(this);
				if (dr == DialogResult.Cancel) return;
				this.ShowCompleteMessageUnderWatchService(1116);
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		private void menuVersionInformation_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				FormUCSVersion FormUCSVersionObject = new FormUCSVersion();
				FormUCSVersionObject.ShowDialog(this);
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Proposes Download.ini, accepts only .ini files, and asks before overwriting.
		/// FormSmartDownload then receives the chosen full path.
		/// </summary>
		private void menuGetDownloadFile_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				this.saveFileDialog1.FileName = "Download.ini";
				this.saveFileDialog1.Title = "Select Download Path";

				//----------
				this.saveFileDialog1.AddExtension = true;
				this.saveFileDialog1.CheckFileExists = false;
				this.saveFileDialog1.CheckPathExists = true;
				this.saveFileDialog1.CreatePrompt = false;
				this.saveFileDialog1.DefaultExt = "ini";
				this.saveFileDialog1.Filter = "Download.ini (*.ini)|*.ini";
				this.saveFileDialog1.FilterIndex = 1;
				this.saveFileDialog1.OverwritePrompt = true;
				this.saveFileDialog1.RestoreDirectory = true;
				this.saveFileDialog1.ValidateNames = true;
				//----------
				if (this.saveFileDialog1.ShowDialog() == DialogResult.Cancel) return;
				FormSmartDownload FormSmartDownloadObject = new FormSmartDownload(this.saveFileDialog1.FileName);
				FormSmartDownloadObject.ShowDialog(this);
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Import is refused while any service is running. On success the program restarts itself;
		/// on failure it restores the backup taken just before.
		/// </summary>
		private void menuImportSetting_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				RefreshService();
				// After RefreshService, All Stop is enabled exactly when at least one service is
				// Running, so it serves as the "any service running" test.
				if (this.menuServiceAllStop.Enabled)
				{
					this.ErrorMessage(1036);
					return;
				}
				DialogResult dr = this.ResultMessage(MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, 1031);
				if (dr == DialogResult.Cancel) return;
				//----------
				INIExportFileBase INIExportFileBaseObject;
                // Azure nodes read their settings through INIAzureStart, and all other node types
                // through INIExportFile. The export handler makes the same choice.
                if (INIAgentENV.AgentNodeType == AgentNodeTypeCode.Azure)
				{
					INIExportFileBaseObject = new INIAzureStart();
				}
				else
				{
					INIExportFileBaseObject = new INIExportFile();
				}
				this.openFileDialog1.FileName = "";
				this.openFileDialog1.FilterIndex = 1;
				this.openFileDialog1.RestoreDirectory = true;
				this.openFileDialog1.Title = "Select Import Path";
				// Two filter entries: the type's default file name limited to *.ini, and All
				// files.
				this.openFileDialog1.Filter = INIExportFileBaseObject.DefaultFileName + "(*.ini)|*.ini|All files (*.*)|*.*";
				dr = this.openFileDialog1.ShowDialog();
				if (dr == DialogResult.Cancel) return;
				//----------
				string BackupFolderPath;
				// A failed backup shows 1034 and stops before any import, so existing settings are
				// never touched without a copy.
				try
				{
					BackupFolderPath = this.doBackup();
				}
				catch (Exception expBackup)
				{
					this.ErrorMessage(1034, UserException.GetExceptionMessage(expBackup));
					return;
				}
				//----------
				INIExportFileBaseObject.FilePath = this.openFileDialog1.FileName;
				bool rs = this.doImport(INIExportFileBaseObject);
				if (rs)
				{
					this.InformationMessage(1032);
					// Starts a new instance with a 1500 ms wait argument, then closes this one, so
					// the new process reads the imported INI files.
					ProcessControl.CreateProcess(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UCSServiceControl.exe"), "-waitmilliseconds 1500");
					this.Close();
				}
				else
				{
					// The import has already reported its own error, so this only puts the
					// backed-up files back.
					this.doRestore(BackupFolderPath);
				}
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// The folder name joins a millisecond timestamp and a GUID, so each backup goes into a
		/// new, empty folder under TempFolderPath. The path is logged and returned for doRestore.
		/// </summary>
		private string doBackup()
		{
			string RevisionCode = UTCDateTime.NowDateTime.SaveDateTimeWithMillisec + "_" + GUID.GetGUID();
			string BackupFolderPath = Path.Combine(UCSEnvironments.BRGEnvironments.TempFolderPath, RevisionCode);
			DirectoryInfo INIFileFolderInfo = new DirectoryInfo(UCSEnvironments.BRGEnvironments.INIFileFolderPath);
			doBackupFolder(BackupFolderPath, INIFileFolderInfo);
			this.BRGLogWriter.WriteLogInformationMessage(1054, BackupFolderPath);
			return BackupFolderPath;
		}

		/// <summary>
		/// Recursively copies every file and subfolder of the input folder into the backup path,
		/// creating each target folder first.
		/// </summary>
		private void doBackupFolder(string inBackupFolderPath, DirectoryInfo inInputFolderInfo)
		{
			DirectoryInfo BackupFolderInfo = new DirectoryInfo(inBackupFolderPath);
			if (!BackupFolderInfo.Exists)
			{
				BackupFolderInfo.Create();
			}
			//----------
			FileInfo[] InputFiles = inInputFolderInfo.GetFiles();
			foreach (FileInfo fi in InputFiles)
			{
				string OutputFilePath = Path.Combine(BackupFolderInfo.FullName, fi.Name);
				// CopyTo without overwrite throws if the file already exists. The fresh folder
				// from doBackup prevents that, and any other copy error reaches the caller as a
				// backup failure.
				fi.CopyTo(OutputFilePath);
			}
			//----------
			DirectoryInfo[] InputFolders = inInputFolderInfo.GetDirectories();
			foreach (DirectoryInfo di in InputFolders)
			{
				string OutputFolderPath = Path.Combine(inBackupFolderPath, di.Name);
				doBackupFolder(OutputFolderPath, di);
			}
		}

		/// <summary>
		/// Maps import failures to user messages. Both results of another server's password (its hash,
		/// or an older file that does not decode) share message 1053, and
		/// any other non-success result is shown by its enum name with message 1033.
		/// </summary>
		private bool doImport(INIExportFileBase inINIExportFileBase)
		{
			// An exception thrown by Import is shown as 1035 with its text and returns false.
			// InvalidFileID has its own message, 1042.
			INIFileImportResult result;
			try
			{
				result = inINIExportFileBase.Import();
			}
			catch (Exception expImport)
			{
				this.ErrorMessage(1035, UserException.GetExceptionMessage(expImport));
				return false;
			}
			//----------
            if (result != INIFileImportResult.Success)
            {
				if (result == INIFileImportResult.InvalidFileID)
				{
					this.ErrorMessage(1042);
				}
				else if (result == INIFileImportResult.InvalidHashValue || result == INIFileImportResult.DecodeError)
				{
					this.ErrorMessage(1053);
				}
				else
				{
					this.ErrorMessage(1033, result.ToString());
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Deletes the current import-type INI files, then copies back only those files directly in
		/// the backup folder that CheckImportFile accepts. Any error is shown with the backup path
		/// instead of being thrown.
		/// </summary>
		private void doRestore(string inBackupFolderPath)
		{
			try
			{
				// Clearing first means that files the failed import created are removed even when
				// the backup has no copy of them.
				INIExportFileBase.DeleteImportINIFiles();
				DirectoryInfo BackupFolderInfo = new DirectoryInfo(inBackupFolderPath);
				FileInfo[] TargetFiles = BackupFolderInfo.GetFiles();
				foreach (FileInfo fi in TargetFiles)
				{
					if (INIExportFileBase.CheckImportFile(fi.Name))
					{
						string INIFilePath = Path.Combine(UCSEnvironments.BRGEnvironments.INIFileFolderPath, fi.Name);
						fi.CopyTo(INIFilePath);
					}
				}
			}
			catch (Exception expRestore)
			{
				this.ErrorMessage(1055, inBackupFolderPath, UserException.GetExceptionMessage(expRestore));
			}
		}

		/// <summary>
		/// Uploads the exported INI text through UCSWebProxy after a confirmation. The upload
		/// number is saved only after a successful upload.
		/// </summary>
		private void menuExportSetting2Cloud_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				DialogResult dr = this.ResultMessage(MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, 1028);
				if (dr == DialogResult.Cancel) return;
				//----------
				using (UCSWebProxy WebProxyObject = new UCSWebProxy())
				{
					// With RetryCount 0 a failed upload is reported at once with the proxy's
					// ResultMessage.
					WebProxyObject.RetryCount = 0;
					//----------
					int UploadNumber;
					bool rsUploadINIFile = WebProxyObject.UploadINIFile(INIExportFileBase.ExportINIFileStrings(), out UploadNumber);
					if (rsUploadINIFile == false)
					{
						this.ErrorMessage(1029, WebProxyObject.ResultMessage);
						return;
					}
					//----------
					INIDefineUp.Save_INIFileUploadNumber(UploadNumber);
					this.InformationMessage(1030);
				}
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Chooses the export type the same way import does, proposes its default file name, and
		/// asks before overwriting. Export then writes the content and Save writes the chosen file.
		/// </summary>
		private void menuExportSetting2File_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				INIExportFileBase INIExportFileBaseObject;
                if (INIAgentENV.AgentNodeType == AgentNodeTypeCode.Azure)
				{
					INIExportFileBaseObject = new INIAzureStart();
				}
				else
				{
					INIExportFileBaseObject = new INIExportFile();
				}
				this.saveFileDialog2.Title = "Select Export Path";
				this.saveFileDialog2.FileName = INIExportFileBaseObject.DefaultFileName;
				this.saveFileDialog2.Filter = INIExportFileBaseObject.DefaultFileName + "(*.ini)|*.ini";
				//----------
				this.saveFileDialog2.AddExtension = true;
				this.saveFileDialog2.CheckFileExists = false;
				this.saveFileDialog2.CheckPathExists = true;
				this.saveFileDialog2.CreatePrompt = false;
				this.saveFileDialog2.DefaultExt = "ini";
				this.saveFileDialog2.FilterIndex = 1;
				this.saveFileDialog2.OverwritePrompt = true;
				this.saveFileDialog2.RestoreDirectory = true;
				this.saveFileDialog2.ValidateNames = true;
				//----------
				if (this.saveFileDialog2.ShowDialog() == DialogResult.Cancel) return;
				INIExportFileBaseObject.FilePath = this.saveFileDialog2.FileName;
                if (INIAgentENV.AgentNodeType == AgentNodeTypeCode.Azure)
				{
					// The cast always matches, because the same Azure test created this object as
					// INIAzureStart. Only that type gets the two root folder paths.
					INIAzureStart INIAzureStartObject = (INIAzureStart)INIExportFileBaseObject;
					INIAzureStartObject.RootFolderPath = BRGEnvironments.RootFolderPath;
					INIAzureStartObject.UCSRootFolderPath = INISystem.UCSRootFolderPath;
				}
				INIExportFileBaseObject.Export();
				INIExportFileBaseObject.Save();
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// True means nothing is pending and shows 1025. On non-universal-owner nodes a false
		/// result shows warning 1063; universal owners have already seen the prompt inside
		/// doCheckWorkInProgress.
		/// </summary>
		private void menuCheckWorkInProgress_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				bool result = this.doCheckWorkInProgress(true, true);
				if (result)
				{
					this.InformationMessage(1025);
				}
				else
				{
					if (!INIAgentENV.IsUniversalOwner)
					{
						this.WarningMessage(1063);
					}
				}
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		private void doShowMonitorDatas()
		{
		}

		/// <summary>
		/// After a stop, the check runs only on universal-owner nodes. Elsewhere it is skipped
		/// entirely.
		/// </summary>
		private void doCheckWorkInProgress4StopService(bool inAgentService, bool inConditionService)
		{
			if (!INIAgentENV.IsUniversalOwner) return;
			this.doCheckWorkInProgress(inAgentService, inConditionService);
		}

		/// <summary>
		/// Returns true when nothing is pending or neither service is selected, and false
		/// otherwise, even after the user agrees to open UCSWaitCount. Monitor work counts for the
		/// Agent service; mail, webhook and statistics work count only for Condition on a universal
		/// owner.
		/// </summary>
		private bool doCheckWorkInProgress(bool inAgentService, bool inConditionService)
		{
			if (!inAgentService && !inConditionService) return true;
			WorkInProgress WorkInProgressObject = new WorkInProgress();
			int NoCompleted = 0;
			StringBuilder DetailBuilder = new StringBuilder();
			//----------
			if (inAgentService)
			{
				// Each non-zero queue adds to the total and a detail line. For example, Monitor
				// 1234 and Mail 2 give a total of 1236 and the lines "Monitor:1,234" and "Mail:2",
				// with the thousands separator taken from the current culture.
				if (WorkInProgressObject.MonitorCount > 0)
				{
					NoCompleted = NoCompleted + WorkInProgressObject.MonitorCount;
					DetailBuilder.Append("Monitor:" + WorkInProgressObject.MonitorCount.ToString("#,##0") + Environment.NewLine);
				}
			}
			//----------
			if (INIAgentENV.IsUniversalOwner)
			{
				if (inConditionService)
				{
					if (WorkInProgressObject.MailCount > 0)
					{
						NoCompleted = NoCompleted + WorkInProgressObject.MailCount;
						DetailBuilder.Append("Mail:" + WorkInProgressObject.MailCount.ToString("#,##0") + Environment.NewLine);
					}
					if (WorkInProgressObject.WebHookCount > 0)
					{
						NoCompleted = NoCompleted + WorkInProgressObject.WebHookCount;
						DetailBuilder.Append("WebHook:" + WorkInProgressObject.WebHookCount.ToString("#,##0") + Environment.NewLine);
					}
					if (WorkInProgressObject.StatisticsCount > 0)
					{
						NoCompleted = NoCompleted + WorkInProgressObject.StatisticsCount;
						DetailBuilder.Append("Statistics:" + WorkInProgressObject.StatisticsCount.ToString("#,##0") + Environment.NewLine);
					}
				}
			}
			//----------
			if (NoCompleted == 0) return true;
			//----------
			if (INIAgentENV.IsUniversalOwner)
			{
				// The prompt lists the detail lines. No returns false at once, and Yes starts
				// UCSWaitCount.exe from its subfolder, then also returns false.
				DialogResult dr = this.ResultMessage(MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, 1044, DetailBuilder.ToString());
				if (dr == DialogResult.No) return false;
				//----------
				string AppGuideName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UCSWaitCount", "UCSWaitCount.exe");
				ProcessControl_UI.CreateProcess(AppGuideName);
			}
			return false;
		}

		/// <summary>
		/// CPU, Disk Space and Disk Busy treat any result other than Cancel as saved and show a
		/// fixed message whatever the Watch service state.
		/// </summary>
		private void menuSettingWatchCPU_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				FormF FormFObject = new FormF();
				DialogResult dr = FormFObject.ShowDialog(this);
				if (dr == DialogResult.Cancel) return;
				this.InformationMessage(1037);
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		private void menuSettingWatchDiskSpace_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				Form7 Form7Object = new Form7();
				DialogResult dr = Form7Object.ShowDialog(this);
				if (dr == DialogResult.Cancel) return;
				this.InformationMessage(1038);
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		private void menuSettingWatchDiskBusy_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				FormG FormGObject = new FormG();
				DialogResult dr = FormGObject.ShowDialog(this);
				if (dr == DialogResult.Cancel) return;
				this.InformationMessage(1039);
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Only OK shows the completion text, which depends on whether Leading is Running.
		/// </summary>
		private void menuSettingLeadingNotification_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				FormNotification FormNotificationObject = new FormNotification();
				DialogResult dr = FormNotificationObject.ShowDialog(this);
				if (dr != DialogResult.OK) return;
				this.ShowCompleteMessageUnderAllService(5510);
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// No result handling: whatever the dialog does is final. Only visible on multi-instance
		/// nodes.
		/// </summary>
		private void menuSettingLeadingStartupOption_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				FormStartupOption FormStartupOptionObject = new FormStartupOption();
				FormStartupOptionObject.ShowDialog(this);
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Installs the performance monitor watch task if needed, and stops if the user declines,
		/// before opening the settings dialog.
		/// </summary>
		private void menuSettingWatchPerformanceMonitor_Click(object sender, EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				bool rs = this.ImportPerformanceMonitorWatch();
				if (!rs) return;
				FormPerformanceMonitor0 FormPerformanceMonitor0Object = new FormPerformanceMonitor0();
				DialogResult dr = FormPerformanceMonitor0Object.ShowDialog(this);
				if (dr == DialogResult.OK)
				{
					this.ShowCompleteMessageUnderWatchService(1060);
				}
			}
			catch (Exception exp)
			{
				this.ExceptionMessage(exp);
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// Same pattern as ImportSQLServerWatch, but the enabled check comes from
		/// WTCPerformanceMonitor, and there is no second check before Install.
		/// </summary>
		private bool ImportPerformanceMonitorWatch()
		{
			INIWatchSRV INIWatchSRVObject = new INIWatchSRV();
			bool result = WTCPerformanceMonitor.EnablePerformanceMonitorWatch(INIWatchSRVObject);
			if (result) return true;
			DialogResult dr = this.ResultMessage(MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, 1062);
			if (dr == DialogResult.No) return false;
			//----------
			WTCPerformanceMonitor.Install(INIWatchSRVObject);
			INIWatchSRVObject.Save();
			this.ShowCompleteMessageUnderWatchService(1061);
			return true;
		}

		/// <summary>
		/// Resolves the message text, then wraps it in 9001 when Watch is Running and 9000
		/// otherwise.
		/// </summary>
		public void ShowCompleteMessageUnderWatchService(int inMessageCD, params string[] inMessageValues)
		{
			string Message = this.BRGLogWriter.Resource.GetMessage(inMessageCD, inMessageValues);
			if (this.m_ServiceControl.UCSWatchService.Status == NTServiceStatus.Running)
			{
                this.InformationMessage(9001, Message);
			}
			else
			{
                this.InformationMessage(9000, Message);
			}
		}

		/// <summary>
		/// Same as the Watch variant, but keyed on the Condition service status, using 9002 when it
		/// is Running.
		/// </summary>
		public void ShowCompleteMessageUnderConditionService(int inMessageCD, params string[] inMessageValues)
		{
			string Message = this.BRGLogWriter.Resource.GetMessage(inMessageCD, inMessageValues);
			if (this.m_ServiceControl.UCSConditionService.Status == NTServiceStatus.Running)
			{
                this.InformationMessage(9002, Message);
			}
			else
			{
                this.InformationMessage(9000, Message);
			}
		}

		/// <summary>
		/// Only the Leading service status is checked: Running picks 9009, and any other state
		/// picks 9000.
		/// </summary>
		public void ShowCompleteMessageUnderAllService(int inMessageCD, params string[] inMessageValues)
		{
			string Message = this.BRGLogWriter.Resource.GetMessage(inMessageCD, inMessageValues);
            bool Enabled = false;
            if (this.m_ServiceControl.UCSLeadingService.Status == NTServiceStatus.Running)
            {
                Enabled = true;
            }
            if (Enabled)
            {
                this.InformationMessage(9009, Message);
            }
            else
			{
                this.InformationMessage(9000, Message);
			}
		}
	}
}
