/*
 * Reads a file's volume serial number and file identifier through Win32 calls and returns them,
 * with the drive type and file system name, as a NativeFileID. GetFileID is the only way to get an
 * instance. doGetAPIType inspects the drive and fills DriveType and FileSystem, and
 * doOpenFileHandle opens a read handle. NTFS and ReFS volumes then use the 128-bit FileIdInfo
 * query, while every other case uses the 64-bit file index. The handle is closed in finally, and
 * FileID ends up as a hex string.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace lorrevia.com.Bridge.Common {

	/// <summary>
	/// This uses Win32 API which get a file serial number.
	/// 
	/// This means true file identification number in the case of NTFS.
	/// 
	/// No need dealias or hardlink check.
	/// 
	/// And now, supported FileIdInfo (128bit) and FileIndex (64bit) for ReFS, NTFS and other filesystem.
	/// </summary>
	public class NativeFileID {

		public static NativeFileID GetFileID(string inFilePath) {
			NativeFileID lNativeFileID = new NativeFileID(inFilePath);
			// Starting at Zero lets the finally block skip closing when doGetAPIType throws before
			// any handle is opened.
			IntPtr lFileHandle = IntPtr.Zero;

			try {
				APITypeCode lAPIType = doGetAPIType(lNativeFileID);
				lFileHandle = doOpenFileHandle(lNativeFileID);

				// FAT and Unknown are handled alike and both take the 64-bit path.
				if ( lAPIType == APITypeCode.NTFS )
					doGetFileID128(lFileHandle, lNativeFileID);
				else
					doGetFileID64(lFileHandle, lNativeFileID);

				return lNativeFileID;

			} catch { throw;
			} finally {
				doCloseFileHandle(lFileHandle);
			}
		}

		private static IntPtr doOpenFileHandle(NativeFileID inNativeFileID) {
			IntPtr lFileHandle;
			// Sharing ReadWrite and Delete lets the file be opened even while others have it open
			// for writing or deletion.
			lFileHandle = Native.CreateFile(inNativeFileID.FilePath,
											FileAccess.Read,
											FileShare.ReadWrite | FileShare.Delete,
											IntPtr.Zero,
											FileMode.Open,
											FileAttributes.Normal,
											IntPtr.Zero
											);
			// On an invalid handle the last Win32 error is turned into an exception.
			if ( lFileHandle.ToInt32() == INVALID_HANDLE_VALUE )
				Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());

			return lFileHandle;
		}

		private static void doCloseFileHandle(IntPtr inFileHandle ) {
			if ( inFileHandle == IntPtr.Zero )
				return;
			if ( inFileHandle.ToInt32() == INVALID_HANDLE_VALUE )
				return;
			Native.CloseHandle(inFileHandle);
		}

		private static APITypeCode doGetAPIType(NativeFileID inNativeFileID ) {
			// UNC paths skip DriveInfo: DriveType becomes "UNC", FileSystem stays "Unknown" and
			// the 64-bit query is used.
			if ( inNativeFileID.FilePath.StartsWith(@"\\") ) {
				inNativeFileID.DriveType = "UNC";
				return APITypeCode.Unknown;
			}

			DriveInfo lDriveInfo = new DriveInfo(System.IO.Path.GetDirectoryName(inNativeFileID.FilePath));

			inNativeFileID.DriveType = lDriveInfo.DriveType.ToString();
			
			// A drive that is not ready records "NotReady" and throws a UserException, so no
			// handle is opened.
			if ( !lDriveInfo.IsReady ) {
				inNativeFileID.FileSystem = "NotReady";
				throw new UserException("Drive Not Ready :" + inNativeFileID.DriveType);	
                                
			} else
				inNativeFileID.FileSystem = lDriveInfo.DriveFormat;

			// Removable, optical and other drive types take the 64-bit path even when formatted
			// NTFS.
			if ( lDriveInfo.DriveType != System.IO.DriveType.Fixed && lDriveInfo.DriveType != System.IO.DriveType.Network )
				return APITypeCode.Unknown;

            if ( string.Compare(lDriveInfo.DriveFormat, "ntfs", true) == 0 )
				return APITypeCode.NTFS;

			// ReFS is grouped with NTFS so that it also gets the 128-bit query.
			if ( string.Compare(lDriveInfo.DriveFormat, "refs", true) == 0 )
				return APITypeCode.NTFS;

			if ( string.Compare(lDriveInfo.DriveFormat, "fat32", true) == 0 )
				return APITypeCode.FAT;

			if ( string.Compare(lDriveInfo.DriveFormat, "exfat", true) == 0 )
				return APITypeCode.FAT;

			return APITypeCode.Unknown;
		}

		private static void doGetFileID128(IntPtr inFileHandle, NativeFileID inNativeFileID) {
			Native.FILE_ID_INFO lFileIDInfo = new Native.FILE_ID_INFO();
			if ( !Native.GetFileInformationByHandleEx(
											inFileHandle,
											Native.FILE_INFO_BY_HANDLE_CLASS.FileIdInfo,
											out lFileIDInfo,
											(uint)Marshal.SizeOf(lFileIDInfo))
										)
				Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());

			inNativeFileID.VolumeSerialNumber = lFileIDInfo.VolumeSerialNumber;
			// The high and low halves of the 128-bit identifier are converted to 8-byte arrays
			// each.
			byte[] ll = ConvertMethod.ULong2BigEndianBytes(lFileIDInfo.FileId.HighPart);
			byte[] lr = ConvertMethod.ULong2BigEndianBytes(lFileIDInfo.FileId.LowPart);
			byte[] lid128 = new byte[16];

			//java順で返すので、Endian関係なくバイトがならぶらしい
			if ( BitConverter.IsLittleEndian ) {
				// On little-endian hosts the LowPart bytes come first and the HighPart bytes
				// second; on big-endian hosts the order is reversed.
				Array.Copy(lr, 0, lid128, 0, 8);
				Array.Copy(ll, 0, lid128, 8, 8);
			} else {
				Array.Copy(ll, 0, lid128, 0, 8);
				Array.Copy(lr, 0, lid128, 8, 8);
			}

			inNativeFileID.FileID = ConvertMethod.Byte2HexString(lid128);
		}

		private static void doGetFileID64(IntPtr inFileHandle, NativeFileID inNativeFileID) {
			Native.BY_HANDLE_FILE_INFORMATION lByHandleFileInformation = new Native.BY_HANDLE_FILE_INFORMATION();

			if ( !Native.GetFileInformationByHandle(
											inFileHandle,
											out lByHandleFileInformation))
				Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());

			inNativeFileID.VolumeSerialNumber = lByHandleFileInformation.VolumeSerialNumber;
            // Joins the two 32-bit halves; FileIndexHigh 1 and FileIndexLow 2 give
            // 0x0000000100000002, that is 4294967298.
            ulong lFileID64 = (((ulong)lByHandleFileInformation.FileIndexHigh) << 32) + lByHandleFileInformation.FileIndexLow;
			inNativeFileID.FileID = ConvertMethod.Byte2HexString(ConvertMethod.ULong2BigEndianBytes(lFileID64));
		}

		public string FilePath { get; private set; }
		public string DriveType { get; private set; }
		public string FileSystem { get; private set; }

		public ulong VolumeSerialNumber { get; private set; }
		public string FileID { get; private set; }

		private enum APITypeCode {
			NTFS,
			FAT,
			Unknown
		}

		private const int INVALID_HANDLE_VALUE = -1;
        private const string c_Unknown="Unknown";

		/// <summary>
		/// Defaults stay visible in the result when a step does not fill them, such as FileSystem
		/// for UNC paths.
		/// </summary>
		private NativeFileID(string inFilePath) {
			this.FilePath = inFilePath;
            this.DriveType = c_Unknown;
            this.FileSystem = c_Unknown;
            this.VolumeSerialNumber = 0;
            this.FileID = string.Empty;
		}
	}
}
