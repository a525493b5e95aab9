/*
 * Runs as a service that periodically deletes old files from the Bridge log, temporary and
 * access-log folders, the monitor pool, the per-owner statistics folders, and folders listed in
 * removal settings. The constructor hooks the base service's lifecycle events. Initialization
 * validates the agent settings and the ready file, and monitor start seeds four independent
 * schedules. Each monitor tick then runs whichever of the four cleanup tasks is due, checking
 * StopRequested between tasks. Every FolderCleaner gets doCancelCheck so it can also stop partway
 * through a folder when a stop is requested.
 */
using System;
using System.IO;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Leading;

namespace lorrevia.com.UCS.CentralUnit
{
    /// <summary>
    /// Derived services customise it through the virtual hooks MonitorStartEvent, StopRequestEvent
    /// and ThreadCheckEvent; the cleanup schedule itself is fixed in the monitor handler.
    /// </summary>
    public class UCSConditionSRVBase : NTServiceBase4UCSGrandService
    {

        /// <summary>
        /// Earliest UTC time at which the monitor tick runs RemoveBridgeFile again; after each run
        /// it becomes now plus BridgeFileIntervalHours.
        /// </summary>
        private UTCDateTime m_NextBridgeTime;       //次回時刻(Bridge)

        /// <summary>
        /// Earliest UTC time for the next RemoveMonitorFile run; after each run it becomes now plus
        /// MonitorFileIntervalMinutes.
        /// </summary>
        private UTCDateTime m_NextMonitorTime;      //次回時刻(Monitor)

        /// <summary>
        /// Earliest UTC time for the next RemoveStatisticsFile run; after each run it becomes now
        /// plus StatisticsRemoveMonitorFileIntervalMinutes.
        /// </summary>
        private UTCDateTime m_NextStatisticsTime;       //次回時刻(Statistics)

        /// <summary>
        /// Earliest UTC time for the next RemoveOtherFile run; after each run it becomes now plus
        /// OtherFileIntervalHours, read from the removal settings.
        /// </summary>
        private UTCDateTime m_NextOtherFileTime;    //次回時刻(Other file)

        /// <summary>
        /// .ctor
        /// </summary>
        public UCSConditionSRVBase()
            : base()
        {

        }

        /// <summary>
        /// .ctor
        /// </summary>
        /// <param name="inSystemCD">システム区分</param>
        /// <param name="inResourceBase">UCSリソース</param>
        public UCSConditionSRVBase(string inSystemCD,
                                    ResourceBase inResourceBase)
            : base(inSystemCD, inResourceBase)
        {
            // The handlers are attached only in this constructor, so an instance built with the
            // parameterless constructor reacts to none of these events.
            NTServiceInitializeEvent += new NTServiceInitializeEventHandler(UCSConditionSRVBase_NTServiceInitializeEvent);
            NTServiceMonitorStartEvent += new NTServiceMonitorStartEventHandler(UCSConditionSRVBase_NTServiceMonitorStartEvent);
            NTServiceMonitorEvent += new NTServiceMonitorEventHandler(UCSConditionSRVBase_NTServiceMonitorEvent);
            NTServiceStopRequestEvent += new NTServiceMonitorStopRequestHandler(UCSConditionSRVBase_NTServiceStopRequestEvent);
            NTServiceThreadCheckEvent += new NTServiceThreadCheckEventHandler(UCSConditionSRVBase_NTServiceThreadCheckEvent);
        }

        #region イベントハンドラ

        #region UCSConditionSRVBase_NTServiceInitializeEvent イベントハンドラ

