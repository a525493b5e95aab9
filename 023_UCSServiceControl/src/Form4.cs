using System;
using System.Windows.Forms;

using lorrevia.com.Bridge.Common;

namespace UCSServiceControl
{
    /// <summary>
    /// Slave info of this server (SlaveInfo.ini): whether it stands by for a master server, the
    /// master's FQDN, and whether the services are checked through the Leading service. OK saves
    /// through INISlaveInfo; Cancel saves nothing.
    /// </summary>
    public partial class Form4 : FormBase
    {
        private INISlaveInfo m_INISlaveInfo;

        public Form4()
        {
            InitializeComponent();
        }

        private void Form4_Shown(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // Read from the file each time the form opens.
                m_INISlaveInfo = new INISlaveInfo();
                checkIsSlave.Checked = m_INISlaveInfo.IsSlave;
                textMasterFQDN.Text = m_INISlaveInfo.MasterFQDN;
                checkUseServiceCheckViaLeading.Checked = m_INISlaveInfo.UseServiceCheckViaLeading;
                SetEnable();
                buttonOK.Focus();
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
        /// The master is asked for only while this server is a slave; the text stays when it is
        /// not.
        /// </summary>
        private void SetEnable()
        {
            labelMasterFQDN.Enabled = checkIsSlave.Checked;
            textMasterFQDN.Enabled = checkIsSlave.Checked;
        }

        private void checkIsSlave_CheckedChanged(object sender, EventArgs e)
        {
            SetEnable();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (CheckData() == false)
                {
                    return;
                }
                m_INISlaveInfo.IsSlave = checkIsSlave.Checked;
                m_INISlaveInfo.MasterFQDN = textMasterFQDN.Text;
                m_INISlaveInfo.UseServiceCheckViaLeading = checkUseServiceCheckViaLeading.Checked;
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
        /// A slave pings its master (SlaveCheckEndpoint), so the master must be given and be found
        /// with an IPv4 address.
        /// </summary>
        private bool CheckData()
        {
            textMasterFQDN.Text = textMasterFQDN.Text.Trim();
            if (checkIsSlave.Checked == false)
            {
                return true;
            }
            if (textMasterFQDN.Text.Length == 0)
            {
                ErrorMessage(1201);
                textMasterFQDN.Focus();
                return false;
            }
            if (CheckMethod.CheckFQDN(textMasterFQDN.Text, CheckMethod.CheckFQDNTypeCode.AllIP) != CheckMethod.CheckFQDNResult.OK)
            {
                ErrorMessage(1202, textMasterFQDN.Text);
                textMasterFQDN.Focus();
                return false;
            }
            return true;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
