/*
 * Gives row objects typed reads of the current row. Each public getter fetches the raw column
 * value through the abstract GetField, which a subclass such as DBReaderSQL implements. It then
 * passes that value to the DBSQLControl converter of the same name, so NULL handling and format
 * rules are kept in one place.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
    /// ==========================================================================
    /// Class DBReaderBase
    /// <summary>
    /// Reads the columns of the current row of a query, converted by DBSQLControl.
    /// </summary>
    public abstract class DBReaderBase
    {
        /// <summary>
        /// Value of a column of the current row (DBNull.Value for a NULL)
        /// </summary>
        /// <param name="inColumnName">column name</param>
        protected abstract object GetField(string inColumnName);

        /// <summary>
        /// A NULL column gives an empty string, and a number comes back as invariant-culture text,
        /// so 12.5 gives "12.5".
        /// </summary>
        public string GetDBString(string inColumnName)
        {
            return DBSQLControl.GetDBString(GetField(inColumnName));
        }

        public string GetDBString_Null(string inColumnName, string inDefaultValue)
        {
            return DBSQLControl.GetDBString_Null(GetField(inColumnName), inDefaultValue);
        }

        /// <summary>
        /// There is no NULL check on this path, so a NULL column makes Convert.ToInt32 throw
        /// instead of giving a default.
        /// </summary>
        public int GetDBInt(string inColumnName)
        {
            return DBSQLControl.GetDBInt(GetField(inColumnName));
        }

        public UTCDateTime GetDBUTCDateTime(string inColumnName)
        {
            return DBSQLControl.GetDBUTCDateTime(GetField(inColumnName));
        }

        public string GetDBBase64ExtensionString(string inColumnName)
        {
            return DBSQLControl.GetDBBase64ExtensionString(GetField(inColumnName));
        }

        public string GetDBBase64ExtensionString_Null(string inColumnName, string inDefaultValue)
        {
            return DBSQLControl.GetDBBase64ExtensionString_Null(GetField(inColumnName), inDefaultValue);
        }

        public byte[] GetDBBinary(string inColumnName)
        {
            return DBSQLControl.GetDBBinary(GetField(inColumnName));
        }

        /// <summary>
        /// True only for 1, as text or number, or for a true bit; NULL and every other value give
        /// false.
        /// </summary>
        public bool GetDBBoolString(string inColumnName)
        {
            return DBSQLControl.GetDBBoolString(GetField(inColumnName));
        }

        public bool GetDBBoolString_Null(string inColumnName, bool inDefaultValue)
        {
            return DBSQLControl.GetDBBoolString_Null(GetField(inColumnName), inDefaultValue);
        }
    }
}
