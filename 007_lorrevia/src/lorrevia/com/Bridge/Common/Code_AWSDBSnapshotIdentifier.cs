using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// Validates a database snapshot identifier. The format checks run before the length check, so
	/// a long malformed value returns FormatError rather than Overflow.
	/// </summary>
	public class Code_AWSDBSnapshotIdentifier
	{
		public enum CheckResultCode : int
		{
			OK = 0,
			Empty = 100,						// 未入力
			Overflow = 200,						// 桁オーバー
			FormatError = 300,					// 書式不正（半角英字大小、半角数字、ハイフン以外）
		}

		public static CheckResultCode Check(string inAWSDBSnapshotIdentifier, out string outAWSDBSnapshotIdentifier)
		{
			if (inAWSDBSnapshotIdentifier == null) {
				outAWSDBSnapshotIdentifier = string.Empty;
				return CheckResultCode.Empty;
			}

			outAWSDBSnapshotIdentifier = inAWSDBSnapshotIdentifier.Trim();
			if (outAWSDBSnapshotIdentifier.Length == 0) {
				return CheckResultCode.Empty;
			}

			//
			// Check the format.
			//
			if (!CheckMethod.RegularExpression(outAWSDBSnapshotIdentifier, "^[a-z][0-9a-z-]*$", true)) {
				return CheckResultCode.FormatError;
			}

			//
			// The first character must be a letter.
			// - Second and subsequent characters are letters (A-Z), letters (a-z), numeric characters (0-9), or hyphens (-).
			// - Cannot end with a hyphen.
			// - Two consecutive hyphens cannot be used.
			//
			if (outAWSDBSnapshotIdentifier.EndsWith("-")) {
				return CheckResultCode.FormatError;
			}

			// Example: "db--1" fails here; "db-1" passes.
			if (outAWSDBSnapshotIdentifier.IndexOf("--") >= 0) {
				return CheckResultCode.FormatError;
			}

			//
			// Check the overflow.
			//
			if (outAWSDBSnapshotIdentifier.Length > 255) {
				return CheckResultCode.Overflow;
			}

			return CheckResultCode.OK;
		}

		public static string Description
		{
			get { return ResourceDescription.GetMessage("Description_AWSDBSnapshotIdentifier"); }
		}
	}
}
