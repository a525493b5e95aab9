/*
 * Pings the endpoints of an EndpointOwner on each Watch call and saves one MNTPing record per
 * endpoint. Watch first runs ExecCheck, which checks the INI enable flag, the slave state and
 * whether an owner is present. It logs each change in those conditions once, using the m_Before
 * flags. When all checks pass, Watch hands the owner's addresses to a ThreadPool whose workers run
 * PING. PING resolves each address through DNSRecovery and sends CheckCount pings per round for up
 * to RetryCount + 1 rounds, stopping after the first round with any success. It then saves the
 * success and failure counts with the minimum, maximum and average round trip times.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Watch
{
	public class WTCPing : WTCEndPointBase
	{
		#region Constants
		
		private const string c_MyTaskCD = "UCSPingWatch";
		private const string c_MyTaskName = "Ping Watching";

		#endregion

		#region Fields

		/// <summary>
		/// Supplies the enable flag, retry and check counts, timing, ping options and the thread
		/// limit.
		/// </summary>
		private INIPingWatch m_INIPingWatch;

		/// <summary>
		/// True until the first Watch call. Finally logs message 9000 only if Watch has run.
		/// </summary>
		private bool m_1stWatch;
		/// <summary>
		/// These four flags hold the last observed state, so the paired messages are logged only
		/// when a state changes. Their starting values assume pinging can run. A blocked first
		/// Watch therefore logs its message at once, while a normal first Watch logs none of them.
		/// </summary>
		private bool m_BeforePingWatch;
		private bool m_BeforeINIFileEnable;
		private bool m_BeforeIsSlave;
		private bool m_BeforeOwnerAvailable;

		#endregion

		#region IWatchTask

		public static string MyTaskCD
		{
			get { return WTCPing.c_MyTaskCD; }
		}

		public static string MyTaskName
		{
			get { return WTCPing.c_MyTaskName; }
		}

		public override string TaskCD
		{
			get { return WTCPing.c_MyTaskCD; }
		}

		public override string TaskName
		{
			get { return WTCPing.c_MyTaskName; }
		}

		#endregion

		#region Install & Uninstall

		/// <summary>
		/// When ping is in use, the task is installed only if its entry is absent. A fresh install
		/// also saves INIPingWatch with Enable set to false, so ExecCheck blocks pinging and logs
		/// 2101 until the setting is turned on. When ping is not in use, the entry is removed.
		/// </summary>
		public static void SetConfigFromINIDownload(INIWatchSRV inINIWatchSRV, bool inUsePing)
		{
			if (inUsePing)
			{
				INIWatchTask wINIWatchTask = inINIWatchSRV.FoundINIWatchTask(WTCPing.MyTaskCD);
				if (wINIWatchTask == null)
				{
					WTCPing.Install(inINIWatchSRV);

					INIPingWatch wINIPingWatch = new INIPingWatch();
					wINIPingWatch.Enable = false;
					wINIPingWatch.Save();
				}
			}
			else
			{
				WTCPing.Uninstall(inINIWatchSRV);
			}
		}

		/// <summary>
		/// Builds the entry from the collection of the INIWatchSRV it is given, writes it back
		/// through that same object and returns it.
		/// </summary>
		public static INIWatchTask Install(INIWatchSRV inINIWatchSRV)
		{
			INIWatchTask wINIWatchTask = new INIWatchTask(inINIWatchSRV.INIWatchTasks);

			// Table List にはオプションがない
			{
				// Set defaults of INIWatchTask
				wINIWatchTask.TaskCD = WTCPing.c_MyTaskCD;
				wINIWatchTask.TaskName = WTCPing.c_MyTaskName;

				wINIWatchTask.ModuleType = INIWatchTask.ModuleTypeCode.DLL;
				wINIWatchTask.WatchDLLType = INIWatchTask.WatchDLLTypeCode.UCSPingWatch;	// DLL の場合だけ設定できる
				// Runs every 300 seconds.
				wINIWatchTask.IntervalSeconds = 300;	// 5分毎に監視
				wINIWatchTask.UseReturnCodeCheck = true;
				wINIWatchTask.NormalCodeList.Clear();
				wINIWatchTask.NormalCodeList.Add(0);

				wINIWatchTask.MaximumRuntimeSeconds = -1;// デフォルトとは意味が異なる

				// 他のオプションはデフォルト値

				// Install to INI file
				inINIWatchSRV.InstallTask(wINIWatchTask);
			}

			return wINIWatchTask;
		}

		public static void Uninstall(INIWatchSRV inINIWatchSRV)
		{
			// Uninstall from INI file
			inINIWatchSRV.UninstallTask(WTCPing.c_MyTaskCD);
		}

		public static bool EnablePingWatch(INIWatchSRV inINIWatchSRV)
		{
			INIWatchTask wINIWatchTask = inINIWatchSRV.FoundINIWatchTask(WTCPing.c_MyTaskCD);
			if (wINIWatchTask == null)
			{
				return false;
			}
			return true;
		}

		#endregion

		#region Constrctor

		public WTCPing(INIWatchSRV inINIWatchSRV
			, INIWatchTask inINIWatchTask
			, INIPingWatch inINIPingWatch
			, EndpointOwner inEndpointOwner
			, NTServiceBase inNTServiceBase
			, string inOwnerCD)
			: base(inINIWatchSRV
				, inINIWatchTask
				, inNTServiceBase
				, WTCPing.c_MyTaskCD
				, inOwnerCD)
		{
			this.m_INIPingWatch = inINIPingWatch;
			this.EndpointOwner = inEndpointOwner;

			this.m_1stWatch = true;
			this.m_BeforePingWatch = true;
			this.m_BeforeINIFileEnable = true;
			this.m_BeforeIsSlave = false;
			this.m_BeforeOwnerAvailable = true;
		}

		#endregion

		/// <summary>
		/// Returns 0 whether pinging ran or was skipped, and Install lists 0 as the only normal
		/// code.
		/// </summary>
		public override int Watch()
		{
			if (this.m_1stWatch == true)
			{
				this.LogWriterForWTC.WriteLogInformationMessage(1000);
				this.m_1stWatch = false;
			}

			EndpointAddress[] wEndpointAddresss;

			// Messages 1001 and 1002 mark the moments when pinging stops or resumes.
			if (this.ExecCheck(out wEndpointAddresss))
			{
				if (this.m_BeforePingWatch == false)
				{
					this.LogWriterForWTC.WriteLogInformationMessage(1002);
					this.m_BeforePingWatch = true;
				}
			}
			else
			{
				if (this.m_BeforePingWatch == true)
				{
					this.LogWriterForWTC.WriteLogInformationMessage(1001);
					this.m_BeforePingWatch = false;
				}
				return 0;
			}

			// MaxNodeThreadCount is used for both pool limits.
			using (ThreadPool wThreadPool = new ThreadPool
				(this
				, wEndpointAddresss
				, this.ActionWorker
				, this.ExceptionWorker
				, this.m_INIPingWatch.MaxNodeThreadCount
				, this.m_INIPingWatch.MaxNodeThreadCount))
			{
				wThreadPool.Start();
			}

			return 0;
		}

		/// <summary>
		/// All three checks run even after one has failed, so each condition logs its own change.
		/// For example, a disabled INI setting and slave mode together log both 2101 and 2201 in
		/// one call.
		/// </summary>
		private bool ExecCheck(out EndpointAddress[] outEndpointAddresss)
		{
			bool wExecute = true;
			outEndpointAddresss = null;

			if (this.m_INIPingWatch.Enable == false)
			{
				if (this.m_BeforeINIFileEnable)
				{
					this.LogWriterForWTC.WriteLogInformationMessage(2101);
					this.m_BeforeINIFileEnable = false;
				}
				wExecute = false;
			}
			else
			{
				if (this.m_BeforeINIFileEnable == false)
				{
					this.LogWriterForWTC.WriteLogInformationMessage(2102);
					this.m_BeforeINIFileEnable = true;
				}
			}

			if (this.IsSlave == true)
			{
				if (this.m_BeforeIsSlave == false)
				{
					this.LogWriterForWTC.WriteLogInformationMessage(2201);
					this.m_BeforeIsSlave = true;
				}
				wExecute = false;
			}
			else
			{
				if (this.m_BeforeIsSlave == true)
				{
					this.LogWriterForWTC.WriteLogInformationMessage(2202);
					this.m_BeforeIsSlave = false;
				}
			}

			// The owner and its address list are read while holding the named mutex.
			using (new WaitMutex(this.MutexString))
			{
				if (this.EndpointOwner == null)
				{
					if (this.m_BeforeOwnerAvailable == true)
					{
						this.LogWriterForWTC.WriteLogInformationMessage(2301);
						this.m_BeforeOwnerAvailable = false;
					}
					wExecute = false;
				}
				else
				{
					if (this.m_BeforeOwnerAvailable == false)
					{
						this.LogWriterForWTC.WriteLogInformationMessage(2302);
						this.m_BeforeOwnerAvailable = true;
					}
					// The output stays null when there is no owner. Watch returns before it would
					// use the value.
					outEndpointAddresss = this.EndpointOwner.EndpointAddressList.ToArray();
				}
			}

			return wExecute;
		}

		internal void ActionWorker(object inState, ThreadWorker inThreadWorker)
		{
			this.PING((EndpointAddress)inState);
		}

		private void PING(EndpointAddress inEndpointAddress)
		{
			string wIPAddress;
			try
			{
				// If name resolution throws DNSRecoveryException, no ping is sent. A record with 0
				// successes, 1 failure, -1 for every time and the exception message is saved
				// instead.
				wIPAddress = DNSRecovery.GetIPAddress(this.GetDNSRecoveryMessageInfo(), inEndpointAddress.ForUseEndpoint);
			}
			catch (DNSRecoveryException wDNSRecoveryException)
			{
				new MNTPing(
					WatcherTypeCode.UCSPingWatcher
					, inEndpointAddress.EndpointOwner.OwnerID
					, inEndpointAddress.EndpointOwner.OwnerCD
					, inEndpointAddress.NodeID
					, inEndpointAddress.ForDisplayEndpoint
					, inEndpointAddress.ForUseEndpoint
					, 0
					, 1
					, -1L
					, -1L
					, -1L
					, wDNSRecoveryException.Message).SaveUCSMonitorFile();
				return;
			}
			catch
			{
				throw;
			}

			// One PingCheck is reused for every attempt on this endpoint. Each worker call creates
			// its own.
			PingCheck wPingCheck = new PingCheck();
			{
				wPingCheck.FQDN = wIPAddress;
				wPingCheck.Timeout = this.m_INIPingWatch.TimeoutMilliSeconds;
				wPingCheck.BufferSize = this.m_INIPingWatch.BufferSizeBytes;
				wPingCheck.Ttl = this.m_INIPingWatch.TTL;
				wPingCheck.Fragment = this.m_INIPingWatch.Fragment;
			}

			long wTotalRoundTripTime = 0;
			// Maximum starts at long.MinValue and minimum at long.MaxValue, so the first success
			// sets both.
			long wMaxRoundTripTime = long.MinValue;
			long wMinRoundTripTime = long.MaxValue;
			int wCount = 0;
			int wSuccessCount = 0;
			int wFaultCount = 0;
			StringBuilder wRelatedMessage = new StringBuilder();
			bool wIsFirstTry = true;

			// With RetryCount 2 and CheckCount 3, there are up to 3 rounds of 3 pings, with
			// RetryIntervalMilliSeconds of sleep before each round after the first. If one ping in
			// round 1 succeeds, the loop stops there with 1 success and 2 failures.
			for (int wIndexOfRetry = 0; wIndexOfRetry < this.m_INIPingWatch.RetryCount + 1; wIndexOfRetry++)
			{
				// A stop demand returns without saving any record for this endpoint.
				if (this.StateOfStopDemand == true)
				{
					return;
				}

				if (wIsFirstTry == true)
				{
					wIsFirstTry = false;
				}
				else
				{
					Thread.Sleep(this.m_INIPingWatch.RetryIntervalMilliSeconds);
				}

				for (int wIndexOfMulti = 0; wIndexOfMulti < this.m_INIPingWatch.CheckCount; wIndexOfMulti++)
				{
					if (this.StateOfStopDemand == true)
					{
						return;
					}

					wCount++;
					UTCDateTime wUTCDateTime = UTCDateTime.NowDateTime;
					if (wPingCheck.Check() == true)
					{
						wSuccessCount++;

						wTotalRoundTripTime += wPingCheck.RoundTripTime;
						if (wMaxRoundTripTime < wPingCheck.RoundTripTime) { wMaxRoundTripTime = wPingCheck.RoundTripTime; }
						if (wMinRoundTripTime > wPingCheck.RoundTripTime) { wMinRoundTripTime = wPingCheck.RoundTripTime; }
					}
					else
					{
						// Failures that carry an exception are logged as warning 3000 with the
						// owner and both endpoint forms. Other failures are only counted.
						if (wPingCheck.Exception != null)
						{
							StringBuilder wWarningMessage = new StringBuilder();
							wWarningMessage.Append("OwnerCD : ");
							wWarningMessage.Append(inEndpointAddress.EndpointOwner.OwnerCD);
							wWarningMessage.Append(Environment.NewLine);
							wWarningMessage.Append("Display Point : ");
							wWarningMessage.Append(inEndpointAddress.ForDisplayEndpoint);
							wWarningMessage.Append(Environment.NewLine);
							wWarningMessage.Append("End Point : ");
							wWarningMessage.Append(inEndpointAddress.ForUseEndpoint);
							wWarningMessage.Append(Environment.NewLine);
							wWarningMessage.Append(Environment.NewLine);
							wWarningMessage.Append(UserException.GetExceptionMessage(wPingCheck.Exception));

							this.LogWriterForWTC.WriteLogWarningMessage(3000, wWarningMessage.ToString());
						}

						wFaultCount++;
					}

					// Each attempt adds its local time and result line to the message saved with
					// the record.
					wRelatedMessage.Append(Environment.NewLine);
					wRelatedMessage.Append(wUTCDateTime.ToDisplayLocalDateTime() + " " + wPingCheck.ResultMessage);
				}

				// Exit at success
				if (wSuccessCount > 0)
				{
					break;
				}
			}

			// With no success, minimum, maximum and average are all -1. Otherwise the average uses
			// integer division: times of 10 and 13 give 23 / 2 = 11.
			long wAverageRoundTripTime = -1;
			if (wSuccessCount == 0)
			{
				wMaxRoundTripTime = -1;
				wMinRoundTripTime = -1;
			}
			else
			{
				wAverageRoundTripTime = wTotalRoundTripTime / wSuccessCount;
			}

			new MNTPing(
				WatcherTypeCode.UCSPingWatcher
				, inEndpointAddress.EndpointOwner.OwnerID
				, inEndpointAddress.EndpointOwner.OwnerCD
				, inEndpointAddress.NodeID
				, inEndpointAddress.ForDisplayEndpoint
				, inEndpointAddress.ForUseEndpoint
				, wSuccessCount
				, wFaultCount
				, wMinRoundTripTime
				, wMaxRoundTripTime
				, wAverageRoundTripTime
				, wRelatedMessage.ToString()).SaveUCSMonitorFile();
		}

		/// <summary>
		/// Logs a worker's exception as warning 9997 with its message text.
		/// </summary>
		internal void ExceptionWorker(Exception inException, object inState, ThreadWorker inThreadWorker)
		{
			this.LogWriterForWTC.WriteLogWarningMessage(9997, UserException.GetExceptionMessage(inException));
		}

		public override void Finally()
		{
			if (this.m_1stWatch == false)
			{
				this.LogWriterForWTC.WriteLogInformationMessage(9000);
			}
		}
	}
}
