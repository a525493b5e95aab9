/*
 * Checks a database snapshot identifier. After trimming, the text must start with a–z, hold only
 * a–z, digits and hyphens, not end in a hyphen and contain no "--". Only then is a length above
 * 255 reported as Overflow, so malformed long text reports FormatError.
 */
using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// AWSデータベースインスタンスのスナップショットの識別子
	/// </summary>
	public class Code_AWSDBSnapshotIdentifier {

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

		public static CheckResultCode Check(String inAWSDBSnapshotIdentifier, out String outAWSDBSnapshotIdentifier) {
			if (inAWSDBSnapshotIdentifier == null) {
				outAWSDBSnapshotIdentifier = String.Empty;
				return CheckResultCode.Empty;
			}

			outAWSDBSnapshotIdentifier = inAWSDBSnapshotIdentifier.Trim();
			if (outAWSDBSnapshotIdentifier.Length == 0) {
				return CheckResultCode.Empty;
			}

			if (!CheckMethod.RegularExpression(outAWSDBSnapshotIdentifier, @"^[a-z][0-9a-z-]*$", true)) {
				return CheckResultCode.FormatError;
			}

			if (outAWSDBSnapshotIdentifier.EndsWith("-")) {
				return CheckResultCode.FormatError;
			}
			if (outAWSDBSnapshotIdentifier.IndexOf("--") >= 0) {
				return CheckResultCode.FormatError;
			}

			// Length is counted in characters of the trimmed text. For example, 256 letters pass
			// every format test and stop here with Overflow.
			if (outAWSDBSnapshotIdentifier.Length > 255) {
				return CheckResultCode.Overflow;
			}

			return CheckResultCode.OK;
		}

		/// <summary>説明</summary>
		public static String Description {
			get {
				return ResourceDescription.GetMessage("Description_AWSDBSnapshotIdentifier");
			}
		}

	}
}
