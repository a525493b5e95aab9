/*
 * A small modal dialog that asks for a page number and returns it through PageNumber. The value
 * passed to the constructor is shown in the text box when the form appears. OK runs doCheckData,
 * which accepts only a whole number of 1 or more, stores it, and closes with DialogResult.OK.
 * Cancel closes with DialogResult.Cancel and leaves PageNumber unchanged. The caller reads
 * PageNumber after the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace BRGLogViewer
{
	/// <summary>
	/// ページ入力のフォームクラス。
	/// </summary>
	public partial class EnterPage : lorrevia.com.Bridge.Common.FormBase
	{
		/// <summary>
		/// ページ番号を取得する。
		/// </summary>
		public int PageNumber
		{
			get;
			// Only the constructor and a successful doCheckData set this value. The parameterless
			// constructor leaves it at 0, which doCheckData rejects.
			private set;
		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public EnterPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="inPageNumber">ページ番号。</param>
		public EnterPage(int inPageNumber)
		{
			InitializeComponent();
			// This must be set before Shown fires, because EnterPage_Shown copies it into the text
			// box.
			PageNumber = inPageNumber;
		}

		/// <summary>
		/// 画面表示完了後に発生するイベント。
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト。</param>
		/// <param name="e">イベントパラメータ。</param>
		private void EnterPage_Shown(object sender, System.EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				textBoxPageNumber.Text = PageNumber.ToString();

				// Focus goes to OK, which the designer also makes the AcceptButton, so pressing
				// Enter confirms the shown number.
				this.buttonOK.Focus();
			}
			catch (System.Exception ex)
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
		/// OKボタンを押下された場合の動作。
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト。</param>
		/// <param name="e">イベントパラメータ。</param>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			this.SetCursorWait();
			try
			{
				// On failure doCheckData has already shown the error and refocused the text box,
				// so the dialog simply stays open.
				if (doCheckData() == false) { return ; }

				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();
			}
			catch (System.Exception ex)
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
		/// ページ番号のチェック。
		/// </summary>
		/// <returns>bool(true=正常、false=異常)。</returns>
		private bool doCheckData()
		{
			// The trimmed text is written back, so the user sees exactly what was parsed. For
			// example, " 12 " becomes "12" and PageNumber becomes 12.
			textBoxPageNumber.Text = textBoxPageNumber.Text.Trim();

			//数値チェック
			int lPageNumber;
			if (int.TryParse(textBoxPageNumber.Text, out lPageNumber) == false)
			{
				ErrorMessage(3000);
				textBoxPageNumber.Focus();
				return false;
			}
			// The value parses but must be at least 1, so "0" and "-3" fail with the same message
			// as "abc".
			if (lPageNumber < 1)
			{
				ErrorMessage(3000);
				textBoxPageNumber.Focus();
				return false;
			}

			// PageNumber changes only after both checks pass.
			PageNumber = lPageNumber;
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
			catch (System.Exception ex)
			{
				this.ExceptionMessage(ex);
				return ;
			}
			finally
			{
				this.SetCursorNormal();
			}
		}
	}
}
