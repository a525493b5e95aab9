/*
 * Adds typed hook settings to the hook-user record, stored packed inside the base class's
 * Information string. The overridden SetValue decodes Information into these properties, GetValue
 * packs them back into it, and ClearValue resets them to defaults. Static finders follow the same
 * pattern as the department record, reading table U22T keyed on U22000 and creating objects
 * through Creator. The locking finders require an open transaction.
 */
using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.BCL.DB
{
    public class TBLHookUser : TBLHookUser_Base
    {
        public TBLHookUser() : base()
        {
        }
        public TBLHookUser(DBReaderBase inReader) : base(inReader)
        {
        }

        #region プロパティ（Informationをデコードして取得）
        /// <summary>
        /// These properties live only in memory and reach the database solely through GetValue
        /// writing Information.
        /// </summary>
        public string NotificationCD { get; set; }
        public NotificationTypeCode NotificationType { get; set; }
        public string HookName { get; set; }
        public bool UseAnalyze_CloudWatchAlarmName { get; set; }
        public bool UseAnalyze_CloudWatchStateChange { get; set; }
        public bool UseAnalyze_MailSubject { get; set; }
        public bool UseAnalyze_MailBody { get; set; }
        #endregion

        #region プロパティ（通知先の指定元)
        /// <summary>
        /// GetValue stores the numeric value as decimal text, e.g. Warning is stored as "200".
        /// </summary>
        public enum NotificationTypeCode
        {
            Information = 100,
            Warning = 200,
            Error = 300
        }
        #endregion


        #region 外部からビジネスオブジェクトにアクセスした時の動作
        protected override void ClearValue()
        {
            NotificationCD = string.Empty;
            // The default type is Error, which matches the fallbacks in SetValue.
            NotificationType = NotificationTypeCode.Error;
            HookName = string.Empty;
            UseAnalyze_CloudWatchAlarmName = false;
            UseAnalyze_CloudWatchStateChange = false;
            UseAnalyze_MailSubject = false;
            UseAnalyze_MailBody = false;
        }

        protected override void SetValue()
        {
            // A null or empty Information yields the same defaults as ClearValue.
            if (String.IsNullOrEmpty(Information))
            {
                NotificationCD = string.Empty;
                NotificationType = NotificationTypeCode.Error;
                HookName = string.Empty;
                UseAnalyze_CloudWatchAlarmName = false;
                UseAnalyze_CloudWatchStateChange = false;
                UseAnalyze_MailSubject = false;
                UseAnalyze_MailBody = false;

                return;
            }

            BSTRX temp = new BSTRX(Information, BSTRX.StringStyle.Base64Extension);
            // Slot 0 is read before the length check, so a one- or two-item value still keeps its
            // NotificationCD while every other setting falls back to its default.
            NotificationCD = temp[0];

            if (temp.Items.Length < 3)
            {
                NotificationType = NotificationTypeCode.Error;
                HookName = string.Empty;
                UseAnalyze_CloudWatchAlarmName = false;
                UseAnalyze_CloudWatchStateChange = false;
                UseAnalyze_MailSubject = false;
                UseAnalyze_MailBody = false;

                return;
            }

            // A number outside the enum still casts without error, e.g. "150" gives an unnamed
            // NotificationTypeCode value. Non-numeric text makes int.Parse throw.
            NotificationType = (NotificationTypeCode)int.Parse(temp[1]);
            HookName = temp[2];
            // bool.Parse accepts the "True"/"False" text that GetValue writes, ignoring case, and
            // throws on any other text.
            UseAnalyze_CloudWatchAlarmName = bool.Parse(temp[3]);
            UseAnalyze_CloudWatchStateChange = bool.Parse(temp[4]);
            UseAnalyze_MailSubject = bool.Parse(temp[5]);
            UseAnalyze_MailBody = bool.Parse(temp[6]);

        }

        protected override void GetValue()
        {
            // Seven slots in the same order that SetValue reads them, so changing the order or the
            // count means changing both methods.
            BSTRX temp = new BSTRX(7);
            temp[0] = NotificationCD;
            temp[1] = ((int)NotificationType).ToString();
            temp[2] = HookName;
            temp[3] = UseAnalyze_CloudWatchAlarmName.ToString();
            temp[4] = UseAnalyze_CloudWatchStateChange.ToString();
            temp[5] = UseAnalyze_MailSubject.ToString();
            temp[6] = UseAnalyze_MailBody.ToString();

            // Replaces Information entirely, so anything it held that these seven properties do
            // not carry is lost.
            Information = temp.Base64Extension;
        }

        #endregion

        #region 静的メソッド
        public static TBLHookUser[] GetTBLHookUsers(string inSelect, DBConnectionBase inConnection)
        {
            return doGetTBLHookUsers(DBTableSQL.GetTBL(inSelect, inConnection, new NewObjectDelegate(Creator)));
        }
        public static TBLHookUser[] GetTBLHookUsers(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLHookUsers(DBTableSQL.GetTBL(inSelect, inConnection, new NewObjectDelegate(Creator), inCommandTimeout));
        }
        public static TBLHookUser GetTBLHookUser(string inPrimaryKey, DBConnectionBase inConnection)
        {
            return doGetTBLHookUser(DBTableSQL.GetTBL(string.Format(c_UniqueSelect, "U22T", "U22000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(Creator)));
        }
        public static TBLHookUser GetTBLHookUser(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLHookUser(DBTableSQL.GetTBL(string.Format(c_UniqueSelect, "U22T", "U22000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(Creator), inCommandTimeout));
        }
        public static TBLHookUser GetTBLHookUserWithLock(string inPrimaryKey, DBConnectionBase inConnection)
        {
            if (inConnection.InTransaction == false)
                throw new DBUserException("Transaction Error");
            return doGetTBLHookUser(DBTableSQL.GetTBL(string.Format(c_UniqueSelectLock, "U22T", "U22000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(Creator)));
        }
        public static TBLHookUser GetTBLHookUserWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            if (inConnection.InTransaction == false)
                throw new DBUserException("Transaction Error");
            return doGetTBLHookUser(DBTableSQL.GetTBL(string.Format(c_UniqueSelectLock, "U22T", "U22000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(Creator), inCommandTimeout));
        }
        public static TBLHookUser[] GetTBLHookUsersPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
        {
            return doGetTBLHookUsers(DBTableSQL.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new NewObjectDelegate(Creator)));
        }
        public static TBLHookUser[] GetTBLHookUsersPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLHookUsers(DBTableSQL.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new NewObjectDelegate(Creator), inCommandTimeout));
        }
        private static TBLHookUser[] doGetTBLHookUsers(DBTableBase[] inTableBases)
        {
            List<TBLHookUser> RVal = new List<TBLHookUser>();

            foreach (DBTableBase tableBase in inTableBases)
                RVal.Add((TBLHookUser)tableBase);

            return RVal.ToArray();
        }
        /// <summary>
        /// Returns null for zero matches and for several matches alike.
        /// </summary>
        private static TBLHookUser doGetTBLHookUser(DBTableBase[] inTableBases)
        {
            if (inTableBases.Length == 1)
                return (TBLHookUser)inTableBases[0];

            return null;
        }
        /// <summary>
        /// Factory passed to GetTBL so that rows come back as TBLHookUser objects and the casts in
        /// the helpers succeed.
        /// </summary>
        private static TBLHookUser Creator(DBReaderBase inReader)
        {
            return new TBLHookUser(inReader);
        }
        #endregion

    }
}
