/*
 * Validates a region system name. Check lower-cases and trims the input and returns Empty, or
 * Overflow above 20 characters. It then returns FormatError unless the value consists only of
 * digits, lower-case letters and hyphens.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_AWSRegionSystemName
	{
		//	共通エラーの種類を定義
		public enum CheckResultCode
		{
			OK		 					= 0,
			Empty 						= 100,
			Overflow					= 200,
			FormatError					= 300
		}
	
		/// <summary>
		/// The pattern itself allows up to 40 characters, but the length check before it rejects
		/// anything over 20, so 20 is the effective limit.
		/// </summary>
		private const string c_Pattern_RegionSystemName = "^[-0-9a-z]{1,40}$";

		public static CheckResultCode Check( string inAWSRegionSystemName, out string outAWSRegionSystemName )
		{
			if ( inAWSRegionSystemName == null )
			{
				outAWSRegionSystemName = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outAWSRegionSystemName = inAWSRegionSystemName.ToLower().Trim();

			//	必須チェック
			if ( outAWSRegionSystemName.Length == 0 )
				return CheckResultCode.Empty;

			//	オーバーチェック
			if (outAWSRegionSystemName.Length > 20)
				return CheckResultCode.Overflow;

			//	フォーマットチェック
			if (!CheckMethod.RegularExpression(outAWSRegionSystemName, c_Pattern_RegionSystemName, false))
				return CheckResultCode.FormatError;

			//	OK	
			return CheckResultCode.OK;
		}

		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_AWSRegionSystemName",new string[] {});}
		}
	}
}
