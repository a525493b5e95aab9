/*
 * Validates an application name as free text. Check trims it, keeping case, and returns Empty, or
 * Overflow when AllowedStringLength exceeds 40. It returns FormatError when IsAllowedString
 * rejects the value or it contains a control character.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_ApplicationName
	{
		//	共通エラーの種類を定義
		public enum CheckResultCode
		{
			OK		 					= 0,
			Empty 						= 100,
			Overflow					= 200,
			FormatError					= 300
		}
	
		public static CheckResultCode Check( string inApplicationName, out string outApplicationName )
		{
			if ( inApplicationName == null )
			{
				outApplicationName = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outApplicationName = inApplicationName.Trim();

			//	必須チェック
			if ( outApplicationName.Length == 0 )
				return CheckResultCode.Empty;

			//	オーバーチェック
			if (CheckMethod.AllowedStringLength(outApplicationName) > 40)
				return CheckResultCode.Overflow;

			//	フォーマットチェック
			if (!CheckMethod.IsAllowedString(outApplicationName))
				return CheckResultCode.FormatError;

			//	フォーマットチェック
			if ( CheckMethod.Include_ControlChar( outApplicationName ) )
				return CheckResultCode.FormatError;

			// OK is reached only after all four checks pass. The trimmed value is in the out
			// parameter for the caller to use.
			return CheckResultCode.OK;
		}

		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_ApplicationName",new string[] {});}
		}
	}
}
