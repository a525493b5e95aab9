/*
 * Restarts a chosen set of Windows services together with the running services that depend on
 * them. It reads -s and -q, expands each named service into its running dependents, and unless -q
 * is set shows the list and asks Y/N. It then stops everything and starts it again in reverse. The
 * target list is built dependents-first. The stop phase walks it in that order and pushes each
 * stopped service onto a stack. The start phase enumerates that stack top-first, so each service
 * starts before the ones that depend on it. Each phase returns false on failure, and Run turns
 * that into the process exit code.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Leading;
using System;
using System.Collections.Generic;
using System.Threading;

namespace BRGSRVRestart
{
	public class Exec1 : ConsoleBase
	{
		/// <summary>
		/// Targets in stop order as built by doAddNTService: each entry comes after every running
		/// dependent found under it.
		/// </summary>
		private TargetNTService[]					m_TargetNTServices;
		/// <summary>
		/// Parsed from -q, which defaults to the string "False"; true skips the list display and
		/// the Y/N prompt.
		/// </summary>
		private bool 								m_Quiet;												// True：メッセージ省略指定

		/// <summary>
		/// Filled by doServiceStop only after a service is confirmed stopped; doServiceStart
		/// enumerates it top-first without popping.
		/// </summary>
		private Stack<NTService>					m_NTServiceStack;										// サービス起動スタック

		public Exec1(string inSystemCD, ResourceBase inResource, bool inWriteEventLog) : base(inSystemCD, inResource, inWriteEventLog, true, true)
		{
		}

		public override void Run()
		{
			ConsoleCommon.WriteLine("*** Windows Service Restart ***", ConsoleColor.Magenta);

			// Static, so 300 seconds is in place for every service call made afterwards, including
			// the Wait() calls during argument parsing.
			NTService.DefaultWaitSeconds = 300;

			//*************
			//** 引数取得 **
			//*************

			if (doGetArguments() == false) {
				// Exit codes: 8 for bad arguments, 4 when the list is declined, 12 when a stop or
				// start fails.
				Environment.ExitCode = 8;
				return;
			}

			//***********************
			//** サービス初期表示 **
			//***********************

			if (!m_Quiet) {
				if (doShowService() == false) {														// サービス初期表示
					Environment.ExitCode = 4;
					return;
				}
			}

			//*******************
			//** サービス停止 **
			//*******************

			m_NTServiceStack = new Stack<NTService>();

			// On a failed stop, services already stopped stay stopped, because Run returns before
			// the start phase.
			if (doServiceStop() == false) {														// サービス停止
				Environment.ExitCode = 12;
				return;
			}

			//*******************
			//** サービス起動 **
			//*******************

			if (doServiceStart() == false) {														// サービス起動
				Environment.ExitCode = 12;
				return;
			}
		}

		//******************************
		//** 引数取得 *****************
		//******************************

		//*************
		//** 引数取得 **
		//*************
		private bool doGetArguments()
		{
			EXEArguments tEXEArguments;
			try {
				// Two options with defaults: -s empty, which selects all root services, and -q
				// "False".
				tEXEArguments = new EXEArguments(new string[] { "-s", "-q" }, new string[] { "", bool.FalseString });

			} catch (UserException e) {
				WriteWarningMessage(9900, e.Message);
				return false;

			} catch {
				// Only UserException counts as an argument error; any other exception propagates
				// up to Program, which sets exit code 12.
				throw;
			}

			// -q must parse as a bool, e.g. "true" or "False"; a value such as "yes" draws warning
			// 9900 and fails.
			if (!bool.TryParse(tEXEArguments["-q"], out m_Quiet)) {
				WriteWarningMessage(9900, string.Concat("Invalid /q ", tEXEArguments["-q"]));
				return false;
			}

			List<TargetNTService> t_TargetNTServices = new List<TargetNTService>();
			if (string.IsNullOrEmpty(tEXEArguments["-s"])) {
				// "-s"省略時（全部）
				foreach (NTService t_NTService in BRGEnvironments_Service.GetBridgeRootService()) {
					doAddNTService(t_TargetNTServices, true, t_NTService);
				}

			} else {
				// "-s"指定
				CSV t_CSV = new CSV(tEXEArguments["-s"]);
				// Each comma-separated name is resolved on its own; an unknown name draws warning
				// 9010 and is skipped rather than aborting the run.
				foreach (string t_NTServiceStringXXX in t_CSV.Items) {
					// 不正な値を排除
					NTService t_NTService = NTService.GetNTService(t_NTServiceStringXXX);

					if (t_NTService == null) {
						WriteWarningMessage(9010, t_NTServiceStringXXX);
						continue;
					}

					doAddNTService(t_TargetNTServices, true, t_NTService);
				}
			}

			// This also happens when every named service is already stopped, since doAddNTService
			// drops stopped services.
			if (t_TargetNTServices.Count == 0) {
				WriteErrorMessage(9000);
				return false;
			}

			m_TargetNTServices = t_TargetNTServices.ToArray();

			return true;
		}

		/// <summary>
		/// Depth-first walk that appends a service's dependents before the service itself. A
		/// service whose Wait() status is Stopped is dropped together with its whole subtree, with
		/// a warning only for roots. Example: root A with running dependent B, which has running
		/// dependent C, yields the list C, B, A.
		/// </summary>
		private void doAddNTService(List<TargetNTService> inTargetNTServiceList, bool inIsRoot, NTService inNTService)
		{
			if (inNTService.Wait() == NTService.NTServiceStatus.Stopped) {
				// サービス自体が停止
				if (inIsRoot) {
					WriteWarningMessage(9020, inNTService.ServiceName);
				}
				return;
			}

			foreach (NTService t_NTService in inNTService.DependentServices) {
				doAddNTService(inTargetNTServiceList, false, t_NTService);
			}

			inTargetNTServiceList.Add(new TargetNTService(inIsRoot, inNTService));
		}

		//***************************
		//** サービス初期表示 *******
		//***************************
		private bool doShowService()
		{
			Console.WriteLine();

			ConsoleCommon.WriteLine(MyResource.GetMessage(3000), ConsoleColor.Cyan);
			foreach (TargetNTService tTargetNTService in m_TargetNTServices) {
				NTService tNTService = tTargetNTService.NTService;

				string tNTServiceString;
				// Shows the name alone when both names match, otherwise "ServiceName
				// (ServiceName_Simple)".
				if (tNTService.ServiceName == tNTService.ServiceName_Simple) {
					tNTServiceString = tNTService.ServiceName;
				} else {
					tNTServiceString = tNTService.ServiceName + " (" + tNTService.ServiceName_Simple + ")";
				}

				// Roots are printed white and services pulled in as dependents yellow.
				if (tTargetNTService.IsRoot) {
					ConsoleCommon.WriteLine(tNTServiceString, ConsoleColor.White);
				} else {
					ConsoleCommon.WriteLine(tNTServiceString, ConsoleColor.Yellow);
				}
			}

			// Index 0 is 'y', so only Y continues; N returns false and Run exits with code 4.
			if (ConsoleCommon.WriteReadKey_Index(MyResource.GetMessage(3010) + "(Y/N)", new char[] { 'y', 'n' }, true) != 0) {
				return false;
			}

			return true;
		}

		//*******************
		//** サービス停止 **
		//*******************
		private bool doServiceStop()
		{
			//***********************
			//** UCSサービス停止 **
			//***********************

			// UCSサービスが停止待機になるのを防ぐためにMutexを掴んでおく。
			using (new WaitMutex(UCSEnvironments.UCSServiceStop_MutexString)) {

				Console.WriteLine();

				// Walking dependents-first stops each dependent before the service it depends on.
				foreach (TargetNTService tTargetNTService in m_TargetNTServices) {
					NTService tNTService = tTargetNTService.NTService;

					WriteInformationMessage(1000, tNTService.ServiceName);
					tNTService.Stop();

					tNTService.Refresh();
					// The status is re-read after Refresh; anything other than Stopped aborts the
					// whole phase with error 1091.
					if (tNTService.Status != NTService.NTServiceStatus.Stopped) {
						WriteErrorMessage(1091, tNTService.ServiceName);
						return false;
					}
					WriteInformationMessage(1090, tNTService.ServiceName);

					// A service is pushed only after it is confirmed stopped, so the stack never
					// holds one that failed to stop.
					m_NTServiceStack.Push(tNTService);
				}
			}

			return true;
		}

		//*******************
		//** サービス起動 **
		//*******************
		private bool doServiceStart()
		{
			Console.WriteLine();

			// Enumerating a Stack yields the last pushed item first. With stop order C, B, A, the
			// start order is A, B, C.
			foreach (NTService tNTService in m_NTServiceStack) {

				WriteInformationMessage(2000, tNTService.ServiceName);

				// The name checks come before doCheckRootIsLeadingSRV, so a service matching one
				// of these names never waits for the leading-ready flag.
				if (tNTService.ServiceName == BRGEnvironments_Service.UCSLeadingSRV) {
					// リーディングサービスはUCSリーディング残存Liteを起動しない。
					// また、依存サービスの起動完了待ちをしない。
					tNTService.Start(new string[] { BRGEnvironments_Service.Argument_QuickStart, BRGEnvironments_Service.Argument_SkipServiceStart });

				} else if (tNTService.ServiceName == BRGEnvironments_Service.LB4AgentSRV) {
					// LB4Agentサービスは依存サービスの起動完了待ちをしない。
					tNTService.Start(new string[] { BRGEnvironments_Service.Argument_QuickStart });

				} else if (tNTService.ServiceName == BRGEnvironments_Service.DTSUploadSRV) {
					// DTSUploadサービスは依存サービスの起動完了待ちをしない。
					tNTService.Start(new string[] { BRGEnvironments_Service.Argument_QuickStart });

				} else if (tNTService.ServiceName == BRGEnvironments_Service.DTSDownloadSRV) {
					// DTSDownloadサービスは依存サービスの起動完了待ちをしない。
					tNTService.Start(new string[] { BRGEnvironments_Service.Argument_QuickStart });

				} else if (doCheckRootIsLeadingSRV(tNTService)) {
					// A service that directly depends on the leading service waits for its ready
					// flag, then starts with only the quick-start argument.
					doWaitLeadingReady();
					tNTService.Start(new string[] { BRGEnvironments_Service.Argument_QuickStart });
				} else {
					// Every other service starts with no arguments.
					tNTService.Start();
				}

				tNTService.Refresh();
				// Anything but Running after Refresh ends the loop with error 2091, and the
				// services still below it in the stack are left unstarted.
				if (tNTService.Status != NTService.NTServiceStatus.Running) {
					WriteErrorMessage(2091, tNTService.ServiceName);
					return false;
				}
				WriteInformationMessage(2090, tNTService.ServiceName);
			}

			return true;
		}

		/// <summary>
		/// Only direct dependencies are checked, so a service that reaches the leading service
		/// through another service returns false.
		/// </summary>
		private bool doCheckRootIsLeadingSRV(NTService inNTService)
		{
			foreach (NTService t_ServiceDependedOn in inNTService.ServiceDependedOn) {
				if (t_ServiceDependedOn.ServiceName == BRGEnvironments_Service.UCSLeadingSRV) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// リーディングサービスの駆動を待つ
		/// </summary>
		/// <remarks>
		/// 引数で"/quickstart"指定時のみ。
		/// リーディングサービスの起動後、各種サービスを通常起動すると、
		/// リーディングの処理と競合するので、
		/// リーディングサービスの準備完了信号を確認してから、各種サービスを起動する。
		/// コマンドプロンプトの場合はそんなことはないのだが。
		/// また、余裕をもって各種サービス起動が完了するのを期待するため
		/// スリープ時間は外部サービスへの接続開始時間デフォルト値とする。
		/// そうしないと、外部サービスへの接続開始のときに失敗する。
		/// </remarks>
		private void doWaitLeadingReady()
		{
			// There is no timeout: the loop ends only once INILeadingReady.Ready is true.
			while (true) {
				if (INILeadingReady.Ready == true) {
					// リーディングサービスの準備完了信号を確認できたら待機終了。
					break;
				}
				// リーディングサービスの準備完了信号を確認できでいないので、指定時間スリープ。
				Thread.Sleep(BRGEnvironments.DefaultServiceSleepIntervalMilliSeconds);
			}
		}
	}
}
