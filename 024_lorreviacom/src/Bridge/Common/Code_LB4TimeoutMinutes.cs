namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// タイムアウト時間（分）
	/// </summary>
	public class Code_LB4TimeoutMinutes
	{
		/// <summary>
		/// タイムアウト時間（分）のチェック
		/// </summary>
		/// <param name="inTimeoutMinutesString">チェックする構文解析前の文字列</param>
		/// <param name="outTimeMinutes">構文解析後の値</param>
		public static CheckResultCode Check(string inTimeoutMinutesString, out int outTimeMinutes)
		{
			// An empty string is Empty, but whitespace-only text reaches int.TryParse and comes
			// back as FormatError.
			if (string.IsNullOrEmpty(inTimeoutMinutesString)) {
				outTimeMinutes = 0;
				return CheckResultCode.Empty;
			}

			if (!int.TryParse(inTimeoutMinutesString, out outTimeMinutes)) return CheckResultCode.FormatError;

			// The parsed value goes through the integer overload, so both paths apply the same
			// range and step rules.
			return Check(outTimeMinutes, out outTimeMinutes);
		}

		/// <summary>
		/// タイムアウト時間（分）のチェック
		/// </summary>
		/// <param name="inTimeoutMinutes">チェックする分単位の実数</param>
		/// <param name="outTimeMinutes">チェックによって、適切な範囲に補正された分単位の実数</param>
		public static CheckResultCode Check(int inTimeoutMinutes, out int outTimeMinutes)
		{
			// The out value is always the input unchanged; nothing is clamped or rounded here.
			outTimeMinutes = inTimeoutMinutes;

			// Valid values are multiples of 5 from 5 to 1440, for example 5, 60 or 1440; 7, 0 and
			// 1445 are InvalidValue.
			if (inTimeoutMinutes < 5) return CheckResultCode.InvalidValue;
			if ((inTimeoutMinutes / 5 * 5) != inTimeoutMinutes) return CheckResultCode.InvalidValue;
			if (inTimeoutMinutes > 1440) return CheckResultCode.InvalidValue;

			return CheckResultCode.OK;
		}

		/// <summary>
		/// エラーコード
		/// </summary>
		public enum CheckResultCode
		{
			/// <summary>
			/// 正常
			/// </summary>
			OK = 0,
			/// <summary>
			/// 未入力
			/// </summary>
			Empty = 100,
			/// <summary>
			/// 無効な値（5分刻みになっていない、5～1440の範囲にない、等）
			/// </summary>
			InvalidValue = 200,
			/// <summary>
			/// 書式エラー（数値以外）
			/// </summary>
			FormatError = 300,
		}

		/// <summary>
		/// 説明
		/// </summary>
		public static string Description { get { return ResourceDescription.GetMessage("Description_LB4TimeoutMinutes"); } }
	}
}
