using System;
using System.Collections.Generic;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Base of every class that holds resources: derived classes register their release methods,
    /// Dispose (or the finalizer) runs them once, newest first.
    /// </summary>
    public abstract class DisposeBase : IDisposable
    {
        private readonly List<ReleaseMethod> m_ReleaseMethods = new List<ReleaseMethod>();
        private bool m_Disposed = false;

        /// <summary>
        /// Registers a method that releases a resource of the derived class.
        /// </summary>
        protected void AddRelease(ReleaseMethod inReleaseMethod)
        {
            lock (m_ReleaseMethods)
            {
                m_ReleaseMethods.Add(inReleaseMethod);
            }
        }

        /// <summary>
        /// Same as AddRelease.
        /// </summary>
        protected void SetRelease(ReleaseMethod inReleaseMethod)
        {
            AddRelease(inReleaseMethod);
        }

        public void Dispose()
        {
            doRelease();
            GC.SuppressFinalize(this);
        }

        ~DisposeBase()
        {
            doRelease();
        }

        private void doRelease()
        {
            ReleaseMethod[] l_ReleaseMethods;
            lock (m_ReleaseMethods)
            {
                if (m_Disposed)
                {
                    return;
                }
                m_Disposed = true;
                l_ReleaseMethods = m_ReleaseMethods.ToArray();
            }
            for (int i = l_ReleaseMethods.Length - 1; i >= 0; i--)
            {
                l_ReleaseMethods[i]();
            }
        }
    }
}
