using System;
using System.IO;
using System.Windows.Forms;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.WebGate;

namespace UCSServiceControl
{
    public partial class FormSmartDownload : FormBase
    {
        /// <summary>
        /// Where the download file of the node is written; the dialog ends with OK only after it is
        /// written, with Cancel when the user gives up.
        /// </summary>
        private string m_OutFilePath;

        public FormSmartDownload(string inOutFilePath)
        {
            InitializeComponent();

            m_OutFilePath = inOutFilePath;
        }

        /// <summary>
        /// Starts from the WebGate and owner this agent already has (empty before its set-up).
        /// </summary>
        private void FormSmartDownload_Shown(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                this.textFQDN.Text = INIAgentENV.WebGate.FQDN;
                if (INIAgentENV.WebGate.Port != 0)
                {
                    this.textPort.Text = INIAgentENV.WebGate.Port.ToString();
                }
                this.textOwnerCD.Text = INIAgentENV.OwnerCD;
                this.textFQDN.Focus();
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
        /// Asks WebGate once (no retry) for the node's download strings and writes them, one a
        /// line, as the download file. A refusal (wrong user or password, unknown owner or node)
        /// is shown with WebGate's answer and the dialog stays open.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                int lPort;
                if (!doCheckData(out lPort)) return;
                //----------
                using (UCSWebProxy lUCSWebProxy = new UCSWebProxy())
                {
                    lUCSWebProxy.RetryCount = 0;
                    string[] lDownloadStrings;
                    if (!lUCSWebProxy.GetDownloadStrings(this.textFQDN.Text, lPort, this.textUserCD.Text, this.textPassword.Text, this.textOwnerCD.Text, this.textNodeCD.Text, out lDownloadStrings))
                    {
                        ErrorMessage(6101, lUCSWebProxy.ResultMessage);
                        return;
                    }
                    File.WriteAllLines(m_OutFilePath, lDownloadStrings);
                }
                InformationMessage(6026, m_OutFilePath);
                this.DialogResult = DialogResult.OK;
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

        private bool doCheckData(out int outPort)
        {
            outPort = 0;
            this.textFQDN.Text = this.textFQDN.Text.Trim();
            if (this.textFQDN.Text.Length == 0)
            {
                ErrorMessage(6021);
                this.textFQDN.Focus();
                return false;
            }
            if (!CheckMethod.IsServerPort(this.textPort.Text.Trim(), out outPort))
            {
                ErrorMessage(6022);
                this.textPort.Focus();
                return false;
            }
            this.textUserCD.Text = this.textUserCD.Text.Trim();
            if (this.textUserCD.Text.Length == 0 || this.textPassword.Text.Length == 0)
            {
                ErrorMessage(6023);
                this.textUserCD.Focus();
                return false;
            }
            this.textOwnerCD.Text = this.textOwnerCD.Text.Trim();
            if (this.textOwnerCD.Text.Length == 0)
            {
                ErrorMessage(6024);
                this.textOwnerCD.Focus();
                return false;
            }
            this.textNodeCD.Text = this.textNodeCD.Text.Trim();
            if (this.textNodeCD.Text.Length == 0)
            {
                ErrorMessage(6025);
                this.textNodeCD.Focus();
                return false;
            }
            return true;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
