/*
 * Starts a program under another account: CreateProcess logs the user on, converts the logon token
 * to a primary token, optionally loads the user's profile and environment, then launches the
 * executable on the interactive desktop and passes the handles it keeps to a ProcessAsUserInfo. A
 * failing Win32 step releases what earlier steps acquired and throws a UserException worded by
 * GetExceptionMessage. CreateProcessWithWait wraps CreateProcess to block until the child ends and
 * return its exit code.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace lorrevia.com.Bridge.Common
{
	public class ProcessAsUser
	{
		#region ProcessAsUser.
		/// <summary>
		/// The caller owns the returned object and, through it, both tokens, the process and thread
		/// handles and any loaded profile.
		/// </summary>
		public static ProcessAsUserInfo CreateProcess(string inFilePath, string inArguments, string inUserName, string inDomain, string inPassword, bool inLoadUserProfile)
		{
			// FullName serves as the application name and, quoted, as the head of the command
			// line, and its directory becomes the child's working directory.
			FileInfo tmpFileInfo = new FileInfo(inFilePath);

			if (tmpFileInfo.Exists == false)
				throw new UserException("ProcessAsUser File Not Found : " + inFilePath);

			string tmpDomain;

			if (string.IsNullOrEmpty(inDomain))
				tmpDomain = ".";
			else
				tmpDomain = inDomain;

			IntPtr tmp_hToken = IntPtr.Zero;
			int tmpErrorCD;

			// Nothing has been acquired yet, so a failure here only needs the error code.
			if (LogonUser(inUserName, tmpDomain, inPassword, LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, ref tmp_hToken) == false)
			{
				// The code is captured before any CloseHandle call can overwrite the thread's last
				// error.
				tmpErrorCD = Marshal.GetLastWin32Error();
				throw new UserException(GetExceptionMessage("LogonUser", tmpErrorCD));
			}

			IntPtr tmp_hTokenNew = IntPtr.Zero;

			// CreateProcessAsUser needs a primary token; desired access 0 asks for the same rights
			// as the logon token.
			if (DuplicateTokenEx(tmp_hToken, 0, IntPtr.Zero, SECURITY_IMPERSONATION_LEVEL.SecurityImpersonation, TOKEN_TYPE.TokenPrimary, ref tmp_hTokenNew) == false)
			{
				tmpErrorCD = Marshal.GetLastWin32Error();

				CloseHandle(tmp_hToken);

				throw new UserException(GetExceptionMessage("DuplicateTokenEx", tmpErrorCD));
			}

			PROFILEINFO tmpProfile = new PROFILEINFO();

			tmpProfile = new PROFILEINFO();

			IntPtr tmpEnvironment = IntPtr.Zero;

			// Without a profile, tmpEnvironment stays IntPtr.Zero and the child gets the calling
			// process's environment instead of the user's.
			if (inLoadUserProfile)
			{
				// dwSize must hold the marshalled struct size before the call; on success
				// LoadUserProfile writes the profile handle into hProfile, which is why the struct
				// goes by ref.
				tmpProfile.dwSize = (uint)Marshal.SizeOf(tmpProfile);
				tmpProfile.lpUserName = inUserName;

				if (LoadUserProfile(tmp_hTokenNew, ref tmpProfile) == false)
				{
					tmpErrorCD = Marshal.GetLastWin32Error();

					CloseHandle(tmp_hToken);
					CloseHandle(tmp_hTokenNew);

					throw new UserException(GetExceptionMessage("LoadUserProfile", tmpErrorCD));
				}

				if (CreateEnvironmentBlock(out tmpEnvironment, tmp_hTokenNew, false) == false)
				{
					tmpErrorCD = Marshal.GetLastWin32Error();

					// The profile is unloaded while the token it was loaded with is still open.
					UnloadUserProfile(tmp_hTokenNew, tmpProfile.hProfile);
					CloseHandle(tmp_hToken);
					CloseHandle(tmp_hTokenNew);

					throw new UserException(GetExceptionMessage("CreateEnvironmentBlock", tmpErrorCD));
				}
			}

			#region CreateProcessAsUser.
			STARTUPINFO tmpStartupInfo = new STARTUPINFO();

			tmpStartupInfo = new STARTUPINFO();
			tmpStartupInfo.cb = (uint)Marshal.SizeOf(tmpStartupInfo);
			// Targets the interactive window station's default desktop so the child's windows
			// appear there.
			tmpStartupInfo.lpDesktop = @"winsta0\default";

			PROCESS_INFORMATION tmpProcessInfo = new PROCESS_INFORMATION();

			tmpProcessInfo = new PROCESS_INFORMATION();

			// For example C:\Tools\run.exe with arguments -v gives "C:\Tools\run.exe" -v; the
			// quotes keep a path with spaces as one token.
			string tmpCommnadLine = "\"" + tmpFileInfo.FullName + "\" " + inArguments;

			// Passing 1 for bInheritHandles lets the child inherit this process's inheritable
			// handles. CREATE_UNICODE_ENVIRONMENT matches the wide-character block from
			// CreateEnvironmentBlock, and DETACHED_PROCESS keeps a console child off this
			// process's console.
			if (CreateProcessAsUser(tmp_hTokenNew,
									tmpFileInfo.FullName,
									tmpCommnadLine,
									IntPtr.Zero,
									IntPtr.Zero,
									1,
									CREATE_UNICODE_ENVIRONMENT | NORMAL_PRIORITY_CLASS | DETACHED_PROCESS,
									tmpEnvironment,
									tmpFileInfo.Directory.FullName,
									ref tmpStartupInfo,
									ref tmpProcessInfo) == false)
			{
				int tmpLastErrorCD = Marshal.GetLastWin32Error();

				if (inLoadUserProfile)
				{
					DestroyEnvironmentBlock(tmpEnvironment);
					UnloadUserProfile(tmp_hTokenNew, tmpProfile.hProfile);
				}

				CloseHandle(tmp_hToken);
				CloseHandle(tmp_hTokenNew);

				throw new UserException(GetExceptionMessage("CreateProcessAsUser", tmpLastErrorCD));
			}

			#endregion

			// The new process has its own copy of the environment; the profile stays loaded until the info is released.
			if (inLoadUserProfile)
				DestroyEnvironmentBlock(tmpEnvironment);

			// hProfile is set separately; when no profile was loaded it stays IntPtr.Zero, which
			// tells the release code to skip unloading.
			return new ProcessAsUserInfo(tmp_hToken, tmp_hTokenNew, tmpProcessInfo.hProcess, tmpProcessInfo.hThread, tmpProcessInfo.dwProcessId, tmpProcessInfo.dwThreadId) { hProfile = tmpProfile.hProfile };
		}
		/// <summary>
		/// Builds the text as the API name, the numeric code and, on a new line, the system's
		/// description; for example ("LogonUser", 5) gives "LogonUser Error : 5" followed by the
		/// message.
		/// </summary>
		internal static string GetExceptionMessage(string inAPIName, int inLastErrorCD)
		{
			try
			{
				StringBuilder tmpBuffer = new StringBuilder(255);

				// The result of FormatMessage is not checked; if it finds no text the buffer stays
				// empty and the message ends after the newline.
				FormatMessage(FORMAT_MESSAGE_FROM_SYSTEM, IntPtr.Zero, (uint)inLastErrorCD, 0, tmpBuffer, tmpBuffer.Capacity, IntPtr.Zero);

				return inAPIName + " Error : " + inLastErrorCD.ToString() + Environment.NewLine + tmpBuffer.ToString();
			}
			catch
			{
				return inAPIName + " Error : " + inLastErrorCD.ToString();
			}
		}

		#region [-1]指定実行.
		/// <summary>
		/// ExitCode is read inside the using block, while the info object still holds the process
		/// handle; the calling thread blocks until the child ends.
		/// </summary>
		public static int CreateProcessWithWait(string inFilePath, string inArguments, string inUserName, string inDomain, string inPassword, bool inLoadUserProfile)
		{
			using (ProcessAsUserInfo tmpProcessInfo = CreateProcess(inFilePath, inArguments, inUserName, inDomain, inPassword, inLoadUserProfile))
			{
				tmpProcessInfo.WaitForExit();
				return tmpProcessInfo.ExitCode;
			}
		}
		#endregion

		#endregion


		#region Internal 定数
		private const uint FORMAT_MESSAGE_FROM_SYSTEM = 0x00001000;

		internal const int LOGON32_LOGON_INTERACTIVE = 2;
		internal const int LOGON32_LOGON_NETWORK = 3;
		internal const int LOGON32_LOGON_BATCH = 4;
		internal const int LOGON32_LOGON_SERVICE = 5;

		internal const int LOGON32_PROVIDER_DEFAULT = 0;

		// Creation flags.
		internal const int CREATE_DEFAULT_ERROR_MODE = 0x04000000;
		internal const int CREATE_NEW_CONSOLE = 0x00000010;
		internal const int CREATE_NEW_PROCESS_GROUP = 0x00000200;
		internal const int CRAETE_SEPARATE_WOW_VDM = 0x00000800;
		internal const int CREATE_SUSPENDED = 0x00000004;
		/// <summary>
		/// CreateProcess combines this with NORMAL_PRIORITY_CLASS and DETACHED_PROCESS: 0x400 |
		/// 0x20 | 0x8 = 0x428.
		/// </summary>
		internal const int CREATE_UNICODE_ENVIRONMENT = 0x00000400;
		internal const int DEBUG_PROCESS = 0x00000001;
		internal const int DEBUG_ONLY_THIS_PROCESS = 0x00000002;
		internal const int DETACHED_PROCESS = 0x00000008;

		// Priority class.
		internal const int HIGH_PRIORITY_CLASS = 0x00000080;
		internal const int IDLE_PRIORITY_CLASS = 0x00000040;
		internal const int NORMAL_PRIORITY_CLASS = 0x00000020;
		internal const int REALTIME_PRIORTIY_CLASS = 0x00000100;
		#endregion
		#region Internal 構造体
		// CreateProcessAsUser Additional Struct.
		internal struct PROCESS_INFORMATION
		{
			internal IntPtr hProcess;
			internal IntPtr hThread;
			internal uint dwProcessId;
			internal uint dwThreadId;
		}
		/// <summary>
		/// Field order and CharSet.Auto must match the native layout, since the struct is
		/// marshalled by ref to LoadUserProfile; hProfile is the output field.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		internal struct PROFILEINFO
		{
			public uint dwSize;
			public uint dwFlags;
			public string lpUserName;
			public string lpProfilePath;
			public string lpDefaultPath;
			public string lpServerName;
			public string lpPolicyPath;
			public IntPtr hProfile;
		}
		internal enum SECURITY_IMPERSONATION_LEVEL
		{
			SecurityAnonymous,
			SecurityIdentification,
			SecurityImpersonation,
			SecurityDelegation
		}
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		internal struct STARTUPINFO
		{
			internal uint cb;
			internal string lpReserved;
			internal string lpDesktop;
			internal string lpTitle;
			internal uint dwW;
			internal uint dwY;
			internal uint dwXSize;
			internal uint dwYSize;
			internal uint dwXCountChars;
			internal uint dwYCountChars;
			internal uint dwFillAttribute;
			internal uint dwFlags;
			internal short wShowWindow;
			internal short cbReserved2;
			internal IntPtr lpReserved2;
			internal IntPtr hStdInput;
			internal IntPtr hStdOutput;
			internal IntPtr hStdError;
		}
		internal enum TOKEN_TYPE
		{
			TokenPrimary = 1,
			TokenImpersonation = 2
		}
		#endregion
		
		[DllImport("Kernel32")]
		internal extern static bool CloseHandle(IntPtr handle);

		#region [-1]外部メソッド
		[DllImport("kernel32.dll")]
		internal static extern uint FormatMessage(uint dwFlags, IntPtr lpSource, uint dwMessageId,
							   uint dwLanguageId, StringBuilder lpBuffer, int nSize, IntPtr Arguments);


		/// <summary>
		/// SetLastError = true on these imports is what lets Marshal.GetLastWin32Error return their
		/// failure codes.
		/// </summary>
		[DllImport("advapi32", CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern bool CreateProcessAsUser(IntPtr hToken,
										  string lpApplicationName,
										  string lpCommandLine,
										  IntPtr lpProcessAttribute,
										  IntPtr lpThreadAttribute,
										  int bInheritHandles,
										  UInt32 dwCreationFlags,
										  IntPtr lpEnvironment,
										  string lpCurrentDirectory,
										  ref STARTUPINFO lpStartupInfo,
										  ref PROCESS_INFORMATION lpProcessInformation);

		[DllImport("advapi32", CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern bool LogonUser(
		string lpszUsername,
		string lpszDomain,
		string lpszPassword,
		uint dwLogonType,
		uint dwLogonProvider,
		ref IntPtr phToken);

		[DllImport("userenv", CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern bool LoadUserProfile(
		IntPtr hToken,
		ref PROFILEINFO lpProfileInfo);

		[DllImport("userenv.dll", CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern bool CreateEnvironmentBlock(
		out IntPtr lpEnvironment,
		IntPtr hToken,
		bool bInherit);

		[DllImport("userenv.dll", CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern bool DestroyEnvironmentBlock(IntPtr lpEnvironment);

		[DllImport("userenv.dll", CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern bool UnloadUserProfile(
		IntPtr hToken,
		IntPtr hProfile);

		[DllImport("advapi32", CharSet = CharSet.Auto, SetLastError = true)]
		internal static extern bool DuplicateTokenEx(
		IntPtr hExistingToken,
		uint dwDesiredAccess,
		IntPtr lpTokenAttributes,
		SECURITY_IMPERSONATION_LEVEL ImpersonationLevel,
		TOKEN_TYPE TokenType,
		ref IntPtr phNewToken);
		#endregion
	}
}
