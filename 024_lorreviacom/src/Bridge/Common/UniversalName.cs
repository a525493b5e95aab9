/*
 * Converts a local drive-letter path into its UNC form through the Windows WNetGetUniversalName
 * API. The public helpers first expand the path to a full file or directory name, then swallow any
 * exception by returning the input unchanged. The private converter passes through anything that
 * is not of the form "X:\..." and returns the original path for drives with no network connection.
 * It returns an empty string for other API errors.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// WindowsのWebドメインではIOクラスが自動認証変換しないので
	/// Path情報から ＵＮＣ　フォーマットを返す
	/// </summary>
	public class UniversalName
	{
		//***********************************************************
		//  Const
		//***********************************************************

		private const int NO_ERROR = 0;
		private const int ERROR_ACCESS_DENIED = 5;
		private const int ERROR_MORE_DATA = 234;
		private const int ERROR_NOT_CONNECTED = 2250;
		private const int UNIVERSAL_NAME_INFO_LEVEL = 1;


		//***********************************************************
		//  Structure
		//***********************************************************
		[Serializable]
		[StructLayout(LayoutKind.Sequential)]
		private struct UNIVERSAL_NAME_INFO
		{
			/// <summary>
			/// Marshals the returned pointer as a platform-dependent string, matching CharSet.Auto
			/// on the imports.
			/// </summary>
			[MarshalAs(UnmanagedType.LPTStr)]
			public string lpUniversalName;
		} 


		//***********************************************************
		// API
		//***********************************************************
		[DllImport( "mpr", EntryPoint="WNetGetUniversalName", CharSet = CharSet.Auto )]
		static extern int WNetGetUniversalName
			(
			string lpLocalPath,
			int    dwInfoLevel,
			ref UNIVERSAL_NAME_INFO lpBuffer,
			ref int lpBufferSize
			);
		/// <summary>
		/// Overload taking a raw buffer, used for the retry once the API reports the size it needs.
		/// </summary>
		[DllImport( "mpr", EntryPoint="WNetGetUniversalName", CharSet = CharSet.Auto )]
		static extern int WNetGetUniversalName
			(
			string lpLocalPath,
			int    dwInfoLevel,
			IntPtr lpBuffer,
			ref int lpBufferSize
			);


		//***********************************************************
		//  Properties
		//***********************************************************

		public static bool IsValidFilePath(string fileName) 
		{
			// Accepts only paths that start with drive letter, colon and separator: "c:\data"
			// passes, while "\\srv\share" or "C:data" fail.
			if(fileName==null || fileName.Length<3)
				return false;

			char ch = Char.ToUpper(fileName[0]);
			if('A' > ch || ch > 'Z')
				return false;
			if(fileName[1] != Path.VolumeSeparatorChar)
				return false;
			if(fileName[2] != Path.DirectorySeparatorChar)
				return false;

			return true;
		}

		//*************************************************
		//UNC取得
		//*************************************************
		public static string GetUniversalFileName(string inFileName)
		{
			try
			{
				// If conversion yields an empty string for an unexpected API error, that empty
				// string is returned, not the input.
				return GetUniversalName(new FileInfo(inFileName).FullName);
			}
			catch
			{
				return inFileName;
			}
		}
		//*************************************************
		//UNC取得
		//*************************************************
		public static string GetUniversalFolderName(string inFolderName)
		{
			try
			{
				// The UNC result is passed through FormatFolderPath, so the folder form may differ
				// from the file form.
				return FileControl.FormatFolderPath(GetUniversalName(new DirectoryInfo(inFolderName).FullName));
			}
			catch
			{
				return inFolderName;
			}
		}

		//*************************************************
		//  ファイル／フォルダパスに変換
		//*************************************************
		private static string GetUniversalName(string inName)
		{
			if(inName==null || inName.Length==0)
				return "";

			inName = System.IO.Path.GetFullPath(inName);

			// UNC or relative-looking inputs after expansion are returned as they are, without
			// calling the API.
			if(!IsValidFilePath(inName))
				return inName;

			int	wError = 0;
			UNIVERSAL_NAME_INFO	objInfo = new UNIVERSAL_NAME_INFO();
			// The first call gets a buffer the size of the struct. If that is too small, the API
			// returns ERROR_MORE_DATA and writes the size it needs into wBufferSize.
			int	wBufferSize = Marshal.SizeOf(objInfo);

			//最初のサイズのみ処理
			wError = WNetGetUniversalName(inName, UNIVERSAL_NAME_INFO_LEVEL, ref objInfo, ref wBufferSize);
			if (wError == ERROR_MORE_DATA)
			{
				IntPtr	ptrBuffer = Marshal.AllocHGlobal(wBufferSize); 
				try
				{
					// The unmanaged buffer is freed in finally even if the call or the copy
					// throws.
					wError = WNetGetUniversalName(inName, UNIVERSAL_NAME_INFO_LEVEL, ptrBuffer, ref wBufferSize);
					if (wError == NO_ERROR)
					{
						// Not a real error. Just pointer copy...
#pragma warning disable 618
						objInfo = (UNIVERSAL_NAME_INFO)Marshal.PtrToStructure(ptrBuffer, typeof(UNIVERSAL_NAME_INFO));
#pragma warning restore 618
					}
				}
				finally
				{
					Marshal.FreeHGlobal(ptrBuffer);
				}
			}

			// ERROR_NOT_CONNECTED means the drive is local, so the local path is already the
			// answer.
			if (wError == NO_ERROR)
				return objInfo.lpUniversalName;
			else if (wError == ERROR_NOT_CONNECTED)
				return inName;

			return string.Empty;
		}
	}
}
