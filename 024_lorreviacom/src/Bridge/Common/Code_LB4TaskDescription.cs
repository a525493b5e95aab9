using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// タスク説明
	/// </summary>
	public class Code_LB4TaskDescription
	{
		/// <summary>
		/// タスク説明のチェック（コード値）
		/// </summary>
		/// <param name="inLB4TaskDescription">チェックする語句文をそのまま渡す</param>
		/// <param name="outLB4TaskDescription">語句文を補正して返す</param>
		public static CheckResultCode Check(string inLB4TaskDescription, out string outLB4TaskDescription)
		{
			// A missing or empty description is OK and becomes an empty string.
			if (string.IsNullOrEmpty(inLB4TaskDescription)) {
				outLB4TaskDescription = string.Empty;
				return CheckResultCode.OK;
			}


			// The description is trimmed before its length is measured, so padding does not count
			// toward the 800 limit.
			outLB4TaskDescription = inLB4TaskDescription.Trim();

			// 文字長さチェック
			if (CheckMethod.AllowedStringLength(outLB4TaskDescription) > 800) return CheckResultCode.Overflow;

			// 使用可能な文字列であるか？
			if (!CheckMethod.IsAllowedString(outLB4TaskDescription)) return CheckResultCode.FormatError;

			// あってはならない文字列である
			if (CheckMethod.Include_ControlChar_MultiLine(outLB4TaskDescription)) return CheckResultCode.FormatError;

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
		public static string Description { get { return ResourceDescription.GetMessage("Description_LB4TaskDescription"); } }
	}
}
