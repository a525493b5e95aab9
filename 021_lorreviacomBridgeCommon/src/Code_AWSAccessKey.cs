/*
 * Checks and normalises an AWS access key. Check trims and upper-cases the input into the out
 * parameter. It then returns the first failure among empty, length and format tests, or OK.
 */
using System;

namespace lorrevia.com.Bridge.Common {
	public class Code_AWSAccessKey {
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
		/// AWSアクセスキーをチェックする。
		/// </summary>
		/// <param name="inAWSAccessKey">AWSアクセスキー</param>
		/// <param name="outAWSAccessKey">AWSアクセスキー(ハンドリング後文字列)</param>
		/// <returns>チェック結果</returns>
		public static CheckResultCode Check(String inAWSAccessKey, out String outAWSAccessKey) {
			// A null input gives Empty with an empty out string, so callers never get null back.
			// On every other path the out value is the trimmed, upper-cased text, even when an
			// error code is returned.
			if (inAWSAccessKey == null) {
				outAWSAccessKey = String.Empty;
				return CheckResultCode.Empty;
			}

			outAWSAccessKey = inAWSAccessKey.Trim().ToUpper();
			if (outAWSAccessKey.Length == 0) {
				return CheckResultCode.Empty;
			}

			// The limit of 20 applies to what AllowedStringLength returns for the normalised text.
			if (CheckMethod.AllowedStringLength(outAWSAccessKey) > 20) {
				return CheckResultCode.Overflow;
			}

			// This compares the untrimmed input's character count with the length of the array
			// String2UTF8Byte returns, so surrounding blanks count on both sides; any difference
			// gives FormatError.
			Byte[] cmpAccessKey = ConvertMethod.String2UTF8Byte(inAWSAccessKey);
			if (inAWSAccessKey.Length != cmpAccessKey.Length) {
				return CheckResultCode.FormatError;
			}

			if (CheckMethod.Include_ControlChar(outAWSAccessKey)) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}


		/// <summary>説明</summary>
		public static String Description {
			get {
				return ResourceDescription.GetMessage("Description_AWSAccessKey");
			}
		}
	}
}
