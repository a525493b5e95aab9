/*
 * Runs a child process to completion while capturing its standard output and standard error as
 * text. Start blocks until the run is over. It resets earlier results, forces the start info into
 * redirect mode and starts one reader thread per redirected stream. It then waits up to
 * TimeoutMilliseconds, killing the process on timeout, joins the readers and splits the captured
 * text into lines. The results are stored in properties, so the same instance can be started
 * again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// ProcessRedirect(プロセスリダイレクト)機能を表します。
	/// </summary>
	public class ProcessRedirect : Process
	{
		/// <summary>
		/// Raw text filled in by the reader threads; it is read only after those threads have been
		/// joined.
		/// </summary>
		string m_StandardOutput = null;
		string m_StandardError = null;

		#region Constructor.
		/// <summary>
		/// ProcessRedirect クラスの新しいインスタンスを初期化します。
		/// </summary>
		public ProcessRedirect()
		{
			#region [-1] Initialization.
			RedirectStandardOutput = true;
			RedirectStandardError = true;
			// A value of -1 makes WaitForExit wait without a limit.
			TimeoutMilliseconds = -1;
			#endregion
		}
		/// <summary>
		/// ProcessRedirect クラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="inRedirectStandardOutput">標準コンソール出力をリダイレクトする場合はtrue、それ以外はfalseを指定します。</param>
		/// <param name="inRedirectStandardError">標準エラー出力をリダイレクトすることもできます。<para>（StandardError プロパティは必須です）<b>StandardError</b> プロパティを申請する前に、<see cref="StartInfo().RedirectStandardError"/> を <b>true</b> に設定します。</para></param>
		public ProcessRedirect(bool inRedirectStandardOutput, bool inRedirectStandardError)
		{
			#region [-1] Initialization.
			RedirectStandardOutput = inRedirectStandardOutput;
			RedirectStandardError = inRedirectStandardError;
			TimeoutMilliseconds = -1;
			#endregion
		}
		#endregion

		#region public プロパティ.
		/// <summary>
		/// タイムアウトまでのミリ秒を取得または設定します。
		/// </summary>
		public int TimeoutMilliseconds { get; set; }
		/// <summary>
		/// 標準コンソール出力をリダイレクトする場合はtrue、それ以外はfalseが格納されています。
		/// </summary>
		public bool RedirectStandardOutput { get; set; }
		/// <summary>
		/// 標準コンソール出力文字列 を取得します。
		/// </summary>
		public string StandardOutputMessage { get; private set; }
		/// <summary>
		/// 標準コンソール出力文字列の配列 を取得します。
		/// </summary>
		public string[] StandardOutputStrings { get; private set; }
		/// <summary>
		/// 標準エラー出力をリダイレクトすることもできます。<para>（StandardError プロパティは必須です）<b>StandardError</b> プロパティを申請する前に、<see cref="StartInfo().RedirectStandardError"/> を <b>true</b> に設定します。</para>
		/// </summary>
		public bool RedirectStandardError { get; set; }
		/// <summary>
		/// 標準エラー出力文字列 を取得します。
		/// </summary>
		public string StandardErrorMessage { get; private set; }
		/// <summary>
		/// 標準エラー出力文字列の配列 を取得します。
		/// </summary>
		public string[] StandardErrorStrings { get; private set; }
		#endregion

		#region Public メソッド
		/// <summary>
		/// プロセスを開始します。
		/// </summary>
		/// <returns>呼び出し元が現在の <see cref="Process"/> コンポーネントに新しいプロセスのリソースを起動または再利用できた場合は <see langword="true"/>、それ以外の場合は<see langword="false"/>。</returns>
		public new bool Start()
		{
			#region [-1] 再利用対応初期化処理.
			// These are cleared first so that a second Start does not expose the previous run's
			// output. An empty array and an empty string mean nothing was captured.
			StandardOutputMessage = string.Empty;
			StandardOutputStrings = new string[0];
			m_StandardOutput = null;

			StandardErrorMessage = string.Empty;
			StandardErrorStrings = new string[0];
			m_StandardError = null;
			#endregion
			#region [-1] RedirectOption.
			// Redirection requires UseShellExecute to be false. These StartInfo settings are
			// overwritten on every call, so the class's Redirect properties, not StartInfo, decide
			// what is captured.
			StartInfo.UseShellExecute = false;
			StartInfo.CreateNoWindow = true;
			StartInfo.RedirectStandardOutput = RedirectStandardOutput;
			StartInfo.RedirectStandardError = RedirectStandardError;
			#endregion

			// Start is declared with new, so code that holds this object as a Process calls
			// Process.Start instead, and none of this capture runs.
			bool tmpState = base.Start();

			#region [-1] Redirect Wait.
			Thread tmpOutputThread = null;
			Thread tmpThread = null;
			if (RedirectStandardOutput)
			{
				// Each stream is drained on its own thread, so the child cannot stall on a full
				// pipe while the other stream is being read.
				tmpOutputThread = new Thread(doRedirectStandardOutput);
				tmpOutputThread.Start(StandardOutput);
			}
			if (RedirectStandardError)
			{
				tmpThread = new Thread(doRedirectStandardError);
				tmpThread.Start(StandardError);
			}

			// The wait comes before the joins, so both raw strings are complete before they are
			// converted.
			doWaitProcess();

			if (tmpOutputThread != null)
				tmpOutputThread.Join();
			if (tmpThread != null)
				tmpThread.Join();
			#endregion

			#region [-1] Redirect Convert.
			if (RedirectStandardOutput)
				if (m_StandardOutput != null)
				{
					// Text is converted only when its reader stored a result. The message is
					// rebuilt from the split lines, so its line breaks are normalized.
					StandardOutputStrings = doConvert2Strings(m_StandardOutput);
					StandardOutputMessage = doConvert2String(StandardOutputStrings);
				}

			if (RedirectStandardError)
				if (m_StandardError != null)
				{
					StandardErrorStrings = doConvert2Strings(m_StandardError);
					StandardErrorMessage = doConvert2String(StandardErrorStrings);
				}
			#endregion

			return tmpState;
		}
		#endregion
		#region Private メソッド
		void doWaitProcess()
		{
			// On timeout the process is killed and then awaited without a limit.
			// InvalidOperationException, which Kill raises when the process has already exited, is
			// ignored; any other exception propagates.
			if (WaitForExit(TimeoutMilliseconds))
				return;

			try
			{
				// イベントで、破棄対象となっているものを参照しようとした場合に発生する例外.
				// System.InvalidOperationException

				Kill();
				WaitForExit();
			}
			catch (System.InvalidOperationException)
			{
			}
			catch
			{
				throw;
			}
		}

		void doRedirectStandardOutput(object inStreamReader)
		{
			m_StandardOutput = ((StreamReader)inStreamReader).ReadToEnd();
		}

		void doRedirectStandardError(object inStreamReader)
		{
			m_StandardError = ((StreamReader)inStreamReader).ReadToEnd();
		}

		/// <summary>
		/// Splits text into lines after turning Environment.NewLine and any lone carriage return
		/// into line feeds. Blank lines are held back and written only when a later non-blank line
		/// arrives, so trailing blank lines are dropped while leading and inner ones are kept.
		/// Example: "a\n\nb\n\n" gives ["a", "", "b"].
		/// </summary>
		static string[] doConvert2Strings(string inString)
		{
			if (inString.Length == 0)
				return new string[0];

			string tmpString;

			tmpString = inString.Replace(Environment.NewLine, "\n");
			tmpString = tmpString.Replace("\r", "\n");

			List<string> tmpList = new List<string>();
			List<string> tmpListBlank = new List<string>();
			StringBuilder tmpBuilder = new StringBuilder();

			char tmpLf = '\n';

			for (int tmpCount = 0; tmpCount < tmpString.Length; tmpCount++)
				if (tmpString[tmpCount] == tmpLf)
				{
					if (tmpBuilder.Length == 0)
						tmpListBlank.Add(string.Empty);
					else
					{
						tmpList.AddRange(tmpListBlank);
						tmpList.Add(tmpBuilder.ToString());
						tmpBuilder.Clear();
						tmpListBlank.Clear();
					}
				}
				else
					tmpBuilder.Append(tmpString[tmpCount]);

			if (tmpBuilder.Length != 0)
			{
				tmpList.AddRange(tmpListBlank);
				tmpList.Add(tmpBuilder.ToString());
			}

			return tmpList.ToArray();
		}

		/// <summary>
		/// Every line, including the last, is followed by Environment.NewLine; an empty array gives
		/// an empty string.
		/// </summary>
		static string doConvert2String(string[] inStandardStrings)
		{
			if (inStandardStrings.Length == 0)
				return string.Empty;

			StringBuilder tmpBuilder = new StringBuilder();

			foreach (string tmp in inStandardStrings)
				tmpBuilder.Append(tmp + Environment.NewLine);

			return tmpBuilder.ToString();
		}

		#endregion
	}
}
