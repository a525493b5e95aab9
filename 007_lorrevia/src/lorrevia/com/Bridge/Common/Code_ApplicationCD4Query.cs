/*
 * Checks an application code used as a search condition. It trims and uppercases the code, gives
 * Overflow above 32 measured characters and FormatError on a pattern mismatch.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	public class Code_ApplicationCD4Query
	{
		public enum CheckResultCode : int
		{
			OK = 0,
			Overflow = 200,						// 桁オーバー
			FormatError = 300,					// 書式不正（半角英数大文字、アンダーバー以外）
		}

		private const string c_Pattern_ApplicationCD = @"^[A-Z]([0-9]|[A-Z]|_){0,31}$";

		/// <summary>
		/// 検索条件向け
		/// </summary>
		public static CheckResultCode Check(string inApplicationCD, out string outApplicationCD)
		{
			// Null or blank is OK here, with an empty out value, so an omitted condition passes;
			// there is no Empty code.
			if (inApplicationCD == null) {
				outApplicationCD = string.Empty;
				return CheckResultCode.OK;
			}

			outApplicationCD = inApplicationCD.Trim().ToUpper();
			if (outApplicationCD.Length == 0) {
				return CheckResultCode.OK;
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
			get { return ResourceDescription.GetMessage("Description_ApplicationCD4Query"); }
		}
	}
}
