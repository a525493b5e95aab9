/*
 * Base for central tables shared by all areas: it supplies SqlCommand objects for a plain
 * UCSDBConnectCommon connection or a UCSDBTransactionCommon transaction, plus ExecuteNonQuery
 * shortcuts that create, run and dispose such a command. Commands without an explicit timeout take
 * CommandTimeout, which is read from UCSDBConnectCommon.INICentralENV_AccessInfo on first use and
 * cached in a static field shared by all derived classes. Its setter replaces the value for the
 * whole process, and the SQL text is passed through unchanged.
 */
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// Centralで、全地区共通単位のテーブル処理基本クラス
    /// </summary>
    public class TBLBaseCommon
    {

        /// <summary>
        /// コマンドタイムアウト
        /// </summary>
        private static int? s_CommandTimeout = null;
        /// <summary>
        /// コマンドタイムアウト
        /// </summary>
        public static int CommandTimeout
        {
            get
            {
                // Loaded on first read only; once cached, later changes in the configuration
                // source are not seen, though the setter can override the value at any time.
                if (!s_CommandTimeout.HasValue)
                {
                    s_CommandTimeout = UCSDBConnectCommon.INICentralENV_AccessInfo.CommandTimeoutSeconds;
                }
                return s_CommandTimeout.Value;
            }
            set
            {
                s_CommandTimeout = value;
            }
        }

        /// <summary>
        /// ロングアップデート用コマンドタイムアウト
        /// </summary>
        private static int? s_LongUpdateCommandTimeout = null;
        /// <summary>
        /// ロングアップデート用コマンドタイムアウト
        /// </summary>
        public static int LongUpdateCommandTimeout
        {
            get
            {
                // Same lazy load as CommandTimeout, from the long-update setting; these helpers
                // never apply it on their own, so callers pass it explicitly as inCommandTimeout.
                if (!s_LongUpdateCommandTimeout.HasValue)
                {
                    s_LongUpdateCommandTimeout = UCSDBConnectCommon.INICentralENV_AccessInfo.LongUpdateCommandTimeoutSeconds;
                }
                return s_LongUpdateCommandTimeout.Value;
            }
            set
            {
                s_LongUpdateCommandTimeout = value;
            }
        }


        /// <summary>
        /// 地区単位のテーブル処理基本のコネクト用SqlCommand
        /// </summary>
        public static SqlCommand GetSQLCommand(string inSelect, UCSDBConnectCommon inUCSDBConnectCommon)
        {
            return GetSQLCommand(inSelect, inUCSDBConnectCommon, CommandTimeout);
        }

        /// <summary>
        /// 地区単位のテーブル処理基本のコネクト用SqlCommand
        /// </summary>
        public static SqlCommand GetSQLCommand(string inSelect, UCSDBConnectCommon inUCSDBConnectCommon, int inCommandTimeout)
        {
            // SqlCommand.CommandTimeout is in seconds, and 0 means no limit in SqlClient.
            return new SqlCommand(inSelect, inUCSDBConnectCommon.SQLConnection) { CommandTimeout = inCommandTimeout };
        }

        /// <summary>
        /// 地区単位のテーブル処理基本のトランザクション用SqlCommand
        /// </summary>
        public static SqlCommand GetSQLCommand(string inSelect, UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            return GetSQLCommand(inSelect, inUCSDBTransactionCommon, CommandTimeout);
        }

        /// <summary>
        /// 地区単位のテーブル処理基本のトランザクション用SqlCommand
        /// </summary>
        public static SqlCommand GetSQLCommand(string inSelect, UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout)
        {
            // The command must carry the transaction: SqlClient rejects a command on a connection
            // that has an open local transaction unless its Transaction property is set.
            return new SqlCommand(inSelect, inUCSDBTransactionCommon.Connection, inUCSDBTransactionCommon.Transaction) { CommandTimeout = inCommandTimeout };
        }


        /// <summary>
        /// SqlCommand.ExecuteNonQuery
        /// </summary>
        public static int ExecuteNonQuery(string inSQL, UCSDBConnectCommon inUCSDBConnectCommon)
        {
            using (SqlCommand cmd = GetSQLCommand(inSQL, inUCSDBConnectCommon, CommandTimeout))
            {
                // Returns the affected row count; the using block disposes the command after the
                // call.
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// SqlCommand.ExecuteNonQuery
        /// </summary>
        public static int ExecuteNonQuery(string inSQL, UCSDBConnectCommon inUCSDBConnectCommon, int inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand(inSQL, inUCSDBConnectCommon, inCommandTimeout))
            {
                return cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// SqlCommand.ExecuteNonQuery
        /// </summary>
        public static int ExecuteNonQuery(string inSQL, UCSDBTransactionCommon inUCSDBTransactionCommon)
        {
            // Runs inside the caller's transaction, so the change is committed or rolled back with
            // it.
            using (SqlCommand cmd = GetSQLCommand(inSQL, inUCSDBTransactionCommon, CommandTimeout))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// SqlCommand.ExecuteNonQuery
        /// </summary>
        public static int ExecuteNonQuery(string inSQL, UCSDBTransactionCommon inUCSDBTransactionCommon, int inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand(inSQL, inUCSDBTransactionCommon, inCommandTimeout))
            {
                return cmd.ExecuteNonQuery();
            }
        }

    }
}
