using System;
using System.Windows.Forms;

using lorrevia.com.Bridge.Common;

namespace UCSServiceControl
{
    /// <summary>
    /// One recipient of the trouble mail (FormC): its type (To, CC or BCC, in this order, which
    /// FormC maps by index) and its address. FormC fills both controls before showing the form and
    /// reads them back after OK.
    /// </summary>
    public partial class FormCMailAddress : FormBase
    {
        public FormCMailAddress()
        {
            InitializeComponent();
        }

        private void FormCMailAddress_Shown(object sender, EventArgs e)
        {
            textRecipientAddress.Focus();
            textRecipientAddress.Select(textRecipientAddress.Text.Length, 0);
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
        /// The address is trimmed in place, so FormC reads it without surrounding spaces.
        /// </summary>
        private bool CheckData()
        {
            textRecipientAddress.Text = textRecipientAddress.Text.Trim();
            if (textRecipientAddress.Text.Length == 0)
            {
                ErrorMessage(2207);
                textRecipientAddress.Focus();
                return false;
            }
            if (CheckMethod.IsMailAddr(textRecipientAddress.Text) == false)
            {
                ErrorMessage(2208, textRecipientAddress.Text);
                textRecipientAddress.Focus();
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
