using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Named lock. The constructor waits (polling, with a sleep between tries) until the lock is
    /// acquired; Dispose releases it. The thread that holds a name may take it again (nested).
    /// </summary>
    public sealed class WaitMutex : IDisposable
    {
        /// <summary>
        /// Who is excluded by the lock.
        /// </summary>
        public enum MutexRangeCode
        {
            /// <summary>Threads of this process only.</summary>
            Process,
            /// <summary>Every process of the machine (session namespace on Windows).</summary>
            Machine,
            /// <summary>Every process of the machine, Windows "Global\" namespace.</summary>
            Global
        }

        /// <summary>
        /// A lock file held by one thread (Unix, Machine and Global range).
        /// </summary>
        private sealed class LockFile
        {
            public string FilePath;
            public Thread Owner;
            public int Count;
            public FileStream Stream;
        }

        private const int c_LOCK_EX = 2;
        private const int c_LOCK_NB = 4;
        private const int c_LOCK_UN = 8;
        private const int c_EINTR = 4;
        private const int c_EWOULDBLOCK = 11;

        [DllImport("libc", SetLastError = true)]
        private static extern int flock(int inFD, int inOperation);

        [DllImport("libc", SetLastError = true)]
        private static extern int chmod(string inPath, uint inMode);

        /// <summary>Lock files held in this process, by path.</summary>
        private static readonly Dictionary<string, LockFile> s_LockFiles = new Dictionary<string, LockFile>();

        private static readonly int s_ProcessID = System.Diagnostics.Process.GetCurrentProcess().Id;

        private Mutex m_Mutex;
        private LockFile m_LockFile;

        /// <summary>
        /// Machine-wide lock; sleep interval BRGEnvironments.DefaultMutexSleepIntervalMilliSeconds.
        /// </summary>
        public WaitMutex(string inName)
            : this(inName, MutexRangeCode.Machine, BRGEnvironments.DefaultMutexSleepIntervalMilliSeconds)
        {
        }

        /// <summary>
        /// Machine-wide lock with the given sleep interval. Reads no setting, so the loading of
        /// BRGEnvironments itself can use it.
        /// </summary>
        public WaitMutex(string inName, int inSleepIntervalMilliSeconds)
            : this(inName, MutexRangeCode.Machine, inSleepIntervalMilliSeconds)
        {
        }

        /// <summary>
        /// Lock of the given range; sleep interval BRGEnvironments.DefaultMutexSleepIntervalMilliSeconds.
        /// </summary>
        public WaitMutex(string inName, MutexRangeCode inRange)
            : this(inName, inRange, BRGEnvironments.DefaultMutexSleepIntervalMilliSeconds)
        {
        }

        private WaitMutex(string inName, MutexRangeCode inRange, int inSleepIntervalMilliSeconds)
        {
            string l_Name = inName;
            if (inRange == MutexRangeCode.Process)
            {
                l_Name = "lorrevia.com.WaitMutex.Process." + s_ProcessID + "." + inName;
            }
            else if (inRange == MutexRangeCode.Global)
            {
                l_Name = @"Global\" + inName;
            }

            // Mono's named Mutex excludes only the threads of one process, so on Unix a lock
            // across processes is an flock()-ed file.
            if (inRange != MutexRangeCode.Process && Environment.OSVersion.Platform == PlatformID.Unix)
            {
                doLockFile(l_Name, inSleepIntervalMilliSeconds);
                return;
            }

            m_Mutex = new Mutex(false, l_Name);
            while (!doWaitMutex())
            {
                Thread.Sleep(inSleepIntervalMilliSeconds);
            }
        }

        private bool doWaitMutex()
        {
            try
            {
                return m_Mutex.WaitOne(0);
            }
            catch (AbandonedMutexException)
            {
                // The holder ended without releasing: the mutex is ours now.
                return true;
            }
        }

        private void doLockFile(string inName, int inSleepIntervalMilliSeconds)
        {
            string l_FolderPath = Path.Combine(Path.GetTempPath(), "lorrevia.com.WaitMutex");
            if (!Directory.Exists(l_FolderPath))
            {
                Directory.CreateDirectory(l_FolderPath);
                // Like /tmp (01777), so processes of other users can add their lock files.
                chmod(l_FolderPath, 0x3FF);
            }
            // Mutex names may hold any character: a readable part plus a hash of the whole name.
            string l_Hash;
            using (MD5 l_MD5 = MD5.Create())
            {
                l_Hash = BitConverter.ToString(l_MD5.ComputeHash(Encoding.UTF8.GetBytes(inName))).Replace("-", "");
            }
            string l_Readable = Regex.Replace(inName, @"[^A-Za-z0-9._-]", "_");
            if (l_Readable.Length > 100)
            {
                l_Readable = l_Readable.Substring(0, 100);
            }
            string l_FilePath = Path.Combine(l_FolderPath, l_Readable + "." + l_Hash + ".lock");

            lock (s_LockFiles)
            {
                LockFile l_Held;
                if (s_LockFiles.TryGetValue(l_FilePath, out l_Held) && l_Held.Owner == Thread.CurrentThread)
                {
                    l_Held.Count++;
                    m_LockFile = l_Held;
                    return;
                }
            }

            // flock needs no write access, so a file made by another user can be locked too.
            FileStream l_Stream = new FileStream(l_FilePath, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
            int l_FD = (int)l_Stream.SafeFileHandle.DangerousGetHandle();
            // Each FileStream is its own open file, so flock also excludes other threads of this process.
            while (flock(l_FD, c_LOCK_EX | c_LOCK_NB) != 0)
            {
                int l_Error = Marshal.GetLastWin32Error();
                if (l_Error != c_EWOULDBLOCK && l_Error != c_EINTR)
                {
                    l_Stream.Close();
                    throw new IOException("flock failed (errno " + l_Error + ") : " + l_FilePath);
                }
                Thread.Sleep(inSleepIntervalMilliSeconds);
            }

            m_LockFile = new LockFile();
            m_LockFile.FilePath = l_FilePath;
            m_LockFile.Owner = Thread.CurrentThread;
            m_LockFile.Count = 1;
            m_LockFile.Stream = l_Stream;
            lock (s_LockFiles)
            {
                s_LockFiles[l_FilePath] = m_LockFile;
            }
        }

        /// <summary>
        /// Releases the lock (once).
        /// </summary>
        public void Dispose()
        {
            if (m_Mutex != null)
            {
                m_Mutex.ReleaseMutex();
                m_Mutex.Close();
                m_Mutex = null;
            }
            if (m_LockFile != null)
            {
                LockFile l_LockFile = m_LockFile;
                m_LockFile = null;
                lock (s_LockFiles)
                {
                    l_LockFile.Count--;
                    if (l_LockFile.Count > 0)
                    {
                        return;
                    }
                    s_LockFiles.Remove(l_LockFile.FilePath);
                }
                flock((int)l_LockFile.Stream.SafeFileHandle.DangerousGetHandle(), c_LOCK_UN);
                l_LockFile.Stream.Close();
            }
        }
    }
}
