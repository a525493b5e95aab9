/*
 * Base for text-message monitor records. It stores a message body, the notifying owner and node
 * taken from the running agent's settings, an optional notification code with a subject, and
 * optional replacement strings. A non-empty notification code switches the record to the extended
 * format. That format decides which code GetMessageCD returns and, through the lazily cached
 * MessageCDType, which replacement strings GetAlterStrings4MNTMessageBase hands back. The BSTRX
 * constructor and SetItem share a positional layout in which every field after the body is
 * optional, so shorter records still load and are extended with defaults when written.
 */
using System;

using lorrevia.com.Bridge.Common;
using MessageCDTypeCode = lorrevia.com.Bridge.Common.Code_MessageCD.MessageCDTypeCode;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Monitor
{
  /// <summary>
  /// Subclasses supply only the two link codes that GetDefaultMessageCD uses; the A to D codes
  /// inherited from MNTBase throw here.
  /// </summary>
  public abstract class MNTMessageBase : MNTBase
  {
    /// <summary>
    /// 自部局ノードに向けたメールで使用するメッセージコード
    /// </summary>
    public abstract string MessageCD_NodeLink { get; }

    /// <summary>
    /// 未登録部局あてメール管理に登録するメールの場合に使用するメッセージコード
    /// </summary>
    public abstract string MessageCD_OwnerLink { get; }


    /// <summary>
    /// システム内部メッセージID 9901-100-Ｃの通知コード取得用プロパティ
    /// </summary>
    /// <remarks>パスワード有効期限通知</remarks>
    public static string SystemMessageCD_9901_100_C
    {
      get
      {
        // These static codes can be read without an instance; no member of this class refers to
        // any of them.
        return "9901-100-C";
      }
    }
    /// <summary>
    /// システム内部メッセージID 9901-200-Ａの通知コード取得用プロパティ
    /// </summary>
    /// <remarks>CenterAgent.exeリトライ回数オーバー通知</remarks>
    public static string SystemMessageCD_9901_200_A
    {
      get
      {
        return "9901-200-A";
      }
    }
    /// <summary>
    /// システム内部メッセージID 9901-210-Ａの通知コード取得用プロパティ
    /// </summary>
    /// <remarks>CenterAgent.exe応答不良通知</remarks>
    public static string SystemMessageCD_9901_210_A
    {
      get
      {
        return "9901-210-A";
      }
    }
    /// <summary>
    /// システム内部メッセージID 9901-300-Ａの通知コード取得用プロパティ
    /// </summary>
    public static string SystemMessageCD_9901_300_A
    {
      get
      {
        return "9901-300-A";
      }
    }
    /// <summary>
    /// システム内部メッセージID 9901-300-Ｂの通知コード取得用プロパティ
    /// </summary>
    public static string SystemMessageCD_9901_300_B
    {
      get
      {
        return "9901-300-B";
      }
    }
    /// <summary>
    /// システム内部メッセージID 9901-400-Ａの通知コード取得用プロパティ
    /// </summary>
    public static string SystemMessageCD_9901_400_A
    {
      get
      {
        return "9901-400-A";
      }
    }
    /// <summary>
    /// システム内部メッセージID 9901-410-Ａの通知コード取得用プロパティ
    /// </summary>
    public static string SystemMessageCD_9901_410_A
    {
      get
      {
        return "9901-410-A";
      }
    }


    /// <summary>
    /// システム内部メッセージID 9901-500-Ａの通知コード取得用プロパティ
    /// </summary>
    public static string SystemMessageCD_9901_500_A
    {
      get
      {
        return "9901-500-A";
      }
    }


    /// <summary>
    /// システム内部メッセージID 9901-600-Ａの通知コード取得用プロパティ
    /// </summary>
    public static string SystemMessageCD_9901_600_A
    {
      get
      {
        return "9901-600-A";
      }
    }
    /// <summary>
    /// システム内部メッセージID 9901-600-Ｂの通知コード取得用プロパティ
    /// </summary>
    public static string SystemMessageCD_9901_600_B
    {
      get
      {
        return "9901-600-B";
      }
    }
    /// <summary>
    /// システム内部メッセージID 9901-601-Ａの通知コード取得用プロパティ
    /// </summary>
    public static string SystemMessageCD_9901_601_A
    {
      get
      {
        return "9901-601-A";
      }
    }
    /// <summary>
    /// システム内部メッセージID 9901-601-Ｂの通知コード取得用プロパティ
    /// </summary>
    public static string SystemMessageCD_9901_601_B
    {
      get
      {
        return "9901-601-B";
      }
    }
    /// <summary>
    /// システム内部メッセージID 9901-610-Ａの通知コード取得用プロパティ
    /// </summary>
    public static string SystemMessageCD_9901_610_A
    {
      get
      {
        return "9901-610-A";
      }
    }
    /// <summary>
    /// システム内部メッセージID 9901-620-Ａの通知コード取得用プロパティ
    /// </summary>
    public static string SystemMessageCD_9901_620_A
    {
      get
      {
        return "9901-620-A";
      }
    }
    /// <summary>
    /// システム内部メッセージID 9901-630-Ａの通知コード取得用プロパティ
    /// </summary>
    public static string SystemMessageCD_9901_630_A
    {
      get
      {
        return "9901-630-A";
      }
    }
    /// <summary>
    /// システム内部メッセージID 9901-631-Cの通知コード取得用プロパティ
    /// </summary>
    public static string SystemMessageCD_9901_631_C
    {
      get
      {
        return "9901-631-C";
      }
    }
    /// <summary>
    /// システム内部メッセージID 9901-632-Ａの通知コード取得用プロパティ
    /// </summary>
    public static string SystemMessageCD_9901_632_A
    {
      get
      {
        return "9901-632-A";
      }
    }
    /// <summary>
    /// システム内部メッセージID 9901-640-Ａの通知コード取得用プロパティ
    /// </summary>
    public static string SystemMessageCD_9901_640_A
    {
      get
      {
        return "9901-640-A";
      }
    }
    /// <summary>
    /// システム内部メッセージID 9901-690-Ｂの通知コード取得用プロパティ
    /// </summary>
    public static string SystemMessageCD_9901_690_B
    {
      get
      {
        return "9901-690-B";
      }
    }
    /// <summary>
    /// システム内部メッセージID 9901-691-Ａの通知コード取得用プロパティ
    /// </summary>
    public static string SystemMessageCD_9901_691_A
    {
      get
      {
        return "9901-691-A";
      }
    }


    /// <summary>
    /// システム内部メッセージID 9901-900-Ａの通知コード取得用プロパティ
    /// </summary>
    public static string SystemMessageCD_9901_900_A
    {
      get
      {
        return "9901-900-A";
      }
    }
    /// <summary>
    /// システム内部メッセージID 9901-901-Ｃの通知コード取得用プロパティ
    /// </summary>
    public static string SystemMessageCD_9901_901_C
    {
      get
      {
        return "9901-901-C";
      }
    }


    // 本文 ////////////////////////////////////////////////////////////////////
    private string m_MessageText;

    /// <summary>
    /// メッセージ内容
    /// </summary>
    public string MessageText
    {
      get
      {
        return m_MessageText;
      }
      set
      {
        m_MessageText = value;
      }
    }


    // 通知管理所有者/ノード情報 ////////////////////////////////////////////////

    private string m_NotificationOwnerID;
    /// <summary>
    /// These fields describe the agent that raised the message. Every non-BSTRX constructor copies
    /// them from INIAgentENV and INIInstanceENV, independent of the owner and node passed to the
    /// base, which may be null.
    /// </summary>
    private string m_NotificationOwnerCD;
    private string m_NotificationNodeID;
    private string m_NotificationNodeInstanceID;

    /// <summary>
    /// Read-only from outside. After construction they change only when SetItem clears the node
    /// instance ID for a list that lacks its slot.
    /// </summary>
    public string NotificationOwnerID { get { return m_NotificationOwnerID; } }
    public string NotificationOwnerCD { get { return m_NotificationOwnerCD; } }
    public string NotificationNodeID { get { return m_NotificationNodeID; } }
    public string NotificationNodeInstanceID { get { return m_NotificationNodeInstanceID; } }


    // 通知ヘッダー //////////////////////////////////////////////////////

    /// <summary>
    /// メッセージコード
    /// </summary>
    public string NotificationCD { get; set; }

    /// <summary>
    /// 件名
    /// </summary>
    public string Subject { get; set; }


    // 置き換え文字列 //////////////////////////////////////////////////////////
    
    /// <summary>
    /// 置き換え文字列配列（拡張フォーマットのとき以外は空配列）
    /// </summary>
    public AlterString[] AlterStrings { get; private set; }
    

    /// <summary>
    /// 拡張フォーマットの場合はtrue、その他はfalseを返す
    /// </summary>
    public bool IsExtentionFormat
    {
      get
      {
        // Extended format means a non-empty NotificationCD; null and "" both count as the plain
        // format.
        if (String.IsNullOrEmpty(NotificationCD))
        {
          return false;
        }
        return true;
      }
    }

    /// <summary>
    /// Lazy cache for MessageCDType. It is filled on the first read and never cleared, so a
    /// NotificationCD assigned after that read does not change the cached type.
    /// </summary>
    MessageCDTypeCode? m_MessageCDType = null;
    public MessageCDTypeCode MessageCDType
    {
      get
      {
        if (m_MessageCDType.HasValue == false)
        {
          if (IsExtentionFormat)
          {
            MessageCDTypeCode tmp_MessageCDType;
            // Reached only for a non-empty code; the type reported by Code_MessageCD.Check becomes
            // the cached value.
            Code_MessageCD.Check(NotificationCD, out tmp_MessageCDType);
            m_MessageCDType = tmp_MessageCDType;
          }
          else
          {
            // Without a code the record is treated as a general message, which
            // GetAlterStrings4MNTMessageBase maps to a single body placeholder.
            m_MessageCDType = MessageCDTypeCode.GeneralMessageCD;
          }
        }
        return m_MessageCDType.Value;
      }
    }




    // 拡張メールフォーマットで[メッセージコード]のFCM固定値の場合
    /// <summary>
    /// FCM特別コードの正規表現パターン
    /// </summary>
    private const string c_Pattern_MessageCD_FCM_Special = @"^99[0-9]{2,2}-FCM-[A-Z]{1,1}$";

    /// <summary>
    /// メッセージコードがFCM特別コードであるかチェックする
    /// </summary>
    /// <param name="inMessageCD">チェック対象文字列</param>
    public static bool CheckFCMSpecialCode(string inMessageCD)
    {
      // Matches "99", two digits, "-FCM-" and one upper-case letter, for example "9907-FCM-B". The
      // strings "9907-FCM-BB" and "9907-FCM-b" do not match.
      return CheckMethod.RegularExpression(inMessageCD, c_Pattern_MessageCD_FCM_Special, false);
    }

    public bool IsCustomizableMessage
    {
      get
      {
        // General codes are always customizable. Center codes are customizable unless they match
        // the FCM pattern, so a center-type code of "9907-FCM-B" returns false. Every other type
        // returns false.
        if (MessageCDType == MessageCDTypeCode.GeneralMessageCD)
        {
          return true;
        }
        if (MessageCDType == MessageCDTypeCode.CenterMessageCD)
        {
          if (CheckFCMSpecialCode(NotificationCD))
          {
            return false;
          }
          return true;
        }
        return false;
      }
    }




    #region コンストラクタ
    /// <summary>
    /// メッセージ情報基底クラス（初期化用）
    /// </summary>
    /// <param name="inMonitorRecType">監視記録種別</param>
    /// <param name="inWatcherType">監視管理種別</param>
    /// <param name="inOwnerID">監視機能管理オーナーユニークID</param>
    /// <param name="inOwnerCD">監視機能管理オーナーコード</param>
    /// <param name="inNodeID">監視機能管理ノードユニークID</param>
    /// <param name="inMessageText">メッセージ</param>
    /// <param name="inOccurredTime">発生時間</param>
    public MNTMessageBase(
      MonitorRecTypeCode inMonitorRecType,
      WatcherTypeCode inWatcherType,
      string inOwnerID,
      string inOwnerCD,
      string inNodeID,
      string inMessageText,
      UTCDateTime inOccurredTime)
      : base(
        true,
        inMonitorRecType,
        inWatcherType,
        NewestVersionBaseItemCount + 9,
        inOwnerID,
        inOwnerCD,
        inNodeID,
        inOccurredTime
      )
    {
      // This form reserves nine items past NewestVersionBaseItemCount and leaves the code and
      // subject empty, so the record is in plain format and its type is GeneralMessageCD.
      m_MessageText = inMessageText;

      m_NotificationOwnerID = INIAgentENV.OwnerID;
      m_NotificationOwnerCD = INIAgentENV.OwnerCD;
      m_NotificationNodeID = INIAgentENV.NodeID;
      m_NotificationNodeInstanceID = INIInstanceENV.NodeInstanceID;

      // Empty strings instead of null give SetItem non-null items to write, and the empty code
      // keeps IsExtentionFormat false.
      this.NotificationCD = String.Empty;
      this.Subject = String.Empty;
      this.AlterStrings = new AlterString[] {};
    }

    /// <summary>
    /// メッセージ情報基底クラス（初期化用）
    /// </summary>
    /// <param name="inMonitorRecType">監視記録種別</param>
    /// <param name="inWatcherType">監視管理種別</param>
    /// <param name="inOwnerID">監視機能管理オーナーユニークID</param>
    /// <param name="inOwnerCD">監視機能管理オーナーコード</param>
    /// <param name="inNodeID">監視機能管理ノードユニークID</param>
    /// <param name="inNotificationCD">通知メッセージコード（拡張フォーマットのとき）</param>
    /// <param name="inSubject">件名（拡張フォーマットのとき）</param>
    /// <param name="inMessageText">メッセージ本文</param>
    /// <param name="inOccurredTime">発生時間</param>
    public MNTMessageBase(
      MonitorRecTypeCode inMonitorRecType,
      WatcherTypeCode inWatcherType,
      string inOwnerID,
      string inOwnerCD,
      string inNodeID,
      string inNotificationCD,
      string inSubject,
      string inMessageText,
      UTCDateTime inOccurredTime)
      : base(
        true,
        inMonitorRecType,
        inWatcherType,
        NewestVersionBaseItemCount + 8,
        inOwnerID,
        inOwnerCD,
        inNodeID,
        inOccurredTime
      )
    {
      // The code and subject are taken as given; a null or empty code still leaves the record in
      // plain format.
      m_MessageText = inMessageText;

      m_NotificationOwnerID = INIAgentENV.OwnerID;
      m_NotificationOwnerCD = INIAgentENV.OwnerCD;
      m_NotificationNodeID = INIAgentENV.NodeID;
      m_NotificationNodeInstanceID = INIInstanceENV.NodeInstanceID;

      this.NotificationCD = inNotificationCD;
      this.Subject = inSubject;
      this.AlterStrings = new AlterString[] { };
    }
    /// <summary>
    /// メッセージ情報基底クラス（初期化用）
    /// </summary>
    /// <param name="inMonitorRecType">監視記録種別</param>
    /// <param name="inWatcherType">監視管理種別</param>
    /// <param name="inOwnerID">監視機能管理オーナーユニークID</param>
    /// <param name="inOwnerCD">監視機能管理オーナーコード</param>
    /// <param name="inNodeID">監視機能管理ノードユニークID</param>
    /// <param name="inNotificationCD">通知メッセージコード（拡張フォーマットのとき）</param>
    /// <param name="inOccurredTime">発生時間</param>
    /// <param name="inAlterStrings">置き換え文字列</param>
    public MNTMessageBase(
      MonitorRecTypeCode inMonitorRecType,
      WatcherTypeCode inWatcherType,
      string inOwnerID,
      string inOwnerCD,
      string inNodeID,
      string inNotificationCD,
      UTCDateTime inOccurredTime,
      AlterString[] inAlterStrings)
      : base(
        true,
        inMonitorRecType,
        inWatcherType,
        NewestVersionBaseItemCount + 8,
        inOwnerID,
        inOwnerCD,
        inNodeID,
        inOccurredTime
      )
    {
      // Body and subject start empty, so the content is carried by the given replacement strings.
      // GetAlterStrings4MNTMessageBase returns them when the code is center-type. A null
      // inAlterStrings is stored as it is.
      m_MessageText = String.Empty;

      m_NotificationOwnerID = INIAgentENV.OwnerID;
      m_NotificationOwnerCD = INIAgentENV.OwnerCD;
      m_NotificationNodeID = INIAgentENV.NodeID;
      m_NotificationNodeInstanceID = INIInstanceENV.NodeInstanceID;

      this.NotificationCD = inNotificationCD;
      this.Subject = String.Empty;
      this.AlterStrings = inAlterStrings;
    }

    /// <summary>
    /// メッセージ情報基底クラス（文字列変換による初期化用）
    /// </summary>
    /// <param name="inBSTRX">文字列変換</param>
    public MNTMessageBase(BSTRX inBSTRX)
      : base(inBSTRX)
    {
      // Layout after the base items: +0 body, +1 to +3 notification owner ID, owner code and node
      // ID, +4 node instance ID, +5 notification code, +6 subject, +7 replacement strings packed
      // into one nested plain BSTRX. Each group is read only if the list is long enough to hold
      // it.
      m_MessageText = inBSTRX[this.BaseItemCount];
      if (inBSTRX.Items.Length < this.BaseItemCount + 4)
      {
        // Records without notification fields fall back to the record's own owner and node, so the
        // notifier and the monitored target read the same.
        m_NotificationOwnerID = this.OwnerID;
        m_NotificationOwnerCD = this.OwnerCD;
        m_NotificationNodeID = this.NodeID;
      }
      else
      {
        m_NotificationOwnerID = inBSTRX[this.BaseItemCount + 1];
        m_NotificationOwnerCD = inBSTRX[this.BaseItemCount + 2];
        m_NotificationNodeID = inBSTRX[this.BaseItemCount + 3];
      }
      if (inBSTRX.Items.Length < this.BaseItemCount + 5)
      {
        // A missing instance ID becomes empty, not the running agent's value.
        m_NotificationNodeInstanceID = String.Empty;
      }
      else
      {
        m_NotificationNodeInstanceID = inBSTRX[this.BaseItemCount + 4];
      }

      // Code and subject are read only as a pair; a list that has +5 but not +6 loads both as
      // empty.
      if (inBSTRX.Items.Length < this.BaseItemCount + 7)
      {
        this.NotificationCD = String.Empty;
        this.Subject = String.Empty;
      }
      else
      {
        this.NotificationCD = inBSTRX[this.BaseItemCount + 5];
        this.Subject = inBSTRX[this.BaseItemCount + 6];
      }
      if (inBSTRX.Items.Length < this.BaseItemCount + 8)
      {
        this.AlterStrings = new AlterString[] { };
      }
      else
      {
        // The +7 item is itself a plain BSTRX whose inner items are encoded AlterStrings, so an
        // item holding three encoded pairs yields an array of three.
        BSTRX wk_BSTRX = new BSTRX(inBSTRX[this.BaseItemCount + 7], BSTRX.StringStyle.Plain);
        this.AlterStrings = new AlterString[wk_BSTRX.Items.Length];
        for (Int32 x = 0; x < this.AlterStrings.Length; x++)
        {
          this.AlterStrings[x] = new AlterString(wk_BSTRX[x]);
        }
      }
    }

    /// <summary>
    /// メンバーの値を文字列変換メンバーに設定する
    /// </summary>
    public override void SetItem()
    {
      // Writes the layout the BSTRX constructor reads, appending a value wherever its slot is
      // missing. The groups go in ascending order so each append lands at the next position.
      this.BSTRX[this.BaseItemCount] = m_MessageText;

      if (this.BSTRX.Items.Length < this.BaseItemCount + 4)
      {
        this.BSTRX.ItemList.Add(m_NotificationOwnerID);
        this.BSTRX.ItemList.Add(m_NotificationOwnerCD);
        this.BSTRX.ItemList.Add(m_NotificationNodeID);
      }
      else
      {
        this.BSTRX[this.BaseItemCount + 1] = m_NotificationOwnerID;
        this.BSTRX[this.BaseItemCount + 2] = m_NotificationOwnerCD;
        this.BSTRX[this.BaseItemCount + 3] = m_NotificationNodeID;
      }
      if (this.BSTRX.Items.Length < this.BaseItemCount + 5)
      {
        // When the list lacks the instance slot, the field itself is cleared before the append, so
        // the object and the written list agree.
        m_NotificationNodeInstanceID = String.Empty;
        this.BSTRX.ItemList.Add(m_NotificationNodeInstanceID);
      }
      else
      {
        this.BSTRX[this.BaseItemCount + 4] = m_NotificationNodeInstanceID;
      }

      if (this.BSTRX.Items.Length < this.BaseItemCount + 7)
      {
        // When the list lacks the header slots, empty values are written and the properties are
        // cleared too. That returns IsExtentionFormat to false, but a MessageCDType value already
        // cached stays as it was.
        this.NotificationCD = String.Empty;
        this.Subject = String.Empty;
        this.BSTRX.ItemList.Add(this.NotificationCD);
        this.BSTRX.ItemList.Add(this.Subject);
      }
      else
      {
        this.BSTRX[this.BaseItemCount + 5] = this.NotificationCD;
        this.BSTRX[this.BaseItemCount + 6] = this.Subject;
      }

      if (this.BSTRX.Items.Length < this.BaseItemCount + 8)
      {
        // When there is no replacement slot, the array is emptied and an empty item is appended to
        // hold the position.
        this.AlterStrings = new AlterString[] { };
        this.BSTRX.ItemList.Add(String.Empty);
      }
      else
      {
        // Inverse of the read at +7: one inner item per AlterString, each holding its encoded
        // form, flattened with Plain into a single item.
        BSTRX wk_BSTRX = new BSTRX(this.AlterStrings.Length);
        for (Int32 x = 0; x < this.AlterStrings.Length; x++)
        {
          wk_BSTRX[x] = this.AlterStrings[x].EncodeString;
        }
        this.BSTRX[this.BaseItemCount + 7] = wk_BSTRX.Plain;
      }
    }

    public override void ShrinkData()
    {
      // Subject and body are trimmed separately, each with its own overflow marker and UTF-8 byte
      // limit from the INIMonitorData settings; the replacement strings are left unchanged.
      this.Subject =
        ConvertMethod.ShrinkTextUseByteLength
        (
          this.Subject,
          INIMonitorData.INIInstance.OverflowString_Message_Subject,
          INIMonitorData.INIInstance.MaximumByteLengthInUTF8_Message_Subject
        );

      this.m_MessageText =
        ConvertMethod.ShrinkTextUseByteLength
        (
          this.m_MessageText,
          INIMonitorData.INIInstance.OverflowString_Message_Body,
          INIMonitorData.INIInstance.MaximumByteLengthInUTF8_Message_Body
        );
    }
    #endregion

    /// <summary>
    /// メッセージ区分[A]を返す
    /// </summary>
    public override string MessageCD_A
    {
      get
      {
        throw new NotImplementedException();
      }
    }
    /// <summary>
    /// メッセージ区分[B]を返す
    /// </summary>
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
    public override string MessageCD_D
    {
      get
      {
        throw new NotImplementedException();
      }
    }


    /// <summary>
    /// 最新形式の通知コードを返す
    /// （メッセージコードの拡張編フォーマットに対応している場合は、NotificationCDを
    /// 　メッセージコードの拡張編フォーマットに対応していない場合は、GetDefaultMessageCD()の結果を返す
    /// </summary>
    /// <param name="inSystemMessageVersion">システム内部メッセージバージョン</param>
    /// <returns></returns>
    public string GetMessageCD(SystemMessageVersionCode inSystemMessageVersion)
    {
      // An extended record returns its own code unchanged; any other record falls back to the
      // subclass link codes.
      if (this.IsExtentionFormat)
      {
        return this.NotificationCD;
      }

      return this.GetDefaultMessageCD(inSystemMessageVersion);
    }

    /// <summary>
    /// 既定値としての通知コードを返す
    /// </summary>
    /// <param name="inSystemMessageVersion">システム内部メッセージバージョン</param>
    /// <returns></returns>
    public string GetDefaultMessageCD(SystemMessageVersionCode inSystemMessageVersion)
    {
      // Owner-linked records get MessageCD_OwnerLink and all others get MessageCD_NodeLink, both
      // supplied by the subclass. For MNTInformationMessage that means "0110-060-D" or
      // "0110-050-D".
      if (this.OwnerLinkMonitorRec)
      {
        return this.MessageCD_OwnerLink;
      }
      return this.MessageCD_NodeLink;
    }


    public AlterString[] GetAlterStrings4MNTMessageBase(string inGeneralMessageKey)
    {
      // Reading MessageCDType here also fills its cache. The general type gets one pair of the
      // caller's key and the body. The center type gets the stored array itself, not a copy, so a
      // caller's changes to its elements reach this record. Any other type gets an empty array.
      if (this.MessageCDType == MessageCDTypeCode.GeneralMessageCD)
      {
        return new AlterString[] { new AlterString(inGeneralMessageKey, this.MessageText) };
      }
      if (this.MessageCDType == MessageCDTypeCode.CenterMessageCD)
      {
        return this.AlterStrings;
      }
      return new AlterString[] { };
    }



    /// <summary>
    /// メッセージクラスの内容に対して、数値・文字列のクレンジングを行う
    /// </summary>
    public override void CleanupData()
    {
      base.CleanupData();

      // After base cleanup only the body is cleaned; the subject, notification code and
      // replacement strings are left as they are.
      this.m_MessageText = ConvertMethod.CleanupString_MultiLine(this.m_MessageText);
    }
  }
}
