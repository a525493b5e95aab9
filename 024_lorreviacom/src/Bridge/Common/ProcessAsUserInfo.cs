/*
 * Holds the native handles of a process started by ProcessAsUser.CreateProcess and tracks its
 * lifetime. The constructor starts a background thread that blocks on the process handle, so
 * HasExited and WaitForExit follow that thread, while ExitCode asks Windows directly. doRelease,
 * registered through AddRelease, unloads the profile and closes the tokens and handles.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace lorrevia.com.Bridge.Common
{
	public class ProcessAsUserInfo : DisposeBase
	{
		#region private フィールド
		System.Threading.Thread m_ProcessThread;
		#endregion
		#region Internal プロパティ
		internal IntPtr hToken { get; private set; }
		internal IntPtr hTokenNew { get; private set; }
		/// <summary>
		/// Settable so CreateProcess can fill it after construction; IntPtr.Zero means no profile
		/// was loaded.
		/// </summary>
		internal IntPtr hProfile { get; set; }
		internal IntPtr hProcess { get; private set; }
		internal IntPtr hThread { get; private set; }
		internal uint dwProcessId { get; private set; }
		#endregion
		#region Internal プロパティ
		public int ProcessID { get { return (int)dwProcessId; } }
		internal uint dwThreadId { get; private set; }
		public int ThreadID { get { return (int)dwThreadId; } }
		/// <summary>
		/// True once the waiting thread has ended, that is once the process handle was signalled.
		/// </summary>
		public bool HasExited
		{
			get
			{
				if (m_ProcessThread.IsAlive)
					return false;

				return true;
			}
		}
		public int ExitCode
		{
			get
			{
				uint tmpExitCode;
				// While the process still runs this succeeds and returns STILL_ACTIVE rather than
				// failing.
				if (GetExitCodeProcess(hProcess, out tmpExitCode) == false)
				{
					int tmpErrorCD = Marshal.GetLastWin32Error();
					throw new UserException(ProcessAsUser.GetExceptionMessage("GetExitCodeProcess", tmpErrorCD));
				}

				return (int)tmpExitCode;
			}
		}
		#endregion

		internal ProcessAsUserInfo(IntPtr inhToken, IntPtr inhTokenNew, IntPtr inhProcess, IntPtr inhThread, uint indwProcessId, uint indwThreadId)
		{
			hToken = inhToken;
			hTokenNew = inhTokenNew;
			hProcess = inhProcess;
			hThread = inhThread;
			dwProcessId = indwProcessId;
			dwThreadId = indwThreadId;

			AddRelease(new ReleaseMethod(doRelease));

			m_ProcessThread = new System.Threading.Thread(doProcessThread);
			// Background, so this waiting thread does not keep the current process alive at
			// shutdown.
			m_ProcessThread.IsBackground = true;
			m_ProcessThread.Start();
		}
		void doProcessThread()
		{
			WaitForSingleObject(hProcess, INFINITE);
		}
		void doRelease()
		{
			if (hToken != IntPtr.Zero)
				CloseHandle(hToken);

			// The profile is unloaded before hTokenNew is closed, because UnloadUserProfile needs
			// that token.
			if (hProfile != IntPtr.Zero)
				ProcessAsUser.UnloadUserProfile(hTokenNew, hProfile);

			if (hTokenNew != IntPtr.Zero)
				CloseHandle(hTokenNew);

			if (hThread != IntPtr.Zero)
				CloseHandle(hThread);

			if (hProcess != IntPtr.Zero)
				CloseHandle(hProcess);
		}
		public void WaitForExit()
		{
			m_ProcessThread.Join();
		}
		public void Kill()
		{
			// The exit code becomes INFINITE, so ExitCode then reads -1 after the cast to int.
			TerminateProcess(hProcess, INFINITE);
		}

		internal const uint INFINITE = 0xFFFFFFFF;

		[DllImport("Kernel32")]
		internal extern static bool CloseHandle(IntPtr handle);

		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern bool GetExitCodeProcess(IntPtr hProcess, out uint ExitCode);

		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern uint WaitForSingleObject(IntPtr hHandle, uint dwMilliseconds);

		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern bool TerminateProcess(IntPtr hProcess, uint uExitCode);

	}
}
