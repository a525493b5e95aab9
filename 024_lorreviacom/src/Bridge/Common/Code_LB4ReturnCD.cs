/*
 * Parses a single return code: Check trims the text, returns Empty or FormatError with the out
 * value set to -1 when the text is blank or not an integer, and returns InvalidValue for a
 * negative number.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// Int型リターンコード文字列　チェック
	/// </summary>
	public class Code_LB4ReturnCD
	{
		/// <summary>チェック結果コード</summary>
		public enum CheckResultCode
		{
			/// <summary>OK</summary>
			OK = 0,
			/// <summary>入力無し</summary>
			Empty = 100,
			/// <summary>フォーマットエラー</summary>
			FormatError = 200,
			/// <summary>不正な値</summary>
			InvalidValue = 300,
		}

		/// <summary>
		/// 文字列チェック
		/// </summary>
		/// <param name="inReturnCDString">チェック対象文字列</param>
		/// <param name="outReturnCD">int化対象</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(string inReturnCDString, out int outReturnCD)
		{
			// Trim is called before any null test, so the input must not be null.
			string inTrimString = inReturnCDString.Trim();

			if (string.IsNullOrEmpty(inTrimString))
			{
				outReturnCD = -1;										// 不正値初期化
				return (CheckResultCode.Empty);							// 入力無し
			}

			if (int.TryParse(inTrimString, out outReturnCD) == false)
			{
				outReturnCD = -1;										// 不正値初期化
				return (CheckResultCode.FormatError);					// int化失敗
			}

			// A negative result keeps its parsed value, so "-3" gives InvalidValue with -3 out,
			// while " 12 " gives OK with 12.
			if (outReturnCD < 0)
				return (CheckResultCode.InvalidValue);

			return (CheckResultCode.OK);
		}

		/// <summary>
		///　検索フォーム用説明文を返す
		/// </summary>
		public static string Description
		{ get { return (ResourceDescription.GetMessage("Description_LB4ReturnCD")); } }
	}
}
