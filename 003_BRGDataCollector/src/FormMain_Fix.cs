/*
 * Shows a dialog that gathers the settings for a support data collection: the output file, which
 * file sets to include, the event log sources with an hour window, and an encryption password. On
 * OK, CheckData checks the input in a fixed order and stops at the first failure with a message
 * and a focus change. If it passes, its values go to a modal FormProgress. An Abort result returns
 * quietly, Cancel shows message 1021, and any other result shows 2001 and closes the dialog with
 * OK. Each handler shows the wait cursor, reports exceptions through ExceptionMessage and restores
 * the cursor in finally.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using lorrevia.com.Bridge.Common;

namespace BRGDataCollector
{
	/// <summary>
	/// 修正モードのフォームクラス。
	/// </summary>
	public class FormMain_Fix : FormBase
	{
		//==============================================
		// コンストラクタ
		//==============================================

		#region コンストラクタ(FormMain_Fix)

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FormMain_Fix()
		{
			//----------------------------
			// フォームを初期化する
			//----------------------------
			InitializeComponent();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inSystemCD">システムコード</param>
		/// <param name="inResource">リソースデータ</param>
		public FormMain_Fix(string inSystemCD, ResourceBase inResource)
			: base(inSystemCD, inResource)
		{
			//----------------------------
			// フォームを初期化する
			//----------------------------
			InitializeComponent();

			//----------------------------
			// [OK]にフォーカスを設定する
			//----------------------------
			buttonOK.Focus();
		}

		#endregion

		//==============================================
		// イベントハンドラ
		//==============================================

		#region ロード時(FormMain_Fix_Load)

		/// <summary>
		/// フォームロード時
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void FormMain_Fix_Load(object sender, EventArgs e)
		{
			//----------------------------
			// カーソルを砂時計にする
			//----------------------------
			SetCursorWait();

			// Only the title and the two App Bridge check box captions go through resource
			// replacement; the other captions keep their designer text.
			try
			{
				//----------------------------
				// タイトル文字列を設定する
				//----------------------------
				this.Text = INIResource.ReplaceResourceString(this.Text);
				checkAppBridgeFiles.Text = INIResource.ReplaceResourceString(checkAppBridgeFiles.Text);
				checkAppBridgeMonitorFiles.Text = INIResource.ReplaceResourceString(checkAppBridgeMonitorFiles.Text);
				// Focus is set again here because the call in the constructor runs before the form
				// is shown.
				buttonOK.Focus();
			}
			catch (Exception ex)
			{
				//----------------------------
				// 例外メッセージ
				//----------------------------
				ExceptionMessage(ex);
			}
			finally
			{
				//----------------------------
				// カーソルを元に戻す
				//----------------------------
				SetCursorNormal();
			}
		}

		#endregion

		#region 表示処理後(FormMain_Fix_Shown)

		/// <summary>
		/// フォーム表示処理後
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void FormMain_Fix_Shown(object sender, System.EventArgs e)
		{
			//----------------------------
			// カーソルを砂時計にする
			//----------------------------
			SetCursorWait();

			try
			{
			}
			finally
			{
				//----------------------------
				// カーソルを元に戻す
				//----------------------------
				SetCursorNormal();
			}
		}

		#endregion

		#region [イベントログ]チェック変更時(checkEventLog_CheckedChanged)

		/// <summary>
		/// チェック変更時
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void checkEventLog_CheckedChanged(object sender, EventArgs e)
		{
			//----------------------------
			// カーソルを砂時計にする
			//----------------------------
			SetCursorWait();

			// This runs only when the check state changes, so the start state comes from the
			// designer, where all three boxes are checked and the dependent controls are enabled.
			try
			{
				//----------------------------
				// [システム]を有効/無効にする
				//----------------------------
				checkSystem.Enabled = checkEventLog.Checked;

				//----------------------------
				// [アプリケーション]を有効/無効にする
				//----------------------------
				checkApplication.Enabled = checkEventLog.Checked;

				//----------------------------
				// [イベントログ収集期間]を有効/無効にする
				//----------------------------
				labelEventLogHour1.Enabled = checkEventLog.Checked;

				//----------------------------
				// [収集時間]を有効/無効にする
				//----------------------------
				textEventLogHour.Enabled = checkEventLog.Checked;

				//----------------------------
				// [時間]を有効/無効にする
				//----------------------------
				labelEventLogHour2.Enabled = checkEventLog.Checked;
			}
			catch (Exception ex)
			{
				//----------------------------
				// 例外メッセージ
				//----------------------------
				ExceptionMessage(ex);
			}
			finally
			{
				//----------------------------
				// カーソルを元に戻す
				//----------------------------
				SetCursorNormal();
			}
		}

		#endregion

		#region [参照]押下時(buttonFilePath_Click)

		/// <summary>
		/// [参照]押下時
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void buttonFilePath_Click(object sender, EventArgs e)
		{
			//----------------------------
			// カーソルを砂時計にする
			//----------------------------
			SetCursorWait();

			try
			{
				// The suggested name is rebuilt from the current UTC time on every press, so an
				// earlier choice is not kept as the default.
				saveFileDialog1.FileName = "UTC" + UTCDateTime.NowDateTime.SaveDate + ".brgzip";
				saveFileDialog1.Title = "Select Collection File";
				saveFileDialog1.AddExtension = true;
				saveFileDialog1.CheckFileExists = false;
				saveFileDialog1.CheckPathExists = true;
				saveFileDialog1.CreatePrompt = false;
				saveFileDialog1.DefaultExt = "brgzip";
				// The filter text passes through resource replacement as well. FilterIndex 1
				// selects its first pair, *.brgzip.
				saveFileDialog1.Filter = INIResource.ReplaceResourceString("App Bridge ZIP File (*.brgzip)|*.brgzip|All files (*.*)|*.*");
				saveFileDialog1.FilterIndex = 1;
				// A new file may be named, and an existing one asks for confirmation here.
				// CheckData asks again with message 1002, which also covers paths typed by hand.
				saveFileDialog1.OverwritePrompt = true;
				saveFileDialog1.RestoreDirectory = true;
				saveFileDialog1.ValidateNames = true;

				//----------------------------
				// 「参照」ダイアログを表示する
				//----------------------------
				if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
				{
					// Cancelling leaves the path box unchanged, and finally still restores the
					// cursor.
					return;
				}

				//----------------------------
				// ファイル名をユニバーサル名に変換する
				//----------------------------
				textBoxFilePath.Text = UniversalName.GetUniversalFileName(saveFileDialog1.FileName);
			}
			catch (Exception ex)
			{
				//----------------------------
				// 例外メッセージ
				//----------------------------
				ExceptionMessage(ex);
			}
			finally
			{
				//----------------------------
				// カーソルを元に戻す
				//----------------------------
				SetCursorNormal();
			}
		}

		#endregion

		#region [OK]押下時(buttonOK_Click)

		/// <summary>
		/// [OK]押下時
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			//----------------------------
			// カーソルを砂時計にする
			//----------------------------
			SetCursorWait();

			try
			{
				// CheckData sets this. It stays 0 when the event log is not selected.
				int intHours;

				//----------------------------
				// 入力チェックを行う
				//----------------------------
				if (!CheckData(out intHours))
				{
					return;
				}

				//----------------------------
				// 進捗確認画面を表示する
				//----------------------------
				DialogResult dialogResult = new FormProgress(textBoxFilePath.Text, checkAppBridgeFiles.Checked, checkAppBridgeMonitorFiles.Checked,checkEventLog.Checked,checkSystem.Checked,checkApplication.Checked,intHours,textBoxPassword1.Text).ShowDialog(this);
				// Abort and Cancel both leave the dialog open so the user can change the settings
				// and try again.
				if (dialogResult == DialogResult.Abort)
				{
					return;
				}
				else if (dialogResult == DialogResult.Cancel)
				{
					//----------------------------
					// 中止メッセージ
					//----------------------------
					ErrorMessage(1021);
					return;
				}

				//----------------------------
				// OKメッセージ
				//----------------------------
				InformationMessage(2001);

				//----------------------------
				// 画面を閉じる
				//----------------------------
				this.DialogResult = DialogResult.OK;
				// DialogResult is set before Close so that the caller of ShowDialog receives OK.
				this.Close();
			}
			catch (Exception ex)
			{
				//----------------------------
				// 例外メッセージ
				//----------------------------
				ExceptionMessage(ex);
			}
			finally
			{
				//----------------------------
				// カーソルを元に戻す
				//----------------------------
				SetCursorNormal();
			}
		}

		#endregion

		//==============================================
		// メソッド
		//==============================================

		#region 入力チェック(CheckData)

		/// <summary>
		/// 入力チェック
		/// </summary>
		/// <returns>入力チェック判定</returns>
		private bool CheckData(out int outEventLogHours)
		{
			//----------------------------
			// 出力値を初期化する
			//----------------------------
			outEventLogHours = 0;
			//----------------------------
			// 未入力値チェック(出力ファイルパス)
			//----------------------------
			textBoxFilePath.Text = textBoxFilePath.Text.Trim();
			// The trimmed path is written back to the box, so the value passed to FormProgress and
			// to File.Exists has no outer spaces.
			if (textBoxFilePath.Text.Length == 0)
			{
				ErrorMessage(1001);
				textBoxFilePath.Focus();
				return false;
			}
			//---------------------------------
			// イベントログにチェックが入っている場合
			//---------------------------------
			if (checkEventLog.Checked)
			{
				//----------------------------
				// システムとアプリケーションいずれも未選択
				//----------------------------
				if (!checkSystem.Checked && !checkApplication.Checked)
				{
					// At least one event log source is needed, but only while the event log itself
					// is selected.
					ErrorMessage(1024);
					checkSystem.Focus();
					return false;
				}
				//----------------------------
				// 未入力値チェック
				//----------------------------
				textEventLogHour.Text = textEventLogHour.Text.Trim();
				// The hour checks run in order: empty gives 1011, text that is not an Int32 gives
				// 1012, below 1 gives 1013, and above 9600 gives 1014.
				if (textEventLogHour.Text.Length == 0)
				{
					ErrorMessage(1011);
					textEventLogHour.Focus();
					return false;
				}

				//----------------------------
				// 数値型精度エラー
				//----------------------------
				if (int.TryParse(textEventLogHour.Text,out outEventLogHours) == false)
				{
					// For example, "1.5" or "99999999999" fail to parse and give 1012.
					ErrorMessage(1012);
					textEventLogHour.Focus();
					return false;
				}

				//----------------------------
				// 下限エラー
				//----------------------------
				if (outEventLogHours < 1)
				{
					// For example, "0" and "-3" parse but give 1013.
					ErrorMessage(1013);
					textEventLogHour.Focus();
					return false;
				}
				//----------------------------
				// 上限エラー
				//----------------------------
				if (outEventLogHours > 9600)
				{
					// For example, "9601" gives 1014, while "9600" is accepted.
					ErrorMessage(1014);
					textEventLogHour.Focus();
					return false;
				}
			}
			// This runs after the event log checks, so a bad hour value is reported before a
			// missing selection.
			if(!checkAppBridgeFiles.Checked && !checkAppBridgeMonitorFiles.Checked && !checkEventLog.Checked)
			{
				//----------------------------
				// 少なくても1つ以上選択必須
				//----------------------------
				ErrorMessage(1099);
				checkAppBridgeFiles.Focus();
				return false;
			}
			//----------------------------
			// 未入力値チェックパスワード
			//----------------------------
			textBoxPassword1.Text = textBoxPassword1.Text.Trim();
			// The password is trimmed and written back, so spaces at either end are not part of
			// the password passed to FormProgress.
			if (textBoxPassword1.Text.Length == 0)
			{
				ErrorMessage(1022);
				textBoxPassword1.Focus();
				return false;
			}

			//----------------------------
			// パスワード一致しない
			//----------------------------
			textBoxPassword2.Text = textBoxPassword2.Text.Trim();
			// The comparison is ordinal and case-sensitive. Focus returns to the first box, not
			// the confirmation box.
			if (textBoxPassword1.Text != textBoxPassword2.Text)
			{
				ErrorMessage(1023);
				textBoxPassword1.Focus();
				return false;
			}

			//----------------------------
			// 出力ファイル存在チェック
			//----------------------------
			if (File.Exists(textBoxFilePath.Text))
			{
				// OK here means the existing file may be overwritten. Cancel stops without a
				// further message or a focus change.
				if (ResultMessage(MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, 1002) == DialogResult.Cancel)
				{
					return false;
				}
			}

			//----------------------------
			// アプリモニタを含んでいる場合の注意メッセージ
			//----------------------------
			if (checkAppBridgeMonitorFiles.Checked)
			{
				// This warning appears only when monitor files are selected. Cancel stops the OK
				// action with the dialog still open.
				if ( ResultMessage(MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, 1003) == DialogResult.Cancel)
				{
					return false;
				}
			}

			//----------------------------
			// 結果を返す
			//----------------------------
			return true;
		}

		#endregion

		#region [キャンセル]押下時(buttonCancel_Click)

		/// <summary>
		/// [キャンセル]押下時
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベントデータ</param>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			//----------------------------
			// カーソルを砂時計にする
			//----------------------------
			SetCursorWait();

			// The designer also sets this button's DialogResult and makes it the form's
			// CancelButton, so pressing Esc runs this handler too.
			try
			{
				//----------------------------
				// キャンセルダイアログ結果を設定する
				//----------------------------
				this.DialogResult = DialogResult.Cancel;

				//----------------------------
				// 画面を閉じる
				//----------------------------
				this.Close();
			}
			catch (Exception ex)
			{
				//----------------------------
				// 例外メッセージ
				//----------------------------
				ExceptionMessage(ex);
			}
			finally
			{
				//----------------------------
				// カーソルを元に戻す
				//----------------------------
				SetCursorNormal();
			}
		}

		#endregion

		#region リソースの破棄(Dispose)

		/// <summary>
		/// リソースの破棄
		/// </summary>
		/// <param name="disposing">マネージドリソースとアンマネージドリソースの両方を破棄する場合はtrue、アンマネージドリソースだけを破棄する場合は false</param>
		protected override void Dispose(bool disposing)
		{
			// Container-held components are released only on explicit disposal, not from a
			// finalizer. The base class then releases its own resources.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region コンポーネント デザイナで生成されたコード

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// [収集データ用のグループ]
		/// </summary>
		private System.Windows.Forms.GroupBox groupCollectionDatas;
		/// <summary>
		/// [hours]
		/// </summary>
		private System.Windows.Forms.Label labelEventLogHour2;
		/// <summary>
		/// [イベントログ収集時間]
		/// </summary>
		private System.Windows.Forms.TextBox textEventLogHour;
		/// <summary>
		/// [Eventlog collection period]
		/// </summary>
		private System.Windows.Forms.Label labelEventLogHour1;
		/// <summary>
		/// [Eventlog (system and application)]
		/// </summary>
		private System.Windows.Forms.CheckBox checkEventLog;
		/// <summary>
		/// [App Bridge Files]
		/// </summary>
		private System.Windows.Forms.CheckBox checkAppBridgeFiles;
		/// <summary>
		/// [Button1]
		/// </summary>
		private System.Windows.Forms.Button buttonFilePath;
		/// <summary>
		/// [TextBox1]
		/// </summary>
		private System.Windows.Forms.TextBox textBoxFilePath;
		/// <summary>
		/// [出力ファイルパス]
		/// </summary>
		private System.Windows.Forms.Label labelFilePath;
		/// <summary>
		/// [キャンセル]
		/// </summary>
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// [　 OK 　]
		/// </summary>
		private System.Windows.Forms.Button buttonOK;
		/// <summary>
		/// [SaveFileDialog1]
		/// </summary>
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		/// <summary>
		/// [暗号化用のパスワード]
		/// </summary>
		private System.Windows.Forms.Label labelPassword1;
		/// <summary>
		/// [TextBox2]
		/// </summary>
		private System.Windows.Forms.TextBox textBoxPassword1;
		/// <summary>
		/// [パスワード確認]
		/// </summary>
		private System.Windows.Forms.Label labelPassword2;
		/// <summary>
		/// [TextBox3]
		/// </summary>
		private System.Windows.Forms.TextBox textBoxPassword2;
		/// <summary>
		/// [Application]
		/// </summary>
		private System.Windows.Forms.CheckBox checkApplication;
		/// <summary>
		/// [System]
		/// </summary>
		private System.Windows.Forms.CheckBox checkSystem;
		#region 画面初期化(InitializeComponent)

		/// <summary>
		/// Windows フォーム デザイナでサポートされるのに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain_Fix));
			this.groupCollectionDatas = new System.Windows.Forms.GroupBox();
			this.checkApplication = new System.Windows.Forms.CheckBox();
			this.checkSystem = new System.Windows.Forms.CheckBox();
			this.labelEventLogHour2 = new System.Windows.Forms.Label();
			this.textEventLogHour = new System.Windows.Forms.TextBox();
			this.labelEventLogHour1 = new System.Windows.Forms.Label();
			this.checkEventLog = new System.Windows.Forms.CheckBox();
			this.checkAppBridgeFiles = new System.Windows.Forms.CheckBox();
			this.buttonFilePath = new System.Windows.Forms.Button();
			this.textBoxFilePath = new System.Windows.Forms.TextBox();
			this.labelFilePath = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.labelPassword1 = new System.Windows.Forms.Label();
			this.textBoxPassword1 = new System.Windows.Forms.TextBox();
			this.labelPassword2 = new System.Windows.Forms.Label();
			this.textBoxPassword2 = new System.Windows.Forms.TextBox();
			this.checkAppBridgeMonitorFiles = new System.Windows.Forms.CheckBox();
			this.groupCollectionDatas.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupCollectionDatas
			// 
			this.groupCollectionDatas.Controls.Add(this.checkAppBridgeMonitorFiles);
			this.groupCollectionDatas.Controls.Add(this.checkApplication);
			this.groupCollectionDatas.Controls.Add(this.checkSystem);
			this.groupCollectionDatas.Controls.Add(this.labelEventLogHour2);
			this.groupCollectionDatas.Controls.Add(this.textEventLogHour);
			this.groupCollectionDatas.Controls.Add(this.labelEventLogHour1);
			this.groupCollectionDatas.Controls.Add(this.checkEventLog);
			this.groupCollectionDatas.Controls.Add(this.checkAppBridgeFiles);
			this.groupCollectionDatas.Location = new System.Drawing.Point(12, 49);
			this.groupCollectionDatas.Name = "groupCollectionDatas";
			this.groupCollectionDatas.Size = new System.Drawing.Size(334, 173);
			this.groupCollectionDatas.TabIndex = 3;
			this.groupCollectionDatas.TabStop = false;
			this.groupCollectionDatas.Text = "Collection Datas";
			// 
			// checkApplication
			// 
			this.checkApplication.AutoSize = true;
			this.checkApplication.Checked = true;
			this.checkApplication.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkApplication.Location = new System.Drawing.Point(45, 118);
			this.checkApplication.Name = "checkApplication";
			this.checkApplication.Size = new System.Drawing.Size(81, 16);
			this.checkApplication.TabIndex = 4;
			this.checkApplication.Text = "Application";
			this.checkApplication.UseVisualStyleBackColor = true;
			// 
			// checkSystem
			// 
			this.checkSystem.AutoSize = true;
			this.checkSystem.Checked = true;
			this.checkSystem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkSystem.Location = new System.Drawing.Point(45, 96);
			this.checkSystem.Name = "checkSystem";
			this.checkSystem.Size = new System.Drawing.Size(62, 16);
			this.checkSystem.TabIndex = 3;
			this.checkSystem.Text = "System";
			this.checkSystem.UseVisualStyleBackColor = true;
			// 
			// labelEventLogHour2
			// 
			this.labelEventLogHour2.AutoSize = true;
			this.labelEventLogHour2.Location = new System.Drawing.Point(280, 143);
			this.labelEventLogHour2.Name = "labelEventLogHour2";
			this.labelEventLogHour2.Size = new System.Drawing.Size(33, 12);
			this.labelEventLogHour2.TabIndex = 7;
			this.labelEventLogHour2.Text = "hours";
			// 
			// textEventLogHour
			// 
			this.textEventLogHour.Location = new System.Drawing.Point(202, 140);
			this.textEventLogHour.Name = "textEventLogHour";
			this.textEventLogHour.Size = new System.Drawing.Size(72, 19);
			this.textEventLogHour.TabIndex = 6;
			this.textEventLogHour.Text = "6";
			// 
			// labelEventLogHour1
			// 
			this.labelEventLogHour1.AutoSize = true;
			this.labelEventLogHour1.Location = new System.Drawing.Point(43, 143);
			this.labelEventLogHour1.Name = "labelEventLogHour1";
			this.labelEventLogHour1.Size = new System.Drawing.Size(153, 12);
			this.labelEventLogHour1.TabIndex = 5;
			this.labelEventLogHour1.Text = "Eventlog collection period →";
			// 
			// checkEventLog
			// 
			this.checkEventLog.AutoSize = true;
			this.checkEventLog.Checked = true;
			this.checkEventLog.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkEventLog.Location = new System.Drawing.Point(19, 74);
			this.checkEventLog.Name = "checkEventLog";
			this.checkEventLog.Size = new System.Drawing.Size(198, 16);
			this.checkEventLog.TabIndex = 2;
			this.checkEventLog.Text = "Eventlog (system and application)";
			this.checkEventLog.UseVisualStyleBackColor = true;
			this.checkEventLog.CheckedChanged += new System.EventHandler(this.checkEventLog_CheckedChanged);
			// 
			// checkAppBridgeFiles
			// 
			this.checkAppBridgeFiles.AutoSize = true;
			this.checkAppBridgeFiles.Checked = true;
			this.checkAppBridgeFiles.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkAppBridgeFiles.Location = new System.Drawing.Point(19, 30);
			this.checkAppBridgeFiles.Name = "checkAppBridgeFiles";
			this.checkAppBridgeFiles.Size = new System.Drawing.Size(110, 16);
			this.checkAppBridgeFiles.TabIndex = 0;
			this.checkAppBridgeFiles.Text = "App Bridge Files";
			this.checkAppBridgeFiles.UseVisualStyleBackColor = true;
			// 
			// buttonFilePath
			// 
			this.buttonFilePath.Location = new System.Drawing.Point(295, 22);
			this.buttonFilePath.Name = "buttonFilePath";
			this.buttonFilePath.Size = new System.Drawing.Size(51, 23);
			this.buttonFilePath.TabIndex = 2;
			this.buttonFilePath.Text = "ref...";
			this.buttonFilePath.UseVisualStyleBackColor = true;
			this.buttonFilePath.Click += new System.EventHandler(this.buttonFilePath_Click);
			// 
			// textBoxFilePath
			// 
			this.textBoxFilePath.Location = new System.Drawing.Point(12, 24);
			this.textBoxFilePath.Name = "textBoxFilePath";
			this.textBoxFilePath.Size = new System.Drawing.Size(277, 19);
			this.textBoxFilePath.TabIndex = 1;
			// 
			// labelFilePath
			// 
			this.labelFilePath.AutoSize = true;
			this.labelFilePath.Location = new System.Drawing.Point(12, 9);
			this.labelFilePath.Name = "labelFilePath";
			this.labelFilePath.Size = new System.Drawing.Size(89, 12);
			this.labelFilePath.TabIndex = 0;
			this.labelFilePath.Text = "Output File Path";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(271, 283);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 9;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(190, 283);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 8;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// labelPassword1
			// 
			this.labelPassword1.AutoSize = true;
			this.labelPassword1.Location = new System.Drawing.Point(12, 234);
			this.labelPassword1.Name = "labelPassword1";
			this.labelPassword1.Size = new System.Drawing.Size(112, 12);
			this.labelPassword1.TabIndex = 4;
			this.labelPassword1.Text = "Encryption Password";
			// 
			// textBoxPassword1
			// 
			this.textBoxPassword1.Location = new System.Drawing.Point(12, 249);
			this.textBoxPassword1.Name = "textBoxPassword1";
			this.textBoxPassword1.PasswordChar = '*';
			this.textBoxPassword1.Size = new System.Drawing.Size(161, 19);
			this.textBoxPassword1.TabIndex = 6;
			// 
			// labelPassword2
			// 
			this.labelPassword2.AutoSize = true;
			this.labelPassword2.Location = new System.Drawing.Point(188, 234);
			this.labelPassword2.Name = "labelPassword2";
			this.labelPassword2.Size = new System.Drawing.Size(98, 12);
			this.labelPassword2.TabIndex = 5;
			this.labelPassword2.Text = "Reenter Password";
			// 
			// textBoxPassword2
			// 
			this.textBoxPassword2.Location = new System.Drawing.Point(185, 249);
			this.textBoxPassword2.Name = "textBoxPassword2";
			this.textBoxPassword2.PasswordChar = '*';
			this.textBoxPassword2.Size = new System.Drawing.Size(161, 19);
			this.textBoxPassword2.TabIndex = 7;
			// 
			// checkAppBridgeMonitorFiles
			// 
			this.checkAppBridgeMonitorFiles.AutoSize = true;
			this.checkAppBridgeMonitorFiles.Location = new System.Drawing.Point(19, 52);
			this.checkAppBridgeMonitorFiles.Name = "checkAppBridgeMonitorFiles";
			this.checkAppBridgeMonitorFiles.Size = new System.Drawing.Size(152, 16);
			this.checkAppBridgeMonitorFiles.TabIndex = 1;
			this.checkAppBridgeMonitorFiles.Text = "App Bridge Monitor Files";
			this.checkAppBridgeMonitorFiles.UseVisualStyleBackColor = true;
			// 
			// FormMain_Fix
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(358, 318);
			this.Controls.Add(this.textBoxPassword2);
			this.Controls.Add(this.labelPassword2);
			this.Controls.Add(this.textBoxPassword1);
			this.Controls.Add(this.labelPassword1);
			this.Controls.Add(this.groupCollectionDatas);
			this.Controls.Add(this.buttonFilePath);
			this.Controls.Add(this.textBoxFilePath);
			this.Controls.Add(this.labelFilePath);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormMain_Fix";
			this.Text = "App Bridge Support Data Collector";
			this.Load += new System.EventHandler(this.FormMain_Fix_Load);
			this.Shown += new System.EventHandler(this.FormMain_Fix_Shown);
			this.groupCollectionDatas.ResumeLayout(false);
			this.groupCollectionDatas.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		/// <summary>
		/// [App Bridge Monitor Files]
		/// </summary>
		private System.Windows.Forms.CheckBox checkAppBridgeMonitorFiles;

		#endregion
	}
}
