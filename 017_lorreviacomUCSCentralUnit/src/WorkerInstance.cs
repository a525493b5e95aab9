/*
 * Runs one configured watch task on its own thread each time the task's interval has passed. The
 * service calls Knock on every monitor tick. Knock either warns once per run when the current run
 * is late or overtime, or, once the interval has passed, starts a thread that launches the EXE or
 * calls the DLL monitor object's Watch and checks the return code. The constructor picks monitor
 * objects by task type, and StopRequest and Finally pass the shutdown phases on to them. The
 * service thread sets m_IsRunning before a run starts, and the worker thread clears it when the
 * run ends.
 */
using System;
using System.Threading;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Watch;
using lorrevia.com.UCS.Agent;

namespace lorrevia.com.UCS.CentralUnit
{
    /// <summary>
    /// ワーカーインスタンス
    /// スレッド処理
    /// </summary>
    public class WorkerInstance
    {
        //--------------------
        // InstanceType

        /// <summary>
        /// Pingワーカーかどうか
        /// </summary>
        private bool m_IsPingWatch;
        /// <summary>
        /// Pingワーカーかどうか
        /// </summary>
        public bool IsPingWatch
        {
            get
            {
                return m_IsPingWatch;
            }
        }

        /// <summary>
        /// Httpワーカーかどうか
        /// </summary>
        private bool m_IsHttpWatch;
        /// <summary>
        /// Httpワーカーかどうか
        /// </summary>
        public bool IsHttpWatch
        {
            get
            {
                return m_IsHttpWatch;
            }
        }

        /// <summary>
        /// TCPPortワーカーかどうか
        /// </summary>
        private bool m_IsTCPPortWatch;
        /// <summary>
        /// TCPPortワーカーかどうか
        /// </summary>
        public bool IsTCPPortWatch
        {
            get
            {
                return m_IsTCPPortWatch;
            }
        }

        //--------------------

        /// <summary>
        /// WTC 監視ログ出力クラス
        /// </summary>
        private LogWriterForWTC m_LogWriterForWTC;

        /// <summary>
        /// 監視設定ファイル (Basket)
        /// </summary>
        private INIWatchSRV m_INIWatchSRV;

        /// <summary>
        /// 監視設定ファイル (Basket)
        /// </summary>
        private INIWatchSRV INIWatchSRV
        {
            get
            {
                return m_INIWatchSRV;
            }
        }

        //----------

        /// <summary>
        /// 監視設定ファイル (Task)
        /// </summary>
        private INIWatchTask m_INIWatchTask;

        /// <summary>
        /// 監視設定ファイル (Task)
        /// </summary>
        public INIWatchTask INIWatchTask
        {
            get
            {
                return m_INIWatchTask;
            }
        }

        //----------

        /// <summary>
        /// OwnerCD
        /// </summary>
        private string m_OwnerCD;

        /// <summary>
        /// OwnerCD
        /// </summary>
        public string OwnerCD
        {
            get
            {
                return m_OwnerCD;
            }
        }

        //----------

        /// <summary>
        /// 最終実行時間
        /// </summary>
        private UTCDateTime m_LastRunTime;

        /// <summary>
        /// 最終実行時間
        /// </summary>
        public UTCDateTime LastRunTime
        {
            get
            {
                return m_LastRunTime;
            }
        }

        //----------

        /// <summary>
        /// 実行中フラグ
        /// </summary>
        private bool m_IsRunning;

        /// <summary>
        /// 実行中フラグ
        /// </summary>
        public bool IsRunning
        {
            get
            {
                return m_IsRunning;
            }
        }

        //----------

        /// <summary>
        /// 終了フェーズにおける、Stop要求を確認したかどうか
        /// </summary>
        public bool StopAccepted { get; private set; }

        /// <summary>
        /// 終了フェーズにおける、後片付けを行ったかどうか
        /// </summary>
        public bool FinallyRequested { get; set; }

        //----------

        private Thread m_CheckThread;

        /// <summary>
        /// Each of these two flags is set once its warning is written, so each warning appears at
        /// most once per run; both are cleared when the next run starts.
        /// </summary>
        private bool m_SkipRumTimeMessage;

