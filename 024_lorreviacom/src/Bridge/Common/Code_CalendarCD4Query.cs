/*
 * Checks a calendar code for queries, where it may be left out. Null or blank input returns OK
 * with an empty out value. Any other value is trimmed, upper-cased and held to the same
 * 20-character and pattern rules.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_CalendarCD4Query
	{
		//	共通エラーの種類を定義
		public enum CheckResultCode
		{
			/// <summary>
			/// No Empty member exists because this check never reports a missing value.
			/// </summary>
			OK		 					= 0,
			Overflow					= 200,
			FormatError					= 300
		}
	
		private const string c_Pattern_CalendarCD = "^([0-9]|[a-z]|_){1,20}$";
		public static CheckResultCode Check( string inCalendarCD, out string outCalendarCD )
		{
			if ( inCalendarCD == null )
			{
				outCalendarCD = string.Empty;
				// Null is treated as an absent value and passes.
				return CheckResultCode.OK;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outCalendarCD = inCalendarCD.Trim().ToUpper();

			//	必須チェック
			if ( outCalendarCD.Length == 0 )
				return CheckResultCode.OK;

			//	オーバーチェック
			if (CheckMethod.AllowedStringLength(outCalendarCD) > 20)
				return CheckResultCode.Overflow;

			//	フォーマットチェック
			if (!CheckMethod.RegularExpression(outCalendarCD, c_Pattern_CalendarCD, true))
				return CheckResultCode.FormatError;

			//	OK	
			return CheckResultCode.OK;
		}

		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_CalendarCD4Query",new string[] {});}
		}
	}
}
