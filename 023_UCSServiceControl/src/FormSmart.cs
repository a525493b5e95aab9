/*
 * Shows the state of the four services in labels, refreshed every 500 ms by timer1, and starts or
 * stops all of them together; in install mode it also takes a download file, picked from disk or
 * fetched by FormSmartDownload, writes the agent settings from it and starts the services. Every
 * handler that waits on services or may show a message box switches the timer off first and back
 * on in its finally block, so a tick never runs during that work. All service state goes through
 * the one m_ServiceControl, and RefreshService is the only place that reads it into the form.
 */
using System;
using System.IO;
using System.Windows.Forms;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Resource;

namespace UCSServiceControl
{
    public partial class FormSmart : FormBase
    {
        /// <summary>
        /// true: install mode (-runmode install): sets the agent up from a download file, writes
        /// the settings as the setting wizard does and starts the services. false: smart mode
        /// (-runmode smart): the four services' state, with start and stop of all of them.
        /// </summary>
        private bool m_InstallMode;

        /// <summary>
        /// Built without a form: ServiceControl then does not ask for a refresh while it waits.
        /// </summary>
        private ServiceControl m_ServiceControl;

        public FormSmart(bool inInstallMode) : base(UCSEnvironments.SystemCD, new UCSResource(System.Reflection.Assembly.GetExecutingAssembly()))
        {
            InitializeComponent();

            m_InstallMode = inInstallMode;
            m_ServiceControl = new ServiceControl(null);
            //----------
            this.groupInstall.Visible = inInstallMode;
            this.groupInstall.Enabled = inInstallMode;
            if (inInstallMode)
            {
                this.Text = "UCS Agent Install";
            }
            else
            {
                this.Text = "UCS Smart Manager";
            }
            // One refresh before the timer starts, so the status labels do not show their designer
            // text for the first 500 ms.
            this.RefreshService();
            this.timer1.Enabled = true;
        }

        /// <summary>
        /// The state of each service, and All Start / All Stop enabled as in the service control
        /// panel: start while one is stopped, stop while one runs.
        /// </summary>
        private void RefreshService()
        {
            // The statuses are read fresh here; the labels and buttons below use only what this
            // call found.
            m_ServiceControl.RefreshService();
            //----------
            this.labelLeadingStatus.Text = m_ServiceControl.UCSLeadingService.Status.ToString();
            this.labelAgentStatus.Text = m_ServiceControl.UCSAgentService.Status.ToString();
            this.labelConditionStatus.Text = m_ServiceControl.UCSConditionService.Status.ToString();
            this.labelWatchStatus.Text = m_ServiceControl.UCSWatchService.Status.ToString();
            //----------
            NTService[] lServices = { m_ServiceControl.UCSLeadingService, m_ServiceControl.UCSAgentService, m_ServiceControl.UCSConditionService, m_ServiceControl.UCSWatchService };
            // Example: Leading Running and the other three Stopped enables both buttons; a status
            // that is neither Stopped nor Running enables neither.
            bool lStartEnabled = false;
            bool lStopEnabled = false;
            foreach (NTService lService in lServices)
            {
                if (lService.Status == NTService.NTServiceStatus.Stopped) lStartEnabled = true;
                if (lService.Status == NTService.NTServiceStatus.Running) lStopEnabled = true;
            }
            this.buttonStartAll.Enabled = lStartEnabled;
            this.buttonStopAll.Enabled = lStopEnabled;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer ticks on the UI thread, and a message box from ExceptionMessage keeps
            // handling messages; with the timer off, a failing refresh shows one error instead of
            // a new one every 500 ms.
            this.timer1.Enabled = false;
            try
            {
                this.RefreshService();
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                // Restarted in finally, so polling goes on after a failed refresh too.
                this.timer1.Enabled = true;
            }
        }

