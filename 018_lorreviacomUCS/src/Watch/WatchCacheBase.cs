/*
 * Records one watched text log file as seen on one pass (path parts, whether it exists, its size
 * and last write time) and gives subclasses the tools to compare passes and read new text.
 * Subclasses implement NewCache for a file seen for the first time and MatchCache against the
 * previous pass, and can use GetFileHash and ReadAndWrite for that. ReadAndWrite decodes a byte
 * range with the watch target's encoding, splits it on the target's line delimiter, and saves each
 * line the error conditions rate as Trouble unless an exclusion intercepts it. Every read goes
 * through doReadBytes, which opens the file shared so the writing process is not blocked.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// One watched text log file as a worker thread saw it on one pass (size, write time); the
    /// rotation caches compare it with the previous pass and read the new part through ReadAndWrite.
    /// </summary>
    public abstract class WatchCacheBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWorkerThread">ワーカースレッド</param>
        /// <param name="inFileInfo">ファイル情報 (存在しないファイルも可)</param>
        protected WatchCacheBase(WorkerThread inWorkerThread, FileInfo inFileInfo)
        {
            WorkerThread = inWorkerThread;
            FilePath = inFileInfo.FullName;
            FolderPath = inFileInfo.DirectoryName;
            FileName = inFileInfo.Name;
            FileFound = inFileInfo.Exists;
            // A missing file gets size 0, a null LastWriteTime and zero ticks, so a later pass
            // that finds it sees it as grown from nothing.
            if (FileFound)
            {
                FileSize = inFileInfo.Length;
                LastWriteTime = new UTCDateTime(inFileInfo.LastWriteTimeUtc);
                LastUpdatedTime_Ticks = inFileInfo.LastWriteTimeUtc.Ticks;
            }
            else
            {
                FileSize = 0L;
                LastWriteTime = null;
                LastUpdatedTime_Ticks = 0L;
            }
        }

        /// <summary> ワーカースレッド </summary>
        public WorkerThread WorkerThread { get; private set; }
        /// <summary> ファイルのフルパス </summary>
        public string FilePath { get; private set; }
        /// <summary> フォルダパス </summary>
        public string FolderPath { get; private set; }
        /// <summary> ファイル名 </summary>
        public string FileName { get; private set; }
        /// <summary> ファイルがみつかったか？ </summary>
        public bool FileFound { get; private set; }
        /// <summary> ファイルがみつからなかったか？ </summary>
        public bool FileNotFound { get { return !FileFound; } }
        /// <summary> ファイルサイズ </summary>
        public long FileSize { get; private set; }
        /// <summary> ファイルの更新時間（UTC) </summary>
        public UTCDateTime LastWriteTime { get; private set; }
        /// <summary> ファイルの更新時間（ファイル時間）：同じファイルか確認 </summary>
        public long LastUpdatedTime_Ticks { get; private set; }

        /// <summary>
        /// 最初に見つけたファイルの処理
        /// </summary>
        /// <returns>正常 true</returns>
        public abstract bool NewCache();

        /// <summary>
        /// 前回のファイル情報と比べた処理
        /// </summary>
        /// <param name="inBeforeWatchTargetFile">前回のファイル情報</param>
        /// <returns>正常 true (偽の場合は前回の情報のままにする)</returns>
        public abstract bool MatchCache(WatchCacheBase inBeforeWatchTargetFile);

        /// <summary>
        /// ファイル先頭のハッシュ: the first inLength bytes, at most the target's FileHashLength
        /// </summary>
        protected byte[] GetFileHash(string inFolderPath, string inFileName, int inLength)
        {
            // The hash covers at most FileHashLength bytes: with inLength 10000 and FileHashLength
            // 4096 only the first 4096 bytes are hashed, and a file shorter than that is hashed
            // over all its bytes, because doReadBytes clamps to the stream length.
            int localLength = Math.Min(inLength, WorkerThread.INITextLogWatch_File.FileHashLength);
            byte[] localBytes = doReadBytes(inFolderPath, inFileName, 0, localLength);
            using (SHA256 localHash = SHA256.Create())
            {
                return localHash.ComputeHash(localBytes);
            }
        }

        /// <summary>
        /// ファイルの範囲 [inStartOffset, inFileSize) を読み、行ごとにエラー条件と一致した行を監視情報に書き込む
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        /// <param name="inFileSize">読む終わりの位置</param>
        /// <param name="inFileName">ファイル名</param>
        /// <param name="inStartOffset">読む開始位置</param>
        /// <returns>読めた場合 true</returns>
        public bool ReadAndWrite(string inFolderPath, long inFileSize, string inFileName, long inStartOffset)
        {
            INITextLogWatch_File localTarget = WorkerThread.INITextLogWatch_File;
            string localText;
            try
            {
                // If inStartOffset is at or past inFileSize the length is zero or negative,
                // doReadBytes returns no bytes, the text is empty and the method still returns
                // true.
                localText = localTarget.TextEncoding.GetString(doReadBytes(inFolderPath, inFileName, inStartOffset, inFileSize - inStartOffset));
            }
            catch (IOException)
            {
                // Only IOException (which includes file-not-found) and UnauthorizedAccessException
                // become false; any other exception reaches the caller.
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }

            // Empty entries are dropped, so blank lines never become records, and a last line
            // without a trailing delimiter is still checked as a full line.
            foreach (string localLine in localText.Split(new string[] { localTarget.LineDelimiter }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Stopping here skips the remaining lines but still returns true.
                if (WorkerThread.IsFinallyMode)
                {
                    break;
                }
                MNTTextLog localMNTTextLog = new MNTTextLog(WatcherTypeCode.UCSWindowsWatcher, inFolderPath, inFileName, localTarget.FileDescription, localLine, true);
                // エラー条件と一致しない行、除外条件と一致する行は書き込まない
                if (ErrorCondition_TextLog.CheckTextLogMonitorStatus(INITextLogWatch.FolderPathMatchVersion,
                    INIDefineUp.TBLErrorConditions_Node_TextLog, INIDefineUp.TBLErrorConditions_Owner_TextLog,
                    localMNTTextLog.OccurredTime, localMNTTextLog) != MonitorStatusTypeCode.Trouble)
                {
                    continue;
                }
                if (ErrorCondition_TextLog.InterceptTextLog(INITextLogWatch.FolderPathMatchVersion,
                    INIDefineUp.TBLErrorExcepts_Node_TextLog, INIDefineUp.TBLErrorExcepts_Owner_TextLog,
                    localMNTTextLog.OccurredTime, localMNTTextLog))
                {
                    continue;
                }
                // Each line that passes both checks is saved as its own record.
                localMNTTextLog.SaveUCSMonitorFile();
            }
            return true;
        }

        /// <summary>
        /// ファイルの一部を読む (書き込み中のファイルも共有で開く)
        /// </summary>
        private static byte[] doReadBytes(string inFolderPath, string inFileName, long inOffset, long inLength)
        {
            // ReadWrite and Delete sharing let the logging process keep appending, or rename and
            // delete the file on rotation, while this read holds it open.
            using (FileStream localStream = new FileStream(Path.Combine(inFolderPath, inFileName), FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                // The length is clamped to what the file holds now: with a 500-byte file, offset
                // 400 and inLength 300 it reads 100 bytes; with offset 600 it reads 0.
                long localLength = Math.Max(0L, Math.Min(inLength, localStream.Length - inOffset));
                byte[] localBytes = new byte[localLength];
                localStream.Seek(inOffset, SeekOrigin.Begin);
                int localRead = 0;
                // Read may return fewer bytes than asked, so it loops until the buffer is full or
                // Read returns 0 because the file ended early.
                while (localRead < localLength)
                {
                    int localCount = localStream.Read(localBytes, localRead, (int)(localLength - localRead));
                    if (localCount == 0)
                    {
                        break;
                    }
                    localRead += localCount;
                }
                if (localRead < localLength)
                {
                    // The buffer is trimmed so the caller never gets unread zero bytes when the
                    // file shrank during the read.
                    Array.Resize(ref localBytes, localRead);
                }
                return localBytes;
            }
        }
    }
}
