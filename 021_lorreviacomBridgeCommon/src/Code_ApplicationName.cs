/*
 * Checks an application name. Check trims the input into the out parameter and returns the first
 * failure found. Null or blank text gives Empty, an AllowedStringLength above 40 gives Overflow,
 * and an IsAllowedString rejection or any control character gives FormatError.
 */
using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// アプリケーション名を制御する。
	/// </summary>
	public class Code_ApplicationName {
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
		/// アプリケーション名をチェックする。
		/// </summary>
		/// <param name="inApplicationName">アプリケーション名</param>
		/// <param name="outApplicationName">アプリケーション名(ハンドリング後文字列)</param>
		/// <returns>チェック結果</returns>
		public static CheckResultCode Check(String inApplicationName, out String outApplicationName) {
			if (inApplicationName == null) {
				outApplicationName = String.Empty;
				return CheckResultCode.Empty;
			}

			// No case conversion is done, so the name keeps its typed casing. The out value holds
			// this trimmed text on every non-null path, including error returns.
			outApplicationName = inApplicationName.Trim();
			if (outApplicationName.Length == 0) {
				return CheckResultCode.Empty;
			}

			if (CheckMethod.AllowedStringLength(outApplicationName) > 40) {
				return CheckResultCode.Overflow;
			}

			if (!CheckMethod.IsAllowedString(outApplicationName)) {
				return CheckResultCode.FormatError;
			}

			if (CheckMethod.Include_ControlChar(outApplicationName)) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		/// <summary>説明</summary>
		public static String Description {
			get {
				return ResourceDescription.GetMessage("Description_ApplicationName");
			}
		}

	}
}
