/*
 * Designer half of LogSelectConditionForm. It creates the labelled inputs and wires the OK,
 * Cancel, All Clear, Shown and time check-box handlers. The log-type combo is a DropDownList
 * holding "---" followed by six type names. buttonOK_Click and doAllClear work with its
 * SelectedIndex against FormDef.LOG_TYPE, so the item order matters. Both time text boxes start
 * disabled, and the check-box handlers enable them. Ignore Case starts checked. OK and Cancel are
 * the AcceptButton and CancelButton, and the dialog is fixed-size and centred on its parent.
 */
using System;

namespace BRGLogViewer
{
	/// <summary>
	/// LogSelectConditionFormのデザインクラス。
	/// </summary>
	partial class LogSelectConditionForm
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
			this.labelLogType = new System.Windows.Forms.Label();
			this.comboLogType = new System.Windows.Forms.ComboBox();
			this.labelSubModule = new System.Windows.Forms.Label();
			this.textSubModule = new System.Windows.Forms.TextBox();
			this.labelOwnerCD = new System.Windows.Forms.Label();
			this.textOwnerCD = new System.Windows.Forms.TextBox();
			this.labelMessageNumber = new System.Windows.Forms.Label();
			this.textMessageNumber = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonAllClear = new System.Windows.Forms.Button();
			this.checkFromTime = new System.Windows.Forms.CheckBox();
			this.checkToTime = new System.Windows.Forms.CheckBox();
			this.textFromTime = new System.Windows.Forms.TextBox();
			this.textToTime = new System.Windows.Forms.TextBox();
			this.labelMessage = new System.Windows.Forms.Label();
			this.textMessage = new System.Windows.Forms.TextBox();
			this.checkIgnoreCase = new System.Windows.Forms.CheckBox();
			base.SuspendLayout();
			// 
			// labelLogType
			// 
			this.labelLogType.AutoSize = true;
			this.labelLogType.Location = new System.Drawing.Point(13, 13);
			this.labelLogType.Name = "labelLogType";
			this.labelLogType.Size = new System.Drawing.Size(52, 12);
			this.labelLogType.TabIndex = 0;
			this.labelLogType.Text = "Log Type";
			// 
			// comboLogType
			// 
			this.comboLogType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboLogType.FormattingEnabled = true;
			this.comboLogType.Items.AddRange(new object[] {
            "---",
            "Information",
            "Warning",
            "Error",
            "Critical",
            "Debug",
            "Unknown"});
			this.comboLogType.Location = new System.Drawing.Point(12, 28);
			this.comboLogType.Name = "comboLogType";
			this.comboLogType.Size = new System.Drawing.Size(121, 20);
			this.comboLogType.TabIndex = 1;
			// 
			// labelSubModule
			// 
			this.labelSubModule.AutoSize = true;
			this.labelSubModule.Location = new System.Drawing.Point(13, 116);
			this.labelSubModule.Name = "labelSubModule";
			this.labelSubModule.Size = new System.Drawing.Size(129, 12);
			this.labelSubModule.TabIndex = 7;
			this.labelSubModule.Text = "Sub Module (CSV Style)";
			// 
			// textSubModule
			// 
			this.textSubModule.Location = new System.Drawing.Point(12, 132);
			this.textSubModule.Name = "textSubModule";
			this.textSubModule.Size = new System.Drawing.Size(294, 19);
			this.textSubModule.TabIndex = 8;
			// 
			// labelOwnerCD
			// 
			this.labelOwnerCD.AutoSize = true;
			this.labelOwnerCD.Location = new System.Drawing.Point(13, 159);
			this.labelOwnerCD.Name = "labelOwnerCD";
			this.labelOwnerCD.Size = new System.Drawing.Size(122, 12);
			this.labelOwnerCD.TabIndex = 9;
			this.labelOwnerCD.Text = "Owner CD (CSV Style)";
			// 
			// textOwnerCD
			// 
			this.textOwnerCD.Location = new System.Drawing.Point(12, 174);
			this.textOwnerCD.Name = "textOwnerCD";
			this.textOwnerCD.Size = new System.Drawing.Size(294, 19);
			this.textOwnerCD.TabIndex = 10;
			// 
			// labelMessageNumber
			// 
			this.labelMessageNumber.AutoSize = true;
			this.labelMessageNumber.Location = new System.Drawing.Point(13, 200);
			this.labelMessageNumber.Name = "labelMessageNumber";
			this.labelMessageNumber.Size = new System.Drawing.Size(158, 12);
			this.labelMessageNumber.TabIndex = 11;
			this.labelMessageNumber.Text = "Message Number (CSV Style)";
			// 
			// textMessageNumber
			// 
			this.textMessageNumber.Location = new System.Drawing.Point(12, 216);
			this.textMessageNumber.Name = "textMessageNumber";
			this.textMessageNumber.Size = new System.Drawing.Size(294, 19);
			this.textMessageNumber.TabIndex = 12;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(150, 296);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 17;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(231, 296);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 18;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonAllClear
			// 
			this.buttonAllClear.Location = new System.Drawing.Point(12, 296);
			this.buttonAllClear.Name = "buttonAllClear";
			this.buttonAllClear.Size = new System.Drawing.Size(75, 23);
			this.buttonAllClear.TabIndex = 16;
			this.buttonAllClear.Text = "All Clear";
			this.buttonAllClear.UseVisualStyleBackColor = true;
			this.buttonAllClear.Click += new System.EventHandler(this.buttonAllClear_Click);
			// 
			// checkFromTime
			// 
			this.checkFromTime.AutoSize = true;
			this.checkFromTime.Location = new System.Drawing.Point(12, 62);
			this.checkFromTime.Name = "checkFromTime";
			this.checkFromTime.Size = new System.Drawing.Size(114, 16);
			this.checkFromTime.TabIndex = 3;
			this.checkFromTime.Text = "From Time(Local)";
			this.checkFromTime.UseVisualStyleBackColor = true;
			this.checkFromTime.CheckedChanged += new System.EventHandler(this.checkFromTime_CheckedChanged);
			// 
			// checkToTime
			// 
			this.checkToTime.AutoSize = true;
			this.checkToTime.Location = new System.Drawing.Point(172, 62);
			this.checkToTime.Name = "checkToTime";
			this.checkToTime.Size = new System.Drawing.Size(101, 16);
			this.checkToTime.TabIndex = 5;
			this.checkToTime.Text = "To Time(Local)";
			this.checkToTime.UseVisualStyleBackColor = true;
			this.checkToTime.CheckedChanged += new System.EventHandler(this.checkToTime_CheckedChanged);
			// 
			// textFromTime
			// 
			this.textFromTime.Enabled = false;
			this.textFromTime.Location = new System.Drawing.Point(12, 81);
			this.textFromTime.Name = "textFromTime";
			this.textFromTime.Size = new System.Drawing.Size(134, 19);
			this.textFromTime.TabIndex = 4;
			// 
			// textToTime
			// 
			this.textToTime.Enabled = false;
			this.textToTime.Location = new System.Drawing.Point(172, 81);
			this.textToTime.Name = "textToTime";
			this.textToTime.Size = new System.Drawing.Size(134, 19);
			this.textToTime.TabIndex = 6;
			// 
			// labelMessage
			// 
			this.labelMessage.AutoSize = true;
			this.labelMessage.Location = new System.Drawing.Point(13, 242);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(167, 12);
			this.labelMessage.TabIndex = 13;
			this.labelMessage.Text = "Message (Regular Eexpression)";
			// 
			// textMessage
			// 
			this.textMessage.Location = new System.Drawing.Point(12, 258);
			this.textMessage.Name = "textMessage";
			this.textMessage.Size = new System.Drawing.Size(294, 19);
			this.textMessage.TabIndex = 15;
			// 
			// checkIgnoreCase
			// 
			this.checkIgnoreCase.AutoSize = true;
			this.checkIgnoreCase.Checked = true;
			this.checkIgnoreCase.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkIgnoreCase.Location = new System.Drawing.Point(206, 241);
			this.checkIgnoreCase.Name = "checkIgnoreCase";
			this.checkIgnoreCase.Size = new System.Drawing.Size(85, 16);
			this.checkIgnoreCase.TabIndex = 14;
			this.checkIgnoreCase.Text = "Ignore Case";
			this.checkIgnoreCase.UseVisualStyleBackColor = true;
			// 
			// LogSelectConditionForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(318, 338);
			this.ControlBox = false;
			this.Controls.Add(this.checkIgnoreCase);
			this.Controls.Add(this.textMessage);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.textToTime);
			this.Controls.Add(this.textFromTime);
			this.Controls.Add(this.checkToTime);
			this.Controls.Add(this.checkFromTime);
			this.Controls.Add(this.buttonAllClear);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textMessageNumber);
			this.Controls.Add(this.labelMessageNumber);
			this.Controls.Add(this.textOwnerCD);
			this.Controls.Add(this.labelOwnerCD);
			this.Controls.Add(this.textSubModule);
			this.Controls.Add(this.labelSubModule);
			this.Controls.Add(this.comboLogType);
			this.Controls.Add(this.labelLogType);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LogSelectConditionForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Log Select Condition";
			this.Shown += new System.EventHandler(this.LogSelectConditionForm_Shown);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		#endregion

		/// <summary>
		/// ログ種別のラベル。
		/// </summary>
		private System.Windows.Forms.Label labelLogType;

		/// <summary>
		/// ログ種別のテキスト。
		/// </summary>
		private System.Windows.Forms.ComboBox comboLogType;

		/// <summary>
		/// サブモジュール名のラベル。
		/// </summary>
		private System.Windows.Forms.Label labelSubModule;

		/// <summary>
		/// サブモジュール名のテキスト。
		/// </summary>
		private System.Windows.Forms.TextBox textSubModule;

		/// <summary>
		/// 記録オーナーのラベル。
		/// </summary>
		private System.Windows.Forms.Label labelOwnerCD;

		/// <summary>
		/// 記録オーナーのテキスト。
		/// </summary>
		private System.Windows.Forms.TextBox textOwnerCD;

		/// <summary>
		/// メッセージ番号のラベル。
		/// </summary>
		private System.Windows.Forms.Label labelMessageNumber;

		/// <summary>
		/// メッセージ番号のテキスト。
		/// </summary>
		private System.Windows.Forms.TextBox textMessageNumber;

		/// <summary>
		/// OKボタン。
		/// </summary>
		private System.Windows.Forms.Button buttonOK;

		/// <summary>
		/// キャンセルボタン。
		/// </summary>
		private System.Windows.Forms.Button buttonCancel;

		/// <summary>
		/// クリアボタン。
		/// </summary>
		private System.Windows.Forms.Button buttonAllClear;

		/// <summary>
		/// 時間FromのCheckBox。
		/// </summary>
		private System.Windows.Forms.CheckBox checkFromTime;

		/// <summary>
		/// 時間ToのCheckBox。
		/// </summary>
		private System.Windows.Forms.CheckBox checkToTime;

		/// <summary>
		/// 時間Fromのテキスト。
		/// </summary>
		private System.Windows.Forms.TextBox textFromTime;

		/// <summary>
		/// 時間Toのテキスト。
		/// </summary>
		private System.Windows.Forms.TextBox textToTime;

		/// <summary>
		/// メッセージのラベル。
		/// </summary>
		private System.Windows.Forms.Label labelMessage;

		/// <summary>
		/// メッセージのテキスト。
		/// </summary>
		private System.Windows.Forms.TextBox textMessage;

		/// <summary>
		/// 大文字小文字を無視するかのチェックフラグ。
		/// </summary>
		private System.Windows.Forms.CheckBox checkIgnoreCase;
	}
}
