/*
 * Shows one log record from the main form's list in read-only boxes and lets the user step to its
 * neighbours. The constructor stores the main form and the list item, then doShowRecord reads the
 * BRGLogRecord from the item's Tag and the column titles from the main form's reader header.
 * Previous and Next move through the main form's listView1 by the item's Index and refill every
 * box. The form keeps no copy of the list, so it depends on the main form's list and reader while
 * it is open.
 */
using System;
using System.Windows.Forms;
using lorrevia.com.Bridge.Common;

namespace BRGLogViewer
{
	/// <summary>
	/// Modeless window, owned by the main form, that shows every field of one log record of the
	/// list. [Previous] and [Next] step through the records of the main form's list.
	/// </summary>
	public class LogRecordPropertyViewForm : FormBase
	{
		/// <summary>
		/// The main form: its list and the header titles of the open file.
		/// </summary>
		private LogViewerMainForm m_LogViewerMainForm;

		/// <summary>
		/// The list item shown; its Tag is the BRGLogRecord.
		/// </summary>
		private ListViewItem m_ListViewItem;

		/// <summary>
		/// The list item shown. The main form compares it with the selected item to find an open
		/// window instead of opening a second one.
		/// </summary>
		public ListViewItem ListViewItem
		{
			get
			{
				return m_ListViewItem;
			}
		}

		public LogRecordPropertyViewForm(LogViewerMainForm inLogViewerMainForm, ListViewItem inListViewItem)
		{
			// This must run before doShowRecord, because doShowRecord writes to the labels and
			// boxes it creates.
			InitializeComponent();

			m_LogViewerMainForm = inLogViewerMainForm;
			m_ListViewItem = inListViewItem;

			doShowRecord();
		}

		/// <summary>
		/// Fills the boxes from the record of m_ListViewItem. The labels of the columns that differ
		/// between a Bridge log and an event log extract come from the file's header.
		/// </summary>
		private void doShowRecord()
		{
			BRGLogRecord l_BRGLogRecord = (BRGLogRecord)m_ListViewItem.Tag;
			// Titles must hold at least six entries: indexes 0 to 5 go to the six labels, and
			// index 1 labels both time boxes.
			string[] l_Titles = m_LogViewerMainForm.BRGLogReader.BRGLogHeader.Titles;

			labelLogRecType.Text = l_Titles[0];
			labelTimeStampLocal.Text = l_Titles[1] + "(Local)";
			labelTimeStampUTC.Text = l_Titles[1] + "(UTC)";
			labelSubModule.Text = l_Titles[2];
			labelOwnerCD.Text = l_Titles[3];
			labelMessageCD.Text = l_Titles[4];
			labelMessage.Text = l_Titles[5];

			textLogRecType.Text = l_BRGLogRecord.LogRecType.ToString();
			// The same TimeStamp is shown twice, once converted to local time and once as UTC,
			// both with milliseconds.
			textTimeStampLocal.Text = l_BRGLogRecord.TimeStamp.ToDisplayLocalDateTimeWithMillisec();
			textTimeStampUTC.Text = l_BRGLogRecord.TimeStamp.ToDisplayDateTimeWithMillisec();
			textSubModule.Text = l_BRGLogRecord.SubModule;
			textOwnerCD.Text = l_BRGLogRecord.OwnerCD;
			textMessageCD.Text = l_BRGLogRecord.MessageCD.ToString();

			// An event log extract has no resource: the box stays empty.
			if (l_BRGLogRecord.ResourceName.Length == 0)
			{
				textResource.Text = string.Empty;
			}
			else
			{
				// For example, namespace "A.B", name "Msg" and assembly "Lib" give "A.B.Msg, Lib".
				textResource.Text = l_BRGLogRecord.ResourceNameSpace + "." + l_BRGLogRecord.ResourceName + ", " + l_BRGLogRecord.ResourceAssemblyName;
			}

			// Each value, and below each message line, gets its own line in the multiline box, and
			// an empty array leaves the box empty.
			textMessageValues.Text = string.Join(Environment.NewLine, l_BRGLogRecord.MessageValues);
			textMessage.Text = string.Join(Environment.NewLine, l_BRGLogRecord.MessageLines);

			// The window title is built from the text of the item's first two columns.
			Text = "Property - " + m_ListViewItem.SubItems[0].Text + " " + m_ListViewItem.SubItems[1].Text;

			// An item no longer in the list (the page was reloaded) has index -1: no stepping.
			int l_Index = m_ListViewItem.Index;
			// With 10 items, index 0 disables Previous and index 9 disables Next, while index -1
			// disables both.
			buttonPrevious.Enabled = l_Index > 0;
			buttonNext.Enabled = l_Index >= 0 && l_Index < m_LogViewerMainForm.listView1.Items.Count - 1;
		}

