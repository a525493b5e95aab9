using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// 構成変数キー
	/// </summary>
	public class Code_LB4Variable_Key
	{
		/// <summary>
		/// A key starts with A to Z and then has up to 31 more digits, capital letters or
		/// underscores, 32 in all.
		/// </summary>
		private const string
			c_Pattern_LB4Variable_Key = "^[A-Z]([0-9]|[A-Z]|_){0,31}$";

		/// <summary>
		/// 構成変数キーのチェック（コード値）
		/// </summary>
		/// <param name="inLB4Variable_Key">チェックする構成変数キー文字列</param>
		/// <param name="outLB4Variable_Key">内容補正した構成変数キー文字列</param>
		public static CheckResultCode Check(string inLB4Variable_Key, out string outLB4Variable_Key)
		{
			// A null key yields an empty output and Empty.
			if (null == inLB4Variable_Key) {
				outLB4Variable_Key = string.Empty;
				return CheckResultCode.Empty;
			}

			// Only surrounding whitespace is removed; case is not changed, so lower-case keys fail
			// the pattern.
			outLB4Variable_Key = inLB4Variable_Key.Trim();

			if (outLB4Variable_Key.Length == 0) return CheckResultCode.Empty;

			// 文字長さチェック
			if (CheckMethod.AllowedStringLength(outLB4Variable_Key) > 32) return CheckResultCode.Overflow;

			// 書式チェック
			if (!CheckMethod.RegularExpression(outLB4Variable_Key, c_Pattern_LB4Variable_Key, true)) return CheckResultCode.FormatError;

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
		public static string Description { get { return ResourceDescription.GetMessage("Description_LB4Variable_Key"); } }
	}
}
