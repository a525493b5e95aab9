using System;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// ZIPファイル内のファイル情報
	/// </summary>
	public abstract class ZIPEntry
	{
		/// <summary>
		/// ファイル名(相対パスを含む)
		/// </summary>
		public abstract String FileName { get; }

		/// <summary>
		/// ファイルの実際のバイト数
		/// </summary>
		public abstract Int64 UncompressedSize { get; }

		/// <summary>
		/// Internal, so only types in this assembly can derive from it.
		/// </summary>
		internal ZIPEntry()
		{
		}
	}
}
