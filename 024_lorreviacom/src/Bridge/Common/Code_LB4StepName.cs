using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// ステップ名
	/// </summary>
	public class Code_LB4StepName
	{
		/// <summary>
		/// ステップ名のチェック（コード値）
		/// </summary>
		/// <param name="inLB4StepName">チェックするステップ名をそのまま渡す</param>
		/// <param name="outLB4StepName">文字を補正して返す</param>
		public static CheckResultCode Check(string inLB4StepName, out string outLB4StepName)
		{
			// A step name is required: null and whitespace-only text both give Empty.
			if (null == inLB4StepName) {
				outLB4StepName = string.Empty;
				return CheckResultCode.Empty;
			}

			// Only surrounding whitespace is removed; the case of the step name is kept.
			outLB4StepName = inLB4StepName.Trim();

			if (outLB4StepName.Length == 0) return CheckResultCode.Empty;

			// 文字長さチェック
			if (CheckMethod.AllowedStringLength(outLB4StepName) > 40) return CheckResultCode.Overflow;

			// 使用可能な文字列であるか？
			if (!CheckMethod.IsAllowedString(outLB4StepName)) return CheckResultCode.FormatError;

			// あってはならない文字列である
			if (CheckMethod.Include_ControlChar(outLB4StepName)) return CheckResultCode.FormatError;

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
		public static string Description { get { return ResourceDescription.GetMessage("Description_LB4StepName"); } }
	}
}
