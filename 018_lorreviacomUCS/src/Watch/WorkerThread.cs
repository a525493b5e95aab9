/*
 * Runs one process-wide pool of threads that check the configured watch entries taken from a
 * shared queue, all held in static fields. OpenThread sets up the queue and starts the threads,
 * Enqueue marks entries as running and queues them, and each thread's doWork loop dequeues an
 * entry until CloseThread sets the finish flag and joins every thread. For an entry's first pass,
 * doStartup records one cache object per watched file. On later passes, doWatch builds a fresh
 * cache per file and either compares it with the earlier one by path or treats it as new, then
 * replaces the entry's cache array. The cache objects read their settings back through this
 * thread's INITextLogWatch_File.
 */
using Bridge = lorrevia.com.Bridge;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// 監視エリアからログを送信するワーカースレッド
    /// </summary>
    public class WorkerThread
    {
        //ログ出力クラス
        private static LogWriterForWTC s_LogWriterForWTC;

        //監視対象リストのキュー
        private static Queue<INITextLogWatch_File> s_Queue;

        //終了モードの場合 true
        private static bool s_IsFinallyMode;

        //ワーカースレッド配列
        private static WorkerThread[] s_WorkerThreads;

        //スレッド制御
        private Thread m_Thread;

        //監視対象リストの端管理
        private INITextLogWatch_File m_INITextLogWatch_File;

        /// <summary>
        /// ログ出力クラス
        /// </summary>
        public static LogWriterForWTC LogWriterForWTC
        {
            // The cache classes write their messages through this shared writer, so it must be set
            // by OpenThread before any worker runs.
            get { return s_LogWriterForWTC; }
        }

        /// <summary>
        /// 終了モード中、trueになる
        /// </summary>
        public static bool IsFinallyMode
        {
            get { return s_IsFinallyMode; }
        }

        /// <summary>
        /// スレッド開始
        /// </summary>
        /// <param name="inLogWriterForWTC">ログ出力クラス</param>
        /// <param name="inINITextLogWatch_Files">監視対象リスト</param>
        public static void OpenThread(
            LogWriterForWTC inLogWriterForWTC,
            INITextLogWatch_File[] inINITextLogWatch_Files)
        {
            // The writer and queue must exist before the threads are created below, because each
            // WorkerThread starts running doWork as soon as it is constructed.
            s_LogWriterForWTC = inLogWriterForWTC;
            s_Queue = new Queue<INITextLogWatch_File>();
            s_IsFinallyMode = false;

            //スレッド数：INITextLogWatch_Fileの数以下
            int workMaxThreadCount;
            // The thread count is the smaller of MaxThreadCount and the number of entries. For
            // example, a setting of 4 with 2 entries gives 2 threads, and with 10 entries gives 4.
            // With no entries, no threads are created.
            if (INITextLogWatch.MaxThreadCount > inINITextLogWatch_Files.Length)
                //INITextLogWatch_Fileの数
                workMaxThreadCount = inINITextLogWatch_Files.Length;
            else
                //設定値
                workMaxThreadCount = INITextLogWatch.MaxThreadCount;

            //スレッドを定義
            s_WorkerThreads = new WorkerThread[workMaxThreadCount];
            for (int i = 0; i < workMaxThreadCount; i++)
            {
                // The constructor starts the thread immediately, so the pool is live before
                // OpenThread logs message 2000.
                s_WorkerThreads[i] = new WorkerThread();
            }

            //ログ出力
            s_LogWriterForWTC.WriteLogInformationMessage(2000, new string[] { workMaxThreadCount.ToString("#,##0") });
        }

        /// <summary>
        /// キューに追加
        /// </summary>
        /// <param name="inINITextLogWatch_Files">監視対象リスト</param>
        public static void Enqueue(INITextLogWatch_File[] inINITextLogWatch_Files)
        {
            //キューを排他する
            lock (s_Queue)
            {
                //追加を実行
                foreach (INITextLogWatch_File workINITextLogWatch_File in inINITextLogWatch_Files)
                {
                    // IsRunning stays true from queuing until doWork finishes that entry. An entry
                    // still waiting or still being processed when the next Watch call arrives is
                    // therefore logged as warning 2010 and not queued a second time.
                    if (workINITextLogWatch_File.IsRunning == true)
                    {
                        //スレッド起動済みは警告ログ
                        s_LogWriterForWTC.WriteLogWarningMessage(2010, new string[] { workINITextLogWatch_File.INIFile.INIFileName });
                    }
                    else
                    {
                        //起動中にする
                        workINITextLogWatch_File.IsRunning = true;
                        //キューに保存
                        s_Queue.Enqueue(workINITextLogWatch_File);
                    }
                }
            }
        }

        /// <summary>
        /// キューから取得
        /// </summary>
        /// <returns>監視対象のINI</returns>
        public static INITextLogWatch_File Dequeue()
        {
            //キューに値がない場合
            if (s_Queue.Count == 0)
                return null;

            //キューを排他する
            lock (s_Queue)
            {
                //取得出来なかった場合
                if (s_Queue.Count == 0)
                    return null;
                // The count is checked again inside the lock because another worker may have taken
                // the last item between the unlocked check above and acquiring the lock. The
                // unlocked check only avoids taking the lock when the queue is empty.
                return s_Queue.Dequeue();
            }
        }

        /// <summary>
        /// スレッド終了
        /// </summary>
        public static void CloseThread()
        {
            //終了モードにする
            s_IsFinallyMode = true;

            // Workers test the flag only at the top of their loop, so each finishes its current
            // entry or its one-second wait before it exits.
            s_LogWriterForWTC.WriteLogInformationMessage(2020);

            //スレッド終了まちの場合
            foreach (WorkerThread workWorkerThread in s_WorkerThreads)
            {
                // Each thread is joined in turn, so CloseThread returns only after every worker
                // has left doWork.
                workWorkerThread.Join();
            }

            s_LogWriterForWTC.WriteLogInformationMessage(2030);
        }

        /// <summary>
        /// スレッド起動
        /// </summary>
        private WorkerThread()
        {
            //スレッド起動
            m_Thread = new Thread(doWork);
            // The thread starts inside the private constructor, which is why WorkerThread
            // instances are created only by OpenThread.
            m_Thread.Start();
        }

        /// <summary>
        /// スレッド終了待ち
        /// </summary>
        public void Join()
        {
            m_Thread.Join();
        }

        /// <summary>
        /// 監視対象リスト項目を取得
        /// </summary>
        public INITextLogWatch_File INITextLogWatch_File
        {
            // While an entry is being processed, the cache objects read its settings through this
            // property, for example FileNameRegular when locating a backup file.
            get { return m_INITextLogWatch_File; }
        }

        /// <summary>
        /// キューから監視対象を取得して、終了モードになるまで監視する
        /// </summary>
        private void doWork()
        {
            // The outer handler catches only what escapes the loop itself, such as a failure while
            // logging. It logs error 2920, after which this thread ends for good.
            try
            {
                while (true)
                {
                    //終了モードの場合
                    if (s_IsFinallyMode == true)
                        break;
                    //キューから取得
                    m_INITextLogWatch_File = Dequeue();
                    // An exception while processing one entry is logged as warning 2910 and
                    // followed by a one-second pause, and the loop continues with the next entry.
                    try
                    {
                        //なかった場合
                        if (m_INITextLogWatch_File == null)
                        {
                            //1秒間ウエイト
                            Thread.Sleep(1000);
                            // The finally block still runs on continue, but the entry is null
                            // here, so there is no flag to clear.
                            continue;
                        }

                        //最初の処理か？
                        if (m_INITextLogWatch_File.WatchCaches == null)
                            //フォルダ、ファイルのマッピング
                            this.doStartup();
                        else
                            //定期的のチェック
                            this.doWatch();
                    }
                    catch (Exception ex)
                    {
                        // The entry's WatchCaches is left as it was before the failure, so the
                        // next cycle repeats the same startup or comparison.
                        s_LogWriterForWTC.WriteLogWarningMessage(2910, new string[]{
                            Bridge.Common.UserException.GetExceptionMessage(ex)});
                        //1秒間ウエイト
                        Thread.Sleep(1000);
                    }
                    finally
                    {
                        //処理中を解除する
                        if (m_INITextLogWatch_File != null)
                            m_INITextLogWatch_File.IsRunning = false;
                    }
                }
            }
            catch (Exception ex)
            {
                s_LogWriterForWTC.WriteLogErrorMessage(2920, new string[]{
                    Bridge.Common.UserException.GetExceptionMessage(ex)});
            }
        }

        /// <summary>
        /// 最初のチェック処理
        /// </summary>
        private void doStartup()
        {
            // A missing or invalid folder returns before WatchCaches is set. The entry then stays
            // on the startup path, and the next cycle tries doStartup again.
            DirectoryInfo workDirectoryInfo = this.doGetDirectoryInfo();
            if (workDirectoryInfo == null)
                return;
            s_LogWriterForWTC.WriteLogInformationMessage(2040, new string[] { m_INITextLogWatch_File.INIFile.INIFileName });

            //監視の最初のファイルキャッシュ
            List<FileInfo> workFileInfoList = new List<FileInfo>();

            //監視対象となるファイル一覧を作成　監視対象外は保存しない
            this.doGetFileInfo(m_INITextLogWatch_File.IsWatchTargetFolder, m_INITextLogWatch_File.IsWatchSubFolder, workFileInfoList, workDirectoryInfo);
            //ファイル名でソート
            workFileInfoList.Sort(this.doSortCompare);

            //ファイルごとにチェック
            List<WatchCacheBase> workWatchCaches = new List<WatchCacheBase>();
            // The list was sorted by full path so that the cache array built here is in the order
            // doWatch later binary-searches.
            foreach (FileInfo workFileInfo in workFileInfoList)
            {
                if (m_INITextLogWatch_File.LogRotation == INITextLogWatch_File.LogRotationCode.LogRotation1)
                {
                    //ロールオーバありの場合
                    WatchCache_LogRotation1 workWatchCache = new WatchCache_LogRotation1(this, workFileInfo);
                    // Only the rotation 1 cache records a file hash at startup. The rotation 3
                    // cache only logs its starting state, so content already present at startup is
                    // taken as the baseline and not read.
                    workWatchCache.SetFileHash();
                    workWatchCache.WriteNewEntry();
                    workWatchCaches.Add(workWatchCache);
                }
                else
                {
                    //ロールオーバあり(A,A~N)の場合
                    WatchCache_LogRotation3 workWatchCache = new WatchCache_LogRotation3(this, workFileInfo);
                    // The snapshot of the file and its backup becomes the baseline that the next
                    // doWatch compares against.
                    workWatchCache.WriteNewEntry();
                    workWatchCaches.Add(workWatchCache);
                }
            }

            //ファイルを配列化
            m_INITextLogWatch_File.WatchCaches = workWatchCaches.ToArray();
        }

        /// <summary>
        /// 監視フォルダ情報を取得
        /// </summary>
        private DirectoryInfo doGetDirectoryInfo()
        {
            // Messages 7300, 7310 and 7320 are logged only when the result differs from the last
            // one recorded in BeforeMessage. For example, a folder missing for three cycles gives
            // one 7300 warning, and its return gives one 7320 message.
            try
            {
                //フォルダ名の取得
                DirectoryInfo workDirectoryInfo = new DirectoryInfo(m_INITextLogWatch_File.WatchFolderPath);
                //監視フォルダがない場合
                if (workDirectoryInfo.Exists == false)
                {
                    //直前が不一致でない場合（警告履歴を残したい)
                    if (m_INITextLogWatch_File.BeforeMessage != 7300)
                    {
                        //ログファイル出力
                        s_LogWriterForWTC.WriteLogWarningMessage(7300, new string[] { m_INITextLogWatch_File.INIFile.INIFileName, workDirectoryInfo.FullName });
                        m_INITextLogWatch_File.BeforeMessage = 7300;
                    }
                    return null;
                }
                //直前が一致しない場合（情報履歴を残したい)
                if (m_INITextLogWatch_File.BeforeMessage != 7320)
                {
                    //ログファイル出力
                    s_LogWriterForWTC.WriteLogInformationMessage(7320, new string[] { m_INITextLogWatch_File.INIFile.INIFileName, workDirectoryInfo.FullName });
                    m_INITextLogWatch_File.BeforeMessage = 7320;
                }

                // The existing folder is returned for the caller to scan.
                return workDirectoryInfo;
            }
            catch (ArgumentException ex)
            {
                //直前が不一致でない場合（警告履歴を残したい)
                if (m_INITextLogWatch_File.BeforeMessage != 7310)
                {
                    //ログファイル出力
                    s_LogWriterForWTC.WriteLogWarningMessage(7310, new string[]{
                        ex.Message, 
                        m_INITextLogWatch_File.INIFile.INIFileName,
                        m_INITextLogWatch_File.WatchFolderPath});
                    // DirectoryInfo throws ArgumentException for a path it cannot accept, such as
                    // an empty one. This is logged once per change, like a missing folder.
                    m_INITextLogWatch_File.BeforeMessage = 7310;
                }
                return null;
            }
        }

        /// <summary>
        /// 監視対象ファイルを再帰的またはサブフォルダなしで取得する
        /// </summary>
        /// <param name="inIsWatchFile">ファイルが対象の場合 true</param>
        /// <param name="inIsWatchSubFolder">サブフォルダを対象の場合 true</param>
        /// <param name="inFileInfoList">ファイル情報リスト</param>
        /// <param name="inDirectoryInfo">フォルダ情報</param>
        private void doGetFileInfo(bool inIsWatchFile, bool inIsWatchSubFolder, List<FileInfo> inFileInfoList, DirectoryInfo inDirectoryInfo)
        {
            //監視対象ファイルの場合
            if (inIsWatchFile == true)
            {
                // Rotation 1 collects every file in the folder that matches FileNameRegular.
                // Rotation 3 adds exactly one FileInfo for the configured file name, even if that
                // file does not exist, so a missing file still gets a cache entry and can be
                // reported as 3AZ.
                if (m_INITextLogWatch_File.LogRotation == INITextLogWatch_File.LogRotationCode.LogRotation1)
                {
                    //ロールオーバありの場合
                    inFileInfoList.AddRange(Bridge.Common.FileControl.GetFilesWithRefresh(
                        inDirectoryInfo.FullName,
                        m_INITextLogWatch_File.FileNameRegular));
                }
                else
                {
                    //ロールオーバあり(A,A~N)の場合
                    inFileInfoList.Add(new FileInfo(Path.Combine(inDirectoryInfo.FullName, m_INITextLogWatch_File.LogRotation3_FileName)));
                }
            }

            //サブフォルダ処理の場合
            if (inIsWatchSubFolder == true)
            {
                // Only direct subfolders are visited here, and IsWatchRecursiveSubFolder decides
                // whether their own subfolders are visited. A subfolder that fails the name test
                // contributes no files but may still be descended into.
                foreach (DirectoryInfo workDirectoryInfo in inDirectoryInfo.GetDirectories())
                {
                    //フォルダ名条件一致で取得
                    this.doGetFileInfo(
                        this.doIsWatchFolder(workDirectoryInfo),
                        m_INITextLogWatch_File.IsWatchRecursiveSubFolder,
                        inFileInfoList,
                        workDirectoryInfo);
                }
            }
        }

        /// <summary>
        /// 直下サブフォルダの作用の対象であるかを確認する
        /// </summary>
        /// <param name="inDirectoryInfo">フォルダ情報</param>
        /// <returns>一致:true 　不一致:false</returns>
        private bool doIsWatchFolder(DirectoryInfo inDirectoryInfo)
        {
            //サブフォルダ名正規表現が空の場合
            if (m_INITextLogWatch_File.SubFolderNamePattern.Length == 0)
                return true;

            //正規表現と一致する場合
            if (Bridge.Common.CheckMethod.RegularExpression(inDirectoryInfo.Name, m_INITextLogWatch_File.SubFolderNamePattern, true))
                return true;

            // A non-empty pattern that the folder name does not match excludes that folder's own
            // files. An empty pattern accepts every folder.
            return false;
        }

        /// <summary>
        /// ファイル名でソート
        /// </summary>
        /// <param name="inFileInfo1">ファイル１</param>
        /// <param name="inFileInfo2">ファイル２</param>
        /// <returns>順序</returns>
        private int doSortCompare(FileInfo inFileInfo1, FileInfo inFileInfo2)
        {
            //ファイル名で順序を決める(ファイル名の大小は共通であること)
            return String.Compare(inFileInfo1.FullName, inFileInfo2.FullName);
        }

        /// <summary>
        /// ファイル名でキャッシュを確認
        /// </summary>
        /// <param name="inObject1">キャッシュ対象</param>
        /// <param name="inObject2">ファイル情報</param>
        /// <returns></returns>
        private int doSearchCompare(Object inObject1, Object inObject2)
        {
            //型変更
            WatchCacheBase workWatchCacheBase = (WatchCacheBase)inObject1;
            // Used only for the binary search in doWatch. A cache's FilePath is compared with the
            // file's full path ignoring case, so the previous array must be in the order produced
            // by the sort.
            FileInfo workFileInfo = (FileInfo)inObject2;

            //ファイル名で順序を決める(ファイル名の大小は共通であること)
            return String.Compare(workWatchCacheBase.FilePath, workFileInfo.FullName, true);
        }

        /// <summary>
        /// 監視処理（定期的）
        /// </summary>
        private void doWatch()
        {
            // As in doStartup, a missing folder leaves the previous caches untouched until the
            // folder can be read again.
            DirectoryInfo workDirectoryInfo = this.doGetDirectoryInfo();
            if (workDirectoryInfo == null)
                return;

            //監視のファイルキャッシュ
            List<FileInfo> workFileInfoList = new List<FileInfo>();
            //監視対象となるファイル一覧を作成　監視対象外は保存しない
            this.doGetFileInfo(m_INITextLogWatch_File.IsWatchTargetFolder, m_INITextLogWatch_File.IsWatchSubFolder, workFileInfoList, workDirectoryInfo);
            //ファイル名でソート
            workFileInfoList.Sort(this.doSortCompare);

            //ファイルごとにチェック
            List<WatchCacheBase> workWatchCaches = new List<WatchCacheBase>();
            // Walking the sorted list means the rebuilt cache array is also sorted. Files that
            // disappeared from the folder scan are dropped, because the array is replaced at the
            // end.
            foreach (FileInfo workFileInfo in workFileInfoList)
            {
                //ファイル情報の決定
                WatchCacheBase workWatchCache;
                if (m_INITextLogWatch_File.LogRotation == INITextLogWatch_File.LogRotationCode.LogRotation1)
                {
                    //ロールオーバありの場合
                    workWatchCache = new WatchCache_LogRotation1(this, workFileInfo);
                }
                else
                {
                    //ロールオーバあり(A,A~N)の場合
                    workWatchCache = new WatchCache_LogRotation3(this, workFileInfo);
                }

                //前回の条件と一致するか
                Object workMatchObject;
                // A file found among the previous caches is compared with its old snapshot. A file
                // not found is handled as new, which for rotation 3 means a full read of the
                // backup and the current file.
                if (Bridge.Common.SearchMethod.BinarySearch<Object>(m_INITextLogWatch_File.WatchCaches, workFileInfo, this.doSearchCompare, out workMatchObject))
                {
                    // If MatchCache fails, the old snapshot is kept, so the next cycle diffs
                    // against it again and rereads the same range. If NewCache fails, the file is
                    // left out entirely and is treated as new again next cycle.
                    WatchCacheBase workMatchWatchCache = (WatchCacheBase)workMatchObject;
                    //確認処理
                    if (workWatchCache.MatchCache(workMatchWatchCache))
                        workWatchCaches.Add(workWatchCache);
                    else
                    {
                        //警告(ログ)
                        s_LogWriterForWTC.WriteLogWarningMessage(2110, new string[] {
                            m_INITextLogWatch_File.INIFile.INIFileName, workFileInfo.FullName });
                        //以前の情報のままにする。
                        workWatchCaches.Add(workMatchWatchCache);
                    }
                }
                else
                {
                    //不一致処理(最初の処理と合わせるため)
                    if (workWatchCache.NewCache())
                        workWatchCaches.Add(workWatchCache);
                    else
                    {
                        //警告(ログ)
                        s_LogWriterForWTC.WriteLogWarningMessage(2100, new string[] {
                            m_INITextLogWatch_File.INIFile.INIFileName, workFileInfo.FullName });
                    }
                }
            }

            //ファイルを配列化
            m_INITextLogWatch_File.WatchCaches = workWatchCaches.ToArray();
        }

    }
}
