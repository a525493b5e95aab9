/*
 * Spreads a fixed array of objects over worker threads that drain one shared queue. The
 * constructor sizes the thread count from the array length, the per-thread instance count and a
 * ceiling. Start fills the queue and then creates ThreadWorker objects, each of which starts its
 * own thread and repeatedly calls Dequeue. The release step registered through AddRelease waits
 * until the queue is empty or a stop is requested on the WTCBase. It then joins every worker it
 * created, so release blocks until those threads end.
 */
using System.Collections.Generic;
using System.Linq;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Watch
{
	public class ThreadPool : DisposeBase
	{
        public int SleepIntervalMilliSeconds
        {
            get { return m_SleepIntervalMilliSeconds; }
        }
        private int m_SleepIntervalMilliSeconds = 100;

        public int MaximumInstanceCountPerThread { get; private set; }
        public int MaximumThreadCount { get; private set; }
        public int ThreadCount { get; private set; }
		public WTCBase WTCBase { get; private set; }
		public object[] EnqueueObjects { get; private set; }
		public ActionWorker ActionWorker { get; private set; }
		public ExceptionWorker ExceptionWorker { get; private set; }

		public ThreadPool(WTCBase inWTCBase, object[] inEnqueueObjects, ActionWorker inActionWorker, ExceptionWorker inExceptionWorkder, int inMaximumInstanceCountPerThread, int inMaximumThreadCount)
		{
			this.WTCBase = inWTCBase;
			this.EnqueueObjects = inEnqueueObjects;
			this.ActionWorker = inActionWorker;
			this.ExceptionWorker = inExceptionWorkder;
			this.MaximumInstanceCountPerThread = inMaximumInstanceCountPerThread;
			this.MaximumThreadCount = inMaximumThreadCount;

			this.AddRelease(doRelease);

			// With nothing to process, the thread count stays 0 and the queue and worker list are
			// left unset. Start and doRelease test the same length first, so they never reach
			// them.
			if (this.EnqueueObjects.Length == 0)
			{
				return;
			}
			// スレッド数を算出
			this.ThreadCount = this.EnqueueObjects.Length / this.MaximumInstanceCountPerThread;
			// Rounds the division up and then caps it. For example, 250 objects at 100 per thread
			// give 250 / 100 = 2, and 250 > 200 adds one for 3 threads. A MaximumThreadCount of 2
			// then lowers that to 2.
			if (this.EnqueueObjects.Length > this.ThreadCount * this.MaximumInstanceCountPerThread)
			{
				this.ThreadCount += 1;
			}
			if (this.ThreadCount > this.MaximumThreadCount)
			{
				this.ThreadCount = this.MaximumThreadCount;
			}

			this.m_ObjectQueue = new Queue<object>();
			this.m_ThreadWorkerList = new List<ThreadWorker>();
		}

		public void Start()
		{
			if (this.EnqueueObjects.Length == 0)
			{
				return;
			}

			// Every object is queued before any worker starts, so an empty queue really means the
			// work is done. A stop request part way through returns with no workers started.
			foreach (object tmpEnqueueObject in this.EnqueueObjects)
			{
				if (this.WTCBase.StateOfStopDemand)
				{
					return;
				}
				m_ObjectQueue.Enqueue(tmpEnqueueObject);
			}

			for (int No = 0; No < ThreadCount; No++)
			{
				if (this.WTCBase.StateOfStopDemand)
				{
					return;
				}
				ThreadWorker tmpThreadWorker = new ThreadWorker(this, No);
				this.m_ThreadWorkerList.Add(tmpThreadWorker);
			}
			return;
		}

		private Queue<object> m_ObjectQueue;
		public object Dequeue()
		{
			// The lock serialises workers taking items. An empty queue yields null, which
			// ThreadWorker treats as the end of work.
			lock (m_ObjectQueue)
			{
				if (m_ObjectQueue.Count == 0)
				{
					return null;
				}
				else
				{
					return m_ObjectQueue.Dequeue();
				}
			}
		}
		public bool QueueClose
		{
			get
			{
				if (m_ObjectQueue.Count == 0)
				{
					return true;
				}
				return false;
			}
		}

		private List<ThreadWorker> m_ThreadWorkerList;

		private void doRelease()
		{
			if (this.EnqueueObjects.Length == 0)
			{
				return;
			}

			// Polls every m_SleepIntervalMilliSeconds (100 ms) until the queue is drained or a
			// stop is requested. Items already taken may still be running, and the joins below
			// wait for them.
			while (true)
			{
				if (this.WTCBase.StateOfStopDemand || this.QueueClose)
				{
					break;
				}
				System.Threading.Thread.Sleep(m_SleepIntervalMilliSeconds);
			}

			foreach (ThreadWorker tmpThreadWorker in this.m_ThreadWorkerList)
			{
				tmpThreadWorker.Join();
			}
		}
	}
}
