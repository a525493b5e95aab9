/*
 * Validates a class name as free text. Check trims it, then returns Empty, or Overflow over 40 by
 * AllowedStringLength. It returns FormatError when IsAllowedString refuses the value or it
 * contains a control character.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_ClassName
	{
		//	共通エラーの種類を定義
		public enum CheckResultCode
		{
			OK		 					= 0,
			Empty 						= 100,
			Overflow					= 200,
			FormatError					= 300
		}
	
		public static CheckResultCode Check( string inClassName, out string outClassName )
		{
			if ( inClassName == null )
			{
				outClassName = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outClassName = inClassName.Trim();

			//	必須チェック
			if ( outClassName.Length == 0 )
				return CheckResultCode.Empty;

			//	オーバーチェック
			if (CheckMethod.AllowedStringLength(outClassName) > 40)
				return CheckResultCode.Overflow;

			//	フォーマットチェック
			if (!CheckMethod.IsAllowedString(outClassName))
				return CheckResultCode.FormatError;

			//	フォーマットチェック
			if ( CheckMethod.Include_ControlChar( outClassName ) )
				return CheckResultCode.FormatError;

			return CheckResultCode.OK;
		}

		/// <summary>
		/// Returns the help text stored under the Description_ClassName resource key, with no
		/// arguments to insert.
		/// </summary>
		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_ClassName",new string[] {});}
		}
	}
}
