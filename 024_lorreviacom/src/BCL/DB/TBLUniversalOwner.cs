/*
 * Holds one owner row: the TBLUniversalOwner_Base columns plus extra owner settings that GetValue
 * packs into the 18-slot Information string and SetValue unpacks, with ClearValue supplying
 * defaults. Permission and billing attributes are looked up lazily from the INI singletons and
 * cached per instance. Cost persons, the cost move and the kicker plan are changed through Update
 * methods, which stamp update times. The cost move and kicker plan keep a previous-month snapshot
 * that is taken on the first change after the month cutoff from doGetThisMonth1st. Static GetTBL
 * helpers run selects and turn each reader row into an instance through Creator.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using lorrevia.com.UCS.Central;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    public class TBLUniversalOwner : TBLUniversalOwner_Base
    {
        #region Constructor

        public TBLUniversalOwner()
            : base()
        {
        }

        public TBLUniversalOwner(DBReaderBase inReader)
            : base(inReader)
        {
        }

        public TBLUniversalOwner(string inEncodedObject)
            : base(inEncodedObject)
        {
        }

        /// <summary>
        /// OwnerID gets whatever Code_OwnerCD.GetID returns for the code.
        /// </summary>
        public void SetOwnerIDFromOwnerCD(string inOwnerCD)
        {
            OwnerID = Code_OwnerCD.GetID(inOwnerCD);
        }
        #endregion Constructor

        #region PropertyMethods

        /// <summary>
        /// Picks which INI owner attribute INIOwnerAttribute resolves. It is stored in Information
        /// slot 1 and defaults to the first attribute defined in INISystemValues.
        /// </summary>
        public string PrimaryOwnerAttributeCD { get; set; }

        //--------------------------INIOwnerAttribute-----------------------

        private INIBillingAttribute m_INIBillingAttribute;
        /// <summary>
        /// Chosen once on first read and cached, so a later change to BillingType does not
        /// reselect. SDE maps to the Online attribute, Sales to Sales and Internal to Internal,
        /// while Admin and any other value fall through to the Admin attribute.
        /// </summary>
        public INIBillingAttribute INIBillingAttribute
        {
            get
            {
                if (m_INIBillingAttribute == null)
                {
                    var inINICentral = INICentralValues.GetInstance();
                    if (BillingType == BillingTypeCode.SDE)
                    {
                        m_INIBillingAttribute = inINICentral.Owner_BillingAttribute_Online;
                    }
                    else if (BillingType == BillingTypeCode.Sales)
                    {
                        m_INIBillingAttribute = inINICentral.Owner_BillingAttribute_Sales;
                    }
                    else if (BillingType == BillingTypeCode.Internal)
                    {
                        m_INIBillingAttribute = inINICentral.Owner_BillingAttribute_Internal;
                    }
                    else
                    {
                        m_INIBillingAttribute = inINICentral.Owner_BillingAttribute_Admin;
                    }
                }
                return m_INIBillingAttribute;
            }
        }

        private INIOwnerAttribute m_INIOwnerAttribute;
        /// <summary>
        /// Resolved from PrimaryOwnerAttributeCD on first read and then cached. Changing
        /// PrimaryOwnerAttributeCD afterwards does not refresh it.
        /// </summary>
        public INIOwnerAttribute INIOwnerAttribute
        {
            get
            {
                if (m_INIOwnerAttribute == null)
                {
                    var inINISystem = INISystemValues.GetInstance(); ;
                    m_INIOwnerAttribute = inINISystem.GetINIOwnerAttribute(PrimaryOwnerAttributeCD);
                }
                return m_INIOwnerAttribute;
            }
        }

        /// <summary>
        /// Unlike the phone permissions below, this has no OwnerStartTime gate.
        /// </summary>
        public bool AllowAPI
        {
            get
            {
                return INIOwnerAttribute.AllowAPI;
            }
        }

        /// <summary>
        /// Returns false while OwnerStartTime is still in the future in UTC, whatever the attribute
        /// says. Once the start time has passed, the attribute's flag decides.
        /// </summary>
        public bool AllowPhoneEntry
        {
            get
            {
                if (((UTCDateTime)this.OwnerStartTime).DateTime > UTCDateTime.NowDateTime.DateTime)
                    return false;
                return INIOwnerAttribute.AllowPhoneEntry;
            }
        }

        /// <summary>
        /// Same start-time gate as AllowPhoneEntry, then the attribute's flag.
        /// </summary>
        public bool AllowCallPhone_Automatic
        {
            get
            {
                if (((UTCDateTime)OwnerStartTime).DateTime > UTCDateTime.NowDateTime.DateTime)
                    return false;
                return INIOwnerAttribute.AllowCallPhone_Automatic;
            }
        }

        public bool AllowCallPhone_Automatic_PhoneEntry
        {
            get
            {
                if (((UTCDateTime)OwnerStartTime).DateTime > UTCDateTime.NowDateTime.DateTime)
                    return false;
                return INIOwnerAttribute.AllowCallPhone_Automatic_PhoneEntry;
            }
        }

        //-------------------------CostTerm-------------------------

        public bool RequredCostPersonInBillingType
        {
            // True only for Internal and Admin billing types. SDE, Sales and any other value give
            // false.
            get
            {
                if (BillingType == BillingTypeCode.Internal)
                {
                    return true;
                }
                if (BillingType == BillingTypeCode.Admin)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Manager and Operator share the single CostPerson_UpdateTime stamp.
        /// </summary>
        public CostPerson CostPerson_Manager { get; private set; }
        public CostPerson CostPerson_Operator { get; private set; }
        public UTCDateTime CostPerson_UpdateTime { get; set; }

        public void UpdateCostManager(string inCostPerson_DepartmentName, string inCostPerson_PersonName, string inCostPerson_MailAddr, UTCDateTime inNow)
        {
            doUpdateCostPerson(CostPerson_Manager, inCostPerson_DepartmentName, inCostPerson_PersonName, inCostPerson_MailAddr, inNow);
        }

        public void UpdateCostOperator(string inCostPerson_DepartmentName, string inCostPerson_PersonName, string inCostPerson_MailAddr, UTCDateTime inNow)
        {
            doUpdateCostPerson(CostPerson_Operator, inCostPerson_DepartmentName, inCostPerson_PersonName, inCostPerson_MailAddr, inNow);
        }

        /// <summary>
        /// Edits the CostPerson object held by the property in place rather than replacing it. The
        /// update time moves only when at least one of the three fields differs, so repeating the
        /// same values leaves the stamp untouched.
        /// </summary>
        private void doUpdateCostPerson(CostPerson inCostPerson, string inCostPerson_DepartmentName, string inCostPerson_PersonName, string inCostPerson_MailAddr, UTCDateTime inNow)
        {
            if (inCostPerson.Same(inCostPerson_DepartmentName, inCostPerson_PersonName, inCostPerson_MailAddr))
                return;
            inCostPerson.DepartmentName = inCostPerson_DepartmentName;
            inCostPerson.PersonName = inCostPerson_PersonName;
            inCostPerson.MailAddr = inCostPerson_MailAddr;
            CostPerson_UpdateTime = inNow;
        }

        public CostMove CostMove { get; private set; }
        public CostMove CostMove_LastMonth { get; private set; }

        /// <summary>
        /// If nothing changed since this month's cutoff, the current CostMove was already in force
        /// last month and is returned. Otherwise the snapshot taken at the first change this month
        /// is returned. With a cutoff on day 1, an update on day 20 of the previous month gives
        /// CostMove, while one on day 3 of this month gives CostMove_LastMonth.
        /// </summary>
        public CostMove GetCurrentCostMove_LastMonth(UTCDateTime inNow)
        {
            UTCDateTime inThisMonth1st = doGetThisMonth1st(inNow);
            if (CostMove_UpdateTime.DateTime < inThisMonth1st.DateTime)
                return this.CostMove;
            return CostMove_LastMonth;
        }

        public UTCDateTime CostMove_UpdateTime { get; private set; }

        public void UpdateCostMove(
            bool inCostMove_Disable,
            string inCostMove_DepartmentName,
            string inCostMove_DestinationNumber,
            string inCostMove_CostCenterNumber,
            UTCDateTime inNow)
        {
            // Identical values are a no-op, so neither the snapshot nor the update time moves.
            if (this.CostMove.Same(inCostMove_Disable, inCostMove_DepartmentName, inCostMove_DestinationNumber, inCostMove_CostCenterNumber))
                return;
            UTCDateTime inThisMonth1st = doGetThisMonth1st(inNow);
            // Only the first change after the cutoff copies the current value into the snapshot.
            // Later changes in the same month keep the value that was in force before that month.
            if (CostMove_UpdateTime.DateTime < inThisMonth1st.DateTime)
                CostMove_LastMonth = this.CostMove;
            // A fresh object is needed because CostMove_LastMonth may now point at the old one,
            // and editing it in place would alter the snapshot too.
            this.CostMove = new CostMove();
            this.CostMove.DepartmentName = inCostMove_DepartmentName;
            this.CostMove.DestinationNumber = inCostMove_DestinationNumber;
            this.CostMove.CostCenterNumber = inCostMove_CostCenterNumber;
            this.CostMove.Disable = inCostMove_Disable;
            CostMove_UpdateTime = inNow;
        }

        /// <summary>
        /// The public setters bypass UpdateKickerPlan, so setting these directly takes no snapshot
        /// and leaves KickerPlan_UpdateTime as it is.
        /// </summary>
        public KickerPlanCode KickerPlan { get; set; }
        public KickerPlanCode KickerPlan_LastMonth { get; set; }

        /// <summary>
        /// Same rule as GetCurrentCostMove_LastMonth, applied to the kicker plan and its own update
        /// time.
        /// </summary>
        public KickerPlanCode GetCurrentKickerPlan_LastMonth(UTCDateTime inNow)
        {
            UTCDateTime inThisMonth1st = doGetThisMonth1st(inNow);
            if (KickerPlan_UpdateTime.DateTime < inThisMonth1st.DateTime)
                return KickerPlan;
            return KickerPlan_LastMonth;
        }

        /// <summary>
        /// Same snapshot-on-first-change-this-month logic as UpdateCostMove. An unchanged plan
        /// returns early.
        /// </summary>
        public void UpdateKickerPlan(KickerPlanCode inKickerPlan, UTCDateTime inNow)
        {
            if (KickerPlan == inKickerPlan)
                return;
            UTCDateTime inThisMonth1st = doGetThisMonth1st(inNow);
            if (KickerPlan_UpdateTime.DateTime < inThisMonth1st.DateTime)
                KickerPlan_LastMonth = KickerPlan;
            KickerPlan = inKickerPlan;
            KickerPlan_UpdateTime = inNow;
        }

        /// <summary>
        /// Returns the cutoff used by the last-month logic. The cutoff is never earlier than the
        /// configured Owner_CostMove_LastMonthPoint.
        /// </summary>
        private UTCDateTime doGetThisMonth1st(UTCDateTime inNow)
        {
            var inINICentral = INICentralValues.INIInstance;
            // Keeps the first six characters of the local date (year and month) and appends "01",
            // so day 17 of a month becomes day 1 of that month.
            UTCDateTime inThisMonth1st = new UTCDateTime(inNow.SaveLocalDate.Substring(0, 6) + "01", true);
            // Before the configured point, that point replaces the month start as the cutoff.
            if (inThisMonth1st.DateTime < inINICentral.Owner_CostMove_LastMonthPoint.DateTime)
                return inINICentral.Owner_CostMove_LastMonthPoint;
            return inThisMonth1st;
        }

        public UTCDateTime KickerPlan_UpdateTime { get; set; }
        #endregion PropertyMethods

        #region StandardMethod

        /// <summary>
        /// Resets to defaults. This throws DBUserException through doGetDefaultOwnerAttributeCD
        /// when no owner attributes are defined.
        /// </summary>
        protected override void ClearValue()
        {
            PrimaryOwnerAttributeCD = doGetDefaultOwnerAttributeCD();
            CostPerson_Manager = new CostPerson();
            CostPerson_Operator = new CostPerson();
            CostPerson_UpdateTime = UTCDateTime.InitialDateTime;
            CostMove = new CostMove();
            CostMove_LastMonth = new CostMove();
            CostMove_UpdateTime = UTCDateTime.InitialDateTime;
            KickerPlan = KickerPlanCode.Plan_A;
            KickerPlan_LastMonth = KickerPlanCode.Plan_A;
            KickerPlan_UpdateTime = UTCDateTime.InitialDateTime;
        }

        private string doGetDefaultOwnerAttributeCD()
        {
            var inINISystem = INISystemValues.GetInstance();
            // Without this check, indexing an empty array would throw an IndexOutOfRangeException
            // instead of the DBUserException.
            if (inINISystem.INIOwnerAttributes.Length == 0)
                throw new DBUserException("OwnerAttribute Not Define");
            return inINISystem.INIOwnerAttributes[0].OwnerAttributeCD;
        }

        protected override void GetValue()
        {
            // Slot positions must match the indexes read in SetValue. The empty slots are still
            // written so that later slots keep their positions.
            var inItems = new BSTRX(18);
            inItems[0] = String.Empty;
            inItems[1] = PrimaryOwnerAttributeCD;
            inItems[2] = String.Empty;
            inItems[3] = String.Empty;
            inItems[4] = CostPerson_Manager.EncodeString;
            inItems[5] = CostPerson_Operator.EncodeString;
            inItems[6] = CostPerson_UpdateTime.SaveDateTimeWithMillisec;
            inItems[7] = String.Empty;
            inItems[8] = String.Empty;
            inItems[9] = String.Empty;
            inItems[10] = String.Empty;
            inItems[11] = CostMove_UpdateTime.SaveDateTimeWithMillisec;
            inItems[12] = String.Empty;
            inItems[13] = ((int)KickerPlan).ToString();
            inItems[14] = ((int)KickerPlan_LastMonth).ToString();
            inItems[15] = KickerPlan_UpdateTime.SaveDateTimeWithMillisec;
            inItems[16] = CostMove.EncodeString;
            inItems[17] = CostMove_LastMonth.EncodeString;
            Information = inItems.Plain;
        }

        protected override void SetValue()
        {
            var inItems = new BSTRX(Information, BSTRX.StringStyle.Plain);

            // Fewer than two slots means no stored attribute code, so the first INI attribute is
            // used.
            if (inItems.Items.Length < 2)
                PrimaryOwnerAttributeCD = doGetDefaultOwnerAttributeCD();
            else
                PrimaryOwnerAttributeCD = inItems[1];

            // Any shorter string falls back to defaults for every cost and plan field. These match
            // ClearValue except KickerPlan_UpdateTime, which gets a fixed timestamp instead of
            // InitialDateTime.
            if (inItems.Items.Length < 18)
            {
                CostPerson_Manager = new CostPerson();
                CostPerson_Operator = new CostPerson();
                CostPerson_UpdateTime = UTCDateTime.InitialDateTime;
                CostMove = new CostMove();
                CostMove_LastMonth = new CostMove();
                CostMove_UpdateTime = UTCDateTime.InitialDateTime;
                KickerPlan = KickerPlanCode.Plan_A;
                KickerPlan_LastMonth = KickerPlanCode.Plan_A;
                KickerPlan_UpdateTime = new UTCDateTime("20200401000000", true);
                return;
            }

            CostPerson_Manager = new CostPerson(inItems[4]);
            CostPerson_Operator = new CostPerson(inItems[5]);
            CostPerson_UpdateTime = new UTCDateTime(inItems[6]);
            CostMove_UpdateTime = new UTCDateTime(inItems[11]);
            // int.Parse throws a FormatException on a non-numeric slot. The cast does not check
            // that the number is a defined KickerPlanCode.
            KickerPlan = (KickerPlanCode)int.Parse(inItems[13]);
            KickerPlan_LastMonth = (KickerPlanCode)int.Parse(inItems[14]);
            KickerPlan_UpdateTime = new UTCDateTime(inItems[15]);
            CostMove = new CostMove(inItems[16]);
            CostMove_LastMonth = new CostMove(inItems[17]);
        }
        #endregion StandardMethod

        #region DBAccess

        #region GetTBL

        /// <summary>
        /// Runs the given select and converts each row through Creator.
        /// </summary>
        public static TBLUniversalOwner[] GetTBLUniversalOwners(string inSelect, DBConnectionBase inConnection)
        {
            return doGetTBLUniversalOwners(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator));
        }

        public static TBLUniversalOwner[] GetTBLUniversalOwners(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLUniversalOwners(DBTableSQLBase.GetTBL(inSelect, inConnection, Creator, inCommandTimeout));
        }

        /// <summary>
        /// Formats c_UniqueSelect with "U01T", "U01000" and the key escaped by SetDBString, then
        /// expects at most one row.
        /// </summary>
        public static TBLUniversalOwner GetTBLUniversalOwner(string inPrimaryKey, DBConnectionBase inConnection)
        {
            return doGetTBLUniversalOwner(DBTableSQLBase.GetTBL(
                String.Format(c_UniqueSelect, "U01T", "U01000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator));
        }

        public static TBLUniversalOwner GetTBLUniversalOwner(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLUniversalOwner(DBTableSQLBase.GetTBL(
                String.Format(c_UniqueSelect, "U01T", "U01000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }

        public static TBLUniversalOwner GetTBLUniversalOwnerWithLock(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // The lock select is refused outside a transaction, and this throws before any query
            // runs.
            if (inConnection.InTransaction == false)
                throw new DBUserException("Transaction Error");
            return doGetTBLUniversalOwner(DBTableSQLBase.GetTBL(
                String.Format(c_UniqueSelectLock, "U01T", "U01000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator));
        }

        public static TBLUniversalOwner GetTBLUniversalOwnerWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            if (inConnection.InTransaction == false)
                throw new DBUserException("Transaction Error");
            return doGetTBLUniversalOwner(DBTableSQLBase.GetTBL(
                String.Format(c_UniqueSelectLock, "U01T", "U01000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }

        /// <summary>
        /// The paged variant passes the row number and offset through to GetTBL unchanged.
        /// </summary>
        public static TBLUniversalOwner[] GetTBLUniversalOwnersPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
        {
            return doGetTBLUniversalOwners(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator)); ;
        }

        public static TBLUniversalOwner[] GetTBLUniversalOwnersPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLUniversalOwners(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout)); ;
        }

        private static TBLUniversalOwner[] doGetTBLUniversalOwners(DBTableBase[] inTableBases)
        {
            var outList = new List<TBLUniversalOwner>();
            // The foreach variable's type makes each element be cast, so a row of another type
            // throws an InvalidCastException.
            foreach (TBLUniversalOwner inTable in inTableBases)
                outList.Add(inTable);
            return outList.ToArray();
        }

        private static TBLUniversalOwner doGetTBLUniversalOwner(DBTableBase[] inTableBases)
        {
            // Both zero rows and more than one row give null, so callers cannot tell "missing"
            // from "ambiguous".
            if (inTableBases.Length == 1)
                return (TBLUniversalOwner)inTableBases[0];
            return null;
        }

        /// <summary>
        /// Passed to GetTBL as the factory that builds an instance from each reader row.
        /// </summary>
        private static TBLUniversalOwner Creator(DBReaderBase inReader)
        {
            return new TBLUniversalOwner(inReader);
        }

        #endregion GetTBL
        #endregion DBAccess
    }
}
