using System;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// 文字列生成
	/// </summary>
	public class GenerateMethod
	{
		/// <summary>
		/// やさしい パスワード 自動生成
		/// 8文字固定
		/// </summary>
		public static string GeneratePassword()
		{
			return GeneratePassword(8);
		}

		/// <summary>
		/// やさしい パスワード 自動生成
		/// 記号を含まない 8文字固定
		/// </summary>
		public static string GeneratePassword_NoMarks()
		{
			return GeneratePassword_NoMarks(8);
		}

		/// <summary>
		/// やさしい パスワード 自動生成
		/// </summary>
		public static string GeneratePassword(int inLength)
		{
			// No minimum number of non-alphanumeric characters is requested, but
			// Membership.GeneratePassword may still include symbols.
			return System.Web.Security.Membership.GeneratePassword(inLength , 0);
		}

		/// <summary>
		/// やさしい パスワード 自動生成
		/// 記号を含まない
		/// </summary>
		public static string GeneratePassword_NoMarks(int inLength)
		{
			string password = GeneratePassword(inLength);
			// The two strings are paired by position, so they must stay the same length; each
			// symbol is replaced by the character at the same index.
			const string mark = "!@#$%^&*()_-+=[{]};:<>|./?";
			const string character = "0123456789ABCDRFGHIJKLMNOP";
			for (int i=0; i<mark.Length; i++)
			{
				password = password.Replace(mark[i] , character[i]);
			}
			return password;
		}
	}
}
