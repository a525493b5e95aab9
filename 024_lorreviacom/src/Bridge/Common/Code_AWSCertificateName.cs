/*
 * Checks a certificate name. Check trims the input into the out value without changing case. It
 * returns Empty, Overflow above 50 by CheckMethod.AllowedStringLength, or FormatError when
 * IsAllowedString refuses the value or it holds a control character.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_AWSCertificateName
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
		/// The out value is set on every path, as string.Empty for null, so callers can read it
		/// whatever code comes back.
		/// </summary>
		public static CheckResultCode Check( string inAWSCertificateName, out string outAWSCertificateName )
		{
			if ( inAWSCertificateName == null )
			{
				outAWSCertificateName = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outAWSCertificateName = inAWSCertificateName.Trim();

			//	必須チェック
			if ( outAWSCertificateName.Length == 0 )
				return CheckResultCode.Empty;

			//	オーバーチェック
			if (CheckMethod.AllowedStringLength(outAWSCertificateName) > 50)
				return CheckResultCode.Overflow;

			//	フォーマットチェック
			if (!CheckMethod.IsAllowedString(outAWSCertificateName))
				return CheckResultCode.FormatError;

			//	フォーマットチェック
			if ( CheckMethod.Include_ControlChar( outAWSCertificateName ) )
				return CheckResultCode.FormatError;

			return CheckResultCode.OK;
		}

		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_AWSCertificateName",new string[] {});}
		}
	}
}
