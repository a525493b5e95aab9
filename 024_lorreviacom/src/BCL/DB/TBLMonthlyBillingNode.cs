/*
 * Record type for monthly billing node rows (table U13T, key U13000) that keeps eight extra fields
 * packed in the inherited Information payload. GetValue packs the fields into a BSTRX list,
 * SetValue unpacks them and ClearValue resets them. The static finders run a select through
 * DBTableSQLBase.GetTBL with Creator as the row factory, then cast the results into a typed array
 * or a single record. Two properties sort the node type into hour-based or day-based data.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
  public class TBLMonthlyBillingNode : TBLMonthlyBillingNode_Base
  {
    public TBLMonthlyBillingNode ()
    {
    }

    public TBLMonthlyBillingNode (DBReaderBase inReader)
    : base(inReader)
    {
    }

    public string BillingName { get; set; }

    public string Remarks { get; set; }

    public string NodeID { get; set; }

    public string NodeCD { get; set; }

    public int StatisticsLimitDays { get; set; }

    public int EndpointWatchMaxNumber { get; set; }

    public int PerPrice { get; set; }
    
    /// <summary>
    /// Per-unit price for display. For EndpointWatch nodes the stored price is split across
    /// EndpointWatchMaxNumber by integer division: 1000 over 3 gives 333, and that type needs a
    /// non-zero maximum. Every other type shows PerPrice unchanged.
    /// </summary>
    public int PerPrice4Display
    {
      get
      {
        if (this.BillingNodeType == BillingNodeTypeCode.EndpointWatch)
          return this.PerPrice / this.EndpointWatchMaxNumber;
        return this.PerPrice;
      }
    }

    public int Quantity { get; set; }

    /// <summary>
    /// True only for Agent, Custom0 and Custom1 nodes; every other type gives false, including the
    /// types that IsDaysData accepts.
    /// </summary>
    public bool IsHoursData
    {
      get
      {
        if (this.BillingNodeType == BillingNodeTypeCode.Agent)
          return true;
        if (this.BillingNodeType == BillingNodeTypeCode.Custom0)
          return true;
        if (this.BillingNodeType == BillingNodeTypeCode.Custom1)
          return true;
        return false;
      }
    }

    /// <summary>
    /// True only for EndpointWatch and APIWatch nodes, so a type may count as neither hours nor
    /// days data.
    /// </summary>
    public bool IsDaysData
    {
      get
      {
        if (this.BillingNodeType == BillingNodeTypeCode.EndpointWatch)
          return true;
        if (this.BillingNodeType == BillingNodeTypeCode.APIWatch)
          return true;
        return false;
      }
    }

    protected override void ClearValue ()
    {
      this.BillingName = string.Empty;
      this.Remarks = string.Empty;
      this.NodeID = string.Empty;
      this.NodeCD = string.Empty;
      this.StatisticsLimitDays = 0;
      this.EndpointWatchMaxNumber = 0;
      this.PerPrice = 0;
      this.Quantity = 0;
    }

    /// <summary>
    /// Unpacks Information into the eight fields, using the same slot order as GetValue. An empty
    /// payload resets every field to its default. Otherwise slots 4 to 7 go through int.Parse,
    /// which throws FormatException on text that is not a number.
    /// </summary>
    protected override void SetValue ()
    {
      if (string.IsNullOrEmpty(this.Information))
        {
          this.BillingName = string.Empty;
          this.Remarks = string.Empty;
          this.NodeID = string.Empty;
          this.NodeCD = string.Empty;
          this.StatisticsLimitDays = 0;
          this.EndpointWatchMaxNumber = 0;
          this.PerPrice = 0;
          this.Quantity = 0;

          return;
        }

      BSTRX _list = new BSTRX(this.Information, BSTRX.StringStyle.Base64Extension);
      this.BillingName = _list[0];
      this.Remarks = _list[1];
      this.NodeID = _list[2];
      this.NodeCD = _list[3];
      this.StatisticsLimitDays = int.Parse(_list[4]);
      this.EndpointWatchMaxNumber = int.Parse(_list[5]);
      this.PerPrice = int.Parse(_list[6]);
      this.Quantity = int.Parse(_list[7]);
    }

    /// <summary>
    /// Packs the eight fields into Information as a Base64Extension string. The slot order must
    /// match SetValue, and numbers are stored as their ToString text.
    /// </summary>
    protected override void GetValue ()
    {
      BSTRX _list = new BSTRX(8);
      _list[0] = this.BillingName;
      _list[1] = this.Remarks;
      _list[2] = this.NodeID;
      _list[3] = this.NodeCD;
      _list[4] = this.StatisticsLimitDays.ToString();
      _list[5] = this.EndpointWatchMaxNumber.ToString();
      _list[6] = this.PerPrice.ToString();
      _list[7] = this.Quantity.ToString();

      this.Information = _list.Base64Extension;
    }

    /// <summary>
    /// Runs a select supplied by the caller and returns every row as a typed record, or an empty
    /// array when no row comes back.
    /// </summary>
    public static TBLMonthlyBillingNode[] GetTBLMonthlyBillingNodes (string inSelect, DBConnectionBase inConnection)
      => doGetTBLMonthlyBillingNodes(DBTableSQLBase.GetTBL(inSelect, inConnection, new DBTableBase.NewObjectDelegate(TBLMonthlyBillingNode.Creator)));

    public static TBLMonthlyBillingNode[] GetTBLMonthlyBillingNodes (string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
      => doGetTBLMonthlyBillingNodes(DBTableSQLBase.GetTBL(inSelect, inConnection, new DBTableBase.NewObjectDelegate(TBLMonthlyBillingNode.Creator), inCommandTimeout));

    /// <summary>
    /// Builds the unique-key select from c_UniqueSelect for table U13T and key U13000; returns null
    /// unless exactly one row comes back.
    /// </summary>
    public static TBLMonthlyBillingNode GetTBLMonthlyBillingNode (string inPrimaryKey, DBConnectionBase inConnection)
      => doGetTBLMonthlyBillingNode(DBTableSQLBase.GetTBL(string.Format(TBLMonthlyBillingNode_Base.c_UniqueSelect, "U13T", "U13000", SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(TBLMonthlyBillingNode.Creator)));

    public static TBLMonthlyBillingNode GetTBLMonthlyBillingNode (string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
      => doGetTBLMonthlyBillingNode(DBTableSQLBase.GetTBL(string.Format(TBLMonthlyBillingNode_Base.c_UniqueSelect, "U13T", "U13000", SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(TBLMonthlyBillingNode.Creator), inCommandTimeout));

    /// <summary>
    /// Locking lookup: throws DBUserException outside a transaction, and otherwise uses the
    /// c_UniqueSelectLock template.
    /// </summary>
    public static TBLMonthlyBillingNode GetTBLMonthlyBillingNodeWithLock (string inPrimaryKey, DBConnectionBase inConnection)
    {
      if (!inConnection.InTransaction)
        throw new DBUserException("Transaction Error");
      return doGetTBLMonthlyBillingNode(DBTableSQLBase.GetTBL(string.Format(TBLMonthlyBillingNode_Base.c_UniqueSelectLock, "U13T", "U13000", SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(TBLMonthlyBillingNode.Creator)));
    }

    public static TBLMonthlyBillingNode GetTBLMonthlyBillingNodeWithLock (string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
    {
      if (!inConnection.InTransaction)
        throw new DBUserException("Transaction Error");
      return doGetTBLMonthlyBillingNode(DBTableSQLBase.GetTBL(string.Format(TBLMonthlyBillingNode_Base.c_UniqueSelectLock, "U13T", "U13000", SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(TBLMonthlyBillingNode.Creator), inCommandTimeout));
    }

    /// <summary>
    /// Paged form: passes the row count and offset to GetTBL together with the select.
    /// </summary>
    public static TBLMonthlyBillingNode[] GetTBLMonthlyBillingNodesPage (string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
      => doGetTBLMonthlyBillingNodes(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new DBTableBase.NewObjectDelegate(TBLMonthlyBillingNode.Creator)));

    public static TBLMonthlyBillingNode[] GetTBLMonthlyBillingNodesPage (string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)	
      => doGetTBLMonthlyBillingNodes(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new DBTableBase.NewObjectDelegate(TBLMonthlyBillingNode.Creator), inCommandTimeout));

    private static TBLMonthlyBillingNode[] doGetTBLMonthlyBillingNodes (DBTableBase[] inTableBases)
    {
      System.Collections.Generic.List<TBLMonthlyBillingNode> _list = new System.Collections.Generic.List<TBLMonthlyBillingNode>();
      // The foreach casts each element, so a row object of another type would throw
      // InvalidCastException.
      foreach (TBLMonthlyBillingNode _tableBase in inTableBases)
        _list.Add(_tableBase);
      return _list.ToArray();
    }

    private static TBLMonthlyBillingNode doGetTBLMonthlyBillingNode (DBTableBase[] inTableBases)
    {
      // Zero rows and more than one row both give null.
      if (inTableBases.Length == 1)
        return (TBLMonthlyBillingNode)inTableBases[0];
      return null;
    }

    /// <summary>
    /// Row factory handed to GetTBL; builds each record directly from the reader.
    /// </summary>
    private static TBLMonthlyBillingNode Creator (DBReaderBase inReader)
     => new TBLMonthlyBillingNode(inReader);
  }
}