        private bool m_SkipTimeoverMessage;

        //----------

        private WTCBase m_WTCBase; // 該当しない場合null

        /// <summary>
        /// Memory tasks use these two objects instead of m_WTCBase, which then stays null. That
        /// null is how DLLThread and the end of doConstructor recognise a Memory worker.
        /// </summary>
        private WTCMemory_Physical m_WTCMemory_Physical; // 該当しない場合null

        private WTCMemory_Virtual m_WTCMemory_Virtual; // 該当しない場合null

        //----------

        /// <summary>
        /// EXEの場合の監視オブジェクト
        /// </summary>
        /// <param name="inNTServiceBase"></param>
        /// <param name="inINIWatchSRV"></param>
        /// <param name="inINIWatchTask"></param>
        public WorkerInstance(UCSWatchSRVBase inNTServiceBase, INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask)
        {
            // This constructor is used for EXE tasks and for DLL types other than Ping, Http and
            // TCPPort. It passes no endpoint owner, so a Ping, Http or TCPPort task given to it
            // fails when doConstructor reads the owner's code.
            m_IsPingWatch = false;
            m_IsHttpWatch = false;
            m_IsTCPPortWatch = false;
            doConstructor(inNTServiceBase, inINIWatchSRV, inINIWatchTask, null, null, null, null);
        }

        /// <summary>
        /// DLLのPingの場合の監視オブジェクト
        /// </summary>
        /// <param name="inNTServiceBase"></param>
        /// <param name="inINIWatchSRV"></param>
        /// <param name="inINIWatchTask"></param>
        /// <param name="inINIPingWatch"></param>
        /// <param name="inEndpointOwner"></param>
        public WorkerInstance(UCSWatchSRVBase inNTServiceBase, INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, INIPingWatch inINIPingWatch, EndpointOwner inEndpointOwner)
        {
            // The flags only record which constructor ran. The monitor object is chosen in
            // doConstructor from the task's WatchDLLType, so the task type and the constructor
            // must match.
            m_IsPingWatch = true;
            m_IsHttpWatch = false;
            m_IsTCPPortWatch = false;
            doConstructor(inNTServiceBase, inINIWatchSRV, inINIWatchTask, inINIPingWatch, null, null, inEndpointOwner);
        }

        /// <summary>
        /// DLLのHttpの場合の監視オブジェクト
        /// </summary>
        /// <param name="inNTServiceBase"></param>
        /// <param name="inINIWatchSRV"></param>
        /// <param name="inINIWatchTask"></param>
        /// <param name="inINIHttpWatch"></param>
        /// <param name="inEndpointOwner"></param>
        public WorkerInstance(UCSWatchSRVBase inNTServiceBase, INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, INIHttpWatch inINIHttpWatch, EndpointOwner inEndpointOwner)
        {
            m_IsPingWatch = false;
            m_IsHttpWatch = true;
            m_IsTCPPortWatch = false;
            doConstructor(inNTServiceBase, inINIWatchSRV, inINIWatchTask, null, inINIHttpWatch, null, inEndpointOwner);
        }

        /// <summary>
        /// DLLのTCPPortの場合の監視オブジェクト
        /// </summary>
        /// <param name="inNTServiceBase"></param>
        /// <param name="inINIWatchSRV"></param>
        /// <param name="inINIWatchTask"></param>
        /// <param name="inINITCPPortWatch"></param>
        /// <param name="inEndpointOwner"></param>
        public WorkerInstance(UCSWatchSRVBase inNTServiceBase, INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, INITCPPortWatch inINITCPPortWatch, EndpointOwner inEndpointOwner)
        {
            m_IsPingWatch = false;
            m_IsHttpWatch = false;
            m_IsTCPPortWatch = true;
            doConstructor(inNTServiceBase, inINIWatchSRV, inINIWatchTask, null, null, inINITCPPortWatch, inEndpointOwner);
        }

