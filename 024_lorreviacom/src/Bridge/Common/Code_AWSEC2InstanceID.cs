/*
 * Validates an instance ID. Check trims and lower-cases the input and rejects more than 19
 * characters as Overflow. It accepts the value only if it matches either the 17-hex-digit or the
 * 8-hex-digit form.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_AWSEC2InstanceID
	{

		//	共通エラーの種類を定義
		public enum CheckResultCode
		{
			OK							= 0,
			Empty						= 100,
			Overflow					= 200,
			FormatError					= 300

		}
	
		/// <summary>
		/// Both patterns require "i-" plus an exact count of hex digits, so valid lengths are 10
		/// and 19, the latter equal to the overflow limit.
		/// </summary>
		private const string c_Pattern_EC2InstanceID_Old = "^i-[0-9a-f]{8,8}$";
		private const string c_Pattern_EC2InstanceID     = "^i-[0-9a-f]{17,17}$";
		/// <summary>
		/// Lower-casing first means "I-0ABC1234" is accepted as "i-0abc1234".
		/// </summary>
		public static CheckResultCode Check( string inAWSEC2InstanceID, out string outAWSEC2InstanceID )
		{
			if ( inAWSEC2InstanceID == null )
			{
				outAWSEC2InstanceID = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outAWSEC2InstanceID = inAWSEC2InstanceID.Trim().ToLower();

			//	必須チェック
			if ( outAWSEC2InstanceID.Length == 0 )
				return CheckResultCode.Empty;

			//	オーバーチェック
			if (outAWSEC2InstanceID.Length > 19)
				return CheckResultCode.Overflow;

			//	フォーマットチェック
			if (!CheckMethod.RegularExpression(outAWSEC2InstanceID, c_Pattern_EC2InstanceID, false) &&
				!CheckMethod.RegularExpression(outAWSEC2InstanceID, c_Pattern_EC2InstanceID_Old, false))
				return CheckResultCode.FormatError;

			//	OK	
			return CheckResultCode.OK;
		}

		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_AWSEC2InstanceID",new string[] {});}
		}
	}
}
