/*
 * Designer half of EnterPage. It lays out a label, the page-number text box, and OK and Cancel
 * buttons, and wires their Click handlers and the Shown handler. OK is the AcceptButton and Cancel
 * is the CancelButton, so Enter and Escape reach them. The window is a fixed dialog, centred on
 * its parent, with no control box.
 */
using System;

namespace BRGLogViewer
{
	/// <summary>
	/// EnterPageのデザインクラス。
	/// </summary>
	partial class EnterPage
	{
		/// <summary>
		/// 必要なデザイナ変数。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用されているリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on explicit disposal; the base class then
			// releases the form itself.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容を変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.labelPageNumber = new System.Windows.Forms.Label();
			this.textBoxPageNumber = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			base.SuspendLayout();
			// 
			// labelPageNumber
			// 
			this.labelPageNumber.AutoSize = true;
			this.labelPageNumber.Location = new System.Drawing.Point(13, 13);
			this.labelPageNumber.Name = "labelPageNumber";
			this.labelPageNumber.Size = new System.Drawing.Size(73, 12);
			this.labelPageNumber.TabIndex = 0;
			this.labelPageNumber.Text = "Page Number";
			// 
			// textBoxPageNumber
			// 
			this.textBoxPageNumber.Location = new System.Drawing.Point(12, 28);
			this.textBoxPageNumber.Name = "textBoxPageNumber";
			this.textBoxPageNumber.Size = new System.Drawing.Size(157, 19);
			this.textBoxPageNumber.TabIndex = 1;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(13, 65);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(94, 65);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// EnterPage
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(181, 98);
			this.ControlBox = false;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxPageNumber);
			this.Controls.Add(this.labelPageNumber);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EnterPage";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Enter Page";
			this.Shown += new System.EventHandler(this.EnterPage_Shown);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		#endregion

		/// <summary>
		/// ページ番号のラベル。
		/// </summary>
		private System.Windows.Forms.Label labelPageNumber;

		/// <summary>
		/// ページ番号のテキスト。
		/// </summary>
		private System.Windows.Forms.TextBox textBoxPageNumber;

		/// <summary>
		/// OKボタン。
		/// </summary>
		private System.Windows.Forms.Button buttonOK;

		/// <summary>
		/// キャンセルボタン。
		/// </summary>
		private System.Windows.Forms.Button buttonCancel;
	}
}
