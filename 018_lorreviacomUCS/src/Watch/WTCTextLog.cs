/*
 * Runs the text-log watch as a scheduled task whose actual reading happens on the shared
 * WorkerThread pool. Install and Uninstall add or remove this task's definition in the watch
 * configuration, and EnableTextLogWatch reports whether that definition is present. Initialize
 * builds the list of enabled watch entries once and starts the worker threads. Each scheduled
 * Watch call then only queues those entries. Finally stops and joins the workers before the base
 * class finishes, so Initialize must run before Watch, and Finally must run last.
 */
using lorrevia.com.Bridge.Common;
using System.Collections.Generic;
using System.Linq;
using Bridge = lorrevia.com.Bridge;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// テキストログファイル監視
    /// </summary>
    public class WTCTextLog : WTCBase
    {
        /// <summary>
        /// タスクコード
        /// </summary>
        private const string c_MyTaskCD = "UCSTextLogWatch";
        /// <summary>
        /// タスク名称
        /// </summary>
        private const string c_MyTaskName = "TextLog Watching";

        /// <summary>
        /// 監視対象ファイルリスト
        /// </summary>
        private INITextLogWatch_File[] m_INITextLogWatch_Files;

        /// <summary>
        /// タスクコード
        /// </summary>
        public static string MyTaskCD
        {
            get { return c_MyTaskCD; }
        }

        /// <summary>
        /// タスク名称
        /// </summary>
        public static string MyTaskName
        {
            get { return c_MyTaskName; }
        }

        /// <summary>
        /// タスクコード
        /// </summary>
        public override string TaskCD
        {
            get { return MyTaskCD; }
        }

        /// <summary>
        /// タスク名称
        /// </summary>
        public override string TaskName
        {
            get { return MyTaskName; }
        }

        /// <summary>
        /// 監視タスクをインストールします。
        /// </summary>
        /// <param name="inINIWatchSRV">監視イニシャライズ情報</param>
        /// <returns>インストールした監視タスク情報</returns>
        public static INIWatchTask Install(INIWatchSRV inINIWatchSRV)
        {
            INIWatchSRV workINIWatchSRV = new INIWatchSRV();
            INIWatchTask workINIWatchTask = new INIWatchTask(workINIWatchSRV.INIWatchTasks);
            //情報
            workINIWatchTask.TaskCD = c_MyTaskCD;
            workINIWatchTask.TaskName = c_MyTaskName;
            //分類
            workINIWatchTask.ModuleType = INIWatchTask.ModuleTypeCode.DLL;
            workINIWatchTask.WatchDLLType = INIWatchTask.WatchDLLTypeCode.UCSTextLogWatch;
            //タスク実行管理
            workINIWatchTask.IntervalSeconds = 60;
            workINIWatchTask.UseReturnCodeCheck = true;
            workINIWatchTask.NormalCodeList.Clear();
            workINIWatchTask.NormalCodeList.Add(0);
            workINIWatchTask.MaximumRuntimeSeconds = 120;
            // The task is registered in the caller's configuration, and the same object is
            // returned so the caller can inspect what was installed.
            inINIWatchSRV.InstallTask(workINIWatchTask);
            return workINIWatchTask;
        }

        /// <summary>
        /// 監視タスクをアンインストールします。
        /// </summary>
        /// <param name="inINIWatchSRV">監視イニシャライズ情報</param>
        public static void Uninstall(INIWatchSRV inINIWatchSRV)
        {
            inINIWatchSRV.UninstallTask(c_MyTaskCD);
        }

        /// <summary>
        /// テキストログファイル監視の対象であるか？
        /// </summary>
        /// <param name="inINIWatchSRV">監視イニシャライズ情報</param>
        /// <returns>対象である場合 true</returns>
        public static bool EnableTextLogWatch(INIWatchSRV inINIWatchSRV)
        {
            // The task counts as enabled exactly when a task with this code is registered,
            // whatever its other settings.
            if (inINIWatchSRV.FoundINIWatchTask(MyTaskCD) == null)
                return false;
            return true;
        }

        /// <summary>
        /// コンストラクタ 
        /// </summary>
        /// <param name="inINIWatchSRV">監視イニシャライズ情報</param>
        /// <param name="inINIWatchTask">タスク定義情報</param>
        /// <param name="inNTServiceBase">サービス</param>
        /// <param name="inOwnerCD">オーナーコード</param>
        public WTCTextLog(INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, NTServiceBase inNTServiceBase, string inOwnerCD)
            : base(inINIWatchSRV, inINIWatchTask, inNTServiceBase, c_MyTaskCD, inOwnerCD)
        {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public override void Initialize()
        {
            // The base initialization runs first because everything below writes through
            // LogWriterForWTC.
            base.Initialize();

            //ログ出力
            this.LogWriterForWTC.WriteLogInformationMessage(1000);

            //INIファイルから監視対象リストを作成
            List<INITextLogWatch_File> workINITextLogWatch_Files = new List<INITextLogWatch_File>();
            // Disabled entries are logged as warning 1100 with both of their folder paths and then
            // dropped. Only enabled entries reach the array that is handed to OpenThread here and
            // to every later Enqueue, so the number of worker threads is capped by the enabled
            // count.
            foreach (INITextLogWatch_File workINITextLogWatch_File in INITextLogWatch_File.GetINITextLogWatch())
            {
                //監視対象外の場合
                if (workINITextLogWatch_File.IsEnable == false)
                {
                    //ログ出力
                    this.LogWriterForWTC.WriteLogWarningMessage(1100, new string[] { workINITextLogWatch_File.FolderPath, workINITextLogWatch_File.WatchFolderPath });
                    // The entry is skipped without stopping the scan, so one disabled entry does
                    // not block the others.
                    continue;
                }
                workINITextLogWatch_Files.Add(workINITextLogWatch_File);
            }
            //リストを配列化
            m_INITextLogWatch_Files = workINITextLogWatch_Files.ToArray();

            //スレッド開始
            WorkerThread.OpenThread(this.LogWriterForWTC, m_INITextLogWatch_Files);
        }

        /// <summary>
        /// 監視する
        /// </summary>
        /// <returns>0:正常 非0:異常</returns>
        public override int Watch()
        {
            //キューに追加
            WorkerThread.Enqueue(m_INITextLogWatch_Files);
            // Watch only hands the entries to the worker queue, so 0 comes back at once. It does
            // not reflect whether any file was read. An entry that is still being processed from
            // an earlier tick is skipped by Enqueue with a warning rather than queued twice.
            return 0;
        }

        /// <summary>
        /// タスクを終了し、次回実行対象にします。
        /// </summary>
        public override void Finally()
        {
            //スレッド終了
            WorkerThread.CloseThread();

            // CloseThread has already waited for every worker to stop, so no file is being read
            // while the base class cleans up. Message 9000 is then the last one this task logs.
            base.Finally();

            //ログ出力
            this.LogWriterForWTC.WriteLogInformationMessage(9000);
        }
    }
}
