/*
 * Checks a key as typed by a person. It turns full-width spaces into ASCII spaces and trims, then
 * tries two formats: a code of up to 24 digits, capitals or underscores, or a short word of up to
 * 10 allowed characters. Code_LB4Tag calls this first and accepts its OK result.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// キーチェック（運用者入力用）
	/// </summary>
	public class Code_LB4Tag4User
	{
		/// <summary>
		/// キーチェック
		/// </summary>
		public static CheckResultCode Check(string inLB4Tag, out string outLB4Tag)
		{
			// A null input is reported the same as a blank one, with an empty output string.
			if (null == inLB4Tag) {
				outLB4Tag = string.Empty;
				return CheckResultCode.Empty;
			}

			// The full-width space (U+3000) is mapped before Trim, so keys padded with it still
			// come out trimmed.
			outLB4Tag = inLB4Tag.Replace('　', ' ').Trim();

			if (outLB4Tag.Length == 0) return CheckResultCode.Empty;

			CheckResultCode ret1 = Check_S1(outLB4Tag);
			// Only FormatError falls through to Check_S2. An OK or Overflow from Check_S1 is
			// final, so a 30-character key returns Overflow without trying Check_S2.
			if (CheckResultCode.FormatError != ret1) return ret1;

			return Check_S2(outLB4Tag);
		}

		/// <summary>
		/// This is the code form: at most 24 characters, each a digit, capital or underscore.
		/// </summary>
		public static CheckResultCode Check_S1(string inLB4Tag)
		{
			// 文字長さチェック
			if (CheckMethod.AllowedStringLength(inLB4Tag) > 24) return CheckResultCode.Overflow;

			// 書式チェック
			if (!CheckMethod.RegularExpression(inLB4Tag, "^([0-9]|[A-Z]|_){0,24}$", true)) return CheckResultCode.FormatError;

			return CheckResultCode.OK;
		}

		/// <summary>
		/// This is the word form: at most 10 characters, passed through the allowed-character and
		/// control/symbol checks, with an array holding "_" given to the symbol check.
		/// </summary>
		public static CheckResultCode Check_S2(string inLB4Tag)
		{
			// 文字長さチェック
			if (CheckMethod.AllowedStringLength(inLB4Tag) > 10) return CheckResultCode.Overflow;

			// 使用可能な文字列であるか？
			if (!CheckMethod.IsAllowedString(inLB4Tag)) return CheckResultCode.FormatError;

			// あってはならない文字列、記号がある
			if (CheckMethod.Include_ControlChar_SymbolChar(inLB4Tag, new string[] { "_" })) return CheckResultCode.FormatError;

			return CheckResultCode.OK;
		}

		/// <summary>
		/// エラーコード
		/// </summary>
		public enum CheckResultCode
		{
			/// <summary>
			/// 正常
			/// </summary>
			OK = 0,
			/// <summary>
			/// 未入力
			/// </summary>
			Empty = 100,
			/// <summary>
			/// 桁数超過
			/// </summary>
			Overflow = 200,
			/// <summary>
			/// 書式エラー
			/// </summary>
			FormatError = 300,
		}

		/// <summary>
		/// 説明
		/// </summary>
		public static string Description { get { return ResourceDescription.GetMessage("Description_LB4Tag4User"); } }
	}
}
