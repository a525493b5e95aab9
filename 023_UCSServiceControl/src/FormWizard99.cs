/*
 * Shows the last wizard page. The constructor fills three labels from message numbers 3803 to
 * 3805, and the Previous and Finish buttons record which one was pressed and then close the form.
 * A caller reads Previous or Next after the form closes; closing it any other way leaves both
 * false.
 */
using System;
using System.Windows.Forms;

using lorrevia.com.Bridge.Common;

namespace UCSServiceControl
{
    public partial class FormWizard99 : FormBase
    {
        private Form1 m_Form1;

        /// <summary>
        /// Only the two button handlers set these flags, and together they tell the caller which
        /// way to move in the wizard.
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

        public FormWizard99(Form1 inForm1)
        {
            InitializeComponent();

            m_Form1 = inForm1;
            m_Previous = false;
            m_Next = false;

            this.labelComplete1.Text = MyResource.GetMessage(3803);
            this.labelComplete2.Text = MyResource.GetMessage(3804);
            this.labelComplete3.Text = MyResource.GetMessage(3805);
        }

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // The flag is set before Close, so it is already true by the time the form has
                // closed.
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

        private void buttonFinish_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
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
