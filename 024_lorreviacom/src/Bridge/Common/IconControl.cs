/*
 * Gets the shell icon for a file path through SHGetFileInfo, in small or large size, and returns a
 * managed copy of it. doGetApplicationIcon clones the icon made from the native handle and then
 * destroys that handle, so the returned Icon does not depend on it.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.IO;

namespace lorrevia.com.Bridge.Common {
	/// <summary>
	/// アプリケーションのICONを取得する
	/// </summary>
	public class IconControl {
		//API用定数
		private const uint SHGFI_ICON          =  0x100;     // アイコン・リソース取得フラグ
		/// <summary>
		/// SHGFI_LARGEICON is zero, so a large request passes SHGFI_ICON alone.
		/// </summary>
		private const uint SHGFI_LARGEICON     =  0x0;       // 大きいアイコン フラグ
		private const uint SHGFI_SMALLICON     =  0x1;       // 小さいアイコン フラグ

		// API構造体
		private struct SHFILEINFO {
		public IntPtr hIcon;
		public IntPtr iIcon;
		public uint dwAttributes;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
		public string szDisplayName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
		public string szTypeName;
		};

		// ファイル情報取得API
		[DllImport("shell32.dll", EntryPoint="SHGetFileInfo")]
		private static extern IntPtr SHGetFileInfo
				(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

		// アイコンハンドル破棄API
		[DllImport("user32.dll", EntryPoint="DestroyIcon")]
		private static extern bool DestroyIcon(IntPtr hIcon);

		/// <summary>
		/// プログラムから関連付けされているアイコンイメージを取得します。(Small attribute)
		/// </summary>
		/// <param name="inFilePath">プログラムパスならアプリケーションアイコン、ファイルパスならそのファイルに適したアイコン</param>
		/// <returns></returns>
		public static Icon GetApplicationIcon_Small(string inFilePath) {return doGetApplicationIcon(inFilePath , SHGFI_SMALLICON);}

		/// <summary>
		/// プログラムから関連付けされているアイコンイメージを取得します。(Large attribute)
		/// </summary>
		/// <param name="inFilePath">プログラムパスならアプリケーションアイコン、ファイルパスならそのファイルに適したアイコン</param>
		/// <returns></returns>
		public static Icon GetApplicationIcon_Large(string inFilePath) {return doGetApplicationIcon(inFilePath , SHGFI_LARGEICON);}

		/// <summary>
		/// プログラムから関連付けされているアイコンイメージを取得します。
		/// </summary>
		/// <param name="inFilePath">プログラムパスならアプリケーションアイコン、ファイルパスならそのファイルに適したアイコン</param>
		/// <param name="inIconSize">大アイコン or 小アイコン</param>
		/// <returns></returns>
		private static Icon doGetApplicationIcon(string inFilePath , uint inIconSize) {
			// A missing file returns null, as does a folder path since File.Exists is false for
			// directories; a zero return from SHGetFileInfo also gives null.
			if (!File.Exists(inFilePath)) return null;
			SHFILEINFO shInfo = new SHFILEINFO();
			if (SHGetFileInfo(inFilePath,0, ref shInfo, (uint)Marshal.SizeOf(shInfo), SHGFI_ICON | inIconSize) == IntPtr.Zero) return null;
			try {
				// Icon.FromHandle does not take ownership of the handle, so the clone is made
				// first and the finally block destroys the native icon whether or not cloning
				// succeeds.
				using (Icon tmpIcon = Icon.FromHandle(shInfo.hIcon)) {
					return (Icon)tmpIcon.Clone();
				}
			} finally {
				DestroyIcon(shInfo.hIcon);
			}
		}
	}
}
