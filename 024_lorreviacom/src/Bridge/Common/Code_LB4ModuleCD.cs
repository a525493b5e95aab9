using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// モジュールコード
	/// </summary>
	public class Code_LB4ModuleCD
	{
		/// <summary>
		/// A module code starts with A to Z and then has up to 31 more digits, capital letters or
		/// underscores.
		/// </summary>
		private const string c_Pattern_LB4ModuleCD = "^[A-Z]([0-9]|[A-Z]|_){0,31}$";

		/// <summary>
		/// モジュールコードのチェック（コード値）
		/// </summary>
		/// <param name="inLB4ModuleCD">チェックするモジュールコードをそのまま渡す</param>
		/// <param name="outLB4ModuleCD">文字を補正して返す</param>
		public static CheckResultCode Check(string inLB4ModuleCD, out string outLB4ModuleCD)
		{
			if (null == inLB4ModuleCD) {
				outLB4ModuleCD = string.Empty;
				return CheckResultCode.Empty;
			}

			// Codes are upper-cased before checking, so "job_1" is accepted and stored as "JOB_1".
			outLB4ModuleCD = inLB4ModuleCD.Trim().ToUpper();

			if (outLB4ModuleCD.Length == 0) return CheckResultCode.Empty;

			// 文字長さチェック
			if (CheckMethod.AllowedStringLength(outLB4ModuleCD) > 32) return CheckResultCode.Overflow;

			// 書式チェック
			if (!CheckMethod.RegularExpression(outLB4ModuleCD, c_Pattern_LB4ModuleCD, true)) return CheckResultCode.FormatError;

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
		public static string Description { get { return ResourceDescription.GetMessage("Description_LB4ModuleCD"); } }
	}
}
