/*
 * Lists the command lines of the processes handed in through ProcessInfos, one row each. The user
 * can copy a selected line or test the owner's regex against it. It must be shown with a
 * Form8ProcessName as owner and with ProcessInfos already set, because Shown and the Check menu
 * both cast Owner. Check writes the edited pattern and Ignore Case back into the owner's public
 * controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;

namespace UCSServiceControl
{
	public class Form8ProcessName_CommandLine : FormBase
	{
		public Form8ProcessName_CommandLine()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Must be set before ShowDialog. Shown selects row 0, so the array must not be empty;
		/// Form8ProcessName checks this before opening the dialog.
		/// </summary>
		public ProcessInfo[] ProcessInfos { get; set; }
		private void Form8ProcessName_CommandLine_Shown(object sender, EventArgs e)
		{
			base.SetCursorWait();
			try
			{
				// The Check menu is hidden and disabled while the owner is not matching command
				// lines.
				if (!((Form8ProcessName)base.Owner).checkCommandLine.Checked)
				{
					menuContextCheck.Enabled = false;
					menuContextCheck.Visible = false;
				}
				foreach (ProcessInfo processinfo in this.ProcessInfos)
				{
					this.listView1.Items.Add(processinfo.CommandLine);
				}
				// Pre-selecting the first row gives Copy and Check a target right away.
				this.listView1.Items[0].Selected = true;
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

		private void buttonExit_Click(object sender, EventArgs e)
		{
			base.SetCursorWait();
			try
			{
				base.DialogResult = DialogResult.OK;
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

		private void menuContextCopy_Click(object sender, EventArgs e)
		{
			base.SetCursorWait();
			try
			{
				// Both menu actions use only the first selected row and do nothing when no row is
				// selected.
				if (this.listView1.SelectedItems.Count != 0)
				{
					Clipboard.SetDataObject(this.listView1.SelectedItems[0].Text);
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

		private void menuContextCheck_Click(object sender, EventArgs e)
		{
			base.SetCursorWait();
			try
			{
				if (this.listView1.SelectedItems.Count != 0)
				{
					FormRegularExpression formRegularExpression = new FormRegularExpression();
					Form8ProcessName form8ProcessName = (Form8ProcessName)base.Owner;
					formRegularExpression.textRegularExpression.Text = form8ProcessName.textCommandLineRegularExpression.Text.Trim();
					formRegularExpression.checkIgnoreCase.Checked = form8ProcessName.checkIgnoreCase.Checked;
					// The selected command line is preloaded as test data for the pattern.
					formRegularExpression.textTestData.Text = this.listView1.SelectedItems[0].Text;
					if (formRegularExpression.ShowDialog(this) != DialogResult.Cancel)
					{
						// Changes go only into the owner's controls. They reach the entry only if
						// the owner's OK later succeeds.
						form8ProcessName.textCommandLineRegularExpression.Text = formRegularExpression.textRegularExpression.Text.Trim();
						form8ProcessName.checkIgnoreCase.Checked = formRegularExpression.checkIgnoreCase.Checked;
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
			this.components = new System.ComponentModel.Container();
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuContextCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.menuContextCheck = new System.Windows.Forms.ToolStripMenuItem();
			this.buttonExit = new System.Windows.Forms.Button();
			this.contextMenuStrip1.SuspendLayout();
			base.SuspendLayout();
			this.listView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.listView1.Columns.AddRange(new ColumnHeader[]
			{
				this.columnHeader1
			});
			this.listView1.ContextMenuStrip = this.contextMenuStrip1;
			this.listView1.FullRowSelect = true;
			this.listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.listView1.Location = new System.Drawing.Point(13, 13);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(370, 136);
			this.listView1.TabIndex = 0;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.columnHeader1.Text = "Command Line";
			this.columnHeader1.Width = 350;
			this.contextMenuStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.menuContextCopy,
				this.menuContextCheck
			});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(124, 48);
			this.menuContextCopy.Name = "menuContextCopy";
			this.menuContextCopy.Size = new System.Drawing.Size(123, 22);
			this.menuContextCopy.Text = "Copy";
			this.menuContextCopy.Click += new System.EventHandler(this.menuContextCopy_Click);
			this.menuContextCheck.Name = "menuContextCheck";
			this.menuContextCheck.Size = new System.Drawing.Size(123, 22);
			this.menuContextCheck.Text = "Check...";
			this.menuContextCheck.Click += new System.EventHandler(this.menuContextCheck_Click);
			this.buttonExit.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.buttonExit.Location = new System.Drawing.Point(308, 155);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(75, 23);
			this.buttonExit.TabIndex = 1;
			this.buttonExit.Text = "Exit";
			this.buttonExit.UseVisualStyleBackColor = true;
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(395, 184);
			base.ControlBox = false;
			base.Controls.Add(this.buttonExit);
			base.Controls.Add(this.listView1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "Form8ProcessName_CommandLine";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Watch Process Command Line";
			this.Shown += new System.EventHandler(this.Form8ProcessName_CommandLine_Shown);
			this.contextMenuStrip1.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private IContainer components;
		private ListView listView1;
		private Button buttonExit;
		private ColumnHeader columnHeader1;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem menuContextCopy;
		private ToolStripMenuItem menuContextCheck;
	}
}
