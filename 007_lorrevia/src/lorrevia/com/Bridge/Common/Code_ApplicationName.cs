/*
 * Checks an application name after trimming it, with no case change. Null or blank gives Empty,
 * and a measured length over 40 gives Overflow. Rejection by IsAllowedString, or any control
 * character, gives FormatError. The first failing check decides, and the trimmed name goes to the
 * out parameter.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	public class Code_ApplicationName
	{
		public enum CheckResultCode : int
		{
			OK = 0,
			Empty = 100,						// 未入力
			Overflow = 200,						// 桁オーバー
			FormatError = 300,					// 書式不正（許可文字以外）
		}

		public static CheckResultCode Check(string inApplicationName, out string outApplicationName)
		{
			if (inApplicationName == null) {
				outApplicationName = string.Empty;
				return CheckResultCode.Empty;
			}

			outApplicationName = inApplicationName.Trim();
			if (outApplicationName.Length == 0) {
				return CheckResultCode.Empty;
			}

			//
			// Check the overflow.
			//
			if (CheckMethod.AllowedStringLength(outApplicationName) > 40) {
				return CheckResultCode.Overflow;
			}

			//
			// Check the format.
			//
			if (!CheckMethod.IsAllowedString(outApplicationName)) {
				return CheckResultCode.FormatError;
			}

			if (CheckMethod.Include_ControlChar(outApplicationName)) {
				return CheckResultCode.FormatError;
			}

			return CheckResultCode.OK;
		}

		public static string Description
		{
			get { return ResourceDescription.GetMessage("Description_ApplicationName"); }
		}
	}
}
