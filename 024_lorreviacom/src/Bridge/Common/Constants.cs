/*
 * Holds shared length limits, a fixed warning text and separator strings taken from the running
 * platform's Path settings.
 */
using System.IO;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// 共通の定数
	/// </summary>
	public class Constants
	{
		/// <summary>
		/// ファイルパスの最大長
		/// </summary>
		public const int MaxLengthOfFilePath = 259;
		/// <summary>
		/// ユーザー名は20文字の制限
		/// </summary>
		public const int MaxLengthOfUserName = 20;
		/// <summary>
		/// コンピュータ名は20文字の制限
		/// </summary>
		public const int MaxLengthOfComputerName = 20;

		public const string c_ObsoleteMessage = "Use of this method is not recommended.It may be removed in the future version.";

		/// <summary>
		/// UNCSeparator, RegistrySeparator and DirectorySeparator all return the same platform
		/// directory separator, a backslash on Windows. DriveSeparator returns the volume
		/// separator, the colon on Windows.
		/// </summary>
		public static string UNCSeparator{get{return(Path.DirectorySeparatorChar.ToString());}}
		public static string RegistrySeparator{get{return(Path.DirectorySeparatorChar.ToString());}}
		public static string DriveSeparator{get{return(Path.VolumeSeparatorChar.ToString());}}
		public static string DirectorySeparator{get{return(Path.DirectorySeparatorChar.ToString());}}
	}
}
