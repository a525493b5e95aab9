/*
 * Validates an application code. Check trims and upper-cases the input, then returns Empty, or
 * Overflow above 32. It returns FormatError unless the value is a letter followed by letters,
 * digits or underscores.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_ApplicationCD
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
		/// One leading letter plus up to 31 more characters gives the same limit of 32 as the
		/// length check. "app_1" becomes "APP_1" and matches, while "1APP" does not.
		/// </summary>
		private const string c_Pattern_ApplicationCD = "^[A-Z]([0-9]|[A-Z]|_){0,31}$";
		public static CheckResultCode Check( string inApplicationCD, out string outApplicationCD )
		{
			if ( inApplicationCD == null )
			{
				outApplicationCD = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outApplicationCD = inApplicationCD.Trim().ToUpper();

			//	必須チェック
			if ( outApplicationCD.Length == 0 )
				return CheckResultCode.Empty;

			//	オーバーチェック
			if (CheckMethod.AllowedStringLength(outApplicationCD) > 32)
				return CheckResultCode.Overflow;

			//	フォーマットチェック
			if (!CheckMethod.RegularExpression(outApplicationCD, c_Pattern_ApplicationCD, true))
				return CheckResultCode.FormatError;

			//	OK	
			return CheckResultCode.OK;
		}

		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_ApplicationCD",new string[] {});}
		}

	}
}
