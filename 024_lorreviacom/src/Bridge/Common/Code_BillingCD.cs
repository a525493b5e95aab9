/*
 * Validates a billing code. Check trims and upper-cases it and returns Empty, or Overflow when
 * AllowedStringLength exceeds 100. It returns FormatError unless the value matches
 * c_Pattern_BillingCD with the flag set to true.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_BillingCD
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
		/// Letters and digits only, 1 to 100 characters long, the same upper bound as the overflow
		/// check. Underscores and hyphens are outside the class.
		/// </summary>
		private const string c_Pattern_BillingCD = "^([0-9]|[a-z]){1,100}$";
		public static CheckResultCode Check( string inBillingCD, out string outBillingCD )
		{
			if ( inBillingCD == null )
			{
				outBillingCD = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outBillingCD = inBillingCD.Trim().ToUpper();

			//	必須チェック
			if ( outBillingCD.Length == 0 )
				return CheckResultCode.Empty;

			//	オーバーチェック
			if (CheckMethod.AllowedStringLength(outBillingCD) > 100)
				return CheckResultCode.Overflow;

			//	フォーマットチェック
			if (!CheckMethod.RegularExpression(outBillingCD, c_Pattern_BillingCD, true))
				return CheckResultCode.FormatError;

			//	OK	
			return CheckResultCode.OK;
		}

		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_BillingCD",new string[] {});}
		}

	}
}
