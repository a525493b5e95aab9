/*
 * Validates a calendar name as free text. Check trims it, keeping case, and returns Empty, or
 * Overflow above 30 by AllowedStringLength. It returns FormatError if IsAllowedString rejects the
 * value or a control character is present.
 */
using System;
using System.Web.UI;
namespace lorrevia.com.Bridge.Common
{
	public class Code_CalendarName
	{
		//	共通エラーの種類を定義
		public enum CheckResultCode
		{
			OK		 					= 0,
			Empty 						= 100,
			Overflow					= 200,
			FormatError					= 300
		}
	
		public static CheckResultCode Check( string inCalendarName, out string outCalendarName )
		{
			if ( inCalendarName == null )
			{
				outCalendarName = string.Empty;
				return CheckResultCode.Empty;
			}

			//	半角、全角の「空白、タブ、改行」文字を除去
			outCalendarName = inCalendarName.Trim();

			//	必須チェック
			if ( outCalendarName.Length == 0 )
				return CheckResultCode.Empty;

			//	オーバーチェック
			if (CheckMethod.AllowedStringLength(outCalendarName) > 30)
				return CheckResultCode.Overflow;

			//	フォーマットチェック
			if (!CheckMethod.IsAllowedString(outCalendarName))
				return CheckResultCode.FormatError;

			//	フォーマットチェック
			if ( CheckMethod.Include_ControlChar( outCalendarName ) )
				return CheckResultCode.FormatError;

			// The checks run in a fixed order, so a name that is both too long and contains bad
			// characters reports Overflow.
			return CheckResultCode.OK;
		}

		public static string Description
		{
			//	説明文を返す
			get {return ResourceDescription.GetMessage("Description_CalendarName",new string[] {});}
		}
	}
}
