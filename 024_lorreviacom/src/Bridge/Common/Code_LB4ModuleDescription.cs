using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// モジュール説明
	/// </summary>
	public class Code_LB4ModuleDescription
	{
		/// <summary>
		/// モジュール説明のチェック（コード値）
		/// </summary>
		/// <param name="inLB4ModuleDescription">チェックするモジュール説明をそのまま渡す</param>
		/// <param name="outLB4ModuleDescription">文字を補正して返す</param>
		public static CheckResultCode Check(string inLB4ModuleDescription, out string outLB4ModuleDescription)
		{
			// A missing or empty module description is OK and becomes an empty string.
			if (string.IsNullOrEmpty(inLB4ModuleDescription)) {
				outLB4ModuleDescription = string.Empty;
				return CheckResultCode.OK;
			}

			// Trimming comes first, so surrounding whitespace does not count toward the 800 limit.
			outLB4ModuleDescription = inLB4ModuleDescription.Trim();

			// 文字長さチェック
			if (CheckMethod.AllowedStringLength(outLB4ModuleDescription) > 800) return CheckResultCode.Overflow;

			// 使用可能な文字列であるか？
			if (!CheckMethod.IsAllowedString(outLB4ModuleDescription)) return CheckResultCode.FormatError;

			// あってはならない文字列である
			if (CheckMethod.Include_ControlChar_MultiLine(outLB4ModuleDescription)) return CheckResultCode.FormatError;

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
		public static string Description { get { return ResourceDescription.GetMessage("Description_LB4ModuleDescription"); } }
	}
}
