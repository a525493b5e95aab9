/*
 * Mirrors six on/off switches of the Condition service between the static
 * INIConditionSRV.INIInstance and six check boxes. When the form is shown, it reads each switch
 * into its box. OK writes each box back to the instance and then calls Save, so the values reach
 * storage only after all six are set. Both handlers show a wait cursor and restore it in finally,
 * and any exception is reported through ExceptionMessage while the form stays open.
 */
using System;
using System.Windows.Forms;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace UCSServiceControl
{
    /// <summary>
    /// The central unit's own functions of the Condition service (the "individual" switches of
    /// UCSConditionSRV.ini): mail log, statistics, database monitor, phone call, transport monitor
    /// and transport removal. OK saves them through INIConditionSRV; Cancel saves nothing.
    /// </summary>
    public partial class FormB : FormBase
    {
        public FormB()
        {
            InitializeComponent();
        }

        private void FormB_Shown(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                checkUseMailLog.Checked = INIConditionSRV.INIInstance.UseMailLog;
                checkUseStatistics.Checked = INIConditionSRV.INIInstance.UseStatistics;
                checkUseDBMonitor.Checked = INIConditionSRV.INIInstance.UseDBMonitor;
                checkUsePhoneCall.Checked = INIConditionSRV.INIInstance.UsePhoneCall;
                checkUseTransportMonitor.Checked = INIConditionSRV.INIInstance.UseTransportMonitor;
                checkUseTransportRemove.Checked = INIConditionSRV.INIInstance.UseTransportRemove;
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

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                INIConditionSRV.INIInstance.UseMailLog = checkUseMailLog.Checked;
                INIConditionSRV.INIInstance.UseStatistics = checkUseStatistics.Checked;
                INIConditionSRV.INIInstance.UseDBMonitor = checkUseDBMonitor.Checked;
                INIConditionSRV.INIInstance.UsePhoneCall = checkUsePhoneCall.Checked;
                INIConditionSRV.INIInstance.UseTransportMonitor = checkUseTransportMonitor.Checked;
                INIConditionSRV.INIInstance.UseTransportRemove = checkUseTransportRemove.Checked;
                // Save runs after all six properties are set; if it throws, the instance already
                // holds the new values in memory, the dialog result stays unset and the form
                // remains open.
                INIConditionSRV.INIInstance.Save();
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
            // Nothing is written back here, so the instance keeps the values it had when the form
            // was shown.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
