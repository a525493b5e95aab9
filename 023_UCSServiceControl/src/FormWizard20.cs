using System;
using System.Windows.Forms;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace UCSServiceControl
{
    public partial class FormWizard20 : FormBase
    {
        /// <summary>
        /// Wizard page shown only when the download file allows intelligence: how the agent
        /// service works (another agent or the intelligence agent; the web agent is the kind of
        /// every other node) and whether the condition service keeps statistics and monitors its
        /// databases. Written to the wizard object's agent settings and the condition settings on
        /// Next only.
        /// </summary>
        private Form1 m_Form1;

        private bool m_Previous;
        private bool m_Next;

        public bool Previous
        {
            get { return m_Previous; }
        }

        public bool Next
        {
            get { return m_Next; }
        }

        public FormWizard20(Form1 inForm1)
        {
            InitializeComponent();

            m_Form1 = inForm1;
            m_Previous = false;
            m_Next = false;

            this.textDescription.Text = MyResource.GetMessage(3301);
        }

        /// <summary>
        /// An agent set to neither kind yet (a first set-up) starts on Intelligence.
        /// </summary>
        private void FormWizard20_Shown(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (m_Form1.WizardObject.INIAgentSRV.EnableAnother && !m_Form1.WizardObject.INIAgentSRV.EnableIntelligence)
                {
                    this.radioAnother.Checked = true;
                }
                else
                {
                    this.radioIntelligence.Checked = true;
                }
                this.checkUseStatistics.Checked = INIConditionSRV.INIInstance.UseStatistics;
                this.checkUseDBMonitor.Checked = INIConditionSRV.INIInstance.UseDBMonitor;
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

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                m_Previous = true;
                this.Close();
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

        private void buttonNext_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                m_Form1.WizardObject.INIAgentSRV.EnableWebAgent = false;
                m_Form1.WizardObject.INIAgentSRV.EnableAnother = this.radioAnother.Checked;
                m_Form1.WizardObject.INIAgentSRV.EnableIntelligence = this.radioIntelligence.Checked;
                INIConditionSRV.INIInstance.UseStatistics = this.checkUseStatistics.Checked;
                INIConditionSRV.INIInstance.UseDBMonitor = this.checkUseDBMonitor.Checked;
                m_Next = true;
                this.Close();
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
    }
}
