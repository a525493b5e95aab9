/*
 * Trims and uppercases an application code before checking it. Null or blank gives Empty, a
 * measured length over 32 gives Overflow, and a failed pattern match gives FormatError.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	public class Code_ApplicationCD
	{
		public enum CheckResultCode : int
		{
			OK = 0,
			Empty = 100,						// 未入力
			Overflow = 200,						// 桁オーバー
			FormatError = 300,					// 書式不正（半角英数大文字、アンダーバー以外）
		}

		/// <summary>
		/// One letter followed by up to 31 letters, digits or underscores: 1 to 32 characters in
		/// all.
		/// </summary>
		private const string c_Pattern_ApplicationCD = @"^[A-Z]([0-9]|[A-Z]|_){0,31}$";

		public static CheckResultCode Check(string inApplicationCD, out string outApplicationCD)
		{
			if (inApplicationCD == null) {
				outApplicationCD = string.Empty;
				return CheckResultCode.Empty;
			}

			// Because of uppercasing, " my_app1 " becomes "MY_APP1" and passes, while "1APP" fails
			// since it starts with a digit.
			outApplicationCD = inApplicationCD.Trim().ToUpper();
			if (outApplicationCD.Length == 0) {
				return CheckResultCode.Empty;
			}

			//
			// Check the overflow.
			//
			if (CheckMethod.AllowedStringLength(outApplicationCD) > 32) {
				return CheckResultCode.Overflow;
			}

			//
			// Check the format.
			//
			if (!CheckMethod.RegularExpression(outApplicationCD, c_Pattern_ApplicationCD, true)) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		public static string Description
		{
			get { return ResourceDescription.GetMessage("Description_ApplicationCD"); }
		}
	}
}