        /// <summary>
        /// 内部要素を組み立てる
        /// </summary>
        /// <param name="inNTServiceBase"></param>
        /// <param name="inINIWatchSRV"></param>
        /// <param name="inINIWatchTask"></param>
        /// <param name="inINIPingWatch"></param>
        /// <param name="inINIHttpWatch"></param>
        /// <param name="inINITCPPortWatch"></param>
        /// <param name="inEndpointOwner"></param>
        private void doConstructor(UCSWatchSRVBase inNTServiceBase, INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, INIPingWatch inINIPingWatch, INIHttpWatch inINIHttpWatch, INITCPPortWatch inINITCPPortWatch, EndpointOwner inEndpointOwner)
        {
            // Every field is reset here, so each constructor starts from the same idle state: not
            // running, no stop accepted, no cleanup done and no warnings suppressed.
            m_INIWatchSRV = inINIWatchSRV;

            m_INIWatchTask = inINIWatchTask;

            m_LastRunTime = UTCDateTime.NowDateTime;
            m_LastRunTime.AddSeconds(m_INIWatchTask.IntervalSeconds * -1);

            m_IsRunning = false;

            StopAccepted = false;

            FinallyRequested = false;

            m_SkipRumTimeMessage = false;

            m_SkipTimeoverMessage = false;

            // EXE tasks have no owner code and no monitor object. Their log writer uses the task's
            // own TaskCD, and the early return skips the Initialize calls at the end.
            if (m_INIWatchTask.ModuleType == INIWatchTask.ModuleTypeCode.EXE)
            {
                // EXEの場合の監視オブジェクト

                m_OwnerCD = string.Empty;

                m_WTCBase = null;

                // LogWriter
                m_LogWriterForWTC = new LogWriterForWTC(inNTServiceBase, INIWatchTask.TaskCD, m_OwnerCD);
                return;
            }
            else
            {
                // DLLの監視オブジェクト

                switch (m_INIWatchTask.WatchDLLType)
                {
                    case INIWatchTask.WatchDLLTypeCode.Ping:
                        {
                            // Endpoint kinds take the owner code from the endpoint owner passed
                            // in, so a null owner throws here.
                            m_OwnerCD = inEndpointOwner.OwnerCD;

                            m_WTCBase = new WTCPing(m_INIWatchSRV, m_INIWatchTask, inINIPingWatch, inEndpointOwner, inNTServiceBase, m_OwnerCD);

                            break;
                        }
                    case INIWatchTask.WatchDLLTypeCode.Http:
                        {
                            m_OwnerCD = inEndpointOwner.OwnerCD;

                            m_WTCBase = new WTCHttp(m_INIWatchSRV, m_INIWatchTask, inINIHttpWatch, inEndpointOwner, inNTServiceBase, m_OwnerCD);

                            break;
                        }
                    case INIWatchTask.WatchDLLTypeCode.TCPPort:
                        {
                            m_OwnerCD = inEndpointOwner.OwnerCD;

                            m_WTCBase = new WTCTCPPort(m_INIWatchSRV, m_INIWatchTask, inINITCPPortWatch, inEndpointOwner, inNTServiceBase, m_OwnerCD);

                            break;
                        }
                    default:
                        {
                            // オーナー番号　変更情報取得の都合、UCSエージェントであることを必要とする
                            m_OwnerCD = INIAgentENV.OwnerCD;

                            switch (m_INIWatchTask.WatchDLLType)
                            {
                                case INIWatchTask.WatchDLLTypeCode.SQLServer:
                                    {
                                        m_WTCBase = new WTCSQLServer(m_INIWatchSRV, m_INIWatchTask, inNTServiceBase, m_OwnerCD);
                                        break;
                                    }
                                case INIWatchTask.WatchDLLTypeCode.TextLog:
                                    {
                                        m_WTCBase = new WTCTextLog(m_INIWatchSRV, m_INIWatchTask, inNTServiceBase, m_OwnerCD);
                                        break;
                                    }
                                case INIWatchTask.WatchDLLTypeCode.Service:
                                    {
                                        m_WTCBase = new WTCService(m_INIWatchSRV, m_INIWatchTask, inNTServiceBase, m_OwnerCD);
                                        break;
                                    }
                                case INIWatchTask.WatchDLLTypeCode.Process:
                                    {
                                        m_WTCBase = new WTCProcess(m_INIWatchSRV, m_INIWatchTask, inNTServiceBase, m_OwnerCD);
                                        break;
                                    }
                                case INIWatchTask.WatchDLLTypeCode.CPU:
                                    {
                                        m_WTCBase = new WTCCPUBusy(m_INIWatchSRV, m_INIWatchTask, inNTServiceBase, m_OwnerCD);
                                        break;
                                    }
                                case INIWatchTask.WatchDLLTypeCode.Memory:
                                    {
                                        // Memory builds a physical and a virtual monitor from the
                                        // same task settings and leaves m_WTCBase null.
                                        m_WTCMemory_Physical = new WTCMemory_Physical(m_INIWatchSRV, m_INIWatchTask, inNTServiceBase, m_OwnerCD);
                                        m_WTCMemory_Virtual = new WTCMemory_Virtual(m_INIWatchSRV, m_INIWatchTask, inNTServiceBase, m_OwnerCD);
                                        break;
                                    }
                                case INIWatchTask.WatchDLLTypeCode.Disk:
                                    {
                                        m_WTCBase = new WTCDiskBusy(m_INIWatchSRV, m_INIWatchTask, inNTServiceBase, m_OwnerCD);
                                        break;
                                    }
                                case INIWatchTask.WatchDLLTypeCode.Network:
                                    {
                                        m_WTCBase = new WTCNetworkBusy(m_INIWatchSRV, m_INIWatchTask, inNTServiceBase, m_OwnerCD);
                                        break;
                                    }
                                case INIWatchTask.WatchDLLTypeCode.DiskSpace:
                                    {
                                        m_WTCBase = new WTCDiskSpace(m_INIWatchSRV, m_INIWatchTask, inNTServiceBase, m_OwnerCD);
                                        break;
                                    }

                                case INIWatchTask.WatchDLLTypeCode.PerformanceMonitor:
                                    {
                                        m_WTCBase = new WTCPerformanceMonitor(m_INIWatchSRV, m_INIWatchTask, inNTServiceBase, m_OwnerCD);
                                        break;
                                    }

                                // An unknown DLL type throws UserException with the type in the
                                // message. No log writer exists yet, so the exception goes
                                // straight to the caller.
                                default:
                                    {
                                        // 未知のDLL
                                        throw new UserException("Invalid WatchDLLType" + Environment.NewLine + m_INIWatchTask.WatchDLLType.ToString());
                                    }
                            }

                            break;
                        }
                }
            }

            // After the switch, m_WTCBase is null only for Memory, because EXE returned earlier
            // and unknown types threw. The Memory log writer uses the shared Memory task code, and
            // both Memory monitors are initialized.
            if (m_WTCBase == null)
            {
                // メモリ
                m_LogWriterForWTC = new LogWriterForWTC(inNTServiceBase, WTCMemory.MyTaskCD, m_OwnerCD);
                m_WTCMemory_Physical.Initialize();
                m_WTCMemory_Virtual.Initialize();
            }
            else
            {
                m_LogWriterForWTC = new LogWriterForWTC(inNTServiceBase, m_WTCBase.TaskCD, m_OwnerCD); // 監視種類によって元々LogWriterを持つものもあるが、それを避けない
                // Initialize runs once, at construction, before any Knock can start a thread that
                // calls Watch.
                m_WTCBase.Initialize();
            }
        }

