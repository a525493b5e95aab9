using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
    /// ==========================================================================
    /// Class DBConnectionBase
    /// <summary>
    /// Base of a database connection: command timeout and the state of the one local
    /// transaction a connection may carry. Disposing the connection runs the releases its
    /// subclass registered (DBConnectionSQL rolls back an unfinished transaction there).
    /// </summary>
    public abstract class DBConnectionBase : DisposeBase
    {
        /// <summary>
        /// Command timeout (seconds); null until set or first read
        /// </summary>
        private int? m_CommandTimeout = null;

        /// <summary>
        /// Command timeout (seconds) of the commands run on this connection. Until a subclass
        /// sets it, it is the CommandTimeoutSeconds of the common DB settings.
        /// </summary>
        public int CommandTimeout
        {
            get
            {
                if (!m_CommandTimeout.HasValue)
                    m_CommandTimeout = INICommonDB_AccessInfo.INICommonDB.CommandTimeoutSeconds;
                return m_CommandTimeout.Value;
            }
            set
            {
                m_CommandTimeout = value;
            }
        }

        /// <summary>
        /// True between BeginTransaction and CommitTransaction/RollbackTransaction
        /// </summary>
        public bool InTransaction
        {
            get;
            protected set;
        }

        /// <summary>
        /// The transaction was committed
        /// </summary>
        protected bool IsCommitedTransaction
        {
            get;
            set;
        }

        /// <summary>
        /// The transaction was rolled back
        /// </summary>
        protected bool IsRollBackedTransaction
        {
            get;
            set;
        }

        /// <summary>
        /// Begins a transaction
        /// </summary>
        public abstract void BeginTransaction();

        /// <summary>
        /// Commits the transaction
        /// </summary>
        public abstract void CommitTransaction();

        /// <summary>
        /// Rolls back the transaction
        /// </summary>
        public abstract void RollbackTransaction();
    }
}
