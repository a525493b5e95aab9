using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// タスクコード
	/// </summary>
	public class Code_LB4TaskCD
	{
		/// <summary>
		/// A task code starts with A to Z and then has up to 31 more digits, capital letters or
		/// underscores.
		/// </summary>
		private const string c_Pattern_LB4TaskCD = "^[A-Z]([0-9]|[A-Z]|_){0,31}$";

		/// <summary>
		/// タスクコードのチェック（コード値）
		/// </summary>
		/// <param name="inLB4TaskCD">チェックするタスクコードをそのまま渡す</param>
		/// <param name="outLB4TaskCD">文字を補正して返す</param>
		public static CheckResultCode Check(string inLB4TaskCD, out string outLB4TaskCD)
		{
			if (null == inLB4TaskCD) {
				outLB4TaskCD = string.Empty;
				return CheckResultCode.Empty;
			}

			// Upper-casing before the reserved-word test means "dummy" in any case is caught.
			outLB4TaskCD = inLB4TaskCD.Trim().ToUpper();

			if(outLB4TaskCD.Length == 0) return CheckResultCode.Empty;

			// 文字長さチェック
			if (CheckMethod.AllowedStringLength(outLB4TaskCD) > 32) return CheckResultCode.Overflow;

			// 書式チェック
			if (!CheckMethod.RegularExpression(outLB4TaskCD, c_Pattern_LB4TaskCD, true)) return CheckResultCode.FormatError;

			// 予約語の使用不可
			if ("DUMMY" == outLB4TaskCD) return CheckResultCode.ReserveError;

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
			/// 桁数超過
			/// </summary>
			Overflow = 200,
			/// <summary>
			/// 書式エラー
			/// </summary>
			FormatError = 300,
			/// <summary>
			/// 予約語
			/// </summary>
			ReserveError = 400,
		}

		/// <summary>
		/// 説明
		/// </summary>
		public static string Description { get { return ResourceDescription.GetMessage("Description_LB4TaskCD"); } }
	}
}
