using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// メッセージコード
	/// </summary>
	public class Code_MessageCD
	{
		// URLエンコードを使うので、重複を避けるように
		private const string c_Pattern_MessageCD = "^[0-9]{2,2}[0-9A-Z]{2,2}-[0-9A-Z]{3,3}-[0-9A-Z]{1,1}$";

		/// <summary>
		/// メッセージコードのチェック（コード値）
		/// </summary>
		/// <param name="inMessageCD">チェックするメッセージコードをそのまま渡す</param>
		/// <param name="outMessageCD">文字を補正して返す</param>
		public static CheckResultCode Check(string inMessageCD, out string outMessageCD)
		{
			// The type is computed but discarded; only the result and normalised code are
			// returned.
			MessageCDTypeCode MessageCDType;
			return Check(inMessageCD, out outMessageCD, out MessageCDType);
		}

		/// <summary>
		/// メッセージコードのチェック（コード値）
		/// </summary>
		/// <param name="inMessageCD">チェックするメッセージコードをそのまま渡す</param>
		/// <param name="outMessageCDType">種別を返す</param>
		public static CheckResultCode Check(string inMessageCD, out MessageCDTypeCode outMessageCDType)
		{
			string outMessageCD;
			return Check(inMessageCD, out outMessageCD, out outMessageCDType);
		}

		/// <summary>
		/// メッセージコードのチェック（コード値）
		/// </summary>
		/// <param name="inMessageCD">チェックするメッセージコードをそのまま渡す</param>
		/// <param name="outMessageCD">文字を補正して返す</param>
		/// <param name="outMessageCDType">種別を返す</param>
		public static CheckResultCode Check(string inMessageCD, out string outMessageCD, out MessageCDTypeCode outMessageCDType)
		{
			// Every failure path sets the type to Unknown, so the out values are always assigned.
			if (null == inMessageCD) {
				outMessageCD = string.Empty;
				outMessageCDType = MessageCDTypeCode.Unknown;
				return CheckResultCode.Empty;
			}

			// Only a truly empty string is caught here; whitespace-only input is trimmed and then
			// fails as FormatError.
			if (inMessageCD.Length == 0) {
				outMessageCD = string.Empty;
				outMessageCDType = MessageCDTypeCode.Unknown;
				return CheckResultCode.Empty;
			}

			// Upper-casing makes lower-case letters acceptable; the pattern matches with the flag
			// set to false.
			outMessageCD = inMessageCD.Trim().ToUpper();

			// 文字長さチェック
			if (CheckMethod.AllowedStringLength(outMessageCD) > 10) {
				outMessageCDType = MessageCDTypeCode.Unknown;
				return CheckResultCode.Overflow;
			}

			// 書式チェック
			if (!CheckMethod.RegularExpression(outMessageCD, c_Pattern_MessageCD, false)) {
				outMessageCDType = MessageCDTypeCode.Unknown;
				return CheckResultCode.FormatError;
			}

			// 種別
			int subType = int.Parse(outMessageCD.Substring(0, 2));
			// The first two digits choose the type: 00 to 69 general, 91 to 95 user, 96 to 99
			// center; 70 to 90 is FormatError.
			if (subType < 70) outMessageCDType = MessageCDTypeCode.GeneralMessageCD;
			else if (subType > 90) {
				if (subType < 96) outMessageCDType = MessageCDTypeCode.UserMessageCD;
				else outMessageCDType = MessageCDTypeCode.CenterMessageCD;
			} else {
				outMessageCDType = MessageCDTypeCode.Unknown;
				return CheckResultCode.FormatError;
			}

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
		/// メッセージコードの種別
		/// </summary>
		public enum MessageCDTypeCode
		{
			/// <summary>
			/// 汎用
			/// </summary>
			GeneralMessageCD = 100,
			/// <summary>
			/// ユーザ用
			/// </summary>
			UserMessageCD = 200,
			/// <summary>
			/// センター用
			/// </summary>
			CenterMessageCD = 800,
			/// <summary>
			/// 不明
			/// </summary>
			Unknown = 900,
		}

		/// <summary>
		/// 説明
		/// </summary>
		public static string Description { get { return ResourceDescription.GetMessage("Description_MessageCD"); } }
	}
}
