/*
 * Validates an anonymous download password in the same shape as the other password checks: trim,
 * then Empty, Overflow above 50, and FormatError unless the whole string matches c_Pattern.
 * Description passes the allowed symbols into the resource message.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_AnonymousDownloadPassword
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
		private const string c_Pattern_AnonymosDownloadPassword = @"^[-+_*=@\[\]^{}()$!%&#<>?:;/\|\.a-z0-9]{1,50}$";

		public static CheckResultCode Check( string inAnonymosDownloadPassword, out string outAnonymosDownloadPassword )
		{
			if ( inAnonymosDownloadPassword == null )
			{
				outAnonymosDownloadPassword = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outAnonymosDownloadPassword = inAnonymosDownloadPassword.Trim();

			//	必須チェック
			if ( outAnonymosDownloadPassword.Length == 0 )
				return CheckResultCode.Empty;

			//	オーバーチェック
			if (CheckMethod.AllowedStringLength(outAnonymosDownloadPassword) > 50)
				return CheckResultCode.Overflow;

			//	フォーマットチェック
			if (!CheckMethod.RegularExpression(outAnonymosDownloadPassword, c_Pattern_AnonymosDownloadPassword, true))
				return CheckResultCode.FormatError;

			//	OK	
			return CheckResultCode.OK;
		}

		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_AnonymousDownloadPassword",new string[] {@"-+_*=@[]^{}()$!%&#<>?:;/|."});}
		}

	}
}
