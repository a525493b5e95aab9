/*
 * Formats a System.Version as "Ver." followed by its components, omitting a zero revision.
 */
using System;

namespace lorrevia.com.UCS.Common {
	/// <summary>バージョン文字列を操作するクラス</summary>
	public class VersionEditor {
		/// <summary>
		/// バージョン文字列を実体化する
		/// </summary>
		/// <param name="inVersion">バージョン</param>
		/// <returns>バージョン文字列</returns>
		public static string GetVersionString(System.Version inVersion) {
			if (inVersion.Revision == 0) {
				return "Ver."
					+ inVersion.Major.ToString()
					+ "."
					+ inVersion.Minor.ToString()
					+ "."
					+ inVersion.Build.ToString();
			} else {
				return "Ver."
					+ inVersion.Major.ToString()
					+ "."
					+ inVersion.Minor.ToString()
					+ "."
					+ inVersion.Build.ToString()
					+ "."
					+ inVersion.Revision.ToString();
			}
		}
	}
}
