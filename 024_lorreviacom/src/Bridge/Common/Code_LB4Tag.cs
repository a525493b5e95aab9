using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// キー
	/// </summary>
	public class Code_LB4Tag
	{
		/// <summary>
		/// The hex pattern needs exactly 32 characters from digits and A to F.
		/// </summary>
		private const string c_Pattern_LB4Tag = "^([0-9]|[A-F]){32,32}$";

		/// <summary>
		/// キーのチェック（コード値）
		/// </summary>
		/// <param name="inLB4Tag">チェックするキーをそのまま渡す</param>
		/// <param name="outLB4Tag">文字を補正して返す</param>
		public static CheckResultCode Check(string inLB4Tag, out string outLB4Tag)
		{
			// ユーザが入力しても良い文字列を代用できるので、試しにてみる
			if (CheckResultCode.OK == (CheckResultCode)Code_LB4Tag4User.Check(inLB4Tag, out outLB4Tag)) return CheckResultCode.OK;

			// Reached only when the user-style check did not return OK; the out value from that
			// attempt is overwritten below.
			if (null == inLB4Tag) {
				outLB4Tag = string.Empty;
				return CheckResultCode.Empty;
			}

			// The value is lower-cased here while the pattern lists capital letters, and the match
			// is made with the flag set to true.
			outLB4Tag = inLB4Tag.Trim().ToLower();

			if (outLB4Tag.Length == 0) return CheckResultCode.Empty;

			// 文字長さチェック
			if (CheckMethod.AllowedStringLength(outLB4Tag) > 32) return CheckResultCode.Overflow;

			// 書式チェック
			if (!CheckMethod.RegularExpression(outLB4Tag, c_Pattern_LB4Tag, true)) return CheckResultCode.FormatError;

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
		public static string Description { get { return ResourceDescription.GetMessage("Description_LB4Tag"); } }
	}
}
