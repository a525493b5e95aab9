/*
 * Validates a start waiting time in minutes: the string overload treats null or empty as OK with
 * 0, trims and parses the rest, and passes the number to the int overload, which accepts 0 to 1440
 * inclusive and otherwise returns InvalidValue.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// 開始待ち時間（0～1440分）　チェック
	/// </summary>
	public class Code_LB4StartPendingTimeMinutes
	{
		/// <summary>チェック結果コード</summary>
		public enum CheckResultCode
		{
			/// <summary>OK</summary>
			OK = 0,
			/// <summary>不正な値</summary>
			InvalidValue = 200,
			/// <summary>フォーマットエラー</summary>
			FormatError = 300,

		}

		/// <summary>
		/// 開始待ち時間　チェック
		/// </summary>
		/// <param name="inStartPendingTimeMinutesString">開始待ち時間 ※値の指定は分単位まで設定可能、設定範囲は0分～1440分（一日）まで 空白はOK</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(string inStartPendingTimeMinutesString, out int outStartPendingTimeMinutes)
		{
			// Only null and zero-length text count as blank; a string of spaces reaches the parse,
			// trims to nothing and returns FormatError.
			if (String.IsNullOrEmpty(inStartPendingTimeMinutesString))
			{
				outStartPendingTimeMinutes = 0;
				return (Code_LB4StartPendingTimeMinutes.CheckResultCode.OK);			// 空白はOK
			}

			if (int.TryParse(inStartPendingTimeMinutesString.Trim(), out outStartPendingTimeMinutes) == false)
				return (Code_LB4StartPendingTimeMinutes.CheckResultCode.FormatError);

			return (Code_LB4StartPendingTimeMinutes.Check(outStartPendingTimeMinutes, out outStartPendingTimeMinutes));
		}

		/// <summary>
		/// 開始待ち時間　チェック
		/// </summary>
		/// <param name="inStartPendingTimeMinutes">開始待ち時間 ※値の指定は分単位まで設定可能、設定範囲は0分～1440分（一日）まで</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(int inStartPendingTimeMinutes, out int outStartPendingTimeMinutes)
		{
			// The out value is set before the range test, so a rejected value such as 1441 is
			// still returned to the caller.
			outStartPendingTimeMinutes = inStartPendingTimeMinutes;

			// 値の指定は分単位まで設定可能、設定範囲は0分～1440分（一日）まで
			if (inStartPendingTimeMinutes < 0)
				return (Code_LB4StartPendingTimeMinutes.CheckResultCode.InvalidValue);				// 不正な値

			// 1440 itself is accepted; 1441 is the first rejected value.
			if (inStartPendingTimeMinutes > 1440)
				return (Code_LB4StartPendingTimeMinutes.CheckResultCode.InvalidValue);				// 不正な値

			return (Code_LB4StartPendingTimeMinutes.CheckResultCode.OK);
		}

		/// <summary>
		///　検索フォーム用説明文を返す
		/// </summary>
		public static string Description
		{ get { return (ResourceDescription.GetMessage("Description_LB4StartPendingTimeMinutes")); } }
	}
}
