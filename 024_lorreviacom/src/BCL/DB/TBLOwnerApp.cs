/*
 * Provides typed access to U02T rows keyed by U02000, building on TBLOwnerApp_Base for the row
 * fields and SQL. Every getter sends its SELECT to GetTBL with Creator so that rows are built as
 * TBLOwnerApp. List getters then cast all rows into an array, while key lookups return the single
 * row or null. The WithLock lookups use the locking select form and require an open transaction on
 * the connection.
 */
using lorrevia.com.Bridge.DB;
using System.Collections.Generic;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// オーナーアプリ情報を管理するテーブルクラスです。
    /// ユーザコードはこのファイルに記述してください。
    /// </summary>
    public class TBLOwnerApp : TBLOwnerApp_Base
    {
        /// <summary>
        /// TBLOwnerAppクラスのコンストラクタです。
        /// </summary>
        public TBLOwnerApp()
        {
        }

        /// <summary>
        /// TBLOwnerAppクラスのコンストラクタです。
        /// </summary>
        /// <param name="inReader">SELECTで取得した結果のDataReaderです。</param>
        public TBLOwnerApp(DBReaderBase inReader) : base(inReader)
        {
        }

        /// <summary>
        /// TBLOwnerAppクラスのコンストラクタです。
        /// </summary>
        /// <param name="inEncodedObject">文字列化されたインスタンス。</param>
        public TBLOwnerApp(string inEncodedObject) : base(inEncodedObject)
        {
        }

        /// <summary>
        /// SELECT文で検索し、結果を配列で返します。
        /// </summary>
        /// <param name="inSelect">SELECT文</param>
        /// <param name="inConnection">DBConnectionBase</param>
        /// <returns>検索結果</returns>
        public static TBLOwnerApp[] GetTBLOwnerApps(string inSelect, DBConnectionBase inConnection)
        {
            // Rows come back in GetTBL's order. doGetTBLOwnerApps only casts them, giving an empty
            // array when no rows return.
            return doGetTBLOwnerApps(GetTBL(inSelect, inConnection, new DBTableBase.NewObjectDelegate(Creator)));
        }

        /// <summary>
        /// SELECT文で検索し、結果を配列で返します。（タイムアウト指定）
        /// </summary>
        /// <param name="inSelect">SELECT文</param>
        /// <param name="inConnection">DBConnectionBase</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        /// <returns>検索結果</returns>
        public static TBLOwnerApp[] GetTBLOwnerApps(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
        {
            // Same as the overload above, with the command timeout passed on to GetTBL.
            return doGetTBLOwnerApps(GetTBL(inSelect, inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
        }

        /// <summary>
        /// 主キーで検索します。
        /// </summary>
        /// <param name="inPrimaryKey">主キー</param>
        /// <param name="inConnection">DBConnectionBase</param>
        /// <returns>検索結果（該当なしはnull）</returns>
        public static TBLOwnerApp GetTBLOwnerApp(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // Fills c_UniqueSelect with table U02T, key column U02000 and the key quoted by
            // SetDBString.
            string selectSQL = string.Format(c_UniqueSelect, "U02T", "U02000", SetDBString(inPrimaryKey));
            return doGetTBLOwnerApp(GetTBL(selectSQL, inConnection, new DBTableBase.NewObjectDelegate(Creator)));
        }

        /// <summary>
        /// 主キーで検索します。（タイムアウト指定）
        /// </summary>
        /// <param name="inPrimaryKey">主キー</param>
        /// <param name="inConnection">DBConnectionBase</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        /// <returns>検索結果（該当なしはnull）</returns>
        public static TBLOwnerApp GetTBLOwnerApp(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            string selectSQL = string.Format(c_UniqueSelect, "U02T", "U02000", SetDBString(inPrimaryKey));
            return doGetTBLOwnerApp(GetTBL(selectSQL, inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
        }

        /// <summary>
        /// 主キーで行ロックして検索します。トランザクション中である必要があります。
        /// </summary>
        /// <param name="inPrimaryKey">主キー</param>
        /// <param name="inConnection">DBConnectionBase</param>
        /// <returns>検索結果（該当なしはnull）</returns>
        public static TBLOwnerApp GetTBLOwnerAppWithLock(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // Throws DBUserException before any query when the connection is not in a transaction,
            // because the locking lookup needs one.
            if (!inConnection.InTransaction) throw new DBUserException("Transaction Error");
            // c_UniqueSelectLock is the locking form of the same key lookup, filled with the same
            // table, column and key.
            string selectSQL = string.Format(c_UniqueSelectLock, "U02T", "U02000", SetDBString(inPrimaryKey));
            return doGetTBLOwnerApp(GetTBL(selectSQL, inConnection, new DBTableBase.NewObjectDelegate(Creator)));
        }

        /// <summary>
        /// 主キーで行ロックして検索します。トランザクション中である必要があります。（タイムアウト指定）
        /// </summary>
        /// <param name="inPrimaryKey">主キー</param>
        /// <param name="inConnection">DBConnectionBase</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        /// <returns>検索結果（該当なしはnull）</returns>
        public static TBLOwnerApp GetTBLOwnerAppWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            if (!inConnection.InTransaction) throw new DBUserException("Transaction Error");
            string selectSQL = string.Format(c_UniqueSelectLock, "U02T", "U02000", SetDBString(inPrimaryKey));
            return doGetTBLOwnerApp(GetTBL(selectSQL, inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
        }

        /// <summary>
        /// SELECT文で検索し、指定ページ分の結果を配列で返します。
        /// </summary>
        /// <param name="inSelect">SELECT文</param>
        /// <param name="inRowNumber">取得行数</param>
        /// <param name="inOffset">開始位置</param>
        /// <param name="inConnection">DBConnectionBase</param>
        /// <returns>検索結果</returns>
        public static TBLOwnerApp[] GetTBLOwnerAppsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
        {
            // inRowNumber and inOffset go to GetTBL's paging overload, and inSelect is passed on
            // unchanged.
            return doGetTBLOwnerApps(GetTBL(inSelect, inRowNumber, inOffset, inConnection, new DBTableBase.NewObjectDelegate(Creator)));
        }

        /// <summary>
        /// SELECT文で検索し、指定ページ分の結果を配列で返します。（タイムアウト指定）
        /// </summary>
        /// <param name="inSelect">SELECT文</param>
        /// <param name="inRowNumber">取得行数</param>
        /// <param name="inOffset">開始位置</param>
        /// <param name="inConnection">DBConnectionBase</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        /// <returns>検索結果</returns>
        public static TBLOwnerApp[] GetTBLOwnerAppsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLOwnerApps(GetTBL(inSelect, inRowNumber, inOffset, inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
        }

        /// <summary>
        /// Casts each row built by Creator to TBLOwnerApp and returns them as an array.
        /// </summary>
        private static TBLOwnerApp[] doGetTBLOwnerApps(DBTableBase[] inTableBases)
        {
            List<TBLOwnerApp> results = new List<TBLOwnerApp>();
            foreach (DBTableBase tableBase in inTableBases)
            {
                results.Add((TBLOwnerApp)tableBase);
            }
            return results.ToArray();
        }

        /// <summary>
        /// Returns the row only when exactly one comes back; zero rows and several rows both give
        /// null.
        /// </summary>
        private static TBLOwnerApp doGetTBLOwnerApp(DBTableBase[] inTableBases)
        {
            if (inTableBases.Length == 1) return (TBLOwnerApp)inTableBases[0];
            return null;
        }

        /// <summary>
        /// Used as the NewObjectDelegate so that each reader row becomes a TBLOwnerApp through the
        /// reader constructor.
        /// </summary>
        private static TBLOwnerApp Creator(DBReaderBase inReader)
        {
            return new TBLOwnerApp(inReader);
        }
    }
}
