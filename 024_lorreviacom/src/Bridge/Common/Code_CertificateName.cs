/*
 * Validates a certificate name. Check trims the input into the out value, then returns Empty, or
 * Overflow past 40 by AllowedStringLength. It returns FormatError if IsAllowedString fails or
 * control characters remain.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_CertificateName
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
		/// Same rules as the AWS certificate name check except the limit, which is 40 here against
		/// 50 there.
		/// </summary>
		public static CheckResultCode Check( string inCertificateName, out string outCertificateName )
		{
			// Null gives Empty, like blank input.
			if ( inCertificateName == null )
			{
				outCertificateName = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outCertificateName = inCertificateName.Trim();

			//	必須チェック
			if ( outCertificateName.Length == 0 )
				return CheckResultCode.Empty;

			//	オーバーチェック
			if (CheckMethod.AllowedStringLength(outCertificateName) > 40)
				return CheckResultCode.Overflow;

			//	フォーマットチェック
			if (!CheckMethod.IsAllowedString(outCertificateName))
				return CheckResultCode.FormatError;

			//	フォーマットチェック
			if ( CheckMethod.Include_ControlChar( outCertificateName ) )
				return CheckResultCode.FormatError;

			return CheckResultCode.OK;
		}

		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_CertificateName",new string[] {});}
		}
	}
}
