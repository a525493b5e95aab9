/*
 * Static helpers that start a background process from fixed start settings, built on
 * ProcessControlBase. Each helper creates a new instance and may apply user credentials. It then
 * starts the process and, in the WithWait forms, blocks until it exits. Every helper returns the
 * underlying Process.
 */
using System.Diagnostics;
using System.Security;

namespace lorrevia.com.Bridge.Common
{
	public class ProcessControl_UI : ProcessControlBase
	{
		#region static method
		/// <summary>
		/// プロセスを作成します。（背景動作）
		/// </summary>
		public static Process CreateProcess(string inExePath)
		{
			return CreateProcess(inExePath, string.Empty);
		}
		/// <summary>
		/// プロセスを作成します。（背景動作）
		/// </summary>
		public static Process CreateProcess(string inExePath, string inArgument)
		{
			ProcessControl_UI tmpProcessControl_UI = new ProcessControl_UI(inExePath, inArgument);
			tmpProcessControl_UI.Start();
			// Returns right after starting; the caller owns the Process and must wait for it or
			// check HasExited.
			return tmpProcessControl_UI.Process;
		}
		/// <summary>
		/// ユーザーを指定してプロセスを作成します。（背景動作）
		/// </summary>
		public static Process CreateProcess(string inExePath, string inArgument, string inUserName, string inPassword)
		{
			return CreateProcess(inExePath, inArgument, inUserName, null, inPassword);
		}
		/// <summary>
		/// ユーザーを指定してプロセスを作成します。（背景動作）
		/// </summary>
		public static Process CreateProcess(string inExePath, string inArgument, string inUserName, string inDomain, string inPassword)
		{
			ProcessControl_UI tmpProcessControl_UI = new ProcessControl_UI(inExePath, inArgument);
			tmpProcessControl_UI.SetUserInfo(inUserName, inDomain, inPassword);
			// Process.Start refuses to start a process as another user while UseShellExecute is
			// true, so the default from GetStartInfo is overridden after the credentials are set.
			tmpProcessControl_UI.StartInfo.UseShellExecute = false;
			tmpProcessControl_UI.Start();
			return tmpProcessControl_UI.Process;
		}
		/// <summary>
		/// プロセスを作成し、終了を待ちます。（背景動作）
		/// </summary>
		public static Process CreateProcessWithWait(string inExePath)
		{
			return CreateProcessWithWait(inExePath, string.Empty);
		}
		/// <summary>
		/// プロセスを作成し、終了を待ちます。（背景動作）
		/// </summary>
		public static Process CreateProcessWithWait(string inExePath, string inArgument)
		{
			ProcessControl_UI tmpProcessControl_UI = new ProcessControl_UI(inExePath, inArgument);
			tmpProcessControl_UI.Start();
			tmpProcessControl_UI.Wait();
			// The process has exited by this point, so ExitCode on the returned Process can be
			// read without an exception.
			return tmpProcessControl_UI.Process;
		}
		/// <summary>
		/// ユーザーを指定してプロセスを作成し、終了を待ちます。（背景動作）
		/// </summary>
		public static Process CreateProcessWithWait(string inExePath, string inArgument, string inUserName, string inPassword)
		{
			return CreateProcessWithWait(inExePath, inArgument, inUserName, null, inPassword);
		}
		/// <summary>
		/// ユーザーを指定してプロセスを作成し、終了を待ちます。（背景動作）
		/// </summary>
		public static Process CreateProcessWithWait(string inExePath, string inArgument, string inUserName, string inDomain, string inPassword)
		{
			ProcessControl_UI tmpProcessControl_UI = new ProcessControl_UI(inExePath, inArgument);
			tmpProcessControl_UI.SetUserInfo(inUserName, inDomain, inPassword);
			tmpProcessControl_UI.StartInfo.UseShellExecute = false;
			tmpProcessControl_UI.Start();
			tmpProcessControl_UI.Wait();
			return tmpProcessControl_UI.Process;
		}
		#endregion
		#region Constructor
		/// <summary>
		/// ProcessControl_UI クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="inExePath">プロセススタートする EXE ファイルのフルパスを指定します。</param>
		public ProcessControl_UI(string inExePath)
			: base(inExePath)
		{
		}
		/// <summary>
		/// ProcessControl_UI クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="inExePath">プロセススタートする EXE ファイルのフルパスを指定します。</param>
		/// <param name="inArgument">プロセススタートする引数を指定します。</param>
		public ProcessControl_UI(string inExePath, string inArgument)
			: base(inExePath, inArgument)
		{
		}
		#endregion
		#region Protected field.
		/// <summary>
		/// プロセススタートインフォメーションを返します。
		/// </summary>
		/// <param name="inExePath">EXEパスを指定します。</param>
		/// <param name="inArgument">コマンド引数を指定します。</param>
		/// <returns>戻り値です。</returns>
		protected override ProcessStartInfo GetStartInfo(string inExePath, string inArgument)
		{
			// These defaults apply to every instance; the helpers that take a user switch
			// UseShellExecute to false afterwards.
			return new ProcessStartInfo(inExePath, inArgument)
			{
				CreateNoWindow = true,
				UseShellExecute = true
			};
		}
		#endregion
	}
}
