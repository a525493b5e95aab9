/*
 * A dialog that collects log filter criteria and then tests log records against them. The user can
 * set a type, an optional local-time range, comma-separated sub-module and owner lists, message
 * numbers, and a regular expression on the message. On OK, CheckData validates and trims the
 * inputs, and buttonOK_Click copies them into the m_ fields. LogSelect applies every criterion as
 * an AND, and SelectConditionString describes the active ones. Some criteria are read from the
 * fields captured at OK, while the time check boxes and the message pattern are read live from the
 * controls. The form should therefore stay alive, unshown, while records are filtered.
 */
using System;
using System.Text;
using System.Windows.Forms;

using lorrevia.com.Bridge.Common;

namespace BRGLogViewer
{
	/// <summary>
	/// ロクセレクト条件フォームクラス。
	/// </summary>
	public partial class LogSelectConditionForm : lorrevia.com.Bridge.Common.FormBase
	{
		#region 変数

		/// <summary>
		/// ログ種別番号
		/// </summary>
		int m_LogTypeNumber;

		/// <summary>
		/// 出力時刻(From)。
		/// </summary>
		UTCDateTime m_FromTime;

		/// <summary>
		/// 出力時刻(To)。
		/// </summary>
		UTCDateTime m_ToTime;

		/// <summary>
		/// サブモジュール名（CSV形式）。
		/// </summary>
		string m_SubModuleString;

		/// <summary>
		/// サブモジュール名（CSV配列）。
		/// </summary>
		string[] m_SubModuleCSV;

		/// <summary>
		/// 記録オーナー（CSV形式）。
		/// </summary>
		string m_OwnerString;

		/// <summary>
		/// 記録オーナー（CSV配列）。
		/// </summary>
		string[] m_OwnerCSV;

		/// <summary>
		/// メッセージ番号（CSV配列）
		/// </summary>
		int[] m_MessageNumbers;

