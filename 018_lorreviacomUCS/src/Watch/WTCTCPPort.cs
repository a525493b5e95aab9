/*
 * Runs the scheduled TCP port check for every endpoint of the current owner and writes one
 * monitoring record per endpoint. The static members register the watch task with the watch
 * service or remove it. Watch first calls ExecCheck, which checks the configuration flag, slave
 * mode and whether an owner is present, then hands the endpoint array to a thread pool whose
 * workers run TCPPort. TCPPort resolves the host, repeats connection checks with retries, and
 * saves counts and round-trip statistics through MNTTCPPort. The m_Before flags persist between
 * runs, so each condition is logged only when it changes.
 */
using System;
using System.Text;
using System.Threading;
using System.Data.SqlTypes;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Watch
{
	/// <summary>
	/// Watch TasksのTCPポート監視クラス
	/// </summary>
	public class WTCTCPPort : WTCEndPointBase
	{
		private const string	c_MyTaskCD		= "UCSTCPPortWatch";	//タスクコード
		private const string	c_MyTaskName	= "TCP Port Watching";	//タスク名

		private INITCPPortWatch m_INITCPPortWatch;						//構成ファイルクラス

		private bool		m_1stWatch;									//最初だけ処理を行うためのフラグ
		private bool		m_BeforeTCPPortWatch;						//前回のTCPポート監視可否
		private bool		m_BeforeINIFileEnable;						//前回の構成(使用する/使用しない)
		private bool		m_BeforeIsSlave;							//前回はスレーブモードか否か
		private bool		m_BeforeOwnerAvailable;						//前回のオーナー情報有無

		#region	プロパティ

		/// <summary>
		/// 監視タスクコード を参照する場合に使用するプロパティ
		/// </summary>
		public static string MyTaskCD
		{
			get { return c_MyTaskCD; }
		}

		/// <summary>
		/// 監視タスク名 を参照する場合に使用するプロパティ
		/// </summary>
		public static string MyTaskName
		{
			get { return c_MyTaskName; }
		}

		/// <summary>
		/// 監視タスクコード を参照する場合に使用するプロパティ
		/// </summary>
		public override string TaskCD
		{
			get { return MyTaskCD; }
		}

		/// <summary>
		/// 監視タスク名 を参照する場合に使用するプロパティ
		/// </summary>
		public override string TaskName
		{
			get { return MyTaskName; }
		}

		#endregion

		/// <summary>
		/// INIファイルのダウンロード内容に従って、監視タスクリストのTCPポート監視タスクの設定を行う
		/// </summary>
		/// <param name="inINIWatchSRV">ウォッチサービスクラス</param>
		/// <param name="inUseTCPPort">TCPポートを使用するか否か</param>
		public static void SetConfigFromINIDownload(INIWatchSRV inINIWatchSRV,  bool inUseTCPPort)
		{
			if(inUseTCPPort)
			{
				//
				//構成した監視モジュールタスクを今までの構成に従って登録
				//
				if(inINIWatchSRV.FoundINIWatchTask(c_MyTaskCD) == null)
				{
					//見つからなかったら、インストールする
					INIWatchTask	aINIWatchTask;

					// Registers the task; the INITCPPortWatch saved next has Enable false, so the
					// installed task starts with watching switched off in its saved configuration.
					aINIWatchTask	= Install(inINIWatchSRV);

					INITCPPortWatch	aINITCPPortWatch;

					aINITCPPortWatch			= new INITCPPortWatch();
					aINITCPPortWatch.Enable = false;
					aINITCPPortWatch.Save();
				}
			}
			else
			{
				//TCPポートを使用しない場合はタスクをはずす。
				Uninstall(inINIWatchSRV);
			}
		}

		/// <summary>
		/// インスタンスをリストに登録する
		/// </summary>
		/// <param name="inINIWatchSRV">監視サービスクラスのインスタンス</param>
		public static INIWatchTask Install(INIWatchSRV inINIWatchSRV)
		{
			
			//監視タスクの初期化
			INIWatchTask	aINIWatchTask			= new INIWatchTask(inINIWatchSRV.INIWatchTasks);

			//監視タスクのプロパティに値をセットする
			aINIWatchTask.TaskCD					= c_MyTaskCD;
			aINIWatchTask.TaskName					= c_MyTaskName;
			aINIWatchTask.ModuleType				= INIWatchTask.ModuleTypeCode.DLL;
			aINIWatchTask.WatchDLLType				=
			                                            INIWatchTask.WatchDLLTypeCode.UCSTCPPortWatch;
			// Defaults for a newly installed task: a check every 300 seconds, with only return
			// code 0 counted as normal, which is the value Watch returns on every path.
			aINIWatchTask.IntervalSeconds			= 300;//監視インターバル秒数(初期値)
			aINIWatchTask.UseReturnCodeCheck		= true;
			aINIWatchTask.NormalCodeList.Clear();
			aINIWatchTask.NormalCodeList.Add(0);
			aINIWatchTask.MaximumRuntimeSeconds		= -1;

			inINIWatchSRV.InstallTask(aINIWatchTask);

			return aINIWatchTask;
		}

		/// <summary>
		/// インスタンスをリストから削除する
		/// </summary>
		/// <param name="inINIWatchSRV">監視サービスクラスのインスタンス</param>
		public static void Uninstall(INIWatchSRV inINIWatchSRV)
		{
			inINIWatchSRV.UninstallTask(c_MyTaskCD);
		}

		/// <summary>
		/// TCPポート監視タスクの有効/無効を取得する
		/// </summary>
		/// <param name="inINIWatchSRV">監視サービスクラスのインスタンス</param>
		/// <returns>true:有効 false:無効</returns>
		public static bool EnableTCPPortWatch(INIWatchSRV inINIWatchSRV)
		{
			// Reports whether the task is registered, not whether its configuration has Enable
			// set.
			if(inINIWatchSRV.FoundINIWatchTask(c_MyTaskCD) == null)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inINIWatchSRV">ウォッチサービスクラス</param>
		/// <param name="inINIWatchTask">構成ファイル監視タスククラス</param>
		/// <param name="inINITCPPortWatch">構成ファイルTCPポート監視クラス</param>
		/// <param name="inEndpointOwner">データオーナー</param>
		/// <param name="inNTServiceBase">ログファイル出力用</param>
		/// <param name="inOwnerCD">オーナーコード</param>
		public WTCTCPPort(INIWatchSRV			inINIWatchSRV,
		                    INIWatchTask		inINIWatchTask,
		                    INITCPPortWatch	inINITCPPortWatch,
		                    EndpointOwner		inEndpointOwner,
		                    NTServiceBase		inNTServiceBase,
		                    string				inOwnerCD) : base(inINIWatchSRV, inINIWatchTask, inNTServiceBase, c_MyTaskCD, inOwnerCD)
		{
			m_INITCPPortWatch					= inINITCPPortWatch;			//TCPポート監視XML構成ファイルクラスインスタンス
			this.EndpointOwner				= inEndpointOwner;				//データオーナー
			
			// These starting values decide what the first run logs. An enabled, non-slave run with
			// an owner logs no change messages, while a first run that is disabled, slave or
			// ownerless logs the matching message once.
			m_1stWatch							= true;							//初回起動時専用
			m_BeforeTCPPortWatch				= true;							//前回TCPポート監視可否
			m_BeforeINIFileEnable				= true;							//前回TCPポート監視可否（構成ファイル構成）
			m_BeforeIsSlave					= false;						//前回TCPポート監視可否（スレーブ）
			m_BeforeOwnerAvailable			= true;							//前回オーナー情報有無
		}

		/// <summary>
		/// TCPPortWatch用。監視スレッドで行う処理をここに記入する。
		/// </summary>
		/// <returns>戻り値 0:正常</returns>
		public override int Watch()
		{
			// Message 1000 is logged on the first call only, and Finally uses the same flag so
			// that it logs 9000 only after Watch has run.
			if(m_1stWatch == true)
			{
				LogWriterForWTC.WriteLogInformationMessage(1000);
				m_1stWatch							= false;
			}

			EndpointAddress[]	aEndpointAddresses;

			bool				aIsDoWatch;

			//監視条件チェック
			aIsDoWatch							= ExecCheck(out aEndpointAddresses);

			// Messages 1001 and 1002 are written only when the outcome differs from the previous
			// run, so a watch that stays off is logged once rather than at every interval.
			if(aIsDoWatch == true)
			{
				if(m_BeforeTCPPortWatch == false)
				{
					LogWriterForWTC.WriteLogInformationMessage(1002);
					m_BeforeTCPPortWatch			= true;
				}
			}
			else
			{
				if(m_BeforeTCPPortWatch == true)
				{
					LogWriterForWTC.WriteLogInformationMessage(1001);
					m_BeforeTCPPortWatch			= false;
				}
				//監視終了
				return 0;
			}
			
			//
			//マルチスレッド処理開始
			//
			using(ThreadPool	aThreadPool				= new ThreadPool(
			                                                inState:					this,
			                                                inEndpointAddresses:			aEndpointAddresses,
			                                                inActionWorker:				new ActionWorker(ActionWorker),
			                                                inExceptionWorker:			new ExceptionWorker(ExceptionWorker),
			                                                inMaxInstanceCountPerThread:	m_INITCPPortWatch.MaxInstanceCountPerThread,
			                                                inMaxNodeThreadCount:			m_INITCPPortWatch.MaxNodeThreadCount))
			{
				//スレッド起動
				aThreadPool.Start();
			}

			// Returns 0 whether or not a watch ran. Failures of single endpoints show up as
			// warnings from ExceptionWorker or as bad counts in the saved records.
			return 0;
		}

		/// <summary>
		/// 条件チェック
		/// </summary>
		/// <param name="outEndpointAddresses">EndpointAddress配列</param>
		/// <returns>true: 可 false: 否</returns>
		private bool ExecCheck(out EndpointAddress[] outEndpointAddresses)
		{
			//
			//default値
			//
			bool			aIsDoWatch								= true;
			// Stays null unless an owner exists. The configuration and slave checks both run even
			// after one has failed, so each of their transition flags stays current.
			outEndpointAddresses								= null;
			
			//
			//CHECK1.構成ファイルで監視許可
			//
			if(m_INITCPPortWatch.Enable == true)
			{
				if(m_BeforeINIFileEnable == false)
				{
					LogWriterForWTC.WriteLogInformationMessage(2102);
					m_BeforeINIFileEnable			= true;
				}
			}
			else
			{
				if(m_BeforeINIFileEnable == true)
				{
					LogWriterForWTC.WriteLogInformationMessage(2101);
					m_BeforeINIFileEnable			= false;
				}
				aIsDoWatch						= false;
			}

			//
			//CHECK2.スレーブ可
			//
			if(IsSlave == true)
			{
				if(m_BeforeIsSlave == false)
				{
					LogWriterForWTC.WriteLogInformationMessage(2201);
					m_BeforeIsSlave					= true;
				}
				aIsDoWatch						= false;
			}
			else
			{
				if(m_BeforeIsSlave == true)
				{
					LogWriterForWTC.WriteLogInformationMessage(2202);
					m_BeforeIsSlave					= false;
				}
			}

			//
			//CHECK3.オーナー情報の確認
			//
			string			aMutexString					= this.MutexString;
			// The owner and its address list are read while the owner mutex is held, so the
			// workers get an array taken at a single point under the lock.
			using(new WaitMutex(aMutexString))
			{
				if(this.EndpointOwner == null)
				{
					if(m_BeforeOwnerAvailable == true)
					{
						//オーナー情報がNULLであることを出力
						LogWriterForWTC.WriteLogInformationMessage(2301);
						m_BeforeOwnerAvailable	= false;
					}
					aIsDoWatch						= false;
					// A missing owner ends the check at once and leaves the addresses null.
					return false;										//監視終了
				}
				else
				{
					if(m_BeforeOwnerAvailable == false)
					{
						//オーナー情報がNULLでないことを出力
						LogWriterForWTC.WriteLogInformationMessage(2302);
						m_BeforeOwnerAvailable	= true;
					}
				}
				
				outEndpointAddresses					= this.EndpointOwner.EndpointAddressList.ToArray();
			}

			return aIsDoWatch;
		}

		/// <summary>
		/// スレッドのアクション処理
		/// </summary>
		/// <param name="inState">States インスタンス</param>
		/// <param name="inThreadWorker">ThreadWorker インスタンス</param>
		internal void ActionWorker(object				inState,
		                           ThreadWorker			inThreadWorker)
		{
			// Each worker receives one EndpointAddress as its state object.
			TCPPort((EndpointAddress) inState);
		}

		/// <summary>
		/// TCPポート監視メイン処理
		/// </summary>
		/// <param name="inEndpointAddress">監視エンドポイント</param>
		private void TCPPort(EndpointAddress inEndpointAddress)
		{
			//DNS
			DNSRecoveryFQDN		aDNSRecoveryFQDN = null;
			try
			{
				// The host name is resolved once per watch, and every check below connects to the
				// resulting IP address.
				aDNSRecoveryFQDN			= new DNSRecoveryFQDN(this.GetDNSRecoveryMessageInfo(), inEndpointAddress.TCPPortInfo.FQDN);
				aDNSRecoveryFQDN.ResolveFQDN();
			}
			catch (DNSRecoveryException ex)
			{
				//UCS Watcherが構成ファイルに記述されたFQDNを解決できない場合はMNT(監視データ)を出力して、続行不可能
				MNTTCPPort			aErrorMNTTCPPort;

				// A failed resolution is recorded as a finished watch with 0 good and 1 bad, -1
				// for minimum, maximum and average, and the exception message; no connection is
				// attempted.
				aErrorMNTTCPPort			= new MNTTCPPort(WatcherTypeCode.UCSTCPPortWatcher,
													inEndpointAddress.EndpointOwner.OwnerID,
													inEndpointAddress.EndpointOwner.OwnerCD,
													inEndpointAddress.NodeID,
													inEndpointAddress.ForDisplayEndpoint,
													inEndpointAddress.TCPPortInfo,
													0,
													1,
													-1,
													-1,
													-1,
													ex.Message);

				aErrorMNTTCPPort.SaveUCSMonitorFile();
				return;
			}
			catch
			{
				throw;
			}
			
			//
			//TCP Port Watch インスタンスの初期化
			//
			TCPPortCheck		aTCPPortCheck				= new TCPPortCheck(	aDNSRecoveryFQDN.IPAddress,
			                                                                inEndpointAddress.TCPPortInfo.PortNumber,
			                                                                m_INITCPPortWatch.TimeoutMilliSeconds);
			
			long				aRoundTripTimeTotal			= 0;
			// The maximum starts at long.MinValue and the minimum at long.MaxValue, so the first
			// successful round trip replaces both.
			long				aRoundTripTimeMaximum		= long.MinValue;
			long				aRoundTripTimeMinimum		= long.MaxValue;
			int					aGoodCount					= 0;
			int					aGoodForCount				= 0;
			int					aBadForCount				= 0;
			StringBuilder		aResultMessageSB			= new StringBuilder();
			
			//
			//リトライ処理開始
			//
			bool				aIsFisrt	= true;
			// Makes up to RetryCount + 1 attempts, each running CheckCount checks. Counts and
			// times accumulate across attempts, and the loop stops after the first attempt in
			// which any check succeeded. For example, with RetryCount 2 and CheckCount 3, a failed
			// first attempt followed by one success in the second gives 1 good and 5 bad.
			for (int iRetry = 0; iRetry < m_INITCPPortWatch.RetryCount + 1; iRetry++)
			{
				//
				//停止要求があれば終了する
				//
				if (StateOfStopDemand == true)
				{
					// A stop request returns without saving a record, both between attempts and
					// between checks.
					return;
				}
				if (aIsFisrt == true)
				{
					aIsFisrt		= false;
				}
				else
				{
					// The retry interval is waited only between attempts, never before the first.
					Thread.Sleep(m_INITCPPortWatch.RetryIntervalMilliSeconds);		//RetryIntervalMilliSeconds
				}
				
				//
				//チェック回数ループ
				//
				for (int iCheck = 0; iCheck < m_INITCPPortWatch.CheckCount; iCheck++)
				{
					//
					//停止要求があれば終了する
					//
					if (StateOfStopDemand == true)
					{
						return;
					}
					
					//
					//チェック回数カウント
					//
					aGoodCount++;
					
					//
					//監視時間
					//
					UTCDateTime		aRoundTripTimeBefore	= UTCDateTime.NowDateTime;
					
					//
					//TCPポートチェック
					//
					if (aTCPPortCheck.Check() == true)
					{
						aGoodForCount++;
						
						long			aRoundTripTimeDent			= (long) aTCPPortCheck.RoundTripTime;
						
						aRoundTripTimeTotal						+= aRoundTripTimeDent;
						if (aRoundTripTimeMaximum < aRoundTripTimeDent)
						{
							aRoundTripTimeMaximum				= aRoundTripTimeDent;
						}
						if (aRoundTripTimeMinimum > aRoundTripTimeDent)
						{
							aRoundTripTimeMinimum				= aRoundTripTimeDent;
						}
					}
					else
					{
						aBadForCount++;
					}
					
					aResultMessageSB.Append(Environment.NewLine);
					// Each check adds a line with its local start time and the checker's message,
					// building the per-check history saved in the record.
					aResultMessageSB.Append(aRoundTripTimeBefore.ToDisplayLocalDateTime() + " " + aTCPPortCheck.ResultMessage);
				}
				
				if (aGoodForCount > 0)
				{
					break;
				}
			}
			
			//
			//アベレージ
			//
			long			aRoundTripTimeAverage;
			// With no success, the average, minimum and maximum are all -1. Otherwise the average
			// uses integer division, so times of 10 and 25 give 35 / 2 = 17.
			if (aGoodForCount == 0)
			{
				aRoundTripTimeAverage					= -1;
				
				aRoundTripTimeMaximum					= -1;
				aRoundTripTimeMinimum					= -1;
			}
			else
			{
				aRoundTripTimeAverage					= aRoundTripTimeTotal / aGoodForCount;
			}
			
			//
			//監視データ定義ファイル出力
			//
			MNTTCPPort	aMNTTCPPort						= new MNTTCPPort(WatcherTypeCode.UCSTCPPortWatcher,
				                                                          inEndpointAddress.EndpointOwner.OwnerID,
				                                                          inEndpointAddress.EndpointOwner.OwnerCD,
				                                                          inEndpointAddress.NodeID,
				                                                          inEndpointAddress.ForDisplayEndpoint,
				                                                          inEndpointAddress.TCPPortInfo,
				                                                          aGoodForCount,
				                                                          aBadForCount,
				                                                          aRoundTripTimeMinimum,
				                                                          aRoundTripTimeMaximum,
				                                                          aRoundTripTimeAverage,
				                                                          aResultMessageSB.ToString());
			
			aMNTTCPPort.SaveUCSMonitorFile();
		}
		
		/// <summary>
		/// スレッドのException処理
		/// </summary>
		/// <param name="inException">Exceptionインスタンス</param>
		/// <param name="inState">States インスタンス</param>
		/// <param name="inThreadWorker">ThreadWorker</param>
		internal void ExceptionWorker(Exception			inException,
		                              object				inState,
		                              ThreadWorker			inThreadWorker)
		{
			// An exception from a worker is logged as warning 9997 with its message and is not
			// rethrown from here.
			LogWriterForWTC.WriteLogWarningMessage(	9997,
			                                          UserException.GetExceptionMessage(inException));
			
		}

		/// <summary>
		/// 処理終了後に行う。
		/// </summary>
		public override void Finally()
		{
			base.Finally();

			// The closing message is written only when Watch has run at least once, pairing it
			// with message 1000.
			if(m_1stWatch == false)
			{
				LogWriterForWTC.WriteLogInformationMessage(9000);
			}
		}
	}
}
