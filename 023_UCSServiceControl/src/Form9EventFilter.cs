/*
 * Edits one INIEventLogFilter in a modal dialog: its log type, source, message ID, a message
 * regular expression with a case-ignore flag, and an enable flag. Load copies the filter's values
 * into the controls and fills the log combo from INIWatchSRV_EventLog.INIWatchEventRaisings, so
 * that combo indexes match that list. OK runs CheckData, which trims and validates the input. Only
 * after that does it write the values back into the same filter object the caller passed in, so
 * the caller sees the changes through its own reference. The Check button tests the pattern
 * against sample text without touching the filter.
 */
namespace UCSServiceControl
{
    using lorrevia.com.Bridge.Common;
    using lorrevia.com.UCS.Watch;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Form9EventFilter : FormBase
    {
        private INIWatchSRV m_INIWatchSRV;
        /// <summary>
        /// This is the caller's object, not a copy, and only buttonOK_Click writes to it.
        /// </summary>
        private INIEventLogFilter m_INIEventLogFilter;
        private IContainer components;
        private Label labelLogType;
        private Label labelSource;
        private TextBox textSource;
        private Label labelMessageID;
        private TextBox textMessageID;
        private Button buttonCheck;
        private Button buttonOK;
        private Button buttonCancel;
        private GroupBox groupMessage;
        private TextBox textTestData;
        private Label labelTestData;
        private CheckBox checkCaseIgnore;
        private TextBox textMessage;
        private Label label1;
        private ComboBox comboLogType;
        private CheckBox checkEnable;

        public Form9EventFilter(INIWatchSRV inINIWatchSRV, INIEventLogFilter inINIEventLogFilter)
        {
            this.InitializeComponent();
            this.m_INIWatchSRV = inINIWatchSRV;
            this.m_INIEventLogFilter = inINIEventLogFilter;
        }

        private void Form9EventFilter_Load(object sender, EventArgs e)
        {
            // Clearing first keeps combo indexes equal to INIWatchEventRaisings indexes, which
            // buttonOK_Click relies on. If no LogName matches, as with a new blank filter,
            // SelectedIndex stays -1 and CheckData blocks OK until a log is chosen.
            this.comboLogType.Items.Clear();
            foreach (INIWatchEventRaising raising in INIWatchSRV_EventLog.INIWatchEventRaisings)
            {
                int index = this.comboLogType.Items.Add(raising.LogDisplayName);
                if (this.m_INIEventLogFilter.LogName == raising.LogName)
                {
                    this.comboLogType.SelectedIndex = index;
                }
            }
            this.textSource.Text = this.m_INIEventLogFilter.Source;
            this.textMessageID.Text = this.m_INIEventLogFilter.MessageCDString;
            this.textMessage.Text = this.m_INIEventLogFilter.MessageRegularExpression;
            this.checkCaseIgnore.Checked = this.m_INIEventLogFilter.MessageCaseIgnore;
            this.checkEnable.Checked = this.m_INIEventLogFilter.Enable;
        }

        private void buttonCheck_Click(object sender, EventArgs e)
        {
            this.SetCursorWait();
            try
            {
                // The trimmed text is written back to the boxes, so the pattern on screen is the
                // one tested. The result of CheckMethod.RegularExpression picks between an
                // information message and a warning message.
                this.textMessage.Text = this.textMessage.Text.Trim();
                this.textTestData.Text = this.textTestData.Text.Trim();
                if (CheckMethod.RegularExpression(this.textTestData.Text, this.textMessage.Text, this.checkCaseIgnore.Checked))
                {
                    base.InformationMessage(0x76d, new string[0]);
                }
                else
                {
                    base.WarningMessage(0x76e, new string[0]);
                }
            }
            catch (Exception exception)
            {
                this.ExceptionMessage(exception);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }

        /// <summary>
        /// Writes the chosen log (the combo lists INIWatchEventRaisings in order) and the fields to
        /// the filter.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.SetCursorWait();
            try
            {
                // CheckData trims the text boxes in place, so the values copied below are the
                // trimmed ones.
                if (this.CheckData())
                {
                    this.m_INIEventLogFilter.LogName = INIWatchSRV_EventLog.INIWatchEventRaisings[this.comboLogType.SelectedIndex].LogName;
                    this.m_INIEventLogFilter.Source = this.textSource.Text;
                    this.m_INIEventLogFilter.MessageCDString = this.textMessageID.Text;
                    this.m_INIEventLogFilter.MessageRegularExpression = this.textMessage.Text;
                    this.m_INIEventLogFilter.MessageCaseIgnore = this.checkCaseIgnore.Checked;
                    this.m_INIEventLogFilter.Enable = this.checkEnable.Checked;
                    base.DialogResult = DialogResult.OK;
                    base.Close();
                }
            }
            catch (Exception exception)
            {
                this.ExceptionMessage(exception);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }

        private bool CheckData()
        {
            // The checks run in order and stop at the first failure, which shows an error and puts
            // focus on the field at fault.
            if (this.comboLogType.SelectedIndex == -1)
            {
                base.ErrorMessage(0x76f, new string[0]);
                this.comboLogType.Focus();
                return false;
            }
            this.textSource.Text = this.textSource.Text.Trim();
            this.textMessageID.Text = this.textMessageID.Text.Trim();
            this.textMessage.Text = this.textMessage.Text.Trim();
            // At least one of source, message ID and pattern must be non-empty after trimming;
            // input made only of spaces counts as empty.
            if (((this.textSource.Text.Length == 0) && (this.textMessageID.Text.Length == 0)) && (this.textMessage.Text.Length == 0))
            {
                base.ErrorMessage(0x770, new string[0]);
                this.textSource.Focus();
                return false;
            }
            // A message ID, when given, must parse as a long of at least 1. For example, "12"
            // passes, while "0", "-5" and "abc" fail with the same error code as the all-empty
            // case.
            if (this.textMessageID.Text.Length != 0)
            {
                long result = 0L;
                if (!long.TryParse(this.textMessageID.Text, out result))
                {
                    base.ErrorMessage(0x770, new string[0]);
                    this.textMessageID.Focus();
                    return false;
                }
                if (result < 1L)
                {
                    base.ErrorMessage(0x770, new string[0]);
                    this.textMessageID.Focus();
                    return false;
                }
            }
            return true;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.SetCursorWait();
            try
            {
                // Nothing has been written to the filter at this point, so closing leaves the
                // caller's object as it was.
                base.DialogResult = DialogResult.Cancel;
                base.Close();
            }
            catch (Exception exception)
            {
                this.ExceptionMessage(exception);
            }
            finally
            {
                this.SetCursorNormal();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// comboLogType is a DropDownList, so only listed logs can be picked. Minimum and maximum
        /// sizes share the same height, so the dialog can be resized only in width. Enter and
        /// Escape map to OK and Cancel through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelLogType = new Label();
            this.labelSource = new Label();
            this.textSource = new TextBox();
            this.labelMessageID = new Label();
            this.textMessageID = new TextBox();
            this.buttonCheck = new Button();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.groupMessage = new GroupBox();
            this.textTestData = new TextBox();
            this.labelTestData = new Label();
            this.checkCaseIgnore = new CheckBox();
            this.textMessage = new TextBox();
            this.label1 = new Label();
            this.comboLogType = new ComboBox();
            this.checkEnable = new CheckBox();
            this.groupMessage.SuspendLayout();
            base.SuspendLayout();
            this.labelLogType.AutoSize = true;
            this.labelLogType.Location = new System.Drawing.Point(13, 13);
            this.labelLogType.Name = "labelLogType";
            this.labelLogType.Size = new Size(0x34, 12);
            this.labelLogType.TabIndex = 0;
            this.labelLogType.Text = "Log Type";
            this.labelSource.AutoSize = true;
            this.labelSource.Location = new System.Drawing.Point(15, 0x37);
            this.labelSource.Name = "labelSource";
            this.labelSource.Size = new Size(40, 12);
            this.labelSource.TabIndex = 2;
            this.labelSource.Text = "Source";
            this.textSource.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textSource.Location = new System.Drawing.Point(15, 0x47);
            this.textSource.Name = "textSource";
            this.textSource.Size = new Size(0x109, 0x13);
            this.textSource.TabIndex = 3;
            this.labelMessageID.AutoSize = true;
            this.labelMessageID.Location = new System.Drawing.Point(15, 0x61);
            this.labelMessageID.Name = "labelMessageID";
            this.labelMessageID.Size = new Size(0x41, 12);
            this.labelMessageID.TabIndex = 4;
            this.labelMessageID.Text = "Message ID";
            this.textMessageID.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textMessageID.Location = new System.Drawing.Point(15, 0x71);
            this.textMessageID.Name = "textMessageID";
            this.textMessageID.Size = new Size(0x109, 0x13);
            this.textMessageID.TabIndex = 5;
            this.buttonCheck.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.buttonCheck.Location = new System.Drawing.Point(15, 0x134);
            this.buttonCheck.Name = "buttonCheck";
            this.buttonCheck.Size = new Size(0x67, 0x17);
            this.buttonCheck.TabIndex = 8;
            this.buttonCheck.Text = "Check(R.E.)";
            this.buttonCheck.UseVisualStyleBackColor = true;
            this.buttonCheck.Click += new EventHandler(this.buttonCheck_Click);
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.Location = new System.Drawing.Point(0x7c, 0x134);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(0x4b, 0x17);
            this.buttonOK.TabIndex = 9;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(0xcd, 0x134);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(0x4b, 0x17);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.groupMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupMessage.Controls.Add(this.textTestData);
            this.groupMessage.Controls.Add(this.labelTestData);
            this.groupMessage.Controls.Add(this.checkCaseIgnore);
            this.groupMessage.Controls.Add(this.textMessage);
            this.groupMessage.Controls.Add(this.label1);
            this.groupMessage.Location = new System.Drawing.Point(15, 0x8a);
            this.groupMessage.Name = "groupMessage";
            this.groupMessage.Size = new Size(0x109, 140);
            this.groupMessage.TabIndex = 6;
            this.groupMessage.TabStop = false;
            this.groupMessage.Text = "Message";
            this.textTestData.Location = new System.Drawing.Point(6, 0x67);
            this.textTestData.Name = "textTestData";
            this.textTestData.Size = new Size(0xfd, 0x13);
            this.textTestData.TabIndex = 4;
            this.labelTestData.AutoSize = true;
            this.labelTestData.Location = new System.Drawing.Point(8, 0x58);
            this.labelTestData.Name = "labelTestData";
            this.labelTestData.Size = new Size(0x38, 12);
            this.labelTestData.TabIndex = 3;
            this.labelTestData.Text = "Test Data";
            this.checkCaseIgnore.AutoSize = true;
            this.checkCaseIgnore.Location = new System.Drawing.Point(8, 0x41);
            this.checkCaseIgnore.Name = "checkCaseIgnore";
            this.checkCaseIgnore.Size = new Size(0x55, 0x10);
            this.checkCaseIgnore.TabIndex = 2;
            this.checkCaseIgnore.Text = "Case Ignore";
            this.checkCaseIgnore.UseVisualStyleBackColor = true;
            this.textMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textMessage.Location = new System.Drawing.Point(6, 40);
            this.textMessage.Name = "textMessage";
            this.textMessage.Size = new Size(0xfd, 0x13);
            this.textMessage.TabIndex = 1;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 0x19);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x68, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Regular Expression";
            this.comboLogType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboLogType.FormattingEnabled = true;
            this.comboLogType.Location = new System.Drawing.Point(15, 0x1d);
            this.comboLogType.Name = "comboLogType";
            this.comboLogType.Size = new Size(0x98, 20);
            this.comboLogType.TabIndex = 1;
            this.checkEnable.AutoSize = true;
            this.checkEnable.Location = new System.Drawing.Point(15, 0x11d);
            this.checkEnable.Name = "checkEnable";
            this.checkEnable.Size = new Size(0x3a, 0x10);
            this.checkEnable.TabIndex = 7;
            this.checkEnable.Text = "Enable";
            this.checkEnable.UseVisualStyleBackColor = true;
            this.AcceptButton = this.buttonOK;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            base.ClientSize = new Size(0x124, 340);
            base.ControlBox = false;
            base.Controls.Add(this.checkEnable);
            base.Controls.Add(this.comboLogType);
            base.Controls.Add(this.groupMessage);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.buttonCheck);
            base.Controls.Add(this.textMessageID);
            base.Controls.Add(this.labelMessageID);
            base.Controls.Add(this.textSource);
            base.Controls.Add(this.labelSource);
            base.Controls.Add(this.labelLogType);
            base.MaximizeBox = false;
            this.MaximumSize = new Size(0x400, 0x179);
            base.MinimizeBox = false;
            this.MinimumSize = new Size(300, 0x179);
            base.Name = "Form9EventFilter";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Event Log Filter";
            this.Load += new EventHandler(this.Form9EventFilter_Load);
            this.groupMessage.ResumeLayout(false);
            this.groupMessage.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
