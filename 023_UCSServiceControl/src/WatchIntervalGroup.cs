/*
 * Shows four whole-number interval settings as labelled text boxes inside a group box. A hosting
 * form fills the boxes with SetData, then calls CheckData with itself so that any error is
 * reported through that form's ErrorMessage. CheckData checks the boxes in tab order and stops at
 * the first failure. Only when all four boxes pass are the four properties updated, so they always
 * hold one complete accepted set. CheckNumber is static, so it can check any TextBox.
 */
using System;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;

namespace UCSServiceControl
{
    /// <summary>
    /// The four interval settings every sampling watch keeps in its INI file (watch interval, write
    /// interval, short write interval while in trouble, number of short writes). FormF, FormG, Form7
    /// and FormPerformanceMonitor0 each hold one and copy its values to their settings class on OK.
    /// </summary>
    public class WatchIntervalGroup : GroupBox
    {
        private Label labelWatchIntervalSeconds;
        private TextBox textWatchIntervalSeconds;
        private Label labelWriteMonitorIntervalSeconds;
        private TextBox textWriteMonitorIntervalSeconds;
        private Label labelWriteMonitorIntervalSeconds_Short;
        private TextBox textWriteMonitorIntervalSeconds_Short;
        private Label labelWriteMonitorShortIntervalOutputNumber;
        private TextBox textWriteMonitorShortIntervalOutputNumber;

        public WatchIntervalGroup()
        {
            // The label and box fields stay null until this runs, so SetData and CheckData depend
            // on it.
            InitializeComponent();
        }

        /// <summary>
        /// Values as the boxes held them at the last CheckData that passed.
        /// </summary>
        public int WatchIntervalSeconds { get; private set; }
        /// <summary>
        /// Each stays 0 until the first CheckData that passes; SetData does not change them.
        /// </summary>
        public int WriteMonitorIntervalSeconds { get; private set; }
        public int WriteMonitorIntervalSeconds_Short { get; private set; }
        public int WriteMonitorShortIntervalOutputNumber { get; private set; }

        /// <summary>
        /// Writes only the box text; the properties keep their old values until CheckData accepts
        /// the new text.
        /// </summary>
        public void SetData(int inWatchIntervalSeconds, int inWriteMonitorIntervalSeconds, int inWriteMonitorIntervalSeconds_Short, int inWriteMonitorShortIntervalOutputNumber)
        {
            textWatchIntervalSeconds.Text = inWatchIntervalSeconds.ToString();
            textWriteMonitorIntervalSeconds.Text = inWriteMonitorIntervalSeconds.ToString();
            textWriteMonitorIntervalSeconds_Short.Text = inWriteMonitorIntervalSeconds_Short.ToString();
            textWriteMonitorShortIntervalOutputNumber.Text = inWriteMonitorShortIntervalOutputNumber.ToString();
        }

        /// <summary>
        /// Intervals are whole seconds from 1; the number of short writes may be 0 (none).
        /// </summary>
        public bool CheckData(FormBase inMyForm)
        {
            // Parsing into locals means a failure in a later box leaves all four properties at
            // their previous values.
            int localWatch, localWrite, localWriteShort, localOutputNumber;
            if (!CheckNumber(inMyForm, textWatchIntervalSeconds, "watch interval", 1, out localWatch)) return false;
            if (!CheckNumber(inMyForm, textWriteMonitorIntervalSeconds, "write interval", 1, out localWrite)) return false;
            if (!CheckNumber(inMyForm, textWriteMonitorIntervalSeconds_Short, "short write interval", 1, out localWriteShort)) return false;
            // The minimum is 0 here, not 1, so "0" is accepted for this box only.
            if (!CheckNumber(inMyForm, textWriteMonitorShortIntervalOutputNumber, "number of short writes", 0, out localOutputNumber)) return false;

            WatchIntervalSeconds = localWatch;
            WriteMonitorIntervalSeconds = localWrite;
            WriteMonitorIntervalSeconds_Short = localWriteShort;
            WriteMonitorShortIntervalOutputNumber = localOutputNumber;
            return true;
        }

        /// <summary>
        /// A whole number from inMinimum: 2502 when the box is empty, 2503 otherwise. The box is
        /// trimmed in place and focused on an error.
        /// </summary>
        public static bool CheckNumber(FormBase inMyForm, TextBox inTextBox, string inTitle, int inMinimum, out int outValue)
        {
            // The trimmed text is written back to the box, so " 5 " is shown and parsed as "5".
            inTextBox.Text = inTextBox.Text.Trim();
            if (inTextBox.Text.Length == 0)
            {
                // An out parameter must be assigned before returning, even on failure.
                outValue = 0;
                inMyForm.ErrorMessage(2502, inTitle);
                inTextBox.Focus();
                return false;
            }
            // Text that is not a number or overflows int fails TryParse and gets the same message
            // as a value below the minimum. For example, with a minimum of 1, "0", "-3" and "abc"
            // are all reported with the range 1 to 2147483647.
            if (!Int32.TryParse(inTextBox.Text, out outValue) || outValue < inMinimum)
            {
                inMyForm.ErrorMessage(2503, inTitle, inMinimum.ToString(), Int32.MaxValue.ToString());
                inTextBox.Focus();
                return false;
            }
            return true;
        }

