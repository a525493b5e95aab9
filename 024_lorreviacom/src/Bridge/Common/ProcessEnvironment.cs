/*
 * Reads and writes environment variables for the current process, falling back to wider scopes
 * when a value is missing.
 */
using System;

namespace lorrevia.com.Bridge.Common
{
	public class ProcessEnvironment
	{
		#region public Method
		/// <summary>
		/// 環境変数を操作します。（現在のプロセスでのみ有効な値を取得する）
		/// </summary>
		public static void SetEnvironment(string inKey, string inValue)
		{
			Environment.SetEnvironmentVariable(inKey, inValue, EnvironmentVariableTarget.Process);
		}
		/// <summary>
		/// 環境変数を取得します。（優先順位はプロセス→ユーザー→マシンの順位を採用します）
		/// </summary>
		public static string GetEnvironment(string inKey)
		{
			// An empty value counts as unset, so a blank process variable falls through to User
			// and then Machine. If no scope has a value, the result is string.Empty, never null.
			string tmpEnvironment = Environment.GetEnvironmentVariable(inKey, EnvironmentVariableTarget.Process);

			if (string.IsNullOrEmpty(tmpEnvironment) == false)
				return tmpEnvironment;

			tmpEnvironment = Environment.GetEnvironmentVariable(inKey, EnvironmentVariableTarget.User);

			if (string.IsNullOrEmpty(tmpEnvironment) == false)
				return tmpEnvironment;

			tmpEnvironment = Environment.GetEnvironmentVariable(inKey, EnvironmentVariableTarget.Machine);

			if (string.IsNullOrEmpty(tmpEnvironment))
				return string.Empty;

			return tmpEnvironment;
		}
		/// <summary>
		/// 環境変数の「PATH」を追加します。
		/// </summary>
		public static void AddPath(string inFolderPath)
		{
			// The folder is prepended, so it is searched first, and the change applies to this
			// process only. If there is no existing PATH, the result is the folder followed by
			// ";".
			SetEnvironment("PATH", inFolderPath + ";" + GetEnvironment("PATH"));
		}
		#endregion
	}
}