        //----------

        /// <summary>
        /// エンドポイントオーナー
        /// </summary>
        public EndpointOwner EndpointOwner
        {
            get
            {
                // This is valid only for endpoint workers. The cast throws InvalidCastException if
                // m_WTCBase is some other monitor type, and for Memory or EXE workers m_WTCBase is
                // null, so reading the member throws NullReferenceException.
                return ((WTCEndPointBase)m_WTCBase).EndpointOwner;
            }
            set
            {
                ((WTCEndPointBase)m_WTCBase).EndpointOwner = value;
            }
        }

        /// <summary>
        /// スレーブかどうか
        /// </summary>
        public bool IsSlave
        {
            get
            {
                // The same precondition as EndpointOwner applies: only endpoint workers may read
                // or set this.
                return ((WTCEndPointBase)m_WTCBase).IsSlave;
            }
            set
            {
                ((WTCEndPointBase)m_WTCBase).IsSlave = value;
            }
        }

        /// <summary>
        /// 監視実行確認
        /// 監視実行開始
        /// </summary>
        public void Knock()
        {
            // One timestamp is used for every comparison in this call, and it becomes the new last
            // run time if a run starts.
            UTCDateTime currentDateTime = UTCDateTime.NowDateTime;
            // While a run is active nothing new starts; each tick only checks whether the run has
            // passed the interval or the maximum runtime, both measured from the run's start.
            // Example: with a 60 s interval and a 300 s maximum, a run started at 0 s logs 2200 at
            // a 65 s tick and 3290 at a 310 s tick, and later ticks stay silent.
            if (m_IsRunning == true)
            {
                // 実行中のまま次の時間に到達
                if (TaskRunTime(currentDateTime) == true
                    && m_SkipRumTimeMessage == false)
                {
                    m_LogWriterForWTC.WriteLogWarningMessage(2200); // 次回監視時間の到来を検知しました
                    m_SkipRumTimeMessage = true;
                }

                // タイムアウト
                if (TaskRunTimeover(currentDateTime) == true
                    && m_SkipTimeoverMessage == false)
                {
                    m_LogWriterForWTC.WriteLogWarningMessage(3290); // 監視に掛かった時間が監視設定の最大実行可能時間を超えました
                    m_SkipTimeoverMessage = true;
                }
            }
            else
            {
                // The worker thread clears m_IsRunning in its finally block just before it exits.
                // This Join therefore waits at most for that thread to end, and it ensures two
                // runs never overlap.
                if (m_CheckThread != null)
                {
                    m_CheckThread.Join();
                }

                // A run that was late or overtime causes the next run to start at once, without
                // waiting for the interval. Otherwise the interval must have passed since the last
                // start.
                if (m_SkipRumTimeMessage == true || m_SkipTimeoverMessage == true)
                {
                    // 前回の監視が次の時間またはタイムアウトを越えていた場合は、ここに入る
                    m_LogWriterForWTC.WriteLogWarningMessage(2210);
                }
                else if (TaskRunTime(currentDateTime) == false)
                {
                    return;
                }

                // After StopRequest no new run starts, though a run already in progress continues.
                if (StopAccepted == true)
                {
                    return;
                }

                // State is set before the thread starts, so after a successful start the thread's
                // finally block is the only place that clears m_IsRunning.
                m_LastRunTime = currentDateTime;
                m_IsRunning = true;
                m_SkipRumTimeMessage = false;
                m_SkipTimeoverMessage = false;

                try
                {
                    if (m_INIWatchTask.ModuleType == INIWatchTask.ModuleTypeCode.EXE)
                    {
                        m_CheckThread = new Thread(new ThreadStart(EXEThread));
                        m_CheckThread.Start();
                    }
                    else if (m_INIWatchTask.ModuleType == INIWatchTask.ModuleTypeCode.DLL)
                    {
                        m_CheckThread = new Thread(new ThreadStart(DLLThread));
                        m_CheckThread.Start();
                    }
                    else
                    {
                        // A module type other than EXE or DLL throws. The catch clears m_IsRunning
                        // so a later Knock may try again, then rethrows to the service.
                        throw new UserException("ModuleType Error " + m_INIWatchTask.TaskName + " " + m_INIWatchTask.ModuleType.ToString());
                    }
                }
                catch
                {
                    m_IsRunning = false;
                    throw;
                }
            }
        }

