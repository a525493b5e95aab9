/*
 * Maps one row of table U12T to an object and builds the SQL text that inserts, updates or deletes
 * that row. The constructors register the three SQL builders, the clear routine and the recover
 * routine with the base class as callbacks. Each builder first calls the GetValue hook and saves
 * the update count and both timestamps before advancing them; RecoverMethod puts the saved values
 * back. Updates and deletes match on the update count the record was loaded with, and the Refresh
 * methods reload the row through TBLMonthlyBillingDetail. Subclasses keep their own data in the
 * Information column through the SetValue, GetValue and ClearValue hooks.
 */
using System;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
  public class TBLMonthlyBillingDetail_Base : DBTableSQL
  {
    /// <summary>
    /// Snapshot of the update count and both timestamps, taken by each SQL builder before it
    /// changes them; RecoverMethod restores from these three fields.
    /// </summary>
    private int m_RecoverUpCount;
    private UTCDateTime m_RecoverCreateDate;
    private UTCDateTime m_RecoverUpDateDate;
    private string m_MonthlyBillingDetailID;
    private string m_MonthlyOwnerBillingID;
    private BillingAppTypeCode m_BillingAppType;
    private DataCreatorTypeCode m_DataCreatorType;
    private int m_Billing;
    private UTCDateTime m_CreateTime;
    private UTCDateTime m_UpdateTime;
    private int m_UpdateCount;

    /// <summary>
    /// Read from column U12102 by SetRecord and copied by SetRefresh; kept protected so derived
    /// classes can use it.
    /// </summary>
    protected string m_BillingName;

    protected string m_Remarks;

    public TBLMonthlyBillingDetail_Base ()
		{
			this.SetInterface(new DBTableBase.DBCallBackDelegate(this.InsertSQL), new DBTableBase.DBCallBackDelegate(this.UpdateSQL), new DBTableBase.DBCallBackDelegate(this.DeleteSQL), new DBTableBase.ClearCallBackDelegate(this.ClearRecord), new DBTableBase.RecoverCallBackDelegate(this.RecoverMethod));
      this.Clear();
		}

    /// <summary>
    /// Builds a record from the reader's current row: defaults are set first, then SetRecord
    /// overwrites them with the column values and runs SetValue.
    /// </summary>
    public TBLMonthlyBillingDetail_Base (DBReaderBase inReader)
    : base(inReader)
    {
      this.SetInterface(new DBTableBase.DBCallBackDelegate(this.InsertSQL), new DBTableBase.DBCallBackDelegate(this.UpdateSQL), new DBTableBase.DBCallBackDelegate(this.DeleteSQL), new DBTableBase.ClearCallBackDelegate(this.ClearRecord), new DBTableBase.RecoverCallBackDelegate(this.RecoverMethod));
      this.Clear();
      this.SetRecord(inReader);
    }

    /// <summary>
    /// Resets every field to its default and gives the record a new GUID as its key, so an insert
    /// made without further setup gets a fresh ID; ClearValue runs last so subclasses reset their
    /// own fields too.
    /// </summary>
    protected virtual void ClearRecord ()
    {
      this.m_MonthlyBillingDetailID = GUID.GetGUID();
      this.m_MonthlyOwnerBillingID = string.Empty;
      this.AppOwnerCD = string.Empty;
      this.m_BillingAppType = BillingAppTypeCode.BCL;
      this.NodeCD = string.Empty;
      this.m_DataCreatorType = DataCreatorTypeCode.Fixer;
      this.m_Billing = 0;

      this.m_BillingName = string.Empty;
      this.m_Remarks = string.Empty;

      this.m_CreateTime = UTCDateTime.InitialDateTime;
      this.m_UpdateTime = UTCDateTime.InitialDateTime;
      this.m_UpdateCount = 0;
      this.ClearValue();
    }

    /// <summary>
    /// Returns the INSERT text for U12T. Create and update times are both set to now, and the
    /// update count is written as it stands, so a cleared record is inserted with count 0. The
    /// earlier values are saved so RecoverMethod can put them back.
    /// </summary>
    protected virtual string InsertSQL ()
    {
      // GetValue runs first so a subclass can pack its data into Information before Information is
      // written into the statement.
      this.GetValue();
      this.m_RecoverUpCount = this.m_UpdateCount;
      this.m_RecoverCreateDate = new UTCDateTime(this.m_CreateTime.DateTime);
      this.m_RecoverUpDateDate = new UTCDateTime(this.m_UpdateTime.DateTime);
      this.m_CreateTime = UTCDateTime.NowDateTime;
      this.m_UpdateTime = new UTCDateTime(this.m_CreateTime.DateTime);

      return "INSERT INTO U12T (U12000,U12001,U12010,U12011,U12012,U12051,U12101,U12102,U12104,U12200,U12901,U12902,U12903) VALUES (" + SetDBString(this.m_MonthlyBillingDetailID) + "," + SetDBString(this.m_MonthlyOwnerBillingID) + "," + SetDBString(this.AppOwnerCD) + "," + SetDBInt((int)this.m_BillingAppType) + "," + SetDBString(this.NodeCD) + "," + SetDBInt((int)this.m_DataCreatorType) + "," + SetDBInt(this.m_Billing) + "," + SetDBBase64ExtensionString_UNICODE(string.Empty) + "," + SetDBBase64ExtensionString_UNICODE(string.Empty) + "," + SetDBString(this.Information) + "," + SetDBUTCDateTime(this.m_CreateTime) + "," + SetDBUTCDateTime(this.m_UpdateTime) + "," + SetDBInt(this.m_UpdateCount) + ")";
    }

    /// <summary>
    /// Returns the UPDATE text, guarded by the update count: SET writes the next count while WHERE
    /// matches the count the record was loaded with. For example, a record loaded with count 3
    /// writes U12903=4 WHERE U12903 = 3; if another writer has already moved the row to 4, no row
    /// matches. The key U12000 appears only in the WHERE clause, so it is never changed here.
    /// </summary>
    protected virtual string UpdateSQL ()
    {
      this.GetValue();
      this.m_RecoverUpCount = this.m_UpdateCount;
      this.m_RecoverCreateDate = new UTCDateTime(this.m_CreateTime.DateTime);
      this.m_RecoverUpDateDate = new UTCDateTime(this.m_UpdateTime.DateTime);
      this.m_UpdateCount = this.m_UpdateCount + 1;
      this.m_UpdateTime = UTCDateTime.NowDateTime;

      return "UPDATE U12T SET U12001=" + SetDBString(this.m_MonthlyOwnerBillingID) + ",U12010=" + SetDBString(this.AppOwnerCD) + ",U12011=" + SetDBInt((int)this.m_BillingAppType) + ",U12012=" + SetDBString(this.NodeCD) + ",U12051=" + SetDBInt((int)this.m_DataCreatorType) + ",U12101=" + SetDBInt(this.m_Billing) + ",U12102=" + SetDBBase64ExtensionString_UNICODE(string.Empty) + ",U12104=" + SetDBBase64ExtensionString_UNICODE(string.Empty) + ",U12200=" + SetDBString(this.Information) + ",U12901=" + SetDBUTCDateTime(this.m_CreateTime) + ",U12902=" + SetDBUTCDateTime(this.m_UpdateTime) + ",U12903=" + SetDBInt(this.m_UpdateCount) + " WHERE U12000 = " + SetDBString(this.m_MonthlyBillingDetailID) + " AND U12903 = " + SetDBInt(this.m_RecoverUpCount);
    }

    /// <summary>
    /// Returns the DELETE text, matched on the key and on the update count as loaded, so a row
    /// changed since loading is not removed. The in-memory count is still advanced, and
    /// RecoverMethod can restore it.
    /// </summary>
    protected virtual string DeleteSQL ()
    {
      this.GetValue();
      this.m_RecoverUpCount = this.m_UpdateCount;
      this.m_RecoverCreateDate = new UTCDateTime(this.m_CreateTime.DateTime);
      this.m_RecoverUpDateDate = new UTCDateTime(this.m_UpdateTime.DateTime);
      this.m_UpdateCount = this.m_UpdateCount + 1;

      return "DELETE FROM U12T " + " WHERE U12000 = " + SetDBString(this.m_MonthlyBillingDetailID) + " AND U12903 = " + SetDBInt(this.m_RecoverUpCount);
    }

    /// <summary>
    /// Loads every column from the reader's current row. The nullable text columns NodeCD and
    /// Information default to empty, and a BillingAppType number that is not defined in the enum
    /// falls back to Monitor. DataCreatorType is cast without that check.
    /// </summary>
    protected virtual void SetRecord (DBReaderBase inReader)
    {
      this.m_MonthlyBillingDetailID = inReader.GetDBString("U12000");
      this.m_MonthlyOwnerBillingID = inReader.GetDBString("U12001");
      this.AppOwnerCD = inReader.GetDBString("U12010");
      int BillingAppTypeTmp = inReader.GetDBInt("U12011");
      if (EnumMethod.IsDefined_Number<BillingAppTypeCode>(BillingAppTypeTmp))
        this.m_BillingAppType = (BillingAppTypeCode)BillingAppTypeTmp;
      else
        this.m_BillingAppType = BillingAppTypeCode.Monitor;
      this.NodeCD = inReader.GetDBString_Null("U12012", string.Empty);
      this.m_DataCreatorType = (DataCreatorTypeCode)inReader.GetDBInt("U12051");
      this.m_Billing = inReader.GetDBInt("U12101");
      this.Information = inReader.GetDBString_Null("U12200", string.Empty);
      this.m_CreateTime = inReader.GetDBUTCDateTime("U12901");
      this.m_UpdateTime = inReader.GetDBUTCDateTime("U12902");
      this.m_UpdateCount = inReader.GetDBInt("U12903");

      this.m_BillingName = inReader.GetDBBase64ExtensionString("U12102");
      this.m_Remarks = inReader.GetDBBase64ExtensionString("U12104");

      // SetValue runs after Information is set, so subclasses unpack the payload as loaded.
      this.SetValue();
    }

    protected virtual void SetValue ()
    {
    }
    protected virtual void GetValue ()
    {
    }
    protected virtual void ClearValue ()
    {
    }

    /// <summary>
    /// Recover callback: restores the count and both timestamps that the most recent Insert, Update
    /// or Delete builder saved.
    /// </summary>
    protected virtual void RecoverMethod ()
    {
      this.m_UpdateCount = this.m_RecoverUpCount;
      this.m_UpdateTime = new UTCDateTime(this.m_RecoverUpDateDate.DateTime);
      this.m_CreateTime = new UTCDateTime(this.m_RecoverCreateDate.DateTime);
    }

    /// <summary>
    /// Reloads this record by its ID and overwrites every field; throws DBUserException when the
    /// row no longer exists.
    /// </summary>
    public virtual void Refresh (DBConnectionBase inConnection)
    {
      TBLMonthlyBillingDetail TBLMonthlyBillingDetailRecord = TBLMonthlyBillingDetail.GetTBLMonthlyBillingDetail(this.m_MonthlyBillingDetailID, inConnection);
      if (TBLMonthlyBillingDetailRecord == null)
        throw new DBUserException("Refresh Error -- Data Not Found");
      this.SetRefresh(TBLMonthlyBillingDetailRecord);
    }

    /// <summary>
    /// Same as Refresh, but reads through the locking lookup.
    /// </summary>
    public virtual void RefreshWithLock (DBConnectionBase inConnection)
    {
      TBLMonthlyBillingDetail TBLMonthlyBillingDetailRecord = TBLMonthlyBillingDetail.GetTBLMonthlyBillingDetailWithLock(this.m_MonthlyBillingDetailID, inConnection);
      if (TBLMonthlyBillingDetailRecord == null)
        throw new DBUserException("Refresh Error -- Data Not Found");
      this.SetRefresh(TBLMonthlyBillingDetailRecord);
    }

    /// <summary>
    /// Returns false and leaves this object unchanged when the row is gone or its update count
    /// differs from the one held here, which means the row changed after loading; otherwise it
    /// reloads the record and returns true.
    /// </summary>
    public virtual bool RefreshWithCheck (DBConnectionBase inConnection)
    {
      TBLMonthlyBillingDetail TBLMonthlyBillingDetailRecord = TBLMonthlyBillingDetail.GetTBLMonthlyBillingDetail(this.m_MonthlyBillingDetailID, inConnection);
      if (TBLMonthlyBillingDetailRecord == null)
        return false;
      if (this.m_UpdateCount != TBLMonthlyBillingDetailRecord.UpdateCount)
        return false;
      this.SetRefresh(TBLMonthlyBillingDetailRecord);
      return true;
    }

    /// <summary>
    /// Locking form of RefreshWithCheck, with the same two false cases.
    /// </summary>
    public virtual bool RefreshWithLockCheck (DBConnectionBase inConnection)
    {
      TBLMonthlyBillingDetail TBLMonthlyBillingDetailRecord = TBLMonthlyBillingDetail.GetTBLMonthlyBillingDetailWithLock(this.m_MonthlyBillingDetailID, inConnection);
      if (TBLMonthlyBillingDetailRecord == null)
        return false;
      if (this.m_UpdateCount != TBLMonthlyBillingDetailRecord.UpdateCount)
        return false;
      this.SetRefresh(TBLMonthlyBillingDetailRecord);
      return true;
    }

    /// <summary>
    /// Copies every field from a freshly read record, including the protected name and remarks,
    /// then runs SetValue so subclass fields follow the new Information.
    /// </summary>
    private void SetRefresh (TBLMonthlyBillingDetail inTBLMonthlyBillingDetail)
    {
      this.m_MonthlyBillingDetailID = inTBLMonthlyBillingDetail.MonthlyBillingDetailID;
      this.m_MonthlyOwnerBillingID = inTBLMonthlyBillingDetail.MonthlyOwnerBillingID;
      this.AppOwnerCD = inTBLMonthlyBillingDetail.AppOwnerCD;
      this.m_BillingAppType = inTBLMonthlyBillingDetail.BillingAppType;
      this.NodeCD = inTBLMonthlyBillingDetail.NodeCD;
      this.m_DataCreatorType = inTBLMonthlyBillingDetail.DataCreatorType;
      this.m_Billing = inTBLMonthlyBillingDetail.Billing;
      this.Information = inTBLMonthlyBillingDetail.Information;
      this.m_CreateTime = inTBLMonthlyBillingDetail.CreateTime;
      this.m_UpdateTime = inTBLMonthlyBillingDetail.UpdateTime;
      this.m_UpdateCount = inTBLMonthlyBillingDetail.UpdateCount;

      this.m_BillingName = inTBLMonthlyBillingDetail.m_BillingName;
      this.m_Remarks = inTBLMonthlyBillingDetail.m_Remarks;

      this.SetValue();
    }

    public virtual string MonthlyBillingDetailID
    {
      get { return this.m_MonthlyBillingDetailID; }
    }

    public virtual string MonthlyOwnerBillingID
    {
      get { return this.m_MonthlyOwnerBillingID; }
      set { this.m_MonthlyOwnerBillingID = value; }
    }

    public virtual string AppOwnerCD { get; set; }

    /// <summary>
    /// Set only inside this class, by ClearRecord, SetRecord and SetRefresh.
    /// </summary>
    public virtual string NodeCD { get; private set; }

    public virtual BillingAppTypeCode BillingAppType
    {
      get { return this.m_BillingAppType; }
      set { this.m_BillingAppType = value; }
    }

    public virtual DataCreatorTypeCode DataCreatorType
    {
      get { return this.m_DataCreatorType; }
      set { this.m_DataCreatorType = value; }
    }

    public virtual int Billing
    {
      get { return this.m_Billing; }
      set { this.m_Billing = value; }
    }

    /// <summary>
    /// Packed payload stored in U12200; subclasses fill it in GetValue and read it in SetValue.
    /// </summary>
    protected virtual string Information { get; set; }

    public virtual UTCDateTime CreateTime
    {
      get { return this.m_CreateTime; }
    }

    public virtual UTCDateTime UpdateTime
    {
      get { return this.m_UpdateTime; }
    }

    public virtual int UpdateCount
    {
      get { return this.m_UpdateCount; }
    }
  }
}
