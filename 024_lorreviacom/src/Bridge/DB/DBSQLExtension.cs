/*
 * Exposes the SQL value conversions as extension methods. The SetDB* methods extend a value and
 * forward to DBTableSQLBase to produce its SQL text. The GetDB* methods extend the object a reader
 * indexer returns and forward to DBSQLControl. No conversion logic lives here, so changing a
 * format means changing those two classes.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
    /// ==========================================================================
    /// Class DBSQLExtension
    /// <summary>
    /// The DBSQLControl conversions as extension methods: value.SetDBString() for SQL text,
    /// reader["column"].GetDBString() for a column value.
    /// </summary>
    public static class DBSQLExtension
    {
        #region SetDB

        public static string SetDBString(this string inString)
        {
            return DBTableSQLBase.SetDBString(inString);
        }

        public static string SetDBInt(this int inInt)
        {
            return DBTableSQLBase.SetDBInt(inInt);
        }

        public static string SetDBBoolString(this bool inBool)
        {
            return DBTableSQLBase.SetDBBoolString(inBool);
        }

        public static string SetDBUTCDateTime(this UTCDateTime inUTCDateTime)
        {
            return DBTableSQLBase.SetDBUTCDateTime(inUTCDateTime);
        }

        public static string SetDBBase64ExtensionString_Null(this string inString)
        {
            return DBTableSQLBase.SetDBBase64ExtensionString_Null(inString);
        }

        #endregion

        #region GetDB

        /// <summary>
        /// Because it extends object, it applies to any value; a NULL column (DBNull.Value) gives
        /// an empty string.
        /// </summary>
        public static string GetDBString(this object inField)
        {
            return DBSQLControl.GetDBString(inField);
        }

        /// <summary>
        /// A NULL column throws, since DBSQLControl.GetDBInt converts without a NULL check.
        /// </summary>
        public static int GetDBInt(this object inField)
        {
            return DBSQLControl.GetDBInt(inField);
        }

        public static bool GetDBBoolString(this object inField)
        {
            return DBSQLControl.GetDBBoolString(inField);
        }

        /// <summary>
        /// A NULL column gives UTCDateTime.InitialDateTime rather than null.
        /// </summary>
        public static UTCDateTime GetDBUTCDateTime(this object inField)
        {
            return DBSQLControl.GetDBUTCDateTime(inField);
        }

        /// <summary>
        /// A NULL column gives inDefaultValue without any decoding.
        /// </summary>
        public static string GetDBBase64ExtensionString_Null(this object inField, string inDefaultValue)
        {
            return DBSQLControl.GetDBBase64ExtensionString_Null(inField, inDefaultValue);
        }

        #endregion
    }
}
