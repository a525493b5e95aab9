/*
 * Base for endpoint watchers. It holds the owner of the endpoints to check and a slave flag.
 * Writes to EndpointOwner take a named mutex built from the task code and owner code. Subclasses
 * such as WTCHttp take the same mutex while reading the owner's address list, so replacing the
 * owner and reading its addresses do not overlap. GetDNSRecoveryMessageInfo passes the log
 * writer's service, owner code and submodule on for DNS recovery.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;    
using lorrevia.com.UCS.Monitor;
using lorrevia.com.UCS.Resource;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// WTCEndPointBase
    /// </summary>
    public abstract class WTCEndPointBase : WTCBase
    {
        #region properties...
        //====================================================================
        // properties
        //====================================================================
        protected string MutexString
        {
            get
            {
                // Example: task "UCSHttpWatch" with owner "X" gives
                // "lorrevia.com.UCS.Watch.UCSHttpWatch.X". Tasks with a different code or owner
                // therefore never wait on each other.
                return "lorrevia.com.UCS.Watch." + INIWatchTask.TaskCD + "." + this.OwnerCD;
            }
        }

        public EndpointOwner EndpointOwner
        {
            get
            {
                // The getter does not take the mutex. A caller that needs a consistent read takes
                // MutexString itself, as ExecCheck does.
                return m_EndpointOwner;
            }
            set
            {
                using (new WaitMutex(MutexString))
                {
                    m_EndpointOwner = value;
                }
            }
        }

        public bool IsSlave
        {
            get
            {
                return m_IsSlave;
            }
            set
            {
                // A plain field write that takes no mutex.
                m_IsSlave = value;
            }
        }

        #endregion
        #region fields...
        //====================================================================
        // fields
        //====================================================================
        private EndpointOwner m_EndpointOwner;
 
        private bool m_IsSlave;

        #endregion

        #region ctor...
        //====================================================================
        // ctor
        //====================================================================
        public WTCEndPointBase(INIWatchSRV inINIWatchSRV, INIWatchTask inINIWatchTask, NTServiceBase inNTServiceBase, string inResourceName, string inOwnerCD)
            : base(inINIWatchSRV, inINIWatchTask, inNTServiceBase, inResourceName, inOwnerCD)
        {
        }

        #endregion

        #region methods...
        //====================================================================
        // methods
        //====================================================================
        public DNSRecoveryMessageInfo GetDNSRecoveryMessageInfo()
        {
            // Built fresh on each call from the current log writer's values.
            return new DNSRecoveryMessageInfo(LogWriterForWTC.NTServiceBase, LogWriterForWTC.OwnerCD, LogWriterForWTC.SubModule);
        }

        #endregion
    }
}
