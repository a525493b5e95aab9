using System;

namespace lorrevia.com.Bridge.DB
{
    /// ==========================================================================
    /// <summary>
    /// Class SQLNonQueryException : SQLNonQuery実行時の結果が０件の場合発生
    /// .NET の引数では Insert/Update/Delete 等の NonQuery 実行結果有無に対応しない。
    /// DB-Transaction--Execute で実行時に異常終了して再開実行する。
    /// </summary>
    public class SQLNonQueryException : System.ApplicationException
    {
        /// <summary>
        /// Raised when an Insert, Update or Delete affects a row count other than one.
        /// </summary>
        public SQLNonQueryException(string inMessage)
            : base( inMessage)
        {
        }
    }
}
