/*
 * Checks an AWS secret access key. Check trims the input and returns Empty for null or blank text,
 * and Overflow when AllowedStringLength of the trimmed text exceeds 40. It returns FormatError
 * when the String2UTF8Byte array length differs from the input's character count, or when the text
 * holds control characters.
 */
using System;

namespace lorrevia.com.Bridge.Common {
	public class Code_AWSSecretAccessKey {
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
		/// AWSシークレットキーをチェックする。
		/// </summary>
		/// <param name="inAWSSecretAccessKey">AWSシークレットキー</param>
		/// <param name="outAWSSecretAccessKey">AWSシークレットキー(ハンドリング後文字列)</param>
		/// <returns>チェック結果</returns>
		public static CheckResultCode Check(String inAWSSecretAccessKey, out String outAWSSecretAccessKey) {
			if (inAWSSecretAccessKey == null) {
				outAWSSecretAccessKey = String.Empty;
				return CheckResultCode.Empty;
			}

			// Unlike the access key check, no case conversion is done. The out parameter keeps
			// this trimmed text even when an error is returned.
			outAWSSecretAccessKey = inAWSSecretAccessKey.Trim();
			if (outAWSSecretAccessKey.Length == 0) {
				return CheckResultCode.Empty;
			}

			if (CheckMethod.AllowedStringLength(outAWSSecretAccessKey) > 40) {
				return CheckResultCode.Overflow;
			}

			// The raw, untrimmed input is converted and counted here, so surrounding blanks take
			// part in this comparison.
			Byte[] cmpSecretAccessKey = ConvertMethod.String2UTF8Byte(inAWSSecretAccessKey);
			if (inAWSSecretAccessKey.Length != cmpSecretAccessKey.Length) {
				return CheckResultCode.FormatError;
			}

			if (CheckMethod.Include_ControlChar(outAWSSecretAccessKey)) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		/// <summary>説明</summary>
		public static String Description {
			get {
				return ResourceDescription.GetMessage("Description_AWSSecretAccessKey");
			}
		}
	}
}
