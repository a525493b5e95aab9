/*
 * Checks an application code. Check trims and upper-cases the input, then reports Empty for blank
 * text and Overflow when AllowedStringLength exceeds 32. It reports FormatError unless the result
 * matches c_Pattern_ApplicationCD.
 */
using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// アプリケーションコードを制御する。
	/// </summary>
	public class Code_ApplicationCD {
		/// <summary>
		/// One leading letter A–Z followed by up to 31 letters, digits or underscores, 32
		/// characters in all. For example, " app_01 " becomes "APP_01" and passes, while "1APP" and
		/// "APP-1" fail.
		/// </summary>
		private const String c_Pattern_ApplicationCD = @"^[A-Z]([0-9]|[A-Z]|_){0,31}$";

		/// <summary>
		/// チェック結果
		/// </summary>
		public enum CheckResultCode : int {
			/// <summary>OK</summary>
			OK = 0,
			/// <summary>必須入力エラー</summary>
			Empty = 100,
			/// <summary>桁数エラー</summary>
			Overflow = 200,
			/// <summary>形式エラー</summary>
			FormatError = 300,
		}

		/// <summary>
		/// アプリケーションコードをチェックする。
		/// </summary>
		/// <param name="inApplicationCD">アプリケーションコード</param>
		/// <param name="outApplicationCD">アプリケーションコード(ハンドリング後文字列)</param>
		/// <returns>チェック結果</returns>
		public static CheckResultCode Check(String inApplicationCD, out String outApplicationCD) {
			if (inApplicationCD == null) {
				outApplicationCD = String.Empty;
				return CheckResultCode.Empty;
			}

			outApplicationCD = inApplicationCD.Trim().ToUpper();
			if (outApplicationCD.Length == 0) {
				return CheckResultCode.Empty;
			}

			if (CheckMethod.AllowedStringLength(outApplicationCD) > 32) {
				return CheckResultCode.Overflow;
			}

			if (!CheckMethod.RegularExpression(outApplicationCD, c_Pattern_ApplicationCD, true)) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		/// <summary>説明</summary>
		public static String Description {
			get {
				return ResourceDescription.GetMessage("Description_ApplicationCD");
			}
		}

	}
}
