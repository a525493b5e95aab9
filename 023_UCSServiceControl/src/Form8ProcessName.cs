/*
 * A modal dialog that edits one INIProcessName entry. The entry's values are copied into the
 * controls when the dialog is shown. OK runs CheckData and writes the controls back into the entry
 * only if every check passes; Cancel closes without touching it. CheckData needs the Owner to be a
 * Form8 whose listView1 items carry INIProcessName tags, so it can reject duplicate display names.
 * doCheckProcessName is shared by OK and the Show button. Several controls are public so the
 * command-line child dialog can read and update them through its Owner.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Watch;

namespace UCSServiceControl
{
	public class Form8ProcessName : FormBase
	{
		/// <summary>
		/// Keeps a reference to the caller's entry. The entry is changed in place, and only when OK
		/// passes validation.
		/// </summary>
		public Form8ProcessName(INIProcessName inINIProcessName)
		{
			InitializeComponent();
			this.m_INIProcessName = inINIProcessName;
		}

		/// <summary>
		/// Loading happens on Shown, after InitializeComponent has set its defaults, so these
		/// values replace the checked-by-default checkboxes.
		/// </summary>
		private void Form8ProcessName_Shown(object sender, EventArgs e)
		{
			base.SetCursorWait();
			try
			{
				this.textDisplayProcessName.Text = this.m_INIProcessName.DisplayProcessName;
				this.textProcessName.Text = this.m_INIProcessName.ProcessName;
				// When this changes the checked state, CheckedChanged fires and enables or
				// disables groupCommandLine to match.
				this.checkCommandLine.Checked = this.m_INIProcessName.UseCommandLineRegularExpression;
				this.textCommandLineRegularExpression.Text = this.m_INIProcessName.CommandLineRegularExpression;
				this.checkIgnoreCase.Checked = this.m_INIProcessName.CommandLineIgnoreCase;
				this.checkEnable.Checked = this.m_INIProcessName.Enable;
			}
			catch (Exception ex)
			{
				base.ExceptionMessage(ex);
			}
			finally
			{
				base.SetCursorNormal();
			}
		}

		/// <summary>
		/// Keeps the regex box, Ignore Case and the Check button editable only while command-line
		/// matching is on.
		/// </summary>
		private void checkCommandLine_CheckedChanged(object sender, EventArgs e)
		{
			base.SetCursorWait();
			try
			{
				this.groupCommandLine.Enabled = this.checkCommandLine.Checked;
			}
			catch (Exception ex)
			{
				base.ExceptionMessage(ex);
			}
			finally
			{
				base.SetCursorNormal();
			}
		}

		private void buttonShowCommandLine_Click(object sender, EventArgs e)
		{
			base.SetCursorWait();
			try
			{
				// This may rewrite textProcessName with its normalized form before the process
				// lookup uses it.
				if (this.doCheckProcessName())
				{
					ProcessInfo[] processInfos = ProcessInfo.GetProcessInfos(this.textProcessName.Text);
					if (processInfos.Length != 0)
					{
						Form8ProcessName_CommandLine form8ProcessName_CommandLine = new Form8ProcessName_CommandLine();
						form8ProcessName_CommandLine.ProcessInfos = processInfos;
						// Passing this as owner is required, because the child dialog casts Owner
						// to Form8ProcessName.
						form8ProcessName_CommandLine.ShowDialog(this);
					}
					else
					{
						base.ErrorMessage(1709, new string[0]);
						this.textProcessName.Focus();
					}
				}
			}
			catch (Exception ex)
			{
				base.ExceptionMessage(ex);
			}
			finally
			{
				base.SetCursorNormal();
			}
		}

		private void buttonCheckRegularExpression_Click(object sender, EventArgs e)
		{
			base.SetCursorWait();
			try
			{
				FormRegularExpression formRegularExpression = new FormRegularExpression();
				formRegularExpression.textRegularExpression.Text = this.textCommandLineRegularExpression.Text.Trim();
				formRegularExpression.checkIgnoreCase.Checked = this.checkIgnoreCase.Checked;
				// The pattern and Ignore Case are copied back, trimmed, only when the dialog is
				// not cancelled.
				if (formRegularExpression.ShowDialog(this) != DialogResult.Cancel)
				{
					this.textCommandLineRegularExpression.Text = formRegularExpression.textRegularExpression.Text.Trim();
					this.checkIgnoreCase.Checked = formRegularExpression.checkIgnoreCase.Checked;
				}
			}
			catch (Exception ex)
			{
				base.ExceptionMessage(ex);
			}
			finally
			{
				base.SetCursorNormal();
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			base.SetCursorWait();
			try
			{
				if (this.CheckData())
				{
					// These texts are the normalized values that CheckData and doCheckProcessName
					// have already written back into the boxes.
					this.m_INIProcessName.DisplayProcessName = this.textDisplayProcessName.Text;
					this.m_INIProcessName.ProcessName = this.textProcessName.Text;
					this.m_INIProcessName.UseCommandLineRegularExpression = this.checkCommandLine.Checked;
					this.m_INIProcessName.CommandLineRegularExpression = this.textCommandLineRegularExpression.Text;
					this.m_INIProcessName.CommandLineIgnoreCase = this.checkIgnoreCase.Checked;
					this.m_INIProcessName.Enable = this.checkEnable.Checked;
					base.DialogResult = DialogResult.OK;
					base.Close();
				}
			}
			catch (Exception ex)
			{
				base.ExceptionMessage(ex);
			}
			finally
			{
				base.SetCursorNormal();
			}
		}

		/// <summary>
		/// Checks run in order: display name, duplicate display name, process name, non-empty
		/// regex, then a running-process prompt. The first failure shows a message, focuses a
		/// control and returns false.
		/// </summary>
		private bool CheckData()
		{
			string text;
			Code_DisplayProcessName.CheckResultCode checkResultCode = Code_DisplayProcessName.Check(this.textDisplayProcessName.Text, out text);
			if (checkResultCode != Code_DisplayProcessName.CheckResultCode.OK)
			{
				if (checkResultCode == Code_DisplayProcessName.CheckResultCode.Empty)
				{
					base.ErrorMessage(1706, new string[0]);
					this.textDisplayProcessName.Focus();
					return false;
				}
				base.ErrorMessage(1707, new string[]
				{
					Code_DisplayProcessName.Description
				});
				this.textDisplayProcessName.Focus();
				return false;
			}
			else
			{
				// Storing the normalized text means both the duplicate comparison and the saved
				// value use it.
				this.textDisplayProcessName.Text = text;
				foreach (object obj in ((Form8)base.Owner).listView1.Items)
				{
					ListViewItem listViewItem = (ListViewItem)obj;
					INIProcessName iniprocessName = (INIProcessName)listViewItem.Tag;
					// ReferenceEquals skips the entry being edited, so saving it again under its
					// own name is allowed. The string comparison is case-sensitive, so "Web" and
					// "web" do not clash.
					if (!object.ReferenceEquals(this.m_INIProcessName, iniprocessName) && iniprocessName.DisplayProcessName == this.textDisplayProcessName.Text)
					{
						base.ErrorMessage(1702, new string[0]);
						this.textProcessName.Focus();
						return false;
					}
				}
				if (!this.doCheckProcessName())
				{
					return false;
				}
				else
				{
					if (this.checkCommandLine.Checked)
					{
						// The pattern is trimmed first, so a pattern of only spaces counts as
						// empty. When the checkbox is off, the pattern is neither checked nor
						// trimmed, but it is still saved.
						this.textCommandLineRegularExpression.Text = this.textCommandLineRegularExpression.Text.Trim();
						if (this.textCommandLineRegularExpression.Text.Length == 0)
						{
							base.ErrorMessage(1708, new string[0]);
							this.textCommandLineRegularExpression.Focus();
							return false;
						}
					}
					// Processes are looked up only when Enable is checked, and the prompt appears
					// only when none are found. Answering Yes accepts the entry anyway.
					if (this.checkEnable.Checked && ProcessInfo.GetProcessInfos(this.textProcessName.Text).Length == 0 && base.ResultMessage(MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, 1704, new string[0]) == DialogResult.No)
					{
						this.textProcessName.Focus();
						return false;
					}
					return true;
				}
			}
		}

		private bool doCheckProcessName()
		{
			string text;
			Code_ProcessName.CheckResultCode checkResultCode = Code_ProcessName.Check(this.textProcessName.Text, out text);
			if (checkResultCode != Code_ProcessName.CheckResultCode.OK)
			{
				if (checkResultCode == Code_ProcessName.CheckResultCode.Empty)
				{
					base.ErrorMessage(1701, new string[0]);
					this.textProcessName.Focus();
					return false;
				}
				base.ErrorMessage(1710, new string[]
				{
					Code_ProcessName.Description
				});
				this.textProcessName.Focus();
				return false;
			}
			else
			{
				this.textProcessName.Text = text;
				// ToLower makes this a case-insensitive match, so "System" is rejected as well.
				if (this.textProcessName.Text.ToLower() == "system")
				{
					base.ErrorMessage(1705, new string[0]);
					this.textProcessName.Focus();
					return false;
				}
				// A name such as "notepad.exe" only triggers a warning. Answering Yes keeps the
				// extension.
				if (this.textProcessName.Text.ToLower().EndsWith(".exe") && base.ResultMessage(MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, 1703, new string[0]) == DialogResult.No)
				{
					this.textProcessName.Focus();
					return false;
				}
				return true;
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			base.SetCursorWait();
			try
			{
				base.DialogResult = DialogResult.Cancel;
				base.Close();
			}
			catch (Exception ex)
			{
				base.ExceptionMessage(ex);
			}
			finally
			{
				base.SetCursorNormal();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelProcessName = new System.Windows.Forms.Label();
			this.textProcessName = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.checkEnable = new System.Windows.Forms.CheckBox();
			this.labelDisplayProcessName = new System.Windows.Forms.Label();
			this.textDisplayProcessName = new System.Windows.Forms.TextBox();
			this.checkCommandLine = new System.Windows.Forms.CheckBox();
			this.groupCommandLine = new System.Windows.Forms.GroupBox();
			this.buttonCheckRegularExpression = new System.Windows.Forms.Button();
			this.checkIgnoreCase = new System.Windows.Forms.CheckBox();
			this.textCommandLineRegularExpression = new System.Windows.Forms.TextBox();
			this.labelCommandLineRegularExpression = new System.Windows.Forms.Label();
			this.buttonShowCommandLine = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.groupCommandLine.SuspendLayout();
			base.SuspendLayout();
			this.labelProcessName.AutoSize = true;
			this.labelProcessName.Location = new System.Drawing.Point(15, 59);
			this.labelProcessName.Name = "labelProcessName";
			this.labelProcessName.Size = new System.Drawing.Size(114, 12);
			this.labelProcessName.TabIndex = 2;
			this.labelProcessName.Text = "Watch Process Name";
			this.textProcessName.Location = new System.Drawing.Point(15, 74);
			this.textProcessName.Name = "textProcessName";
			this.textProcessName.Size = new System.Drawing.Size(210, 19);
			this.textProcessName.TabIndex = 3;
			this.buttonOK.Location = new System.Drawing.Point(148, 262);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 9;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(229, 262);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 10;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			this.checkEnable.AutoSize = true;
			this.checkEnable.Location = new System.Drawing.Point(15, 266);
			this.checkEnable.Name = "checkEnable";
			this.checkEnable.Size = new System.Drawing.Size(58, 16);
			this.checkEnable.TabIndex = 8;
			this.checkEnable.Text = "Enable";
			this.checkEnable.UseVisualStyleBackColor = true;
			this.labelDisplayProcessName.AutoSize = true;
			this.labelDisplayProcessName.Location = new System.Drawing.Point(15, 13);
			this.labelDisplayProcessName.Name = "labelDisplayProcessName";
			this.labelDisplayProcessName.Size = new System.Drawing.Size(121, 12);
			this.labelDisplayProcessName.TabIndex = 0;
			this.labelDisplayProcessName.Text = "Display Process Name";
			this.textDisplayProcessName.Location = new System.Drawing.Point(15, 28);
			this.textDisplayProcessName.Name = "textDisplayProcessName";
			this.textDisplayProcessName.Size = new System.Drawing.Size(210, 19);
			this.textDisplayProcessName.TabIndex = 1;
			this.checkCommandLine.AutoSize = true;
			this.checkCommandLine.Checked = true;
			this.checkCommandLine.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkCommandLine.Location = new System.Drawing.Point(15, 133);
			this.checkCommandLine.Name = "checkCommandLine";
			this.checkCommandLine.Size = new System.Drawing.Size(135, 16);
			this.checkCommandLine.TabIndex = 6;
			this.checkCommandLine.Text = "Check Command Line";
			this.checkCommandLine.UseVisualStyleBackColor = true;
			this.checkCommandLine.CheckedChanged += new System.EventHandler(this.checkCommandLine_CheckedChanged);
			this.groupCommandLine.Controls.Add(this.buttonCheckRegularExpression);
			this.groupCommandLine.Controls.Add(this.checkIgnoreCase);
			this.groupCommandLine.Controls.Add(this.textCommandLineRegularExpression);
			this.groupCommandLine.Controls.Add(this.labelCommandLineRegularExpression);
			this.groupCommandLine.Location = new System.Drawing.Point(15, 156);
			this.groupCommandLine.Name = "groupCommandLine";
			this.groupCommandLine.Size = new System.Drawing.Size(291, 90);
			this.groupCommandLine.TabIndex = 7;
			this.groupCommandLine.TabStop = false;
			this.buttonCheckRegularExpression.Location = new System.Drawing.Point(216, 33);
			this.buttonCheckRegularExpression.Name = "buttonCheckRegularExpression";
			this.buttonCheckRegularExpression.Size = new System.Drawing.Size(67, 23);
			this.buttonCheckRegularExpression.TabIndex = 4;
			this.buttonCheckRegularExpression.Text = "Check...";
			this.buttonCheckRegularExpression.UseVisualStyleBackColor = true;
			this.buttonCheckRegularExpression.Click += new System.EventHandler(this.buttonCheckRegularExpression_Click);
			this.checkIgnoreCase.AutoSize = true;
			this.checkIgnoreCase.Checked = true;
			this.checkIgnoreCase.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkIgnoreCase.Location = new System.Drawing.Point(9, 61);
			this.checkIgnoreCase.Name = "checkIgnoreCase";
			this.checkIgnoreCase.Size = new System.Drawing.Size(85, 16);
			this.checkIgnoreCase.TabIndex = 2;
			this.checkIgnoreCase.Text = "Ignore Case";
			this.checkIgnoreCase.UseVisualStyleBackColor = true;
			this.textCommandLineRegularExpression.Location = new System.Drawing.Point(9, 35);
			this.textCommandLineRegularExpression.Name = "textCommandLineRegularExpression";
			this.textCommandLineRegularExpression.Size = new System.Drawing.Size(201, 19);
			this.textCommandLineRegularExpression.TabIndex = 1;
			this.labelCommandLineRegularExpression.AutoSize = true;
			this.labelCommandLineRegularExpression.Location = new System.Drawing.Point(7, 19);
			this.labelCommandLineRegularExpression.Name = "labelCommandLineRegularExpression";
			this.labelCommandLineRegularExpression.Size = new System.Drawing.Size(183, 12);
			this.labelCommandLineRegularExpression.TabIndex = 0;
			this.labelCommandLineRegularExpression.Text = "Command Line Regular Expression";
			this.buttonShowCommandLine.Location = new System.Drawing.Point(237, 72);
			this.buttonShowCommandLine.Name = "buttonShowCommandLine";
			this.buttonShowCommandLine.Size = new System.Drawing.Size(67, 23);
			this.buttonShowCommandLine.TabIndex = 4;
			this.buttonShowCommandLine.Text = "Show...";
			this.buttonShowCommandLine.UseVisualStyleBackColor = true;
			this.buttonShowCommandLine.Click += new System.EventHandler(this.buttonShowCommandLine_Click);
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(15, 98);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(256, 12);
			this.label2.TabIndex = 5;
			this.label2.Text = "process name is the file name without extension.";
			base.AcceptButton = this.buttonOK;
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			base.CancelButton = this.buttonCancel;
			base.ClientSize = new System.Drawing.Size(316, 303);
			base.ControlBox = false;
			base.Controls.Add(this.label2);
			base.Controls.Add(this.buttonShowCommandLine);
			base.Controls.Add(this.groupCommandLine);
			base.Controls.Add(this.checkCommandLine);
			base.Controls.Add(this.textDisplayProcessName);
			base.Controls.Add(this.labelDisplayProcessName);
			base.Controls.Add(this.checkEnable);
			base.Controls.Add(this.buttonCancel);
			base.Controls.Add(this.buttonOK);
			base.Controls.Add(this.textProcessName);
			base.Controls.Add(this.labelProcessName);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Form8ProcessName";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Watch Process";
			this.Shown += new System.EventHandler(this.Form8ProcessName_Shown);
			this.groupCommandLine.ResumeLayout(false);
			this.groupCommandLine.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private IContainer components;
		/// <summary>
		/// The entry being edited, supplied by the caller and updated only in buttonOK_Click.
		/// </summary>
		private INIProcessName m_INIProcessName;
		private Label labelProcessName;
		private Button buttonOK;
		private Button buttonCancel;
		private Label labelDisplayProcessName;
		private TextBox textDisplayProcessName;
		private GroupBox groupCommandLine;
		private Label labelCommandLineRegularExpression;
		private Button buttonCheckRegularExpression;
		private Button buttonShowCommandLine;
		private TextBox textProcessName;
		private CheckBox checkEnable;
		private Label label2;
		/// <summary>
		/// Public so Form8ProcessName_CommandLine can read the switch through its Owner.
		/// </summary>
		public CheckBox checkCommandLine;
		public CheckBox checkIgnoreCase;
		/// <summary>
		/// Public so the child dialog's Check menu can write an edited pattern back into it.
		/// </summary>
		public TextBox textCommandLineRegularExpression;
	}
}
