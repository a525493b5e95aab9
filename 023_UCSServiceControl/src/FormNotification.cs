using System;
using System.Windows.Forms;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Leading;

namespace UCSServiceControl
{
    /// <summary>
    /// What the Leading service does with the notifications it is sent (UCSLeadingNotification.ini):
    /// service start (and whether with quick start), service stop, server shutdown, cloud settings.
    /// The start, stop and shutdown boxes are put as "do not use", the reverse of the settings, as
    /// INILeadingNotification describes them. OK saves; Cancel saves nothing.
    /// </summary>
    public partial class FormNotification : FormBase
    {
        public FormNotification()
        {
            InitializeComponent();
        }

        private void FormNotification_Shown(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                checkNotUseServiceStart.Checked = !INILeadingNotification.UseServiceStart;
                checkUseQuickStart.Checked = !INILeadingNotification.ExceptQuickStart;
                checkNotUseServiceStop.Checked = !INILeadingNotification.UseServiceStop;
                checkNotUseServerShutdown.Checked = !INILeadingNotification.UseServerShutdown;
                checkUseCloudSetting.Checked = INILeadingNotification.UseCloudSetting;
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
        /// Quick start applies only to a service start the Leading service is told to make.
        /// </summary>
        private void SetEnable()
        {
            checkUseQuickStart.Enabled = !checkNotUseServiceStart.Checked;
        }

        private void checkNotUseServiceStart_CheckedChanged(object sender, EventArgs e)
        {
            SetEnable();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                INILeadingNotification.UseServiceStart = !checkNotUseServiceStart.Checked;
                INILeadingNotification.ExceptQuickStart = !checkUseQuickStart.Checked;
                INILeadingNotification.UseServiceStop = !checkNotUseServiceStop.Checked;
                INILeadingNotification.UseServerShutdown = !checkNotUseServerShutdown.Checked;
                INILeadingNotification.UseCloudSetting = checkUseCloudSetting.Checked;
                INILeadingNotification.Save();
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

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
