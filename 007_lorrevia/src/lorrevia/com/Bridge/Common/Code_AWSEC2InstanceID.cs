/*
 * Normalizes an instance ID by trimming and lowercasing it, then accepts it only in one of two
 * fixed-length forms. Null or blank gives Empty and more than 19 characters gives Overflow.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	public class Code_AWSEC2InstanceID
	{
		public enum CheckResultCode : int
		{
			OK = 0,
			Empty = 100,						// 未入力
			Overflow = 200,						// 桁オーバー
			FormatError = 300,					// 書式不正（半角英字小、半角数字小、ハイフン以外）
		}

		/// <summary>
		/// Both patterns are "i-" plus lowercase hex: 8 digits (10 characters) or 17 digits (19
		/// characters).
		/// </summary>
		private const string c_Pattern_EC2InstanceID_Old = @"^i-[0-9a-f]{8,8}$";
		private const string c_Pattern_EC2InstanceID = @"^i-[0-9a-f]{17,17}$";
	
		public static CheckResultCode Check(string inAWSEC2InstanceID, out string outAWSEC2InstanceID)
		{
			if (inAWSEC2InstanceID == null) {
				outAWSEC2InstanceID = string.Empty;
				return CheckResultCode.Empty;
			}

			outAWSEC2InstanceID = inAWSEC2InstanceID.Trim().ToLower();
			if (outAWSEC2InstanceID.Length == 0) {
				return CheckResultCode.Empty;
			}

			//
			// Check the overflow.
			//
			if (outAWSEC2InstanceID.Length > 19) {
				return CheckResultCode.Overflow;
			}

			//
			// Check the format.
			//
			if (   (!CheckMethod.RegularExpression(outAWSEC2InstanceID, c_Pattern_EC2InstanceID, false))
				&& (!CheckMethod.RegularExpression(outAWSEC2InstanceID, c_Pattern_EC2InstanceID_Old, false)) ) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		public static string Description
		{
			get { return ResourceDescription.GetMessage("Description_AWSEC2InstanceID"); }
		}
	}
}
