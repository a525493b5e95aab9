/*
 * Lets the user switch the event log watch and the physical and virtual memory watches on or off
 * as one page of a multi-page dialog sequence. Shown copies the three current flags from
 * INIWatchSRV_EventLog and INIMemoryWatch into check boxes, and Next copies them back before
 * closing; Previous changes no setting. The caller tells the exits apart by the Previous and Next
 * properties, both false when the window is closed by its frame.
 */
using System;
using System.Windows.Forms;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Watch;

namespace UCSServiceControl
{
    public partial class FormWizard10 : FormBase
    {
        /// <summary>
        /// Wizard page of the watches every agent starts with: the event log and the physical and
        /// virtual memory. The values go to the settings the wizard object loaded; its Save writes
        /// them (UCSWatchSRV_EventLog.ini, UCSMemoryWatch.ini), its release without Save reloads
        /// them.
        /// </summary>
        private Form1 m_Form1;

        /// <summary>
        /// Each is set only by its own button, immediately before Close.
        /// </summary>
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

        public FormWizard10(Form1 inForm1)
        {
            InitializeComponent();

            m_Form1 = inForm1;
            m_Previous = false;
            m_Next = false;

            this.textDescription.Text = MyResource.GetMessage(3201);
        }

        private void FormWizard10_Shown(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // The boxes start from the stored flags rather than defaults, so pressing Next
                // without touching them writes back the same values.
                this.checkEventLogWatch.Checked = INIWatchSRV_EventLog.EnableEventLogWatch;
                this.checkWatchPhysical.Checked = INIMemoryWatch.WatchPhysical;
                this.checkWatchVirtual.Checked = INIMemoryWatch.WatchVirtual;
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
                // All three flags are copied before m_Next is set; if a setter throws, the catch
                // shows the message, the form stays open and Next stays false.
                INIWatchSRV_EventLog.EnableEventLogWatch = this.checkEventLogWatch.Checked;
                INIMemoryWatch.WatchPhysical = this.checkWatchPhysical.Checked;
                INIMemoryWatch.WatchVirtual = this.checkWatchVirtual.Checked;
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
