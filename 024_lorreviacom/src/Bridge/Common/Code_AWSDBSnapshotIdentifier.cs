using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// Snapshot Identifier
	/// </summary>
	public class Code_AWSDBSnapshotIdentifier {
		/// <summary>
		/// Check Result
		/// </summary>
		public enum CheckResultCode : int { 
//User Write Area
			/// <summary>
			/// Check OK
			/// </summary>
			OK = 0,
			/// <summary>
			/// Empty
			/// </summary>
			Empty = 100,
			/// <summary>
			/// Overflow
			/// </summary>
			Overflow = 200,
			/// <summary>
			/// Format Error
			/// </summary>
			FormatError = 300
		}
		/// <summary>
		/// Check
		/// </summary>
		/// <param name="inAWSDBSnapshotIdentifier">Snapshot Identifier</param>
		/// <param name="outAWSDBSnapshotIdentifier">Snapshot Identifier[Converted]</param>
		/// <returns> [Code_AWSDBSnapshotIdentifier.CheckResultCode]</returns>
		public static Code_AWSDBSnapshotIdentifier.CheckResultCode Check(string inAWSDBSnapshotIdentifier, out string outAWSDBSnapshotIdentifier) {
			// A null input counts as Empty and yields an empty output, never null.
			if (inAWSDBSnapshotIdentifier == null) {
				outAWSDBSnapshotIdentifier = String.Empty;
				return (Code_AWSDBSnapshotIdentifier.CheckResultCode.Empty);
			} else {
				// The trimmed value is what gets checked and handed back through the out
				// parameter.
				outAWSDBSnapshotIdentifier = inAWSDBSnapshotIdentifier.Trim();
				if(outAWSDBSnapshotIdentifier.Length == 0) {
					return (Code_AWSDBSnapshotIdentifier.CheckResultCode.Empty);
				}
				// Must start with a lowercase letter and hold only lowercase letters, digits and
				// hyphens.
				if (!(CheckMethod.RegularExpression(outAWSDBSnapshotIdentifier, "^[a-z][0-9a-z-]*$", true))) {
					return CheckResultCode.FormatError;
				}
				// Must not end with a hyphen.
				if(outAWSDBSnapshotIdentifier.EndsWith("-")) {
					return CheckResultCode.FormatError;
				}
				if(outAWSDBSnapshotIdentifier.IndexOf("--") >= 0) {
					return CheckResultCode.FormatError;
				}
				// The length is checked last, so an over-long name with bad characters reports
				// FormatError, not Overflow.
				if (outAWSDBSnapshotIdentifier.Length > 255) {
					return Code_AWSDBSnapshotIdentifier.CheckResultCode.Overflow;
				}
			}
// return
			return (Code_AWSDBSnapshotIdentifier.CheckResultCode.OK);
		}

		/// <summary>
		/// Description
		/// </summary>
		public static string Description{
			get {return (ResourceDescription.GetMessage("Description_AWSDBSnapshotIdentifier", new string[0])); }
		}
	}
}
