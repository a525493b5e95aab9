/*
 * Receives Windows event log entries for one configured log, passes each through a chain of
 * filters, and records the survivors as monitor files. It can also run a liveness thread that
 * checks the log still delivers events. Subclasses hook a log source, call StartRaising, and route
 * each received entry to SetEventLogRaisingCheck and then WriteEventLogMonitor. The liveness
 * thread and the receive path share the raising flag, which a named mutex guards. Any failure on
 * either path writes an error straight to the log and monitor and aborts the service. Repeats of
 * the same source and message code are damped through a locked list of StackEventLog records.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Owner;
using lorrevia.com.Bridge.LogCommon;
using lorrevia.com.UCS.Common;
using UCSCommon = lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Resource;
using lorrevia.com.UCS.Watch;

namespace lorrevia.com.UCS.CentralUnit
{
    /// <summary>
    /// イベントログ監視の基底クラス
    /// </summary>
    public abstract class EventLogRaisingBase
    {
        private const string c_SubModule = "EventLogWatching";                  // サブモジュール名（EventLogWatching）

        /// <summary>
        /// Created on the first read of MyResource, not in the constructor.
        /// </summary>
        private UCSResource m_UCSResource;                                      // リソースアクセスクラス
        private UCSWatchSRVBase m_UCSWatchSRVBase;                              // UCSWatchSRVBase 
        private lorrevia.com.UCS.Watch.INIWatchSRV m_INIWatchSRV;            // INIWatchSRV 
        private lorrevia.com.UCS.Watch.INIWatchEventRaising m_INIWatchEventRaising; // INIWatchEventRaising 

        // ---
        private bool m_StartedRaising;                                          // イベントログ変化受信中（＝Enable)
        /// <summary>
        /// Recent distinct events used to suppress repeats; replaced wholesale when pruned, so
        /// every access goes through a lock on a separate lock object.
        /// </summary>
        private List<StackEventLog> m_StackEventLogList;                        // 内容が同一のイベント（待避用）
        private readonly object m_StackEventLogListLock = new object();

        // --- EventLog監視中チェック用 ---
        private Thread m_EventLogRaisingCheckThread = null;
        /// <summary>
        /// Time the last heartbeat was written; message 9003 reports it when the check fails.
        /// </summary>
        private UTCDateTime m_EventLogRaisingCheck_WriteTime;                   // イベントログ記録直近実行時間
        /// <summary>
        /// Deadline by which the heartbeat must come back: the write time plus
        /// EventLogRaisingCheckErrorSeconds.
        /// </summary>
        private UTCDateTime m_EventLogRaisingCheck_ErrorTime;                   // イベントログ記録エラー判定時間
        /// <summary>
        /// Set by SetEventLogRaisingCheck when the heartbeat arrives and cleared each time a new
        /// heartbeat is written; the check thread keeps looping while it is true.
        /// </summary>
        private bool m_EventLogRaisingCheck_Raising;                            // イベント収集状態
        /// <summary>
        /// Name of the mutex that orders updates of the raising flag between the receive path and
        /// the check thread.
        /// </summary>
        protected const string c_EventLogCatchTimeMutexString = "lorrevia.com.UCS.CentralUnit.EventLogRaising.EventLogRaisingCheck";
        // --- EventLog監視中チェック用 ---

        /// <summary>
        /// 監視を停止する
        /// </summary>
        public abstract void StopRaising();
        /// <summary>
        /// サブモジュール名（EventLogWatching）
        /// </summary>
        public string SubModule {
            // For a log named Application this yields "EventLogWatching/Application". Because
            // LogName reads the raising settings, those settings must be present before any
            // message is written.
            get { return c_SubModule + "/" + LogName; }
        }
        /// <summary>
        /// リソースアクセスクラスを取得する（UCSWatchSRV)
        /// </summary>
        public lorrevia.com.UCS.Resource.UCSResource MyResource
        {
            get
            {
                // Built lazily against the UCSWatchSRV resource on first access.
                if (m_UCSResource == null)
                    m_UCSResource = new UCSResource("UCSWatchSRV");
                return m_UCSResource;
            }
        }
        /// <summary>
        /// UCSWatchSRVBaseオブジェクトを取得
        /// <para>UCSWatchSRVBase.</para>
        /// </summary>
        public UCSWatchSRVBase UCSWatchSRVBase {
            get { return m_UCSWatchSRVBase; }
        }
        /// <summary>
        /// INIWatchSRVオブジェクトを取得
        /// <para>INIWatchSRVオブジェクト.</para>
        /// </summary>
        public lorrevia.com.UCS.Watch.INIWatchSRV INIWatchSRV {
            get { return m_INIWatchSRV; }
        }
        /// <summary>
        /// INIWatchEventRaisingオブジェクトを取得
        /// <para>INIWatchEventRaisingオブジェクト.</para>
        /// </summary>
        public lorrevia.com.UCS.Watch.INIWatchEventRaising INIWatchEventRaising {
            get { return m_INIWatchEventRaising; }
        }
        /// <summary>
        /// LogNameを取得する
        /// </summary>
        public string LogName {
            get { return m_INIWatchEventRaising.LogName; }
        }
        /// <summary>
        /// イベントログ変化受信中（＝Enable)を取得および設定する
        /// </summary>
        public bool StartedRaising {
            get { return m_StartedRaising; }
            protected set { m_StartedRaising = value; }
        }
        /// <summary>
        /// 監視を開始する
        /// </summary>
        public virtual void StartRaising()
        {
            // Clears any earlier exception mode so the receive handlers process entries again
            // after a restart.
            InEventLogExceptionMode = false;
            StartedRaising = true;

            // The liveness thread runs only when EventLogRaisingCheck is on, and it exits on its
            // own once StartedRaising turns false. Subclasses call this after hooking their
            // source, so the thread starts with the source already live.
            if (m_INIWatchEventRaising.EventLogRaisingCheck)
            {
                // --- イベント収集中の確認 ---
                m_EventLogRaisingCheckThread = new Thread(EventLogRasingCheck);
                m_EventLogRaisingCheckThread.Start();
                // --- イベント収集中の確認 ---
            }
        }
        /// <summary>
        /// イベントログ監視にてEventLog例外がハプンしたかどうかを取得する
        /// <para>True:  ハプンした（以降の動作を停止している）</para>
        /// <para>False: 起動中または最終動作が正常終了</para>
        /// </summary>
        public bool InEventLogExceptionMode {
            get;
            private set;
        }
        /// <summary>
        /// EventLogRaisingBaseオブジェクトを初期化する
        /// </summary>
        /// <param name="inUCSWatchSRVBase">UCSWatchSRVBase</param>
        /// <param name="inINIWatchSRV">INIWatchSRVオブジェクト</param>
        /// <param name="inINIWatchEventRaising">INIWatchEventRaisingオブジェクト</param>
        public EventLogRaisingBase(UCSWatchSRVBase inUCSWatchSRVBase, INIWatchSRV inINIWatchSRV, INIWatchEventRaising inINIWatchEventRaising)
        {
            InEventLogExceptionMode = false;

            m_UCSWatchSRVBase = inUCSWatchSRVBase;
            m_INIWatchSRV = inINIWatchSRV;
            m_INIWatchEventRaising = inINIWatchEventRaising;

            // Construction does not start monitoring; StartRaising must be called afterwards.
            m_StartedRaising = false;
            m_StackEventLogList = new List<StackEventLog>();
        }
        /// <summary>
        /// 記録テーブルに情報メッセージを書き込みます.
        /// </summary>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">メッセージ値(複数)</param>
        public void WriteInformationMessage(Int32 inMessageCD, params string[] inMessageValues)
        {
            // 記録テーブル(TBLSystemLogs)に記録する 
            UCSWatchSRVBase.WriteInformationMessage(SubModule, INIAgentENV.OwnerCD, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// 記録テーブルに警告メッセージを書き込みます.
        /// </summary>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">メッセージ値(複数)</param>
        public void WriteWarningMessage(Int32 inMessageCD, params string[] inMessageValues)
        {
            // 記録テーブル(TBLSystemLogs)に記録する 
            UCSWatchSRVBase.WriteWarningMessage(SubModule, INIAgentENV.OwnerCD, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// 記録テーブルにエラーメッセージを書き込みます.
        /// </summary>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">メッセージ値(複数)</param>
        public void WriteErrorMessage(Int32 inMessageCD, params string[] inMessageValues)
        {
            // 記録テーブル(TBLSystemLogs)に記録する 
            UCSWatchSRVBase.WriteErrorMessage(SubModule, INIAgentENV.OwnerCD, inMessageCD, inMessageValues);
        }
        /// <summary>
        /// ログとモニタにエラーメッセージを直接書き込みます.
        /// </summary>
        /// <param name="inMessageCD">メッセージコード</param>
        /// <param name="inMessageValues">メッセージ値(複数)</param>
        public void WriteErrorMessage_NoEventLog_MessageDirect(int inMessageCD, params string[] inMessageValues)
        {
            // ログに出力する 
            UCSWatchSRVBase.BRGLogWriter.WriteLogErrorMessage(false, SubModule, INIAgentENV.OwnerCD, inMessageCD, inMessageValues);
            // モニタに表示する 
            UCSWatchSRVBase.WriteMonitorDirect(UCSWatchSRVBase.MyResource.GetMessage(inMessageCD, inMessageValues));
        }
        // --- イベント受信処理 ---
        /// <summary>
        /// イベントログ Messageオブジェクト書き込み
        /// </summary>
        /// <param name="inEventLogData">EventLogData</param>
        public void WriteEventLogMonitor(EventLogData inEventLogData)
        {
            // --- 過剰抑止（ファイル記録）確認 ---
            if (!CheckEventRaising(inEventLogData))
            {
                // An entry whose type is disabled in the raising settings, or is of an unknown
                // type, stops here.
                WriteFilterLog("EntryType Not Required", inEventLogData);
                return;
            }
            // --- 過剰抑止（ファイル記録）確認 ---
            if (FilterMatch(inEventLogData))
            {
                // Any matching local filter drops the entry before the error conditions are
                // evaluated.
                WriteFilterLog("Local Filter Match", inEventLogData);
                return;
            }
            // --- MNTErrorCondition(ローカル記録)作成 ---
            MNTEventLog mntEventLog =
                new MNTEventLog(WatcherTypeCode.EventLog_Watch, inEventLogData, true, false);
            // --- MNTErrorCondition(ローカル記録)作成確認 ---
            if (ErrorCondition_EventLog.CheckEventLogMonitorStatus(
                UCSCommon.INIDefineUp.TBLErrorConditions_Node_EventLog, UCSCommon.INIDefineUp.TBLErrorConditions_Owner_EventLog,
                mntEventLog.OccurredTime, mntEventLog) != MonitorStatusTypeCode.Trouble)
            {
                // Only an entry whose error-condition check yields Trouble goes on; any other
                // status drops it.
                WriteFilterLog("Error Condition Unmatch", inEventLogData);
                return;
            }
            // --- MNTErrorException(ローカル記録)確認 ---
            if (ErrorCondition_EventLog.InterceptEventLog(
                UCSCommon.INIDefineUp.TBLErrorExcepts_Node_EventLog, UCSCommon.INIDefineUp.TBLErrorExcepts_Owner_EventLog,
                mntEventLog.OccurredTime, mntEventLog))
            {
                // An entry that matches an exception condition is dropped even though it met an
                // error condition.
                WriteFilterLog("Except Condition Match", inEventLogData);
                return;
            }
            // --- 過剰解除確認 ---
            if (!INIWatchEventRaising.CheckReleaseEvent(inEventLogData.Source, inEventLogData.MessageCD))
            {
                // --- 過剰抑止確認 ---
                int stackStatus = CheckStackLog(inEventLogData);
                // Repeat damping is skipped for source and message-code pairs listed as release
                // events. CheckStackLog returns 0 for a new entry, 1 for its first repeat and 2
                // for later repeats within the window, so the later repeats are dropped here.
                if (stackStatus > 1)
                {
                    WriteFilterLog("Stack Log Match", inEventLogData);
                    return;
                }
                if (stackStatus == 1)
                {
                    // The first repeat is still saved, but it is flagged as an ignored message.
                    mntEventLog.IgnoredMessage = true;
                }
                // --- 過剰抑止確認 ---
            }
            // --- 過剰解除確認 ---
            // --- MNTEventLog(ローカル記録)Write ---
            mntEventLog.SaveUCSMonitorFile();
        }
        /// <summary>
        /// 記録対象かどうかを確認する
        /// </summary>
        /// <param name="inEventLogData">イベントログデータ</param>
        /// <returns>記録対象かどうかを返す（true:記録対象/false:記録対象外）</returns>
        private bool CheckEventRaising(EventLogData inEventLogData)
        {
            // Each known entry type is recorded only if its own raising flag is on; for example, a
            // Warning entry passes only when WarningRaising is true. Any other type, such as
            // InValid, is never recorded.
            if (inEventLogData.EntryType == EventLogData.EntryTypeCode.Information)
            {
                if (!m_INIWatchEventRaising.InformationRaising)
                    return false;
            }
            else if (inEventLogData.EntryType == EventLogData.EntryTypeCode.Warning)
            {
                if (!m_INIWatchEventRaising.WarningRaising)
                    return false;
            }
            else if (inEventLogData.EntryType == EventLogData.EntryTypeCode.Error)
            {
                if (!m_INIWatchEventRaising.ErrorRaising)
                    return false;
            }
            else if (inEventLogData.EntryType == EventLogData.EntryTypeCode.SuccessAudit)
            {
                if (!m_INIWatchEventRaising.SuccessAuditRaising)
                    return false;
            }
            else if (inEventLogData.EntryType == EventLogData.EntryTypeCode.FailureAudit)
            {
                if (!m_INIWatchEventRaising.FailureAuditRaising)
                    return false;
            }
            else if (inEventLogData.EntryType == EventLogData.EntryTypeCode.LogAlways)
            {
                if (!m_INIWatchEventRaising.LogAlwaysRaising)
                    return false;
            }
            else if (inEventLogData.EntryType == EventLogData.EntryTypeCode.Verbose)
            {
                if (!m_INIWatchEventRaising.VerboseRaising)
                    return false;
            }
            else if (inEventLogData.EntryType == EventLogData.EntryTypeCode.Critical)
            {
                if (!m_INIWatchEventRaising.CriticalRaising)
                    return false;
            }
            else
            {
                // --- 対象外イベント ---
                return false;
            }
            return true;
        }
        /// <summary>
        /// イベントログ記録確認
        /// </summary>
        public void CheckNotRaising()
        {
            // Writes error 5030 when the configured log name is not among the known event log
            // members; monitoring is not stopped.
            if (!EventLogMember.FindLogNameInEventLogMembers(LogName))
            {
                WriteErrorMessage(5030, LogName);
            }
        }
        /// <summary>
        /// イベントログ ログ内容がフィルタにマッチするかを確認する
        /// </summary>
        /// <param name="inEventLogData">EventlogData</param>
        /// <returns>一致したかどうか示す</returns>
        private bool FilterMatch(EventLogData inEventLogData)
        {
            // Filter settings are refreshed before each check, and the first matching filter ends
            // the search.
            INIEventLogFilter.Refresh();
            foreach (INIEventLogFilter inIEventLogFilter in INIEventLogFilter.INIEventLogFilters)
            {
                if (inIEventLogFilter.Match(inEventLogData.LogName, inEventLogData.Source,
                    inEventLogData.MessageCD, inEventLogData.Message))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// イベントログ 連続抑止統計
        /// </summary>
        /// <param name="inEventLogData">EventlogData</param>
        /// <returns>0:登録…抑止しない/ recode.SamveCount:抑止する</returns>
        private int CheckStackLog(EventLogData inEventLogData)
        {
            // A window of zero turns repeat damping off: every entry counts as new and nothing is
            // stored.
            if (INIWatchSRV_EventLog.WatchEventShrinkMessageMilliSeconds == 0)
                return 0;

            lock (m_StackEventLogListLock)
            {
                // Drops records whose stored time is more than the window older than this entry.
                // For example, with a 60000 ms window a record from 10:00:00 is kept for an entry
                // at 10:00:59 and dropped for one at 10:01:01. The window counts from the first
                // occurrence, since repeats never update the stored time.
                if (m_StackEventLogList.Count > 0)
                {
                    // --- 古いものを削除 ---
                    List<StackEventLog> newList = new List<StackEventLog>();
                    foreach (StackEventLog checkRecord in m_StackEventLogList)
                    {
                        if ((inEventLogData.OccurredTime.DateTime - checkRecord.OccurredTime.DateTime).TotalMilliseconds >
                            INIWatchSRV_EventLog.WatchEventShrinkMessageMilliSeconds)
                        {
                            continue;
                        }
                        newList.Add(checkRecord);
                    }
                    // The list is replaced rather than edited, which is why the lock is taken on a
                    // separate object and not on the list.
                    m_StackEventLogList = newList;
                    // --- 古いものを削除 ---
                }

                // --- 一致条件を探す ---
                foreach (StackEventLog checkRecord in m_StackEventLogList)
                {
                    // SameCheck bumps the record's count before it is read, so the first repeat
                    // returns 1 and later repeats return 2.
                    if (checkRecord.SameCheck(inEventLogData))
                    {
                        return checkRecord.SamveCount;
                    }
                }
                // --- 一致条件を探す ---
                // --- 一致しなかったら追加 ---
                m_StackEventLogList.Add(new StackEventLog(inEventLogData));
                // --- 一致しなかったら追加 ---
            }
            // A new entry is stored with count 0 and reported as 0, so it is saved normally.
            return 0;
        }
        // --- EventLog監視中チェック ---
        private string EventLogRaisingCheck_Source
        {
            // Source name the heartbeat is written under; SetEventLogRaisingCheck uses it to pick
            // the heartbeat out of the received entries.
            get { return "UCSWatchSRV_" + LogName; }
        }
        protected void SetEventLogRaisingCheck(EventLogData inEventLogData)
        {
            // Only the heartbeat entry counts; all other entries leave the flag alone.
            if (inEventLogData.Source != EventLogRaisingCheck_Source)
                return;

            // Set under the same mutex as the reset in the check thread. A heartbeat that arrives
            // while the next one is being written is therefore set after the reset, rather than
            // being overwritten by it.
            using (new WaitMutex(c_EventLogCatchTimeMutexString, WaitMutex.MutexRangeCode.Global))
            {
                m_EventLogRaisingCheck_Raising = true;
            }
        }
        private void EventLogRasingCheck()
        {
            try
            {
                // Starts at the current time, so the first heartbeat is written after the first
                // one-second sleep, and that write sets the first deadline.
                UTCDateTime nextTime = UTCDateTime.NowDateTime;
                WriteInformationMessage(312);    // 監視開始
                UTCDateTime now;
                do
                {
                    System.Threading.Thread.Sleep(1000);
                    // A stop takes priority over the health test: the thread ends with message 392
                    // rather than with an error.
                    if (!StartedRaising) // 処理を止めたら終了する
                    {
                        WriteInformationMessage(392);    // 監視終了
                        return;
                    }
                    now = UTCDateTime.NowDateTime;
                    if (nextTime.DateTime <= now.DateTime)
                    {
                        // Writing the heartbeat, setting the deadline and clearing the flag happen
                        // as one step under the mutex.
                        using (new WaitMutex(c_EventLogCatchTimeMutexString, WaitMutex.MutexRangeCode.Global))
                        {
                            WriteEventLog_EventlogRaisingCheck();

                            m_EventLogRaisingCheck_WriteTime = now;
                            m_EventLogRaisingCheck_ErrorTime = new UTCDateTime(now.DateTime.AddSeconds(INIWatchSRV_EventLog.EventLogRaisingCheckErrorSeconds));
                            m_EventLogRaisingCheck_Raising = false;
                        }
                        // The next time advances from the previous schedule, not from now. With a
                        // 60 s interval, heartbeats go out at start+60, start+120 and so on, even
                        // if a pass ran late.
                        nextTime = new UTCDateTime(nextTime.DateTime.AddSeconds(INIWatchSRV_EventLog.EventLogRaisingCheckWriteIntervalSeconds));
                    }
                } while (m_EventLogRaisingCheck_Raising || (m_EventLogRaisingCheck_ErrorTime.DateTime > now.DateTime));
                // Reached when the flag is still false after the deadline has passed, meaning the
                // last heartbeat never came back. For example, with a 30 s error window, a
                // heartbeat written at 10:00:00 and not received by 10:00:30 ends the loop.
                WriteEventLogRaisingCheckError_AbortService();
            }
            catch (Exception e1)
            {
                // Windows イベントログにイベントログの情報を送っても、そこからイベントログが取れない
                // ということは、イベントログの送信処理を呼び出した時点で例外が発生するため
                WriteErrorMessage_NoEventLog_MessageDirect(9004, UserException.GetExceptionMessage(e1));
                // Any exception here, including one from writing the heartbeat, also aborts the
                // service, with message 9004.
                UCSWatchSRVBase.AbortMyService();
            }
        }
        public void WriteEventLog_EventlogRaisingCheck()
        {
            // Writes one information entry with code 1000 into the watched log under the heartbeat
            // source, then records message 1000 in the system log table.
            using (EventLogWriter eventLogWriter = new EventLogWriter(EventLogRaisingCheck_Source, LogName))
            {
                eventLogWriter.WriteInformationMessage(1000, "I'm Alive [EventLog Raising Check]");
            }
            WriteInformationMessage(1000);
        }
        public void WriteEventLogRaisingCheckError_AbortService()
        {
            // Windows イベントログにイベントログの情報を送っても、そこからイベントログが取れない
            // ということは、イベントログの送信処理を呼び出した時点で例外が発生するため
            WriteErrorMessage_NoEventLog_MessageDirect(9003, m_EventLogRaisingCheck_WriteTime.ToDisplayDateTimeWithMillisec(true));
            UCSWatchSRVBase.AbortMyService();
        }
        // --- EventLog監視中チェック ---
        // --- ハプン（例外発生）時の動作 ---
        public void WriteEventLogException_AbortService(Exception e1)
        {
            // Set first so that the receive handlers ignore entries that keep arriving while the
            // service aborts.
            InEventLogExceptionMode = true;
            // Windows イベントログにイベントログの情報を送っても、そこからイベントログが取れない
            // ということは、イベントログの送信処理を呼び出した時点で例外が発生するため
            WriteErrorMessage_NoEventLog_MessageDirect(9002, UserException.GetExceptionMessage(e1));
            UCSWatchSRVBase.AbortMyService();
        }
        // --- Filter対象となった場合のログ記録 ---
        public void WriteFilterLog(string inReason, EventLogData inEventLogData)
        {
            // Filter logging happens only when the debug setting EnableEventLogFilterLog is on;
            // otherwise dropped entries leave no trace.
            if (!INIWatchSRV_Debug.INIInstance.EnableEventLogFilterLog)
                return;

            StringBuilder builder = new StringBuilder();

            // Builds a multi-line block of time, source, entry type, message code and message
            // text, which is passed with the reason as the values of warning 400.
            builder.Append("OccurredTime(UTC):");
            builder.Append(inEventLogData.OccurredTime.ToDisplayDateTimeWithMillisec());
            builder.Append("\r\n");

            builder.Append("Source:");
            builder.Append(inEventLogData.Source);
            builder.Append("\r\n");

            builder.Append("EntryType:");
            builder.Append(inEventLogData.EntryType.ToString());
            builder.Append("\r\n");

            builder.Append("MessageCD:");
            builder.Append(inEventLogData.MessageCD.ToString());
            builder.Append("\r\n");

            builder.Append("Message:");
            builder.Append("\r\n");
            builder.Append(inEventLogData.Message);

            WriteWarningMessage(400, inReason, builder.ToString());
        }
    }
}
