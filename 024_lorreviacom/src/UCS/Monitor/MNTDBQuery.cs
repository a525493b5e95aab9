/*
 * Holds one database query monitoring result and converts it to and from a BSTRX item list:
 * database, query code, query text, row count, response time and error message. The value
 * constructor keeps lowercased copies of the database name and query code next to the caller's
 * original spelling. The BSTRX constructor reads the same eight items back, starting at
 * BaseItemCount, and SetItem writes them in that order. GetAlterStrings puts the original
 * spellings, query text and message into message placeholders. CleanupData runs after the base
 * class's cleanup and covers every string field.
 */
using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
  #region MNTDBQueryクラス
  /// <summary>
  /// MNTDBQueryクラス
  /// </summary>
  public class MNTDBQuery : MNTBase
  {
    #region プロパティ/フィールド

    #region DBName
    /// <summary>
    /// Lowercased copy of the database name. The caller's spelling is kept separately in
    /// m_DBNameForDisplay, and both are written to the BSTRX.
    /// </summary>
    private string  m_DBName;
    public string DBName
    {
      get { return this.m_DBName; }
    }
    #endregion

    #region QueryCD
    /// <summary>
    /// Lowercased like m_DBName, with its own display copy in m_QueryCDForDisplay.
    /// </summary>
    private string  m_QueryCD;
    public string QueryCD
    {
      get { return this.m_QueryCD; }
    }
    #endregion

    #region QueryString
    private string  m_QueryString;
    public string QueryString
    {
      get { return this.m_QueryString; }
    }
    #endregion

    #region ResultCount
    /// <summary>
    /// Parsed with int.Parse when read from a BSTRX, so the stored text must be a plain integer or
    /// construction throws FormatException.
    /// </summary>
    private int     m_ResultCount;
    public int ResultCount
    {
      get { return this.m_ResultCount; }
    }
    #endregion

    #region ResponseTimeMilliSeconds
    private long    m_ResponseTimeMilliSeconds;
    public long ResponseTimeMilliSeconds
    {
      get { return this.m_ResponseTimeMilliSeconds; }
    }
    #endregion

    #region Message
    private string m_Message;
    public string Message
    {
      get { return this.m_Message; }
    }
    #endregion

    #region DBNameForDisplay
    private string  m_DBNameForDisplay;
    public string DBNameForDisplay
    {
      get { return this.m_DBNameForDisplay; }
    }
    #endregion

    #region QueryCDForDisplay
    private string m_QueryCDForDisplay;
    public string QueryCDForDisplay
    {
      get { return this.m_QueryCDForDisplay; }
    }
    #endregion

    #endregion  // プロパティ/フィールド

    #region コンストラクタ

    #region MNTDBQuery(inWatcherType, inNodeID, inDBName, inQueryCD, inQueryString, inResultCount, inResponseTimeMilliSeconds, inMessage)
    /// <summary>
    /// MNTDBQueryクラスコンストラクタ
    /// </summary>
    /// <param name="inWatcherType">監視種別</param>
    /// <param name="inNodeID">部署コード</param>
    /// <param name="inDBName">DB名</param>
    /// <param name="inQueryCD">クエリコード</param>
    /// <param name="inQueryString">クエリ文字列</param>
    /// <param name="inResultCount">検索結果の行数</param>
    /// <param name="inResponseTimeMilliSeconds">処理時間</param>
    /// <param name="inMessage">エラー時のメッセージ</param>
    /// <returns></returns>
    public MNTDBQuery(WatcherTypeCode inWatcherType, string inNodeID, string inDBName, string inQueryCD, string inQueryString, int inResultCount, long inResponseTimeMilliSeconds, string inMessage)
                                                            : base(MonitorRecTypeCode.DBQuery, inWatcherType, NewestVersionBaseItemCount + 8, INIAgentENV.OwnerID, INIAgentENV.OwnerCD, inNodeID,
                                                                                                                                                                                                                                                    null)
    {
      // ToLower throws NullReferenceException if inDBName or inQueryCD is null, so both must be
      // non-null. QueryString and Message are stored exactly as given.
      this.m_DBName                   = inDBName.ToLower();
      this.m_QueryCD                  = inQueryCD.ToLower();
      this.m_QueryString              = inQueryString;
      this.m_ResultCount              = inResultCount;
      this.m_ResponseTimeMilliSeconds = inResponseTimeMilliSeconds;
      this.m_Message                  = inMessage;
      // The display fields keep the unmodified input: "SalesDB" is stored as "salesdb" in m_DBName
      // and as "SalesDB" here.
      this.m_DBNameForDisplay         = inDBName;
      this.m_QueryCDForDisplay        = inQueryCD;
    }
    #endregion

    #region MNTDBQuery(inBSTRX)
    /// <summary>
    /// MNTDBQueryクラスコンストラクタ
    /// </summary>
    /// <param name="inBSTRX">BSTRX</param>
    public MNTDBQuery(BSTRX inBSTRX) : base(inBSTRX)
    {
      // Items are read by position from BaseItemCount upward, in the order SetItem writes them.
      // Reordering either side breaks the other.
      this.m_DBName                   = this.BSTRX[BaseItemCount];
      this.m_QueryCD                  = this.BSTRX[BaseItemCount + 1];
      this.m_QueryString              = this.BSTRX[BaseItemCount + 2];
      // int.Parse and long.Parse throw on empty or non-numeric text, so one malformed item aborts
      // construction.
      this.m_ResultCount              = int.Parse(this.BSTRX[BaseItemCount + 3]);
      this.m_ResponseTimeMilliSeconds = long.Parse(this.BSTRX[BaseItemCount + 4]);
      this.m_Message                  = this.BSTRX[BaseItemCount + 5];

      // A record shorter than BaseItemCount + 8 items carries no display names. Both fall back to
      // the stored lowercase values, and the early return avoids indexing past the end.
      if (this.BSTRX.Items.Length < BaseItemCount + 8)
      {
        this.m_DBNameForDisplay          = this.m_DBName;
        this.m_QueryCDForDisplay         = this.m_QueryCD;
        return;
      }

      this.m_DBNameForDisplay         = this.BSTRX[BaseItemCount + 6];
      this.m_QueryCDForDisplay        = this.BSTRX[BaseItemCount + 7];
    }
    #endregion

    #endregion  // コンストラクタ

    #region SetItem()
    /// <summary>
    /// MNTDBQueryオブジェクトをシリアライズ可能なオブジェクトであるBSTRXオブジェクトにセットする
    /// </summary>
    /// <returns></returns>
    public override void SetItem()
    {
      // Writes by index at the positions the BSTRX constructor reads from, keeping the two in
      // step.
      this.BSTRX[BaseItemCount]     = this.m_DBName;
      this.BSTRX[BaseItemCount + 1] = this.m_QueryCD;
      this.BSTRX[BaseItemCount + 2] = this.m_QueryString;
      this.BSTRX[BaseItemCount + 3] = this.m_ResultCount.ToString();
      this.BSTRX[BaseItemCount + 4] = this.m_ResponseTimeMilliSeconds.ToString();
      this.BSTRX[BaseItemCount + 5] = this.m_Message;
      // If the list is too short for the display items, they are appended in the order
      // DBNameForDisplay then QueryCDForDisplay, which matches the reading order. Otherwise the
      // existing slots are overwritten.
      if (this.BSTRX.Items.Length < BaseItemCount + 8)
      {
        this.BSTRX.ItemList.Add(this.m_DBNameForDisplay);
        this.BSTRX.ItemList.Add(this.m_QueryCDForDisplay);
        return;
      }

      this.BSTRX[BaseItemCount + 6] = this.m_DBNameForDisplay;
      this.BSTRX[BaseItemCount + 7] = this.m_QueryCDForDisplay;

      return;
    }
    #endregion

    #region MessageCD_A
    /// <summary>
    /// 詳細時に表示するメッセージID
    /// </summary>
    public override string MessageCD_A
    {
      get
      {
        // A fixed code, the same for every instance. MessageCD_B supplies its companion, while C
        // and D are not available for this record type.
        return "0130-010-A";
      }
    }
    #endregion

    #region MessageCD_B
    /// <summary>
    /// リンク名
    /// </summary>
    public override string MessageCD_B
    {
      get
      {
        return "0130-010-B";
      }
    }
    #endregion

    #region MessageCD_C
    /// <summary>
    /// No message text of kind C exists for this record
    /// </summary>
    public override string MessageCD_C
    {
      get
      {
        // Any caller that asks every record type for its C or D code must handle
        // NotSupportedException here.
        throw new NotSupportedException();
      }
    }
    #endregion

    #region MessageCD_D
    /// <summary>
    /// No message text of kind D exists for this record
    /// </summary>
    public override string MessageCD_D
    {
      get
      {
        throw new NotSupportedException();
      }
    }
    #endregion

    #region GetAlterStrings()
    /// <summary>
    /// 変換文字の配列を取得
    /// </summary>
    /// <returns></returns>
    public override AlterString[] GetAlterStrings()
    {
      // Four placeholders are filled. The names use the display spelling, so %DBName% becomes
      // "SalesDB" as typed, not "salesdb".
      AlterString[] retAs = new AlterString[4];

      retAs[0] = new AlterString("%DBName%", this.DBNameForDisplay);
      retAs[1] = new AlterString("%QueryCD%", this.QueryCDForDisplay);
      retAs[2] = new AlterString("%QueryString%", this.QueryString);
      retAs[3] = new AlterString("%DBQueryMessage%", this.Message);

      return retAs;
    }
    #endregion

    #region CleanupData()
    /// <summary>
    /// データをクリーンアップする
    /// </summary>
    public override void CleanupData()
    {
      // Base fields are cleaned first, then the fields this class adds.
      base.CleanupData();

      this.m_DBName               = ConvertMethod.CleanupString(this.m_DBName);
      this.m_QueryCD              = ConvertMethod.CleanupString(this.m_QueryCD);
      this.m_QueryString          = ConvertMethod.CleanupString(this.m_QueryString);
      // Only the message goes through the multi-line variant. Every other string uses
      // CleanupString, and the numeric fields are left unchanged.
      this.m_Message              = ConvertMethod.CleanupString_MultiLine(this.m_Message);
      this.m_DBNameForDisplay     = ConvertMethod.CleanupString(this.m_DBNameForDisplay);
      this.m_QueryCDForDisplay    = ConvertMethod.CleanupString(this.m_QueryCDForDisplay);
    }
    #endregion
  }
  #endregion
}
