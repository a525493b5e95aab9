/*
 * Checks a class code for queries, where it may be left out. Null or blank input is accepted as OK
 * with an empty out value. Any other value must meet the class code length and pattern rules.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_ClassCD4Query
	{
		//	共通エラーの種類を定義
		public enum CheckResultCode
		{
			/// <summary>
			/// Lacks an Empty member since emptiness is never an error in this check.
			/// </summary>
			OK		 					= 0,
			Overflow					= 200,
			FormatError					= 300
		}
	
		private const string c_Pattern_ClassCD = "^[A-Z]([0-9]|[A-Z]|_){0,31}$";
		public static CheckResultCode Check( string inClassCD, out string outClassCD )
		{
			if ( inClassCD == null )
			{
				outClassCD = string.Empty;
				return CheckResultCode.OK;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outClassCD = inClassCD.Trim().ToUpper();

			//	必須チェック
			if ( outClassCD.Length == 0 )
				return CheckResultCode.OK;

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
			get {return ResourceDescription.GetMessage("Description_ClassCD4Query",new string[] {});}
		}
	}
}
