/*
 * Validates the name of a schedule entry: Check trims the input, reports null or blank as Empty,
 * then rejects a name whose measured length exceeds 24, that fails the allowed-character test, or
 * that holds a control character, returning the trimmed name through its out parameter.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// スケジュール情報の名称　チェック
	/// </summary>
	public class Code_LB4ScheduleName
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
		/// <param name="inLB4ScheduleName">チェック対象文字列</param>
		/// <param name="outLB4ScheduleName">語尾の半角スペース、タブ等を削除した正規化後の文字列</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(string inLB4ScheduleName, out string outLB4ScheduleName)
		{
			if (inLB4ScheduleName == null)
			{
				outLB4ScheduleName = string.Empty;
				return (Code_LB4ScheduleName.CheckResultCode.Empty);					// 入力無し
			}

			// Leading and trailing whitespace is removed, and the trimmed name is returned even
			// when a later check fails.
			outLB4ScheduleName = inLB4ScheduleName.Trim();

			if (outLB4ScheduleName.Length == 0)
				return (Code_LB4ScheduleName.CheckResultCode.Empty);					// 入力無し

			if (CheckMethod.AllowedStringLength(outLB4ScheduleName) > 24)
				return (Code_LB4ScheduleName.CheckResultCode.Overflow);					// 文字数超過

			if (CheckMethod.IsAllowedString(outLB4ScheduleName) == false)
				return (Code_LB4ScheduleName.CheckResultCode.FormatError);				// フォーマットエラー

			// Control characters are tested separately after the allowed-character test; both
			// failures report FormatError.
			if (CheckMethod.Include_ControlChar(outLB4ScheduleName))
				return (CheckResultCode.FormatError);									// フォーマットエラー

			return (Code_LB4ScheduleName.CheckResultCode.OK);
		}

		/// <summary>
		///　検索フォーム用説明文を返す
		/// </summary>
		public static string Description
		{ get { return (ResourceDescription.GetMessage("Description_LB4ScheduleName")); } }
	}
}
