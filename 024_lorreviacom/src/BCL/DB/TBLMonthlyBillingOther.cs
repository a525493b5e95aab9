/*
 * Extends the U14T row class with six detail fields that are stored together in the single
 * Information column. It also adds static lookups that build instances from query results.
 * SetValue decodes Information into the fields after a load or refresh, GetValue encodes them back
 * before each statement is built, and ClearValue resets them. Every static lookup passes Creator
 * to DBTableSQLBase.GetTBL and casts the returned rows. The result is either an array or a single
 * instance that is null unless exactly one row came back.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    //--------------------------------------------------------------
    //クラス名称：TBLMonthlyBillingOther
    //--------------------------------------------------------------
    //拡張テーブル
    //ここで行われた設定は、引き継がれる
    //--------------------------------------------------------------
    public class TBLMonthlyBillingOther : TBLMonthlyBillingOther_Base
    {
        /// <summary>
        /// 拡張テーブルの初期化処理
        /// 基本テーブルの初期化処理必要
        /// </summary>
        public TBLMonthlyBillingOther()
            : base()
        {
        }

        /// <summary>
        /// 拡張テーブルの初期化処理
        /// 基本テーブルの初期化処理必要
        /// </summary>
        public TBLMonthlyBillingOther(DBReaderBase inReader)
            : base(inReader)
        {
        }



        //*************************************************************
        //拡張テーブル
        public string DetailName { get; set; }
        public string Remarks { get; set; }
        public int UnitPrice { get; set; }
        public string UnitName { get; set; }
        /// <summary>
        /// UnitPrice and Quantity travel inside Information as decimal text and are parsed back
        /// with int.Parse.
        /// </summary>
        public int Quantity { get; set; }
        public string Memo { get; set; }
        //*************************************************************
        //処理単位の初期化処理
        //基本テーブルを参照できる。
        protected override void ClearValue()
        {
            // Reached through ClearRecord, so a cleared record has empty strings and zero numbers
            // in every extension field.
            DetailName = string.Empty;
            Remarks = string.Empty;
            UnitPrice = 0;
            UnitName = string.Empty;
            Quantity = 0;
            Memo = string.Empty;
        }

        //基本テーブルからの値を設定
        //基本テーブルを参照できる
        protected override void SetValue()
        {
            // A null or empty Information sets the same defaults as ClearValue and skips decoding,
            // so int.Parse never sees a missing value.
            if (string.IsNullOrEmpty(Information))
            {
                DetailName = string.Empty;
                Remarks = string.Empty;
                UnitPrice = 0;
                UnitName = string.Empty;
                Quantity = 0;
                Memo = string.Empty;

                return;
            }

            //Informationカラムをデコードする
            BSTRX dbStr = new BSTRX(Information, BSTRX.StringStyle.Base64Extension);

            // Reads slots 0 to 5 by position, in the same order GetValue writes them. int.Parse
            // throws a FormatException if slot 2 or 4 does not hold an integer, so the load fails
            // rather than defaulting.
            DetailName = dbStr[0];
            Remarks = dbStr[1];
            UnitPrice = int.Parse(dbStr[2]);
            UnitName = dbStr[3];
            Quantity = int.Parse(dbStr[4]);
            Memo = dbStr[5];
        }
        //基本テーブルに値を設定する
        //基本テーブルを参照できる        
        protected override void GetValue()
        {
            //Informationをエンコードして、カラムへ設定
            BSTRX dbStr = new BSTRX(6);
            // Fills a six-slot BSTRX. For example, UnitPrice 1200 and Quantity 3 go in as the
            // strings "1200" and "3".
            dbStr[0] = DetailName;
            dbStr[1] = Remarks;
            dbStr[2] = UnitPrice.ToString();
            dbStr[3] = UnitName;
            dbStr[4] = Quantity.ToString();
            dbStr[5] = Memo;


            // The encoded form replaces Information, which the base InsertSQL and UpdateSQL then
            // write to U14200.
            this.Information = dbStr.Base64Extension;
        }

        /// <summary>
        /// Runs the caller's SELECT and wraps every returned row; Creator builds each one from the
        /// reader.
        /// </summary>
        public static TBLMonthlyBillingOther[] GetTBLMonthlyBillingOthers(
                string inSelect,
                DBConnectionBase inConnection) =>
            doGetTBLMonthlyBillingOthers(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator));

        /// <summary>
        /// Same as above, with a command timeout passed through to GetTBL.
        /// </summary>
        public static TBLMonthlyBillingOther[] GetTBLMonthlyBillingOthers(
                string inSelect,
                DBConnectionBase inConnection,
                Int32 inCommandTimeout) =>
            doGetTBLMonthlyBillingOthers(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator, inCommandTimeout));

        /// <summary>
        /// Looks up one row by U14000. The key is quoted with SetDBString and placed, with the
        /// table and column names, into the c_UniqueSelect format.
        /// </summary>
        public static TBLMonthlyBillingOther GetTBLMonthlyBillingOther(
                string inPrimaryKey,
                DBConnectionBase inConnection) =>
            doGetTBLMonthlyBillingOther(
                DBTableSQLBase.GetTBL(
                    string.Format(c_UniqueSelect, "U14T",
                    "U14000",
                    DBTableSQLBase.SetDBString(inPrimaryKey)),
                    inConnection,
                    Creator));

        public static TBLMonthlyBillingOther GetTBLMonthlyBillingOther(
                string inPrimaryKey,
                DBConnectionBase inConnection,
                Int32 inCommandTimeout) =>
            doGetTBLMonthlyBillingOther(
                DBTableSQLBase.GetTBL(
                    string.Format(c_UniqueSelect, "U14T",
                    "U14000",
                    DBTableSQLBase.SetDBString(inPrimaryKey)),
                    inConnection,
                    Creator,
                    inCommandTimeout));

        /// <summary>
        /// The lock lookups refuse to run outside a transaction, throwing DBUserException before
        /// any query is sent.
        /// </summary>
        public static TBLMonthlyBillingOther GetTBLMonthlyBillingOtherWithLock(
                string inPrimaryKey,
                DBConnectionBase inConnection)
        {
            if (!inConnection.InTransaction) throw new DBUserException("Transaction Error");
            return doGetTBLMonthlyBillingOther(
                       DBTableSQLBase.GetTBL(
                           string.Format(c_UniqueSelectLock, "U14T",
                               "U14000",
                               DBTableSQLBase.SetDBString(inPrimaryKey)),
                           inConnection,
                           Creator));
        }

        public static TBLMonthlyBillingOther GetTBLMonthlyBillingOtherWithLock(
                string inPrimaryKey,
                DBConnectionBase inConnection,
                Int32 inCommandTimeout)
        {
            if (!inConnection.InTransaction) throw new DBUserException("Transaction Error");
            return doGetTBLMonthlyBillingOther(
                       DBTableSQLBase.GetTBL(
                           string.Format(c_UniqueSelectLock, "U14T",
                               "U14000",
                               DBTableSQLBase.SetDBString(inPrimaryKey)),
                           inConnection,
                           Creator,
                           inCommandTimeout));
        }

        /// <summary>
        /// Paged variants pass the row number and offset through to GetTBL unchanged.
        /// </summary>
        public static TBLMonthlyBillingOther[] GetTBLMonthlyBillingOthersPage(
                string inSelect,
                Int32 inRowNumber,
                Int32 inOffset,
                DBConnectionBase inConnection) =>
            doGetTBLMonthlyBillingOthers(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator));

        public static TBLMonthlyBillingOther[] GetTBLMonthlyBillingOthersPage(
                string inSelect,
                Int32 inRowNumber,
                Int32 inOffset,
                DBConnectionBase inConnection,
                Int32 inCommandTimeout) =>
            doGetTBLMonthlyBillingOthers(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout));

        //以下定型
        private static TBLMonthlyBillingOther[] doGetTBLMonthlyBillingOthers(DBTableBase[] inTableBases)
        {
            List<TBLMonthlyBillingOther> retVal = new List<TBLMonthlyBillingOther>();

            // Casting each element to TBLMonthlyBillingOther holds because Creator is the factory
            // handed to GetTBL.
            foreach (DBTableBase tableBase in inTableBases) retVal.Add((TBLMonthlyBillingOther)tableBase);

            return retVal.ToArray();
        }

        private static TBLMonthlyBillingOther doGetTBLMonthlyBillingOther(DBTableBase[] inTableBases)
        {
            // Returns the row only when exactly one came back. Zero rows or more than one both
            // give null, which the Refresh methods of the base class treat as not found.
            if (inTableBases.Length == 1) return (TBLMonthlyBillingOther)inTableBases[0];

            return null;
        }

        /// <summary>
        /// Factory handed to GetTBL. It goes through the reader constructor, so each row is
        /// cleared, loaded and decoded.
        /// </summary>
        private static TBLMonthlyBillingOther Creator(DBReaderBase inReader) => new TBLMonthlyBillingOther(inReader);
    }
}
