using System;
using System.Windows.Forms;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Common;

namespace UCSServiceControl
{
    public partial class FormWizard00 : FormBase
    {
        /// <summary>
        /// First page of the agent setting wizard: the download file of this node gives the
        /// owner, the node and the functions of the agent (UCSAgentENV.ini). The page has only
        /// Next; the caller reads it after the form closes.
        /// </summary>
        private Form1 m_Form1;

        /// <summary>
        /// Stays false when the window is closed any other way, which ends the wizard.
        /// </summary>
        private bool m_Next;

        public bool Next
        {
            get { return m_Next; }
        }

        public FormWizard00(Form1 inForm1)
        {
            InitializeComponent();

            m_Form1 = inForm1;
            m_Next = false;

            this.textDescription.Text = MyResource.GetMessage(3001);
        }

        /// <summary>
        /// Shows the owner and node the agent has now; both are empty before the first set-up.
        /// </summary>
        private void FormWizard00_Shown(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                this.textOwnerCD.Text = INIAgentENV.OwnerCD;
                this.textNodeID.Text = INIAgentENV.NodeID;
                this.textDownloadFilePath.Focus();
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

        private void buttonDownloadFilePath_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                this.openFileDialog1.FileName = INIDownload.c_DefaultFileName;
                this.openFileDialog1.Filter = "UCSDownload.ini (*.ini)|*.ini|All files (*.*)|*.*";
                this.openFileDialog1.FilterIndex = 1;
                this.openFileDialog1.RestoreDirectory = true;
                this.openFileDialog1.Title = "Select Download File";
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
        /// Without a file the agent keeps its owner and node; a node that has none yet must take
        /// a file.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                this.textDownloadFilePath.Text = this.textDownloadFilePath.Text.Trim();
                if (this.textDownloadFilePath.Text.Length == 0)
                {
                    if (INIAgentENV.OwnerCD.Length == 0)
                    {
                        ErrorMessage(3002);
                        this.textDownloadFilePath.Focus();
                        return;
                    }
                }
                else if (!SaveINIAgentENV(this, this.textDownloadFilePath.Text))
                {
                    this.textDownloadFilePath.Focus();
                    return;
                }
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

        /// <summary>
        /// Writes UCSAgentENV.ini from a download file (the install mode of FormSmart takes the
        /// same step). A file of another layout version is refused with message 3003.
        /// </summary>
        public static bool SaveINIAgentENV(FormBase inMyForm, string inDownloadFilePath)
        {
            INIDownload lINIDownload = new INIDownload(inDownloadFilePath);
            if (lINIDownload.InvalidFileVersion)
            {
                inMyForm.ErrorMessage(3003, lINIDownload.FileVersion);
                return false;
            }
            lINIDownload.SaveINIAgentENV();
            return true;
        }
    }
}
