/*
 * Validates a multi-line script text. The text overload splits the input into lines and the line
 * overload takes them ready-made; both hand off to doCheck, which strips trailing whitespace from
 * each line, rejects control characters other than tab, requires at least one non-blank line,
 * re-joins the lines with Environment.NewLine and then applies a length limit of 4096 and the
 * allowed-character test to the joined text.
 */
using System;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// 簡易スクリプトテキスト文字列　チェック
	/// </summary>
	public class Code_LB4ScriptText
	{
		/// <summary>チェック結果コード</summary>
		public enum CheckResultCode
		{
			/// <summary>OK</summary>
			OK = 0,
			/// <summary>入力無し</summary>
			Empty = 100,
			/// <summary>長さ超過</summary>
			Overflow = 200,
			/// <summary>フォーマットエラー</summary>
			FormatError = 300,
		}

		/// <summary>
		/// 簡易スクリプトテキスト文字列を改行で分割
		/// </summary>
		/// <param name="inLB4ScriptText">チェック対象文字列</param>
		/// <returns>分割済み文字列配列</returns>
		public static string[] SplitScriptText(string inLB4ScriptText)
		{
			// Environment.NewLine is replaced first so a CR LF pair on Windows counts as one
			// break; any remaining lone CR is then also a break, and a trailing break leaves a
			// final empty line.
			return (inLB4ScriptText.Replace(Environment.NewLine, "\n").Replace("\r", "\n").Split(new char[] { '\n' }));
		}

		/// <summary>
		/// 文字列チェック
		/// </summary>
		/// <param name="inLB4ScriptText">チェック対象文字列</param>
		/// <param name="outLB4ScriptText">語尾の半角スペース、タブ等を削除した正規化後の文字列</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(string inLB4ScriptText, out string outLB4ScriptText)
		{
			// On Empty the out text stays null, not string.Empty.
			outLB4ScriptText = null;
			if (string.IsNullOrEmpty(inLB4ScriptText))
				return (Code_LB4ScriptText.CheckResultCode.Empty);					// 入力無し

			string[] inLB4ScriptStrings = SplitScriptText(inLB4ScriptText);

			string[] outLB4ScriptStrings;

			// The split lines from doCheck are discarded; only the joined text is returned.
			return (doCheck(inLB4ScriptStrings, out outLB4ScriptStrings, out outLB4ScriptText));
		}

		/// <summary>
		/// 簡易スクリプトテキスト文字列を作る
		/// </summary>
		/// <param name="inLB4ScriptStrings">簡易スクリプトテキスト文字列行配列</param>
		/// <returns>連結済み文字列</returns>
		public static string MergeScriptStrings(string[] inLB4ScriptStrings)
		{
			if (inLB4ScriptStrings.Length == 0)
				return (string.Empty);												// 要素数ゼロはOKでempty

			if (inLB4ScriptStrings.Length == 1)
				return (inLB4ScriptStrings[0]);										// 要素が一つ

			StringBuilder inStringBuilder = new StringBuilder(inLB4ScriptStrings[0]);

			for (int inI = 1; inI < inLB4ScriptStrings.Length; inI++)
			{
				// Lines are joined with Environment.NewLine, so the joined text may differ from
				// the input, for example a lone CR becomes the platform line break.
				inStringBuilder.Append(Environment.NewLine);

				inStringBuilder.Append(inLB4ScriptStrings[inI]);
			}

			return (inStringBuilder.ToString());
		}

		/// <summary>
		/// 文字列チェック
		/// </summary>
		/// <param name="inLB4ScriptStrings">チェック対象文字列行配列</param>
		/// <param name="outLB4ScriptStrings">語尾の半角スペース、タブ等を削除した正規化後の文字列行配列</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(string[] inLB4ScriptStrings, out string[] outLB4ScriptStrings)
		{
			outLB4ScriptStrings = null;

			if (inLB4ScriptStrings == null)
				return (Code_LB4ScriptText.CheckResultCode.Empty);					// 入力無し

			if (inLB4ScriptStrings.Length == 0)
				return (Code_LB4ScriptText.CheckResultCode.Empty);					// 入力無し

			string outLB4ScriptText;

			return (doCheck(inLB4ScriptStrings, out outLB4ScriptStrings, out outLB4ScriptText));
		}

		/// <summary>
		/// 文字列チェック
		/// </summary>
		/// <param name="inLB4ScriptStrings">チェック対象文字列行配列</param>
		/// <param name="outLB4ScriptStrings">語尾の半角スペース、タブ等を削除した正規化後の文字列行配列</param>
		/// <param name="outLB4ScriptText">正規化後の簡易スクリプトテキスト文字列</param>
		/// <returns>チェック結果コード</returns>
		private static CheckResultCode doCheck(string[] inLB4ScriptStrings, out string[] outLB4ScriptStrings, out string outLB4ScriptText)
		{
			outLB4ScriptStrings = null;
			outLB4ScriptText = null;
			// Despite its name this flag turns true once any line has non-blank content; it stays
			// false only when every line is blank.
			bool isEmpty = false;
			outLB4ScriptStrings = new string[inLB4ScriptStrings.Length];

			// Tab is passed as an exception to the control-character test so indented lines are
			// accepted.
			string[] tabExceptions = { "\t" };

			// A null element in the line array throws; on a control-character failure the out
			// array is left partly filled and the out text stays null.
			for (int i = 0; i < inLB4ScriptStrings.Length; i++)
			{
				//-- 改行とスペースを末尾から切り飛ばす

				outLB4ScriptStrings[i] = inLB4ScriptStrings[i].TrimEnd(new char[] { });

				//-- 中身ある行があるか

				if (outLB4ScriptStrings[i].Trim().Length > 0)
					isEmpty = true;

				//-- 制御文字チェック

				if (CheckMethod.Include_ControlChar(outLB4ScriptStrings[i], tabExceptions) == true)
					return (Code_LB4ScriptText.CheckResultCode.FormatError);		// フォーマットエラー
			}

			if (isEmpty == false)
				return (Code_LB4ScriptText.CheckResultCode.Empty);					// 入力無し

			//-- 改行で連結

			outLB4ScriptText = MergeScriptStrings(outLB4ScriptStrings);

			// The limit is measured on the joined text, so the inserted line breaks count toward
			// it; the joined text is already in the out parameter when Overflow or FormatError is
			// returned here.
			if (CheckMethod.AllowedStringLength(outLB4ScriptText) > 4096)
				return (Code_LB4ScriptText.CheckResultCode.Overflow);				// 文字数超過

			if (CheckMethod.IsAllowedString(outLB4ScriptText) == false)
				return (Code_LB4ScriptText.CheckResultCode.FormatError);			// フォーマットエラー

			return (Code_LB4ScriptText.CheckResultCode.OK);
		}

		/// <summary>
		///　検索フォーム用説明文を返す
		/// </summary>
		public static string Description
		{ get { return (ResourceDescription.GetMessage("Description_LB4ScriptText")); } }
	}
}
