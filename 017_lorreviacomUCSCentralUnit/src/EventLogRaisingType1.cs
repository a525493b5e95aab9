/*
 * Watches one log on the local machine through the classic EventLog class and feeds each written
 * entry into the base class pipeline. StartRaising hooks EntryWritten before calling the base, and
 * StopRaising disables events and disposes the EventLog. The heartbeat is noted before the base
 * filters run, so it counts even when a filter drops the entry.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Resource;
using lorrevia.com.UCS.Watch;

namespace lorrevia.com.UCS.CentralUnit
{
    /// <summary>
    /// イベントログ監視のType1処理クラス
    /// </summary>
    public class EventLogRaisingType1 : EventLogRaisingBase
    {
        private EventLog m_EventLog;

        /// <summary>
        /// EventLogRaisingType1オブジェクトを初期化する
        /// </summary>
        /// <param name="inUCSWatchSRVBase">UCSWatchSRVBase</param>
        /// <param name="inINIWatchSRV">INIWatchSRVオブジェクト</param>
        /// <param name="inINIWatchEventRaising">INIWatchEventRaisingオブジェクト</param>
        public EventLogRaisingType1(UCSWatchSRVBase inUCSWatchSRVBase, INIWatchSRV inINIWatchSRV, INIWatchEventRaising inINIWatchEventRaising)
            : base(inUCSWatchSRVBase, inINIWatchSRV, inINIWatchEventRaising)
        {
        }

        /// <summary>
        /// Window Event Log監視Start
        /// </summary>
        public override void StartRaising()
        {
            // --- EventLog取得イベント起動 ---
            m_EventLog = new EventLog(INIWatchEventRaising.LogName, ".");
            m_EventLog.EntryWritten += new EntryWrittenEventHandler(OnEntryWritten);
            m_EventLog.EnableRaisingEvents = true;
            // --- EventLog取得イベント起動 ---
            WriteInformationMessage(310);    // 310 監視開始

            // ---
            base.StartRaising();
        }

        /// <summary>
        /// 監視を停止する
        /// </summary>
        public override void StopRaising()
        {
            // Returns early when monitoring was never started or is already stopped, so a second
            // call does not touch the disposed EventLog.
            if (!StartedRaising)
                return;   // 監視を開始していない

            // Cleared first, which also tells the liveness thread to exit on its next pass.
            StartedRaising = false;				//  監視開始フラグをクリアする

            // --- EventLog取得イベント起動 ---
            m_EventLog.EnableRaisingEvents = false;		// 起動を停止する 
            m_EventLog.Dispose();						// 解放する 
            // --- EventLog取得イベント起動 ---
            WriteInformationMessage(390);      // 390 監視終了
        }
        /// <summary>
        /// イベントを受け取る
        /// </summary>
        /// <param name="source">イベント発生元</param>
        /// <param name="e">引数</param>
        public void OnEntryWritten(object source, EntryWrittenEventArgs e)
        {
            try
            {
                // After a fatal event log exception, the handler drops every further entry.
                if (InEventLogExceptionMode)
                    return;

                // Wraps the entry together with the log name the EventLog was opened on.
                EventLogData eventLogData = new EventLogData(m_EventLog.Log, e.Entry);

                // --- 記録対象 Computer 確認 ---
                if (INIWatchSRV_EventLog.SelectEventLog_MyComputer)
                {
                    // With machine selection on, an empty target name lets only this computer's
                    // entries pass; otherwise the entry's machine name must equal the target,
                    // ignoring case.
                    if (INIWatchSRV_EventLog.SelectEventLog_TargetComputerName.Length == 0)
                    {
                        if (!BRGEnvironments.IsMyComputerName(e.Entry.MachineName))
                        {
                            // --- MyConputerではないので終了 ---
                            WriteFilterLog("MachineName Unmatch" + "\r\n" + "MachineName:" + e.Entry.MachineName, eventLogData);
                            return;
                        }
                    }
                    else
                    {
                        if (String.Compare(e.Entry.MachineName, INIWatchSRV_EventLog.SelectEventLog_TargetComputerName, true) != 0)
                        {
                            // --- 対象のComputerNameではないので終了 ---
                            WriteFilterLog("MachineName Unmatch" + "\r\n" + "MachineName:" + e.Entry.MachineName, eventLogData);
                            return;
                        }
                    }
                }
                // --- 記録対象 Computer 確認 ---

                // --- EventLog記録確認用 ---
                SetEventLogRaisingCheck(eventLogData);
                // --- EventLog記録確認用 ---

                // --- EventLog Message記録処理 ---
                WriteEventLogMonitor(eventLogData);
                // --- EventLog Message記録処理 ---
            }
            catch (Exception e1)
            {
                // Any failure while handling an entry sets exception mode and aborts the service.
                WriteEventLogException_AbortService(e1);
            }
        }
    }
}
