/*
 * On Shown the dialog puts the two stored waits from INILeadingSRV into the text boxes. OK runs
 * each box through CheckSeconds and stops at the first invalid one, showing its message and
 * keeping the dialog open. INILeadingSRV is assigned and saved only after both boxes pass. Any
 * exception is shown through ExceptionMessage, and the dialog then stays open.
 */
using System;
using System.Windows.Forms;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Leading;

namespace UCSServiceControl
{
    /// <summary>
    /// How long the Leading service waits after its start before the other services may follow
    /// (UCSLeadingSRV.ini): at a boot start and at a quick start. OK saves through INILeadingSRV;
    /// Cancel saves nothing.
    /// </summary>
    public partial class FormStartupOption : FormBase
    {
        public FormStartupOption()
        {
            InitializeComponent();
        }

        private void FormStartupOption_Shown(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                textBootWaitSeconds.Text = INILeadingSRV.ServiceStartWaitSeconds_Boot.ToString();
                textQuickWaitSeconds.Text = INILeadingSRV.ServiceStartWaitSeconds_Quick.ToString();
                textBootWaitSeconds.Focus();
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

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                int l_BootWaitSeconds;
                int l_QuickWaitSeconds;
                // Boot is checked before quick, so when both are invalid only message 5601 appears
                // and focus goes to the boot box.
                if (CheckSeconds(textBootWaitSeconds, 5601, out l_BootWaitSeconds) == false)
                {
                    return;
                }
                if (CheckSeconds(textQuickWaitSeconds, 5602, out l_QuickWaitSeconds) == false)
                {
                    return;
                }
                // If Save throws, the catch shows the error and DialogResult is never set to OK.
                INILeadingSRV.ServiceStartWaitSeconds_Boot = l_BootWaitSeconds;
                INILeadingSRV.ServiceStartWaitSeconds_Quick = l_QuickWaitSeconds;
                INILeadingSRV.Save();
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
        /// A wait is whole seconds, 0 or more (INILeadingSRV).
        /// </summary>
        private bool CheckSeconds(TextBox inTextBox, int inMessageCD, out int outSeconds)
        {
            // The trimmed text is written back to the box, so the user sees what was parsed.
            inTextBox.Text = inTextBox.Text.Trim();
            // For example, " 30 " gives 30 and passes. "-1" parses but fails the range check.
            // "1.5" and empty text both fail TryParse.
            if (int.TryParse(inTextBox.Text, out outSeconds) == false || outSeconds < 0)
            {
                ErrorMessage(inMessageCD);
                inTextBox.Focus();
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
