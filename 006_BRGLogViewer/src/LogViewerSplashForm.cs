/*
 * Shows a borderless, topmost window in the centre of the screen, with the title
 * INIResource.ServiceGroupName plus " Log Viewer" and a fixed "Loading..." line.
 */
using System.Drawing;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;

namespace BRGLogViewer
{
	/// <summary>
	/// Borderless window shown in the middle of the screen while the main form is being built.
	/// </summary>
	public class LogViewerSplashForm : Form
	{
		private Label labelTitle;
		private Label labelLoading;

		public LogViewerSplashForm()
		{
			InitializeComponent();

			this.labelTitle.Text = INIResource.ServiceGroupName + " Log Viewer";
		}

		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelLoading = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			// labelTitle
			//
			this.labelTitle.Font = new System.Drawing.Font(SystemFonts.DefaultFont.FontFamily, 16F, System.Drawing.FontStyle.Bold);
			this.labelTitle.Location = new System.Drawing.Point(12, 30);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(336, 40);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// labelLoading
			//
			this.labelLoading.Location = new System.Drawing.Point(12, 80);
			this.labelLoading.Name = "labelLoading";
			this.labelLoading.Size = new System.Drawing.Size(336, 20);
			this.labelLoading.TabIndex = 1;
			this.labelLoading.Text = "Loading...";
			this.labelLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// LogViewerSplashForm
			//
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(360, 130);
			this.Controls.Add(this.labelLoading);
			this.Controls.Add(this.labelTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "LogViewerSplashForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);
		}
	}
}
