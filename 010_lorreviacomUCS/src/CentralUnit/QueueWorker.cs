/*
 * Runs one monitoring pass for a single owner queue. ExecQueue records the pass time and the
 * owner's QueueInstance. doWorkerThread then renames leftovers in Temp, collects queue files old
 * enough to process, raises or clears a delay alert and hands files one at a time to MonitorOne
 * until a failure, a stop request or the batch limit. MonitorOne moves each file into Temp under a
 * per-file mutex and passes its parsed contents to the owner's agent. By result, it moves the file
 * to Trash, back to the queue or to a suffixed name; retry and batch waits are recorded in the
 * instance's NextTime.
 */
using System;
using System.IO;
using System.Collections.Generic;

using lorrevia.com.Bridge.Common;

using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Agent;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.CentralUnit
{
    /// <summary>
    ///  Queue稼動クラス
    /// </summary>
    /// 
    /// <remarks>
    /// <para>クラス概要： 2010.01.xxxxからのQueue方式での監視処理</para>
    /// </remarks> 
    public class QueueWorker : NTServiceQueueWorker
    {
        /// <summary>
        /// The pass time is taken once in ExecQueue; every cutoff, delay and next-time value in the
        /// pass is measured from it.
        /// </summary>
        private UTCDateTime m_Now = null;

        private QueueInstance m_QueueInstance = null;

        public QueueWorker(UCSAgentSRVBase inUCSAgentSRVBase)
            : base(inUCSAgentSRVBase)
        {
        }

        public override void ExecQueue(NTServiceQueueInstance inNTServiceQueueInstance)
        {
            this.m_Now = UTCDateTime.NowDateTime;
            // The cast relies on the queue holding QueueInstance objects, which is what
            // UCSAgentSRVBase.CheckEnqueue enqueues.
            this.m_QueueInstance = (QueueInstance)inNTServiceQueueInstance;
            doWorkerThread();
        }

        /// <summary>
        /// .ucsmonitorファイルを監視フォルダから検索する際のマスク文字列
        /// </summary>
        public static string FileMask
        {
            get
            {
                return "UTC*.ucsmonitor";
            }
        }

        private void doWorkerThread()
        {
            try
            {
                TempFolderCheck();
                // The cutoff is now minus MonitorDelayTimeSeconds, in SaveDateTime form and parsed
                // as a number. Only files stamped strictly before it are collected, so newer files
                // wait for a later pass.
                long tCheckTimeLong = long.Parse(new UTCDateTime(m_Now.DateTime.AddSeconds(m_QueueInstance.UCSAgentSRVBase.INIAgentSRV.MonitorDelayTimeSeconds * -1)).SaveDateTime);

                int tFileCount = 0;
                int tMaximumBatchCount = 0;
                TargetFiileInfo[] tTargetFiileInfos = doGetTargetFile(tCheckTimeLong, out tFileCount, out tMaximumBatchCount);
                // Null means a stop was requested while collecting. An empty array means nothing
                // is due, which also counts as recovery from a delay alert.
                if (tTargetFiileInfos == null)
                {
                    return;
                }
                if (tTargetFiileInfos.Length == 0)
                {
                    doDelayRecover();
                    return;
                }

                if (doNeedCheckMonitorFileDelay())
                {
                    // The stamp comes from the first collected file in file-name order. The count
                    // passed is every matching file in the queue folder, not only those collected.
                    doCheckMonitorFileDelay(tTargetFiileInfos[0].FileStamp, tFileCount);
                }

                int tCount = 0;
                foreach (TargetFiileInfo tTargetFiileInfo in tTargetFiileInfos)
                {
                    if (this.StopRequested == true)
                    {
                        break;
                    }

                    tCount++;
                    // doGetTargetFile can return one file more than the limit. Reaching that extra
                    // file means work remains, so the pass logs the limit and schedules the next
                    // run after MaximumBatchIntervalMilliseconds. Example: with limit 2 and three
                    // files collected, the first two are processed and the third triggers this
                    // branch.
                    if (tCount > tMaximumBatchCount)
                    {
                        WriteInformationMessage(1200, new string[] { tMaximumBatchCount.ToString("#,##0") });
                        m_QueueInstance.NextTime = new UTCDateTime(m_Now.DateTime.AddMilliseconds(m_QueueInstance.UCSAgentSRVBase.INIAgentSRV.MaximumBatchIntervalMilliseconds));
                        break;
                    }

                    // A false result ends the pass; by then MonitorOne has already moved the file
                    // and, on the retry path, set NextTime.
                    if (MonitorOne(tTargetFiileInfo.FileInfo) == false)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception that escapes the pass, including one from moving or parsing a
                // file, is logged and stops the whole service.
                WriteExceptionMessage(ex);
                m_QueueInstance.UCSAgentSRVBase.AbortMyService();
            }
        }

        private TargetFiileInfo[] doGetTargetFile(long inCheckTimeLong, out int outFileCount, out int outMaximumBatchCount)
        {
            FileInfo[] tFileInfoArray = FileControl.GetSortingFilesByFileName(m_QueueInstance.QueueFolderPath, FileMask);
            outFileCount = tFileInfoArray.Length;

            // The batch limit is derived from the total number of matching files, before any are
            // filtered by stamp.
            outMaximumBatchCount = m_QueueInstance.UCSAgentSRVBase.INIAgentSRV.GetMaximumBatchCount(tFileInfoArray.Length);

            List<TargetFiileInfo> tTargetFiileInfoList = new List<TargetFiileInfo>();

            foreach (FileInfo tFileInfo in tFileInfoArray)
            {
                if (this.StopRequested == true)
                {
                    return null;
                }
                TargetFiileInfo tTargetFiileInfo = new TargetFiileInfo(tFileInfo);
                if (tTargetFiileInfo.IsMonitorFile)
                {
                    long tStampLong = long.Parse(tTargetFiileInfo.FileStamp.SaveDateTime);
                    if (inCheckTimeLong > tStampLong)
                    {
                        // The count is checked before adding, so the list stops at the limit plus
                        // one entry; doWorkerThread uses that extra entry to detect that more
                        // files are waiting.
                        if (tTargetFiileInfoList.Count > outMaximumBatchCount)
                        {
                            break;
                        }
                        tTargetFiileInfoList.Add(tTargetFiileInfo);
                    }
                }
            }
            return tTargetFiileInfoList.ToArray();
        }

        private bool doNeedCheckMonitorFileDelay()
        {
            // Throttles delay checks: when a check is due, the next check time moves to this pass
            // plus MonitorFileDelayCheckIntervalSeconds. Example: with interval 60 and a pass at
            // 10:00:00, the next check is at 10:01:00, so passes before then skip it.
            if (m_QueueInstance.NextDelayCheckTime.DateTime > m_Now.DateTime)
            {
                return false;
            }
            m_QueueInstance.NextDelayCheckTime = new UTCDateTime(m_Now.DateTime.AddSeconds(m_QueueInstance.UCSAgentSRVBase.INIAgentSRV.MonitorFileDelayCheckIntervalSeconds));
            return true;
        }

        private void doCheckMonitorFileDelay(UTCDateTime inFileStamp, int inDelayCount)
        {
            TimeSpan tTimeSpan = m_Now.DateTime - inFileStamp.DateTime;
            // An age below MonitorFileDelayTimeSeconds counts as healthy and clears any active
            // alert.
            if (tTimeSpan.TotalSeconds < m_QueueInstance.UCSAgentSRVBase.INIAgentSRV.MonitorFileDelayTimeSeconds)
            {
                doDelayRecover();
                return;
            }
            // While an alert is active, the message repeats at most once per
            // MonitorFileDelayErrorSendIntervalMinutes. The first alert is sent at once because
            // InDelayError is still false.
            if (m_QueueInstance.InDelayError && m_QueueInstance.NextDelayErrorSendTime.DateTime > m_Now.DateTime)
            {
                return;
            }
            m_QueueInstance.NextDelayErrorSendTime = new UTCDateTime(m_Now.DateTime.AddMinutes(m_QueueInstance.UCSAgentSRVBase.INIAgentSRV.MonitorFileDelayErrorSendIntervalMinutes));
            m_QueueInstance.InDelayError = true;

            // The same message code is logged as an error when INIAgentENV.IsUCSOwner is set and
            // as a warning otherwise.
            if (INIAgentENV.IsUCSOwner)
            {
                this.m_QueueInstance.UCSAgentSRVBase.WriteErrorMessage(string.Empty, this.m_QueueInstance.OwnerCD, 1210, new string[] { this.m_QueueInstance.OwnerCD, inDelayCount.ToString("#,##0"), UTCDateTime.EditTimeSpan(tTimeSpan) });
            }
            else
            {
                this.m_QueueInstance.UCSAgentSRVBase.WriteWarningMessage(string.Empty, this.m_QueueInstance.OwnerCD, 1210, new string[] { this.m_QueueInstance.OwnerCD, inDelayCount.ToString("#,##0"), UTCDateTime.EditTimeSpan(tTimeSpan) });
            }
        }

        private void doDelayRecover()
        {
            // The recovery message is logged only on the change from alert to normal, so repeated
            // empty or healthy passes stay silent.
            if (!m_QueueInstance.InDelayError)
            {
                return;
            }
            m_QueueInstance.NextDelayErrorSendTime = UTCDateTime.MinDateTime;
            m_QueueInstance.InDelayError = false;

            this.m_QueueInstance.UCSAgentSRVBase.WriteWarningMessage(string.Empty, this.m_QueueInstance.OwnerCD, 1220, new string[] { this.m_QueueInstance.OwnerCD });
        }

        private bool MonitorOne(FileInfo inFileInfo)
        {
            // .ucsmonitorファイルの名前
            string tCopyMotochefileName = inFileInfo.Name;
            string tExceptionPath = inFileInfo.FullName + "_exception";
            string tIgnorePath = inFileInfo.FullName + "_ignore";

            // Mutexをかける
            string tMutexName = MNTBase.GetMutexNameMonitorFile(m_QueueInstance.OwnerCD, tCopyMotochefileName);

            // The mutex name is built from the owner code and file name, so each file is locked
            // separately. It is released when the using block ends, including on the early
            // returns.
            using (WaitMutex tWaitMutex = new WaitMutex(tMutexName))
            {

                // Pool\Temp\*.ucsmonitorに移動
                string tTempPath = System.IO.Path.Combine(m_QueueInstance.TempFolderPath, inFileInfo.Name);
                FileControl.MoveFile_SameDrive_ErrorException(inFileInfo.FullName, tTempPath, true);

                // Parsing happens outside the try, so a failure here reaches doWorkerThread's
                // handler and leaves the file in Temp, where TempFolderCheck renames it on a later
                // pass.
                MNTBase[] tMntBase = MNTBase.GetUCSMonitorFile(tTempPath);
                try
                {
                    AGTBase.MonitorResult tMonitorResult = m_QueueInstance.AGTBase.Monitor(inFileInfo.Name, tMntBase);
                    // Success falls through to Move2Trash below; every other outcome returns false
                    // and ends the pass.
                    if (tMonitorResult == AGTBase.MonitorResult.Success)
                    {
                        // 移動完了　次のファイルへ
                    }
                    else if (tMonitorResult == AGTBase.MonitorResult.IllegalMonitorFile)
                    {
                        FileControl.MoveFile_SameDrive_ErrorException(tTempPath, tExceptionPath, true);
                        m_QueueInstance.ClearRetryInfo();
                        return false;
                    }
                    else if (tMonitorResult == AGTBase.MonitorResult.NotParsableMonitorFile)
                    {
                        FileControl.MoveFile_SameDrive_ErrorException(tTempPath, tIgnorePath, true);
                        m_QueueInstance.ClearRetryInfo();
                        return false;
                    }
                    else
                    {
                        // Any other result puts the file back at its queue path so a later pass
                        // picks it up. It also delays the next run by the growing retry interval
                        // instead of clearing it.
                        FileControl.MoveFile_SameDrive_ErrorException(tTempPath, inFileInfo.FullName, true);
                        m_QueueInstance.NextTime = new UTCDateTime(m_Now.DateTime.AddMilliseconds(m_QueueInstance.MonitorRetryIntervalMilliSeconds));
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // An agent exception sends the file to the _exception name without resetting
                    // the retry interval.
                    WriteExceptionMessage(ex);
                    FileControl.MoveFile_SameDrive_ErrorException(tTempPath, tExceptionPath, true);
                    return false;
                }

                Move2Trash(tTempPath, tCopyMotochefileName);
                m_QueueInstance.ClearRetryInfo();
                return true;
            }
        }

        private void Move2Trash(string inTempPath, string inFileName)
        {
            string tMoveTrashPath = System.IO.Path.Combine(m_QueueInstance.TrashFolderPath, inFileName);
            // When the name is already taken in Trash, a timestamp with milliseconds is appended,
            // and the warning records the new name.
            if (File.Exists(tMoveTrashPath))
            {
                UTCDateTime tUTCDateTime = UTCDateTime.NowDateTime;
                while (true)
                {
                    string tNewFileName = inFileName + "_" + tUTCDateTime.SaveDateTimeWithMillisec;
                    tMoveTrashPath = System.IO.Path.Combine(m_QueueInstance.TrashFolderPath, tNewFileName);
                    if (!File.Exists(tMoveTrashPath))
                    {
                        WriteWarningMessage(7995, new string[] { tNewFileName });
                        File.Move(inTempPath, tMoveTrashPath);
                        break;
                    }
                    tUTCDateTime.AddMilliseconds(1);
                }
            }
            else
            {
                File.Move(inTempPath, tMoveTrashPath);
            }
        }

        /// <summary>
        /// Monitor files found in Temp at the start of a pass, such as one left when parsing threw,
        /// are renamed with a _temperror suffix and logged. Errors here are logged without stopping
        /// the pass.
        /// </summary>
        private void TempFolderCheck()
        {
            try
            {
                UTCDateTime tUTCDateTime = new UTCDateTime();

                foreach (FileInfo tFileInfo in FileControl.GetFileInfosWithWildCard(m_QueueInstance.TempFolderPath, QueueWorker.FileMask))
                {
                    // IsMonitorFileにおいて、ファイル名＆拡張子チェック、ファイル名日付チェックを行っている。
                    if (MNTBase.IsMonitorFile(tFileInfo, out tUTCDateTime))
                    {
                        string tErrorFileName = tFileInfo.FullName + "_temperror";
                        FileControl.MoveFile_SameDrive_ErrorException(tFileInfo.FullName, tErrorFileName, true);
                        WriteErrorMessage(7996, new string[] { tErrorFileName, ".ucsmonitor" });
                    }
                }
            }
            catch (Exception ex)
            {
                WriteExceptionMessage(ex);
            }
        }

        /// <summary>
        /// These helpers read m_QueueInstance, so they work only after ExecQueue has set it; each
        /// one writes under the current owner code.
        /// </summary>
        public void WriteInformationMessage(int inMessageCD, params string[] inMessageValues)
        {
            m_QueueInstance.UCSAgentSRVBase.BRGLogWriter.WriteLogInformationMessage(string.Empty, m_QueueInstance.OwnerCD, inMessageCD, inMessageValues);
        }

        public void WriteWarningMessage(int inMessageCD, params string[] inMessageValues)
        {
            m_QueueInstance.UCSAgentSRVBase.BRGLogWriter.WriteLogWarningMessage(string.Empty, m_QueueInstance.OwnerCD, inMessageCD, inMessageValues);
        }

        public void WriteErrorMessage(int inMessageCD, params string[] inMessageValues)
        {
            m_QueueInstance.UCSAgentSRVBase.BRGLogWriter.WriteLogErrorMessage(string.Empty, m_QueueInstance.OwnerCD, inMessageCD, inMessageValues);
        }

        public void WriteExceptionMessage(Exception inException)
        {
            m_QueueInstance.UCSAgentSRVBase.BRGLogWriter.WriteLogErrorMessage(string.Empty, m_QueueInstance.OwnerCD, 65000, new string[] { UserException.GetExceptionMessage(inException) });
        }
    }
}
