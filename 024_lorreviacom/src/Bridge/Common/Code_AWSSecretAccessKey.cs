/*
 * Validates a secret access key. Check trims it into the out value, keeping its case. It returns
 * Empty, Overflow beyond 40 by AllowedStringLength, or FormatError for multi-byte or control
 * characters.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_AWSSecretAccessKey
	{
		//	共通エラーの種類を定義
		public enum CheckResultCode
		{
			OK		 					= 0,
			Empty 						= 100,
			Overflow					= 200,
			FormatError					= 300
		}
	
		public static CheckResultCode Check( string inAWSSecretAccessKey, out string outAWSSecretAccessKey )
		{
			if ( inAWSSecretAccessKey == null )
			{
				outAWSSecretAccessKey = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outAWSSecretAccessKey = inAWSSecretAccessKey.Trim();

			//	必須チェック
			if ( outAWSSecretAccessKey.Length == 0 )
				return CheckResultCode.Empty;

			//	オーバーチェック
			if (CheckMethod.AllowedStringLength(outAWSSecretAccessKey) > 40)
				return CheckResultCode.Overflow;

			//	必須半角チェック
			byte[] bytes = ConvertMethod.String2UTF8Byte( inAWSSecretAccessKey );
			// This checks the untrimmed input, whose length matches its byte count only when each
			// character yields one byte. Any multi-byte character fails, including a full-width
			// space that Trim dropped from the ends.
			if ( inAWSSecretAccessKey.Length != bytes.Length )
				return CheckResultCode.FormatError;

			//	フォーマットチェック
			if ( CheckMethod.Include_ControlChar( outAWSSecretAccessKey ) )
				return CheckResultCode.FormatError;

			return CheckResultCode.OK;
		}

		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_AWSSecretAccessKey",new string[] {});}
		}
	}
}