		#endregion
		#region 作成・破棄

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public LogSelectConditionForm()
		{
			// Unlike the other constructor, this one does not run doAllClear, so the criteria
			// fields and arrays stay unset until OK or All Clear assigns them.
			InitializeComponent();
		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="inSaveTime">記録時間。</param>
		public LogSelectConditionForm(UTCDateTime inSaveTime)
		{
			InitializeComponent();

			// Reset first so that the combo, check boxes and empty arrays have defaults before the
			// time texts are pre-filled.
			doAllClear();

			UTCDateTime lFromTime = new UTCDateTime(inSaveTime.SaveDate);							//時間は0:00:00(non ms)
			// For a save date on day D, lFromTime is D 00:00:00 and lToTime is D+1 00:00:00 minus
			// 1 ms, so the range covers exactly that day.
			UTCDateTime lToTime   = new UTCDateTime(lFromTime.DateTime.AddDays(1));
			lToTime.AddMilliseconds(-1);															//時間は23:59:59.999(ms)

			// Both times start in local display form. They stay disabled, because doAllClear left
			// the check boxes unchecked, and CheckData parses them back as local time.
			this.textFromTime.Text = lFromTime.ToDisplayLocalDateTime();
			this.textToTime.Text   = lToTime.ToDisplayLocalDateTime();
		}

		#endregion

		#region イベントコントロール

		/// <summary>
		/// 画面表示終了時に発生するイベント。
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト。</param>
		/// <param name="e">イベントパラメータ。</param>
		private void LogSelectConditionForm_Shown(object sender, System.EventArgs e)
		{
			try
			{
			}
			finally
			{
				// No setup happens here; the handler only restores the normal cursor.
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// FromTimeのチェック変更時に発生するイベント。
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト。</param>
		/// <param name="e">イベントパラメータ。</param>
		private void checkFromTime_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The text box becomes editable only while its box is checked. Its text is kept
				// when the box is unchecked.
				this.textFromTime.Enabled = this.checkFromTime.Checked;
			}
			catch (Exception ex)
			{
				this.ExceptionMessage(ex);
				return ;
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// ToTimeのチェック変更時に発生するイベント。
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト。</param>
		/// <param name="e">イベントパラメータ。</param>
		private void checkToTime_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.textToTime.Enabled = this.checkToTime.Checked;
			}
			catch (Exception ex)
			{
				this.ExceptionMessage(ex);
				return ;
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// クリアボタンを押下された場合の動作。
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト。</param>
		/// <param name="e">イベントパラメータ。</param>
		private void buttonAllClear_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The time text boxes keep their text; only their check boxes are cleared.
				doAllClear();
			}
			catch (Exception ex)
			{
				this.ExceptionMessage(ex);
				return ;
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// 全項目クリアを行う。
		/// </summary>
		private void doAllClear()
		{
			// Selecting ALL and storing -1 means no type filter in LogSelect or
			// SelectConditionString.
			this.comboLogType.SelectedIndex =  (int)FormDef.LOG_TYPE.ALL;
			this.m_LogTypeNumber            =  -1;

			// Unchecking fires the CheckedChanged handlers, which also disable the time text
			// boxes.
			this.checkFromTime.Checked      =  false;
			this.checkToTime.Checked        =  false;

			this.textSubModule.Text         =  string.Empty;
			this.m_SubModuleString          =  string.Empty;
			// Empty arrays mean "no restriction": CheckString and CheckInt accept every record,
			// and SelectConditionString omits the item.
			this.m_SubModuleCSV             =  new string[] {};

			this.textOwnerCD.Text           =  string.Empty;
			this.m_OwnerString              =  string.Empty;
			this.m_OwnerCSV                 =  new string[] {};

			this.textMessageNumber.Text     =  string.Empty;
			this.m_MessageNumbers           =  new int[] {};

			this.textMessage.Text           =  string.Empty;
			// Case-insensitive matching is the default, as in the designer.
			this.checkIgnoreCase.Checked    =  true ;
		}

		/// <summary>
		/// OKボタンを押下された場合の動作。
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト。</param>
		/// <param name="e">イベントパラメータ。</param>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// If validation fails, CheckData has shown the error, and the previous m_ fields
				// stay as they were.
				if (CheckData() == false) { return ; }

				// The combo index is compared with FormDef.LOG_TYPE, and each choice maps to a
				// LogRecTypeCode. ALL maps to -1, and any other index maps to Unknown.
				if (this.comboLogType.SelectedIndex == (int)FormDef.LOG_TYPE.ALL)				{ this.m_LogTypeNumber = -1;										}
				else if(this.comboLogType.SelectedIndex == (int)FormDef.LOG_TYPE.INFORMATION)	{ this.m_LogTypeNumber = (int)LogRecTypeCode.Information;			}
				else if(this.comboLogType.SelectedIndex == (int)FormDef.LOG_TYPE.WARNING)		{ this.m_LogTypeNumber = (int)LogRecTypeCode.Warning;				}
				else if(this.comboLogType.SelectedIndex == (int)FormDef.LOG_TYPE.ERROR)			{ this.m_LogTypeNumber = (int)LogRecTypeCode.Error;					}
				else if(this.comboLogType.SelectedIndex == (int)FormDef.LOG_TYPE.CRITICAL)		{ this.m_LogTypeNumber = (int)LogRecTypeCode.Critical;				}
				else if (this.comboLogType.SelectedIndex == (int)FormDef.LOG_TYPE.DEBUG)		    { this.m_LogTypeNumber = (int)LogRecTypeCode.Debug;				    }
				else																			{ this.m_LogTypeNumber = (int)LogRecTypeCode.Unknown;				}

				// The Min and Max values stand in when a bound is off. LogSelect still tests the
				// check box itself.
				if (this.checkFromTime.Checked) { this.m_FromTime = new UTCDateTime(this.textFromTime.Text, true);	}	//ローカル時間→UTC時間
				else                            { this.m_FromTime = UTCDateTime.MinDateTime;						}
				if (this.checkToTime.Checked)   { this.m_ToTime   = new UTCDateTime(this.textToTime.Text, true);	}
				else                            { this.m_ToTime   = UTCDateTime.MaxDateTime;						}

				this.m_SubModuleString = this.textSubModule.Text;
				// The raw text is kept for display in SelectConditionString, and the trimmed array
				// is kept for matching.
				this.m_SubModuleCSV    = doGetCSV(this.m_SubModuleString);

				this.m_OwnerString     = this.textOwnerCD.Text;
				this.m_OwnerCSV        = doGetCSV(this.m_OwnerString);

				// Each item here has already passed CheckData's whole-number, non-negative test.
				CSV lMsgNumbers = new CSV(this.textMessageNumber.Text);
				this.m_MessageNumbers = new int[lMsgNumbers.Items.Length];
				for (int index=0; index < lMsgNumbers.Items.Length; index++) { this.m_MessageNumbers[index] = int.Parse(lMsgNumbers.Items[index]); }

				// Setting DialogResult before Close lets the caller of ShowDialog tell OK from
				// Cancel.
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();
				this.SetCursorWait();
			}
			catch (Exception ex)
			{
				this.ExceptionMessage(ex);
				return ;
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		/// <summary>
		/// CSV文字列を配列形式にして返す。
		/// </summary>
		/// <param name="inString">文字列。</param>
		/// <returns>CSV配列。</returns>
		private string[] doGetCSV(string inString)
		{
			CSV lCSV = new CSV(inString);
			string[] lStrings = new string[lCSV.Items.Length];

			// Each item from CSV is trimmed. For example, items " A" and "B " come back as "A" and
			// "B".
			for (int index = 0; index < lCSV.Items.Length; index++) { lStrings[index] = lCSV.Items[index].Trim(); }

			return lStrings;
		}

		/// <summary>
		/// 入力チェック。
		/// </summary>
		/// <returns>bool（true=正常、false=異常）。</returns>
		private bool CheckData()
		{
			///***********************************************************************
			/// FromTimeのチェック。
			///***********************************************************************

			UTCDateTime lFromTime = null;
			if (checkFromTime.Checked == true)
			{
				textFromTime.Text = textFromTime.Text.Trim();
				// A time is parsed only when its box is checked, so text in a disabled box is
				// never validated.
				if (UTCDateTime.TryParse(textFromTime.Text, true, out lFromTime) == false)						//DateTimeはローカル時間、UTCは変換が必要
				{
					base.ErrorMessage(2010);
					return false;
				}
			}

			///***********************************************************************
			/// ToTimeのチェック。
			///***********************************************************************

			UTCDateTime lToTime = null;
			if (checkToTime.Checked == true)
			{
				textToTime.Text = textToTime.Text.Trim();
				if (UTCDateTime.TryParse(textToTime.Text, true, out lToTime) == false)
				{
					ErrorMessage(2020);
					return false;
				}
			}

			// Both values are non-null here because both boxes are checked. Equal times pass,
			// giving a one-instant range.
			if (checkFromTime.Checked == true && checkToTime.Checked == true && lFromTime.DateTime >  lToTime.DateTime)
			{
				ErrorMessage(2030);
				return false;
			}

			///***********************************************************************
			/// 文字列のチェック。
			///***********************************************************************

			textSubModule.Text     = textSubModule.Text.Trim();
			// Sub-module and owner text is only trimmed; any content is accepted.
			textOwnerCD.Text       = textOwnerCD.Text.Trim();

			///***********************************************************************
			/// メッセージ名（CSV形式）のチェック。
			///***********************************************************************

			textMessageNumber.Text = textMessageNumber.Text.Trim();
			// Every trimmed item must parse as an int of 0 or more. For example, "5, 12" passes,
			// while "5,x" and "-1" fail.
			string[] lCSVs = doGetCSV(textMessageNumber.Text);
            foreach (string lCSV in lCSVs)
			{
				int lMessageNumber;
				if (int.TryParse(lCSV, out lMessageNumber) == false)
				{
					ErrorMessage(2000);
					return false;
				}
				if (lMessageNumber < 0)
				{
					ErrorMessage(2000);
					return false;
				}
			}

			///***********************************************************************
			/// 文字列のチェック。
			///***********************************************************************

			textMessage.Text = textMessage.Text.Trim();

			// All text boxes now hold trimmed text, which buttonOK_Click and LogSelect rely on.
			return true;
		}

		/// <summary>
		/// キャンセルボタンを押下された場合の動作。
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト。</param>
		/// <param name="e">イベントパラメータ。</param>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.Close();
			}
			catch (Exception ex)
			{
				this.ExceptionMessage(ex);
				return ;
			}
			finally
			{
				this.SetCursorNormal();
			}
		}

		#endregion

		#region セレクト条件

		/// <summary>
		/// ログセレクト文字列を返す。
		/// </summary>
		public string SelectConditionString
		{
			get
			{
				StringBuilder lBuilder = new StringBuilder();

				// Appending the enum value writes its name, for example "Warning".
				if (m_LogTypeNumber != -1)																	{ lBuilder.Append((LogRecTypeCode)m_LogTypeNumber);									}
				if (checkFromTime.Checked == true)																				{ if (lBuilder.Length != 0) { lBuilder.Append("/"); } lBuilder.Append("From Time[" + m_FromTime.ToDisplayLocalDateTime() + "]");	}
				if (checkToTime.Checked == true)																				{ if (lBuilder.Length != 0) { lBuilder.Append("/"); } lBuilder.Append("To Time[" + m_ToTime.ToDisplayLocalDateTime() + "]");		}
				if (m_SubModuleCSV.Length != 0)																					{ if (lBuilder.Length != 0) { lBuilder.Append("/"); } lBuilder.Append("Sub Module[" + m_SubModuleString + "]");						}
				if (m_OwnerCSV.Length != 0)																						{ if (lBuilder.Length != 0) { lBuilder.Append("/"); } lBuilder.Append("Owner[" + m_OwnerString + "]");								}
				// For message numbers 10 and 20, this appends "Number[10,20]".
				if (m_MessageNumbers.Length != 0)																				{ if (lBuilder.Length != 0) { lBuilder.Append("/"); } lBuilder.Append("Number[" + m_MessageNumbers[0].ToString()); for ( int i = 1; i < m_MessageNumbers.Length; i++ ) { lBuilder.Append("," + m_MessageNumbers[i]); } lBuilder.Append("]");	}
				if (textMessage.Text.Length != 0)																				{ if (lBuilder.Length != 0) { lBuilder.Append("/"); } lBuilder.Append("Message[" + textMessage.Text + "]");						}

				string lText = lBuilder.ToString();
				// A typical result is "Select:Warning/From Time[...]/Owner[A,B]". When no
				// criterion is active, an empty string is returned.
				if (lText.Length != 0) { lText = "Select:" + lText; }

				return lText;
			}
		}

		/// <summary>
		/// ログセレクト条件と比較し、
		/// セレクトに引っ掛かる場合はtrue、引っ掛からない場合はfalseを返す。
		/// </summary>
		/// <param name="inBRGLogRecord">ログレコード。</param>
		/// <returns>判断結果bool。</returns>
		public bool LogSelect(BRGLogRecord inBRGLogRecord)
		{
			// A type number of -1 (doAllClear, or "---" chosen) selects every type.
			if (m_LogTypeNumber != -1 && m_LogTypeNumber != GetLogTypeNumber(inBRGLogRecord)) { return false; }

			// Both bounds are inclusive: a record stamped exactly at m_FromTime or m_ToTime
			// passes.
			if (checkFromTime.Checked == true && m_FromTime.DateTime > inBRGLogRecord.TimeStamp.DateTime) { return false; }	//UTCそのもの
			if (checkToTime.Checked   == true && m_ToTime.DateTime   < inBRGLogRecord.TimeStamp.DateTime) { return false; }

			// Each list criterion passes when its array is empty.
			if (CheckString(   inBRGLogRecord.SubModule,  m_SubModuleCSV    ) == false) { return false; }
			if (CheckString(   inBRGLogRecord.OwnerCD,    m_OwnerCSV        ) == false) { return false; }
			if (CheckInt(      inBRGLogRecord.MessageCD,  m_MessageNumbers  ) == false) { return false; }
			// The pattern is read live from the text box, together with the Ignore Case state.
			if (textMessage.Text.Length != 0)																					//正規表現
			{
				if (CheckMethod.RegularExpression(inBRGLogRecord.Message, textMessage.Text, this.checkIgnoreCase.Checked) == false) { return false; }
			}

			// The record met every active criterion.
			return true;
		}

		/// <summary>
		/// CSV形式の文字列が配列内に含まれているかの確認。
		/// </summary>
		/// <param name="inTargetString">対象文字列。</param>
		/// <param name="inConditionStrings">文字列配列。</param>
		/// <returns>bool（true=含む、false＝含まない）。</returns>
		private bool CheckString(string inTargetString, string[] inConditionStrings)
		{
			// An empty list places no restriction, so every value matches.
			if (inConditionStrings.Length == 0) { return true; }

			foreach (string lString in inConditionStrings)
			{
				// The comparison ignores case, so owner "abc" matches a condition entry "ABC".
				if (string.Compare(inTargetString, lString, true) == 0) { return true; }
			}

			return false;
		}

		/// <summary>
		/// CSV形式の値が配列内に含まれているかの確認。
		/// </summary>
		/// <param name="inTargetInt">対象値。</param>
		/// <param name="inConditionInts">値配列。</param>
		/// <returns>bool（true=含む、false＝含まない）。</returns>
		private bool CheckInt(int inTargetInt, int[] inConditionInts)
		{
			// As in CheckString, an empty list accepts every message number.
			if (inConditionInts.Length == 0) { return true; }

			foreach (int lInt in inConditionInts)
			{
				if (inTargetInt == lInt) { return true; }
			}

			return false;
		}

		/// <summary>
		/// ログ種別番号を返す。
		/// </summary>
		/// <param name="inBRGLogRecord">ログレコード。</param>
		/// <returns>int（LogRecTypeCodeをint化したもの）。</returns>
		private int GetLogTypeNumber(BRGLogRecord inBRGLogRecord)
		{
			// Several record types fold into Information, and FailureAudit into Error. Any type
			// not listed becomes Unknown, which the Unknown choice selects.
			if (inBRGLogRecord.LogRecType == LogRecTypeCode.Information ||
				inBRGLogRecord.LogRecType == LogRecTypeCode.Verbose||
				inBRGLogRecord.LogRecType == LogRecTypeCode.LogAlways||
				inBRGLogRecord.LogRecType == LogRecTypeCode.SuccessAudit)
			{
				return (int)LogRecTypeCode.Information;
			}
			else if(inBRGLogRecord.LogRecType == LogRecTypeCode.Warning)
			{
				return (int)LogRecTypeCode.Warning;
			}
			else if(inBRGLogRecord.LogRecType == LogRecTypeCode.Error||
					inBRGLogRecord.LogRecType == LogRecTypeCode.FailureAudit)
			{
				return (int)LogRecTypeCode.Error;
			}
			else if (inBRGLogRecord.LogRecType == LogRecTypeCode.Critical)
			{
				return (int)LogRecTypeCode.Critical;
			}
			else if ((int)inBRGLogRecord.LogRecType == (int)LogRecTypeCode.Debug)
			{
				return (int)LogRecTypeCode.Debug;
			}

			return (int)LogRecTypeCode.Unknown;
		}

		#endregion
	}
}
