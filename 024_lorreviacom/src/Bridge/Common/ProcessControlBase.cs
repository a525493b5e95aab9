/*
 * Holds a ProcessStartInfo built by a subclass, together with the Process started from it. It also
 * resolves bare module names the way a command shell does, through the PATH folders and PATHEXT
 * extensions. The constructor asks the subclass for the start info, SetUserInfo may then adjust
 * it, and Start launches the process. Wait, Kill and the process properties all use the Process
 * that Start created. The folder and extension lists are read from the environment once and cached
 * statically for all later lookups.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security;

namespace lorrevia.com.Bridge.Common
{
	public abstract class ProcessControlBase
	{
		ProcessStartInfo m_StartInfo;
		Process m_Process;

		#region Protected abstract メソッド
		/// <summary>
		/// プロセススタートインフォメーションを返します。
		/// </summary>
		/// <param name="inExePath">EXEパスを指定します。</param>
		/// <param name="inArgument">コマンド引数を指定します。</param>
		/// <returns>戻り値です。</returns>
		protected abstract ProcessStartInfo GetStartInfo(string inExePath, string inArgument);
		#endregion

		#region Constructor
		/// <summary>
		/// ProcessControlBase クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="inExePath">プロセススタートする EXE ファイルのフルパスを指定します。</param>
		public ProcessControlBase(string inExePath)
			: this(inExePath, string.Empty)
		{
		}
		/// <summary>
		/// ProcessControl クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="inExePath">プロセススタートする EXE ファイルのフルパスを指定します。</param>
		/// <param name="inArgument">コマンドアーギュメントを指定します。</param>
		public ProcessControlBase(string inExePath, string inArgument)
		{
			// GetStartInfo is virtual and runs from the base constructor, before any subclass
			// constructor body, so an override must build its result from the arguments alone.
			m_StartInfo = GetStartInfo(inExePath, inArgument);
		}
		#endregion

		#region Public メソッド
		/// <summary>
		/// プロセスを開始します。.
		/// </summary>
		public void Start()
		{
			// m_Process stays null until this runs, so Wait, Kill and every process property must
			// be used only after Start.
			m_Process = Process.Start(m_StartInfo);
		}
		/// <summary>
		/// プロセスの終了を待機します。.
		/// </summary>
		public void Wait()
		{
			m_Process.WaitForExit();
		}
		/// <summary>
		/// プロセスを終了します。.
		/// </summary>
		public void Kill()
		{
			m_Process.Kill();
		}

		/// <summary>
		/// プロセス名を取得します。
		/// </summary>
		public string ProcessName { get { return m_Process.ProcessName; } }
		/// <summary>
		/// プロセス ID を取得します。
		/// </summary>
		public int ProcessID { get { return m_Process.Id; } }
		/// <summary>
		/// プロセスが終了している場合にtrueを、まだ起動中の場合にfalseを返します。
		/// </summary>
		public bool HasExited { get { return m_Process.HasExited; } }
		/// <summary>
		/// 終了済みのプロセスが返した値を取得します。<para>（プロセスが終了する前に ExitCode を呼び出すと例外が発生します。）</para>
		/// </summary>
		public int ExitCode { get { return m_Process.ExitCode; } }

		public ProcessStartInfo StartInfo { get { return m_StartInfo; } }
		public Process Process { get { return m_Process; } }
		#endregion
		#region ProcessStartInfo インスタンス.
		/// <summary>
		/// ユーザー情報をセットします。
		/// </summary>
		public void SetUserInfo(string inUserName, string inPassword)
		{
			SetUserInfo(inUserName, null, inPassword);
		}
		/// <summary>
		/// ユーザー情報をセットします。
		/// </summary>
		public void SetUserInfo(string inUserName, string inDomain, string inPassword)
		{
			// Call this before Start, because the values go into the start info that Start passes
			// to Process.Start. An empty domain is stored as null, and the password is added one
			// character at a time to a new SecureString.
			m_StartInfo.UserName = inUserName;

			if (string.IsNullOrEmpty(inDomain))
				m_StartInfo.Domain = null;
			else
				m_StartInfo.Domain = inDomain;

			m_StartInfo.Password = new SecureString();

			for (int tmpCount = 0; tmpCount < inPassword.Length; tmpCount++)
				m_StartInfo.Password.AppendChar(inPassword[tmpCount]);
		}
		#endregion

		static string[] s_DefaultFolders;
		static string[] s_DefaultExtensions;
		#region static Method.
		/// <summary>
		/// 指定したモジュールのパスを取得します。
		/// </summary>
		/// <param name="inModulePath">モジュールのパスを指定します。</param>
		/// <returns>戻り値です。</returns>
		public static string GetModulePath(string inModulePath)
		{
			return GetModulePath(inModulePath, ProcessControlBase.GetDefaultFolders(), ProcessControlBase.GetDefaultExtensions());
		}
		/// <summary>
		/// 指定したモジュール名に該当するフルパスを取得します。
		/// </summary>
		/// <param name="inModulePath">フルパスで指定したモジュールパスを返します。</param>
		/// <param name="inDefaultFolderPaths">格納先を指定します。</param>
		/// <param name="inDefaultExtensions">拡張子を指定します。</param>
		/// <returns>戻り値です。</returns>
		public static string GetModulePath(string inModulePath, string[] inDefaultFolderPaths, string[] inDefaultExtensions)
		{
			// The path is trimmed and checked with FileControl.CheckFilePath. A bare name is then
			// searched in each default folder, while a path with a folder is checked only where it
			// points. Example: "tool" tries folder\tool, then folder\tool plus each PATHEXT
			// extension in order, for every PATH folder, and returns the first file that exists.
			string tmpModulePath = inModulePath.Trim();
			FileInfo tmpFileInfo;

			// 空の文字列が渡された時はエラー.
			if (FileControl.CheckFilePath(tmpModulePath, false, out tmpFileInfo) != CheckPathResultCode.OK)
				return null;

			// パス名とファイル名を分割.
			string tmpFolderPath = Path.GetDirectoryName(tmpModulePath);

			if (string.IsNullOrEmpty(tmpFolderPath))
				tmpFolderPath = null;

			if (tmpFolderPath == null)
			{
				foreach (string tmp in inDefaultFolderPaths)
				{
					// When the extension search returns null, File.Exists is false and the loop
					// moves on to the next folder.
					string tmpFullPath = doGetFullPathWithExtensions(Path.Combine(tmp, tmpModulePath), inDefaultExtensions);

					if (File.Exists(tmpFullPath))
						return tmpFullPath;
				}

				return null;
			}

			// A path that has a folder part is never searched in the default folders; it is
			// checked as given, then with each extension.
			return doGetFullPathWithExtensions(tmpModulePath, inDefaultExtensions);
		}
		static string doGetFullPathWithExtensions(string inPath, string[] inDefaultExtensions)
		{
			// An exact match wins. Extensions are tried only when the name has none, so a missing
			// "tool.txt" returns null while "tool" can become "tool" plus a PATHEXT entry.
			if (File.Exists(inPath))
				return inPath;

			//ファイル名に拡張子がない場合、それぞれの拡張子を付けて確認
			if (string.IsNullOrEmpty(Path.GetExtension(inPath)) == false)
				return null;

			foreach (string tmpEx in inDefaultExtensions)
			{
				string tmpFullPath = inPath + tmpEx;

				if (File.Exists(tmpFullPath))
					return tmpFullPath;
			}

			return null;
		}
		/// <summary>
		/// システム環境規定値から検索先情報を取得します。
		/// </summary>
		/// <returns>検索先フォルダパスを配列で返します。</returns>
		public static string[] GetDefaultFolders()
		{
			if (s_DefaultFolders == null)
			{
				// The list is cached on the first call, so later changes to PATH, for example
				// through ProcessEnvironment.AddPath, are not seen. Empty entries, such as the one
				// after a trailing ';', are kept; Path.Combine then yields the bare name, which
				// resolves against the current directory.
				string[] tmpPaths = Environment.GetEnvironmentVariable("PATH").Split(';');

				for (int tmpCount = 0; tmpCount < tmpPaths.Length; tmpCount++)
					tmpPaths[tmpCount] = tmpPaths[tmpCount].Trim();

				s_DefaultFolders = tmpPaths;
			}

			return s_DefaultFolders;
		}
		/// <summary>
		/// システム環境規定値から拡張子情報を取得します。.
		/// </summary>
		/// <returns>拡張子を配列で返します。</returns>
		public static string[] GetDefaultExtensions()
		{
			if (s_DefaultExtensions == null)
			{
				// Caching works as in GetDefaultFolders. Each entry is appended to the name
				// exactly as written, so it must include its dot.
				string[] tmpPaths = Environment.GetEnvironmentVariable("PATHEXT").Split(';');

				for (int tmpCount = 0; tmpCount < tmpPaths.Length; tmpCount++)
					tmpPaths[tmpCount] = tmpPaths[tmpCount].Trim();

				s_DefaultExtensions = tmpPaths;
			}

			return s_DefaultExtensions;
		}
		#endregion
	}
}