		/// <summary>
		/// Shows the record before or after the current one in the main form's list order.
		/// </summary>
		private void doMove(int inStep)
		{
			// The step starts from the item's Index as read at click time, not from the position
			// it had when it was shown.
			m_ListViewItem = m_LogViewerMainForm.listView1.Items[m_ListViewItem.Index + inStep];
			doShowRecord();
		}

		private void buttonPrevious_Click(object sender, EventArgs e)
		{
			// The finally block restores the cursor even when doMove throws, and ExceptionMessage
			// reports the exception so that it does not leave the click handler.
			SetCursorWait();
			try
			{
				doMove(-1);
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		private void buttonNext_Click(object sender, EventArgs e)
		{
			SetCursorWait();
			try
			{
				doMove(1);
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			SetCursorWait();
			try
			{
				// buttonClose is also the form's CancelButton, so pressing Esc runs this handler
				// as well.
				Close();
			}
			catch (Exception aException)
			{
				ExceptionMessage(aException);
			}
			finally
			{
				SetCursorNormal();
			}
		}

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelLogRecType;
		private System.Windows.Forms.TextBox textLogRecType;
		private System.Windows.Forms.Label labelTimeStampLocal;
		private System.Windows.Forms.TextBox textTimeStampLocal;
		private System.Windows.Forms.Label labelTimeStampUTC;
		private System.Windows.Forms.TextBox textTimeStampUTC;
		private System.Windows.Forms.Label labelSubModule;
		private System.Windows.Forms.TextBox textSubModule;
		private System.Windows.Forms.Label labelOwnerCD;
		private System.Windows.Forms.TextBox textOwnerCD;
		private System.Windows.Forms.Label labelMessageCD;
		private System.Windows.Forms.TextBox textMessageCD;
		private System.Windows.Forms.Label labelResource;
		private System.Windows.Forms.TextBox textResource;
		private System.Windows.Forms.Label labelMessageValues;
		private System.Windows.Forms.TextBox textMessageValues;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.TextBox textMessage;
		private System.Windows.Forms.Button buttonPrevious;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Button buttonClose;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelLogRecType = new System.Windows.Forms.Label();
			this.textLogRecType = new System.Windows.Forms.TextBox();
			this.labelTimeStampLocal = new System.Windows.Forms.Label();
			this.textTimeStampLocal = new System.Windows.Forms.TextBox();
			this.labelTimeStampUTC = new System.Windows.Forms.Label();
			this.textTimeStampUTC = new System.Windows.Forms.TextBox();
			this.labelSubModule = new System.Windows.Forms.Label();
			this.textSubModule = new System.Windows.Forms.TextBox();
			this.labelOwnerCD = new System.Windows.Forms.Label();
			this.textOwnerCD = new System.Windows.Forms.TextBox();
			this.labelMessageCD = new System.Windows.Forms.Label();
			this.textMessageCD = new System.Windows.Forms.TextBox();
			this.labelResource = new System.Windows.Forms.Label();
			this.textResource = new System.Windows.Forms.TextBox();
			this.labelMessageValues = new System.Windows.Forms.Label();
			this.textMessageValues = new System.Windows.Forms.TextBox();
			this.labelMessage = new System.Windows.Forms.Label();
			this.textMessage = new System.Windows.Forms.TextBox();
			this.buttonPrevious = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// labelLogRecType
			//
			this.labelLogRecType.Location = new System.Drawing.Point(12, 15);
			this.labelLogRecType.Name = "labelLogRecType";
			this.labelLogRecType.Size = new System.Drawing.Size(110, 12);
			this.labelLogRecType.TabIndex = 0;
			this.labelLogRecType.Text = "Entry Type";
			//
			// textLogRecType
			//
			this.textLogRecType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textLogRecType.Location = new System.Drawing.Point(128, 12);
			this.textLogRecType.Name = "textLogRecType";
			this.textLogRecType.ReadOnly = true;
			this.textLogRecType.Size = new System.Drawing.Size(384, 19);
			this.textLogRecType.TabIndex = 1;
			//
			// labelTimeStampLocal
			//
			this.labelTimeStampLocal.Location = new System.Drawing.Point(12, 41);
			this.labelTimeStampLocal.Name = "labelTimeStampLocal";
			this.labelTimeStampLocal.Size = new System.Drawing.Size(110, 12);
			this.labelTimeStampLocal.TabIndex = 2;
			this.labelTimeStampLocal.Text = "Time(Local)";
			//
			// textTimeStampLocal
			//
			this.textTimeStampLocal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textTimeStampLocal.Location = new System.Drawing.Point(128, 38);
			this.textTimeStampLocal.Name = "textTimeStampLocal";
			this.textTimeStampLocal.ReadOnly = true;
			this.textTimeStampLocal.Size = new System.Drawing.Size(384, 19);
			this.textTimeStampLocal.TabIndex = 3;
			//
			// labelTimeStampUTC
			//
			this.labelTimeStampUTC.Location = new System.Drawing.Point(12, 67);
			this.labelTimeStampUTC.Name = "labelTimeStampUTC";
			this.labelTimeStampUTC.Size = new System.Drawing.Size(110, 12);
			this.labelTimeStampUTC.TabIndex = 4;
			this.labelTimeStampUTC.Text = "Time(UTC)";
			//
			// textTimeStampUTC
			//
			this.textTimeStampUTC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textTimeStampUTC.Location = new System.Drawing.Point(128, 64);
			this.textTimeStampUTC.Name = "textTimeStampUTC";
			this.textTimeStampUTC.ReadOnly = true;
			this.textTimeStampUTC.Size = new System.Drawing.Size(384, 19);
			this.textTimeStampUTC.TabIndex = 5;
			//
			// labelSubModule
			//
			this.labelSubModule.Location = new System.Drawing.Point(12, 93);
			this.labelSubModule.Name = "labelSubModule";
			this.labelSubModule.Size = new System.Drawing.Size(110, 12);
			this.labelSubModule.TabIndex = 6;
			this.labelSubModule.Text = "Sub Module";
			//
			// textSubModule
			//
			this.textSubModule.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textSubModule.Location = new System.Drawing.Point(128, 90);
			this.textSubModule.Name = "textSubModule";
			this.textSubModule.ReadOnly = true;
			this.textSubModule.Size = new System.Drawing.Size(384, 19);
			this.textSubModule.TabIndex = 7;
			//
			// labelOwnerCD
			//
			this.labelOwnerCD.Location = new System.Drawing.Point(12, 119);
			this.labelOwnerCD.Name = "labelOwnerCD";
			this.labelOwnerCD.Size = new System.Drawing.Size(110, 12);
			this.labelOwnerCD.TabIndex = 8;
			this.labelOwnerCD.Text = "Owner";
			//
			// textOwnerCD
			//
			this.textOwnerCD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textOwnerCD.Location = new System.Drawing.Point(128, 116);
			this.textOwnerCD.Name = "textOwnerCD";
			this.textOwnerCD.ReadOnly = true;
			this.textOwnerCD.Size = new System.Drawing.Size(384, 19);
			this.textOwnerCD.TabIndex = 9;
			//
			// labelMessageCD
			//
			this.labelMessageCD.Location = new System.Drawing.Point(12, 145);
			this.labelMessageCD.Name = "labelMessageCD";
			this.labelMessageCD.Size = new System.Drawing.Size(110, 12);
			this.labelMessageCD.TabIndex = 10;
			this.labelMessageCD.Text = "Message CD";
			//
			// textMessageCD
			//
			this.textMessageCD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textMessageCD.Location = new System.Drawing.Point(128, 142);
			this.textMessageCD.Name = "textMessageCD";
			this.textMessageCD.ReadOnly = true;
			this.textMessageCD.Size = new System.Drawing.Size(384, 19);
			this.textMessageCD.TabIndex = 11;
			//
			// labelResource
			//
			this.labelResource.Location = new System.Drawing.Point(12, 171);
			this.labelResource.Name = "labelResource";
			this.labelResource.Size = new System.Drawing.Size(110, 12);
			this.labelResource.TabIndex = 12;
			this.labelResource.Text = "Resource";
			//
			// textResource
			//
			this.textResource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textResource.Location = new System.Drawing.Point(128, 168);
			this.textResource.Name = "textResource";
			this.textResource.ReadOnly = true;
			this.textResource.Size = new System.Drawing.Size(384, 19);
			this.textResource.TabIndex = 13;
			//
			// labelMessageValues
			//
			this.labelMessageValues.Location = new System.Drawing.Point(12, 197);
			this.labelMessageValues.Name = "labelMessageValues";
			this.labelMessageValues.Size = new System.Drawing.Size(110, 12);
			this.labelMessageValues.TabIndex = 14;
			this.labelMessageValues.Text = "Message Values";
			//
			// textMessageValues
			//
			this.textMessageValues.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textMessageValues.Location = new System.Drawing.Point(128, 194);
			this.textMessageValues.Multiline = true;
			this.textMessageValues.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textMessageValues.Name = "textMessageValues";
			this.textMessageValues.ReadOnly = true;
			this.textMessageValues.Size = new System.Drawing.Size(384, 48);
			this.textMessageValues.TabIndex = 15;
			//
			// labelMessage
			//
			this.labelMessage.Location = new System.Drawing.Point(12, 252);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(110, 12);
			this.labelMessage.TabIndex = 16;
			//
			// textMessage
			//
			this.textMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textMessage.Location = new System.Drawing.Point(128, 249);
			this.textMessage.Multiline = true;
			this.textMessage.Name = "textMessage";
			this.textMessage.ReadOnly = true;
			this.textMessage.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textMessage.Size = new System.Drawing.Size(384, 150);
			this.textMessage.TabIndex = 17;
			this.textMessage.WordWrap = false;
			//
			// buttonPrevious
			//
			this.buttonPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonPrevious.Location = new System.Drawing.Point(275, 410);
			this.buttonPrevious.Name = "buttonPrevious";
			this.buttonPrevious.Size = new System.Drawing.Size(75, 23);
			this.buttonPrevious.TabIndex = 18;
			this.buttonPrevious.Text = "Previous";
			this.buttonPrevious.UseVisualStyleBackColor = true;
			this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
			//
			// buttonNext
			//
			this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNext.Location = new System.Drawing.Point(356, 410);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(75, 23);
			this.buttonNext.TabIndex = 19;
			this.buttonNext.Text = "Next";
			this.buttonNext.UseVisualStyleBackColor = true;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			//
			// buttonClose
			//
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(437, 410);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 20;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			//
			// LogRecordPropertyViewForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(524, 445);
			this.Controls.Add(this.labelLogRecType);
			this.Controls.Add(this.textLogRecType);
			this.Controls.Add(this.labelTimeStampLocal);
			this.Controls.Add(this.textTimeStampLocal);
			this.Controls.Add(this.labelTimeStampUTC);
			this.Controls.Add(this.textTimeStampUTC);
			this.Controls.Add(this.labelSubModule);
			this.Controls.Add(this.textSubModule);
			this.Controls.Add(this.labelOwnerCD);
			this.Controls.Add(this.textOwnerCD);
			this.Controls.Add(this.labelMessageCD);
			this.Controls.Add(this.textMessageCD);
			this.Controls.Add(this.labelResource);
			this.Controls.Add(this.textResource);
			this.Controls.Add(this.labelMessageValues);
			this.Controls.Add(this.textMessageValues);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.textMessage);
			this.Controls.Add(this.buttonPrevious);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.buttonClose);
			this.MinimizeBox = false;
			this.Name = "LogRecordPropertyViewForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Property";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
