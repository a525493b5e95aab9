/*
 * Records one database space sample: a database name and its maximum, allocated and used byte
 * counts, plus derived used and free percentages. Every byte count passes through forOverflow at
 * construction, when read from a BSTRX and again in each getter, so a negative value is reread as
 * its low 32 bits and callers never see it negative. The BSTRX constructor and SetItem share one
 * five-item layout after BaseItemCount. GetAlterStrings formats each byte count both with digit
 * grouping and through FileControl.EditFileSize for message placeholders.
 */
using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
  #region MNTDBSpaceクラス
  /// <summary>
  /// MNTDBSpaceクラス
  /// </summary>
  public class MNTDBSpace : MNTBase
  {
    #region プロパティ/フィールド

    #region DBName
    private string  m_DBName;
    public string DBName
    {
      get { return this.m_DBName; }
    }
    #endregion

    #region forOverflow
    /// <summary>
    /// Returns non-negative values unchanged. A negative value keeps only its low 32 bits, so -1
    /// becomes 4294967295 and -2147483648 becomes 2147483648. Applying it twice gives the same
    /// result as applying it once.
    /// </summary>
    private long forOverflow(long inLong)
    {
      if (inLong < 0)
      {
        return inLong & 0xffffffff;
      }
      return inLong;
    }
    #endregion 

    #region MaximumBytes
    private long  m_MaximumBytes;
    public long MaximumBytes
    {
      get { return forOverflow(this.m_MaximumBytes); }
    }
    #endregion

    #region AllocateBytes
    private long  m_AllocateBytes;
    public long AllocateBytes
    {
      get { return forOverflow(this.m_AllocateBytes); }
    }
    #endregion

    #region UsedBytes
    private long  m_UsedBytes;
    public long UsedBytes
    {
      get { return forOverflow(this.m_UsedBytes); }
    }
    #endregion

    #region UsedPercent
    /// <summary>
    /// Used bytes over maximum bytes as a percentage, so 250 of 1000 gives 25.0. Because this is
    /// float division, a zero maximum yields NaN or infinity instead of throwing.
    /// </summary>
    public float UsedPercent
    {
      get { return ((float)(this.UsedBytes) / (float)(this.MaximumBytes)) * 100.0F; }
    }
    #endregion

    #region FreeSpaceBytes
    public long FreeSpaceBytes
    {
      // Free space is maximum minus used; AllocateBytes enters neither this nor either percentage.
      // With a maximum of 1000 and 250 used, this gives 750 and FreeSpacePercent gives 75.0.
      get { return this.MaximumBytes - this.UsedBytes; }
    }
    #endregion

    #region FreeSpacePercent
    public float FreeSpacePercent
    {
      get { return ((float)(this.FreeSpaceBytes) / (float)(this.MaximumBytes)) * 100.0F; }
    }
    #endregion

    #region DBNameForDisplay
    /// <summary>
    /// Original spelling of the name. For BSTRX records without the fifth item it falls back to the
    /// stored lowercase name.
    /// </summary>
    private string  m_DBNameForDisplay;
    public string DBNameForDisplay
    {
      get { return this.m_DBNameForDisplay; }
    }
    #endregion
    #endregion  // プロパティ/フィールド

    #region コンストラクタ

    #region MNTDBSpace(inWatcherType, inNodeID, inDBName, inMaximumBytes, inAllocateBytes, inUsedBytes)
    /// <summary>
    /// MNTDBSpaceクラスコンストラクタ
    /// </summary>
    /// <param name="inWatcherType">監視種別</param>
    /// <param name="inNodeID">部署コード</param>
    /// <param name="inDBName">DB名</param>
    /// <param name="inMaximumBytes">最大サイズ</param>
    /// <param name="inAllocateBytes">最大割り当て</param>
    /// <param name="inUsedBytes">利用容量</param>
    /// <returns></returns>
    public MNTDBSpace(WatcherTypeCode inWatcherType, string inNodeID, string inDBName, long inMaximumBytes, long inAllocateBytes, long inUsedBytes)
                                                             : base(MonitorRecTypeCode.DBSpace, inWatcherType, NewestVersionBaseItemCount + 5, INIAgentENV.OwnerID, INIAgentENV.OwnerCD, inNodeID,
                                                                                                                                                                                                                                                    null)
    {
      // ToLower throws NullReferenceException on a null inDBName.
      this.m_DBName         = inDBName.ToLower();
      // Masking at construction means the fields never hold a negative value, so SetItem always
      // writes the masked numbers.
      this.m_MaximumBytes   = forOverflow(inMaximumBytes);
      this.m_AllocateBytes  = forOverflow(inAllocateBytes);
      this.m_UsedBytes      = forOverflow(inUsedBytes);
      this.m_DBNameForDisplay = inDBName;
    }
    #endregion

    #region MNTDBSpace(inBSTRX)
    /// <summary>
    /// MNTDBSpaceクラスコンストラクタ
    /// </summary>
    /// <param name="inBSTRX">BSTRX</param>
    public MNTDBSpace(BSTRX inBSTRX) : base(inBSTRX)
    {
      this.m_DBName         = this.BSTRX[BaseItemCount];
      // long.Parse throws on non-numeric text. The parsed value is masked the same way as in the
      // value constructor.
      this.m_MaximumBytes   = forOverflow(long.Parse(this.BSTRX[BaseItemCount + 1]));
      this.m_AllocateBytes  = forOverflow(long.Parse(this.BSTRX[BaseItemCount + 2]));
      this.m_UsedBytes      = forOverflow(long.Parse(this.BSTRX[BaseItemCount + 3]));

      // A record shorter than BaseItemCount + 5 items has no display name, so the lowercase stored
      // name is used for display too.
      if (this.BSTRX.Items.Length < BaseItemCount + 5)
      {
        this.m_DBNameForDisplay = this.m_DBName;
      }
      else
      {
        this.m_DBNameForDisplay = this.BSTRX[BaseItemCount + 4];
      }
    }
    #endregion

    #endregion  // コンストラクタ

    #region SetItem()
    /// <summary>
    /// MNTDBSpaceオブジェクトをシリアライズ可能なオブジェクトであるBSTRXオブジェクトにセットする
    /// </summary>
    /// <returns></returns>
    public override void SetItem()
    {
      this.BSTRX[BaseItemCount]     = this.m_DBName;
      // The fields are already masked, so reading them back through forOverflow leaves them
      // unchanged.
      this.BSTRX[BaseItemCount + 1] = this.m_MaximumBytes.ToString();
      this.BSTRX[BaseItemCount + 2] = this.m_AllocateBytes.ToString();
      this.BSTRX[BaseItemCount + 3] = this.m_UsedBytes.ToString();
      // If there is no slot for the display name, it is appended as the last item. Otherwise the
      // existing slot is overwritten.
      if (this.BSTRX.Items.Length < BaseItemCount + 5)
      {
        this.BSTRX.ItemList.Add(this.m_DBNameForDisplay);
      }
      else
      {
        this.BSTRX[BaseItemCount + 4] = this.m_DBNameForDisplay;
      }

      return;
    }
    #endregion

    #region MessageCD_A
    /// <summary>
    /// メッセージID
    /// </summary>
    public override string MessageCD_A
    {
      get
      {
        return "0120-010-A";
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
        return "0120-010-B";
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
      AlterString[] retAs = new AlterString[7];

      retAs[0] = new AlterString("%DBName%",  this.DBNameForDisplay);
      // "#,##0" groups thousands with the current culture's separator, so 1234567 becomes
      // "1,234,567" under a comma culture. Each size is also given as text from
      // FileControl.EditFileSize under its Edit placeholder.
      retAs[1] = new AlterString("%MaximumDBSize%", this.MaximumBytes.ToString("#,##0"));
      retAs[2] = new AlterString("%MaximumDBSizeEdit%", FileControl.EditFileSize(this.MaximumBytes));
      retAs[3] = new AlterString("%AllocateDBSize%", this.AllocateBytes.ToString("#,##0"));
      retAs[4] = new AlterString("%AllocateDBSizeEdit%", FileControl.EditFileSize(this.AllocateBytes));
      retAs[5] = new AlterString("%UsedDBSize%", this.UsedBytes.ToString("#,##0"));
      retAs[6] = new AlterString("%UsedDBSizeEdit%", FileControl.EditFileSize(this.UsedBytes));

      return retAs;
    }
    #endregion

    #region CleanupData()
    /// <summary>
    /// データをクリーンアップする
    /// </summary>
    public override void CleanupData()
    {
      base.CleanupData();

      // Only the two name strings are cleaned after the base fields; the byte counts are left as
      // they are.
      this.m_DBName           = ConvertMethod.CleanupString(this.m_DBName);
      this.m_DBNameForDisplay = ConvertMethod.CleanupString(this.m_DBNameForDisplay);
    }
    #endregion
  }
  #endregion
}
