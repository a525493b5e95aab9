/*
 * Lowercases and trims a region name. Null or blank gives Empty, more than 20 characters gives
 * Overflow, and anything outside lowercase letters, digits and hyphens gives FormatError.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	public class Code_AWSRegionSystemName
	{
		public enum CheckResultCode : int
		{
			OK = 0,
			Empty = 100,						// 未入力
			Overflow = 200,						// 桁オーバー
			FormatError = 300,					// 書式不正（半角小文字、半角数字、ハイフン以外）
		}

		private const string c_Pattern_RegionSystemName  = @"^[-0-9a-z]{1,40}$";

		public static CheckResultCode Check(string inAWSRegionSystemName, out string outAWSRegionSystemName)
		{
			if (inAWSRegionSystemName == null) {
				outAWSRegionSystemName = string.Empty;
				return CheckResultCode.Empty;
			}

			// Lowercasing happens before trimming; " AP-Northeast-1 " becomes "ap-northeast-1".
			outAWSRegionSystemName = inAWSRegionSystemName.ToLower().Trim();
			if (outAWSRegionSystemName.Length == 0) {
				return CheckResultCode.Empty;
			}

			//
			// Check the overflow.
			//
			if (outAWSRegionSystemName.Length > 20) {
				return CheckResultCode.Overflow;
			}

			//
			// Check the format.
			//
			if (!CheckMethod.RegularExpression(outAWSRegionSystemName, c_Pattern_RegionSystemName, false)) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		public static string Description
		{
			get { return ResourceDescription.GetMessage("Description_AWSRegionSystemName"); }
		}
	}
}