        private void buttonDownloadFilePath_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // Preselects the default download file name; RestoreDirectory puts the working
                // folder back after the dialog closes.
                this.openFileDialog1.FileName = INIDownload.c_DefaultFileName;
                this.openFileDialog1.Filter = "UCSDownload.ini (*.ini)|*.ini|All files (*.*)|*.*";
                this.openFileDialog1.FilterIndex = 1;
                this.openFileDialog1.RestoreDirectory = true;
                this.openFileDialog1.Title = "Select Download File";
                // Cancel leaves the earlier path in the box; the finally block still restores the
                // cursor.
                if (this.openFileDialog1.ShowDialog() == DialogResult.Cancel) return;
                this.textDownloadFilePath.Text = this.openFileDialog1.FileName;
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// Gets the download file from WebGate into the Temp folder and takes it as the file to
        /// install from.
        /// </summary>
        private void buttonDownload_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                string lDownloadFilePath = Path.Combine(UCSEnvironments.BRGEnvironments.TempFolderPath, INIDownload.c_DefaultFileName);
                FormSmartDownload lFormSmartDownload = new FormSmartDownload(lDownloadFilePath);
                // The text box takes the Temp path only on OK, so a cancelled download keeps the
                // path that was there before.
                if (lFormSmartDownload.ShowDialog(this) != DialogResult.OK) return;
                this.textDownloadFilePath.Text = lDownloadFilePath;
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                SetCursorNormal();
            }
        }

        /// <summary>
        /// The services are stopped while the settings are written. An agent without intelligence
        /// works as the web agent (what the wizard sets when it shows no agent page); one with
        /// intelligence as the intelligence agent.
        /// </summary>
        private void buttonInstall_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            // Off for the whole install, since stopping, saving and starting take time and show
            // messages.
            this.timer1.Enabled = false;
            try
            {
                // The trimmed path is written back so the empty check and SaveINIAgentENV both see
                // the same text.
                this.textDownloadFilePath.Text = this.textDownloadFilePath.Text.Trim();
                if (this.textDownloadFilePath.Text.Length == 0)
                {
                    ErrorMessage(3002);
                    this.textDownloadFilePath.Focus();
                    return;
                }
                // The user confirms before anything is stopped; Cancel here changes nothing.
                if (ResultMessage(MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, 6005) == DialogResult.Cancel) return;
                //----------
                m_ServiceControl.StopAllServices();
                // On false the method returns with the services still stopped, and the restarted
                // timer then shows them as Stopped.
                if (!FormWizard00.SaveINIAgentENV(this, this.textDownloadFilePath.Text)) return;
                // The using block disposes the WizardObject once Save has written the settings.
                using (WizardObject lWizardObject = new WizardObject())
                {
                    lWizardObject.INIAgentSRV.EnableWebAgent = !INIAgentENV.UseIntelligence;
                    lWizardObject.INIAgentSRV.EnableAnother = false;
                    lWizardObject.INIAgentSRV.EnableIntelligence = INIAgentENV.UseIntelligence;
                    lWizardObject.Save();
                }
                //----------
                this.RefreshService();
                // The refresh just before shows the stopped state while the start waits; on
                // failure the message is shown and the install ends without the success message.
                if (!m_ServiceControl.StartAllServices(false))
                {
                    ErrorMessage(1049);
                    return;
                }
                // Needed because the timer stays off until finally, so without it the labels would
                // still show the stopped state behind the success message.
                this.RefreshService();
                InformationMessage(6001);
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                // Every return above, early ones included, passes here, so polling and the cursor
                // always come back.
                this.timer1.Enabled = true;
                SetCursorNormal();
            }
        }

        private void buttonStartAll_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            this.timer1.Enabled = false;
            try
            {
                // The refresh below runs on failure too, so the labels show whichever services did
                // start.
                if (!m_ServiceControl.StartAllServices(false))
                {
                    ErrorMessage(1049);
                }
                this.RefreshService();
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                this.timer1.Enabled = true;
                SetCursorNormal();
            }
        }

        private void buttonStopAll_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            this.timer1.Enabled = false;
            try
            {
                // No result is checked here; the refresh below shows what each service ended as.
                m_ServiceControl.StopAllServices();
                this.RefreshService();
            }
            catch (Exception ex)
            {
                ExceptionMessage(ex);
            }
            finally
            {
                this.timer1.Enabled = true;
                SetCursorNormal();
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
