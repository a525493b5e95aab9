namespace lorrevia.com.Bridge.DB
{
    /// ==========================================================================
    /// Class DBTableSQL
    /// <summary>
    /// Table class for SQL Server under its former name: the generated row classes
    /// (TBLxxx_Base) derive from it.
    /// </summary>
    public class DBTableSQL : DBTableSQLBase
    {
        protected DBTableSQL()
        {
        }

        protected DBTableSQL(DBReaderBase inReader)
            : base(inReader)
        {
        }
    }
}
