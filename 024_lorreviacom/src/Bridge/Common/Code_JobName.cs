/*
 * Validates a job name: Check trims the input, reports null or blank as Empty, then rejects a name
 * whose measured length exceeds 40, that fails the allowed-character test, or that contains a
 * control character, in that order, returning the trimmed name through its out parameter.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// ジョブ名　チェック
	/// </summary>
	public class Code_JobName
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
		/// 文字列チェック
		/// </summary>
		/// <param name="inJobName">チェック対象文字列</param>
		/// <param name="outJobName">語尾の半角スペース、タブ等を削除した正規化後の文字列<br />
		/// 未入力の場合はstring.Empty</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(string inJobName, out string outJobName)
		{
			if (inJobName == null)
			{
				outJobName = string.Empty;
				return (Code_JobName.CheckResultCode.Empty);						// 入力無し
			}

			// The trimmed value is handed back even when a later check fails, so callers see the
			// normalised text alongside the error code.
			outJobName = inJobName.Trim();

			if (outJobName.Length == 0)
				return (Code_JobName.CheckResultCode.Empty);						// 入力無し

			if (CheckMethod.AllowedStringLength(outJobName) > 40)
				return (CheckResultCode.Overflow);									// 文字数超過

			if (CheckMethod.IsAllowedString(outJobName) == false)
				return (CheckResultCode.FormatError);								// フォーマットエラー

			if (CheckMethod.Include_ControlChar(outJobName))
				return (CheckResultCode.FormatError);								// フォーマットエラー

			return (Code_JobName.CheckResultCode.OK);
		}

		/// <summary>
		///　検索フォーム用説明文を返す
		/// </summary>
		public static string Description
		{ get { return (ResourceDescription.GetMessage("Description_JobName")); } }
	}
}
