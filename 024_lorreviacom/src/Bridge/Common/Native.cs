/*
 * Declares Win32 calls that come in pairs: a LogonUser token is later closed with CloseHandle,
 * LoadUserProfile fills hProfile for UnloadUserProfile, and CreateEnvironmentBlock's block is
 * freed by DestroyEnvironmentBlock. A CreateFile handle feeds GetFileInformationByHandle or its Ex
 * form and is then closed with CloseHandle. Every import that sets the error code has SetLastError
 * enabled, so ThrowLastError can report a failed call. ThrowLastError must be called right after
 * the failure, before any other interop call replaces the stored code.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Win32 declarations used by LogonUser and NativeFileID. They exist on Windows only; on
    /// other systems a call fails with DllNotFoundException or EntryPointNotFoundException.
    /// </summary>
    internal static class Native
    {
        #region Constants
        /// <summary>
        /// The Win32 value that lets LogonUser choose the standard logon provider.
        /// </summary>
        internal const int LOGON32_PROVIDER_DEFAULT = 0;

        /// <summary>
        /// The Win32 CreateProcess flag for a Unicode environment block, which is the kind
        /// CreateEnvironmentBlock returns.
        /// </summary>
        internal const uint CREATE_UNICODE_ENVIRONMENT = 0x00000400;
        #endregion

        #region Structures
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct PROFILEINFO
        {
            /// <summary>
            /// Must be set to the marshaled size of this structure before LoadUserProfile is
            /// called.
            /// </summary>
            public int dwSize;
            public int dwFlags;
            public string lpUserName;
            public string lpProfilePath;
            public string lpDefaultPath;
            public string lpServerName;
            public string lpPolicyPath;
            /// <summary>
            /// Filled in by LoadUserProfile and passed back to UnloadUserProfile with the same
            /// token.
            /// </summary>
            public IntPtr hProfile;
        }

        /// <summary>
        /// Values follow the Win32 enumeration, so FileIdInfo (18) selects the FILE_ID_INFO layout
        /// declared below.
        /// </summary>
        internal enum FILE_INFO_BY_HANDLE_CLASS
        {
            FileBasicInfo = 0,
            FileStandardInfo = 1,
            FileNameInfo = 2,
            FileRenameInfo = 3,
            FileDispositionInfo = 4,
            FileAllocationInfo = 5,
            FileEndOfFileInfo = 6,
            FileStreamInfo = 7,
            FileCompressionInfo = 8,
            FileAttributeTagInfo = 9,
            FileIdBothDirectoryInfo = 10,
            FileIdBothDirectoryRestartInfo = 11,
            FileIoPriorityHintInfo = 12,
            FileRemoteProtocolInfo = 13,
            FileFullDirectoryInfo = 14,
            FileFullDirectoryRestartInfo = 15,
            FileStorageInfo = 16,
            FileAlignmentInfo = 17,
            FileIdInfo = 18,
            FileIdExtdDirectoryInfo = 19,
            FileIdExtdDirectoryRestartInfo = 20
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct FILE_ID_128
        {
            /// <summary>
            /// Together with HighPart this forms the 128-bit file identifier: two 64-bit halves,
            /// low half first.
            /// </summary>
            public ulong LowPart;
            public ulong HighPart;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct FILE_ID_INFO
        {
            /// <summary>
            /// The volume serial here is 64 bits, while BY_HANDLE_FILE_INFORMATION holds a 32-bit
            /// one.
            /// </summary>
            public ulong VolumeSerialNumber;
            public FILE_ID_128 FileId;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct BY_HANDLE_FILE_INFORMATION
        {
            public uint FileAttributes;
            public System.Runtime.InteropServices.ComTypes.FILETIME CreationTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastAccessTime;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastWriteTime;
            public uint VolumeSerialNumber;
            public uint FileSizeHigh;
            public uint FileSizeLow;
            public uint NumberOfLinks;
            /// <summary>
            /// The 64-bit file index is split in two: FileIndexHigh 1 and FileIndexLow 2 combine as
            /// (1 &lt;&lt; 32) | 2 = 4294967298.
            /// </summary>
            public uint FileIndexHigh;
            public uint FileIndexLow;
        }
        #endregion

        #region advapi32 / userenv
        /// <summary>
        /// With CharSet.Auto the Unicode entry point is bound on current Windows. The token written
        /// to phToken is the caller's to close with CloseHandle.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        [DllImport("userenv.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool LoadUserProfile(IntPtr hToken, ref PROFILEINFO lpProfileInfo);

        [DllImport("userenv.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool UnloadUserProfile(IntPtr hToken, IntPtr hProfile);

        [DllImport("userenv.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool CreateEnvironmentBlock(out IntPtr lpEnvironment, IntPtr hToken, bool bInherit);

        [DllImport("userenv.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool DestroyEnvironmentBlock(IntPtr lpEnvironment);
        #endregion

        #region kernel32
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// Returns the invalid handle value (-1), not zero, on failure. FileShare, FileMode and
        /// FileAttributes values match the Win32 numbers, which is why they are passed as plain
        /// 32-bit integers.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr CreateFile(
            string lpFileName,
            [MarshalAs(UnmanagedType.U4)] FileAccess dwDesiredAccess,
            [MarshalAs(UnmanagedType.U4)] FileShare dwShareMode,
            IntPtr lpSecurityAttributes,
            [MarshalAs(UnmanagedType.U4)] FileMode dwCreationDisposition,
            [MarshalAs(UnmanagedType.U4)] FileAttributes dwFlagsAndAttributes,
            IntPtr hTemplateFile);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool GetFileInformationByHandle(IntPtr hFile, out BY_HANDLE_FILE_INFORMATION lpFileInformation);

        /// <summary>
        /// dwBufferSize must equal the marshaled size of FILE_ID_INFO, which is 24 bytes.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool GetFileInformationByHandleEx(IntPtr hFile, FILE_INFO_BY_HANDLE_CLASS infoClass, out FILE_ID_INFO lpFileInformation, uint dwBufferSize);
        #endregion

        /// <summary>
        /// Throws the last Win32 error of the calling thread as a Win32Exception.
        /// </summary>
        internal static void ThrowLastError()
        {
            // Marshal.GetLastWin32Error returns the code saved by the last import with
            // SetLastError set.
            throw new Win32Exception(Marshal.GetLastWin32Error());
        }
    }
}
