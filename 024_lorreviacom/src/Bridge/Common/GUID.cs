using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// DB保存するGUIDを生成する
	/// </summary>
	public class GUID {
		/// <summary>
		/// get GUID Byte Array
		/// </summary>
		/// <returns></returns>
		public static byte[] GetGUID_ByteArray() {
			return System.Guid.NewGuid().ToByteArray();
		}

		/// <summary>
		/// get GUID
		/// non format
		/// 大文字アルファベットに整形されたGUIDを返す
		/// </summary>
		/// <returns></returns>
		public static string GetGUID() {
			return Format2UnFormat(GetGUID_Format());
		}

		/// <summary>
		/// get GUID
		/// hypen format
		/// 大文字アルファベットに整形されたGUIDを返す
		/// </summary>
		/// <returns></returns>
		public static string GetGUID_Format() {
			// The default Guid format is 36 characters with hyphens at 8, 13, 18 and 23;
			// Format2UnFormat depends on this layout.
			return (System.Guid.NewGuid().ToString()).ToUpper();
		}

		/// <summary>
		/// Format化されたGUIDの文字列をUnFormatにする
		/// </summary>
		/// <param name="inFormatGUID"></param>
		/// <returns></returns>
		public static string Format2UnFormat(string inFormatGUID){
			// Expects the hyphenated 36-character form; shorter input throws
			// ArgumentOutOfRangeException. The result is the 32 hex digits with the hyphens
			// removed.
			return inFormatGUID.Substring(0, 8) +
					inFormatGUID.Substring(9, 4) +
					inFormatGUID.Substring(14, 4) +
					inFormatGUID.Substring(19, 4) +
					inFormatGUID.Substring(24, 12);
		}

		/// <summary>
		/// UnFormatのGUIDの文字列をFormatにする
		/// </summary>
		/// <param name="inUnFormatGUID"></param>
		/// <returns></returns>
		public static string UnFormat2Format(string inUnFormatGUID){
			// Expects 32 characters and inserts hyphens after the 8th, 12th, 16th and 20th.
			return inUnFormatGUID.Substring(0, 8) + "-" +
					inUnFormatGUID.Substring(8, 4) + "-" +
					inUnFormatGUID.Substring(12, 4) + "-" +
					inUnFormatGUID.Substring(16, 4) + "-" +
					inUnFormatGUID.Substring(20, 12);
		}

		/// <summary>
		/// チェック
		/// ハイフンなしのGUIDが渡されて、16進数のみで構成されていればtrue、それ以外ならfalse
		/// </summary>
		/// <param name="inGUIDUnFormatString"></param>
		/// <returns></returns>
		public static bool CheckGUIDString_UnFormat(string inGUIDUnFormatString) {
			// The pattern allows only upper-case hex digits, so a lower-case GUID fails this
			// check.
			return CheckMethod.RegularExpression(inGUIDUnFormatString , "^[0-9A-F]{32,32}$");
		}

		/// <summary>
		/// チェック
		/// ハイフン付きのGUIDが渡されて、16進数のみで構成されていればtrue、それ以外ならfalse
		/// </summary>
		/// <param name="inGUIDFormatString"></param>
		/// <returns></returns>
		public static bool CheckGUIDString_Format(string inGUIDFormatString) {
			return CheckMethod.RegularExpression(inGUIDFormatString, "^[0-9A-F]{8,8}-[0-9A-F]{4,4}-[0-9A-F]{4,4}-[0-9A-F]{4,4}-[0-9A-F]{12,12}$");
		}
	}
}
