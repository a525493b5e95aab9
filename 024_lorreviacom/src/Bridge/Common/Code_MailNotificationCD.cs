using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// メール通知コード
	/// </summary>
	public class Code_MailNotificationCD
	{
		/// <summary>
		/// A notice code is 1 to 50 digits, capital letters or underscores.
		/// </summary>
		private const string c_Pattern_MailNotificationCD = "^([0-9]|[A-Z]|_){1,50}$";

		/// <summary>
		/// メール通知コードのチェック（コード値）
		/// </summary>
		/// <param name="inMailNotificationCD">チェックするメール通知コードをそのまま渡す</param>
		/// <param name="outMailNotificationCD">文字を補正して返す</param>
		public static CheckResultCode Check(string inMailNotificationCD, out string outMailNotificationCD)
		{
			if (null == inMailNotificationCD) {
				outMailNotificationCD = string.Empty;
				return CheckResultCode.Empty;
			}

			// Codes are upper-cased before checking, so mixed-case input is stored in capitals.
			outMailNotificationCD = inMailNotificationCD.Trim().ToUpper();

			if (outMailNotificationCD.Length == 0) return CheckResultCode.Empty;

			// 文字長さチェック
			if (CheckMethod.AllowedStringLength(outMailNotificationCD) > 50) return CheckResultCode.Overflow;

			// 書式チェック
			if (!CheckMethod.RegularExpression(outMailNotificationCD, c_Pattern_MailNotificationCD, true)) return CheckResultCode.FormatError;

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
		public static string Description { get { return ResourceDescription.GetMessage("Description_MailNotificationCD"); } }
	}
}
