/*
 * Validates a credential password. Check trims it and returns Empty, Overflow above 50, or
 * FormatError unless it matches c_Pattern in full. Description hands the permitted symbols to the
 * resource message.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_AzureCredentialPassword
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
		private const string c_Pattern_AzureCredentialPassword = @"^[-+_*=@\[\]^{}()$!%&#<>?:;/\|\.a-z0-9]{1,50}$";

		public static CheckResultCode Check( string inAzureCredentialPassword, out string outAzureCredentialPassword )
		{
			if ( inAzureCredentialPassword == null )
			{
				outAzureCredentialPassword = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outAzureCredentialPassword = inAzureCredentialPassword.Trim();

			//	必須チェック
			if ( outAzureCredentialPassword.Length == 0 )
				return CheckResultCode.Empty;

			//	オーバーチェック
			if (CheckMethod.AllowedStringLength(outAzureCredentialPassword) > 50)
				return CheckResultCode.Overflow;

			//	フォーマットチェック
			if (!CheckMethod.RegularExpression(outAzureCredentialPassword, c_Pattern_AzureCredentialPassword, true))
				return CheckResultCode.FormatError;

			//	OK	
			return CheckResultCode.OK;
		}

		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_AzureCredentialPassword",new string[] {@"-+_*=@[]^{}()$!%&#<>?:;/|."});}
		}

	}
}
