using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// ステップコード
	/// </summary>
	public class Code_LB4StepCD
	{
		/// <summary>
		/// A step code starts with A to Z and then has up to 31 more digits, capital letters or
		/// underscores.
		/// </summary>
		private const string c_Pattern_LB4StepCD = "^[A-Z]([0-9]|[A-Z]|_){0,31}$";

		/// <summary>
		/// ステップコードのチェック（コード値）
		/// </summary>
		/// <param name="inLB4StepCD">チェックするステップコードをそのまま渡す</param>
		/// <param name="outLB4StepCD">文字を補正して返す</param>
		public static CheckResultCode Check(string inLB4StepCD, out string outLB4StepCD)
		{
			if (null == inLB4StepCD) {
				outLB4StepCD = string.Empty;
				return CheckResultCode.Empty;
			}

			// Codes are upper-cased before checking, so mixed-case input is stored in capitals.
			outLB4StepCD = inLB4StepCD.Trim().ToUpper();

			if (outLB4StepCD.Length == 0) return CheckResultCode.Empty;

			// 文字長さチェック
			if (CheckMethod.AllowedStringLength(outLB4StepCD) > 32) return CheckResultCode.Overflow;

			// 書式チェック
			if (!CheckMethod.RegularExpression(outLB4StepCD, c_Pattern_LB4StepCD, true)) return CheckResultCode.FormatError;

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
		}

		/// <summary>
		/// 説明
		/// </summary>
		public static string Description { get { return ResourceDescription.GetMessage("Description_LB4StepCD"); } }
	}
}
