using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// 一時停止時間（5分単位）　チェック
	/// </summary>
	public class Code_LB4PauseSettingTimeMinutes
	{
		/// <summary>チェック結果コード</summary>
		public enum CheckResultCode
		{
			/// <summary>OK</summary>
			OK = 0,
			/// <summary>入力無し</summary>
			Empty = 100,
			/// <summary>不正な値</summary>
			InvalidValue = 200,
			/// <summary>フォーマットエラー</summary>
			FormatError = 300,

		}

		/// <summary>
		/// 一時停止時間　チェック
		/// </summary>
		/// <param name="inTimeoutMinutesString">一時停止時間 または、保留検知時間 ※値の指定は5分単位で入力してください。設定範囲は5分～ 7200分(120時間）</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(string inTimeoutMinutesString, out Int32 outTimeMinutes)
		{
			// Unlike the start wait time, an empty pause time is an error and not 0.
			if (String.IsNullOrEmpty(inTimeoutMinutesString))
			{
				outTimeMinutes = 0;
				return (Code_LB4PauseSettingTimeMinutes.CheckResultCode.Empty);			// 入力無し
			}

			// The string is not trimmed before parsing, so " 10" follows TryParse's default
			// whitespace rules.
			if (Int32.TryParse(inTimeoutMinutesString, out outTimeMinutes) == false)
				return (Code_LB4PauseSettingTimeMinutes.CheckResultCode.FormatError);	// フォーマットエラー

			return (Code_LB4PauseSettingTimeMinutes.Check(outTimeMinutes, out outTimeMinutes));
		}

		/// <summary>
		/// 一時停止時間　チェック
		/// </summary>
		/// <param name="inTimeoutMinutes">一時停止時間 または、保留検知時間 ※値の指定は5分単位で入力してください。設定範囲は5分～ 7200分(120時間）</param>
		/// <returns>チェック結果コード</returns>
		public static CheckResultCode Check(int inTimeoutMinutes, out Int32 outTimeMinutes)
		{
			// The value is copied out before any check, so a rejected value is still returned.
			outTimeMinutes = inTimeoutMinutes;

			// 値の指定は5分単位で入力してください。設定範囲は5分～ 7200分(120時間）
			if (inTimeoutMinutes < 5)
				return (Code_LB4PauseSettingTimeMinutes.CheckResultCode.InvalidValue);			// 不正な値

			// Integer division drops any remainder, so only multiples of 5 are unchanged. 12/5*5 =
			// 10, which differs from 12, so 12 is rejected; 15 passes.
			if (inTimeoutMinutes / 5 * 5 != inTimeoutMinutes)
				return (Code_LB4PauseSettingTimeMinutes.CheckResultCode.InvalidValue);			// 不正な値

			// 7200 minutes is 120 hours and is included. The accepted values are 5, 10, and so on
			// up to 7200.
			if (inTimeoutMinutes > 7200)
				return (Code_LB4PauseSettingTimeMinutes.CheckResultCode.InvalidValue);			// 不正な値

			return (Code_LB4PauseSettingTimeMinutes.CheckResultCode.OK);
		}

		/// <summary>
		///　検索フォーム用説明文を返す
		/// </summary>
		public static string Description
		{ get { return (ResourceDescription.GetMessage("Description_LB4PauseSettingTimeMinutes")); } }
	}
}
