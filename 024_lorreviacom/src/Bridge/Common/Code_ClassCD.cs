/*
 * Validates a class code. Check trims and upper-cases it, then returns Empty, or Overflow above
 * 32. It returns FormatError unless the value is a letter followed by up to 31 letters, digits or
 * underscores.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_ClassCD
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
		/// Same pattern as the application code. " ab_2 " is trimmed and upper-cased to "AB_2",
		/// which matches.
		/// </summary>
		private const string c_Pattern_ClassCD = "^[A-Z]([0-9]|[A-Z]|_){0,31}$";
		public static CheckResultCode Check( string inClassCD, out string outClassCD )
		{
			if ( inClassCD == null )
			{
				outClassCD = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outClassCD = inClassCD.Trim().ToUpper();

			//	必須チェック
			if ( outClassCD.Length == 0 )
				return CheckResultCode.Empty;

			//	オーバーチェック
			if (CheckMethod.AllowedStringLength(outClassCD) > 32)
				return CheckResultCode.Overflow;

			//	フォーマットチェック
			if (!CheckMethod.RegularExpression(outClassCD, c_Pattern_ClassCD, true))
				return CheckResultCode.FormatError;

			//	OK	
			return CheckResultCode.OK;
		}

		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_ClassCD",new string[] {});}
		}
	}
}
