namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// 構成変数値
	/// </summary>
	public class Code_LB4Variable_Value
	{
		/// <summary>
		/// 構成変数値のチェック（コード値）
		/// </summary>
		/// <param name="inLB4Variable_Value">チェックする構成変数値</param>
		/// <param name="outLB4Variable_Value">内容補正した構成変数値</param>
		public static CheckResultCode Check(string inLB4Variable_Value, out string outLB4Variable_Value)
		{
			// A null value counts as OK with an empty output; this field may be left blank.
			if (null == inLB4Variable_Value) {
				outLB4Variable_Value = string.Empty;
				return CheckResultCode.OK;
			}

			// The value is kept exactly as given, with no trimming, so leading and trailing spaces
			// are stored.
			outLB4Variable_Value = inLB4Variable_Value;

			// 文字長さチェック
			if (CheckMethod.AllowedStringLength(outLB4Variable_Value) > 1024) return CheckResultCode.Overflow;

			// 使用可能な文字列であるか？
			if (!CheckMethod.IsAllowedString(outLB4Variable_Value)) return CheckResultCode.FormatError;

			// あってはならない文字列である
			if (CheckMethod.Include_ControlChar(outLB4Variable_Value)) return CheckResultCode.FormatError;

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
			/// 桁数超過
			/// </summary>
			Overflow = 200,
			/// <summary>
			/// 書式エラー
			/// </summary>
			FormatError = 300,
		}

		/// <summary>
		/// 説明
		/// </summary>
		public static string Description { get { return ResourceDescription.GetMessage("Description_LB4Variable_Value"); } }
	}
}
