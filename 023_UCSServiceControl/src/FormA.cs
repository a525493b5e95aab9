using System;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;

namespace UCSServiceControl
{
    /// <summary>
    /// Slave settings of one endpoint watch (the Ping, Http or TCPPort prefixed keys of
    /// UCSWatchSRV.ini): whether this node stands by for a master, and the master's FQDN. OK saves
    /// through INISlaveInfo_Common; Cancel saves nothing.
    /// </summary>
    public partial class FormA : FormBase
    {
        private INISlaveInfo_Common m_INISlaveInfo;

        public FormA(string inTitle, INISlaveInfo_Common inINISlaveInfo)
        {
            InitializeComponent();
            this.Text = inTitle;
            m_INISlaveInfo = inINISlaveInfo;
        }

        private void FormA_Load(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                checkIsSlave.Checked = m_INISlaveInfo.IsSlave;
                textMasterFQDN.Text = m_INISlaveInfo.MasterFQDN;
                textMasterFQDN.Enabled = checkIsSlave.Checked;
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

        private void checkIsSlave_CheckedChanged(object sender, EventArgs e)
        {
            // The master is asked for only while this node is a slave.
            textMasterFQDN.Enabled = checkIsSlave.Checked;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (!CheckData()) return;
                m_INISlaveInfo.IsSlave = checkIsSlave.Checked;
                m_INISlaveInfo.MasterFQDN = textMasterFQDN.Text;
                m_INISlaveInfo.Save();
                DialogResult = DialogResult.OK;
                Close();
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
        /// A slave needs a master it can reach: the FQDN must be given and resolve to an IPv4
        /// address (the slave check pings it).
        /// </summary>
        private bool CheckData()
        {
            textMasterFQDN.Text = textMasterFQDN.Text.Trim();
            if (!checkIsSlave.Checked) return true;
            if (textMasterFQDN.Text.Length == 0)
            {
                ErrorMessage(2001);
                textMasterFQDN.Focus();
                return false;
            }
            if (CheckMethod.CheckFQDN(textMasterFQDN.Text, CheckMethod.CheckFQDNTypeCode.AllIP) != CheckMethod.CheckFQDNResult.OK)
            {
                ErrorMessage(2002, textMasterFQDN.Text);
                textMasterFQDN.Focus();
                return false;
            }
            return true;
        }
    }
}
