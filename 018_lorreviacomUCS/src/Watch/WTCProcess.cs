/*
 * Counts the running processes for each enabled process name in the process watch INI and saves
 * MNTProcess records. Object_GetInstances reloads the INI and makes one InstanceObject_Process for
 * each distinct display name. Object_WriteInstance counts the matching processes, optionally
 * filtered by a command-line regular expression. It saves a record on the first check, when the
 * count changes, or once ProcessMonitorIntervalSeconds have passed since the last saved record.
 * That record is kept on the instance object for the next comparison.
 */
using System;
using System.Collections.Generic;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Watch
{
	public class WTCProcess : WTCBase_Object
	{
		#region Constants

		private const string c_MyTaskCD = "UCSProcessWatch";
		private const string c_MyTaskName = "Process Watching";

		#endregion

		#region IWatchTask

		public static string MyTaskCD
		{
			get { return WTCProcess.c_MyTaskCD; }
		}

		public static string MyTaskName
		{
			get { return WTCProcess.c_MyTaskName; }
		}

		public override string TaskCD
		{
			get { return WTCProcess.c_MyTaskCD; }
		}

		public override string TaskName
		{
			get { return WTCProcess.c_MyTaskName; }
		}

		#endregion

		#region Install & Uninstall

		public static INIWatchTask Install(INIWatchSRV inINIWatchSRV)
		{
			INIWatchSRV wINIWatchSRV = new INIWatchSRV();

			INIWatchTask wINIWatchTask = new INIWatchTask(wINIWatchSRV.INIWatchTasks);

			// Table List にはオプションがない
			{
				// Set defaults of INIWatchTask
				wINIWatchTask.TaskCD = WTCProcess.c_MyTaskCD;
				wINIWatchTask.TaskName = WTCProcess.c_MyTaskName;

				wINIWatchTask.ModuleType = INIWatchTask.ModuleTypeCode.DLL;
				wINIWatchTask.WatchDLLType = INIWatchTask.WatchDLLTypeCode.UCSProcessWatch;
				// Runs every 60 seconds with no runtime limit. Exit code 0 is the only normal
				// code.
				wINIWatchTask.IntervalSeconds = 60;
				wINIWatchTask.UseReturnCodeCheck = true;
				wINIWatchTask.NormalCodeList.Clear();
				wINIWatchTask.NormalCodeList.Add(0);

				wINIWatchTask.MaximumRuntimeSeconds = -1;
				// 他のオプションはデフォルト値

				// Install to INI file
				inINIWatchSRV.InstallTask(wINIWatchTask);
			}

			return wINIWatchTask;
		}

		public static void Uninstall(INIWatchSRV inINIWatchSRV)
		{
			// Uninstall from INI file
			inINIWatchSRV.UninstallTask(WTCProcess.c_MyTaskCD);
		}

		public static bool EnableProcessWatch(INIWatchSRV inINIWatchSRV)
		{
			INIWatchTask wINIWatchTask = inINIWatchSRV.FoundINIWatchTask(WTCProcess.c_MyTaskCD);
			if (wINIWatchTask == null)
			{
				return false;
			}
			return true;
		}

		#endregion

		public WTCProcess(INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, NTServiceBase inNTServiceBase, string inOwnerCD)
							: base(inINIWatchSRV
								, inINIWatchTask
								, inNTServiceBase
								, WTCProcess.c_MyTaskCD
								, inOwnerCD)
		{
		}

		public override void Initialize()
		{
			this.LogWriterForWTC.WriteLogInformationMessage(1000);
		}

		public override void Finally()
		{
			this.LogWriterForWTC.WriteLogInformationMessage(9000);
		}

		/// <summary>
		/// A stop demand returns the instances gathered so far. When two enabled entries share a
		/// DisplayProcessName, only the first is kept.
		/// </summary>
		protected override InstanceObject[] Object_GetInstances()
		{
			INIProcessWatch.Refresh();

			List<InstanceObject_Process> wInstanceObject_ProcessList = new List<InstanceObject_Process>();

			foreach (INIProcessName wINIProcessName in INIProcessWatch.INIProcessNames)
			{
				if (this.StateOfStopDemand == true)
				{
					break;
				}
				if (wINIProcessName.Enable == true && this.doFind(wInstanceObject_ProcessList, wINIProcessName) == false)
				{
					wInstanceObject_ProcessList.Add(new InstanceObject_Process(wINIProcessName));
				}
			}

			return wInstanceObject_ProcessList.ToArray();
		}

		/// <summary>
		/// Linear search that compares display names with ordinal, case-sensitive string equality.
		/// </summary>
		private bool doFind(List<InstanceObject_Process> inInstanceObject_ProcessList, INIProcessName inINIProcessName)
		{
			foreach (InstanceObject_Process wInstanceObject_Process in inInstanceObject_ProcessList)
			{
				if (wInstanceObject_Process.INIProcessName.DisplayProcessName == inINIProcessName.DisplayProcessName)
				{
					return true;
				}
			}
			return false;
		}

		protected override bool Object_WriteInstance(InstanceObject inInstanceObject, out string outErrorMessage)
		{
			outErrorMessage = string.Empty;

			InstanceObject_Process wInstanceObject_Process = (InstanceObject_Process)inInstanceObject;

			// An instance named "system", in any letter case, is rejected with an error message
			// and never counted.
			if (wInstanceObject_Process.InstanceName.ToLower() == "system")
			{
				outErrorMessage = "Process is OS Kernel : " + wInstanceObject_Process.InstanceName;
				return false;
			}

			MNTProcess wCurrentMNTProcess = this.GetMNTProcess(wInstanceObject_Process.INIProcessName);
			if (this.doCheck(wInstanceObject_Process, wCurrentMNTProcess) == true)
			{
				// [Sceduleに沿ってファイルに保存]する
				wCurrentMNTProcess.SaveUCSMonitorFile();
				// LastMNTProcess changes only when a record is saved, so the interval is measured
				// from the last save, not from the last check.
				wInstanceObject_Process.LastMNTProcess = wCurrentMNTProcess;
			}

			return true;
		}

		private MNTProcess GetMNTProcess(INIProcessName inINIProcessName)
		{
			int wProcessCount = this.doGetProcessCount(inINIProcessName);
			return new MNTProcess(WatcherTypeCode.UCSWindowsWatcher, inINIProcessName.ProcessName, wProcessCount, inINIProcessName.DisplayProcessName);
		}

		/// <summary>
		/// Without the regular expression, every process found by name counts. With it, only
		/// processes whose non-empty command line matches are counted. The finally block disposes
		/// every ProcessInfo even if counting throws.
		/// </summary>
		private int doGetProcessCount(INIProcessName inINIProcessName)
		{
			ProcessInfo[] wProcessInfos = null;

			try
			{
				wProcessInfos = ProcessInfo.GetProcessInfos(inINIProcessName.ProcessName);

				if (inINIProcessName.UseCommandLineRegularExpression == false)
				{
					return wProcessInfos.Length;
				}

				int wProcessCount = 0;
				foreach (ProcessInfo wProcessInfo in wProcessInfos)
				{
					if (string.IsNullOrEmpty(wProcessInfo.CommandLine))
					{
						continue;
					}
					if (CheckMethod.RegularExpression(wProcessInfo.CommandLine
													, inINIProcessName.CommandLineRegularExpression
													, inINIProcessName.CommandLineIgnoreCase))
					{
						wProcessCount++;
					}
				}
				return wProcessCount;
			}
			catch
			{
				throw;
			}
			finally
			{
				if (wProcessInfos != null)
				{
					foreach (ProcessInfo wProcessInfo in wProcessInfos)
					{
						wProcessInfo.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Example with a 300-second interval and a last saved count of 2: a count of 2 after 200
		/// seconds returns false, a count of 2 after 300 seconds returns true, and a count of 3
		/// after 60 seconds returns true.
		/// </summary>
		private bool doCheck(InstanceObject_Process inInstanceObject_Process, MNTProcess inCurrentMNTProcess)
		{
			// 初回は必ず出力
			if (inInstanceObject_Process.LastMNTProcess == null)
			{
				return true;
			}
			if (inInstanceObject_Process.LastMNTProcess.ProcessCount != inCurrentMNTProcess.ProcessCount)
			{
				return true;
			}

			if ((inCurrentMNTProcess.OccurredTime.DateTime - inInstanceObject_Process.LastMNTProcess.OccurredTime.DateTime).TotalSeconds < INIProcessWatch.ProcessMonitorIntervalSeconds)
			{
				return false;
			}
			return true;
		}
	}
}
