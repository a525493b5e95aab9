using System.Data.SqlClient;

namespace lorrevia.com.Bridge.DB
{
    /// ==========================================================================
    /// Class DBReaderSQL
    /// <summary>
    /// DBReaderBase over a SqlDataReader: it always reads the row the SqlDataReader stands on,
    /// so one object serves every row.
    /// </summary>
    public class DBReaderSQL : DBReaderBase
    {
        /// <summary>
        /// Reader of the query
        /// </summary>
        private SqlDataReader m_Reader;

        public DBReaderSQL(SqlDataReader inReader)
        {
            m_Reader = inReader;
        }

        protected override object GetField(string inColumnName)
        {
            return m_Reader[inColumnName];
        }
    }
}
