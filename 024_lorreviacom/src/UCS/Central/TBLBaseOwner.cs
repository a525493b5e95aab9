/*
 * Base for per-area (owner) tables: it builds SqlCommand objects on UCSDBConnectOwner connections
 * or UCSDBTransactionOwner transactions and offers ExecuteNonQuery shortcuts, with its own lazily
 * loaded timeouts kept apart from TBLBaseCommon's. When the connection reports IsSharedOwnerDB,
 * the SQL is first passed through SQLQualification so that table names carry the owner code as a
 * prefix. The prefix table for each owner code is built once by GetTableNameQualifications, stored
 * in a static dictionary under a lock on the type, and reused for every later command of that
 * owner.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// 地区単位のテーブル処理基本クラス
    /// </summary>
    public class TBLBaseOwner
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
                if (!s_CommandTimeout.HasValue)
                {
                    // This static is separate from TBLBaseCommon's, though it is loaded from the
                    // same setting; setting one does not change the other.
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
                if (!s_LongUpdateCommandTimeout.HasValue)
                {
                    // Loaded on first read from the long-update setting and cached; the setter
                    // overrides it for all owner tables.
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
        public static SqlCommand GetSQLCommand(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return GetSQLCommand(inSelect, inUCSDBConnectOwner, CommandTimeout);
        }

        /// <summary>
        /// 地区単位のテーブル処理基本のコネクト用SqlCommand
        /// </summary>
        public static SqlCommand GetSQLCommand(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            // Only a database shared by several owners needs qualified names; for any other owner
            // database the SQL runs as written.
            if (inUCSDBConnectOwner.IsSharedOwnerDB)
            {
                // The owner code comes from the same connection object, so each owner's SQL is
                // rewritten with its own prefix.
                inSelect = SQLQualification(inSelect, inUCSDBConnectOwner.OwnerCD);
            }
            return new SqlCommand(inSelect, inUCSDBConnectOwner.SQLConnection) { CommandTimeout = inCommandTimeout };
        }


        /// <summary>
        /// 地区単位のテーブル処理基本のトランザクション用SqlCommand
        /// </summary>
        public static SqlCommand GetSQLCommand(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return GetSQLCommand(inSelect, inUCSDBTransactionOwner, CommandTimeout);
        }

        /// <summary>
        /// 地区単位のテーブル処理基本のトランザクション用SqlCommand
        /// </summary>
        public static SqlCommand GetSQLCommand(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            // Same check as the connection overload, using the transaction's owner settings.
            if (inUCSDBTransactionOwner.IsSharedOwnerDB)
            {
                inSelect = SQLQualification(inSelect, inUCSDBTransactionOwner.OwnerCD);
            }
            return new SqlCommand(inSelect, inUCSDBTransactionOwner.Connection, inUCSDBTransactionOwner.Transaction) { CommandTimeout = inCommandTimeout };
        }


        /// <summary>
        /// SqlCommand.ExecuteNonQuery
        /// </summary>
        public static int ExecuteNonQuery(string inSQL, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            using (SqlCommand cmd = GetSQLCommand(inSQL, inUCSDBConnectOwner, CommandTimeout))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// SqlCommand.ExecuteNonQuery
        /// </summary>
        public static int ExecuteNonQuery(string inSQL, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand(inSQL, inUCSDBConnectOwner, inCommandTimeout))
            {
                return cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// SqlCommand.ExecuteNonQuery
        /// </summary>
        public static int ExecuteNonQuery(string inSQL, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            using (SqlCommand cmd = GetSQLCommand(inSQL, inUCSDBTransactionOwner, CommandTimeout))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// SqlCommand.ExecuteNonQuery
        /// </summary>
        public static int ExecuteNonQuery(string inSQL, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            using (SqlCommand cmd = GetSQLCommand(inSQL, inUCSDBTransactionOwner, inCommandTimeout))
            {
                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Keyed by owner code; each value is the 52-pair table from GetTableNameQualifications.
        /// Entries are added here and never removed, and every read and write happens while the
        /// lock on typeof(TBLBaseOwner) is held.
        /// </summary>
        private static Dictionary<string, string[][]> s_TableNameQualificationDictionary = new Dictionary<string, string[][]>();

        /// <summary>
        /// Returns the SQL as produced by DBConnectionSQLOwner.ConvertSQL_TableNames from the
        /// owner's mapping; the mapping is built only on the first call for each owner code.
        /// </summary>
        public static string SQLQualification(string inSQL, string inOwnerCD)
        {
            string[][] mapping;
            // The lookup is done under the same lock as the insert. A missing entry goes on to the build path.
            lock (typeof(TBLBaseOwner))
            if (s_TableNameQualificationDictionary.ContainsKey(inOwnerCD))
            {
                mapping = s_TableNameQualificationDictionary[inOwnerCD];
            }
            else
            {
                // The lock is still held here; Monitor locks are reentrant, so the nested lock in
                // CheckTableNameQualifications does not block this thread.
                mapping = CheckTableNameQualifications(inOwnerCD);
            }

            // The conversion runs after the lock is released, using the cached arrays.
            return DBConnectionSQLOwner.ConvertSQL_TableNames(inSQL, mapping);
        }

        /// <summary>
        /// Checks the dictionary again under the lock before adding, so Dictionary.Add never meets
        /// a duplicate key, which would throw ArgumentException.
        /// </summary>
        private static string[][] CheckTableNameQualifications(string inOwnerCD)
        {
            lock (typeof(TBLBaseOwner))
            {
                if (s_TableNameQualificationDictionary.ContainsKey(inOwnerCD))
                {
                    // 既存の場合
                    return s_TableNameQualificationDictionary[inOwnerCD];
                }

                string[][] mapping = GetTableNameQualifications(inOwnerCD);
                s_TableNameQualificationDictionary.Add(inOwnerCD, mapping);
                return mapping;
            }
        }
        /// <summary>
        /// Builds 52 pairs of {base table name, OwnerCD + "_" + base name}; the array size and the
        /// indexes must stay in step when a table is added, since any unfilled slot stays null.
        /// </summary>
        private static string[][] GetTableNameQualifications(string inOwnerCD)
        {
            string[][] mapping = new string[52][];

            // Example for OwnerCD "X1": this slot becomes {"A01T", "X1_A01T"}.
            mapping[0] = new string[] { "A01T", inOwnerCD + "_A01T" };
            mapping[1] = new string[] { "A03T", inOwnerCD + "_A03T" };
            mapping[2] = new string[] { "A11T", inOwnerCD + "_A11T" };
            mapping[3] = new string[] { "A21T", inOwnerCD + "_A21T" };
            mapping[4] = new string[] { "A22T", inOwnerCD + "_A22T" };
            mapping[5] = new string[] { "A31T", inOwnerCD + "_A31T" };
            mapping[6] = new string[] { "A99T", inOwnerCD + "_A99T" };
            mapping[7] = new string[] { "B01T", inOwnerCD + "_B01T" };
            mapping[8] = new string[] { "B02T", inOwnerCD + "_B02T" };
            mapping[9] = new string[] { "B03T", inOwnerCD + "_B03T" };
            mapping[10] = new string[] { "B04T", inOwnerCD + "_B04T" };
            mapping[11] = new string[] { "C01T", inOwnerCD + "_C01T" };
            mapping[12] = new string[] { "C02T", inOwnerCD + "_C02T" };
            mapping[13] = new string[] { "C11T", inOwnerCD + "_C11T" };
            mapping[14] = new string[] { "C12T", inOwnerCD + "_C12T" };
            mapping[15] = new string[] { "C13T", inOwnerCD + "_C13T" };
            mapping[16] = new string[] { "C21T", inOwnerCD + "_C21T" };
            mapping[17] = new string[] { "C22T", inOwnerCD + "_C22T" };
            mapping[18] = new string[] { "C31T", inOwnerCD + "_C31T" };
            mapping[19] = new string[] { "C99T", inOwnerCD + "_C99T" };
            mapping[20] = new string[] { "D01T", inOwnerCD + "_D01T" };
            mapping[21] = new string[] { "D02T", inOwnerCD + "_D02T" };
            mapping[22] = new string[] { "E01T", inOwnerCD + "_E01T" };
            mapping[23] = new string[] { "E02T", inOwnerCD + "_E02T" };
            mapping[24] = new string[] { "E03T", inOwnerCD + "_E03T" };
            mapping[25] = new string[] { "E04T", inOwnerCD + "_E04T" };
            mapping[26] = new string[] { "J01T", inOwnerCD + "_J01T" };
            mapping[27] = new string[] { "J11T", inOwnerCD + "_J11T" };
            mapping[28] = new string[] { "J13T", inOwnerCD + "_J13T" };
            mapping[29] = new string[] { "J97T", inOwnerCD + "_J97T" };
            mapping[30] = new string[] { "J98T", inOwnerCD + "_J98T" };
            mapping[31] = new string[] { "J99T", inOwnerCD + "_J99T" };
            mapping[32] = new string[] { "K01T", inOwnerCD + "_K01T" };
            mapping[33] = new string[] { "S21T", inOwnerCD + "_S21T" };
            mapping[34] = new string[] { "S33T", inOwnerCD + "_S33T" };
            mapping[35] = new string[] { "V01T", inOwnerCD + "_V01T" };
            mapping[36] = new string[] { "Q01T", inOwnerCD + "_Q01T" };
            mapping[37] = new string[] { "Q02T", inOwnerCD + "_Q02T" };
            mapping[38] = new string[] { "Q03T", inOwnerCD + "_Q03T" };
            mapping[39] = new string[] { "Q04T", inOwnerCD + "_Q04T" };
            mapping[40] = new string[] { "Q05T", inOwnerCD + "_Q05T" };
            mapping[41] = new string[] { "Q11T", inOwnerCD + "_Q11T" };
            mapping[42] = new string[] { "Q12T", inOwnerCD + "_Q12T" };
            mapping[43] = new string[] { "Q13T", inOwnerCD + "_Q13T" };
            mapping[44] = new string[] { "Q14T", inOwnerCD + "_Q14T" };
            mapping[45] = new string[] { "Q17T", inOwnerCD + "_Q17T" };
            mapping[46] = new string[] { "Q18T", inOwnerCD + "_Q18T" };
            mapping[47] = new string[] { "Q19T", inOwnerCD + "_Q19T" };
            mapping[48] = new string[] { "Q21T", inOwnerCD + "_Q21T" };
            mapping[49] = new string[] { "Q22T", inOwnerCD + "_Q22T" };
            mapping[50] = new string[] { "Q31T", inOwnerCD + "_Q31T" };
            // Index 51 is the last slot of the length-52 array.
            mapping[51] = new string[] { "Q99T", inOwnerCD + "_Q99T" };

            // The same array object is stored in the dictionary and handed to every later caller
            // for this owner.
            return mapping;
        }
    }
}
