/*
 * Checks an EC2 instance ID. Check trims and lower-cases the input, rejects blank text and rejects
 * anything longer than 19 characters. It accepts the text if it matches the 17-hex-digit pattern
 * or, failing that, the 8-hex-digit pattern.
 */
using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// AWS EC2のインスタンスIDを制御する。
	/// </summary>
	public class Code_AWSEC2InstanceID {
		private const String c_Pattern_EC2InstanceID_Old = @"^i-[0-9a-f]{8,8}$";
		/// <summary>
		/// "i-" plus 17 hex digits is 19 characters, which matches the length limit in Check.
		/// </summary>
		private const String c_Pattern_EC2InstanceID = @"^i-[0-9a-f]{17,17}$";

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
		/// AWS EC2のインスタンスIDをチェックする。
		/// </summary>
		/// <param name="inAWSEC2InstanceID">インスタンスID</param>
		/// <param name="outAWSEC2InstanceID">インスタンスID(ハンドリング後文字列)</param>
		/// <returns>チェック結果</returns>
		public static CheckResultCode Check(String inAWSEC2InstanceID, out String outAWSEC2InstanceID) {
			if (inAWSEC2InstanceID == null) {
				outAWSEC2InstanceID = String.Empty;
				return CheckResultCode.Empty;
			}

			// Lower-casing first lets upper-case input match the lower-case hex patterns. For
			// example, " I-0A1B2C3D " becomes "i-0a1b2c3d" and passes the 8-digit pattern.
			outAWSEC2InstanceID = inAWSEC2InstanceID.Trim().ToLower();
			if (outAWSEC2InstanceID.Length == 0) {
				return CheckResultCode.Empty;
			}

			if (outAWSEC2InstanceID.Length > 19) {
				return CheckResultCode.Overflow;
			}

			if (!CheckMethod.RegularExpression(outAWSEC2InstanceID, c_Pattern_EC2InstanceID, false)) {
				if (!CheckMethod.RegularExpression(outAWSEC2InstanceID, c_Pattern_EC2InstanceID_Old, false)) {
					return CheckResultCode.FormatError;
				}
			}

			return CheckResultCode.OK;
		}

		/// <summary>説明</summary>
		public static String Description {
			get {
				return ResourceDescription.GetMessage("Description_AWSEC2InstanceID");
			}
		}

	}
}
