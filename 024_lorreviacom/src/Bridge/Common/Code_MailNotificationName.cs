using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// メール通知名称
	/// </summary>
	public class Code_MailNotificationName
	{
		/// <summary>
		/// メール通知名称のチェック（コード値）
		/// </summary>
		/// <param name="inMailNotificationName">チェックするメール通知名称をそのまま渡す</param>
		/// <param name="outMailNotificationName">文字を補正して返す</param>
		public static CheckResultCode Check(string inMailNotificationName, out string outMailNotificationName)
		{
			// A notice name is required: null and whitespace-only text both give Empty.
			if (null == inMailNotificationName) {
				outMailNotificationName = string.Empty;
				return CheckResultCode.Empty;
			}

			// Only surrounding whitespace is removed; the case of the notice name is kept.
			outMailNotificationName = inMailNotificationName.Trim();

			if (outMailNotificationName.Length == 0) return CheckResultCode.Empty;

			// 文字長さチェック
			if (CheckMethod.AllowedStringLength(outMailNotificationName) > 50) return CheckResultCode.Overflow;

			// 使用可能な文字列であるか？
			if (!CheckMethod.IsAllowedString(outMailNotificationName)) return CheckResultCode.FormatError;

			// あってはならない文字列である
			if (CheckMethod.Include_ControlChar(outMailNotificationName)) return CheckResultCode.FormatError;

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
		public static string Description { get { return ResourceDescription.GetMessage("Description_MailNotificationName"); } }
	}
}
