using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
  /// <summary>
  /// MNTDummyクラス
  /// </summary>
  public class MNTDummy : MNTBase
  {
    #region コンストラクタ

    #region MNTDummy(inWatcherType)
    /// <summary>
    /// MNTDummyクラスコンストラクタ
    /// </summary>
    /// <param name="inWatcherType">監視種別</param>
    /// <returns></returns>
    public MNTDummy(WatcherTypeCode inWatcherType) : this(inWatcherType, null, null, null)
    { }
    #endregion

    #region MNTDummy(inWatcherType, inOwnerID, inOwnerCD, inNodeID)
    /// <summary>
    /// MNTDummyクラスコンストラクタ
    /// </summary>
    /// <param name="inWatcherType">監視種別</param>
    /// <param name="inOwnerID">オーナーID</param>
    /// <param name="inOwnerCD">オーナーコード</param>
    /// <param name="inNodeID">部署コード</param>
    /// <returns></returns>
    public MNTDummy(WatcherTypeCode inWatcherType, string inOwnerID, string inOwnerCD, string inNodeID)
                                      : base(MonitorRecTypeCode.Dummy, inWatcherType, NewestVersionBaseItemCount, inOwnerID, inOwnerCD, inNodeID,
                                                                                                                                                                 null)
    { }
    #endregion

    #region MNTDummy(inBSTRX)
    /// <summary>
    /// MNTDummyクラスコンストラクタ
    /// </summary>
    /// <param name="inBSTRX">BSTRX</param>
    public MNTDummy(BSTRX inBSTRX) : base(inBSTRX)
    { }
    #endregion

    #endregion  // コンストラクタ

    #region SetItem()
    /// <summary>
    /// MNTDummyオブジェクトをシリアライズ可能なオブジェクトであるBSTRXオブジェクトにセットする
    /// </summary>
    /// <returns></returns>
    public override void SetItem()
    {
      // This record has no fields beyond the base items, which the base already holds, so there is
      // nothing to write.
      return;
    }
    #endregion

    #region MessageCD_A - MessageCD_D, GetAlterStrings()
    /// <summary>
    /// A dummy record has no message text
    /// </summary>
    public override string MessageCD_A
    {
      get
      {
        throw new NotSupportedException();
      }
    }
    /// <summary>
    /// A dummy record has no message text
    /// </summary>
    public override string MessageCD_B
    {
      get
      {
        throw new NotSupportedException();
      }
    }
    /// <summary>
    /// A dummy record has no message text
    /// </summary>
    public override string MessageCD_C
    {
      get
      {
        throw new NotSupportedException();
      }
    }
    /// <summary>
    /// A dummy record has no message text
    /// </summary>
    public override string MessageCD_D
    {
      get
      {
        throw new NotSupportedException();
      }
    }
    /// <summary>
    /// A dummy record has nothing to put in a message
    /// </summary>
    public override AlterString[] GetAlterStrings()
    {
      return new AlterString[0];
    }
    #endregion
  }
}
