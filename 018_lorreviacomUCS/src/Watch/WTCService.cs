/*
 * Reports the state of each Windows service named in the service watch INI. Object_GetInstances
 * reloads the INI, replaces the static s_ServiceControllers array and makes one
 * InstanceObject_Service per listed name. Object_WriteInstance relies on that array being filled
 * first. It looks up the service by name and builds an MNTService from its controller. A record is
 * saved on the first check, when the status changes, or once ServiceMonitorIntervalSeconds have
 * passed since the last saved record.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using ServiceController = WindowsServices.ServiceController; // Mono has no service manager: stand-in in stubs/WindowsServices

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Watch
{
	public class WTCService : WTCBase_Object
	{
		#region Constants

		private const string c_MyTaskCD = "UCSServiceWatch";
		private const string c_MyTaskName = "Windows Service Watching";

		#endregion

		#region Fields

		/// <summary>
		/// Static, so it is shared by every WTCService object. It is replaced on each
		/// Object_GetInstances call and stays null until the first one.
		/// </summary>
		private static ServiceController[] s_ServiceControllers = null;

		#endregion

		#region IWatchTask

		public static string MyTaskCD
		{
			get { return WTCService.c_MyTaskCD; }
		}

		public static string MyTaskName
		{
			get { return WTCService.c_MyTaskName; }
		}

		public override string TaskCD
		{
			get { return WTCService.c_MyTaskCD; }
		}

		public override string TaskName
		{
			get { return WTCService.c_MyTaskName; }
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
				wINIWatchTask.TaskCD = WTCService.c_MyTaskCD;
				wINIWatchTask.TaskName = WTCService.c_MyTaskName;

				wINIWatchTask.ModuleType = INIWatchTask.ModuleTypeCode.DLL;
				wINIWatchTask.WatchDLLType = INIWatchTask.WatchDLLTypeCode.UCSServiceWatch;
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
			inINIWatchSRV.UninstallTask(WTCService.c_MyTaskCD);
		}

		public static bool EnableServiceWatch(INIWatchSRV inINIWatchSRV)
		{
			INIWatchTask wINIWatchTask = inINIWatchSRV.FoundINIWatchTask(WTCService.c_MyTaskCD);
			if (wINIWatchTask == null)
			{
				return false;
			}
			return true;
		}

		#endregion

		public WTCService(INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, NTServiceBase inNTServiceBase, string inOwnerCD)
			: base(inINIWatchSRV
				, inINIWatchTask
				, inNTServiceBase
				, WTCService.c_MyTaskCD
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
		/// Takes a fresh set of controllers so that the lookups in this pass see current services.
		/// </summary>
		private static void RefreshServiceControllers()
		{
			WTCService.s_ServiceControllers = NTService.GetServiceControllers();
		}

		protected override InstanceObject[] Object_GetInstances()
		{
			INIServiceWatch.Refresh();
			WTCService.RefreshServiceControllers();

			List<InstanceObject_Service> wInstanceObject_ServiceList = new List<InstanceObject_Service>();

			// Windows サービスの ServiceController はインスタンスで処理する必要があるので、
			// Perfomance Counter は使用しない。

			foreach (string wObjectName in INIServiceWatch.ServiceNames)
			{
				// A stop demand discards the names gathered so far and returns an empty array.
				// Unlike the process watch, duplicate names are not filtered.
				if (this.StateOfStopDemand == true)
				{
					return new InstanceObject[0];
				}

				wInstanceObject_ServiceList.Add(new InstanceObject_Service(wObjectName));
			}

			return wInstanceObject_ServiceList.ToArray();
		}

		protected override bool Object_WriteInstance(InstanceObject inInstanceObject, out string outErrorMessage)
		{
			outErrorMessage = string.Empty;

			InstanceObject_Service wInstanceObject_Service = (InstanceObject_Service)inInstanceObject;

			ServiceController wServiceController = NTService.GetServiceController(WTCService.s_ServiceControllers, wInstanceObject_Service.InstanceName);
			// A service missing from the array is reported with an error message and returns
			// false, so nothing is saved.
			if (wServiceController == null)
			{
				outErrorMessage = "Not Found Service : " + wInstanceObject_Service.InstanceName;
				return false;
			}

			// The controller is disposed once the record has been built and checked.
			using (wServiceController)
			{
				MNTService wCurrentMNTService = new MNTService(WatcherTypeCode.UCSWindowsWatcher, wServiceController);

				if (this.doCheck(wInstanceObject_Service, wCurrentMNTService) == true)
				{
					wCurrentMNTService.SaveUCSMonitorFile();
					wInstanceObject_Service.LastMNTService = wCurrentMNTService;
				}
			}

			return true;
		}

		/// <summary>
		/// Uses the same save rule as the process watch, keyed on ServiceStatus. With a 300-second
		/// interval, an unchanged status 100 seconds after the last save is skipped, while a change
		/// of status is saved at once.
		/// </summary>
		private bool doCheck(InstanceObject_Service inInstanceObject_Service, MNTService inCurrentMNTService)
		{
			// 初回は必ず出力
			if (inInstanceObject_Service.LastMNTService == null)
			{
				return true;
			}
			if (inInstanceObject_Service.LastMNTService.ServiceStatus != inCurrentMNTService.ServiceStatus)
			{
				return true;
			}

			if ((inCurrentMNTService.OccurredTime.DateTime - inInstanceObject_Service.LastMNTService.OccurredTime.DateTime).TotalSeconds < INIServiceWatch.ServiceMonitorIntervalSeconds)
			{
				return false;
			}
			return true;
		}
	}
}
