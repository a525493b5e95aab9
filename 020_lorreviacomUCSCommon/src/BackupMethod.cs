/*
 * Copies every .ini file in the settings folder into a backup folder along with a BackupList.ini
 * describing them, and later copies them back into a target folder. BackupFiles uses the backup
 * folder as its destination. RestoreFiles reads that folder's list and pairs its entries with the
 * target folder's files through ArrayMatching.Exec, whose handlers restore an entry either
 * unconditionally (doExecOnlyX) or only when size or last-write time differ (doExecMatch). Both
 * handlers share m_RestoreFileCount, which RestoreFiles resets and returns. The one-argument
 * constructor picks a new timestamped backup folder under the target path.
 */
using lorrevia.com.Bridge.Common;
using System.IO;
using System.Threading;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// HiPS-UCS1 BackupMethod
    /// </summary>
    public class BackupMethod
    {
        private string m_TargetFolderPath;
        /// <summary>
        /// target folder path
        /// </summary>
        public string TargetFolderPath { get { return this.m_TargetFolderPath; } }

        private string m_BackupFolderPath;
        /// <summary>
        /// bk folder path
        /// </summary>
        public string BackupFolderPath { get { return this.m_BackupFolderPath; } }

        /// <summary>
        /// Number of files restored by the current RestoreFiles call; both restore handlers
        /// increment it.
        /// </summary>
        private int m_RestoreFileCount;

        /// <summary>
        /// construct method
        /// </summary>
        /// <param name="inTargetFolderPath">target folder path</param>
        /// <param name="inBackupFolderPath">BackupFolderPath</param>
        public BackupMethod(string inTargetFolderPath, string inBackupFolderPath)
        {
            this.m_TargetFolderPath = inTargetFolderPath;
            this.m_BackupFolderPath = inBackupFolderPath;
        }

        /// <summary>
        /// construct method
        /// </summary>
        /// <param name="inTargetFolderPath">target folder path</param>
        public BackupMethod(string inTargetFolderPath)
        {
            this.m_TargetFolderPath = inTargetFolderPath;
            this.m_BackupFolderPath = this.doGetBackupFolderPath();
        }

        /// <summary>
        /// GetBackupFolderPath
        /// </summary>
        /// <returns>GetBackupFolderPath</returns>
        private string doGetBackupFolderPath()
        {
            while (true)
            {
                // The name is "Backup_UTC" followed by the current UTC time with milliseconds, so
                // two calls within the same millisecond would produce the same name.
                string path = System.IO.Path.Combine(this.m_TargetFolderPath, @"Backup_UTC" + UTCDateTime.NowDateTime.SaveDateTimeWithMillisec);
                if (!Directory.Exists(path))
                { return path; }
                // When that folder already exists, the loop waits the default service sleep
                // interval and retries with a fresh timestamp, returning the first name not yet on
                // disk.
                Thread.Sleep(BRGEnvironments.DefaultServiceSleepIntervalMilliSeconds);
            }
        }

        /// <summary>
        /// BackupFiles
        /// </summary>
        public void BackupFiles()
        {
            Directory.CreateDirectory(this.m_BackupFolderPath);

            // The list records every .ini file in the settings folder.
            FileInfo[] fileInfos = FileControl.GetFileInfosWithWildCard(UCSEnvironments.BRGEnvironments.INIFileFolderPath, @"*.ini");

            // Loading from the backup folder normally finds no BackupList.ini and gives an empty
            // list; if a list already exists there, the new entries are appended to the loaded
            // ones.
            BackupList backupList = new BackupList(this.m_BackupFolderPath);
            foreach (FileInfo fileInfo in fileInfos)
            { backupList.BackupFileList.Add(new BackupFile(fileInfo)); }

            FileInfo[] iniFileInfos = FileControl.GetFileInfosWithWildCard(UCSEnvironments.BRGEnvironments.INIFileFolderPath, @"*.ini");
            foreach (FileInfo fileInfo in iniFileInfos)
            {
                string fullPath = Path.Combine(this.m_BackupFolderPath, fileInfo.Name);
                // Overwrite is false, so a file of the same name already in the backup folder
                // makes CopyTo throw, stopping the backup before the list is saved.
                fileInfo.CopyTo(fullPath, false);
                FileInfo backupFileInfo = new FileInfo(fullPath);
                // The copy gets the source's last-write time, so doRestoreFile's check against the
                // recorded time succeeds later.
                backupFileInfo.LastWriteTimeUtc = fileInfo.LastWriteTimeUtc;
            }

            // The list is written last, so BackupList.ini appears only after every copy has
            // succeeded.
            backupList.Save();
        }

        /// <summary>
        /// RestoreFiles
        /// </summary>
        /// <returns>restored file count</returns>
        public int RestoreFiles()
        {
            BackupList backupList = new BackupList(this.m_BackupFolderPath);
            // A backup folder without BackupList.ini is rejected before anything in the target is
            // touched.
            if (backupList.FileNotFound)
            {
                throw new UserException("BackupList Not Found --- " + this.m_BackupFolderPath);
            }
            if (!Directory.Exists(this.m_TargetFolderPath))
            {
                throw new UserException("Restore Folder Not Found --- " + this.m_TargetFolderPath);
            }

            // Target files come name-sorted from GetSortingFilesByFileName, matching the name
            // order BackupList.Load gives the backup entries.
            FileInfo[] restoreFileInfos = FileControl.GetSortingFilesByFileName(this.m_TargetFolderPath);

            this.m_RestoreFileCount = 0;

            // Each backup entry is compared with target files by doExecCompare; doExecOnlyX
            // restores an entry unconditionally and doExecMatch restores it only when it differs.
            ArrayMatching.Exec<object>(backupList.BackupFileList.ToArray(),
                               restoreFileInfos,
                               doExecCompare,
                               doExecOnlyX,
                               doExecMatch);

            return this.m_RestoreFileCount;
        }

        /// <summary>
        /// exec compare
        /// </summary>
        /// <param name="inObjectX">inObjectX</param>
        /// <param name="inObjectY">inObjectY</param>
        /// <returns>0：All items match. Other than 0 : at least one item does not match.</returns>
        private int doExecCompare(object inObjectX, object inObjectY)
        {
            BackupFile backupFile = (BackupFile)inObjectX;
            FileInfo fileInfo = (FileInfo)inObjectY;
            // Names are compared ignoring case, so "A.ini" in the list pairs with "a.ini" in the
            // target folder.
            return string.Compare(backupFile.FileName, fileInfo.Name, true);
        }

        /// <summary>
        /// exec match
        /// </summary>
        /// <param name="inObjectX">inObjectX</param>
        /// <param name="inObjectY">inObjectY</param>
        private void doExecMatch(object inObjectX, object inObjectY)
        {
            BackupFile backupFile = (BackupFile)inObjectX;
            FileInfo fileInfo = (FileInfo)inObjectY;
            if (this.doMatchFile(backupFile, fileInfo))
            { this.m_RestoreFileCount++; }
        }

        /// <summary>
        /// MatchFile
        /// </summary>
        /// <param name="inBackupFile">inBackupFile</param>
        /// <param name="inCurrentFileInfo">inCurrentFileInfo</param>
        /// <returns>true：Files are different, Restore complete. false : The files are identical and no restore is required.</returns>
        private bool doMatchFile(BackupFile inBackupFile, FileInfo inCurrentFileInfo)
        {
            // A target file whose size and UTC last-write time both equal the recorded values
            // counts as unchanged and is neither copied nor counted.
            if ((inBackupFile.FileSize == inCurrentFileInfo.Length) && (inBackupFile.LastWriteTime.DateTime == new UTCDateTime(inCurrentFileInfo.LastWriteTimeUtc, false, true).DateTime))
            { return false; }

            this.doRestoreFile(inBackupFile);
            return true;
        }

        /// <summary>
        /// exec onlyx
        /// </summary>
        /// <param name="inObjectX">inObjectX</param>
        private void doExecOnlyX(object inObjectX)
        {
            BackupFile backupFile = (BackupFile)inObjectX;
            this.doRestoreFile(backupFile);
            // The restore runs before the count is raised, so a restore that throws is not
            // counted.
            this.m_RestoreFileCount++;
        }

        /// <summary>
        /// RestoreFile
        /// </summary>
        /// <param name="inBackupFile">inBackupFile</param>
        private void doRestoreFile(BackupFile inBackupFile)
        {
            FileInfo backupFileInfo = new FileInfo(Path.Combine(this.m_BackupFolderPath, inBackupFile.FileName));
            // Before copying, the backup copy itself must exist and still match the recorded size
            // and last-write time; any mismatch throws a UserException instead of restoring.
            if (!backupFileInfo.Exists)
            {
                throw new UserException("Restore File Not Found --- " + backupFileInfo.FullName);
            }
            if (inBackupFile.FileSize != backupFileInfo.Length)
            {
                throw new UserException("Restore File Size Error --- " + backupFileInfo.FullName);
            }
            UTCDateTime backupLastWriteTime = new UTCDateTime(backupFileInfo.LastWriteTimeUtc, false, true);
            if (inBackupFile.LastWriteTime.DateTime != backupLastWriteTime.DateTime)
            {
                throw new UserException("Restore File Last Write Time Error --- " + backupFileInfo.FullName);
            }

            string fullPath = Path.Combine(this.m_TargetFolderPath, backupFileInfo.Name);
            // Overwrite is true, so a changed target file is replaced.
            backupFileInfo.CopyTo(fullPath, true);
            FileInfo restoreFileInfo = new FileInfo(fullPath);
            // Carrying over the backup's last-write time makes a second RestoreFiles treat the
            // file as unchanged in doMatchFile.
            restoreFileInfo.LastWriteTimeUtc = backupFileInfo.LastWriteTimeUtc;
        }
    }
}
