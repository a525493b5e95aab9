/*
 * Normalises and checks an AWS region system name. Check lower-cases and trims the input. It
 * returns Empty for blank text, Overflow above 20 characters, and FormatError unless every
 * character is a lowercase letter, digit or hyphen.
 */
using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// AWSリージョンのシステム名を制御する。
	/// </summary>
	public class Code_AWSRegionSystemName {
		private const String c_Pattern_RegionSystemName = @"^[-0-9a-z]{1,40}$";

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
		/// AWSリージョンのシステム名を小文字化する。
		/// </summary>
		/// <param name="inAWSRegionSystemName">AWSリージョンのシステム名</param>
		/// <param name="outAWSRegionSystemName">AWSリージョンのシステム名(ハンドリング後文字列)</param>
		public static CheckResultCode Check(String inAWSRegionSystemName, out String outAWSRegionSystemName) {
			if (inAWSRegionSystemName == null) {
				outAWSRegionSystemName = String.Empty;
				return CheckResultCode.Empty;
			}

			// Example: " US-East-1 " becomes "us-east-1", which is 9 characters and passes the
			// pattern.
			outAWSRegionSystemName = inAWSRegionSystemName.ToLower().Trim();
			if (outAWSRegionSystemName.Length == 0) {
				return CheckResultCode.Empty;
			}

			if (outAWSRegionSystemName.Length > 20) {
				return CheckResultCode.Overflow;
			}

			// Texts longer than 20 have already returned Overflow, so the pattern's bound of 40
			// never decides the result; only its character set does.
			if (!CheckMethod.RegularExpression(outAWSRegionSystemName, c_Pattern_RegionSystemName, false)) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		/// <summary>
		/// 説明を返す。
		/// </summary>
		public static String Description {
			get {
				return ResourceDescription.GetMessage("Description_AWSRegionSystemName");
			}
		}
	}
}
