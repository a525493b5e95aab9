/*
 * Base for SQL Server table row classes. It builds SqlCommand objects on a DBConnectionSQL, reads
 * result rows into row objects through a caller-given factory, runs single-row insert, update and
 * delete statements, and formats C# values as SQL literals. Every command goes through GetCommand,
 * which casts the connection to DBConnectionSQL, applies its ConvertTableName and attaches the
 * open transaction when there is one. Statements are plain text, and values enter them as literals
 * produced by the SetDB helpers. Overloads without a timeout use the connection's CommandTimeout.
 */
using System.Data.SqlClient;
using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.DB
{
    /// ==========================================================================
    /// Class DBTableSQLBase
    /// <summary>
    /// SQLServer用テーブルクラス基底
    /// </summary>
    public class DBTableSQLBase : DBTableBase
    {
        #region Unique Select 規定文字列 *****************************

        /// <summary>
        /// The format arguments are table name, key column and key literal. The literal is inserted
        /// as given, for example SetDBString output such as 'A01'.
        /// </summary>
        protected const string c_UniqueSelect =
            "Select * " +
            "From {0} " +
            "Where {1} = {2}";

        /// <summary>
        /// Inside a transaction, the UPDLOCK hint makes SQL Server hold update locks on the rows
        /// read until the transaction ends, so two callers reading the same key this way wait on
        /// each other.
        /// </summary>
        protected const string c_UniqueSelectLock =
            "Select * " +
            "From {0} with (UPDLOCK) " +
            "Where {1} = {2}";

        #endregion

        #region GetTBL ******

        /// <summary>
        /// データ取得
        /// </summary>
        /// <param name="inSelect">Select文</param>
        /// <param name="inConnection">データベースコネクションオブジェクト</param>
        /// <param name="inNewObjectInterface">テーブル写像オブジェクトデリゲート</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト（秒）</param>
        /// <returns>行オブジェクトの配列</returns>
        protected static DBTableBase[] GetTBL(
            string inSelect,
            DBConnectionBase inConnection,
            DBTableBase.NewObjectDelegate inNewObjectInterface,
            int inCommandTimeout
            )
        {
            // Rows are built one at a time: each Read advances the reader, and the factory builds
            // a row object from a new DBReaderSQL around the current row. An empty result gives an
            // empty array.
            List<DBTableBase> conWorkList = new List<DBTableBase>();

            using (SqlCommand conCommand = GetCommand(inSelect, inConnection, inCommandTimeout))
            {
                using (SqlDataReader conReader = conCommand.ExecuteReader())
                {
                    while (conReader.Read())
                        conWorkList.Add(
                            inNewObjectInterface(new DBReaderSQL(conReader))
                            );
                }
            }

            return conWorkList.ToArray();
        }


        /// <summary>
        /// データ取得
        /// </summary>
        /// <param name="inSelect">Select文</param>
        /// <param name="inConnection">データベースコネクションオブジェクト</param>
        /// <param name="inNewObjectInterface">テーブル写像オブジェクトデリゲート</param>
        /// <returns>行オブジェクトの配列</returns>
        protected static DBTableBase[] GetTBL(
            string inSelect,
            DBConnectionBase inConnection,
            DBTableBase.NewObjectDelegate inNewObjectInterface
            )
        {
            return GetTBL(inSelect, inConnection, inNewObjectInterface, inConnection.CommandTimeout);
        }


        #region SQLServer 独自のコード

        // 場合によっては、GetTBL( 各リードごとに　Select top を連続する関数) で代用可能.

        /// <summary>
        /// データ取得
        /// </summary>
        /// <param name="inSelect">Select文</param>
        /// <param name="inRowNumber">開始行（0オリジン）</param>
        /// <param name="inOffset">取得数</param>
        /// <param name="inConnection">データベースコネクションオブジェクト</param>
        /// <param name="inNewObjectInterface">テーブル写像オブジェクトデリゲート</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト（秒）</param>
        /// <returns>行オブジェクトの配列</returns>
        protected static DBTableBase[] GetTBL(
            string inSelect,
            int inRowNumber,
            int inOffset,
            DBConnectionBase inConnection,
            DBTableBase.NewObjectDelegate inNewObjectInterface,
            int inCommandTimeout
            )
        {
            // The cursor window starts at inRowNumber and stops before inRowNumber + inOffset. An
            // offset below 1 collapses both ends to 0, which leaves a single FETCH ABSOLUTE 0.
            int conFromFetch = inRowNumber;
            int conToFetch = inRowNumber + inOffset;

            if (inOffset < 1)
                conFromFetch = conToFetch = 0;

            // Each FETCH returns its own result set of at most one row. Trace for inRowNumber 5
            // and inOffset 3: conFromFetch is 5 and conToFetch is 8. FETCH ABSOLUTE 5 runs first;
            // then @curRow 6 and 7 each pass the WHILE test for a FETCH NEXT, and at 8 the loop
            // stops, giving three FETCH statements in all. An @@FETCH_STATUS other than 0 ends the
            // loop early.
            string cSQL =
                "DECLARE @curRow int " +
                "DECLARE Select_Cur cursor SCROLL READ_ONLY " +
                "FOR " +
                " {0} " +
                "OPEN Select_Cur " +
                "SET @curRow = {1} " +
                "FETCH ABSOLUTE @curRow FROM Select_Cur " +
                "SET @curRow = @curRow+1 " +
                "WHILE @curRow < {2} " +
                " BEGIN " +
                "    FETCH NEXT FROM Select_Cur " +
                "    SET @curRow = @curRow + 1 " +
                "    IF @@FETCH_STATUS != 0 " +
                "     BREAK " +
                " END " + 
                "CLOSE Select_Cur " +
                "DEALLOCATE Select_Cur "
                ;

            List<DBTableBase> conWorkList = new List<DBTableBase>();

            using (SqlCommand conCommand = GetCommand(string.Format(cSQL, inSelect, conFromFetch, conToFetch),
                                                      inConnection, inCommandTimeout)) {
                using (SqlDataReader conReader = conCommand.ExecuteReader())
                {
                    while (conReader.Read()) {
                        // Read takes the single row of the current result set, and NextResult
                        // moves to the next FETCH. The loop ends when no result set remains or
                        // when a result set has no row.
                        conWorkList.Add(inNewObjectInterface( new DBReaderSQL( conReader)));
                        if( ! conReader.NextResult())
                           break;
                    }
                }
            }

            return conWorkList.ToArray();
        }

        #endregion

        #region SQLServer 独自のコード

        // 場合によっては、GetTBL(　開始行を指示しない　GetTBL) で代用可能.

        /// <summary>
        /// データ取得
        /// </summary>
        /// <param name="inSelect">Select文</param>
        /// <param name="inRowNumber">開始行（0オリジン）</param>
        /// <param name="inOffset">取得数</param>
        /// <param name="inConnection">データベースコネクションオブジェクト</param>
        /// <param name="inNewObjectInterface">テーブル写像オブジェクトデリゲート</param>
        /// <returns>行オブジェクトの配列</returns>
        protected static DBTableBase[] GetTBL(
            string inSelect,
            int inRowNumber,
            int inOffset,
            DBConnectionBase inConnection,
            DBTableBase.NewObjectDelegate inNewObjectInterface
            )
        {
            return GetTBL(inSelect, inRowNumber, inOffset, inConnection, inNewObjectInterface, inConnection.CommandTimeout);
        }
        #endregion

        #endregion

        #region ExecuteQuery *****

        protected static Dictionary<string,string>[] ExecuteQuery(
            string inSelect,
            DBConnectionBase inConnection,
            int inCommandTimeout)
        {
            // Each row becomes a dictionary from column name to the string that
            // DBReaderSQL.GetDBString returns for that column, so callers need no row class.
            List<Dictionary<string,string>> conWorkList = new List<Dictionary<string,string>>();

            using (SqlCommand conCommand = GetCommand(inSelect, inConnection, inCommandTimeout))
            using (SqlDataReader conReader = conCommand.ExecuteReader())
            {
                DBReaderSQL conDBReader = new DBReaderSQL( conReader);
                while (conReader.Read())
                {
                    Dictionary<string,string> conRecord = new Dictionary<string,string>();
                    // Dictionary.Add throws ArgumentException when the query returns two columns
                    // with the same name, for example a join selecting a column that both tables
                    // share.
                    for( int i = 0; i < conReader.FieldCount; i++)
                        conRecord.Add( conReader.GetName( i), conDBReader.GetDBString( conReader.GetName( i)));
                    conWorkList.Add( conRecord);
                }
            }

           return conWorkList.ToArray();
        }

        protected static Dictionary<string,string>[] ExecuteQuery(
            string inSelect,
            DBConnectionBase inConnection)
        {
            return ExecuteQuery( inSelect, inConnection, inConnection.CommandTimeout);
        }

        /// <summary>
        /// コマンド実行
        /// </summary>
        /// <param name="inSQL">DML コマンド</param>
        /// <param name="inConnection">接続対象</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト秒</param>
        /// <returns>実行結果件数</returns>
        public static int ExecuteNonQuery(
            string inSQL,
            DBConnectionBase inConnection,
            int inCommandTimeout)
        {
            // Returns the affected-row count as SqlCommand.ExecuteNonQuery reports it, with no
            // check of its value.
            using (SqlCommand conCommand = GetCommand(inSQL, inConnection, inCommandTimeout))
                return conCommand.ExecuteNonQuery();
        }

        public static int ExecuteNonQuery(
            string inSQL,
            DBConnectionBase inConnection)
        {
            return ExecuteNonQuery( inSQL, inConnection, inConnection.CommandTimeout);
        }

        #endregion

        #region new（前のバージョン"new DBTableMasterSQL()"とのカプセル化）

        protected DBTableSQLBase()
        {
        }

        protected DBTableSQLBase(DBReaderBase inReader)
            : base(inReader)
        {
        }

        #endregion

        #region override

        /// <summary>
        /// 空状態に初期化
        /// </summary>
        protected override void Clear()
        {
            ClearInterface();
        }

        // 通常　引数付きで他のプログラムから呼ばれない弊社フレームワークの束縛を緩くした対策.
        public override int Insert( DBConnectionBase inConnection)
        {
            return Insert( inConnection,  inConnection.CommandTimeout);
        }

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="inConnection">データベースコネクションオブジェクト</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト（秒）</param>
        public override int Insert(DBConnectionBase inConnection, int inCommandTimeout)
        {
            // Without InsertInterface, no statement runs and 0 is returned. Otherwise exactly one
            // affected row is required; a count of 0 or 2 calls RecoverInterface and then throws
            // SQLNonQueryException with the count. The statement has already run by then, so any
            // rows it changed remain unless the surrounding transaction is rolled back.
            if(InsertInterface == null)
                return 0;

            using (SqlCommand conCommand = GetCommand( InsertInterface(),  inConnection, inCommandTimeout))
            {
                int conUpCount = conCommand.ExecuteNonQuery();

                if (conUpCount != 1)
                {
                    // 回復
                    RecoverInterface();

                    throw new SQLNonQueryException("Insert Error : UpCount=" + conUpCount.ToString());
                }

                return conUpCount;
            }
        }

        // 通常　引数付きで他のプログラムから呼ばれない弊社フレームワークの束縛を緩くした対策.
        public override int Update( DBConnectionBase inConnection)
        {
            return Update( inConnection,  inConnection.CommandTimeout);
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="inConnection">データベースコネクションオブジェクト</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト（秒）</param>
        public override int Update(DBConnectionBase inConnection, int inCommandTimeout)
        {
            // Same rule as Insert: a missing UpdateInterface returns 0. An update touching any
            // number of rows other than one, such as a key matching nothing, throws
            // SQLNonQueryException after RecoverInterface.
            if (UpdateInterface == null)
                return 0;

            using (SqlCommand conCommand = GetCommand(UpdateInterface(), inConnection, inCommandTimeout))
            {
                int conUpCount = conCommand.ExecuteNonQuery();
                if (conUpCount != 1)
                {
                    // 回復
                    RecoverInterface();

                    throw new SQLNonQueryException("Update Error : UpCount=" + conUpCount.ToString());
                }

                return conUpCount;
            }
        }

        // 通常　引数付きで他のプログラムから呼ばれない弊社フレームワークの束縛を緩くした対策.
        public override int Delete( DBConnectionBase inConnection)
        {
            return Delete( inConnection,  inConnection.CommandTimeout);
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="inConnection">データベースコネクションオブジェクト</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト（秒）</param>
        public override int Delete(DBConnectionBase inConnection, int inCommandTimeout)
        {
            // Same one-row rule as Insert and Update; deleting a row that is already gone gives a
            // count of 0 and throws.
            if (DeleteInterface == null)
                return 0;

            using (SqlCommand conCommand = GetCommand(DeleteInterface(), inConnection, inCommandTimeout))
            {
                int conUpCount = conCommand.ExecuteNonQuery();
                if (conUpCount != 1)
                {
                    // 回復
                    RecoverInterface();

                    throw new SQLNonQueryException("Delete Error : UpCount=" + conUpCount.ToString());
                }

                return conUpCount;
            }
        }

        #endregion

        #region SQLCommand生成(コマンドタイムアウトなし)

        public static SqlCommand GetCommand(string inSQL, DBConnectionBase inConnection)
        {
            return GetCommand(inSQL, inConnection, inConnection.CommandTimeout);
        }

        #endregion

        #region SQLCommand生成（標準）

        public static SqlCommand GetCommand(string inSQL, DBConnectionBase inConnection, int inCommandTimeout)
        {
            // The cast throws InvalidCastException for any connection that is not a
            // DBConnectionSQL. ConvertTableName is applied before the command is created.
            inSQL = ((DBConnectionSQL)inConnection).ConvertTableName( inSQL);

            DBConnectionSQL conConnection = (DBConnectionSQL)inConnection;

            // While the connection is in a transaction, the command is bound to it, because
            // SqlClient refuses to execute a command without its Transaction on a connection that
            // has a pending local transaction.
            if (inConnection.InTransaction)
                return new SqlCommand(
                            inSQL,
                            conConnection.Connection,
                            conConnection.Transaction) { CommandTimeout = inCommandTimeout };
            else
                return new SqlCommand(
                            inSQL,
                            conConnection.Connection) { CommandTimeout = inCommandTimeout };

        }

        #endregion

        #region db値変換

        // '' に置換を含む
        public static string SetDBString(string inString)
        {
            // Wraps the text in single quotes and doubles each quote inside, so "O'Neil" becomes
            // 'O''Neil'. A null string throws NullReferenceException.
            return "'" + inString.Replace("'", "''") + "'";
        }

        public static string SetDBString_Null(string inString)
        {
            if (inString == null)
                return "NULL";
            else
                return SetDBString(inString);
        }

        public static string SetDBBase64ExtensionString(string inString)
        {
            // The text goes through ConvertMethod.String2Base64Extension before quoting, so the
            // column receives the converted form, not the input.
            return SetDBString(ConvertMethod.String2Base64Extension(inString));
        }

        public static string SetDBBase64ExtensionString_Null(string inString)
        {
            if (inString == null)
                return "NULL";
            else
                return SetDBBase64ExtensionString(inString);
        }

        public static string SetDBBase64ExtensionSortString(string inString)
        {
            return SetDBString(ConvertMethod.String2Base64Extension_UTF8_Sort(inString));
        }

        public static string SetDBBase64ExtensionSortString_Null(string inString)
        {
            if (inString == null)
                return "NULL";
            else
                return SetDBBase64ExtensionSortString(inString);
        }

        public static string SetDBBase64ExtensionString_UNICODE(string inString)
        {
            return SetDBString(ConvertMethod.String2Base64Extension_UNICODE(inString));
        }

        public static string SetDBUTCDateTime(UTCDateTime inUTCDateTime)
        {
            return SetDBString(inUTCDateTime.SaveDateTimeWithMillisec);
        }

        public static string SetDBUTCDateTime_Null(UTCDateTime inUTCDateTime)
        {
            // A value equal to UTCDateTime.InitialDateTime maps to NULL; any other value is quoted
            // as its SaveDateTimeWithMillisec text.
            if (inUTCDateTime.DateTime == UTCDateTime.InitialDateTime.DateTime)
                return "NULL";
            else
                return SetDBUTCDateTime(inUTCDateTime);
        }

        public static string SetDBBinary(byte[] inBinary)
        {
            // Binary values go in as an unquoted 0x-prefixed hex literal built by
            // ConvertMethod.Byte2HexString.
            return "0x" + ConvertMethod.Byte2HexString(inBinary);
        }

        public static string SetDBBoolString(bool inBool)
        {
            if (inBool == true)
                return "1";
            else
                return "0";
        }

        public static string SetDBBoolString_Null(bool inBool)
        {
            // Unlike SetDBBoolString, false maps to NULL, so only true is stored as 1.
            if (inBool == true)
                return "1";
            else
                return "NULL";
        }

        public static string SetDBInt(int inInt)
        {
            return inInt.ToString();
        }

        public static string SetDBLong(long inLong)
        {
            return inLong.ToString();
        }

        public static string SetDBDecimal(decimal inDecimal)
        {
            // SQL takes a point as decimal separator, whatever the thread culture.
            return inDecimal.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string SetDBUint(uint inUint)
        {
            return inUint.ToString();
        }

        public static string SetDBUlong(ulong inUlong)
        {
            return inUlong.ToString();
        }

        public static string SetDBSingle(Single inSingle)
        {
            // Single and Double use the invariant culture like SetDBDecimal, so 1.5 is written as
            // 1.5 even where the thread culture uses a comma.
            return inSingle.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string SetDBDouble(Double inDouble)
        {
            return inDouble.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string LikeSQL_DOS( string inValue)
        {
            // Without * or ?, the value is compared with =, so "50%" gives = '50%' and its percent
            // sign stays literal. Otherwise the existing LIKE special characters are escaped
            // first, and then * becomes % and ? becomes _: "a*b_?" gives like 'a%b[_]_'.
            if((inValue.IndexOf("*") == -1) && (inValue.IndexOf("?") == -1))
                return "= " + SetDBString( inValue);
            else
            {
                string conLike = LikeSQL_Escape( inValue).Replace('*', '%').Replace('?', '_');
                return "like " + SetDBString( conLike);
            }
        }

        public static string LikeSQL_Escape( string inValue)
        {
            // [ is escaped before % and _ so the brackets added for them are not escaped again;
            // "5%_[x" becomes "5[%][_][[]x".
            inValue = inValue.Replace("[","[[]");
            return inValue.Replace("%","[%]").Replace("_","[_]");
        }

        #endregion

    }

}
