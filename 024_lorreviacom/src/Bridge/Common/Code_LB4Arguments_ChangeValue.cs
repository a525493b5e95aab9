/*
 * Validates an argument value where a missing value is allowed: Check returns OK with an empty out
 * string for null or empty input, and otherwise applies the same length limit of 128,
 * allowed-character test and control-character test as the key check, without trimming.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// 引数文字列　チェック(空白OK)
	/// </summary>
	public class Code_LB4Arguments_ChangeValue
	{
		/// <summary>チェック結果コード</summary>
		public enum CheckResultCode
		{
			/// <summary>OK</summary>
			OK = 0,
			/// <summary>長さ超過</summary>
			Overflow = 200,
			/// <summary>フォーマットエラー</summary>
			FormatError = 300,
		}

		/// <summary>
		/// 引数文字列　チェック(空白OK)
		/// </summary>
		/// <param name="inLB4Arguments_ChangeValue">チェック対象文字列</param>
		/// <param name="outLB4Arguments_ChangeValue">chackOKのセット文字列</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(string inLB4Arguments_ChangeValue, out string outLB4Arguments_ChangeValue)
		{
			// Empty is not an error here, so this enum has no Empty member; null is normalised to
			// string.Empty for the caller.
			if (String.IsNullOrEmpty(inLB4Arguments_ChangeValue))
			{
				outLB4Arguments_ChangeValue = string.Empty;
				return (Code_LB4Arguments_ChangeValue.CheckResultCode.OK);
			}

			outLB4Arguments_ChangeValue = inLB4Arguments_ChangeValue;

			if (CheckMethod.AllowedStringLength(outLB4Arguments_ChangeValue) > 128)
				return (Code_LB4Arguments_ChangeValue.CheckResultCode.Overflow);			// 文字数超過

			if (CheckMethod.IsAllowedString(outLB4Arguments_ChangeValue) == false)
				return (Code_LB4Arguments_ChangeValue.CheckResultCode.FormatError);			// フォーマットエラー

			// Control characters are tested after the allowed-character test; either failure
			// yields the same FormatError code.
			if (CheckMethod.Include_ControlChar(outLB4Arguments_ChangeValue))
				return (Code_LB4Arguments_ChangeValue.CheckResultCode.FormatError);			// フォーマットエラー

			return (Code_LB4Arguments_ChangeValue.CheckResultCode.OK);
		}

		/// <summary>
		///　検索フォーム用説明文を返す
		/// </summary>
		public static string Description
		{ get { return (ResourceDescription.GetMessage("Description_LB4Arguments_ChangeValue")); } }
	}
}
