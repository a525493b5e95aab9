/*
 * Adds month-level deletion, cost-move encoding and typed lookups to the U11T owner-billing row
 * class, whose columns and SQL builders come from TBLMonthlyOwnerBilling_Base. DeleteMonth reads
 * every U11T row for a month. For each row it removes the U12T details, together with each
 * detail's U13T and U14T rows, before removing the U11T row itself, using one transaction per
 * owner billing. SetCostMove and GetCostMove pack and unpack a CostMove into the BillingCD column
 * behind a fixed marker prefix, so the two must stay in step. The static getters pass a SELECT to
 * GetTBL with Creator, which builds each row from the reader, and then cast the results to this
 * type.
 */
using System;
using System.Collections.Generic;

using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// 月次オーナー請求を管理するテーブルクラスです。
    /// ユーザコードはこのファイルに記述してください。
    /// </summary>
    public class TBLMonthlyOwnerBilling : TBLMonthlyOwnerBilling_Base
    {
        /// <summary>
        /// Marker prefix that SetCostMove writes to BillingCD; GetCostMove treats any code not
        /// starting with it as a plain destination number, so changing it would misread codes
        /// already stored.
        /// </summary>
        private const string c_CostMove = "#costmove";

        /// <summary>
        /// 指定された対象月のデータを削除します。
        /// </summary>
        /// <param name="inBCLDBConnect">DBConnect</param>
        /// <param name="inYYYYMM">対象月(YYYYMM)</param>
        /// <param name="outDeleteU11T">処理件数 TBLMonthlyOwnerBilling</param>
        /// <param name="outDeleteU12T">処理件数 TBLMonthlyBillingDetail</param>
        /// <param name="outDeleteU13T">処理件数 TBLExpenseBasicItem</param>
        /// <param name="outDeleteU14T">処理件数 TBLMonthlyBillingOfficeExpense</param>
        /// <returns>true:削除データあり</returns>
        public static bool DeleteMonth(BCLDBConnect inBCLDBConnect,
                                       string inYYYYMM,
                                       out int outDeleteU11T,
                                       out int outDeleteU12T,
                                       out int outDeleteU13T,
                                       out int outDeleteU14T)
        {
            // Out parameters must be assigned before any return, so all four counts are zeroed
            // ahead of the early exit, which leaves them at 0.
            outDeleteU11T = 0;
            outDeleteU12T = 0;
            outDeleteU13T = 0;
            outDeleteU14T = 0;
            // Selects every owner billing whose U11201 column (the one UsageMonth is written to)
            // equals the month, with an exclusive table lock hint on U11T.
            TBLMonthlyOwnerBilling[] MonthlyOwnerBillings = GetTBLMonthlyOwnerBillings($"Select * From U11T with (TABLOCKX) Where U11201 = {SetDBString(inYYYYMM)}", inBCLDBConnect);
            // No rows for the month means nothing is deleted, and false is returned with all
            // counts still 0.
            if (MonthlyOwnerBillings.Length == 0) return false;
            foreach (TBLMonthlyOwnerBilling tBLMonthlyOwnerBilling in MonthlyOwnerBillings)
            {
                // Each owner billing is deleted in its own transaction, so one that has already
                // committed stays deleted even if a later one fails.
                inBCLDBConnect.BeginTransaction();
                // Details are tied to their owner billing through U12001. Rows are removed
                // children first: U13T and U14T rows by the detail's ID, then the detail, and the
                // owner billing last.
                foreach (TBLMonthlyBillingDetail tBLMonthlyBillingDetail in TBLMonthlyBillingDetail.GetTBLMonthlyBillingDetails($"Select * From U12T Where U12001 = {SetDBString(tBLMonthlyOwnerBilling.MonthlyOwnerBillingID)}", inBCLDBConnect))
                {
                    // These two counts add whatever ExecuteNonQuery returns, while the U12T and
                    // U11T counts add one per Delete call.
                    outDeleteU13T += ExecuteNonQuery($"Delete From U13T Where U13001 = {SetDBString(tBLMonthlyBillingDetail.MonthlyBillingDetailID)}", inBCLDBConnect);
                    outDeleteU14T += ExecuteNonQuery($"Delete From U14T Where U14001 = {SetDBString(tBLMonthlyBillingDetail.MonthlyBillingDetailID)}", inBCLDBConnect);
                    tBLMonthlyBillingDetail.Delete(inBCLDBConnect);
                    outDeleteU12T += 1;
                }
                tBLMonthlyOwnerBilling.Delete(inBCLDBConnect);
                outDeleteU11T += 1;
                // Commits this owner billing's deletions before the loop opens the next
                // transaction.
                inBCLDBConnect.CommitTransaction();
            }
            return true;
        }
        /// <summary>
        /// コスト移行を設定します。
        /// </summary>
        /// <param name="inCostMove">コスト移行</param>
        public void SetCostMove(CostMove inCostMove)
        {
            // A disabled cost move is stored as the bare marker, dropping department, destination
            // and cost center; GetCostMove reads it back as Disable = true with the other fields
            // as a new CostMove has them.
            if (inCostMove.Disable)
            {
                BillingCD = c_CostMove;
                return;
            }
            // The field order is fixed: 0 department, 1 destination, 2 cost center. GetCostMove
            // reads the same indices, so the two must match.
            BSTRX objBSTRX = new BSTRX(3);
            objBSTRX[0] = inCostMove.DepartmentName;
            objBSTRX[1] = inCostMove.DestinationNumber;
            objBSTRX[2] = inCostMove.CostCenterNumber;
            // Stores the marker followed by the Plain form of the three fields, which GetCostMove
            // recognises by the prefix.
            BillingCD = c_CostMove + objBSTRX.Plain;
        }
        /// <summary>
        /// コスト移行を取得します。
        /// </summary>
        /// <returns>コスト移行</returns>
        public CostMove GetCostMove()
        {
            CostMove outCostMove = new CostMove();
            // A code without the marker is an ordinary billing code, and the whole code becomes
            // DestinationNumber. For example, the empty BillingCD that ClearRecord sets gives
            // Disable = false with an empty DestinationNumber.
            if (!BillingCD.StartsWith(c_CostMove)) 
            {
                outCostMove.Disable = false;
                outCostMove.DestinationNumber = BillingCD;
                return outCostMove; 
            }
            // A code that is exactly the marker is the disabled form written by SetCostMove.
            if (BillingCD == c_CostMove)
            {
                outCostMove.Disable = true;
                return outCostMove;
            }
            // Strips the marker, parses the rest in the same Plain style SetCostMove produced,
            // then reads the three fields by index.
            BSTRX objBSTRX = new BSTRX(BillingCD.Substring(c_CostMove.Length), BSTRX.StringStyle.Plain);
            outCostMove.Disable = false;
            outCostMove.DepartmentName = objBSTRX[0];
            outCostMove.DestinationNumber = objBSTRX[1];
            outCostMove.CostCenterNumber = objBSTRX[2];
            return outCostMove;
        }

        /// <summary>
        /// TBLMonthlyOwnerBillingクラスのコンストラクタです。
        /// </summary>
        public TBLMonthlyOwnerBilling()
        {
        }

        /// <summary>
        /// TBLMonthlyOwnerBillingクラスのコンストラクタです。
        /// </summary>
        /// <param name="inReader">SELECTで取得した結果のDataReaderです。</param>
        public TBLMonthlyOwnerBilling(DBReaderBase inReader) : base(inReader)
        {
        }

        /// <summary>
        /// TBLMonthlyOwnerBillingクラスのコンストラクタです。
        /// </summary>
        /// <param name="inEncodedObject">文字列化されたインスタンス。</param>
        public TBLMonthlyOwnerBilling(string inEncodedObject) : base(inEncodedObject)
        {
        }

        /// <summary>
        /// SELECT文で検索し、結果を配列で返します。
        /// </summary>
        /// <param name="inSelect">SELECT文</param>
        /// <param name="inConnection">DBConnectionBase</param>
        /// <returns>検索結果</returns>
        public static TBLMonthlyOwnerBilling[] GetTBLMonthlyOwnerBillings(string inSelect, DBConnectionBase inConnection)
        {
            // Creator turns each reader row into this type, and doGetTBLMonthlyOwnerBillings casts
            // the rows into a typed array, which is empty when GetTBL returns no rows.
            return doGetTBLMonthlyOwnerBillings(GetTBL(inSelect, inConnection, new DBTableBase.NewObjectDelegate(Creator)));
        }

        /// <summary>
        /// SELECT文で検索し、結果を配列で返します。（タイムアウト指定）
        /// </summary>
        /// <param name="inSelect">SELECT文</param>
        /// <param name="inConnection">DBConnectionBase</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        /// <returns>検索結果</returns>
        public static TBLMonthlyOwnerBilling[] GetTBLMonthlyOwnerBillings(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLMonthlyOwnerBillings(GetTBL(inSelect, inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
        }

        /// <summary>
        /// 主キーで検索します。
        /// </summary>
        /// <param name="inPrimaryKey">主キー</param>
        /// <param name="inConnection">DBConnectionBase</param>
        /// <returns>検索結果（該当なしはnull）</returns>
        public static TBLMonthlyOwnerBilling GetTBLMonthlyOwnerBilling(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // Fills c_UniqueSelect with table U11T, key column U11000 and the key quoted by
            // SetDBString.
            string selectSQL = string.Format(c_UniqueSelect, "U11T", "U11000", SetDBString(inPrimaryKey));
            return doGetTBLMonthlyOwnerBilling(GetTBL(selectSQL, inConnection, new DBTableBase.NewObjectDelegate(Creator)));
        }

        /// <summary>
        /// 主キーで検索します。（タイムアウト指定）
        /// </summary>
        /// <param name="inPrimaryKey">主キー</param>
        /// <param name="inConnection">DBConnectionBase</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        /// <returns>検索結果（該当なしはnull）</returns>
        public static TBLMonthlyOwnerBilling GetTBLMonthlyOwnerBilling(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            string selectSQL = string.Format(c_UniqueSelect, "U11T", "U11000", SetDBString(inPrimaryKey));
            return doGetTBLMonthlyOwnerBilling(GetTBL(selectSQL, inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
        }

        /// <summary>
        /// 主キーで行ロックして検索します。トランザクション中である必要があります。
        /// </summary>
        /// <param name="inPrimaryKey">主キー</param>
        /// <param name="inConnection">DBConnectionBase</param>
        /// <returns>検索結果（該当なしはnull）</returns>
        public static TBLMonthlyOwnerBilling GetTBLMonthlyOwnerBillingWithLock(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // Outside a transaction the locking select is refused with DBUserException before any
            // SQL is sent.
            if (!inConnection.InTransaction) throw new DBUserException("Transaction Error");
            string selectSQL = string.Format(c_UniqueSelectLock, "U11T", "U11000", SetDBString(inPrimaryKey));
            return doGetTBLMonthlyOwnerBilling(GetTBL(selectSQL, inConnection, new DBTableBase.NewObjectDelegate(Creator)));
        }

        /// <summary>
        /// 主キーで行ロックして検索します。トランザクション中である必要があります。（タイムアウト指定）
        /// </summary>
        /// <param name="inPrimaryKey">主キー</param>
        /// <param name="inConnection">DBConnectionBase</param>
        /// <param name="inCommandTimeout">コマンドタイムアウト</param>
        /// <returns>検索結果（該当なしはnull）</returns>
        public static TBLMonthlyOwnerBilling GetTBLMonthlyOwnerBillingWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            if (!inConnection.InTransaction) throw new DBUserException("Transaction Error");
            string selectSQL = string.Format(c_UniqueSelectLock, "U11T", "U11000", SetDBString(inPrimaryKey));
            return doGetTBLMonthlyOwnerBilling(GetTBL(selectSQL, inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
        }

        /// <summary>
        /// SELECT文で検索し、指定ページ分の結果を配列で返します。
        /// </summary>
        /// <param name="inSelect">SELECT文</param>
        /// <param name="inRowNumber">取得行数</param>
        /// <param name="inOffset">開始位置</param>
        /// <param name="inConnection">DBConnectionBase</param>
        /// <returns>検索結果</returns>
        public static TBLMonthlyOwnerBilling[] GetTBLMonthlyOwnerBillingsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
        {
            // inRowNumber and inOffset go to GetTBL's paging overload, and the SELECT is passed on
            // unchanged.
            return doGetTBLMonthlyOwnerBillings(GetTBL(inSelect, inRowNumber, inOffset, inConnection, new DBTableBase.NewObjectDelegate(Creator)));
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
        public static TBLMonthlyOwnerBilling[] GetTBLMonthlyOwnerBillingsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLMonthlyOwnerBillings(GetTBL(inSelect, inRowNumber, inOffset, inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
        }

        /// <summary>
        /// Casts each row built by Creator back to this type, keeping the order GetTBL returned.
        /// </summary>
        private static TBLMonthlyOwnerBilling[] doGetTBLMonthlyOwnerBillings(DBTableBase[] inTableBases)
        {
            List<TBLMonthlyOwnerBilling> results = new List<TBLMonthlyOwnerBilling>();
            foreach (DBTableBase tableBase in inTableBases)
            {
                results.Add((TBLMonthlyOwnerBilling)tableBase);
            }
            return results.ToArray();
        }

        private static TBLMonthlyOwnerBilling doGetTBLMonthlyOwnerBilling(DBTableBase[] inTableBases)
        {
            // Zero rows and more than one row both give null, so a caller cannot tell a missing
            // key from a duplicate.
            if (inTableBases.Length == 1) return (TBLMonthlyOwnerBilling)inTableBases[0];
            return null;
        }

        /// <summary>
        /// Passed to GetTBL as the NewObjectDelegate so that rows come back as this subclass rather
        /// than the base.
        /// </summary>
        private static TBLMonthlyOwnerBilling Creator(DBReaderBase inReader)
        {
            return new TBLMonthlyOwnerBilling(inReader);
        }
    }
}
