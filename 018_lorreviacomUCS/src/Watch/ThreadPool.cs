/*
 * Spreads a fixed set of objects over a bounded number of worker threads that share one queue. The
 * constructor works out the thread count from the object count. Start fills the queue and then
 * creates the workers. Each worker starts its own thread and keeps dequeuing until the queue is
 * empty or the owning WTCBase reports a stop demand. Every object goes to the ActionWorker
 * delegate, and any exception it throws goes to the ExceptionWorker with the same object and
 * worker. On release, doRelease polls until the queue is empty or a stop is demanded, then joins
 * every worker thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.Serialization.Json;
using lorrevia.com.Bridge.Common.Helper;
using lorrevia.com.Bridge.Common;

// 【アセンブリ】UCSAzureWatchLib
// 【概要】スレッドプールに関連するクラス群を提供します。
namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// アクションワーカー: one dequeued object handled on a pool thread
    /// </summary>
    public delegate void ActionWorker(object inState, ThreadWorker inThreadWorker);

    /// <summary>
    /// エクセプションワーカー: the exception the action worker threw for one object
    /// </summary>
    public delegate void ExceptionWorker(Exception inException, object inState, ThreadWorker inThreadWorker);

    /// <summary>
    /// スレッドプールクラス
    /// </summary>
    public class ThreadPool : DisposeBase
    {
        // スレッド起動・終了待ち値　単位：ミリ秒
        private int m_SleepIntervalMilliSeconds = 100;

        // ------------------------------------
        //  プロパティ
        // ------------------------------------
        /// <summary>
        /// スレッド起動・終了待ち値　単位：ミリ秒
        /// </summary>
        public int SleepIntervalMilliSeconds
        {
            get
            {
                return m_SleepIntervalMilliSeconds;
            }
        }

        /// <summary>
        /// スレッドワーカー１つあたりが処理するオブジェクト件数
        /// </summary>
        public int MaximumInstanceCountPerThread
        {
            // Used only to work out ThreadCount in the constructor. It is not a per-thread cap,
            // because each worker keeps dequeuing until the queue is empty.
            get;
            private set;
        }

        /// <summary>
        /// スレッド起動限界数
        /// </summary>
        public int MaximumThreadCount
        {
            // Upper bound applied to ThreadCount after the per-thread division and rounding up.
            get;
            private set;
        }

        /// <summary>
        /// スレッド数
        /// </summary>
        public int ThreadCount
        {
            // Number of workers Start creates. It stays 0 when the pool is built with no objects.
            get;
            private set;
        }

        /// <summary>
        /// WTCBase
        /// </summary>
        public WTCBase WTCBase
        {
            get;
            private set;
        }

        /// <summary>
        /// エンキューオブジェクト群
        /// </summary>
        public object[] EnqueueObjects
        {
            get;
            private set;
        }

        /// <summary>
        /// アクションワーカー
        /// </summary>
        public ActionWorker ActionWorker
        {
            get;
            private set;
        }

        /// <summary>
        /// エクセプションワーカー
        /// </summary>
        public ExceptionWorker ExceptionWorker
        {
            get;
            private set;
        }

        /// <summary>
        /// Shared work queue, locked by Dequeue. It is created only when there is at least one
        /// object and stays null for empty input, which is why Start and doRelease check
        /// EnqueueObjects.Length before touching it.
        /// </summary>
        private Queue<object> m_ObjectQueue;

        /// <summary>
        /// オブジェクトキューからのデキューメソッド
        /// </summary>
        /// <returns>オブジェクトキューからデキューしたオブジェクト</returns>
        public object Dequeue()
        {
            lock (m_ObjectQueue) // このオブジェクトの別スレッド使用を禁止する。他スレッドの Lock が終了するまで実行しない。
            {
                // Returning null on an empty queue is the signal a worker uses to stop, so a null
                // element in the input also ends the loop of the worker that dequeues it.
                if (m_ObjectQueue.Count == 0)
                {
                    return null;
                }
                return m_ObjectQueue.Dequeue();
            }
        }

        /// <summary>
        /// オブジェクトキューが空か？
        /// </summary>
        public bool QueueClose
        {
            // Polled by doRelease. It is true once every queued object has been taken, even though
            // the last ones may still be running in ActionWorker.
            get
            {
                // オブジェクトキューのカウント　＝　０なら空
                if (m_ObjectQueue.Count == 0)
                {
                    return true;
                }
                return false;
            }
        }

        // スレッドワーカーリスト
        private List<ThreadWorker> m_ThreadWorkerList;

        // ------------------------------------
        //  プロシージャ
        // ------------------------------------
        // 起動
        public ThreadPool(WTCBase inWTCBase, object[] inEnqueueObjects, ActionWorker inActionWorker, ExceptionWorker inExceptionWorkder, int inMaximumInstanceCountPerThread, int inMaximumThreadCount)
        {
            // プロパティ設定
            this.WTCBase = inWTCBase;
            // The properties are assigned before the empty check, so EnqueueObjects must not be
            // null. An empty array leaves ThreadCount at 0 and the queue and worker list unset.
            this.EnqueueObjects = inEnqueueObjects;
            this.ActionWorker = inActionWorker;
            this.ExceptionWorker = inExceptionWorkder;
            this.MaximumInstanceCountPerThread = inMaximumInstanceCountPerThread;
            this.MaximumThreadCount = inMaximumThreadCount;
            // 自動終了処理登録
            this.AddRelease(this.doRelease);
            // エンキューオブジェクトが０の時は抜ける。
            if (this.EnqueueObjects.Length == 0)
            {
                return;
            }
            // スレッド数計算
            this.ThreadCount = (int)(this.EnqueueObjects.Length / this.MaximumInstanceCountPerThread);
            // 端数がある時はスレッドを１つ追加する
            if (this.EnqueueObjects.Length > this.ThreadCount * this.MaximumInstanceCountPerThread)
            {
                // Example: 25 objects with 10 per thread give 25 / 10 = 2 by integer division; 25
                // > 2 * 10, so a third thread is added. With a maximum of 2 the cap below lowers
                // this back to 2, and those two workers still process all 25 objects between them.
                this.ThreadCount += 1;
            }
            // スレッド数が起動限界数を超えた時は起動限界数に制限する
            if (this.ThreadCount > this.MaximumThreadCount)
            {
                this.ThreadCount = this.MaximumThreadCount;
            }
            // インスタンス生成
            this.m_ObjectQueue = new Queue<object>();
            this.m_ThreadWorkerList = new List<ThreadWorker>();
        }

        // 起動 (WTCTCPPort passes its arguments by these names)
        public ThreadPool(WTCBase inState, EndpointAddress[] inEndpointAddresses, ActionWorker inActionWorker, ExceptionWorker inExceptionWorker, int inMaxInstanceCountPerThread, int inMaxNodeThreadCount)
            : this(inState, (object[])inEndpointAddresses, inActionWorker, inExceptionWorker, inMaxInstanceCountPerThread, inMaxNodeThreadCount)
        {
        }

        /// <summary>
        /// スレッド起動
        /// </summary>
        public void Start()
        {
            // エンキューオブジェクトが０の時は抜ける。
            if (this.EnqueueObjects.Length == 0)
            {
                return;
            }
            // オブジェクトキューに入れる
            foreach (object tmpObject in this.EnqueueObjects)
            {
                // Every object is queued before any worker exists, so no worker can find a
                // momentarily empty queue and quit early. A stop demand here returns before the
                // remaining objects are queued and before any worker starts.
                if (this.WTCBase.StateOfStopDemand == true)
                {
                    return;
                }
                m_ObjectQueue.Enqueue(tmpObject);
            }
            // スレッド起動
            for (int i = 0; i < this.ThreadCount; i++)
            {
                // A stop demand during this loop leaves fewer workers than ThreadCount. doRelease
                // joins only those in the list.
                if (this.WTCBase.StateOfStopDemand == true)
                {
                    return;
                }
                // The ThreadWorker constructor starts its thread at once, so work begins while
                // later workers are still being created. The loop index becomes the worker's
                // ThreadNumber.
                ThreadWorker tNewThreadWorker = new ThreadWorker(this, i);
                m_ThreadWorkerList.Add(tNewThreadWorker);
            }
        }

        // 終了処理
        private void doRelease()
        {
            // エンキューオブジェクトが０の時は抜ける。
            if (this.EnqueueObjects.Length == 0)
            {
                return;
            }
            // スレッドワーカー終了待機
            while (true)
            {
                // 停止指令がある時またはキューが空の時は抜ける
                if (this.WTCBase.StateOfStopDemand == true || this.QueueClose == true)
                {
                    break;
                }
                // Waits in 100 millisecond steps. An empty queue only means every object has been
                // taken, so the joins below still wait for items in progress.
                Thread.Sleep(m_SleepIntervalMilliSeconds);
            }
            // スレッドワーカーの後処理（スレッドワーカーの終了を待つ）
            foreach (ThreadWorker tmpThreadWorker in this.m_ThreadWorkerList)
            {
                // Join blocks until that worker's MainRoutine returns, which happens at the next
                // stop check or the next empty dequeue.
                tmpThreadWorker.Join();
            }
        }

    }

    /// <summary>
    /// スレッドプールのワーカースレッドクラス
    /// </summary>
    public class ThreadWorker
    {
        // スレッドプール
        private ThreadPool m_ThreadPool;

        // スレッドナンバー
        private int m_ThreadNumber;

        // ワーカースレッド
        private Thread m_WorkerThread;

        // ------------------------------------
        //  プロパティ
        // ------------------------------------

        /// <summary>
        /// スレッドプール
        /// </summary>
        public ThreadPool ThreadPool
        {
            get
            {
                return m_ThreadPool;
            }
        }

        /// <summary>
        /// スレッドナンバー
        /// </summary>
        public int ThreadNumber
        {
            get
            {
                return m_ThreadNumber;
            }
        }

        // プロシージャ
        internal ThreadWorker(ThreadPool inThreadPool, int inThreadNumber)
        {
            m_ThreadPool = inThreadPool;
            m_ThreadNumber = inThreadNumber;
            m_WorkerThread = new Thread(this.MainRoutine);
            m_WorkerThread.Start();
        }

        // プロシージャ
        private void MainRoutine()
        {
            // The stop demand is checked before each dequeue, so an object already inside
            // ActionWorker finishes before the thread exits.
            while (true)
            {
                // 停止指令
                if (m_ThreadPool.WTCBase.StateOfStopDemand == true)
                {
                    // ループを抜ける
                    break;
                }
                // エンキューオブジェクトをオブジェクトキューからデキューする
                object tObject = m_ThreadPool.Dequeue();
                // デキューオブジェクトが空の時はループを抜ける
                if (tObject == null)
                {
                    break;
                }
                // An exception from ActionWorker goes to ExceptionWorker, and the loop then
                // continues with the next object. An exception thrown by ExceptionWorker itself is
                // not caught here.
                try
                {
                    // アクションワーカー起動
                    m_ThreadPool.ActionWorker(tObject, this);
                }
                catch (Exception Exception)
                {
                    // エクセプションワーカー起動
                    m_ThreadPool.ExceptionWorker(Exception, tObject, this);
                }
            }

        }

        // プロシージャ
        public void Join()
        {
            m_WorkerThread.Join();
        }

    }

}
