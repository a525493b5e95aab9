using System;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;

namespace UCSServiceControl
{
    /// <summary>
    /// Asks for a password a second time (FormES, FormEA, FormER, before a new password is used).
    /// OK closes only when the two match (4526 otherwise); Cancel leaves the password unconfirmed.
    /// </summary>
    public partial class FormReenterPassword : FormBase
    {
        /// <summary>
        /// The password typed first (already trimmed by the caller).
        /// </summary>
        private string m_Password;

        public FormReenterPassword(string inTitle, string inPassword)
        {
            InitializeComponent();

            Text = inTitle;
            m_Password = inPassword;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                // Trimmed like the first entry, so the same typing matches.
                if (textPassword.Text.Trim() != m_Password)
                {
                    ErrorMessage(4526);
                    textPassword.Text = String.Empty;
                    textPassword.Focus();
                    return;
                }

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
    }
}
