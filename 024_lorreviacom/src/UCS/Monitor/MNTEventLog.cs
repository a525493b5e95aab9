/*
 * Holds one event log entry as a monitor record and converts it to and from the positional string
 * list kept by MNTBase. The first constructor copies fields out of an EventLogData snapshot. The
 * BSTRX constructor reads the fields back by position, starting at BaseItemCount, and SetItem
 * writes them to the same positions, so the two must keep one layout. The last two flags are
 * optional when reading and are appended when writing, which lets shorter records still load.
 * ShrinkData and CleanupData adjust the stored text, and GetAlterStrings exposes the fields as
 * mail-template placeholders.
 */
using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
  public class MNTEventLog : MNTBase
  {
    private string m_LogName;
    /// <summary>
    /// Set by a direct cast of the entry's numeric type, so any value the source reports is kept
    /// even if EventLogTypeCode has no member for it.
    /// </summary>
    private EventLogTypeCode m_EventLogType;
    private string m_Source;
    private Int64 m_MessageCD;
    private string m_Message;
    private bool m_IsLocalChecked;
    /// <summary>
    /// This is the only field with a public setter, so it can change after construction; SetItem
    /// writes whatever value it holds at that moment.
    /// </summary>
    private bool m_IgnoredMessage;

    #region アクセスプロパティ
    public string LogName
    {
      get
      {
        return m_LogName;
      }
    }
    public EventLogTypeCode EventLogType
    {
      get
      {
        return m_EventLogType;
      }
    }
    public string Source
    {
      get
      {
        return m_Source;
      }
    }
    public Int64 MessageCD
    {
      get
      {
        return m_MessageCD;
      }
    }
    public string Message
    {
      get
      {
        return m_Message;
      }
    }
    /// <summary>
    /// ローカルチェック完了の場合はtrue、未了の場合はfalse
    /// </summary>
    public bool IsLocalChecked
    {
      get
      {
        return m_IsLocalChecked;
      }
    }
    /// <summary>
    /// 抑止メッセージの場合はtrue
    /// </summary>
    public bool IgnoredMessage
    {
      get
      {
        return m_IgnoredMessage;
      }
      set
      {
        m_IgnoredMessage = value;
      }
    }
    #endregion

    #region コンストラクタ
    /// <summary>
    /// イベントログ・メッセージクラス（初期化用）
    /// </summary>
    /// <param name="inWatcherType">監視管理種別</param>
    /// <param name="inEventLogData">イベントログデータ</param>
    /// <param name="inIsLocalChecked">ローカルチェック完了の場合はtrue、未了の場合はfalse</param>
    /// <param name="inIgnoredMessage">抑止メッセージの場合はtrue</param>
    public MNTEventLog(WatcherTypeCode inWatcherType, EventLogData inEventLogData, bool inIsLocalChecked, bool inIgnoredMessage)
      : base
      (
        MonitorRecTypeCode.EventLog,
        inWatcherType,
        NewestVersionBaseItemCount + 6,
        null,
        null,
        null,
        inEventLogData.OccurredTime
      )
    {
      // The base receives null for owner, owner code and node, the entry's OccurredTime as the
      // record time, and room for six items past NewestVersionBaseItemCount.
      m_LogName = inEventLogData.LogName;
      m_EventLogType = this.GetEventLogType(inEventLogData);
      m_Source = inEventLogData.Source;
      m_MessageCD = inEventLogData.MessageCD;
      m_Message = inEventLogData.Message;
      m_IsLocalChecked = inIsLocalChecked;
      m_IgnoredMessage = inIgnoredMessage;
    }

    private EventLogTypeCode GetEventLogType(EventLogData inEventLogData)
    {
      // A plain numeric cast with no range check: an EntryType of 4 becomes (EventLogTypeCode)4
      // whether or not that member exists, and GetAlterStrings then prints the number instead of a
      // name.
      return (EventLogTypeCode)inEventLogData.EntryType;
    }

    /// <summary>
    /// イベントログ・メッセージクラス（文字列変換による初期化用）
    /// </summary>
    /// <param name="inBSTRX">文字列変換</param>
    public MNTEventLog(BSTRX inBSTRX)
      : base(inBSTRX)
    {
      // Layout after the base items: +0 log name, +1 type as an integer, +2 source, +3 message
      // code, +4 message text, +5 local-check flag, +6 ignored flag. Int32.Parse and Int64.Parse
      // throw on non-numeric text.
      m_LogName = this.BSTRX[this.BaseItemCount];
      m_EventLogType = (EventLogTypeCode)(Int32.Parse(this.BSTRX[this.BaseItemCount + 1]));
      m_Source = this.BSTRX[this.BaseItemCount + 2];
      m_MessageCD = Int64.Parse(this.BSTRX[this.BaseItemCount + 3]);
      m_Message = this.BSTRX[this.BaseItemCount + 4];
      // Records with only five extra items load this flag as false instead of reading a missing
      // index. Boolean.Parse accepts the "True"/"False" text that bool.ToString writes.
      if (this.BSTRX.Items.Length < this.BaseItemCount + 6)
      {
        m_IsLocalChecked = false;
      }
      else
      {
        m_IsLocalChecked = Boolean.Parse(this.BSTRX[this.BaseItemCount + 5]);
      }
      // The same fallback applies to the ignored flag, which needs a seventh extra item.
      if (this.BSTRX.Items.Length < this.BaseItemCount + 7)
      {
        m_IgnoredMessage = false;
      }
      else
      {
        m_IgnoredMessage = Boolean.Parse(this.BSTRX[this.BaseItemCount + 6]);
      }
    }

    /// <summary>
    /// メンバーの値を文字列変換メンバーに設定する
    /// </summary>
    public override void SetItem()
    {
      // Must mirror the BSTRX constructor's positions. Each flag overwrites its slot when the slot
      // exists and is appended otherwise, and the local-check flag is handled before the ignored
      // flag so the appends land in position order.
      this.BSTRX[this.BaseItemCount] = m_LogName;
      this.BSTRX[this.BaseItemCount + 1] = ((Int32)m_EventLogType).ToString();
      this.BSTRX[this.BaseItemCount + 2] = m_Source;
      this.BSTRX[this.BaseItemCount + 3] = m_MessageCD.ToString();
      this.BSTRX[this.BaseItemCount + 4] = m_Message;
      if (this.BSTRX.Items.Length < this.BaseItemCount + 6)
      {
        this.BSTRX.ItemList.Add(m_IsLocalChecked.ToString());
      }
      else
      {
        this.BSTRX[this.BaseItemCount + 5] = m_IsLocalChecked.ToString();
      }
      if (this.BSTRX.Items.Length < this.BaseItemCount + 7)
      {
        this.BSTRX.ItemList.Add(m_IgnoredMessage.ToString());
      }
      else
      {
        this.BSTRX[this.BaseItemCount + 6] = m_IgnoredMessage.ToString();
      }
    }

    public override void ShrinkData()
    {
      // Only the message text is trimmed. It is passed together with the event-log overflow marker
      // and the UTF-8 byte limit from the INIMonitorData settings.
      this.m_Message =
        ConvertMethod.ShrinkTextUseByteLength
        (
          this.m_Message,
          INIMonitorData.INIInstance.OverflowString_EventLog,
          INIMonitorData.INIInstance.MaximumByteLengthInUTF8_EventLog
        );
    }
    #endregion

    /// <summary>
    /// メッセージ区分[A]を返す
    /// </summary>
    /// <remarks>イベントログ監視</remarks>
    public override string MessageCD_A
    {
      get
      {
        return "0020-010-A";
      }
    }

    /// <summary>
    /// This is not an override of the MessageCD set, so code that reads MessageCD_A through the
    /// base type never gets it; a caller has to read this property directly.
    /// </summary>
    public string MessageCD_A_IgnoreMessage
    {
      get
      {
        return "0020-020-A";
      }
    }

    /// <summary>
    /// メッセージ区分[B]を返す
    /// </summary>
    /// <remarks>使用しない</remarks>
    public override string MessageCD_B
    {
      get
      {
        throw new NotImplementedException();
      }
    }
    /// <summary>
    /// メッセージ区分[C]を返す
    /// </summary>
    /// <remarks>使用しない</remarks>
    public override string MessageCD_C
    {
      get
      {
        throw new NotImplementedException();
      }
    }
    /// <summary>
    /// メッセージ区分[D]を返す
    /// </summary>
    /// <remarks>使用しない</remarks>
    public override string MessageCD_D
    {
      get
      {
        throw new NotImplementedException();
      }
    }

    /// <summary>
    /// メール通知文置き換え文字列配列を返す
    /// </summary>
    /// <returns></returns>
    public override AlterString[] GetAlterStrings()
    {
      // In mail templates the type is shown by its enum name and the message code as a plain
      // number with no digit grouping.
      return new AlterString[]
      {
        new AlterString(@"%EventLogName%", this.LogName),
        new AlterString(@"%EventSource%", this.Source),
        new AlterString(@"%EventType%", this.EventLogType.ToString()),
        new AlterString(@"%EventMessageID%", this.MessageCD.ToString()),
        new AlterString(@"%EventMessage%", this.Message),
      };
    }


    /// <summary>
    /// メッセージクラスの内容に対して、数値・文字列のクレンジングを行う
    /// </summary>
    public override void CleanupData()
    {
      // Base cleanup runs first. The log name and source go through the single-line cleaner, while
      // the message, which may span lines, uses the multi-line one.
      base.CleanupData();

      this.m_LogName = ConvertMethod.CleanupString(m_LogName);
      this.m_Source = ConvertMethod.CleanupString(m_Source);
      this.m_Message = ConvertMethod.CleanupString_MultiLine(m_Message);
    }
  }
}
