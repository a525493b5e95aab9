/*
 * Watches a configured list of performance counters. Initialize starts a background thread that
 * turns each enabled WatchCounterInfo into an InstanceMonitor in the inherited
 * InstanceMonitorList. WriteInstanceMonitorList does nothing until that thread has ended, then
 * spreads the monitors over a ThreadPool whose workers pass each one to the inherited
 * WriteInstanceMonitor. Monitor_WriteInstance, overridden here, builds an MNTCustom0 record for
 * counters with no stats type and an MNTCustom1 record otherwise, then passes the record to the
 * monitor's StockMonitor. The static Install, Uninstall and EnablePerformanceMonitorWatch methods
 * manage this task's entry through the INIWatchSRV they are given.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Customize;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Watch 
{
	public class WTCPerformanceMonitor : WTCBase_Monitor
	{
		/// <summary>
		/// Shared settings object from INIPerformanceMonitorWatch.GetInstance. It supplies the
		/// counter list and both thread pool limits.
		/// </summary>
		private INIPerformanceMonitorWatch m_INIPerformanceMonitorWatch;
		/// <summary>
		/// Stays null when Initialize finds no counters. WriteInstanceMonitorList resets it to null
		/// once it has joined the finished thread.
		/// </summary>
		private Thread m_LoadThread;

		/// <summary>
		/// Keys this task's INI entry in Install, Uninstall and EnablePerformanceMonitorWatch, and
		/// is also the task code given to every InstanceMonitor.
		/// </summary>
		private const string c_MyTaskCD = "UCSPerformanceMonitorWatch";
		private const string c_MyTaskName = "Performance Monitor Watching";

		#region IWatchTask

		public static string MyTaskCD 
		{ 
			get { return c_MyTaskCD; }
		}

		public static string MyTaskName 
		{ 
			get { return c_MyTaskName; }
		}

		public override string TaskCD 
		{ 
			get { return WTCPerformanceMonitor.MyTaskCD; }
		}

		public override string TaskName 
		{ 
			get { return WTCPerformanceMonitor.MyTaskName; }
		}

		#endregion

		#region Install & Uninstall

		/// <summary>
		/// Fills a DLL-type task entry with fixed defaults, writes it through
		/// inINIWatchSRV.InstallTask and returns it.
		/// </summary>
		public static INIWatchTask Install(INIWatchSRV inINIWatchSRV)	
		{
			INIWatchSRV wINIWatchSRV = new INIWatchSRV();

			INIWatchTask wINIWatchTask = new INIWatchTask(wINIWatchSRV.INIWatchTasks);

			// Table List にはオプションがない
			{
				// Set defaults of INIWatchTask
				wINIWatchTask.TaskCD = WTCPerformanceMonitor.c_MyTaskCD;
				wINIWatchTask.TaskName = WTCPerformanceMonitor.c_MyTaskName;

				wINIWatchTask.ModuleType = INIWatchTask.ModuleTypeCode.DLL;
				wINIWatchTask.WatchDLLType = INIWatchTask.WatchDLLTypeCode.UCSPerformanceMonitorWatch;
				wINIWatchTask.IntervalSeconds = -1;
				wINIWatchTask.UseReturnCodeCheck = true;
				wINIWatchTask.NormalCodeList.Clear();
				// Exit code 0 becomes the only code treated as normal.
				wINIWatchTask.NormalCodeList.Add(0);

				// This task gets a 30-second runtime limit, whereas the ping, process and service
				// tasks set -1.
				wINIWatchTask.MaximumRuntimeSeconds = 30;
				// 他のオプションはデフォルト値

				// Install to INI file
				inINIWatchSRV.InstallTask(wINIWatchTask);
			}

			return wINIWatchTask;
		}

		public static void Uninstall(INIWatchSRV inINIWatchSRV)	
		{
			// Uninstall from INI file
			inINIWatchSRV.UninstallTask(WTCPerformanceMonitor.c_MyTaskCD);
		}

		/// <summary>
		/// Returns true when an entry with this task code is present, that is, when the watch is
		/// installed.
		/// </summary>
		public static bool EnablePerformanceMonitorWatch(INIWatchSRV inINIWatchSRV)
		{
			INIWatchTask wINIWatchTask = inINIWatchSRV.FoundINIWatchTask(WTCPerformanceMonitor.c_MyTaskCD);
			if (wINIWatchTask == null)	
			{
				return false;
			}
			return true;
		}

		#endregion

		public WTCPerformanceMonitor(INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, NTServiceBase inNTServiceBase, string inOwnerCD)
			: base(inINIWatchSRV
				, inINIWatchTask
				, inNTServiceBase
				, WTCPerformanceMonitor.c_MyTaskCD
				, inOwnerCD)
		{
			// Settings come from the shared instance rather than from the constructor arguments.
			this.m_INIPerformanceMonitorWatch = INIPerformanceMonitorWatch.GetInstance();
		}

		public override void Initialize()
		{
			this.LogWriterForWTC.WriteLogInformationMessage(1000);

			// With no counters configured, no loader thread is started. m_LoadThread stays null,
			// and WriteInstanceMonitorList finds an empty list and returns.
			if (this.m_INIPerformanceMonitorWatch.WatchCounterInfos.Length == 0)
			{
				return;
			}

			// Loading runs off the calling thread, so Initialize returns at once.
			this.m_LoadThread = new Thread(doLoadMonitor);
			this.m_LoadThread.Start();
		}

		/// <summary>
		/// Builds one InstanceMonitor per enabled entry, with a single counter name. The
		/// WatchCounterInfo is kept in Option so that Monitor_WriteInstance can recover it. A stop
		/// demand ends the loop and leaves the list partly filled.
		/// </summary>
		private void doLoadMonitor()
		{
			foreach (WatchCounterInfo wWatchCounterInfo in this.m_INIPerformanceMonitorWatch.WatchCounterInfos)
			{
				if (this.StateOfStopDemand == true)
				{
					break;
				}

				if (wWatchCounterInfo.IsEnable == false)
				{
					continue;
				}

				InstanceMonitor wInstanceMonitor = new InstanceMonitor(WTCPerformanceMonitor.c_MyTaskCD, wWatchCounterInfo.CategoryName, wWatchCounterInfo.InstanceName, new string[]{wWatchCounterInfo.CounterName});
				wInstanceMonitor.Option = wWatchCounterInfo;

				// The list is filled only on this thread. WriteInstanceMonitorList reads it only
				// after the thread has ended.
				this.InstanceMonitorList.Add(wInstanceMonitor);

				this.LogWriterForWTC.WriteLogInformationMessage(4100
					, wWatchCounterInfo.CategoryName
					, wWatchCounterInfo.InstanceName
					, wWatchCounterInfo.CounterName);
			}
		}

		public override void Finally()
		{
			this.LogWriterForWTC.WriteLogInformationMessage(9000);
		}

		/// <summary>
		/// Left empty because the monitor list is built once by the loader thread and is not
		/// rebuilt here.
		/// </summary>
		protected override void RefreshInstanceMonitor()
		{
		}

		protected override InstanceMonitor[] Monitor_GetInstances()
		{
			// 「PerformanceCounterCategory.GetInstanceNames()」を使わないので、対応しない。
			throw new NotSupportedException();
		}

		protected override void WriteInstanceMonitorList()
		{
			// ロード完了まで待機する
			if (this.m_LoadThread != null)
			{
				// While the loader is still running, this pass writes nothing and the next call
				// checks again. Once it has ended, Join returns at once, and clearing the field
				// makes later calls skip this block.
				if (this.m_LoadThread.IsAlive)
				{
					return;
				}
				this.m_LoadThread.Join();
				this.m_LoadThread = null;
			}

			if (this.InstanceMonitorList.Count == 0)
			{
				return;
			}

			// 停止指示で中止
			if (this.StateOfStopDemand == true)
			{
				return;
			}

			// The work is split using the per-thread instance limit and the thread cap from the
			// settings.
			using (ThreadPool wThreadPool = new ThreadPool(this
				, this.InstanceMonitorList.ToArray()
				, doActionWorker
				, doExceptionWorker
				, this.m_INIPerformanceMonitorWatch.MaximumInstanceCountPerThread
				, this.m_INIPerformanceMonitorWatch.MaximumThreadCount))
			{
				wThreadPool.Start();
			}
		}

		/// <summary>
		/// The state is one InstanceMonitor from the array handed to the pool.
		/// </summary>
		private void doActionWorker(object inState, ThreadWorker inThreadWorker)
		{
			InstanceMonitor wInstance = (InstanceMonitor)inState;

			this.WriteInstanceMonitor(wInstance);
		}

		/// <summary>
		/// Logs a worker's exception as warning 9997 with its message text.
		/// </summary>
		private void doExceptionWorker(Exception inException, object inState, ThreadWorker inThreadWorker)
		{
			this.LogWriterForWTC.WriteLogWarningMessage(9997, UserException.GetExceptionMessage(inException));
		}

		protected override void Monitor_WriteInstance(InstanceMonitor inInstanceMonitor)
		{
			WatchCounterInfo wWatchCounterInfo = (WatchCounterInfo)inInstanceMonitor.Option;

			MNTCustomBase wMNTCustomBase;

			// StatsType None produces MNTCustom0. Every other stats type produces MNTCustom1,
			// which also carries a graph type.
			if (wWatchCounterInfo.StatsType == WatchCounterInfo.StatsTypeCode.None)
			{
				wMNTCustomBase = this.doGetMNTCustom0(inInstanceMonitor, wWatchCounterInfo);
			}
			else	// WatchCounterInfo.StatsTypeCode.None < WatchCounterInfo.StatsType
			{
				wMNTCustomBase = doGetMNTCustom1(inInstanceMonitor, wWatchCounterInfo);
			}

			// The first write for a monitor creates its StockMonitor from the record. Later writes
			// go through StockAndWrite.
			if (inInstanceMonitor.StockMonitor == null)
			{
				inInstanceMonitor.StockMonitor = new StockMonitor_PerformanceMonitor(this, wMNTCustomBase);
			}
			else
			{
				inInstanceMonitor.StockMonitor.StockAndWrite(wMNTCustomBase);
			}
		}

		private MNTCustomBase doGetMNTCustom0(InstanceMonitor inInstanceMonitor, WatchCounterInfo inWatchCounterInfo)
		{
			// Only the first counter is read, which matches the single counter name given in
			// doLoadMonitor. The same value fills all three custom float slots.
			float wValue = inInstanceMonitor.CounterMonitors[0].Value;

			return new MNTCustom0(
				WatcherTypeCode.UCSWindowsWatcher
				, inInstanceMonitor.MonitorTime
				, inInstanceMonitor.LastMonitorTime
				, inWatchCounterInfo.CustomOrderNamePattern
				, inWatchCounterInfo.CustomKeyStringPattern
				, inWatchCounterInfo.CustomValueStringPattern
				, "#R_PerformanceMonitor"
				, inWatchCounterInfo.CategoryName			// inMachineName
				, inWatchCounterInfo.CounterName			// inProviderName
				, inWatchCounterInfo.InstanceName			// inUserAccountName
				, ""										// inMessage
				, this.doGetCustomStatus(inWatchCounterInfo)// inCustomStatus
				, inWatchCounterInfo.CustomWatchCD			// inCustomWatchCD
				, wValue										// inCustomFloat1
				, wValue										// inCustomFloat2
				, wValue										// inCustomFloat3
				);
		}

		/// <summary>
		/// A counter without a custom watch code is reported Good. One with a code is reported
		/// Unknown.
		/// </summary>
		private MNTCustomBase.CustomStatusCode doGetCustomStatus(WatchCounterInfo inWatchCounterInfo)
		{
			if (string.IsNullOrEmpty(inWatchCounterInfo.CustomWatchCD))
			{
				return MNTCustomBase.CustomStatusCode.Good;
			}
			return MNTCustomBase.CustomStatusCode.Unknown;
		}

		private MNTCustomBase doGetMNTCustom1(InstanceMonitor inInstanceMonitor, WatchCounterInfo inWatchCounterInfo)
		{
			float wValue = inInstanceMonitor.CounterMonitors[0].Value;

			return new MNTCustom1(
				WatcherTypeCode.UCSWindowsWatcher
				, inInstanceMonitor.MonitorTime
				, inInstanceMonitor.LastMonitorTime
				, inWatchCounterInfo.CustomOrderNamePattern
				, inWatchCounterInfo.CustomKeyStringPattern
				, inWatchCounterInfo.CustomValueStringPattern
				, "#R_PerformanceMonitor"
				, inWatchCounterInfo.CategoryName			// inMachineName
				, inWatchCounterInfo.CounterName			// inProviderName
				, inWatchCounterInfo.InstanceName			// inUserAccountName
				, ""										// inMessage
				, this.doGetCustomStatus(inWatchCounterInfo)// inCustomStatus
				, inWatchCounterInfo.CustomWatchCD			// inCustomWatchCD
				, wValue										// inCustomFloat1
				, wValue										// inCustomFloat2
				, wValue										// inCustomFloat3
				, this.doGetGraphType(inWatchCounterInfo, wValue)
				);
		}

		/// <summary>
		/// A Rate graph needs a value from 0 to 100. The first value outside that range, for
		/// example 150, sets this shared WatchCounterInfo to Plain and logs warning 4000. Later
		/// calls no longer enter the Rate branch, so the warning appears once and the counter stays
		/// Plain.
		/// </summary>
		private MNTCustom1.GraphTypeCode doGetGraphType(WatchCounterInfo inWatchCounterInfo, float inValue)
		{
			if (inWatchCounterInfo.StatsType == WatchCounterInfo.StatsTypeCode.Rate)
			{
				if (this.doCheckRateValue(inValue))
				{
					return MNTCustom1.GraphTypeCode.Rate;
				}
				inWatchCounterInfo.StatsType = WatchCounterInfo.StatsTypeCode.Plain;
				this.LogWriterForWTC.WriteLogWarningMessage(4000, inWatchCounterInfo.CategoryName, inWatchCounterInfo.CounterName, inWatchCounterInfo.CounterName, inWatchCounterInfo.InstanceName);
				return MNTCustom1.GraphTypeCode.Plain;
			}
			return MNTCustom1.GraphTypeCode.Plain;
		}

		/// <summary>
		/// Both bounds are inclusive: 0 and 100 pass, while -0.1 and 100.1 fail. NaN passes because
		/// both comparisons are false.
		/// </summary>
		private bool doCheckRateValue(float inValue)
		{
			if (inValue < 0.0F)
			{
				return false;
			}
			if (inValue > 100.0F)
			{
				return false;
			}
			return true;
		}
	}
}
