/*
 * Validates a display name. Check trims it and returns Empty, then Overflow when the byte array of
 * the untrimmed input is longer than 64. It then returns FormatError if IsAllowedString rejects
 * the value or it has control characters.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_AzureDisplayName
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
		/// Because the limit counts bytes, not characters, text with multi-byte characters reaches
		/// it sooner. Surrounding spaces count too, since the raw input is measured.
		/// </summary>
		public static CheckResultCode Check( string inAzureDisplayName, out string outAzureDisplayName )
		{
			if ( inAzureDisplayName == null )
			{
				outAzureDisplayName = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outAzureDisplayName = inAzureDisplayName.Trim();

			//	必須チェック
			if ( outAzureDisplayName.Length == 0 )
				return CheckResultCode.Empty;

			//	オーバーチェック
			if (ConvertMethod.String2UTF8Byte(inAzureDisplayName).Length > 64)
				return CheckResultCode.Overflow;

			//	フォーマットチェック
			if (!CheckMethod.IsAllowedString(outAzureDisplayName))
				return CheckResultCode.FormatError;

			//	フォーマットチェック
			if ( CheckMethod.Include_ControlChar( outAzureDisplayName ) )
				return CheckResultCode.FormatError;

			return CheckResultCode.OK;
		}

		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_AzureDisplayName",new string[] {});}
		}
	}
}
