using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// SendxxxEx専用 メッセージコード
	/// SendxxxEx専用、というのは、メッセージコードを、呼び出し元から割り当てることがない様式の専用であることを意味する
	/// こうすることで、他のユーザ用メッセージと混同しなくて済む
	/// </summary>
	public class Code_MessageCD_SendxxxEx
	{
		// URLエンコードを使うので、重複を避けるように
		private const string c_Pattern_MessageCD_SendxxxEx = "^9[1-5][0-9A-Z]{2,2}-[0-9A-Z]{3,3}-[0-9A-Z]{1,1}$";

		/// <summary>
		/// SendxxxEx専用  メッセージコードのチェック（コード値）
		/// </summary>
		/// <param name="inMessageCD">チェックするメッセージコードをそのまま渡す</param>
		/// <param name="outMessageCD">文字を補正して返す</param>
		public static CheckResultCode Check(string inMessageCD, out string outMessageCD)
		{
			// A null code yields an empty output and Empty.
			if (null == inMessageCD) {
				outMessageCD = string.Empty;
				return CheckResultCode.Empty;
			}

			// Only a truly empty string is Empty; whitespace-only input trims to empty and fails
			// as FormatError.
			if (inMessageCD.Length == 0) {
				outMessageCD = string.Empty;
				return CheckResultCode.Empty;
			}

			// The pattern allows only prefixes 91 to 95, which are the user-type range in
			// Code_MessageCD.
			outMessageCD = inMessageCD.Trim().ToUpper();

			// 文字長さチェック
			if (CheckMethod.AllowedStringLength(outMessageCD) > 10) return CheckResultCode.Overflow;

			// 書式チェック
			if (!CheckMethod.RegularExpression(outMessageCD, c_Pattern_MessageCD_SendxxxEx, false)) return CheckResultCode.FormatError;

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
		public static string Description { get { return ResourceDescription.GetMessage("Description_MessageCD_SendXXXEx"); } }
	}
}
