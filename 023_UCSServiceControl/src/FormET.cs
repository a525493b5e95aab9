/*
 * The dialog shows CommandTimeoutSeconds as text and, on OK, stores the checked number back in it.
 * If WatchIntervalGroup.CheckNumber rejects the text, the form stays open.
 */
using System;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;

namespace UCSServiceControl
{
    /// <summary>
    /// The command timeout of a connection's space queries (FormES, FormEA, FormER "Timeout"): the
    /// caller sets CommandTimeoutSeconds, and reads it back after OK.
    /// </summary>
    public partial class FormET : FormBase
    {
        public FormET()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If the caller sets nothing, this is 0 and the box shows "0".
        /// </summary>
        public int CommandTimeoutSeconds { get; set; }

        private void FormET_Shown(object sender, EventArgs e)
        {
            // This runs at Shown, not in the constructor, so a value set before ShowDialog
            // appears.
            textCommandTimeoutSeconds.Text = CommandTimeoutSeconds.ToString();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                int localCommandTimeoutSeconds;
                if (!WatchIntervalGroup.CheckNumber(this, textCommandTimeoutSeconds, "command timeout", 1, out localCommandTimeoutSeconds)) return;

                // Only a number that passed the check gets here. On Cancel, the caller's value
                // stays as it was.
                CommandTimeoutSeconds = localCommandTimeoutSeconds;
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
