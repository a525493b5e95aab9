/*
 * Tracks one watched log file that is rotated by renaming, together with its most recent companion
 * file in the same folder, treated as the backup. Each instance snapshots the size and write time
 * of both files when it is built. Every watch cycle builds a fresh instance and compares it with
 * the previous cycle's instance. doSetBackupCondition classifies the backup change, and
 * doSetCondition uses that result to classify the current file. Each classification yields a
 * condition code and a read range, and MatchCache then reads all of a file, only its appended
 * part, or nothing. NewCache handles a file with no earlier snapshot, and EditFileProperty formats
 * both snapshots and their conditions for the log.
 */
using Bridge = lorrevia.com.Bridge;
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// Rotation = 3：一般のファイル向け
    /// </summary>
    public class WatchCache_LogRotation3 : WatchCacheBase
    {
        //監視対象ファイルとバックアップファイルの各条件
        private const string c_PointCondition_3AA = "3AA";
        /// <summary>
        /// Codes starting with 3A are given to the current file by doSetCondition, and codes
        /// starting with 3B are given to the backup file by doSetBackupCondition. Each code marks
        /// exactly one branch of those methods, and the code text itself is what appears in the
        /// log.
        /// </summary>
        private const string c_PointCondition_3AB = "3AB";
        private const string c_PointCondition_3AC = "3AC";
        private const string c_PointCondition_3AD = "3AD";
        private const string c_PointCondition_3AE = "3AE";
        /// <summary>
        /// 3AY (same size) and 3AZ (file missing), together with 3BY (same write time) and 3BZ (no
        /// backup), are the steady no-change outcomes. doCheckSkipWrite suppresses logging only
        /// when both files are in one of these states.
        /// </summary>
        private const string c_PointCondition_3AY = "3AY";
        private const string c_PointCondition_3AZ = "3AZ";
        private const string c_PointCondition_3BA = "3BA";
        private const string c_PointCondition_3BB = "3BB";
        private const string c_PointCondition_3BC = "3BC";
        private const string c_PointCondition_3BD = "3BD";
        private const string c_PointCondition_3BE = "3BE";
        private const string c_PointCondition_3BF = "3BF";
        private const string c_PointCondition_3BG = "3BG";
        private const string c_PointCondition_3BH = "3BH";
        private const string c_PointCondition_3BI = "3BI";
        private const string c_PointCondition_3BY = "3BY";
        private const string c_PointCondition_3BZ = "3BZ";

        /// <summary>
        /// リード範囲
        /// </summary>
        public enum ReadRangeCode
        {
            /// <summary>
            /// Decides how much MatchCache reads. All reads from offset 0, Append reads from the
            /// previous snapshot's current-file size, and None skips the file. The member name, not
            /// the number, is written to the log.
            /// </summary>
            All = 100,
            Append = 200,
            None = 300
        }

        /// <summary>
        /// ロールオーバ状態
        /// </summary>
        public enum RotationTypeCode
        {
            /// <summary>
            /// On means the backup looks newly rotated, which forces the current file to be read in
            /// full (3AA). Error makes doSetCondition choose 3AE and read nothing from the current
            /// file.
            /// </summary>
            On = 100,
            Off = 200,
            Error = 300
        }

        /// <summary>
        /// バックアップファイルがみつかったか？
        /// </summary>
        public bool Backup_FileFound { get; private set; }
        /// <summary>
        /// バックアップファイルがみつかなかったか？
        /// </summary>
        public bool Backup_FileNotFound
        {
            get
            {
                // This is the inverse of Backup_FileFound, kept so the condition tests can be read
                // positively.
                if (this.Backup_FileFound == true)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// バックアップファイルのフルパス
        /// </summary>
        /// <returns></returns>
        public string Backup_FilePath { get; private set; }

        /// <summary>
        /// バックアップファイルのファイル名
        /// </summary>
        /// <returns></returns>
        public string Backup_FileName { get; private set; }

        /// <summary>
        /// バックアップファイルのサイズ
        /// </summary>
        /// <returns></returns>
        public long Backup_FileSize { get; private set; }

        /// <summary>
        /// バックアップファイルの更新時間（UTC)
        /// </summary>
        public Bridge.Common.UTCDateTime Backup_LastWriteTime { get; private set; }

        /// <summary>
        /// バックアップファイルの更新時間（ファイル時間）：同じファイルか確認
        /// </summary>
        public long Backup_LastUpdatedTime_Ticks { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inWorkerThread">ワーカースレッド</param>
        /// <param name="inFileInfo">ファイル情報</param>
        public WatchCache_LogRotation3(WorkerThread inWorkerThread, FileInfo inFileInfo)
            : base(inWorkerThread, inFileInfo)
        {
            //バックアップファイルから情報を取得
            FileInfo workFileInfo = this.doGetBackupFile();
            // doGetBackupFile lists the folder's files matching FileNameRegular, newest write time
            // first, and picks the newest one that is not the current file (names compared
            // case-insensitively). For example, with app.log newest, then app.log.1, then
            // app.log.2, the backup is app.log.1. If app.log.1 is newer than app.log, app.log.1 is
            // still chosen. It returns null when nothing matches or when only the current file
            // matches.
            if (workFileInfo == null)
            {
                // With no backup, every backup field gets an empty value. doSetBackupCondition
                // only looks at Backup_FileNotFound in this case, so these values are never
                // compared.
                this.Backup_FilePath = null;
                this.Backup_FileName = null;
                this.Backup_FileFound = false;
                this.Backup_FileSize = 0L;
                this.Backup_LastWriteTime = null;
                this.Backup_LastUpdatedTime_Ticks = 0L;
            }
            else
            {
                this.Backup_FilePath = workFileInfo.FullName;
                this.Backup_FileName = workFileInfo.Name;
                this.Backup_FileFound = true;
                this.Backup_FileSize = workFileInfo.Length;
                // The write time is kept twice: as UTCDateTime for display and as raw ticks. The
                // exact tick comparison is how doSetBackupCondition tells whether the backup is
                // still the same file as in the last cycle.
                this.Backup_LastWriteTime = new Bridge.Common.UTCDateTime(workFileInfo.LastWriteTimeUtc);
                this.Backup_LastUpdatedTime_Ticks = workFileInfo.LastWriteTimeUtc.Ticks;
            }
        }

        /// <summary>
        /// ファイルからバックアップの情報を取得
        /// </summary>
        /// <returns>バックアップのファイル情報</returns>
        private FileInfo doGetBackupFile()
        {
            //ファイル名は更新時間の新しい順
            FileInfo[] workFileInfos = Bridge.Common.FileControl.GetFilesWithRefresh(
                this.FolderPath,
                base.WorkerThread.INITextLogWatch_File.FileNameRegular,
                Bridge.Common.FileControl.FileSortTypeCode.LastWriteTime,
                Bridge.Common.FileControl.SortOrder.DescendingOrder);

            //ファイルが無い場合
            if (workFileInfos.Length == 0)
                return null;

            //一番はじめのファイルが現在のファイルではない場合
            if (String.Compare(workFileInfos[0].Name, base.FileName, true) != 0)
                return workFileInfos[0];

            //ファイルが1つ
            if (workFileInfos.Length == 1)
                return null;

            //一番はじめのファイルが現在のファイルの場合
            return workFileInfos[1];
        }

        /// <summary>
        /// 新規ログ出力
        /// </summary>
        public void WriteNewEntry()
        {
            //条件を設定
            this.RotationType = RotationTypeCode.Off;
            // Both conditions are left empty, so EditFileProperty omits the condition lines. When
            // this snapshot becomes the previous one in the next cycle, doCheckSkipWrite also
            // skips its equality checks once, because the earlier conditions are empty.
            this.Backup_PointCondition = string.Empty;
            this.Backup_ReadRange = ReadRangeCode.None;
            this.PointCondition = string.Empty;
            this.ReadRange = ReadRangeCode.None;

            //ログファイル出力
            WorkerThread.LogWriterForWTC.WriteLogInformationMessage(4100, new string[] { this.EditFileProperty() });
        }

        /// <summary>
        /// 該当ログ出力
        /// </summary>
        /// <param name="inBeforeWatchCache_LogRotation3">前回のファイル情報</param>
        public void WriteMatchEntry(WatchCache_LogRotation3 inBeforeWatchCache_LogRotation3)
        {
            //出力をスキップするかどうか
            if (doCheckSkipWrite(inBeforeWatchCache_LogRotation3) == true)
                return;

            //ログファイル出力
            WorkerThread.LogWriterForWTC.WriteLogInformationMessage(4110, new string[] {
                this.RotationType.ToString(),
                inBeforeWatchCache_LogRotation3.EditFileProperty(),
                this.EditFileProperty()});
        }

        /// <summary>
        /// 出力をスキップするかどうか
        /// </summary>
        /// <param name="inBeforeWatchCache_LogRotation3">前回のログファイル</param>
        /// <returns>出力をスキップする：true</returns>
        private bool doCheckSkipWrite(WatchCache_LogRotation3 inBeforeWatchCache_LogRotation3)
        {
            //ロールオーバーではない場合
            if (this.RotationType != RotationTypeCode.Off)
                return false;

            //条件点が無いのは除外
            if (string.IsNullOrEmpty(inBeforeWatchCache_LogRotation3.Backup_PointCondition) == false)
            {
                //条件が変わっている場合
                if (this.Backup_PointCondition != inBeforeWatchCache_LogRotation3.Backup_PointCondition)
                    return false;
            }

            //条件点が無いのは除外
            if (!string.IsNullOrEmpty(inBeforeWatchCache_LogRotation3.PointCondition))
            {
                //条件が変わっている場合
                if (this.PointCondition != inBeforeWatchCache_LogRotation3.PointCondition)
                    return false;
            }

            //バックアップが無か条件が以前と変わっていない場合
            if (this.Backup_PointCondition != c_PointCondition_3BY && this.Backup_PointCondition != c_PointCondition_3BZ)
                return false;

            //対象が無か条件が以前と変わっていない場合
            if (this.PointCondition != c_PointCondition_3AY && this.PointCondition != c_PointCondition_3AZ)
                return false;

            // Skipping happens only when there was no rotation, the conditions equal the previous
            // cycle's (where there were any), and both files are in a steady state. For example,
            // 3BY/3AY after 3BY/3AY is skipped. 3BY/3AY after 3BY/3AC is logged once, because the
            // current-file condition changed. Any rotation, read or error is always logged.
            return true;
        }

        /// <summary>
        /// 現在ファイルの条件
        /// </summary>
        public string PointCondition { get; private set; }
        /// <summary>
        /// バックアップファイルの条件
        /// </summary>
        public string Backup_PointCondition { get; private set; }

        /// <summary>
        /// 現在ファイルの条件のリード範囲:全量 | 差分 なし
        /// </summary>
        public ReadRangeCode ReadRange { get; private set; }
        /// <summary>
        /// バックアップファイルの条件のリード範囲:全量 | 差分 なし
        /// </summary>
        public ReadRangeCode Backup_ReadRange { get; private set; }

        /// <summary>
        /// ロールオーバ状態
        /// </summary>
        public RotationTypeCode RotationType { get; private set; }

        /// <summary>
        /// 監視条件からログ出力項目を編集
        /// </summary>
        /// <returns>編集結果</returns>
        public string EditFileProperty()
        {
            //編集の領域
            StringBuilder workMessage = new StringBuilder();

            //ファイルから確認された場合
            if (!string.IsNullOrEmpty(this.PointCondition))
            {
                // The result is a multi-line text with a Name : value layout. The current file's
                // condition and read range come first and appear only after MatchCache has run,
                // followed by the current file's details, then the backup's condition and details.
                workMessage.Append("Target File Condition Point : ");
                workMessage.Append(this.PointCondition);
                workMessage.Append(Environment.NewLine);
                workMessage.Append("Target File Read Range : ");
                workMessage.Append(this.ReadRange.ToString());
                workMessage.Append(Environment.NewLine);
            }

            //
            //監視対象ファイルの情報出力
            //
            workMessage.Append("Target File Exists : ");
            workMessage.Append(this.FileFound);
            workMessage.Append(Environment.NewLine);
            workMessage.Append("Target Folder Path : ");
            workMessage.Append(this.FolderPath);
            workMessage.Append(Environment.NewLine);
            workMessage.Append("Target File Name : ");
            workMessage.Append(this.FileName);
            workMessage.Append(Environment.NewLine);
            // Size and write times are shown only for a file that exists, because a missing file's
            // values are not meaningful.
            if (this.FileFound == true)
            {
                workMessage.Append("Target File Size : ");
                workMessage.Append(Bridge.Common.FileControl.EditFileSizeExtension(this.FileSize));
                workMessage.Append(Environment.NewLine);
                workMessage.Append("Target File Last Write Time(UTC) : ");
                workMessage.Append(this.LastWriteTime.ToDisplayDateTimeWithMillisec(false));
                workMessage.Append(Environment.NewLine);
                workMessage.Append("Target File Last Write Time(Ticks) : ");
                workMessage.Append(this.LastUpdatedTime_Ticks.ToString("#,##0"));
                workMessage.Append(Environment.NewLine);
            }

            //対象ファイルを確認した条件を表示
            if (!string.IsNullOrEmpty(this.PointCondition))
            {
                // This block uses the same PointCondition test as the first one because MatchCache
                // always sets both conditions together and WriteNewEntry clears both together, so
                // the backup condition is present exactly when the current one is.
                workMessage.Append("Backup File Condition Point : ");
                workMessage.Append(this.Backup_PointCondition);
                workMessage.Append(Environment.NewLine);
                workMessage.Append("Backup File Read Range : ");
                workMessage.Append(this.Backup_ReadRange.ToString());
                workMessage.Append(Environment.NewLine);
            }

            //
            //バックアップファイルの情報出力
            //
            workMessage.Append("Backup File Exists : ");
            // When there is no backup, the text ends after False with no trailing newline. When
            // there is one, each detail line is preceded and followed by a newline.
            workMessage.Append(this.Backup_FileFound);
            if (this.Backup_FileFound == true)
            {
                workMessage.Append(Environment.NewLine);
                workMessage.Append("Backup File Name : ");
                workMessage.Append(this.Backup_FileName);
                workMessage.Append(Environment.NewLine);
                workMessage.Append("Backup File Size : ");
                workMessage.Append(Bridge.Common.FileControl.EditFileSizeExtension(this.Backup_FileSize));
                workMessage.Append(Environment.NewLine);
                workMessage.Append("Backup File Last Write Time(UTC) : ");
                workMessage.Append(this.Backup_LastWriteTime.ToDisplayDateTimeWithMillisec(false));
                workMessage.Append(Environment.NewLine);
                workMessage.Append("Backup File Last Write Time(Ticks) : ");
                workMessage.Append(this.Backup_LastUpdatedTime_Ticks.ToString("#,##0"));
                workMessage.Append(Environment.NewLine);
            }

            //編集結果
            return workMessage.ToString();
        }

        /// <summary>
        /// 最初のファイル情報向けの処理
        /// </summary>
        /// <returns></returns>
        public override bool NewCache()
        {
            //ログ出力
            this.WriteNewEntry();

            //バックアップあり ==> 全件読み込み(バックアップファイルがない状態でロールオーバした場合がある)
            if (this.Backup_FileFound == true)
            {
                // A file with no previous snapshot has no baseline to diff against, so the
                // existing backup and the current file are both read in full. The backup is read
                // first so its older lines come out ahead of the current file's.
                WorkerThread.LogWriterForWTC.WriteLogInformationMessage(3210, new string[] {
                    base.WorkerThread.INITextLogWatch_File.INIFile.INIFileName, this.Backup_FilePath });
                // Offset 0 reads the whole backup up to the size captured in this snapshot. A
                // failed read returns false at once, leaving the current file unread for this
                // cycle.
                if (this.ReadAndWrite(this.FolderPath, this.Backup_FileSize, this.Backup_FileName, 0) == false)
                    return false;
            }

            //ファイルあり ==> 全件読み込み（アプリが起動していない状態でログの更新があった場合もあるから)
            if (this.FileFound == true)
            {
                WorkerThread.LogWriterForWTC.WriteLogInformationMessage(3200, new string[] {
                    base.WorkerThread.INITextLogWatch_File.INIFile.INIFileName, this.FilePath });
                // The current file is also read in full, from 0 up to this snapshot's FileSize.
                if (this.ReadAndWrite(this.FolderPath, this.FileSize, this.FileName, 0) == false)
                    return false;
            }
            // true tells the worker to keep this snapshot as the baseline for the next cycle.
            return true;
        }

        /// <summary>
        /// データ条件でのマッチング発見向けの処理
        /// </summary>
        /// <param name="inBeforeWatchTargetFile">ログファイル情報</param>
        public override bool MatchCache(WatchCacheBase inBeforeWatchTargetFile)
        {
            //Objectから型を合わせる
            WatchCache_LogRotation3 workBeforeWTF = (WatchCache_LogRotation3)inBeforeWatchTargetFile;

            //バックアップファイルのモード条件付け
            doSetBackupCondition(workBeforeWTF);
            //ファイルのモード条件付け
            doSetCondition(workBeforeWTF);
            //条件のログ出力
            this.WriteMatchEntry(workBeforeWTF);

            //バックアップファイルを監視する場合
            if (this.Backup_ReadRange != ReadRangeCode.None)
            {
                //ログを所得する位置
                long workSeekPosition = 0;
                // The backup condition must be set before the current file's, because
                // doSetCondition reads the RotationType that doSetBackupCondition sets. The backup
                // is then read before the current file so that rotated-out lines are output first.
                if (this.Backup_ReadRange == ReadRangeCode.All)
                {
                    //ファイルの全量
                    WorkerThread.LogWriterForWTC.WriteLogInformationMessage(3240, new string[] {
                        base.WorkerThread.INITextLogWatch_File.INIFile.INIFileName, this.Backup_FilePath });
                    workSeekPosition = 0;
                }
                else
                {
                    //追記行
                    WorkerThread.LogWriterForWTC.WriteLogInformationMessage(3250, new string[] {
                        base.WorkerThread.INITextLogWatch_File.INIFile.INIFileName, this.Backup_FilePath });
                    // On Append, the backup is read from the previous snapshot's current-file
                    // size, because that file has become the backup. For example, if the previous
                    // app.log was 1,000 bytes and the backup is now 1,200 bytes (3BG), bytes 1,000
                    // to 1,200 are read, which are the lines written just before the rename.
                    workSeekPosition = workBeforeWTF.FileSize;
                }
                //読み込みと出力
                if (this.ReadAndWrite(this.FolderPath, this.Backup_FileSize, this.Backup_FileName, workSeekPosition) == false)
                    return false;
            }

            //ファイルを監視する場合
            if (this.ReadRange != ReadRangeCode.None)
            {
                //ログを所得する位置
                long workSeekPosition = 0;
                if (this.ReadRange == ReadRangeCode.All)
                {
                    //ファイルの全量
                    WorkerThread.LogWriterForWTC.WriteLogInformationMessage(3220, new string[] {
                        base.WorkerThread.INITextLogWatch_File.INIFile.INIFileName, this.FilePath });
                    // All restarts the current file at 0. This happens after a rotation (3AA) or
                    // when there was no previous file (3AB), because none of the current file's
                    // content has been read yet.
                    workSeekPosition = 0;
                }
                else
                {
                    //追記行
                    WorkerThread.LogWriterForWTC.WriteLogInformationMessage(3230, new string[] {
                        base.WorkerThread.INITextLogWatch_File.INIFile.INIFileName, this.FilePath });
                    // Append continues where the last cycle stopped. For example, a previous size
                    // of 4,096 and a current size of 5,000 (3AC) reads bytes 4,096 to 5,000.
                    workSeekPosition = workBeforeWTF.FileSize;
                }
                //読み込みと出力
                if (this.ReadAndWrite(this.FolderPath, this.FileSize, this.FileName, workSeekPosition) == false)
                    return false;
            }

            // Returning false from either read above leaves the worker keeping the previous
            // snapshot, so the next cycle compares against it again and retries the same range.
            return true;
        }

        /// <summary>
        /// バックアップファイルの条件
        /// </summary>
        /// <param name="inBeforeWatchTargetFile">前回のファイル情報</param>
        private void doSetBackupCondition(WatchCache_LogRotation3 inBeforeWatchTargetFile)
        {
            //今回のバックアップファイルが無い場合
            if (this.Backup_FileNotFound == true)
            {
                // With no backup now, nothing can be read from it, and no rotation is assumed. The
                // current file is then judged only against its own previous size.
                this.Backup_PointCondition = c_PointCondition_3BZ;
                this.Backup_ReadRange = ReadRangeCode.None;
                this.RotationType = RotationTypeCode.Off;
                return;
            }

            //前回バックアップファイルがある場合
            if (inBeforeWatchTargetFile.Backup_FileFound == true)
            {
                //更新日時で判定
                if (inBeforeWatchTargetFile.Backup_LastUpdatedTime_Ticks < this.Backup_LastUpdatedTime_Ticks)
                {
                    //更新時間が新しく、前回ファイルがなかった場合
                    if (inBeforeWatchTargetFile.FileNotFound == true)
                    {
                        // The backup has a newer write time and there was no current file last
                        // cycle. None of the backup's content was seen before, so all of it is
                        // read.
                        this.Backup_PointCondition = c_PointCondition_3BF;
                        this.Backup_ReadRange = ReadRangeCode.All;
                        //      3BF 更新日時が進み         前回ファイルがない
                        //              全量               ロールオーバー
                        this.RotationType = RotationTypeCode.On;
                    }
                    //前回ファイルサイズが小さい場合
                    else if (inBeforeWatchTargetFile.FileSize < this.Backup_FileSize)
                    {
                        // The backup's write time advanced and it is larger than the last current
                        // file, which is the usual rename-then-continue pattern. Only the part
                        // beyond the previously read size is read.
                        this.Backup_PointCondition = c_PointCondition_3BG;
                        this.Backup_ReadRange = ReadRangeCode.Append;
                        //      3BG 更新日時が進み         前回ファイルサイズが小さい
                        //              差分               ロールオーバー
                        this.RotationType = RotationTypeCode.On;
                    }
                    //前回ファイルのサイズが同じ場合
                    else if (inBeforeWatchTargetFile.FileSize == this.Backup_FileSize)
                    {
                        // The backup has a newer write time but exactly the size last read from
                        // the current file, so it is treated as rotated with nothing new in it.
                        this.Backup_PointCondition = c_PointCondition_3BH;
                        this.Backup_ReadRange = ReadRangeCode.None;
                        //      3BH 更新日時が進み         前回ファイルサイズが同じ
                        //              なし               ロールオーバー
                        this.RotationType = RotationTypeCode.On;
                    }
                    else
                    {
                        //エラー
                        this.Backup_PointCondition = c_PointCondition_3BI;
                        // The backup is newer but smaller than what was already read from the
                        // current file, so no offset can be trusted. Nothing is read, and the
                        // current file gets 3AE.
                        this.Backup_ReadRange = ReadRangeCode.None;
                        this.RotationType = RotationTypeCode.Error;
                    }
                }
                //更新日時が同じ場合
                else if (inBeforeWatchTargetFile.Backup_LastUpdatedTime_Ticks == this.Backup_LastUpdatedTime_Ticks)
                {
                    // The same write-time ticks mean the same backup as last cycle, so there is
                    // nothing to read and no rotation.
                    this.Backup_PointCondition = c_PointCondition_3BY;
                    this.Backup_ReadRange = ReadRangeCode.None;
                    //      3BY 更新日時が同じ
                    //              なし
                    this.RotationType = RotationTypeCode.Off;
                }
                //更新日時が逆転した場合
                else
                {
                    //エラー
                    this.Backup_PointCondition = c_PointCondition_3BE;
                    // A backup older than last cycle's cannot be placed in the sequence, so it is
                    // marked as an error and nothing is read.
                    this.Backup_ReadRange = ReadRangeCode.None;
                    this.RotationType = RotationTypeCode.Error;
                }
            }
            //前回バックアップファイルがない場合
            else
            {
                //前回ファイルがない場合
                if (inBeforeWatchTargetFile.FileNotFound == true)
                {
                    // A backup appeared when last cycle had neither a backup nor a current file,
                    // so its whole content is new.
                    this.Backup_PointCondition = c_PointCondition_3BA;
                    this.Backup_ReadRange = ReadRangeCode.All;
                    //      3BA 両方ない
                    //              全量               ロールオーバー
                    this.RotationType = RotationTypeCode.On;
                }
                //前回ファイルサイズが小さい場合
                else if (inBeforeWatchTargetFile.FileSize < this.Backup_FileSize)
                {
                    // A first backup appeared and is larger than the last current file, so the
                    // rename is assumed and only the part beyond the previously read size is read.
                    this.Backup_PointCondition = c_PointCondition_3BB;
                    this.Backup_ReadRange = ReadRangeCode.Append;
                    //      3BB 更新ファイルなし  前回ファイルサイズが小さい
                    //              差分               ロールオーバー
                    this.RotationType = RotationTypeCode.On;
                }
                //前回ファイルサイズが同じ場合
                else if (inBeforeWatchTargetFile.FileSize == this.Backup_FileSize)
                {
                    // A first backup appeared with exactly the size already read from the last
                    // current file, so it is a rotation with nothing new to read.
                    this.Backup_PointCondition = c_PointCondition_3BC;
                    this.Backup_ReadRange = ReadRangeCode.None;
                    //      3BC 更新ファイルなし  前回ファイルサイズが同じ
                    //              なし               ロールオーバー
                    this.RotationType = RotationTypeCode.On;
                }
                else
                {
                    //エラー
                    this.Backup_PointCondition = c_PointCondition_3BD;
                    // A first backup that is smaller than what was already read cannot be matched
                    // to the old current file, so it is marked as an error.
                    this.Backup_ReadRange = ReadRangeCode.None;
                    this.RotationType = RotationTypeCode.Error;
                }
            }
        }

        /// <summary>
        /// ファイルの条件
        /// </summary>
        /// <param name="inBeforeWatchTargetFile">前回のファイル情報</param>
        private void doSetCondition(WatchCache_LogRotation3 inBeforeWatchTargetFile)
        {
            //
            // 監視が対象ファイルで見つからない場合
            //
            if (this.FileNotFound == true)
            {
                // A missing current file reads nothing. RotationType keeps whatever the backup
                // step set, so a rotation can still be reported.
                this.PointCondition = c_PointCondition_3AZ;
                this.ReadRange = ReadRangeCode.None;
                return;
            }

            //
            // ロールオーバーした場合
            //
            if (this.RotationType == RotationTypeCode.On)
            {
                // After a rotation, the current file is a new file, so its whole content is read
                // from offset 0 regardless of its size.
                this.PointCondition = c_PointCondition_3AA;
                this.ReadRange = ReadRangeCode.All;
                //      3AA ロールオーバー
                //              全量               ロールオーバー
                return;
            }

            //
            // 通常のロールオーバーではない場合
            //
            if (this.RotationType == RotationTypeCode.Off)
            {
                //前回ファイル情報がない場合
                if (inBeforeWatchTargetFile.FileNotFound == true)
                {
                    // The file appeared since the last cycle, so nothing of it has been read yet.
                    this.PointCondition = c_PointCondition_3AB;
                    this.ReadRange = ReadRangeCode.All;
                    //      3AB 前回ファイルがない
                    //              全量
                    return;
                }
                //前回ファイルサイズが小さい場合
                else if (inBeforeWatchTargetFile.FileSize < this.FileSize)
                {
                    // The file grew without a rotation, so only the appended bytes are read, from
                    // the previous size up to this snapshot's size.
                    this.PointCondition = c_PointCondition_3AC;
                    this.ReadRange = ReadRangeCode.Append;
                    //      3AC 前回ファイルサイズが小さい
                    //              差分
                    return;
                }
                //前回ファイルサイズが同じ場合
                else if (inBeforeWatchTargetFile.FileSize == this.FileSize)
                {
                    // An unchanged size is treated as no new data. This is one of the steady
                    // states that doCheckSkipWrite may keep out of the log.
                    this.PointCondition = c_PointCondition_3AY;
                    this.ReadRange = ReadRangeCode.None;
                    //      3AY 前回ファイルサイズが同じ
                    //              なし
                    return;
                }
                else
                {
                    //エラー
                    this.PointCondition = c_PointCondition_3AD;
                    // The file shrank without a detected rotation, so no earlier offset is valid
                    // and nothing is read.
                    this.ReadRange = ReadRangeCode.None;
                    return;
                }
            }
            else
            {
                // This branch is reached only when RotationType is Error. The backup state is
                // unreliable, so the current file is not read either.
                this.PointCondition = c_PointCondition_3AE;
                this.ReadRange = ReadRangeCode.None;
                return;
            }
        }
    }
}
