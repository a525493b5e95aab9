/*
 * Validates a directory ID. Check trims it into the out value and returns Empty, or Overflow above
 * 128. It then returns FormatError unless every character is single-byte and none is a control
 * character.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_AzureDirectoryID
	{
		//	共通エラーの種類を定義
		public enum CheckResultCode
		{
			OK							= 0,
			Empty						= 100,
			Overflow					= 200,
			FormatError					= 300

		}
	
		public static CheckResultCode Check( string inAzureDirectoryID, out string outAzureDirectoryID )
		{
			if ( inAzureDirectoryID == null )
			{
				outAzureDirectoryID = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outAzureDirectoryID = inAzureDirectoryID.Trim();

			//	必須チェック
			if ( outAzureDirectoryID.Length == 0 )
				return CheckResultCode.Empty;

			//	オーバーチェック
			if (CheckMethod.AllowedStringLength(outAzureDirectoryID) > 128)
				return CheckResultCode.Overflow;

			//	必須半角チェック
			byte[] bytes = ConvertMethod.String2UTF8Byte( inAzureDirectoryID );
			// Length is compared with the byte count of the raw input rather than the trimmed
			// value. The two are equal only when each character produces one byte.
			if ( inAzureDirectoryID.Length != bytes.Length )
				return CheckResultCode.FormatError;

			//	フォーマットチェック
			if ( CheckMethod.Include_ControlChar( outAzureDirectoryID ) )
				return CheckResultCode.FormatError;

			return CheckResultCode.OK;
		}

		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_AzureDirectoryID",new string[] {});}
		}
	}
}
