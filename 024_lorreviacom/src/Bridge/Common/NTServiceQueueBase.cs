/*
 * Builds a queue service on top of NTServiceBase by attaching handlers to its events in the
 * two-argument constructor. When monitor start passes, one thread per obtained worker and one
 * enqueue thread are started and recorded in m_Threads. The enqueue thread calls CheckEnqueue,
 * which queues work through Enqueue. Worker threads dequeue and run instances. All access to the
 * queue and to each instance's InQueue flag happens under the lock on m_Queue, and an instance is
 * freed again only after its run ends. At stop, the thread check reports the recorded threads that
 * are still alive.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// One unit of queued work. Enqueue skips it while it is queued or running, and until NextTime.
    /// </summary>
    public class NTServiceQueueInstance
    {
        /// <summary>
        /// MinDateTime means the instance is due at once. Setting NextTime to a later time makes
        /// Enqueue skip the instance until then.
        /// </summary>
        public UTCDateTime NextTime { get; set; } = UTCDateTime.MinDateTime;

        /// <summary>Queued or running.</summary>
        internal bool InQueue { get; set; }
    }

    /// <summary>
    /// Works off queued instances on one worker thread of the queue service.
    /// </summary>
    public abstract class NTServiceQueueWorker
    {
        public NTServiceQueueBase NTServiceQueueBase { get; private set; }

        /// <summary>
        /// Reads the service's flag through, so a long ExecQueue can end early on a stop.
        /// </summary>
        public bool StopRequested { get { return NTServiceQueueBase.StopRequested; } }

        protected NTServiceQueueWorker(NTServiceQueueBase inNTServiceQueueBase)
        {
            NTServiceQueueBase = inNTServiceQueueBase;
        }

        /// <summary>
        /// Runs on a worker thread. An exception is logged by that thread, and the instance is
        /// freed for requeueing either way.
        /// </summary>
        public abstract void ExecQueue(NTServiceQueueInstance inNTServiceQueueInstance);
    }

    /// <summary>
    /// A service that works off a queue: after MonitorStart, CheckEnqueue runs every
    /// CheckEnqueueIntervalMilliseconds and WorkerThreadCount threads, each with its own GetQueueWorker(),
    /// run the queued instances (idle threads wait WorkerThreadIntervalMilliseconds).
    /// </summary>
    public class NTServiceQueueBase : NTServiceBase
    {
        /// <summary>
        /// Read once when monitor start passes; changing it later has no effect. A value of 3
        /// starts workers Name_Worker0 to Name_Worker2 plus Name_Enqueue, and 0 or less starts only
        /// the enqueue thread.
        /// </summary>
        public int WorkerThreadCount { get; set; } = 1;
        public int WorkerThreadIntervalMilliseconds { get; set; } = 1000;
        public int CheckEnqueueIntervalMilliseconds { get; set; } = 1000;

        /// <summary>
        /// Its lock also guards every instance's InQueue flag, so the checks in Enqueue and the
        /// release in the worker agree.
        /// </summary>
        private readonly Queue<NTServiceQueueInstance> m_Queue = new Queue<NTServiceQueueInstance>();
        private readonly List<Thread> m_Threads = new List<Thread>();

        public NTServiceQueueBase()
        {
        }

        public NTServiceQueueBase(string inSystemCD, ResourceBase inResourceBase)
            : base(inSystemCD, inResourceBase)
        {
            // The lambdas call the virtual methods, so overrides take effect. Monitor start and
            // thread check go through private wrappers that do the base work first.
            NTServiceInitializeEvent += (s, e) => InitializeEvent(s, e);
            NTServiceMonitorStartEvent += doMonitorStartEvent;
            NTServiceMonitorEvent += (s, e) => MonitorEvent(s, e);
            NTServiceThreadCheckEvent += doThreadCheckEvent;
        }

        public virtual void InitializeEvent(object sender, NTServiceEventArgs e)
        {
        }

        public virtual void MonitorStartEvent(object sender, NTServiceEventArgs e)
        {
        }

        public virtual void MonitorEvent(object sender, NTServiceEventArgs e)
        {
        }

        public virtual void ThreadCheckEvent(object sender, NTServiceThreadCheckEventArgs e)
        {
        }

        /// <summary>The worker of one worker thread.</summary>
        public virtual NTServiceQueueWorker GetQueueWorker()
        {
            // Returning null starts no worker for that slot.
            return null;
        }

        /// <summary>Looks for work and enqueues it.</summary>
        public virtual void CheckEnqueue()
        {
        }

        /// <summary>Queues the instance unless it is queued or running already, or its NextTime is ahead.</summary>
        public void Enqueue(NTServiceQueueInstance inNTServiceQueueInstance)
        {
            lock (m_Queue)
            {
                // Rejects duplicates and instances not yet due. With NextTime at 10:05 and now
                // 10:00, the call returns, and a CheckEnqueue after 10:05 queues it.
                if (inNTServiceQueueInstance.InQueue) return;
                if (inNTServiceQueueInstance.NextTime.DateTime > UTCDateTime.NowDateTime.DateTime) return;
                inNTServiceQueueInstance.InQueue = true;
                m_Queue.Enqueue(inNTServiceQueueInstance);
            }
        }

        private void doMonitorStartEvent(object sender, NTServiceEventArgs e)
        {
            MonitorStartEvent(sender, e);
            if (e.Cancel) return;
            for (int l_Index = 0; l_Index < WorkerThreadCount; l_Index++)
            {
                // Called once per slot, so each thread owns its worker. A null still uses up its
                // index, so thread names can have gaps.
                NTServiceQueueWorker l_Worker = GetQueueWorker();
                if (l_Worker != null) doStartThread(() => doWorkerThread(l_Worker), ServiceName + "_Worker" + l_Index);
            }
            doStartThread(doEnqueueThread, ServiceName + "_Enqueue");
        }

        private void doStartThread(ThreadStart inThreadStart, string inName)
        {
            Thread l_Thread = new Thread(inThreadStart) { IsBackground = true, Name = inName };
            // The thread is added before it starts, so the thread check can never miss a running
            // thread.
            lock (m_Threads) m_Threads.Add(l_Thread);
            l_Thread.Start();
        }

        private void doEnqueueThread()
        {
            while (!StopRequested)
            {
                try
                {
                    CheckEnqueue();
                }
                catch (Exception ex)
                {
                    // An error in CheckEnqueue is logged, and the loop keeps going on its next
                    // round.
                    WriteExceptionMessage(ex);
                }
                WaitStop(CheckEnqueueIntervalMilliseconds);
            }
        }

        private void doWorkerThread(NTServiceQueueWorker inWorker)
        {
            while (!StopRequested)
            {
                NTServiceQueueInstance l_Instance = null;
                lock (m_Queue)
                {
                    // Dequeues under the lock in first-in, first-out order; an empty queue yields
                    // null.
                    if (m_Queue.Count > 0) l_Instance = m_Queue.Dequeue();
                }
                if (l_Instance == null)
                {
                    WaitStop(WorkerThreadIntervalMilliseconds);
                    continue;
                }
                try
                {
                    inWorker.ExecQueue(l_Instance);
                }
                catch (Exception ex)
                {
                    WriteExceptionMessage(ex);
                }
                finally
                {
                    // Cleared under the queue lock even after an exception, so a later Enqueue can
                    // queue the instance again.
                    lock (m_Queue) l_Instance.InQueue = false;
                }
            }
        }

        private void doThreadCheckEvent(object sender, NTServiceThreadCheckEventArgs e)
        {
            lock (m_Threads)
            {
                // A worker that aborts the service runs this check itself: it does not wait for itself.
                foreach (Thread l_Thread in m_Threads)
                {
                    // Threads that have ended are ignored. So is the thread running this check, as
                    // the existing comment explains.
                    if (!l_Thread.IsAlive || l_Thread == Thread.CurrentThread) continue;
                    e.IsAlive = true;
                    e.WaitingThreadCount++;
                    // Keeps the first name set, whether by this loop or by an earlier handler.
                    if (e.WaitingThreadName.Length == 0) e.WaitingThreadName = l_Thread.Name;
                }
            }
            // Called after the base count, so an override can add its own threads to the totals.
            ThreadCheckEvent(sender, e);
        }
    }
}
