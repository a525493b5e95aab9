/*
 * Extends the department record with an array view of its semicolon-separated mail list and with
 * static finders. Each finder runs a select through DBTableSQL.GetTBL, which builds one object per
 * row through the Creator delegate, and then casts the returned DBTableBase array to
 * TBLDepartment. Single-key finders format c_UniqueSelect or c_UniqueSelectLock with table U03T
 * and key column U03000. The locking variants refuse to query unless the connection is already in
 * a transaction. Every finder has an overload that adds a command timeout, and the paged finders
 * pass a row number and an offset.
 */
using System;
using System.Collections.Generic;
using System.Text;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.BCL.DB
{
    public class TBLDepartment : TBLDepartment_Base
    {
        public TBLDepartment() : base()
        {
        }
        public TBLDepartment(DBReaderBase inReader) : base(inReader)
        {
        }
        public TBLDepartment(string inEncodedObject) : base(inEncodedObject)
        {
        }


        #region プロパティ（メール配信先）
        /// <summary>
        /// Array view over MailAddressString. The getter splits the string again on each read, so
        /// editing a returned array changes nothing. Only assigning a new array writes back.
        /// </summary>
        public string[] MailAddresses
        {
            get
            {
                // Empty entries are dropped, so "a@x;;b@x;" yields two addresses and an empty
                // string yields an empty array.
                return MailAddressString.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            }
            set
            {
                StringBuilder listedMailAddress = new StringBuilder();

                // Each non-empty address gets a trailing semicolon, e.g. {"a","","b"} becomes
                // "a;b;". Reading Length means a null element, or a null array, throws here.
                foreach (string mailAddress in value)
                {
                    if (mailAddress.Length > 0)
                        listedMailAddress.Append(mailAddress + ";");
                }
                MailAddressString = listedMailAddress.ToString();
            }
        }
        #endregion


        #region 静的メソッド
        public static TBLDepartment[] GetTBLDepartments(string inSelect, DBConnectionBase inConnection)
        {
            return doGetTBLDepartments(DBTableSQL.GetTBL(inSelect, inConnection, new NewObjectDelegate(Creator)));
        }
        public static TBLDepartment[] GetTBLDepartments(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLDepartments(DBTableSQL.GetTBL(inSelect, inConnection, new NewObjectDelegate(Creator), inCommandTimeout));
        }
        public static TBLDepartment GetTBLDepartment(string inPrimaryKey, DBConnectionBase inConnection)
        {
            return doGetTBLDepartment(DBTableSQL.GetTBL(string.Format(c_UniqueSelect, "U03T", "U03000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(Creator)));
        }
        public static TBLDepartment GetTBLDepartment(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLDepartment(DBTableSQL.GetTBL(string.Format(c_UniqueSelect, "U03T", "U03000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(Creator), inCommandTimeout));
        }
        /// <summary>
        /// Throws DBUserException before any query when InTransaction is false, so the lock select
        /// is only issued inside an open transaction.
        /// </summary>
        public static TBLDepartment GetTBLDepartmentWithLock(string inPrimaryKey, DBConnectionBase inConnection)
        {
            if (inConnection.InTransaction == false)
                throw new DBUserException("Transaction Error");
            return doGetTBLDepartment(DBTableSQL.GetTBL(string.Format(c_UniqueSelectLock, "U03T", "U03000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(Creator)));
        }
        public static TBLDepartment GetTBLDepartmentWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            if (inConnection.InTransaction == false)
                throw new DBUserException("Transaction Error");
            return doGetTBLDepartment(DBTableSQL.GetTBL(string.Format(c_UniqueSelectLock, "U03T", "U03000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(Creator), inCommandTimeout));
        }
        /// <summary>
        /// inRowNumber and inOffset are handed to GetTBL unchanged, and the page bounds they
        /// produce are decided there.
        /// </summary>
        public static TBLDepartment[] GetTBLDepartmentsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
        {
            return doGetTBLDepartments(DBTableSQL.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new NewObjectDelegate(Creator)));
        }
        public static TBLDepartment[] GetTBLDepartmentsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLDepartments(DBTableSQL.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new NewObjectDelegate(Creator), inCommandTimeout));
        }
        private static TBLDepartment[] doGetTBLDepartments(DBTableBase[] inTableBases)
        {
            List<TBLDepartment> RVal = new List<TBLDepartment>();

            foreach (DBTableBase tableBase in inTableBases)
                RVal.Add((TBLDepartment)tableBase);

            return RVal.ToArray();
        }
        /// <summary>
        /// Returns null both when no row matched and when more than one did, so callers cannot tell
        /// those two cases apart.
        /// </summary>
        private static TBLDepartment doGetTBLDepartment(DBTableBase[] inTableBases)
        {
            if (inTableBases.Length == 1)
                return (TBLDepartment)inTableBases[0];

            return null;
        }
        /// <summary>
        /// Factory passed to GetTBL as a NewObjectDelegate so that each reader row becomes a
        /// TBLDepartment, which is what lets the casts in the do* helpers succeed.
        /// </summary>
        private static TBLDepartment Creator(DBReaderBase inReader)
        {
            return new TBLDepartment(inReader);
        }
        #endregion
    }
}
