using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// AWSDBインスタンス識別子チェック
	/// </summary>
	public class Code_AWSDBInstanceIdentifier
	{
		public enum CheckResultCode : int
		{
			OK = 0,
			Empty = 100,						// 未入力
			Overflow = 200,						// 桁オーバー
			FormatError = 300,					// 書式不正（半角英字大小、半角数字、ハイフン以外）
		}

		/// <summary>
		/// The same rules as the snapshot identifier apart from a 63-character limit. The format is
		/// checked first, so a too-long malformed value returns FormatError.
		/// </summary>
		public static CheckResultCode Check(string inAWSDBInstanceIdentifier, out string outAWSDBInstanceIdentifier)
		{
			if (inAWSDBInstanceIdentifier == null) {
				outAWSDBInstanceIdentifier = string.Empty;
				return CheckResultCode.Empty;
			}

			outAWSDBInstanceIdentifier = inAWSDBInstanceIdentifier.Trim();
			if (outAWSDBInstanceIdentifier.Length == 0) {
				return CheckResultCode.Empty;
			}

			//
			// Check the format.
			//
			if (!CheckMethod.RegularExpression(outAWSDBInstanceIdentifier, "^[a-z][0-9a-z-]*$", true)) {
				return CheckResultCode.FormatError;
			}

			//
			// The first character must be a letter.
			// - Second and subsequent characters are letters (A-Z), letters (a-z), numeric characters (0-9), or hyphens (-).
			// - Cannot end with a hyphen.
			// - Two consecutive hyphens cannot be used.
			//
			if (outAWSDBInstanceIdentifier.EndsWith("-")) {
				return CheckResultCode.FormatError;
			}

			// Example: "my--db" fails; "my-db" passes.
			if (outAWSDBInstanceIdentifier.IndexOf("--") >= 0) {
				return CheckResultCode.FormatError;
			}

			//
			// Check the overflow.
			//
			if (outAWSDBInstanceIdentifier.Length > 63) {
				return CheckResultCode.Overflow;
			}

			return CheckResultCode.OK;
		}

		public static string Description
		{
			get { return ResourceDescription.GetMessage("Description_AWSDBInstanceIdentifier"); }
		}
	}
}
