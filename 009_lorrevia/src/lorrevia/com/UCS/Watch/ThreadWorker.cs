/*
 * Runs one pool thread that takes objects from its ThreadPool one at a time and hands each to the
 * pool's ActionWorker. It stops when the queue returns null or a stop is requested.
 */
using System;
using System.Linq;

namespace lorrevia.com.UCS.Watch
{
	public class ThreadWorker
	{
		private ThreadPool m_ThreadPool;
		public ThreadPool ThreadPool
		{
			get { return m_ThreadPool; }
		}

		private int m_ThreadNumber;
		public int ThreadNumber
		{
			get { return m_ThreadNumber; }
		}

		private System.Threading.Thread m_WorkerThread;

		internal ThreadWorker(ThreadPool inThreadPool, int inThreadNumber)
		{
			this.m_ThreadPool = inThreadPool;
			this.m_ThreadNumber = inThreadNumber;

			this.m_WorkerThread = new System.Threading.Thread(MainRoutine);
			// The thread starts inside the constructor, so the worker begins dequeuing as soon as
			// ThreadPool.Start creates it.
			this.m_WorkerThread.Start();
		}

		private void MainRoutine()
		{
			while (true)
			{
				if (m_ThreadPool.WTCBase.StateOfStopDemand)
				{
					break;
				}

				object tmpObject = m_ThreadPool.Dequeue();
				if (tmpObject == null)
				{
					break;
				}

				try
				{
					m_ThreadPool.ActionWorker(tmpObject, this);
				}
				catch (Exception e)
				{
					// A failing item goes to ExceptionWorker and the loop goes on with the next
					// item.
					m_ThreadPool.ExceptionWorker(e, tmpObject, this);
				}
			}	// loop by: true
		}

		public void Join()
		{
			this.m_WorkerThread.Join();
		}
	}
}
