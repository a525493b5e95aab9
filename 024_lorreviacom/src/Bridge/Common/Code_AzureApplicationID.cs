/*
 * Validates an application ID. Check trims it and returns Empty, or Overflow above 128 by
 * AllowedStringLength. It then returns FormatError if any character is multi-byte or a control
 * character; no pattern restricts the content further.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_AzureApplicationID
	{
		//	共通エラーの種類を定義
		public enum CheckResultCode
		{
			OK							= 0,
			Empty						= 100,
			Overflow					= 200,
			FormatError					= 300

		}
	
		public static CheckResultCode Check( string inAzureApplicationID, out string outAzureApplicationID )
		{
			if ( inAzureApplicationID == null )
			{
				outAzureApplicationID = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outAzureApplicationID = inAzureApplicationID.Trim();

			//	必須チェック
			if ( outAzureApplicationID.Length == 0 )
				return CheckResultCode.Empty;

			//	オーバーチェック
			if (CheckMethod.AllowedStringLength(outAzureApplicationID) > 128)
				return CheckResultCode.Overflow;

			//	必須半角チェック
			byte[] bytes = ConvertMethod.String2UTF8Byte( inAzureApplicationID );
			// This uses the raw input: a string passes only when its byte count equals its length.
			// So "abc" passes, and any character taking more than one byte fails.
			if ( inAzureApplicationID.Length != bytes.Length )
				return CheckResultCode.FormatError;

			//	フォーマットチェック
			if ( CheckMethod.Include_ControlChar( outAzureApplicationID ) )
				return CheckResultCode.FormatError;

			return CheckResultCode.OK;
		}

		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_AzureApplicationID",new string[] {});}
		}
	}
}
