/*
 * Validates a calendar code. Check trims and upper-cases it, then returns Empty, Overflow above
 * 20, or FormatError unless it matches c_Pattern_CalendarCD. Description reads the help text from
 * resources.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_CalendarCD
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
		/// Letters, digits and underscores, 1 to 20 characters long, matching the overflow limit. A
		/// hyphen, as in "CAL-1", is not in the class.
		/// </summary>
		private const string c_Pattern_CalendarCD = "^([0-9]|[a-z]|_){1,20}$";
		public static CheckResultCode Check( string inCalendarCD, out string outCalendarCD )
		{
			if ( inCalendarCD == null )
			{
				outCalendarCD = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outCalendarCD = inCalendarCD.Trim().ToUpper();

			//	必須チェック
			if ( outCalendarCD.Length == 0 )
				return CheckResultCode.Empty;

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
			get {return ResourceDescription.GetMessage("Description_CalendarCD",new string[] {});}
		}

	}
}
