namespace lorrevia.com.Bridge.DB
{
    /// ==========================================================================
    /// Class DBTableBase
    /// <summary>
    /// Base of a row object. The row class hands over the methods that build its Insert,
    /// Update and Delete statements and the methods that clear and recover its values
    /// (SetInterface); the database-specific subclass (DBTableSQLBase) runs them.
    /// </summary>
    public abstract class DBTableBase
    {
        #region delegates

        /// <summary>
        /// Builds one SQL statement (Insert, Update or Delete) of the row
        /// </summary>
        public delegate string DBCallBackDelegate();

        /// <summary>
        /// Clears the values of the row
        /// </summary>
        public delegate void ClearCallBackDelegate();

        /// <summary>
        /// Restores the values the row had before the last statement was built
        /// </summary>
        public delegate void RecoverCallBackDelegate();

        /// <summary>
        /// Creates a row object from the current row of a reader
        /// </summary>
        public delegate DBTableBase NewObjectDelegate(DBReaderBase inReader);

        #endregion

        private DBCallBackDelegate m_InsertInterface;
        private DBCallBackDelegate m_UpdateInterface;
        private DBCallBackDelegate m_DeleteInterface;
        private ClearCallBackDelegate m_ClearInterface;
        private RecoverCallBackDelegate m_RecoverInterface;

        #region new

        protected DBTableBase()
        {
        }

        /// <summary>
        /// Constructor of a row read from the database; the row class reads the values itself
        /// after SetInterface.
        /// </summary>
        protected DBTableBase(DBReaderBase inReader)
        {
        }

        #endregion

        /// <summary>
        /// Registers the methods of the row class
        /// </summary>
        /// <param name="inInsertInterface">builds the Insert statement</param>
        /// <param name="inUpdateInterface">builds the Update statement</param>
        /// <param name="inDeleteInterface">builds the Delete statement</param>
        /// <param name="inClearInterface">clears the values</param>
        /// <param name="inRecoverInterface">restores the values after a failed statement</param>
        protected void SetInterface(
            DBCallBackDelegate inInsertInterface,
            DBCallBackDelegate inUpdateInterface,
            DBCallBackDelegate inDeleteInterface,
            ClearCallBackDelegate inClearInterface,
            RecoverCallBackDelegate inRecoverInterface)
        {
            m_InsertInterface = inInsertInterface;
            m_UpdateInterface = inUpdateInterface;
            m_DeleteInterface = inDeleteInterface;
            m_ClearInterface = inClearInterface;
            m_RecoverInterface = inRecoverInterface;
        }

        #region interfaces

        protected DBCallBackDelegate InsertInterface
        {
            get { return m_InsertInterface; }
        }

        protected DBCallBackDelegate UpdateInterface
        {
            get { return m_UpdateInterface; }
        }

        protected DBCallBackDelegate DeleteInterface
        {
            get { return m_DeleteInterface; }
        }

        protected ClearCallBackDelegate ClearInterface
        {
            get { return m_ClearInterface; }
        }

        protected RecoverCallBackDelegate RecoverInterface
        {
            get { return m_RecoverInterface; }
        }

        #endregion

        #region abstract

        /// <summary>
        /// Clears the row to its empty state
        /// </summary>
        protected abstract void Clear();

        public abstract int Insert(DBConnectionBase inConnection);

        public abstract int Insert(DBConnectionBase inConnection, int inCommandTimeout);

        public abstract int Update(DBConnectionBase inConnection);

        public abstract int Update(DBConnectionBase inConnection, int inCommandTimeout);

        public abstract int Delete(DBConnectionBase inConnection);

        public abstract int Delete(DBConnectionBase inConnection, int inCommandTimeout);

        #endregion
    }
}