        /// <summary>
        /// サービス初期化イベントハンドラ
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        public void UCSConditionSRVBase_NTServiceInitializeEvent(object sender, NTServiceEventArgs e)
        {
            try
            {
                // A failed precondition cancels initialization through e.Cancel, and the service
                // never reaches monitor start.
                if (!InitialProcess())
                {
                    e.Cancel = true;
                    return;
                }

                // When the quick-start argument is given, the shorter quick wait from the settings
                // is used instead of the boot wait.
                if (CheckStartArguments(BRGEnvironments_Service.Argument_QuickStart))
                {
                    ServiceStartWaitSeconds = INIConditionSRV.INIInstance.ServiceStartWaitSeconds_Quick;
                }
                else
                {
                    ServiceStartWaitSeconds = INIConditionSRV.INIInstance.ServiceStartWaitSeconds_Boot;
                }
            }
            catch (Exception exp)
            {
                // Any exception during initialization is logged and also cancels startup, just
                // like a failed check does.
                WriteExceptionMessage(exp);
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        ///  初期処理
        /// </summary>
        /// <returns>処理結果[true：正常終了, false：異常終了]</returns>
        private bool InitialProcess()
        {
            //エージェント環境設定.オーナCD = 空
            if (INIAgentENV.OwnerCD.Length == 0)
            {
                // The first check is for an empty owner code; startup stops at whichever check
                // fails first.
                WriteErrorMessage(9000);        //アプリケーションで予期できないエラー(エージェント環境設定の記述.オーナコードが見つかりません)
                return false;
            }
            //エージェント環境データバージョンが未対応
            if (!(INIAgentENV.FileVersion == "010001" || INIAgentENV.FileVersion == "010800"))
            {
                // Only the two listed agent settings file versions are accepted; any other value
                // fails initialization.
                WriteErrorMessage(9001);        //アプリケーションで予期できないエラー(エージェント環境の記述あるファイルバージョンが見つかりません)
                return false;
            }

            //中枢待機ファイルが未発行
            if (!INILeadingReady.Ready)
            {
                // The cleanup service refuses to start until the central unit's ready flag is set.
                WriteErrorMessage(2100);        //中枢待機ファイル(UTC＜yyyyMMddHHmmss＞_＜ユニークコード＞.ucsstandbycnt_ready)がありません。
                return false;
            }
            return true;
        }

        #endregion UCSConditionSRVBase_NTServiceInitializeEvent イベントハンドラ

        #region UCSConditionSRVBase_NTServiceMonitorStartEvent イベントハンドラ

        /// <summary>
        /// 監視開始イベントハンドラ
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        public void UCSConditionSRVBase_NTServiceMonitorStartEvent(object sender, NTServiceEventArgs e)
        {
            try
            {
                // The tick interval is set before the override hook runs, so a derived
                // MonitorStartEvent could still change it.
                MonitorEventIntervalSeconds = INIConditionSRV.INIInstance.RemoveThreadIntervalSeconds;

                // A derived class can veto monitoring by returning false, which cancels the start.
                if (!MonitorStartEvent())
                {
                    e.Cancel = true;
                    return;
                }

                // All four schedules are seeded with the service start time, so the first tick,
                // whose now is at or after that time, runs every cleanup task once.
                m_NextBridgeTime = new UTCDateTime(this.StartTime.DateTime);
                m_NextMonitorTime = new UTCDateTime(this.StartTime.DateTime);
                m_NextStatisticsTime = new UTCDateTime(this.StartTime.DateTime);
                m_NextOtherFileTime = new UTCDateTime(this.StartTime.DateTime);
            }
            catch (Exception exp)
            {
                WriteExceptionMessage(exp);
                e.Cancel = true;
                return;
            }

        }

        /// <summary>
        /// (abstract)監視開始時の処理(オーバーライド用)
        /// </summary>
        /// <returns>処理結果[true：正常終了, false：異常終了]</returns>
        protected virtual bool MonitorStartEvent()
        {
            // The default hook accepts the start unconditionally.
            return true;
        }

        #endregion

        #region UCSConditionSRVBase_NTServiceMonitorEvent イベントハンドラ

        /// <summary>
        /// 監視イベントハンドラ
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        public void UCSConditionSRVBase_NTServiceMonitorEvent(object sender, NTServiceEventArgs e)
        {
            try
            {
                // One timestamp is shared by all four due checks and by the rescheduling, so one
                // tick compares every schedule against the same instant.
                UTCDateTime now = UTCDateTime.NowDateTime;

                // StopRequested is checked before each task, so a stop takes effect between tasks
                // without waiting for the rest of the tick.
                if (StopRequested)
                {
                    return;
                }

                // A task is due when now has reached its next time.
                if (now.DateTime >= m_NextBridgeTime.DateTime)
                {
                    RemoveBridgeFile(now);
                    // The next time is computed from now, not from the previous schedule, so late
                    // ticks do not queue up catch-up runs. For example, with a 24-hour interval
                    // and a run at 10:05, the next run is due at 10:05 the following day. The
                    // schedule still advances if RemoveBridgeFile stopped early.
                    m_NextBridgeTime = new UTCDateTime(now.DateTime.AddHours(INIConditionSRV.INIInstance.BridgeFileIntervalHours));
                }

                if (StopRequested)
                {
                    return;
                }

                if (now.DateTime >= m_NextMonitorTime.DateTime)
                {
                    RemoveMonitorFile(now);
                    m_NextMonitorTime = new UTCDateTime(now.DateTime.AddMinutes(INIConditionSRV.INIInstance.MonitorFileIntervalMinutes));
                }

                if (StopRequested)
                {
                    return;
                }

                if (now.DateTime >= m_NextStatisticsTime.DateTime)
                {
                    RemoveStatisticsFile(now);
                    // Statistics cleanup uses its own minute interval from the settings, separate
                    // from the monitor-file interval.
                    m_NextStatisticsTime = new UTCDateTime(now.DateTime.AddMinutes(INIConditionSRV.INIInstance.StatisticsRemoveMonitorFileIntervalMinutes));
                }

                if (StopRequested)
                {
                    return;
                }

                if (now.DateTime >= m_NextOtherFileTime.DateTime)
                {
                    RemoveOtherFile(now);
                    // The removal settings are re-read before the interval is taken, so an edited
                    // OtherFileIntervalHours applies from this run's reschedule onward.
                    INIConditionSRV_RemoveFile.INIInstance.Refresh();
                    m_NextOtherFileTime = new UTCDateTime(now.DateTime.AddHours(INIConditionSRV_RemoveFile.INIInstance.OtherFileIntervalHours));

                }

            }
            catch (Exception exp)
            {
                // Each task method catches its own exceptions, so this catch mainly sees failures
                // in scheduling or settings access; it logs them and sets e.Cancel.
                WriteExceptionMessage(exp);
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// (abstract)監視処理イベント(オーバーライド用)
        /// </summary>
        protected virtual void MonitorEvent()
        {

        }

        /// <summary>
        /// ファイル操作用のキャンセルチェック
        /// </summary>
        /// <returns>true：キャンセル, false：キャンセル以外</returns> 
        private bool doCancelCheck()
        {
            // This method is passed as a delegate to every FolderCleaner in this class, so each
            // cleanup can end early once a stop is requested.
            return StopRequested;
        }

        /// <summary>
        /// Bridgeファイル削除
        /// </summary>
        /// <param name="inNow">監視時刻</param>
        private void RemoveBridgeFile(UTCDateTime inNow)
        {
            try
            {
                //CUログフォルダの処理
                DirectoryInfo dirLogRoot = new DirectoryInfo(BRGEnvironments.GetLogFolderPath());
                // A missing root folder is skipped silently, and processing moves on to the next
                // root.
                if (dirLogRoot.Exists)
                {
                    FolderCleaner clLogFolder = new FolderCleaner();

                    //キャンセルチェック
                    clLogFolder.SetFileControlCancelCheck(new FolderCleanerCancelCheckDelegate(doCancelCheck));

                    // Only files named "UTC" followed by exactly eight digits and ".brglog",
                    // matched case-insensitively, are deletion candidates; subfolders are kept.
                    clLogFolder.RegularExpression = @"^UTC[0-9]{8,8}\.brglog$";
                    clLogFolder.RegularExpressionIgnoreCase = true;
                    clLogFolder.RemoveSubFolder = false;
                    // The keep limit in days is passed as a negative span; for example, a limit of
                    // 30 becomes TimeSpan(-30, 0, 0, 0).
                    clLogFolder.BorderSpan = new TimeSpan(INIConditionSRV.INIInstance.BridgeLogFileKeepLimitDays * (-1), 0, 0, 0);

                    // The cleaner runs on each direct subfolder of the log root, not on files
                    // placed directly in the root.
                    doRemoveBridgeFile(clLogFolder, dirLogRoot);
                }

                //中断確認
                if (StopRequested)
                {
                    // Between the roots a pending stop ends the whole Bridge cleanup; the caller
                    // still reschedules it.
                    return;
                }

                //CUテンポラリフォルダの処理
                DirectoryInfo dirTempRoot = new DirectoryInfo(BRGEnvironments.GetTempFolderPath());
                if (dirTempRoot.Exists)
                {
                    FolderCleaner clTempFolder = new FolderCleaner();

                    //キャンセルチェック
                    clTempFolder.SetFileControlCancelCheck(new FolderCleanerCancelCheckDelegate(doCancelCheck));

                    // The temporary-folder cleaner sets no name pattern or subfolder options, so
                    // FolderCleaner's own defaults for those apply.
                    clTempFolder.BorderSpan = new TimeSpan(INIConditionSRV.INIInstance.BridgeTempFileKeepLimitDays * (-1), 0, 0, 0);

                    doRemoveBridgeFile(clTempFolder, dirTempRoot);
                }

                //中断確認
                if (StopRequested)
                {
                    return;
                }

                //CUアクセスログフォルダの処理
                DirectoryInfo dirAccessLogRoot = new DirectoryInfo(BRGEnvironments.GetAccessLogFolderPath());
                if (dirAccessLogRoot.Exists)
                {
                    FolderCleaner clAccessLog = new FolderCleaner();

                    //キャンセルチェック
                    clAccessLog.SetFileControlCancelCheck(new FolderCleanerCancelCheckDelegate(doCancelCheck));

                    // Access logs follow the same naming rule as Bridge logs, "UTC" plus eight
                    // digits, but with the ".accesslog" extension and their own keep limit.
                    clAccessLog.RegularExpression = @"^UTC[0-9]{8,8}\.accesslog$";
                    clAccessLog.RegularExpressionIgnoreCase = true;
                    clAccessLog.RemoveSubFolder = false;
                    clAccessLog.BorderSpan = new TimeSpan(INIConditionSRV.INIInstance.BridgeAccessLogFileKeepLimitDays * (-1), 0, 0, 0);

                    doRemoveBridgeFile(clAccessLog, dirAccessLogRoot);
                }
            }
            catch (Exception exp)
            {
                // The exception is logged and swallowed, so the monitor tick goes on to reschedule
                // this task and to the next one.
                WriteExceptionMessage(exp);
            }
        }


        /// <summary>
        /// Bridgeファイル削除の実施
        /// </summary>
        /// <param name="inFolderCleaner">フォルダクリーナー</param>
        /// <param name="inTargetFolder">対象フォルダ情報</param>
        private void doRemoveBridgeFile(FolderCleaner inFolderCleaner, DirectoryInfo inTargetFolder)
        {
            // One cleaner instance is reused for every subfolder, and its counts are read right
            // after each Cleanup call for the end message.
            foreach (DirectoryInfo dirLogFolder in inTargetFolder.GetDirectories())
            {
                // The start message is written before the stop check, so the folder where a stop
                // is noticed gets a start message but no completion message.
                WriteInformationMessage(100, inTargetFolder.Name, dirLogFolder.Name);        //UCSバックアップ開始

                //中断確認
                if (StopRequested)
                {
                    break;
                }

                //対象フォルダ下の不要ファイルの削除
                inFolderCleaner.Cleanup(dirLogFolder.FullName);

                WriteInformationMessage(190, inTargetFolder.Name, dirLogFolder.Name, inFolderCleaner.DeleteFileCount.ToString("#,##0"), inFolderCleaner.DeleteFolderCount.ToString("#,##0"));   //UCSバックアップ正常終了(処理詳細 削除対象フォルダ＝  ,ファイル削除数＝   件,フォルダ削除数＝   件
            }
        }

        /// <summary>
        /// 監視ファイル削除
        /// </summary>
        /// <param name="inNow">監視時刻</param>
        private void RemoveMonitorFile(UTCDateTime inNow)
        {
            try
            {
                // Each direct subfolder of the pool folder is handled as a separate unit that may
                // contain a trash folder and a queue folder.
                DirectoryInfo WorkFolder = new DirectoryInfo(INISystem.PoolFolderPath);

                if (!WorkFolder.Exists)
                {
                    return;
                }

                //キュー、トラッシュの不要ファイル削除用
                FolderCleaner FolderCleaner_Files = new FolderCleaner();

                FolderCleaner_Files.SetFileControlCancelCheck(new FolderCleanerCancelCheckDelegate(doCancelCheck));

                // Two name forms match: "UTC", 14 digits, "_", 32 hex digits and ".ucsmonitor",
                // optionally followed by "_" and 17 digits.
                FolderCleaner_Files.RegularExpression = @"^UTC[0-9]{14,14}_[0-9A-F]{32,32}\.ucsmonitor$|^UTC[0-9]{14,14}_[0-9A-F]{32,32}\.ucsmonitor_[0-9]{17,17}$";
                FolderCleaner_Files.RegularExpressionIgnoreCase = true;
                // Only files directly inside the target folder are examined, and no subfolders are
                // deleted.
                FolderCleaner_Files.WatchSubFolder = false;
                FolderCleaner_Files.RemoveSubFolder = false;
                // Monitor files use a keep limit in hours; for example, 72 becomes TimeSpan(-72,
                // 0, 0).
                FolderCleaner_Files.BorderSpan = new TimeSpan(INIConditionSRV.INIInstance.MonitorFileKeepLimitHours * (-1), 0, 0);

                //モニタ受取通知ファイル用
                FolderCleaner FolderCleaner_AckRecv = new FolderCleaner();

                FolderCleaner_AckRecv.SetFileControlCancelCheck(new FolderCleanerCancelCheckDelegate(doCancelCheck));

                FolderCleaner_AckRecv.RegularExpression = @"^UTC[0-9]{14,14}_[0-9A-F]{32,32}\.ucsmonitor_exception$|^UTC[0-9]{14,14}_[0-9A-F]{32,32}\.ucsmonitor_ignore$";
                FolderCleaner_AckRecv.RegularExpressionIgnoreCase = true;
                FolderCleaner_AckRecv.WatchSubFolder = false;
                FolderCleaner_AckRecv.RemoveSubFolder = false;
                FolderCleaner_AckRecv.BorderSpan = new TimeSpan(INIConditionSRV.INIInstance.ExceptionMonitorFileKeepLimitHours * (-1), 0, 0);

                // Both cleaners are built once and reused for every pool subfolder.
                foreach (DirectoryInfo dir in WorkFolder.GetDirectories())
                {
                    //中断確認
                    if (StopRequested)
                    {
                        break;
                    }

                    WriteInformationMessage(string.Empty, dir.Name, 200);       //モニタ不要ファイル削除開始

                    int DelFileCount = 0;

                    //不要ファイルの削除
                    DirectoryInfo[] Trashs = dir.GetDirectories(UCSEnvironments.PoolTrashFolderName);
                    if (Trashs.Length > 0)
                    {
                        FolderCleaner_Files.Cleanup(Trashs[0].FullName);
                        // The deleted-file counts of the trash and queue cleanups are added
                        // together; for example, 3 from trash plus 2 from queue gives a reported
                        // "5".
                        DelFileCount += FolderCleaner_Files.DeleteFileCount;
                    }

                    DirectoryInfo[] Queues = dir.GetDirectories(UCSEnvironments.PoolQueueFolderName);
                    if (Queues.Length > 0)
                    {
                        FolderCleaner_AckRecv.Cleanup(Queues[0].FullName);
                        DelFileCount += FolderCleaner_AckRecv.DeleteFileCount;
                    }

                    WriteInformationMessage(string.Empty, dir.Name, 290, DelFileCount.ToString("#,##0"));    //モニタ不要ファイル削除正常終了
                }
            }
            catch (Exception exp)
            {
                // This task logs failures through WriteExceptionMessage_NoWriteMonitorDirect,
                // while the other tasks use WriteExceptionMessage.
                WriteExceptionMessage_NoWriteMonitorDirect(exp);
            }
        }

        /// <summary>
        /// 統計用ファイル削除
        /// </summary>
        /// <param name="inNow">監視時刻</param>
        private void RemoveStatisticsFile(UTCDateTime inNow)
        {
            try
            {
                DirectoryInfo WorkFolder = new DirectoryInfo(INISystem.StatisticsFolderPath);

                if (!WorkFolder.Exists)
                {
                    return;
                }

                // Each direct subfolder of the statistics folder is handled as one owner folder;
                // this loop does not test StopRequested itself and relies on each cleaner's cancel
                // check.
                foreach (DirectoryInfo dir in WorkFolder.GetDirectories())
                {
                    doStatisticsOwnerRemove(dir);
                }
            }
            catch (Exception exp)
            {
                WriteExceptionMessage(exp);
            }
        }

        /// <summary>
        /// 統計用ファイル削除の処理
        /// </summary>
        /// <param name="inDirectoryInfo">オーナフォルダ情報</param>
        private void doStatisticsOwnerRemove(DirectoryInfo inDirectoryInfo)
        {
            //オーナフォルダの統計用フォルダパス
            string HoldStatisticsFolderPath = Path.Combine(inDirectoryInfo.FullName, "Removed");

            //監視用統計ファイル格納フォルダの存在検査
            if (!Directory.Exists(HoldStatisticsFolderPath))
            {
                // Owners without a "Removed" folder are skipped with no log messages.
                return;
            }

            FolderCleaner FolderCleaner_Removed = new FolderCleaner();

            FolderCleaner_Removed.SetFileControlCancelCheck(new FolderCleanerCancelCheckDelegate(doCancelCheck));

            // Files here are named by 32 hex digits and ".ucsmonitor" alone, without the "UTC"
            // timestamp prefix used in the pool.
            FolderCleaner_Removed.RegularExpression = @"^[0-9A-F]{32,32}\.ucsmonitor$";
            FolderCleaner_Removed.RegularExpressionIgnoreCase = true;

            FolderCleaner_Removed.WatchSubFolder = false;
            FolderCleaner_Removed.RemoveSubFolder = false;
            FolderCleaner_Removed.BorderSpan = new TimeSpan(INIConditionSRV.INIInstance.StatisticsRemoveFileKeepLimitHours * (-1), 0, 0);

            WriteInformationMessage(string.Empty, inDirectoryInfo.Name, 400);       //統計用監視ファイル削除開始

            FolderCleaner_Removed.Cleanup(HoldStatisticsFolderPath);

            WriteInformationMessage(string.Empty, inDirectoryInfo.Name, 490, FolderCleaner_Removed.DeleteFileCount.ToString("#,##0"));    //統計用監視ファイル削除正常終了
        }


        /// <summary>
        /// 個別ファイル削除
        /// </summary>
        /// <param name="inNow">監視時刻</param>
        private void RemoveOtherFile(UTCDateTime inNow)
        {
            try
            {
                // The per-service removal list is re-read on each run, so edits to the settings
                // apply without restarting the service.
                INIConditionSRV_RemoveFile.INIInstance.Refresh();
                foreach (INIRemoveFile clINIRemoveFile in INIConditionSRV_RemoveFile.INIInstance.OtherFiles)
                {
                    //中断確認
                    if (StopRequested)
                    {
                        break;
                    }

                    RemoveFile(clINIRemoveFile, inNow);
                }


                // A second source of entries comes from the general removal settings, whose
                // records are filtered by keyword before use.
                INIConditionRemoveFile.Refresh();

                //ファイルサーバ取込フォルダ 
                foreach (INIRecord clINIRecord in INIConditionRemoveFile.INIFile.INIRecords)
                {
                    //中断確認
                    if (StopRequested)
                    {
                        break;
                    }

                    // Only records whose keyword passes CheckRemoveFilesKeyword are expanded into
                    // removal entries; other records are ignored.
                    if (INIConditionRemoveFile.CheckRemoveFilesKeyword(clINIRecord.Keyword))
                    {
                        foreach (INIRemoveFile clINIRemoveFile in INIConditionRemoveFile.GetINIRemoveFiles(clINIRecord.Keyword))
                        {
                            //中断確認
                            if (StopRequested)
                            {
                                // This break leaves only the inner loop; the outer loop's own
                                // check then ends processing.
                                break;
                            }

                            RemoveFile(clINIRemoveFile, inNow);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                WriteExceptionMessage(exp);
            }
        }

        /// <summary>
        /// ファイル削除
        /// </summary>
        /// <param name="inINIRemoveFile">その他ファイル(INI)</param>
        /// <param name="inNow">監視時刻</param>
        private void RemoveFile(INIRemoveFile inINIRemoveFile, UTCDateTime inNow)
        {
            // Disabled entries and entries whose folder does not exist are skipped without any log
            // message.
            if (!inINIRemoveFile.Enable)
            {
                return;
            }

            DirectoryInfo WorkFolder = new DirectoryInfo(inINIRemoveFile.FolderPath);

            if (!WorkFolder.Exists)
            {
                return;
            }

            WriteInformationMessage(300, WorkFolder.FullName);        //個別ファイル削除開始

            FolderCleaner cl = new FolderCleaner();

            cl.SetFileControlCancelCheck(new FolderCleanerCancelCheckDelegate(doCancelCheck));

            // The file mask and subfolder behaviour come from the entry, unlike the fixed patterns
            // used by the other tasks.
            cl.FileMask = inINIRemoveFile.FileMask;
            cl.WatchSubFolder = inINIRemoveFile.WatchSubFolder;
            cl.RemoveSubFolder = inINIRemoveFile.RemoveSubFolder;

            // The keep limit is negated, and the larger of it and the hour value derived from
            // TimeSpan.MinValue is used as the border. For example, KeepLimitHours 48 gives -48,
            // which is used as TimeSpan(-48, 0, 0).
            int inputHoursTotalHours = inINIRemoveFile.KeepLimitHours * -1;
            int borderHoursTotalHours = (int)TimeSpan.MinValue.TotalHours;
            if (borderHoursTotalHours > inputHoursTotalHours)
            {
                cl.BorderSpan = new TimeSpan(borderHoursTotalHours, 0, 0);
            }
            else
            {
                cl.BorderSpan = new TimeSpan(inputHoursTotalHours, 0, 0);
            }

            // A failing Cleanup is logged here so the completion message is still written and the
            // caller goes on to the next entry.
            try
            {
                cl.Cleanup(WorkFolder.FullName);
            }
            catch (Exception exp)
            {
                WriteExceptionMessage(exp);
            }

            // The completion message is written even after a failure, with the counts the cleaner
            // reports at that point.
            WriteInformationMessage(390, WorkFolder.FullName, cl.DeleteFileCount.ToString("#,##0"), cl.DeleteFolderCount.ToString("#,##0"));     //個別ファイル削除正常終了
        }
        #endregion

        #region UCSConditionSRVBase_NTServiceStopRequestEvent イベントハンドラ

        /// <summary>
        /// サービス停止要求イベントハンドラ
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        public void UCSConditionSRVBase_NTServiceStopRequestEvent(object sender, NTServiceStopRequestEventArgs e)
        {
            try
            {
                // A derived class reacts to the stop request here; exceptions are only logged and
                // do not affect the stop.
                StopRequestEvent();
            }
            catch (Exception exp)
            {
                WriteExceptionMessage(exp);
            }

        }

        /// <summary>
        /// (abstract)サービス停止要求時の処理(オーバーライド用)
        /// </summary>
        protected virtual void StopRequestEvent()
        {
        }
        #endregion

        #region UCSConditionSRVBase_NTServiceThreadCheckEvent イベントハンドラ

        /// <summary>
        /// 処理中状態確認イベントハンドラ
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        public void UCSConditionSRVBase_NTServiceThreadCheckEvent(object sender, NTServiceThreadCheckEventArgs e)
        {
            try
            {
                // The event arguments are passed through so an override can report its processing
                // state back to the base service.
                ThreadCheckEvent(e);
            }
            catch (Exception exp)
            {
                WriteExceptionMessage(exp);
            }
        }

        /// <summary>
        /// (abstract)処理中状態確認の処理(オーバーライド用)
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected virtual void ThreadCheckEvent(NTServiceThreadCheckEventArgs e)
        {
        }

        #endregion

        #endregion イベントハンドラ

    }
}
