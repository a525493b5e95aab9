/*
 * Keeps the event-log watch settings of one INI file in static fields. The static constructor
 * loads them once, and Reload reads them again. Each setter stores a value only when it differs
 * from the current one and then raises a matching updated flag. Save writes only the flagged keys
 * into the INIFile, saves the file and clears every flag. The watch-raising and released-event
 * lists are held twice: as raw strings and as parsed object arrays built lazily. Setting a raw
 * array drops the parsed cache, so the next read parses again. When the file does not exist at
 * first load, values are copied from a new INIWatchSRV and saved at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Watch
{
  /// <summary>
  /// UCSWatchSRV用の情報が含まれるUCSWatchSRV_EventLog.iniを処理するクラス
  /// </summary>
  public class INIWatchSRV_EventLog
  {
    /// <summary>
    /// UCSWatchSRV用の情報が含まれるUCSWatchSRV_EventLog.ini
    /// </summary>
    public const string c_FileName = "UCSWatchSRV_EventLog.ini";
    /// <summary>
    /// The INIFile that every key of this class is read from and written to. Reload replaces it
    /// with a new instance.
    /// </summary>
    private static INIFile s_INIFile = null;

    #region EnableEventLogWatch

    /// <summary>
    /// EnableEventLogWatchを示す文字列定数
    /// </summary>
    private const string c_EnableEventLogWatch = "EnableEventLogWatch";
    /// <summary>
    /// EnableEventLogWatch
    /// </summary>
    private static bool s_EnableEventLogWatch = false;
    /// <summary>
    /// EnableEventLogWatch が更新されたかのフラグ
    /// </summary>
    private static bool s_UpdatedEnableEventLogWatch = false;
    /// <summary>
    /// EnableEventLogWatch
    /// </summary>
    public static bool EnableEventLogWatch
    {
      // Read from the file with a default of true by doLoad.
      get { return s_EnableEventLogWatch; }
      set
      {
        // Assigning the value it already holds leaves the updated flag alone, so Save does not
        // rewrite an unchanged key. Once set, the flag stays set until Save or a load clears it.
        // Every setter below follows the same pattern.
        if (s_EnableEventLogWatch != value)
        {
          s_EnableEventLogWatch = value;
          s_UpdatedEnableEventLogWatch = true;
        }
      }
    }

    #endregion

    #region EventLogRaisingCheckWriteIntervalSeconds

    /// <summary>
    /// EventLogRaisingCheckWriteIntervalSecondsを示す文字列定数
    /// </summary>
    private const string c_EventLogRaisingCheckWriteIntervalSeconds = "EventLogRaisingCheckWriteIntervalSeconds";
    /// <summary>
    /// EventLogRaisingCheckWriteIntervalSeconds
    /// </summary>
    private static int s_EventLogRaisingCheckWriteIntervalSeconds = 0;
    /// <summary>
    /// EventLogRaisingCheckWriteIntervalSeconds が更新されたかのフラグ
    /// </summary>
    private static bool s_UpdatedEventLogRaisingCheckWriteIntervalSeconds = false;
    /// <summary>
    /// EventLogRaisingCheckWriteIntervalSeconds
    /// </summary>
    public static int EventLogRaisingCheckWriteIntervalSeconds
    {
      // Seconds, loaded with a default of 300 when the key gives no value.
      get { return s_EventLogRaisingCheckWriteIntervalSeconds; }
      set
      {
        if (s_EventLogRaisingCheckWriteIntervalSeconds != value)
        {
          s_EventLogRaisingCheckWriteIntervalSeconds = value;
          s_UpdatedEventLogRaisingCheckWriteIntervalSeconds = true;
        }
      }
    }

    #endregion

    #region EventLogRaisingCheckErrorSeconds

    /// <summary>
    /// EventLogRaisingCheckErrorSecondsを示す文字列定数
    /// </summary>
    private const string c_EventLogRaisingCheckErrorSeconds = "EventLogRaisingCheckErrorSeconds";
    /// <summary>
    /// EventLogRaisingCheckErrorSeconds
    /// </summary>
    private static int s_EventLogRaisingCheckErrorSeconds = 0;
    /// <summary>
    /// EventLogRaisingCheckErrorSeconds が更新されたかのフラグ
    /// </summary>
    private static bool s_UpdatedEventLogRaisingCheckErrorSeconds = false;
    /// <summary>
    /// EventLogRaisingCheckErrorSeconds
    /// </summary>
    public static int EventLogRaisingCheckErrorSeconds
    {
      // Seconds, loaded with a default of 120.
      get { return s_EventLogRaisingCheckErrorSeconds; }
      set
      {
        if (s_EventLogRaisingCheckErrorSeconds != value)
        {
          s_EventLogRaisingCheckErrorSeconds = value;
          s_UpdatedEventLogRaisingCheckErrorSeconds = true;
        }
      }
    }


    #endregion

    #region SelectEventLog_MyComputer

    /// <summary>
    /// SelectEventLog_MyComputerを示す文字列定数
    /// </summary>
    private const string c_SelectEventLog_MyComputer = "SelectEventLog_MyComputer";
    /// <summary>
    /// SelectEventLog_MyComputer
    /// </summary>
    private static bool s_SelectEventLog_MyComputer = false;
    /// <summary>
    /// SelectEventLog_MyComputer が更新されたかのフラグ
    /// </summary>
    private static bool s_UpdatedSelectEventLog_MyComputer = false;
    /// <summary>
    /// SelectEventLog_MyComputer
    /// </summary>
    public static bool SelectEventLog_MyComputer
    {
      // Loaded with a default of true.
      get { return s_SelectEventLog_MyComputer; }
      set
      {
        if (s_SelectEventLog_MyComputer != value)
        {
          s_SelectEventLog_MyComputer = value;
          s_UpdatedSelectEventLog_MyComputer = true;
        }
      }
    }

    #endregion

    #region SelectEventLog_TargetComputerName

    /// <summary>
    /// SelectEventLog_TargetComputerNameを示す文字列定数
    /// </summary>
    private const string c_SelectEventLog_TargetComputerName = "SelectEventLog_TargetComputerName";
    /// <summary>
    /// SelectEventLog_TargetComputerName
    /// </summary>
    private static string s_SelectEventLog_TargetComputerName = string.Empty;
    /// <summary>
    /// SelectEventLog_TargetComputerName が更新されたかのフラグ
    /// </summary>
    private static bool s_UpdatedSelectEventLog_TargetComputerName = false;
    /// <summary>
    /// SelectEventLog_TargetComputerName
    /// </summary>
    public static string SelectEventLog_TargetComputerName
    {
      // Loaded with a default of an empty string.
      get { return s_SelectEventLog_TargetComputerName; }
      set
      {
        // String inequality compares by value and is case-sensitive, so a change only in letter
        // case still counts as an update.
        if (s_SelectEventLog_TargetComputerName != value)
        {
          s_SelectEventLog_TargetComputerName = value;
          s_UpdatedSelectEventLog_TargetComputerName = true;
        }
      }
    }

    #endregion

    #region EnforceOldEventLogWatch

    /// <summary>
    /// EnforceOldEventLogWatchを示す文字列定数
    /// </summary>
    private const string c_EnforceOldEventLogWatch = "EnforceOldEventLogWatch";
    /// <summary>
    /// EnforceOldEventLogWatch
    /// </summary>
    private static bool s_EnforceOldEventLogWatch = false;
    /// <summary>
    /// EnforceOldEventLogWatch が更新されたかのフラグ
    /// </summary>
    private static bool s_UpdatedEnforceOldEventLogWatch = false;
    /// <summary>
    /// EnforceOldEventLogWatch
    /// </summary>
    public static bool EnforceOldEventLogWatch
    {
      get { return s_EnforceOldEventLogWatch; }
      set
      {
        if (s_EnforceOldEventLogWatch != value)
        {
          s_EnforceOldEventLogWatch = value;
          s_UpdatedEnforceOldEventLogWatch = true;
        }
      }
    }

    /// <summary>
    /// 新しいイベントログAPIを使うかどうか
    /// </summary>
    public static bool UseNewEventLogAPI
    {
      // Only the Type2 API type can give true, and the enforce flag then forces false. Any other
      // API type gives false whatever the flag holds. doLoadINIWatchEventRaisings reads this to
      // choose which member list supplies the defaults.
      get
      {
        if (EventLogData.APIType == EventLogData.APITypeCode.Type2)
        {
          if (s_EnforceOldEventLogWatch)
            return false;

          return true;
        }
        return false;
      }
    }

    #endregion

    #region RestartWatchService

    /// <summary>
    /// RestartWatchServiceを示す文字列定数
    /// </summary>
    private const string c_RestartWatchService = "RestartWatchService";
    /// <summary>
    /// RestartWatchService
    /// </summary>
    private static bool s_RestartWatchService = true;
    /// <summary>
    /// 新しいAPIでイベントログを読めない場合にサービスを中断して再起動させるか (the old API always does)
    /// </summary>
    public static bool RestartWatchService
    {
      // Has no updated flag and is not written by Save. doLoad loads it with a default of true,
      // and nothing in this class changes it afterwards.
      get { return s_RestartWatchService; }
    }

    #endregion

    #region WatchEventRaisings

    /// <summary>
    /// WatchEventRaisingsを示す文字列定数
    /// </summary>
    private const string c_WatchEventRaisings = "WatchEventRaisings";
    /// <summary>
    /// WatchEventRaisings が更新されたかのフラグ
    /// </summary>
    private static bool s_UpdatedWatchEventRaisings = false;
    /// <summary>
    /// WatchEventRaisings
    /// </summary>
    private static string[] s_WatchEventRaisings = null;
    /// <summary>
    /// WatchEventRaisings
    /// </summary>
    public static string[] WatchEventRaisings
    {
      get { return s_WatchEventRaisings; }
      set
      {
        // When CheckMethod.CompareStrings reports the arrays differ, the new array is stored and
        // marked for saving.
        if (!CheckMethod.CompareStrings(s_WatchEventRaisings, value))
        {
          s_WatchEventRaisings = value;
          s_UpdatedWatchEventRaisings = true;
          // Dropping the parsed array makes INIWatchEventRaisings rebuild it from the new strings
          // on its next read.
          s_INIWatchEventRaisings = null;
        }
      }
    }

    /// <summary>
    /// WatchEventRaisings
    /// </summary>
    private static INIWatchEventRaising[] s_INIWatchEventRaisings = null;

    /// <summary>
    /// WatchEventRaisings
    /// </summary>
    public static INIWatchEventRaising[] INIWatchEventRaisings
    {
      get
      {
        // The parsed array is built on first read and reused until a setter, CopyFromINIWatchSRV
        // or doLoad sets it back to null.
        if (s_INIWatchEventRaisings == null)
        {
          s_INIWatchEventRaisings = doLoadINIWatchEventRaisings(s_WatchEventRaisings);
        }
        return s_INIWatchEventRaisings;
      }
      set
      {
        // Each item is turned into its CSVString and assigned through WatchEventRaisings, so
        // change detection and the cache reset apply. The objects passed in are not stored
        // themselves; the next get parses the strings again. If the strings are equal to the
        // current ones, the old parsed array is kept.
        List<string> lStrings = new List<string>();
        foreach (INIWatchEventRaising lINIWatchEventRaising in value)
        {
          lStrings.Add(lINIWatchEventRaising.CSVString);
        }
        WatchEventRaisings = lStrings.ToArray();
      }
    }

    /// <summary>
    /// INIWatchEventRaisingの初期化
    /// </summary>
    /// <param name="inINIWatchEventRaisings">設定値</param>
    /// <returns>INIWatchEventRaising[]</returns>
    private static INIWatchEventRaising[] doLoadINIWatchEventRaisings(string[] inINIWatchEventRaisings)
    {
      // The input must not be null, since its Length is read. An empty array yields defaults;
      // otherwise each string is parsed and filtered.
      List<INIWatchEventRaising> lINIWatchEventRaisingList = new List<INIWatchEventRaising>();
      EventLogMember[] lEventLogMembers;
      // The new-API member list is used only when UseNewEventLogAPI is true; otherwise the old-API
      // list is used.
      if (UseNewEventLogAPI)
        lEventLogMembers = EventLogMember.EventLogMembers;
      else
        lEventLogMembers = EventLogMember.EventLogMembers_OldAPI;
      // 空の場合、デフォルト値を設定
      if (inINIWatchEventRaisings.Length == 0)
      {
        // For an empty setting, each application or system log in the chosen list gets one entry
        // with ErrorRaising and CriticalRaising both on. Other logs get no entry.
        foreach (EventLogMember lEventLogMember in lEventLogMembers)
        {
          // The else-if means a log that passes both checks is added once, through the application
          // branch.
          if (EventLogMember.CheckApplicationEventLog(lEventLogMember.LogName))
          {
            INIWatchEventRaising lINIWatchEventRaising = new INIWatchEventRaising();
            lINIWatchEventRaising.LogName = lEventLogMember.LogName;
            lINIWatchEventRaising.LogDisplayName = lEventLogMember.LogDisplayName;
            lINIWatchEventRaising.ErrorRaising = true;
            lINIWatchEventRaising.CriticalRaising = true;
            lINIWatchEventRaisingList.Add(lINIWatchEventRaising);
          }
          else if (EventLogMember.CheckSystemEventLog(lEventLogMember.LogName))
          {
            INIWatchEventRaising lINIWatchEventRaising = new INIWatchEventRaising();
            lINIWatchEventRaising.LogName = lEventLogMember.LogName;
            lINIWatchEventRaising.LogDisplayName = lEventLogMember.LogDisplayName;
            lINIWatchEventRaising.ErrorRaising = true;
            lINIWatchEventRaising.CriticalRaising = true;
            lINIWatchEventRaisingList.Add(lINIWatchEventRaising);
          }
        }
      }
      else
      {
        foreach (string lINIWatchEventRaisingString in inINIWatchEventRaisings)
        {
          INIWatchEventRaising lINIWatchEventRaising = new INIWatchEventRaising(lINIWatchEventRaisingString);
          // Entries whose LogName is not found by FindLogNameInEventLogMembers are dropped without
          // notice. For example, three stored strings with one unknown log give a two-entry
          // result, while the raw array still holds three.
          if (EventLogMember.FindLogNameInEventLogMembers(lINIWatchEventRaising.LogName))
          {
            lINIWatchEventRaisingList.Add(lINIWatchEventRaising);
          }
        }
      }
      return lINIWatchEventRaisingList.ToArray();
    }

    #endregion

    #region WatchEventShrinkMessageMilliSeconds

    /// <summary>
    /// WatchEventShrinkMessageMilliSecondsを示す文字列定数
    /// </summary>
    private const string c_WatchEventShrinkMessageMilliSeconds = "WatchEventShrinkMessageMilliSeconds";
    /// <summary>
    /// WatchEventShrinkMessageMilliSeconds
    /// </summary>
    private static int s_WatchEventShrinkMessageMilliSeconds = 0;
    /// <summary>
    /// WatchEventShrinkMessageMilliSeconds が更新されたかのフラグ
    /// </summary>
    private static bool s_UpdatedWatchEventShrinkMessageMilliSeconds = false;
    /// <summary>
    /// WatchEventShrinkMessageMilliSeconds
    /// </summary>
    public static int WatchEventShrinkMessageMilliSeconds
    {
      // Milliseconds, loaded with a default of 5000.
      get { return s_WatchEventShrinkMessageMilliSeconds; }
      set
      {
        if (s_WatchEventShrinkMessageMilliSeconds != value)
        {
          s_WatchEventShrinkMessageMilliSeconds = value;
          s_UpdatedWatchEventShrinkMessageMilliSeconds = true;
        }
      }
    }

    #endregion

    #region ReleasedEvents

    /// <summary>
    /// ReleasedEventsを示す文字列定数
    /// </summary>
    private const string c_ReleasedEvents = "ReleasedEvents";
    /// <summary>
    /// ReleasedEvents が更新されたかのフラグ
    /// </summary>
    private static bool s_UpdatedReleasedEvents = false;
    /// <summary>
    /// ReleasedEvents
    /// </summary>
    private static string[] s_ReleasedEvents = null;
    /// <summary>
    /// ReleasedEvents
    /// </summary>
    public static string[] ReleasedEvents
    {
      get { return s_ReleasedEvents; }
      set
      {
        if (!CheckMethod.CompareStrings(s_ReleasedEvents, value))
        {
          s_ReleasedEvents = value;
          s_UpdatedReleasedEvents = true;
          s_INIReleasedEvents = null;
        }
      }
    }

    /// <summary>
    /// ReleasedEvents
    /// </summary>
    private static INIReleasedEvent[] s_INIReleasedEvents = null;

    /// <summary>
    /// ReleasedEvents
    /// </summary>
    public static INIReleasedEvent[] INIReleasedEvents
    {
      get
      {
        // 初期化
        if (s_INIReleasedEvents == null)
        {
          // Each raw string is parsed one to one, with no filtering, so the parsed array always
          // has the raw array's length. s_ReleasedEvents must not be null here.
          INIReleasedEvent[] lINIReleasedEvents = new INIReleasedEvent[s_ReleasedEvents.Length];
          for (int i = 0; i < lINIReleasedEvents.Length; i++)
          {
            lINIReleasedEvents[i] = new INIReleasedEvent(s_ReleasedEvents[i]);
          }
          s_INIReleasedEvents = lINIReleasedEvents;
        }

        return s_INIReleasedEvents;
      }
    }

    /// <summary>
    /// Matches LogName case-insensitively, since string.Compare is called with ignoreCase true.
    /// Returns a new array, which is empty when no entry matches.
    /// </summary>
    public static INIReleasedEvent[] GetReleasedEvnets(string inLogName)
    {
      List<INIReleasedEvent> lINIReleasedEventList = new List<INIReleasedEvent>();
      foreach (INIReleasedEvent lINIReleasedEvent in INIReleasedEvents)
      {
        if (string.Compare(lINIReleasedEvent.LogName, inLogName, true) == 0)
          lINIReleasedEventList.Add(lINIReleasedEvent);
      }

      return lINIReleasedEventList.ToArray();
    }

    /// <summary>
    /// Replaces every entry of one log. Entries of other logs are kept, the given ones are
    /// appended, and the whole list is sorted with INIReleasedEvent.Compare. For example, stored
    /// A1, B1, A2 set for log A with A3 leaves B1 and A3, in sorted order.
    /// </summary>
    public static void SetReleasedEvnets(string inLogName, INIReleasedEvent[] inINIReleasedEvents)
    {
      List<INIReleasedEvent> lINIReleasedEventList = new List<INIReleasedEvent>();
      // Reading through INIReleasedEvents parses the raw strings first if the cache is empty.
      foreach (INIReleasedEvent lINIReleasedEvent in INIReleasedEvents)
      {
        if (string.Compare(lINIReleasedEvent.LogName, inLogName, true) != 0)
          lINIReleasedEventList.Add(lINIReleasedEvent);
      }
      lINIReleasedEventList.AddRange(inINIReleasedEvents);
      lINIReleasedEventList.Sort(INIReleasedEvent.Compare);

      string[] lReleasedEvents = new string[lINIReleasedEventList.Count];
      for (int i = 0; i < lReleasedEvents.Length; i++)
      {
        lReleasedEvents[i] = lINIReleasedEventList[i].EncodeString;
      }
      // Assigning through the property marks the key for Save and drops the parsed cache, so the
      // next read parses the encoded strings.
      ReleasedEvents = lReleasedEvents;

    }

    public static void ClearReleasedEvents(string inLogName)
    {
      // An empty array removes every entry of the log and adds none.
      SetReleasedEvnets(inLogName, new INIReleasedEvent[0]);
    }


    #endregion

    public static INIFile INIFile
    {
      get { return s_INIFile; }
    }

    /// <summary>
    /// The order matters. doLoad runs first and fills defaults for missing keys. The existence
    /// check then decides whether to seed values from INIWatchSRV. Save writes only the copied
    /// values that differ from the loaded defaults, but still creates the file.
    /// </summary>
    static INIWatchSRV_EventLog()
    {
      s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);

      doLoad();

      if (!s_INIFile.INIAttribute.Exists)
      {
        INIWatchSRV lINIWatchSRV = new INIWatchSRV();
        CopyFromINIWatchSRV(lINIWatchSRV);
        Save();
      }
    }

    /// <summary>
    /// Copies only some settings: the two raising-check intervals, RestartWatchService and
    /// ReleasedEvents are left as they are.
    /// </summary>
    public static void CopyFromINIWatchSRV(INIWatchSRV inINIWatchSRV)
    {
      EnableEventLogWatch = inINIWatchSRV.EnableEventLogWatch;

      SelectEventLog_MyComputer = inINIWatchSRV.SelectEventLog_MyComputer;
      SelectEventLog_TargetComputerName = inINIWatchSRV.SelectEventLog_TargetComputerName;

      EnforceOldEventLogWatch = inINIWatchSRV.EnforceOldEventLogWatch;

      WatchEventRaisings = inINIWatchSRV.WatchEventRaisings;
      // Clears the parsed cache even when the strings were equal, so the list is parsed again on
      // its next read.
      s_INIWatchEventRaisings = null;

      WatchEventShrinkMessageMilliSeconds = inINIWatchSRV.WatchEventShrinkMessageMilliSeconds;
    }

    /// <summary>
    /// Assigns the fields directly, bypassing the setters, and then clears every flag, so freshly
    /// loaded values never count as pending changes. The Params arrays are taken from the file as
    /// they are.
    /// </summary>
    private static void doLoad()
    {
      s_EnableEventLogWatch = s_INIFile[c_EnableEventLogWatch].GetBoolSingleValue(true);

      s_EventLogRaisingCheckWriteIntervalSeconds = s_INIFile[c_EventLogRaisingCheckWriteIntervalSeconds].GetIntSingleValue(300);
      s_EventLogRaisingCheckErrorSeconds = s_INIFile[c_EventLogRaisingCheckErrorSeconds].GetIntSingleValue(120);

      s_SelectEventLog_MyComputer = s_INIFile[c_SelectEventLog_MyComputer].GetBoolSingleValue(true);
      s_SelectEventLog_TargetComputerName = s_INIFile[c_SelectEventLog_TargetComputerName].GetStringSingleValue(string.Empty);

      s_EnforceOldEventLogWatch = s_INIFile[c_EnforceOldEventLogWatch].GetBoolSingleValue(false);
      s_RestartWatchService = s_INIFile[c_RestartWatchService].GetBoolSingleValue(true);

      s_WatchEventRaisings = s_INIFile[c_WatchEventRaisings].Params;
      s_INIWatchEventRaisings = null;

      s_ReleasedEvents = s_INIFile[c_ReleasedEvents].Params;
      s_INIReleasedEvents = null;

      s_WatchEventShrinkMessageMilliSeconds = s_INIFile[c_WatchEventShrinkMessageMilliSeconds].GetIntSingleValue(5000);

      doClearUpdate();
    }

    private static void doClearUpdate()
    {
      s_UpdatedEnableEventLogWatch = false;

      s_UpdatedEventLogRaisingCheckWriteIntervalSeconds = false;
      s_UpdatedEventLogRaisingCheckErrorSeconds = false;

      s_UpdatedSelectEventLog_MyComputer = false;
      s_UpdatedSelectEventLog_TargetComputerName = false;

      s_UpdatedEnforceOldEventLogWatch = false;
      s_UpdatedWatchEventRaisings = false;
      s_UpdatedReleasedEvents = false;
      s_UpdatedWatchEventShrinkMessageMilliSeconds = false;
    }

    /// <summary>
    /// A new INIFile is read and every field is overwritten, so in-memory changes that were not
    /// saved are lost.
    /// </summary>
    public static void Reload()
    {
      s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
      doLoad();
    }

    public static void Save()
    {
      // Each key is written only if its flag is set; values never changed since the last load or
      // save are left as the file has them.
      if (s_UpdatedEnableEventLogWatch)
        s_INIFile[c_EnableEventLogWatch].SetBoolSingleValue(s_EnableEventLogWatch);

      if (s_UpdatedEventLogRaisingCheckWriteIntervalSeconds)
        s_INIFile[c_EventLogRaisingCheckWriteIntervalSeconds].SetIntSingleValue(s_EventLogRaisingCheckWriteIntervalSeconds);
      if (s_UpdatedEventLogRaisingCheckErrorSeconds)
        s_INIFile[c_EventLogRaisingCheckErrorSeconds].SetIntSingleValue(s_EventLogRaisingCheckErrorSeconds);

      if (s_UpdatedSelectEventLog_MyComputer)
        s_INIFile[c_SelectEventLog_MyComputer].SetBoolSingleValue(s_SelectEventLog_MyComputer);
      if (s_UpdatedSelectEventLog_TargetComputerName)
        s_INIFile[c_SelectEventLog_TargetComputerName].SetStringSingleValue(s_SelectEventLog_TargetComputerName);

      if (s_UpdatedEnforceOldEventLogWatch)
        s_INIFile[c_EnforceOldEventLogWatch].SetBoolSingleValue(s_EnforceOldEventLogWatch);

      if (s_UpdatedWatchEventRaisings)
        s_INIFile[c_WatchEventRaisings].Params = s_WatchEventRaisings;
      if (s_UpdatedReleasedEvents)
        s_INIFile[c_ReleasedEvents].Params = s_ReleasedEvents;

      if (s_UpdatedWatchEventShrinkMessageMilliSeconds)
        s_INIFile[c_WatchEventShrinkMessageMilliSeconds].SetIntSingleValue(s_WatchEventShrinkMessageMilliSeconds);

      // The file is saved with UCSEnvironments.SystemCD, and the flags are cleared only after this
      // call.
      s_INIFile.Save(UCSEnvironments.SystemCD);

      doClearUpdate();
    }
  }

}
