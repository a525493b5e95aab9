/*
 * Watches one log through an EventLogWatcher query and feeds each received record into the base
 * class pipeline. Records arrive on the watcher's callback. A callback that carries an error
 * instead of a record is reported, and it aborts the service only when RestartWatchService is set.
 * Machine selection and a check for unknown entry types run before the heartbeat is noted and the
 * entry is passed on.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Text;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Watch;
using lorrevia.com.UCS.Resource;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.CentralUnit
{
    /// <summary>
    /// イベントログ監視のType2処理クラス
    /// </summary>
    public class EventLogRaisingType2 : EventLogRaisingBase
    {
        /// <summary>
        /// Query over the whole named log; the "*" selects every event in it.
        /// </summary>
        private EventLogQuery m_EventLogQuery;
        private EventLogWatcher m_EventLogWatcher;

        /// <summary>
        /// EventLogRaisingType2オブジェクトを初期化する
        /// </summary>
        /// <param name="inUCSWatchSRVBase">UCSWatchSRVBase</param>
        /// <param name="inINIWatchSRV">INIWatchSRVオブジェクト</param>
        /// <param name="inINIWatchEventRaising">INIWatchEventRaisingオブジェクト</param>
        public EventLogRaisingType2(UCSWatchSRVBase inUCSWatchSRVBase, INIWatchSRV inINIWatchSRV, INIWatchEventRaising inINIWatchEventRaising)
            : base(inUCSWatchSRVBase, inINIWatchSRV, inINIWatchEventRaising)
        {
        }

        /// <summary>
        /// Window Event Log監視Start
        /// </summary>
        public override void StartRaising()
        {
            // --- EventLog取得イベント起動 ---
            m_EventLogQuery = new EventLogQuery(INIWatchEventRaising.LogName, PathType.LogName, "*");
            m_EventLogWatcher = new EventLogWatcher(m_EventLogQuery);
            m_EventLogWatcher.EventRecordWritten += new EventHandler<EventRecordWrittenEventArgs>(EventLogEventRead);
            // Enabling the watcher starts delivery of new records to EventLogEventRead.
            m_EventLogWatcher.Enabled = true;
            // --- EventLog取得イベント起動 ---
            WriteInformationMessage(311);    // 311 監視開始

            // ---
            base.StartRaising();
        }
        /// <summary>
        /// 監視を停止する
        /// </summary>
        public override void StopRaising()
        {
            // Stop calls made before a start, or repeated after a stop, return here without
            // touching the watcher.
            if (!StartedRaising)
                return;   // 監視を開始していない

            // Cleared before the watcher is released, which also ends the liveness thread on its
            // next pass.
            StartedRaising = false;				//  監視開始フラグをクリアする

            // --- EventLog取得イベント起動 ---
            m_EventLogWatcher.Enabled = false;		// 起動を停止する 
            m_EventLogWatcher.Dispose();						// 解放する 
            // --- EventLog取得イベント起動 ---
            WriteInformationMessage(391);      // 391 監視終了
        }
        /// <summary>
        /// イベントを受け取る
        /// </summary>
        /// <param name="obj">object</param>
        /// <param name="arg">EventRecordWrittenEventArgs</param>
        public void EventLogEventRead(object obj, EventRecordWrittenEventArgs arg)
        {
            try
            {
                // Once an abort has set exception mode, further records are ignored.
                if (InEventLogExceptionMode) 
                    return;

                // A null record means the watcher is reporting a failure through EventException;
                // if that is null too, the callback is ignored.
                if (arg.EventRecord == null)
                {
                    // 例外イベントエラーが発生
                    if (arg.EventException == null)
                        return;

                    // A missing log is reported as 9006, and any other failure as 9005.
                    if (arg.EventException is System.Diagnostics.Eventing.Reader.EventLogNotFoundException)
                    {
                        WriteErrorMessage(9006);
                    }
                    else
                    {
                        WriteErrorMessage(9005);
                    }
                    // The service is aborted only when RestartWatchService is set; otherwise only
                    // the error message is written.
                    if (INIWatchSRV_EventLog.RestartWatchService) 
                    {
                        WriteEventLogException_AbortService(arg.EventException);
                    }
                    return;
                }

                EventLogData eventLogData = new EventLogData(arg.EventRecord);

                // --- 記録対象 Computer 確認 ---
                if (INIWatchSRV_EventLog.SelectEventLog_MyComputer)
                {
                    // Same machine selection as the classic watcher: an empty target name means
                    // this computer only; otherwise the target name must match, ignoring case.
                    if (INIWatchSRV_EventLog.SelectEventLog_TargetComputerName.Length == 0)
                    {
                        if (!BRGEnvironments.IsMyComputerName(arg.EventRecord.MachineName))
                        {
                            // --- MyConputerではないので終了 ---
                            WriteFilterLog("MachineName Unmatch" + "\r\n" + "MachineName:" + arg.EventRecord.MachineName, eventLogData);
                            return;
                        }
                    }
                    else
                    {
                        if (String.Compare(arg.EventRecord.MachineName, INIWatchSRV_EventLog.SelectEventLog_TargetComputerName, true) != 0)
                        {
                            // --- 対象のComputerNameではないので終了 ---
                            WriteFilterLog("MachineName Unmatch" + "\r\n" + "MachineName:" + arg.EventRecord.MachineName, eventLogData);
                            return;
                        }
                    }
                }
                // --- 記録対象 Computer 確認 ---
                if (eventLogData.EntryType == EventLogData.EntryTypeCode.InValid)
                {
                    // A record that EventLogData marks InValid is written to the filter log with
                    // its Level and Keywords, where present, and dropped before the heartbeat
                    // check.
                    StringBuilder builder = new StringBuilder();
                    builder.Append("Unknown EventLog Data");
                    if (arg.EventRecord.Level != null)
                    {
                        builder.Append("\r\n");
                        builder.Append("Level:");
                        builder.Append(arg.EventRecord.Level.ToString());
                    }
                    if (arg.EventRecord.Keywords != null)
                    {
                        builder.Append("\r\n");
                        builder.Append("Keywords:");
                        builder.Append(arg.EventRecord.Keywords.ToString());
                    }
                    WriteFilterLog(builder.ToString(), eventLogData);
                    return;
                }

                // --- EventLog記録確認用 ---
                SetEventLogRaisingCheck(eventLogData);
                // --- EventLog記録確認用 ---

                // --- EventLog Message記録処理 ---
                WriteEventLogMonitor(eventLogData);
                // --- EventLog Message記録処理 ---
            }
            catch (Exception e1)
            {
                // Any exception during handling sets exception mode and aborts the service,
                // whatever RestartWatchService says.
                WriteEventLogException_AbortService(e1);
            }
        }
    }
}
