/*
 * Validates an access key typed as text. Check trims and upper-cases the input into the out value,
 * then returns the first rule that fails, in order: empty, too long, not single-byte, control
 * characters; otherwise it returns OK. Description supplies the matching help text from resources.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_AWSAccessKey
	{
		//	共通エラーの種類を定義
		public enum CheckResultCode
		{
			OK		 					= 0,
			Empty 						= 100,
			Overflow					= 200,
			FormatError					= 300
		}
	
		public static CheckResultCode Check( string inAWSAccessKey, out string outAWSAccessKey )
		{
			if ( inAWSAccessKey == null )
			{
				outAWSAccessKey = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outAWSAccessKey = inAWSAccessKey.Trim().ToUpper();

			//	必須チェック
			if ( outAWSAccessKey.Length == 0 )
				return CheckResultCode.Empty;

			//	オーバーチェック
			if (CheckMethod.AllowedStringLength(outAWSAccessKey) > 20)
				return CheckResultCode.Overflow;

			//	必須半角チェック
			byte[] bytes = ConvertMethod.String2UTF8Byte( inAWSAccessKey );
			// This compares the raw input's length with its byte count, so a string passes only if
			// each character yields one byte. Characters that Trim removed from the out value
			// still count here.
			if ( inAWSAccessKey.Length != bytes.Length )
				return CheckResultCode.FormatError;

			//	フォーマットチェック
			if ( CheckMethod.Include_ControlChar( outAWSAccessKey ) )
				return CheckResultCode.FormatError;

			return CheckResultCode.OK;
		}

		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_AWSAccessKey",new string[] {});}
		}
	}
}
