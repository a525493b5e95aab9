/*
 * Checks an application code for query input. Null or blank input returns OK with an empty out
 * value, so the field may be left out. A non-blank value must meet the same length and pattern
 * rules as a full application code.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_ApplicationCD4Query
	{
		//	共通エラーの種類を定義
		public enum CheckResultCode
		{
			/// <summary>
			/// There is no Empty member, since an empty value is not an error here.
			/// </summary>
			OK		 					= 0,
			Overflow					= 200,
			FormatError					= 300
		}
	
		private const string c_Pattern_ApplicationCD = "^[A-Z]([0-9]|[A-Z]|_){0,31}$";
		public static CheckResultCode Check( string inApplicationCD, out string outApplicationCD )
		{
			if ( inApplicationCD == null )
			{
				outApplicationCD = string.Empty;
				return CheckResultCode.OK;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outApplicationCD = inApplicationCD.Trim().ToUpper();

			//	必須チェック
			if ( outApplicationCD.Length == 0 )
				return CheckResultCode.OK;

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
			get {return ResourceDescription.GetMessage("Description_ApplicationCD4Query",new string[] {});}
		}

	}
}
