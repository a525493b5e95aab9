/*
 * Edits the trouble-action settings held in INIConditionSRV.INIInstance: an optional command file
 * and optional mail notification with an SMTP host, a sender and To/CC/BCC recipients. FormC_Shown
 * copies the stored values into the controls and into four fields for SMTP send type, port, user
 * name and password, which have no controls here. Each recipient row keeps the type text in its
 * first column and the address in its second, and the GetRecipientType overloads convert between
 * that text and the combo index of FormCMailAddress. OK runs CheckData and, only if it passes,
 * writes every value back and calls Save before closing. Cancel closes without writing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Mail;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Resource;
using SendMail=lorrevia.com.Bridge.Mail.SendMail;

namespace UCSServiceControl
{
    public class FormC : FormBase
    {
        /// <summary>
        /// The SMTP send type, port and login are loaded in FormC_Shown and replaced only when the
        /// SMTP Type dialog returns anything but Cancel. OK writes them back as they are, so values
        /// that were never edited are saved unchanged.
        /// </summary>
        private SendMail.SendTypeCode m_SendType;
        private int m_Port;
        private string m_UserName;
        private string m_UserPassword;

        private System.ComponentModel.IContainer components;
        private CheckBox checkUseCommand;
        private GroupBox groupCommand;
        private Button buttonCommandPath;
        private TextBox textCommandPath;
        private Label labelCommandPath;
        private CheckBox checkUseMail;
        private GroupBox groupMail;
        private Label labelRecepientAddresses;
        private TextBox textSenderAddress;
        private Label labelSenderAddress;
        private Button buttonRemove;
        private Button buttonEdit;
        private Button buttonAdd;
        private ListView listRecipientAddresses;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Button buttonOK;
        private Button buttonCancel;
        private OpenFileDialog openFileDialog1;
        private Button buttonSMTPType;
        private TextBox textSMTPFQDN;
        private Label labelSMTPFQDN;

        public FormC()
		{
            // この呼び出しはデザイナーで必要です。
			InitializeComponent();
		}

        /// <summary>
        /// Fills the form from the stored settings when the form is shown. Recipients are appended
        /// in To, CC, BCC order, so the list starts grouped by type.
        /// </summary>
        private void FormC_Shown(object sender, EventArgs e)
        {
            m_SendType = INIConditionSRV.INIInstance.TroubleMailSendType;
            m_Port = INIConditionSRV.INIInstance.TroubleMailPort;
            m_UserName = INIConditionSRV.INIInstance.TroubleMailUserName;
            m_UserPassword = INIConditionSRV.INIInstance.TroubleMailUserPassword;

            checkUseCommand.Checked = INIConditionSRV.INIInstance.UseTroubleCommand;
            textCommandPath.Text = INIConditionSRV.INIInstance.TroubleCommandPath;
            // The group's state is set directly because assigning Checked raises CheckedChanged
            // only when the value changes. A stored false on a box that defaults to false would
            // otherwise never reach the handler.
            groupCommand.Enabled = INIConditionSRV.INIInstance.UseTroubleCommand;
            checkUseMail.Checked = INIConditionSRV.INIInstance.UseTroubleMail;
            textSMTPFQDN.Text = INIConditionSRV.INIInstance.TroubleMailFQDN;
            textSenderAddress.Text = INIConditionSRV.INIInstance.TroubleMailFrom;
            foreach (string item in INIConditionSRV.INIInstance.TroubleMailTos)
            {
                AddMail("To", item);
            }
            foreach (string item in INIConditionSRV.INIInstance.TroubleMailCCs)
            {
                AddMail("CC", item);
            }
            foreach (string item in INIConditionSRV.INIInstance.TroubleMailBCCs)
            {
                AddMail("BCC", item);
            }
            // With no rows, no ItemSelectionChanged event will fire, so Edit and Remove are
            // disabled here. Otherwise, selecting the first row raises that event, which enables
            // them.
            if (listRecipientAddresses.Items.Count == 0)
            {
                buttonEdit.Enabled = false;
                buttonRemove.Enabled = false;
            }
            else
            {
                listRecipientAddresses.Items[0].Selected = true;
            }
            // Same reason as for groupCommand: the enabled state must match the stored flag even
            // when Checked did not change.
            groupMail.Enabled = INIConditionSRV.INIInstance.UseTroubleMail;

            buttonOK.Focus();
        }

        /// <summary>
        /// Appends one row: the item text is the recipient type ("To", "CC" or "BCC") and the
        /// single subitem is the address. Nothing here rejects duplicates or empty strings.
        /// </summary>
        private void AddMail(string inRecipientType, string inMailAddress)
        {
            listRecipientAddresses.Items.Add(inRecipientType).SubItems.Add(inMailAddress);
        }

        private void checkUseTroubleCommand_CheckedChanged(object sender, EventArgs e)
        {
            groupCommand.Enabled = checkUseCommand.Checked;
        }

        private void checkUseTroubleMail_CheckedChanged(object sender, EventArgs e)
        {
            groupMail.Enabled = checkUseMail.Checked;
        }

        /// <summary>
        /// The event fires once per item whose state changes, so the count is read from the list,
        /// not from e. Edit and Remove stay enabled while at least one row is selected.
        /// </summary>
        private void listRecipientAddresses_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (listRecipientAddresses.SelectedItems.Count == 0)
            {
                buttonEdit.Enabled = false;
                buttonRemove.Enabled = false;
            }
            else
            {
                buttonEdit.Enabled = true;
                buttonRemove.Enabled = true;
            }
        }

        /// <summary>
        /// If the file dialog is cancelled, the path text box is left unchanged. FilterIndex 1
        /// preselects the *.exe filter.
        /// </summary>
        private void buttonCommandPath_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                openFileDialog1.FileName = "";
                openFileDialog1.Filter = "EXE File (*.exe)|*.exe|Batch File (*.bat)|*.bat|All files (*.*)|*.*";
                openFileDialog1.FilterIndex = 1;
                openFileDialog1.RestoreDirectory = true;
                openFileDialog1.Title = "Select Command File";
                if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                // The chosen path is passed through UniversalName.GetUniversalFileName before it
                // is shown and later saved.
                textCommandPath.Text = UniversalName.GetUniversalFileName(openFileDialog1.FileName);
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
        /// The dialog opens with index 0 ("To") and an empty address. On any result other than
        /// Cancel, a row is appended using the index mapped to text. Checking the address is left
        /// to FormCMailAddress.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                FormCMailAddress f = new FormCMailAddress();
                f.comboRecipientType.SelectedIndex = 0;
                f.textRecipientAddress.Text = string.Empty;
                if (f.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
                AddMail(GetRecipientType(f.comboRecipientType.SelectedIndex), f.textRecipientAddress.Text);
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
        /// Maps a combo index to column text: 0 gives "To", 1 gives "CC", and any other value, such
        /// as -1 or 3, gives "BCC".
        /// </summary>
        private string GetRecipientType(int inRecipientType)
        {
            if (inRecipientType == 0)
            {
                return "To";
            }
            else if (inRecipientType == 1)
            {
                return "CC";
            }
            else
            {
                return "BCC";
            }
        }

        /// <summary>
        /// The inverse mapping: "To" gives 0, "CC" gives 1, and any other text gives 2. The
        /// comparison is case-sensitive, so "cc" yields 2.
        /// </summary>
        private int GetRecipientType(string inRecipientType)
        {
            if (inRecipientType == "To")
            {
                return 0;
            }
            else if (inRecipientType == "CC")
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }

        /// <summary>
        /// This handler is also wired to the list's DoubleClick. It edits only the first selected
        /// row, and the guard returns when nothing is selected. Cancel leaves the row as it was.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (listRecipientAddresses.SelectedItems.Count == 0)
                {
                    return;
                }
                FormCMailAddress f = new FormCMailAddress();
                f.comboRecipientType.SelectedIndex = GetRecipientType(
                    listRecipientAddresses.SelectedItems[0].SubItems[0].Text);
                f.textRecipientAddress.Text = listRecipientAddresses.SelectedItems[0].SubItems[1].Text;
                if (f.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
                listRecipientAddresses.SelectedItems[0].SubItems[0].Text = 
                    GetRecipientType(f.comboRecipientType.SelectedIndex);
                listRecipientAddresses.SelectedItems[0].SubItems[1].Text = f.textRecipientAddress.Text;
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
        /// After the OKCancel confirmation (message 2201), every selected row is removed. Cancel
        /// keeps them all.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                if (listRecipientAddresses.SelectedItems.Count == 0)
                {
                    return;
                }
                if (ResultMessage(MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation,
                    2201) == DialogResult.Cancel)
                {
                    return;
                }
                foreach (ListViewItem item in listRecipientAddresses.SelectedItems)
                {
                    item.Remove();
                }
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
                // A failed check returns before anything is written, so the form stays open with
                // focus on the offending field.
                if (CheckData() == false)
                {
                    return;
                }
                INIConditionSRV.INIInstance.UseTroubleCommand = checkUseCommand.Checked;
                INIConditionSRV.INIInstance.TroubleCommandPath = textCommandPath.Text;
                INIConditionSRV.INIInstance.UseTroubleMail = checkUseMail.Checked;
                INIConditionSRV.INIInstance.TroubleMailFQDN = textSMTPFQDN.Text;
                INIConditionSRV.INIInstance.TroubleMailFrom = textSenderAddress.Text;
                List<string> tos = new List<string>();
                List<string> ccs = new List<string>();
                List<string> bccs = new List<string>();
                // Splits the rows by first-column text. Anything other than "To" or "CC" counts as
                // BCC, matching GetRecipientType. For example, rows (To a), (BCC b), (To c) give
                // Tos [a, c], CCs [] and BCCs [b], and list order is kept.
                foreach (ListViewItem item in listRecipientAddresses.Items)
                {
                    if (item.SubItems[0].Text == "To")
                    {
                        tos.Add(item.SubItems[1].Text);
                    }
                    else if (item.SubItems[0].Text == "CC")
                    {
                        ccs.Add(item.SubItems[1].Text);
                    }
                    else
                    {
                        bccs.Add(item.SubItems[1].Text);
                    }
                }
                INIConditionSRV.INIInstance.TroubleMailTos = tos.ToArray();
                INIConditionSRV.INIInstance.TroubleMailCCs = ccs.ToArray();
                INIConditionSRV.INIInstance.TroubleMailBCCs = bccs.ToArray();
                // The SMTP values come from the fields, not from controls, so the values loaded in
                // FormC_Shown are saved even if SMTP Type was never opened.
                INIConditionSRV.INIInstance.TroubleMailSendType = m_SendType;
                INIConditionSRV.INIInstance.TroubleMailPort = m_Port;
                INIConditionSRV.INIInstance.TroubleMailUserName = m_UserName;
                INIConditionSRV.INIInstance.TroubleMailUserPassword = m_UserPassword;
                // Save runs after every property is assigned. If it throws, ExceptionMessage
                // reports it and the form stays open.
                INIConditionSRV.INIInstance.Save();

                // Setting DialogResult before Close lets the caller's ShowDialog return OK.
                DialogResult = System.Windows.Forms.DialogResult.OK;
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
        /// Only sections whose checkbox is on are checked, so a disabled section's contents are
        /// saved without validation. The checks run command, then mail, then SMTP, and stop at the
        /// first failure.
        /// </summary>
        private bool CheckData()
        {
            if (checkUseCommand.Checked == true)
            {
                if (CheckTroubleCommand() == false)
                {
                    return false;
                }
            }
            if (checkUseMail.Checked == true)
            {
                if (CheckTroubleMail() == false)
                {
                    return false;
                }
                if (CheckSMTP() == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The path is trimmed in place, so the trimmed value is what gets saved. An empty path
        /// gives error 2202, and a path that is not an existing file gives 2203. FileInfo.Exists is
        /// also false for a directory.
        /// </summary>
        private bool CheckTroubleCommand()
        {
            textCommandPath.Text = textCommandPath.Text.Trim();
            if (textCommandPath.Text.Length == 0)
            {
                ErrorMessage(2202);
                textCommandPath.Focus();
                return false;
            }
            FileInfo checkFile = new FileInfo(textCommandPath.Text);
            if (checkFile.Exists == false)
            {
                ErrorMessage(2203);
                textCommandPath.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// The sender is trimmed in place. Empty gives 2204, a value CheckMethod.IsMailAddr rejects
        /// gives 2205, and a list with no rows gives 2206. Recipient addresses are not re-checked
        /// here.
        /// </summary>
        private bool CheckTroubleMail()
        {
            textSenderAddress.Text = textSenderAddress.Text.Trim();
            if (textSenderAddress.Text.Length == 0)
            {
                ErrorMessage(2204);
                textSenderAddress.Focus();
                return false;
            }
            if (CheckMethod.IsMailAddr(textSenderAddress.Text) == false)
            {
                ErrorMessage(2205);
                textSenderAddress.Focus();
                return false;
            }
            if (listRecipientAddresses.Items.Count == 0)
            {
                ErrorMessage(2206);
                listRecipientAddresses.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// buttonCancel is also the form's CancelButton and has DialogResult.Cancel set, so Escape
        /// leads here as well.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
        /// Passes the current four SMTP values to FormSMTPType and keeps what it returns in the
        /// fields. Nothing is persisted until OK.
        /// </summary>
        private void buttonSMTPType_Click(object sender, EventArgs e)
        {
            SetCursorWait();
            try
            {
                FormSMTPType f = new FormSMTPType(m_SendType, m_Port, m_UserName, m_UserPassword);
                if (f.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }
                m_SendType = f.SendType;
                m_Port = f.Port;
                m_UserName = f.UserName;
                m_UserPassword = f.UserPassword;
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
        /// After trimming, an empty host gives error 3704. A host equal to
        /// UCSEnvironments.DummyFQDN only shows warning 3708 and passes without a connection test.
        /// Otherwise, only when the send type is SMTP, SMTPCheck.Check probes the host on port 25.
        /// On failure, the user gets a Yes/No prompt (3703, with the check's result text): Yes
        /// accepts the host anyway, and No refocuses the field and fails. Other send types skip the
        /// probe.
        /// </summary>
        private bool CheckSMTP()
        {
            textSMTPFQDN.Text = textSMTPFQDN.Text.Trim();
            if (textSMTPFQDN.Text.Length == 0)
            {
                ErrorMessage(3704);
                textSMTPFQDN.Focus();
                return false;
            }
            else if (textSMTPFQDN.Text == UCSEnvironments.DummyFQDN)
            {
                WarningMessage(3708);
            }
            else if (m_SendType == SendMail.SendTypeCode.SMTP)
            {
                SMTPCheck SMTPCheck = new SMTPCheck();
                if (SMTPCheck.Check(textSMTPFQDN.Text, 25) == false)
                {
                    if (ResultMessage(System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning,
                        3703, SMTPCheck.ResultMessage) == System.Windows.Forms.DialogResult.No)
                    {
                        textSMTPFQDN.Focus();
                        return false;
                    }
                }
            }
            return true;
        }

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // components is disposed only when disposing is true, that is, from an explicit
            // Dispose rather than from finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
		}

		#region Windows フォーム デザイナ で生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.checkUseCommand = new System.Windows.Forms.CheckBox();
            this.groupCommand = new System.Windows.Forms.GroupBox();
            this.buttonCommandPath = new System.Windows.Forms.Button();
            this.textCommandPath = new System.Windows.Forms.TextBox();
            this.labelCommandPath = new System.Windows.Forms.Label();
            this.checkUseMail = new System.Windows.Forms.CheckBox();
            this.groupMail = new System.Windows.Forms.GroupBox();
            this.buttonSMTPType = new System.Windows.Forms.Button();
            this.labelSMTPFQDN = new System.Windows.Forms.Label();
            this.textSMTPFQDN = new System.Windows.Forms.TextBox();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.listRecipientAddresses = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.labelRecepientAddresses = new System.Windows.Forms.Label();
            this.textSenderAddress = new System.Windows.Forms.TextBox();
            this.labelSenderAddress = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.groupCommand.SuspendLayout();
            this.groupMail.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkUseCommand
            // 
            this.checkUseCommand.AutoSize = true;
            this.checkUseCommand.Location = new System.Drawing.Point(13, 13);
            this.checkUseCommand.Name = "checkUseCommand";
            this.checkUseCommand.Size = new System.Drawing.Size(140, 16);
            this.checkUseCommand.TabIndex = 0;
            this.checkUseCommand.Text = "Use Trouble Command";
            this.checkUseCommand.UseVisualStyleBackColor = true;
            this.checkUseCommand.CheckedChanged += new System.EventHandler(this.checkUseTroubleCommand_CheckedChanged);
            // 
            // groupCommand
            // 
            this.groupCommand.Controls.Add(this.buttonCommandPath);
            this.groupCommand.Controls.Add(this.textCommandPath);
            this.groupCommand.Controls.Add(this.labelCommandPath);
            this.groupCommand.Location = new System.Drawing.Point(13, 36);
            this.groupCommand.Name = "groupCommand";
            this.groupCommand.Size = new System.Drawing.Size(339, 71);
            this.groupCommand.TabIndex = 1;
            this.groupCommand.TabStop = false;
            this.groupCommand.Text = "Trouble Command";
            // 
            // buttonCommandPath
            // 
            this.buttonCommandPath.Location = new System.Drawing.Point(286, 33);
            this.buttonCommandPath.Name = "buttonCommandPath";
            this.buttonCommandPath.Size = new System.Drawing.Size(47, 23);
            this.buttonCommandPath.TabIndex = 2;
            this.buttonCommandPath.Text = "ref...";
            this.buttonCommandPath.UseVisualStyleBackColor = true;
            this.buttonCommandPath.Click += new System.EventHandler(this.buttonCommandPath_Click);
            // 
            // textCommandPath
            // 
            this.textCommandPath.Location = new System.Drawing.Point(9, 35);
            this.textCommandPath.Name = "textCommandPath";
            this.textCommandPath.Size = new System.Drawing.Size(271, 19);
            this.textCommandPath.TabIndex = 1;
            // 
            // labelCommandPath
            // 
            this.labelCommandPath.AutoSize = true;
            this.labelCommandPath.Location = new System.Drawing.Point(7, 19);
            this.labelCommandPath.Name = "labelCommandPath";
            this.labelCommandPath.Size = new System.Drawing.Size(82, 12);
            this.labelCommandPath.TabIndex = 0;
            this.labelCommandPath.Text = "Command Path";
            // 
            // checkUseMail
            // 
            this.checkUseMail.AutoSize = true;
            this.checkUseMail.Location = new System.Drawing.Point(13, 114);
            this.checkUseMail.Name = "checkUseMail";
            this.checkUseMail.Size = new System.Drawing.Size(111, 16);
            this.checkUseMail.TabIndex = 2;
            this.checkUseMail.Text = "Use Trouble Mail";
            this.checkUseMail.UseVisualStyleBackColor = true;
            this.checkUseMail.CheckedChanged += new System.EventHandler(this.checkUseTroubleMail_CheckedChanged);
            // 
            // groupMail
            // 
            this.groupMail.Controls.Add(this.buttonSMTPType);
            this.groupMail.Controls.Add(this.labelSMTPFQDN);
            this.groupMail.Controls.Add(this.textSMTPFQDN);
            this.groupMail.Controls.Add(this.buttonRemove);
            this.groupMail.Controls.Add(this.buttonEdit);
            this.groupMail.Controls.Add(this.buttonAdd);
            this.groupMail.Controls.Add(this.listRecipientAddresses);
            this.groupMail.Controls.Add(this.labelRecepientAddresses);
            this.groupMail.Controls.Add(this.textSenderAddress);
            this.groupMail.Controls.Add(this.labelSenderAddress);
            this.groupMail.Location = new System.Drawing.Point(12, 136);
            this.groupMail.Name = "groupMail";
            this.groupMail.Size = new System.Drawing.Size(339, 285);
            this.groupMail.TabIndex = 3;
            this.groupMail.TabStop = false;
            this.groupMail.Text = "Trouble Mail";
            // 
            // buttonSMTPType
            // 
            this.buttonSMTPType.Location = new System.Drawing.Point(7, 242);
            this.buttonSMTPType.Name = "buttonSMTPType";
            this.buttonSMTPType.Size = new System.Drawing.Size(75, 23);
            this.buttonSMTPType.TabIndex = 6;
            this.buttonSMTPType.Text = "SMTP Type";
            this.buttonSMTPType.UseVisualStyleBackColor = true;
            this.buttonSMTPType.Click += new System.EventHandler(this.buttonSMTPType_Click);
            // 
            // labelSMTPFQDN
            // 
            this.labelSMTPFQDN.AutoSize = true;
            this.labelSMTPFQDN.Location = new System.Drawing.Point(6, 25);
            this.labelSMTPFQDN.Name = "labelSMTPFQDN";
            this.labelSMTPFQDN.Size = new System.Drawing.Size(70, 12);
            this.labelSMTPFQDN.TabIndex = 0;
            this.labelSMTPFQDN.Text = "SMTP FQDN";
            // 
            // textSMTPFQDN
            // 
            this.textSMTPFQDN.Location = new System.Drawing.Point(10, 40);
            this.textSMTPFQDN.Name = "textSMTPFQDN";
            this.textSMTPFQDN.Size = new System.Drawing.Size(322, 19);
            this.textSMTPFQDN.TabIndex = 1;
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(257, 242);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 9;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Location = new System.Drawing.Point(176, 242);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(75, 23);
            this.buttonEdit.TabIndex = 8;
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(95, 242);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 7;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // listRecipientAddresses
            // 
            this.listRecipientAddresses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listRecipientAddresses.FullRowSelect = true;
            this.listRecipientAddresses.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listRecipientAddresses.HideSelection = false;
            this.listRecipientAddresses.Location = new System.Drawing.Point(8, 120);
            this.listRecipientAddresses.Name = "listRecipientAddresses";
            this.listRecipientAddresses.Size = new System.Drawing.Size(324, 115);
            this.listRecipientAddresses.TabIndex = 5;
            this.listRecipientAddresses.UseCompatibleStateImageBehavior = false;
            this.listRecipientAddresses.View = System.Windows.Forms.View.Details;
            this.listRecipientAddresses.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listRecipientAddresses_ItemSelectionChanged);
            this.listRecipientAddresses.DoubleClick += new System.EventHandler(this.buttonEdit_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Recipient Type";
            this.columnHeader1.Width = 112;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Mail Address";
            this.columnHeader2.Width = 175;
            // 
            // labelRecepientAddresses
            // 
            this.labelRecepientAddresses.AutoSize = true;
            this.labelRecepientAddresses.Location = new System.Drawing.Point(10, 104);
            this.labelRecepientAddresses.Name = "labelRecepientAddresses";
            this.labelRecepientAddresses.Size = new System.Drawing.Size(111, 12);
            this.labelRecepientAddresses.TabIndex = 4;
            this.labelRecepientAddresses.Text = "Recipient Addresses";
            // 
            // textSenderAddress
            // 
            this.textSenderAddress.Location = new System.Drawing.Point(8, 78);
            this.textSenderAddress.Name = "textSenderAddress";
            this.textSenderAddress.Size = new System.Drawing.Size(324, 19);
            this.textSenderAddress.TabIndex = 3;
            // 
            // labelSenderAddress
            // 
            this.labelSenderAddress.AutoSize = true;
            this.labelSenderAddress.Location = new System.Drawing.Point(6, 63);
            this.labelSenderAddress.Name = "labelSenderAddress";
            this.labelSenderAddress.Size = new System.Drawing.Size(86, 12);
            this.labelSenderAddress.TabIndex = 2;
            this.labelSenderAddress.Text = "Sender Address";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(196, 427);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(277, 427);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // FormC
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(364, 462);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupMail);
            this.Controls.Add(this.checkUseMail);
            this.Controls.Add(this.groupCommand);
            this.Controls.Add(this.checkUseCommand);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormC";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Condition Service / Trouble Action";
            this.Shown += new System.EventHandler(this.FormC_Shown);
            this.groupCommand.ResumeLayout(false);
            this.groupCommand.PerformLayout();
            this.groupMail.ResumeLayout(false);
            this.groupMail.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
