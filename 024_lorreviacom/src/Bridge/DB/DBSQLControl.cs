using System;
using System.Globalization;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
    /// ==========================================================================
    /// Class DBSQLControl
    /// <summary>
    /// Conversions of the column values a SqlDataReader returns (GetDB*) and of the values
    /// written into SQL text (SetDB*, the same as DBTableSQLBase). NULL is DBNull.Value;
    /// dates are 17-character UTC strings (yyyyMMddHHmmssfff), flags are 1/0.
    /// </summary>
    public static class DBSQLControl
    {
        #region GetDB

        /// <summary>
        /// True when the column is NULL
        /// </summary>
        private static bool IsNull(object inField)
        {
            return (inField == null) || (inField is DBNull);
        }

        /// <summary>
        /// Column as string; NULL gives "". Numeric columns give their invariant text.
        /// </summary>
        public static string GetDBString(object inField)
        {
            if (IsNull(inField))
                return string.Empty;
            return Convert.ToString(inField, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Column as string; NULL gives inDefaultValue
        /// </summary>
        public static string GetDBString_Null(object inField, string inDefaultValue)
        {
            if (IsNull(inField))
                return inDefaultValue;
            return GetDBString(inField);
        }

        public static int GetDBInt(object inField)
        {
            return Convert.ToInt32(inField, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Column as int; NULL gives inDefaultValue
        /// </summary>
        public static int GetDBInt_Null(object inField, int inDefaultValue)
        {
            if (IsNull(inField))
                return inDefaultValue;
            return GetDBInt(inField);
        }

        public static long GetDBLong(object inField)
        {
            return Convert.ToInt64(inField, CultureInfo.InvariantCulture);
        }

        public static decimal GetDBDecimal(object inField)
        {
            return Convert.ToDecimal(inField, CultureInfo.InvariantCulture);
        }

        public static uint GetDBUint(object inField)
        {
            return Convert.ToUInt32(inField, CultureInfo.InvariantCulture);
        }

        public static ulong GetDBUlong(object inField)
        {
            return Convert.ToUInt64(inField, CultureInfo.InvariantCulture);
        }

        public static float GetDBSingle(object inField)
        {
            return Convert.ToSingle(inField, CultureInfo.InvariantCulture);
        }

        public static double GetDBDouble(object inField)
        {
            return Convert.ToDouble(inField, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Flag column written by SetDBBoolString: true for 1 (text or number) or a bit true;
        /// NULL and every other value give false.
        /// </summary>
        public static bool GetDBBoolString(object inField)
        {
            if (inField is bool)
                return (bool)inField;
            return GetDBString(inField).Trim() == "1";
        }

        /// <summary>
        /// Flag column; NULL gives inDefaultValue
        /// </summary>
        public static bool GetDBBoolString_Null(object inField, bool inDefaultValue)
        {
            if (IsNull(inField))
                return inDefaultValue;
            return GetDBBoolString(inField);
        }

        /// <summary>
        /// Date column (UTC text); NULL gives UTCDateTime.InitialDateTime, the value
        /// SetDBUTCDateTime_Null writes as NULL.
        /// </summary>
        public static UTCDateTime GetDBUTCDateTime(object inField)
        {
            if (IsNull(inField))
                return UTCDateTime.InitialDateTime;
            return new UTCDateTime(GetDBString(inField));
        }

        /// <summary>
        /// Date column; NULL gives null
        /// </summary>
        public static UTCDateTime GetDBUTCDateTime_Null(object inField)
        {
            if (IsNull(inField))
                return null;
            return new UTCDateTime(GetDBString(inField));
        }

        /// <summary>
        /// Date column; NULL gives the date of inDefaultString
        /// </summary>
        public static UTCDateTime GetDBUTCDateTime_Null(object inField, string inDefaultString)
        {
            if (IsNull(inField))
                return new UTCDateTime(inDefaultString);
            return new UTCDateTime(GetDBString(inField));
        }

        /// <summary>
        /// Text column written by SetDBBase64Extension*String, decoded
        /// </summary>
        public static string GetDBBase64ExtensionString(object inField)
        {
            return ConvertMethod.Base64Extension2String(GetDBString(inField));
        }

        /// <summary>
        /// Text column written by SetDBBase64Extension*String; NULL gives inDefaultValue
        /// </summary>
        public static string GetDBBase64ExtensionString_Null(object inField, string inDefaultValue)
        {
            if (IsNull(inField))
                return inDefaultValue;
            return GetDBBase64ExtensionString(inField);
        }

        /// <summary>
        /// Binary column; NULL gives an empty array
        /// </summary>
        public static byte[] GetDBBinary(object inField)
        {
            if (IsNull(inField))
                return new byte[0];
            return (byte[])inField;
        }

        #endregion

        #region SetDB

        public static string SetDBString(string inString)
        {
            return DBTableSQLBase.SetDBString(inString);
        }

        public static string SetDBInt(int inInt)
        {
            return DBTableSQLBase.SetDBInt(inInt);
        }

        public static string SetDBBoolString(bool inBool)
        {
            return DBTableSQLBase.SetDBBoolString(inBool);
        }

        public static string SetDBUTCDateTime(UTCDateTime inUTCDateTime)
        {
            return DBTableSQLBase.SetDBUTCDateTime(inUTCDateTime);
        }

        public static string SetDBBase64ExtensionString(string inString)
        {
            return DBTableSQLBase.SetDBBase64ExtensionString(inString);
        }

        #endregion
    }
}
