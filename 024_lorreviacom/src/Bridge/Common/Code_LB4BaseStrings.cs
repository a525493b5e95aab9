/*
 * Joins string arrays with a separator and splits comma-separated text back into entries,
 * rejecting input whose entries repeat when letter case is ignored.
 */
using System;
using System.Text;

namespace lorrevia.com.Bridge.Common {

	/// <summary>
	/// ロードバランサ関連文字列の操作クラス
	/// </summary>
	public class Code_LB4BaseStrings {
		/// <summary>
		/// 文字列配列をCSV文字列に連結する
		/// </summary>
		public static string MergeCSVString(string[] inStrings) {
			return MergeCSVString(inStrings, ",");
		}

		/// <summary>
		/// 文字列配列をCSV文字列に連結する
		/// </summary>
		public static string MergeCSVString(string[] inStrings, string inSeparator) {
			if (inStrings.Length == 0) return string.Empty;
			// A single element is returned as is; otherwise, for example, ["a","b","c"] with ","
			// gives "a,b,c", with no separator at either end.
			if (inStrings.Length == 1) return inStrings[0];

			// 連結
			StringBuilder csv = new StringBuilder(inStrings[0]);
			for (int ii = 1; ii < inStrings.Length; ii++) {
				csv.Append(inSeparator);
				csv.Append(inStrings[ii]);
			}
			return csv.ToString();
		}

		/// <summary>
		/// CSV文字列を文字列に分離する
		/// </summary>
		public static SplitResultCode SplitCSVString(string inCSVString, out string[] outStrings) {
			// 無指定チェックを兼ねてTrim
			string csvString = inCSVString.Trim();
			if (string.IsNullOrEmpty(csvString)) {
				outStrings = new string[] { };
				return SplitResultCode.Empty;
			}

			// Only the whole string is trimmed, so "a, b" yields "a" and " b". Empty entries are
			// dropped, so ",," ends up as Empty.
			outStrings = csvString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			if (outStrings.Length == 0) return SplitResultCode.Empty;

			// 重複チェック
			if (!CheckDuplicate(outStrings)) return SplitResultCode.Duplicate;

			return SplitResultCode.OK;
		}

		/// <summary>
		/// 文字列配列の重複チェック
		/// </summary>
		public static bool CheckDuplicate(string[] inStrings) {
			if (inStrings.Length == 1) return true;

			// Sorts the caller's array in place, ignoring case, so the outStrings from
			// SplitCSVString come back sorted. Equal neighbours then reveal duplicates; for
			// example, "web,WEB" is rejected.
			Array.Sort(inStrings, (string inX, string inY) => string.Compare(inX, inY, true));
			for (int ii = 1; ii < inStrings.Length; ii++) {
				// 大文字と小文字は同一視
				if (string.Compare(inStrings[ii - 1], inStrings[ii], true) == 0) return false;
			}
			return true;
		}

		/// <summary>
		/// CSV文字列への分離結果
		/// </summary>
		public enum SplitResultCode {
			/// <summary>OK</summary>
			OK = 1000,
			/// <summary>無指定</summary>
			Empty = 2000,
			/// <summary>書式エラー</summary>
			FormatError = 3000,
			/// <summary>重複エラー</summary>
			Duplicate = 5000,
		}
	}
}