        private void InitializeComponent()
        {
            this.labelWatchIntervalSeconds = new System.Windows.Forms.Label();
            this.textWatchIntervalSeconds = new System.Windows.Forms.TextBox();
            this.labelWriteMonitorIntervalSeconds = new System.Windows.Forms.Label();
            this.textWriteMonitorIntervalSeconds = new System.Windows.Forms.TextBox();
            this.labelWriteMonitorIntervalSeconds_Short = new System.Windows.Forms.Label();
            this.textWriteMonitorIntervalSeconds_Short = new System.Windows.Forms.TextBox();
            this.labelWriteMonitorShortIntervalOutputNumber = new System.Windows.Forms.Label();
            this.textWriteMonitorShortIntervalOutputNumber = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelWatchIntervalSeconds
            // 
            this.labelWatchIntervalSeconds.AutoSize = true;
            this.labelWatchIntervalSeconds.Location = new System.Drawing.Point(12, 22);
            this.labelWatchIntervalSeconds.Name = "labelWatchIntervalSeconds";
            this.labelWatchIntervalSeconds.Text = "Watch interval (seconds):";
            // 
            // textWatchIntervalSeconds
            // 
            this.textWatchIntervalSeconds.Location = new System.Drawing.Point(250, 19);
            this.textWatchIntervalSeconds.Name = "textWatchIntervalSeconds";
            this.textWatchIntervalSeconds.Size = new System.Drawing.Size(80, 19);
            this.textWatchIntervalSeconds.TabIndex = 0;
            // 
            // labelWriteMonitorIntervalSeconds
            // 
            this.labelWriteMonitorIntervalSeconds.AutoSize = true;
            this.labelWriteMonitorIntervalSeconds.Location = new System.Drawing.Point(12, 47);
            this.labelWriteMonitorIntervalSeconds.Name = "labelWriteMonitorIntervalSeconds";
            this.labelWriteMonitorIntervalSeconds.Text = "Write interval (seconds):";
            // 
            // textWriteMonitorIntervalSeconds
            // 
            this.textWriteMonitorIntervalSeconds.Location = new System.Drawing.Point(250, 44);
            this.textWriteMonitorIntervalSeconds.Name = "textWriteMonitorIntervalSeconds";
            this.textWriteMonitorIntervalSeconds.Size = new System.Drawing.Size(80, 19);
            this.textWriteMonitorIntervalSeconds.TabIndex = 1;
            // 
            // labelWriteMonitorIntervalSeconds_Short
            // 
            this.labelWriteMonitorIntervalSeconds_Short.AutoSize = true;
            this.labelWriteMonitorIntervalSeconds_Short.Location = new System.Drawing.Point(12, 72);
            this.labelWriteMonitorIntervalSeconds_Short.Name = "labelWriteMonitorIntervalSeconds_Short";
            this.labelWriteMonitorIntervalSeconds_Short.Text = "Write interval in trouble (seconds):";
            // 
            // textWriteMonitorIntervalSeconds_Short
            // 
            this.textWriteMonitorIntervalSeconds_Short.Location = new System.Drawing.Point(250, 69);
            this.textWriteMonitorIntervalSeconds_Short.Name = "textWriteMonitorIntervalSeconds_Short";
            this.textWriteMonitorIntervalSeconds_Short.Size = new System.Drawing.Size(80, 19);
            this.textWriteMonitorIntervalSeconds_Short.TabIndex = 2;
            // 
            // labelWriteMonitorShortIntervalOutputNumber
            // 
            this.labelWriteMonitorShortIntervalOutputNumber.AutoSize = true;
            this.labelWriteMonitorShortIntervalOutputNumber.Location = new System.Drawing.Point(12, 97);
            this.labelWriteMonitorShortIntervalOutputNumber.Name = "labelWriteMonitorShortIntervalOutputNumber";
            this.labelWriteMonitorShortIntervalOutputNumber.Text = "Number of writes at the trouble interval:";
            // 
            // textWriteMonitorShortIntervalOutputNumber
            // 
            this.textWriteMonitorShortIntervalOutputNumber.Location = new System.Drawing.Point(250, 94);
            this.textWriteMonitorShortIntervalOutputNumber.Name = "textWriteMonitorShortIntervalOutputNumber";
            this.textWriteMonitorShortIntervalOutputNumber.Size = new System.Drawing.Size(80, 19);
            this.textWriteMonitorShortIntervalOutputNumber.TabIndex = 3;
            // 
            // WatchIntervalGroup
            // 
            this.Controls.Add(this.labelWatchIntervalSeconds);
            this.Controls.Add(this.textWatchIntervalSeconds);
            this.Controls.Add(this.labelWriteMonitorIntervalSeconds);
            this.Controls.Add(this.textWriteMonitorIntervalSeconds);
            this.Controls.Add(this.labelWriteMonitorIntervalSeconds_Short);
            this.Controls.Add(this.textWriteMonitorIntervalSeconds_Short);
            this.Controls.Add(this.labelWriteMonitorShortIntervalOutputNumber);
            this.Controls.Add(this.textWriteMonitorShortIntervalOutputNumber);
            this.Size = new System.Drawing.Size(345, 125);
            this.Text = "Intervals";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
