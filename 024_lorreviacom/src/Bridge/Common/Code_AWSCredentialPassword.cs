/*
 * Validates a credential password against a fixed character policy. Check trims it into the out
 * value and returns Empty or Overflow first, then FormatError unless the whole string matches
 * c_Pattern. Description fills the help text with the same symbol list the pattern allows.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_AWSCredentialPassword
	{
		//	共通エラーの種類を定義
		public enum CheckResultCode
		{
			OK		 					= 0,
			Empty 						= 100,
			Overflow					= 200,
			FormatError					= 300

		}

		//	パスワードポリシー
		private const string c_Pattern_AWSCredentialPassword = @"^[-+_*=@\[\]^{}()$!%&#<>?:;/\|\.a-z0-9]{1,50}$";

		public static CheckResultCode Check( string inAWSCredentialPassword, out string outAWSCredentialPassword )
		{
			if ( inAWSCredentialPassword == null )
			{
				outAWSCredentialPassword = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outAWSCredentialPassword = inAWSCredentialPassword.Trim();

			//	必須チェック
			if ( outAWSCredentialPassword.Length == 0 )
				return CheckResultCode.Empty;

			//	オーバーチェック
			if (CheckMethod.AllowedStringLength(outAWSCredentialPassword) > 50)
				return CheckResultCode.Overflow;

			//	フォーマットチェック
			if (!CheckMethod.RegularExpression(outAWSCredentialPassword, c_Pattern_AWSCredentialPassword, true))
				return CheckResultCode.FormatError;

			//	OK	
			return CheckResultCode.OK;
		}

		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_AWSCredentialPassword",new string[] {@"-+_*=@[]^{}()$!%&#<>?:;/|."});}
		}

	}
}
