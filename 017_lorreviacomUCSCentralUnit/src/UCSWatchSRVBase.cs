/*
 * Runs the watch service's lifecycle through handlers that the constructor attaches to the base
 * service's events. Initialization checks the agent settings and loads or creates the watch
 * settings file. Monitor start builds the endpoint watchers, the per-task WorkerInstance list and
 * the event-log watchers. Each monitor tick refreshes the endpoint watchers and knocks every
 * worker, and the stop and thread-check events wind the workers down. m_INIWatchSRV is created
 * during initialization and passed to every worker and event-log watcher, so the initialize
 * handler must succeed before monitor start runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceProcess;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Agent;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Leading;
using lorrevia.com.UCS.Resource;
using lorrevia.com.UCS.Watch;

namespace lorrevia.com.UCS.CentralUnit
{
    /// <summary>
    /// UCS Watch サービスベースクラス
    /// </summary>
    public class UCSWatchSRVBase : NTServiceBase4UCSGrandService
    {
        /// <summary>
        /// ユニット略称
        /// </summary>
        public const string c_MyName = "UCSWatchSRV";

        //----------

        private INIWatchSRV m_INIWatchSRV;
        /// <summary>
        /// UCS-Sentinel監視設定ファイル
        /// </summary>
        public INIWatchSRV INIWarchSRV
        {
            get
            {
                return m_INIWatchSRV;
            }
        }

        //----------

        private List<WorkerInstance> m_WorkerInstanceList;
        /// <summary>
        /// ワーカーインスタンス
        /// </summary>
        public List<WorkerInstance> WorkerInstanceList
        {
            get
            {
                return m_WorkerInstanceList;
            }
        }

        //----------

        private EndpointPing m_EndpointPing;
        /// <summary>
        /// Each endpoint field holds one watcher per endpoint kind. It stays null when no task of
        /// that kind exists or endpoint watching is disabled, and the monitor tick skips null ones.
        /// </summary>
        private EndpointHttp m_EndpointHttp;
        private EndpointTCPPort m_EndpointTCPPort;

        //----------

        /// <summary>
        /// 管理コンソールによる監視停止中フラグ
        /// </summary>
        public bool DisableEndpointWatch { get; private set; }

        //----------

        /// <summary>
        /// DNS復旧の種別
        /// </summary>
        public DNSRecoveryTypeCode DNSRecoveryType
        {
            get;
            protected set;
        }

        /// <summary>
        /// Http自動リダイレクトの種別
        /// </summary>
        public HttpAutoRedirectTypeCode HttpAutoRedirectType
        {
            get;
            protected set;
        }

        /// <summary>
        /// 自動リダイレクト回数最大値
        /// </summary>
        public int MaximumAutoRedirections
        {
            get;
            protected set;
        }

        /// <summary>
        /// Http チェック用
        /// </summary>
        public CheckServerPort CheckServerPort__Http_AllowLocal { get; protected set; }

        /// <summary>
        /// Http チェック用
        /// </summary>
        public CheckServerPort CheckServerPort__Http_NotAllowLocal { get; protected set; }

        //----------

        /// <summary>
        /// new
        /// </summary>
        public UCSWatchSRVBase()
        {
        }

        /// <summary>
        /// new
        /// </summary>
        /// <param name="inSystemCD">  システムコード</param>
        /// <param name="inResourceBase">  リソース</param>
        public UCSWatchSRVBase(string inSystemCD, ResourceBase inResourceBase)
            : base(inSystemCD, inResourceBase)
        {
            // The lifecycle handlers are attached only in this constructor; the parameterless
            // constructor attaches none of them.
            NTServiceInitializeEvent += new NTServiceInitializeEventHandler(UCSWatchSRVBase_NTServiceInitializeEvent);
            NTServiceMonitorStartEvent += new NTServiceMonitorStartEventHandler(UCSWatchSRVBase_NTServiceMonitorStartEvent);
            NTServiceMonitorEvent += new NTServiceMonitorEventHandler(UCSWatchSRVBase_NTServiceMonitorEvent);
            NTServiceStopRequestEvent += new NTServiceMonitorStopRequestHandler(UCSWatchSRVBase_NTServiceStopRequestEvent);
            NTServiceThreadCheckEvent += new NTServiceThreadCheckEventHandler(UCSWatchSRVBase_NTServiceThreadCheckEvent);
        }

        /// <summary>
        /// DNS復旧の種別 、自動リダイレクト有無 を設定する
        /// </summary>
        protected virtual void SetResponseWatchType()
        {
            // DNS 監視
            DNSRecoveryType = (DNSRecoveryTypeCode)INIDNSRecovery.GetInstance().RecoveryType;

            // HTTP 監視
            INIHTTPCheck iniHTTPCheck = INIHTTPCheck.GetInstance();

            // 自動リダイレクト有無
            if (iniHTTPCheck.WebRequestAutoRedirect)
            {
                // The INI flag maps straight onto the enum: true gives Enabled and false gives
                // Disabled.
                HttpAutoRedirectType = HttpAutoRedirectTypeCode.Enabled;
            }
            else
            {
                HttpAutoRedirectType = HttpAutoRedirectTypeCode.Disabled;
            }

            // 最大リダイレクト回数
            MaximumAutoRedirections = iniHTTPCheck.WebRequestMaximumRedirectCount;

            // The port check is built from the single range string "1," followed by int.MaxValue,
            // that is 1 up to 2147483647. Both properties then reference the same object, so a
            // derived class that overrides this method must assign each one separately if the
            // local and non-local checks are to differ.
            CheckServerPort__Http_AllowLocal = new CheckServerPort(new string[] { "1," + int.MaxValue.ToString() });
            CheckServerPort__Http_NotAllowLocal = CheckServerPort__Http_AllowLocal;
        }

        //----------

        /// <summary>
        /// NTServiceInitializeEvent の 実装
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void UCSWatchSRVBase_NTServiceInitializeEvent(object sender, NTServiceEventArgs e)
        {
            // The checks run in a fixed order, and the first failure logs its message, sets
            // e.Cancel and returns, so later checks and the settings load are skipped. For
            // example, an empty owner code stops initialization before the file version is read.
            try
            {
                // [エージェント設定]オーナーコードチェック
                if (INIAgentENV.OwnerCD.Length == 0)
                {
                    WriteErrorMessage(9000); // [エージェント設定]ファイルからオーナー番号を取得できませんでした
                    e.Cancel = true;
                    return;
                }

                // [エージェント設定]ファイルバージョンチェック
                if (INIAgentENV.FileVersion != "010001")
                {
                    // The version check passes only for the two literal values "010001" and
                    // "010800"; any other value, including an empty one, fails with 9001.
                    if (INIAgentENV.FileVersion != "010800")
                    {
                        WriteErrorMessage(9001);  // [エージェント設定]ファイルのバージョン情報が最新バージョンと一致しません
                        e.Cancel = true;
                        return;
                    }
                }

                // UCS-Sentinel 稼動条件
                if (INILeadingReady.Ready == false)
                {
                    WriteErrorMessage(2100);  // Watchは設定されていません
                    e.Cancel = true;
                    return;
                }

                //----------

                // 監視設定ファイル
                m_INIWatchSRV = new INIWatchSRV();
                // When the settings file does not exist yet, the newly constructed object is saved
                // so the file exists for later runs; the code below keeps reading from that same
                // object.
                if (m_INIWatchSRV.INIFile.INIAttribute.Exists == false)
                {
                    // ファイルが存在しない
                    // 初期ファイルを作成する
                    m_INIWatchSRV.Save();
                }

                // The quick-start argument selects the quick wait setting, and without it the boot
                // wait applies. Both come from the settings object just created, so this step must
                // follow the load above.
                if (CheckStartArguments(BRGEnvironments_Service.Argument_QuickStart) == true)
                {
                    // 起動開始待機時間(秒) 短縮パラメータ指定時
                    ServiceStartWaitSeconds = m_INIWatchSRV.ServiceStartWaitSeconds_Quick;
                }
                else
                {
                    ServiceStartWaitSeconds = m_INIWatchSRV.ServiceStartWaitSeconds_Boot;
                }

                //----------

                // DNS復旧の種別 、自動リダイレクト有無 を設定する
                SetResponseWatchType();
            }
            catch (Exception ex)
            {
                // Any exception, including one from loading settings or from SetResponseWatchType,
                // is logged and cancels initialization.
                WriteExceptionMessage(ex);
                e.Cancel = true;
                return;
            }
        }
        /// <summary>
        /// NTServiceMonitorStartEvent の実装
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void UCSWatchSRVBase_NTServiceMonitorStartEvent(object sender, NTServiceEventArgs e)
        {
            try
            {
                // This runs after initialization, so m_INIWatchSRV is already set; the tick
                // interval is taken from it.
                MonitorEventIntervalSeconds = m_INIWatchSRV.ServiceWatchIntervalSeconds;
                // Endpoint watching is switched off only by this start argument. When it is set, a
                // warning is logged once here and the Ping, Http and TCPPort tasks below are
                // skipped entirely.
                DisableEndpointWatch = (CheckStartArguments(BRGEnvironments_Service.Argument_DisableResponseWatch) == true);
                if (DisableEndpointWatch == true)
                {
                    WriteWarningMessage(1100);
                }

                // ワーカーインスタンスの組み立て
                m_WorkerInstanceList = new List<WorkerInstance>();
                // Each task goes to exactly one place. Endpoint tasks build their endpoint
                // watcher, PerformanceMonitor tasks are dropped when UseCustomWatch is false, and
                // every other DLL task and every EXE task becomes a WorkerInstance. If two tasks
                // share an endpoint kind, the field keeps only the last watcher built.
                foreach (INIWatchTask iniWatchTask in m_INIWatchSRV.INIWatchTasks.INIWatchTaskList)
                {
                    // A stop request in the middle of this build returns at once, leaving the
                    // worker list partly filled and event-log watching never started. The stop and
                    // thread-check handlers still walk whatever list exists.
                    if (StopRequested == true)
                    {
                        return;
                    }

                    if (iniWatchTask.ModuleType == INIWatchTask.ModuleTypeCode.DLL)
                    {
                        if (iniWatchTask.WatchDLLType == INIWatchTask.WatchDLLTypeCode.Ping)
                        {
                            // Ping

                            if (DisableEndpointWatch)
                            {
                                // 管理コンソールによる監視停止
                                continue; // 次へ
                            }

                            m_EndpointPing = new EndpointPing(this, iniWatchTask);
                            continue; // 次へ
                        }
                        else if (iniWatchTask.WatchDLLType == INIWatchTask.WatchDLLTypeCode.Http)
                        {
                            // Http

                            if (DisableEndpointWatch)
                            {
                                // 管理コンソールによる監視停止
                                continue; // 次へ
                            }

                            m_EndpointHttp = new EndpointHttp(this, iniWatchTask);
                            continue;  // 次へ
                        }
                        else if (iniWatchTask.WatchDLLType == INIWatchTask.WatchDLLTypeCode.TCPPort)
                        {
                            // TCPPort

                            if (DisableEndpointWatch)
                            {
                                // 管理コンソールによる監視停止
                                continue; // 次へ
                            }

                            m_EndpointTCPPort = new EndpointTCPPort(this, iniWatchTask);
                            continue; // 次へ
                        }
                        else if (iniWatchTask.WatchDLLType == INIWatchTask.WatchDLLTypeCode.PerformanceMonitor)
                        {
                            // ライセンス無効
                            if (INIAgentENV.UseCustomWatch == false)
                            {
                                continue; // 次へ
                            }
                        }
                    }

                    // PerformanceMonitor tasks reach this line only when UseCustomWatch is true.
                    // The WorkerInstance constructor throws for an unknown DLL type, and the catch
                    // below turns that into a cancel.
                    m_WorkerInstanceList.Add(new WorkerInstance(this, m_INIWatchSRV, iniWatchTask));

                }

                // EventLogRaising 起動
                EventLogInitialize();
                // Event-log watching starts only after every worker exists. EventLogInitialize
                // must run first because EventLogStart iterates the array it fills.
                EventLogStart();
            }
            catch (Exception ex)
            {
                WriteExceptionMessage(ex);
                e.Cancel = true;
                return;
            }
        }
        /// <summary>
        /// NTServiceMonitorEvent の 実装
        /// </summary>
        public void UCSWatchSRVBase_NTServiceMonitorEvent(object sender, NTServiceEventArgs e)
        {
            // Endpoint watchers are refreshed first in each tick, before any worker is knocked; a
            // null field means that kind was not set up.
            try
            {
                // エンドポイント監視の状態を取り込む
                if (m_EndpointPing != null)
                {
                    m_EndpointPing.RefreshWorkerInstance();
                }

                if (m_EndpointHttp != null)
                {
                    m_EndpointHttp.RefreshWorkerInstance();
                }

                if (m_EndpointTCPPort != null)
                {
                    m_EndpointTCPPort.RefreshWorkerInstance();
                }

                //----------

                // ワーカーの呼び出し
                foreach (WorkerInstance workerInstance in m_WorkerInstanceList)
                {
                    // A pending stop ends the tick before the remaining workers are knocked.
                    if (StopRequested == true)
                    {
                        return;
                    }

                    // Knock either starts the worker's monitoring thread, logs a late or overtime
                    // warning, or does nothing. It rethrows when the thread cannot be started,
                    // which the catch below turns into a cancel.
                    workerInstance.Knock();
                }
            }
            catch (Exception ex)
            {
                WriteExceptionMessage(ex);
                e.Cancel = true;
                return;
            }
        }
        /// <summary>
        /// NTServiceStopRequestEvent の 実装
        /// </summary>
        public void UCSWatchSRVBase_NTServiceStopRequestEvent(object sender, NTServiceStopRequestEventArgs e)
        {
            // The two steps sit in separate try blocks so that a failure while stopping event-log
            // watching is logged and the workers still receive their stop request.
            try
            {
                EventLogStop();
            }
            catch (Exception ex)
            {
                WriteExceptionMessage(ex);
            }

            try
            {
                WorkerStopRequest();
            }
            catch (Exception ex)
            {
                WriteExceptionMessage(ex);
            }
        }
        /// <summary>
        /// ワーカーのStopRequestを呼び出す
        /// </summary>
        private void WorkerStopRequest()
        {
            // The list is null if monitor start never ran or threw before creating it, since a
            // stop can arrive at any stage.
            if (m_WorkerInstanceList != null)
            {
                foreach (WorkerInstance workerInstance in m_WorkerInstanceList)
                {
                    // StopRequest only flags and forwards the request; it does not wait for the
                    // worker thread, which the thread-check handler tracks.
                    workerInstance.StopRequest();
                }
            }
        }
        /// <summary>
        /// NTServiceThreadCheckEvent の 実装
        /// </summary>
        public void UCSWatchSRVBase_NTServiceThreadCheckEvent(object sender, NTServiceThreadCheckEventArgs e)
        {
            try
            {
                // The handler reports busy workers through e. IsAlive is set true when a worker is
                // running, WaitingThreadCount grows by one for each running worker, and
                // WaitingThreadName is set only while it is still empty. For example, if the
                // second and third of three workers are running, the count grows by 2 and the name
                // becomes the second worker's TaskName.
                if (m_WorkerInstanceList != null)
                {
                    foreach (WorkerInstance workerInstance in m_WorkerInstanceList)
                    {
                        if (workerInstance.IsRunning == true)
                        {
                            // 実行中は継続が必要
                            e.IsAlive = true;
                            e.WaitingThreadCount++;
                            if (e.WaitingThreadName.Length == 0) // 1つを返す
                            {
                                e.WaitingThreadName = workerInstance.INIWatchTask.TaskName;
                            }
                        }
                        else
                        {
                            // Idle workers get Finally once, and FinallyRequested keeps later
                            // checks from repeating it. The flag is set after the call, so if
                            // Finally throws, the flag stays false, the remaining workers are
                            // skipped for this check, and a later check tries again.
                            if (workerInstance.FinallyRequested == false)
                            {
                                workerInstance.Finally();
                                workerInstance.FinallyRequested = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WriteExceptionMessage(ex);
            }
        }

        //----------

        private EventLogRaisingBase[] m_EventLogRaisings;
        /// <summary>
        /// m_EventLogRaisings holds the watchers that EventLogStart starts and EventLogStop stops.
        /// m_EventLogNotRaisings holds new-API objects used only for a one-time not-raised check.
        /// </summary>
        private EventLogRaisingBase[] m_EventLogNotRaisings;

        #region イベントログ監視処理

        /// <summary>
        /// イベントログ監視オブジェクト生成
        /// </summary>
        private void EventLogInitialize()
        {
            // イベントログ監視オブジェクト生成
            if (INIWatchSRV_EventLog.EnableEventLogWatch == true)
            {
                // With the new API every configured entry becomes a Type2 watcher. Only the
                // old-API path filters entries through EventLogSkipCheck, logging 3030 with the
                // log's display name for each entry it skips.
                List<EventLogRaisingBase> eventLogRaisingList = new List<EventLogRaisingBase>();

                if (INIWatchSRV_EventLog.UseNewEventLogAPI == true)
                {
                    // ## Windows2008 EventLog 新API 対応 ##
                    foreach (INIWatchEventRaising iniWatchEventRaising in INIWatchSRV_EventLog.INIWatchEventRaisings)
                    {
                        eventLogRaisingList.Add(doNewEventLogRaisingType2(iniWatchEventRaising));
                    }
                }
                else
                {
                    // 旧API
                    foreach (INIWatchEventRaising iniWatchEventRaising in INIWatchSRV_EventLog.INIWatchEventRaisings)
                    {
                        // ## Windows2003 EventLog 旧API 対応 ##

                        // 監視対象からの外れ判定
                        if (Windows2008_EventLog.EventLogSkipCheck(iniWatchEventRaising) == true)
                        {
                            WriteErrorMessage(3030, new string[] { iniWatchEventRaising.LogDisplayName });
                            continue;
                        }
                        eventLogRaisingList.Add(new EventLogRaisingType1(this, m_INIWatchSRV, iniWatchEventRaising));
                    }
                }
                m_EventLogRaisings = eventLogRaisingList.ToArray();
            }
            else
            {
                // When watching is disabled the field still gets an empty array, so the start and
                // stop loops simply do nothing.
                m_EventLogRaisings = new EventLogRaisingType1[] { };
            }
        }

        /// <summary>
        /// Linux (Mono): EventLogRaisingType2 holds Eventing.Reader types Mono lacks, so a method that
        /// creates it cannot even be compiled there; it is created only here, on the new-API path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private EventLogRaisingBase doNewEventLogRaisingType2(INIWatchEventRaising inINIWatchEventRaising)
        {
            return new EventLogRaisingType2(this, m_INIWatchSRV, inINIWatchEventRaising);
        }

        /// <summary>
        /// イベントログ監視実行
        /// </summary>
        private void EventLogStart()
        {
            // ## Windows2008 EventLog 新API 対応 ##
            if (INIWatchSRV_EventLog.EnableEventLogWatch == true)
            {
                // These lists are filled only on the new-API path. The entries come from the
                // WatchEventRaisings strings, each parsed into an INIWatchEventRaising.
                List<INIWatchEventRaising> tmpINIWatchEventRaisingList = new List<INIWatchEventRaising>();  // 文字列配列→INIWatchEventRaising
                List<EventLogRaisingBase> tmpNotCheckEventLogRaisingObject = new List<EventLogRaisingBase>();     // INIWatchEventRaising → EventLogRaisingType2 

                if (INIWatchSRV_EventLog.UseNewEventLogAPI == true)
                {
                    foreach (string parameter in INIWatchSRV_EventLog.WatchEventRaisings)
                    {
                        INIWatchEventRaising ner = new INIWatchEventRaising(parameter);
                        tmpINIWatchEventRaisingList.Add(ner);
                    }

                    foreach (INIWatchEventRaising iniWatchEventRaising in tmpINIWatchEventRaisingList.ToArray())
                    {
                        // インスタンス生成
                        tmpNotCheckEventLogRaisingObject.Add(doNewEventLogRaisingType2(iniWatchEventRaising));
                        // The array is rebuilt after each addition, so after the loop it holds
                        // every object created. If the string list is empty the field stays null,
                        // which the check below covers.
                        m_EventLogNotRaisings = tmpNotCheckEventLogRaisingObject.ToArray();
                    }

                    // 未監視イベントログ検知 処理
                    if (m_EventLogNotRaisings != null)
                    {
                        foreach (EventLogRaisingBase eventLogRaisingBase in m_EventLogNotRaisings)
                        {
                            // CheckNotRaising runs once per object, here at monitor start; these
                            // objects are not started or stopped anywhere in this class.
                            eventLogRaisingBase.CheckNotRaising();
                        }
                    }
                }
            }

            // イベントログ監視
            if (m_EventLogRaisings != null)
            {
                // This loop runs whether or not the new-API check ran; with watching disabled the
                // array is empty.
                foreach (EventLogRaisingBase eventLogRaisingBase in m_EventLogRaisings)
                {
                    eventLogRaisingBase.StartRaising();
                }
            }
        }

        /// <summary>
        /// イベントログ監視停止
        /// </summary>
        private void EventLogStop()
        {
            // The array is null only when monitor start failed before EventLogInitialize.
            // StopRaising is called on every watcher, whichever API built it.
            if (m_EventLogRaisings != null)
            {
                foreach (EventLogRaisingBase eventLogRaisingBase in m_EventLogRaisings)
                {
                    eventLogRaisingBase.StopRaising();
                }
            }
        }

        #endregion
    }
}
