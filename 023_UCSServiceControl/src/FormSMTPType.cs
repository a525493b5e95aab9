using System;
using System.Windows.Forms;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Mail;

namespace UCSServiceControl
{
    /// <summary>
    /// How mail reaches the SMTP server: the send type, the port and, for the authenticating types,
    /// the user and password. The caller (FormC, FormWizard94) passes its working values in and
    /// takes the four properties back after OK; nothing is saved here.
    /// </summary>
    public partial class FormSMTPType : FormBase
    {
        /// <summary>
        /// The send types in the order of comboSendType's items.
        /// </summary>
        private static readonly SendMail.SendTypeCode[] s_SendTypes =
        {
            SendMail.SendTypeCode.SMTP,
            SendMail.SendTypeCode.SMTP_AUTH,
            SendMail.SendTypeCode.SMTPs,
            SendMail.SendTypeCode.SMTPs_AUTH,
        };

        private SendMail.SendTypeCode m_SendType;
        private int m_Port;
        private string m_UserName;
        private string m_UserPassword;

        public SendMail.SendTypeCode SendType
        {
            get { return m_SendType; }
        }

        public int Port
        {
            get { return m_Port; }
        }

        public string UserName
        {
            get { return m_UserName; }
        }

        public string UserPassword
        {
            get { return m_UserPassword; }
        }

        public FormSMTPType(SendMail.SendTypeCode inSendType, int inPort, string inUserName, string inUserPassword)
        {
            InitializeComponent();
            m_SendType = inSendType;
            m_Port = inPort;
            m_UserName = inUserName;
            m_UserPassword = inUserPassword;

            // A number the file holds that is no send type shows as the first one, SMTP.
            comboSendType.SelectedIndex = Math.Max(0, Array.IndexOf(s_SendTypes, inSendType));
            textPort.Text = inPort.ToString();
            textUserName.Text = inUserName;
            textUserPassword.Text = inUserPassword;
            SetEnable();
        }

        /// <summary>
        /// User and password are asked for only by the authenticating types; the boxes keep their
        /// text while disabled, so it is handed back as it was.
        /// </summary>
        private void SetEnable()
        {
            bool l_Authentication = IsAuthentication(s_SendTypes[comboSendType.SelectedIndex]);
            labelUserName.Enabled = l_Authentication;
            textUserName.Enabled = l_Authentication;
            labelUserPassword.Enabled = l_Authentication;
            textUserPassword.Enabled = l_Authentication;
        }

        private static bool IsAuthentication(SendMail.SendTypeCode inSendType)
        {
            return inSendType == SendMail.SendTypeCode.SMTP_AUTH || inSendType == SendMail.SendTypeCode.SMTPs_AUTH;
        }

        private void comboSendType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetEnable();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                int l_Port;
                if (CheckData(out l_Port) == false)
                {
                    return;
                }
                m_SendType = s_SendTypes[comboSendType.SelectedIndex];
                m_Port = l_Port;
                m_UserName = textUserName.Text;
                m_UserPassword = textUserPassword.Text;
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

        private bool CheckData(out int outPort)
        {
            textPort.Text = textPort.Text.Trim();
            if (CheckMethod.IsServerPort(textPort.Text, out outPort) == false)
            {
                ErrorMessage(3705);
                textPort.Focus();
                return false;
            }
            if (IsAuthentication(s_SendTypes[comboSendType.SelectedIndex]) == false)
            {
                return true;
            }
            textUserName.Text = textUserName.Text.Trim();
            if (textUserName.Text.Length == 0)
            {
                ErrorMessage(3706);
                textUserName.Focus();
                return false;
            }
            if (textUserPassword.Text.Length == 0)
            {
                ErrorMessage(3707);
                textUserPassword.Focus();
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