        /// <summary>
        /// 監視予定時刻に到達したかどうか送る
        /// </summary>
        private bool TaskRunTime(UTCDateTime inCurrentTime)
        {
            // Elapsed seconds since the last start are compared with the interval. With a 60 s
            // interval, 45 s gives false and 60 s or more gives true.
            if ((inCurrentTime.DateTime - m_LastRunTime.DateTime).TotalSeconds < m_INIWatchTask.IntervalSeconds)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 監視のタイムアウトが発生しているかだけを送る
        /// </summary>
        private bool TaskRunTimeover(UTCDateTime inCurrentTime)
        {
            // This is the same comparison against MaximumRuntimeSeconds; it turns true once the
            // run has lasted at least that long.
            if ((inCurrentTime.DateTime - m_LastRunTime.DateTime).TotalSeconds < m_INIWatchTask.MaximumRuntimeSeconds)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// EXE監視スレッド
        /// </summary>
        private void EXEThread()
        {
            try
            {
                // The configured module path is started with empty arguments and its exit code is
                // checked. Any exception, whether from starting the process or from reading its
                // exit code, is logged through this worker's log writer rather than thrown.
                System.Diagnostics.Process exeProcess = ProcessControl.CreateProcessWithWait(m_INIWatchTask.ModulePath, string.Empty);
                ReturnCodeCheck(exeProcess.ExitCode);
                return;
            }
            catch (Exception ex)
            {
                m_LogWriterForWTC.WriteLogExceptionMessage(ex);
                return;
            }
            finally
            {
                // Clearing the flag here, whatever the outcome, is what lets the next Knock join
                // this thread and start another run.
                m_IsRunning = false;
            }
        }

        /// <summary>
        /// 戻り値の正当性チェック
        /// </summary>
        private void ReturnCodeCheck(int inReturnCode)
        {
            // With return-code checking off, every code is accepted. Otherwise a code matching any
            // entry of NormalCodeList passes; for example, with the list {0, 1}, code 2 logs error
            // 3130 with "2". An empty list makes every code an error.
            if (m_INIWatchTask.UseReturnCodeCheck == false)
            {
                return;
            }

            foreach (int normalCode in m_INIWatchTask.NormalCodeList)
            {
                if (inReturnCode == normalCode)
                {
                    return;
                }
            }

            m_LogWriterForWTC.WriteLogErrorMessage(3130, new string[] { inReturnCode.ToString() });
        }

        /// <summary>
        /// DLL監視スレッド
        /// </summary>
        private void DLLThread()
        {
            try
            {
                int returnCode;

                //----------

                if (m_WTCBase == null)
                {
                    // メモリ
                    int returnCode_Physical = m_WTCMemory_Physical.Watch();
                    int returnCode_Virtual = m_WTCMemory_Virtual.Watch();
                    // For Memory the larger code is kept: physical 0 and virtual 2 give 2. On a
                    // tie the virtual value is taken, which is the same number.
                    if (returnCode_Physical > returnCode_Virtual)
                    {
                        returnCode = returnCode_Physical;
                    }
                    else
                    {
                        returnCode = returnCode_Virtual;
                    }
                }
                else
                {
                    // Other DLL kinds return their own monitor's code, which is checked against
                    // the same normal-code list as EXE exit codes.
                    returnCode = m_WTCBase.Watch();
                }

                //----------

                ReturnCodeCheck(returnCode);

                return;
            }
            catch (Exception ex)
            {
                m_LogWriterForWTC.WriteLogExceptionMessage(ex);
                return;
            }
            finally
            {
                // As in EXEThread, the flag is cleared even when Watch throws.
                m_IsRunning = false;
            }
        }

        /// <summary>
        /// 終了フェーズにおいて、監視を停止する
        /// </summary>
        public void StopRequest()
        {
            // Setting StopAccepted first stops Knock from starting a new run. The request is then
            // forwarded to whichever monitor objects exist, without waiting for a running thread
            // to finish.
            StopAccepted = true;

            if (m_WTCBase != null)
            {
                m_WTCBase.StopRequest();
            }
            if (m_WTCMemory_Physical != null)
            {
                m_WTCMemory_Physical.StopRequest();
            }
            if (m_WTCMemory_Virtual != null)
            {
                m_WTCMemory_Virtual.StopRequest();
            }
        }

        /// <summary>
        /// 終了フェーズにおいて、スレッド完了時に後片付けを行う
        /// </summary>
        public void Finally()
        {
            // The service calls this once per worker after the worker's thread is no longer
            // running. Each existing monitor object does its own cleanup, and EXE workers have
            // none.
            if (m_WTCBase != null)
            {
                m_WTCBase.Finally();
            }
            if (m_WTCMemory_Physical != null)
            {
                m_WTCMemory_Physical.Finally();
            }
            if (m_WTCMemory_Virtual != null)
            {
                m_WTCMemory_Virtual.Finally();
            }
        }
    }
}
