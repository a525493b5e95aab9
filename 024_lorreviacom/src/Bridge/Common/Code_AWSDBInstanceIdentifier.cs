/*
 * Validates a database instance identifier. Check trims the input without changing case, then
 * applies the regex, trailing-hyphen and double-hyphen rules, each giving FormatError. Only after
 * those does it apply the 63-character limit, so an over-long string with a bad format reports
 * FormatError rather than Overflow.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_AWSDBInstanceIdentifier
	{

		//	共通エラーの種類を定義
		public enum CheckResultCode
		{
			OK							= 0,
			Empty						= 100,
			Overflow					= 200,
			FormatError					= 300

		}
	
		/// <summary>
		/// For example "db-1" passes, "db-" fails on the trailing hyphen, and "db--1" fails on the
		/// double hyphen. A leading digit, as in "1db", is refused by the regex.
		/// </summary>
		public static CheckResultCode Check( string inAWSDBInstanceIdentifier, out string outAWSDBInstanceIdentifier )
		{
			if ( inAWSDBInstanceIdentifier == null )
			{
				outAWSDBInstanceIdentifier = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outAWSDBInstanceIdentifier = inAWSDBInstanceIdentifier.Trim();

			//	必須チェック
			if ( outAWSDBInstanceIdentifier.Length == 0 )
				return CheckResultCode.Empty;

            //	フォーマットチェック
            /*
            Constraints:
				小文字である必要があります
				1~63 のalphanumeric 文字またはハイフンを含有することができます
				最初の文字はラテン文字である必要があります
				終わりにハイフンを含めることはできません
				または連続した2つのハイフンを命ずこができません
            */

            //	フォーマットチェック
            if (!CheckMethod.RegularExpression(outAWSDBInstanceIdentifier, "^[a-z][0-9a-z-]*$", true))
                return CheckResultCode.FormatError;

            //	フォーマットチェック
            if (outAWSDBInstanceIdentifier.EndsWith("-"))
                return CheckResultCode.FormatError;

            //	フォーマットチェック
            if (outAWSDBInstanceIdentifier.IndexOf("--") >= 0)
                return CheckResultCode.FormatError;

			//	オーバーチェック
			if (outAWSDBInstanceIdentifier.Length > 63)
				return CheckResultCode.Overflow;

			//	OK
			return CheckResultCode.OK;
		}

		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_AWSDBInstanceIdentifier",new string[] {});}
		}
		
	}
}
