/*
 * Validates a client secret. Check trims it without changing case and returns Empty on null or
 * blank, or Overflow above 128. It returns FormatError for input that is not all single-byte or
 * that includes control characters.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_AzureClientSecret
	{
		//	共通エラーの種類を定義
		public enum CheckResultCode
		{
			OK							= 0,
			Empty						= 100,
			Overflow					= 200,
			FormatError					= 300

		}
	
		public static CheckResultCode Check( string inAzureClientSecret, out string outAzureClientSecret )
		{
			if ( inAzureClientSecret == null )
			{
				outAzureClientSecret = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outAzureClientSecret = inAzureClientSecret.Trim();

			//	必須チェック
			if ( outAzureClientSecret.Length == 0 )
				return CheckResultCode.Empty;

			//	オーバーチェック
			if (CheckMethod.AllowedStringLength(outAzureClientSecret) > 128)
				return CheckResultCode.Overflow;

			//	必須半角チェック
			byte[] bytes = ConvertMethod.String2UTF8Byte( inAzureClientSecret );
			// This is measured on the untrimmed input, so a full-width space at either end fails
			// here even after Trim has removed it from the out value.
			if ( inAzureClientSecret.Length != bytes.Length )
				return CheckResultCode.FormatError;

			//	フォーマットチェック
			if ( CheckMethod.Include_ControlChar( outAzureClientSecret ) )
				return CheckResultCode.FormatError;

			return CheckResultCode.OK;
		}

		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_AzureClientSecret",new string[] {});}
		}
	}
}
