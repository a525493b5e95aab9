/*
 * Holds one process-wide set of service settings read from an INI file, gives typed read and write
 * access to each setting, and writes back only the settings that changed. INIInstance creates the
 * single object on first use. Its constructor and Reload both run doLoad, which opens the file,
 * reads every key with a fallback default, decodes the two stored passwords and then clears all
 * change flags. Each property setter raises its own flag when its value changes. Save writes only
 * flagged keys into the INIFile object, persists it and clears the flags again.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.Mail;

namespace lorrevia.com.UCS.Common {
  /// <summary>
  /// The constructor is private, so INIInstance is the only way to get an object, and all callers
  /// share the one it holds. A change made through any caller's setter is seen by every other
  /// caller, and whichever caller next runs Save writes it.
  /// </summary>
  public class INIConditionSRV {
    /// <summary>
    /// Null until the first INIInstance read. Nothing in this class resets it, so Reload refreshes
    /// this same object rather than replacing it.
    /// </summary>
    private static INIConditionSRV s_INIConditionSRV = null;
    /// <summary>
    /// Public so other code can name the same file. doLoad joins it with
    /// INISystem.INIFileFolderPath each time it builds a new INIFile.
    /// </summary>
    public const string c_FileName = "UCSConditionSRV.ini";
    /// <summary>
    /// Replaced by a new INIFile on every doLoad. Save writes flagged values into this object and
    /// then calls its own Save, so values reach the file only through it.
    /// </summary>
    private INIFile m_INIFile;
    /// <summary>
    /// Every setting below follows the same triple. A key constant is used for both reading and
    /// writing, a field holds the current typed value, and a flag starts false. The property setter
    /// raises the flag on a real change, Save reads it to decide whether to write the key, and
    /// doClearUpdate lowers it after each load or save.
    /// </summary>
    private const string c_ServiceStartWaitSeconds_Boot = "ServiceStartWaitSeconds_Boot";
    /// <summary>
    /// Falls back to 10 seconds when the key gives no value. The Quick variant below falls back to
    /// 0, so a quick start waits no time unless the file says otherwise.
    /// </summary>
    private int m_ServiceStartWaitSeconds_Boot;
    private bool m_UpdatedServiceStartWaitSeconds_Boot = false;
    private const string c_ServiceStartWaitSeconds_Quick = "ServiceStartWaitSeconds_Quick";
    private int m_ServiceStartWaitSeconds_Quick;
    private bool m_UpdatedServiceStartWaitSeconds_Quick = false;
    /// <summary>
    /// Default 300 seconds, which is five minutes between owner refreshes.
    /// </summary>
    private const string c_OwnerRefreshIntervalSeconds = "OwnerRefreshIntervalSeconds";
    private int m_OwnerRefreshIntervalSeconds;
    private bool m_UpdatedOwnerRefreshIntervalSeconds = false;
    /// <summary>
    /// Default 60 seconds. It is kept apart from the TransportRemove settings, which use their own
    /// interval keys in minutes and seconds.
    /// </summary>
    private const string c_RemoveThreadIntervalSeconds = "RemoveThreadIntervalSeconds";
    private int m_RemoveThreadIntervalSeconds;
    private bool m_UpdatedRemoveThreadIntervalSeconds = false;

    /// <summary>
    /// Counted in hours, default 24, so the bridge folder cleanup interval is one day unless the
    /// file overrides it. The three keep limits that follow are counted in days instead.
    /// </summary>
    private const string c_BridgeFileIntervalHours = "BridgeFileIntervalHours";
    private int m_BridgeFileIntervalHours;
    private bool m_UpdatedBridgeFileIntervalHours = false;
    /// <summary>
    /// Default 5 days for log files. Temp files below default to 2 days and access logs to 90 days.
    /// Each of the three is read, flagged and saved on its own.
    /// </summary>
    private const string c_BridgeLogFileKeepLimitDays = "BridgeLogFileKeepLimitDays";
    private int m_BridgeLogFileKeepLimitDays;
    private bool m_UpdatedBridgeLogFileKeepLimitDays = false;
    private const string c_BridgeTempFileKeepLimitDays = "BridgeTempFileKeepLimitDays";
    private int m_BridgeTempFileKeepLimitDays;
    private bool m_UpdatedBridgeTempFileKeepLimitDays = false;
    private const string c_BridgeAccessLogFileKeepLimitDays = "BridgeAccessLogFileKeepLimitDays";
    private int m_BridgeAccessLogFileKeepLimitDays;
    private bool m_UpdatedBridgeAccessLogFileKeepLimitDays = false;

    /// <summary>
    /// Counted in minutes, default 60. Its neighbours mix units: the keep limits below are counted
    /// in hours.
    /// </summary>
    private const string c_MonitorFileIntervalMinutes = "MonitorFileIntervalMinutes";
    private int m_MonitorFileIntervalMinutes;
    private bool m_UpdatedMonitorFileIntervalMinutes = false;
    /// <summary>
    /// Default 30 minutes. doLoad, Save and doClearUpdate handle this key after the keep-limit keys
    /// rather than in declaration order. This has no effect, because each key is read and written
    /// independently.
    /// </summary>
    private const string c_StatisticsRemoveMonitorFileIntervalMinutes = "StatisticsRemoveMonitorFileIntervalMinutes";
    private int m_StatisticsRemoveMonitorFileIntervalMinutes;
    private bool m_UpdatedStatisticsRemoveMonitorFileIntervalMinutes = false;
    /// <summary>
    /// Default 6 hours. Exception monitor files default to 240 hours, which is 10 days, and
    /// statistics remove files default to 48 hours, which is 2 days.
    /// </summary>
    private const string c_MonitorFileKeepLimitHours = "MonitorFileKeepLimitHours";
    private int m_MonitorFileKeepLimitHours;
    private bool m_UpdatedMonitorFileKeepLimitHours = false;
    private const string c_ExceptionMonitorFileKeepLimitHours = "ExceptionMonitorFileKeepLimitHours";
    private int m_ExceptionMonitorFileKeepLimitHours;
    private bool m_UpdatedExceptionMonitorFileKeepLimitHours = false;
    private const string c_StatisticsRemoveFileKeepLimitHours = "StatisticsRemoveFileKeepLimitHours";
    private int m_StatisticsRemoveFileKeepLimitHours;
    private bool m_UpdatedStatisticsRemoveFileKeepLimitHours = false;

    /// <summary>
    /// Default 10000 hours. Like every integer setting here, it is stored as read. Nothing in this
    /// class checks ranges, zero or the sign of a value.
    /// </summary>
    private const string c_MaximumKeepLimitHours = "MaximumKeepLimitHours";
    private int m_MaximumKeepLimitHours;
    private bool m_UpdatedMaximumKeepLimitHours = false;

    /// <summary>
    /// Defaults to false. doLoad reads it after the SMTP connection fields. The reads do not depend
    /// on one another, so order matters only for the user name and password pair below.
    /// </summary>
    private const string c_UseSMTP = "UseSMTP";
    private bool m_UseSMTP;
    private bool m_UpdatedUseSMTP = false;
    /// <summary>
    /// Empty string when absent. No check here requires it to be filled in when UseSMTP is true.
    /// </summary>
    private const string c_SMTPFQDN = "SMTPFQDN";
    private string m_SMTPFQDN;
    private bool m_UpdatedSMTPFQDN = false;
    /// <summary>
    /// Default 25. The inline note on the load line lists other common ports, and the setter
    /// accepts any integer.
    /// </summary>
    private const string c_SMTPPort = "SMTPPort";
    private int m_SMTPPort;
    private bool m_UpdatedSMTPPort = false;
    /// <summary>
    /// Default 100. It is stored as a plain integer in the file and exposed as an enum through
    /// SMTPSendType.
    /// </summary>
    private const string c_SMTPTypeNumber = "SMTPTypeNumber";
    private int m_SMTPTypeNumber;
    private bool m_UpdatedSMTPTypeNumber = false;
    /// <summary>
    /// This value is a setting and also the input to the CryptoP2 object used to decode the
    /// password on load and encode it on save. The name and the password therefore have to stay
    /// consistent with each other in the file.
    /// </summary>
    private const string c_SMTPUserName = "SMTPUserName";
    private string m_SMTPUserName;
    private bool m_UpdatedSMTPUserName = false;
    /// <summary>
    /// Holds the password in decoded form while the program runs. Only the file holds the encoded
    /// text produced by Save.
    /// </summary>
    private const string c_SMTPUserPassword = "SMTPUserPassword";
    private string m_SMTPUserPassword;
    private bool m_UpdatedSMTPUserPassword = false;
    /// <summary>
    /// Default 240000 milliseconds, which is 240 seconds or four minutes.
    /// </summary>
    private const string c_SMTPTimeoutMilliseconds = "SMTPTimeoutMilliseconds";
    private int m_SMTPTimeoutMilliseconds;
    private bool m_UpdatedSMTPTimeoutMilliseconds = false;

    /// <summary>
    /// Mail polling defaults are 1000 milliseconds, or one second, for the normal wait. The error
    /// and retry waits below default to 60 seconds each, so the unit switches from milliseconds to
    /// seconds within the group.
    /// </summary>
    private const string c_MailPollingIntervalMilliSeconds = "MailPollingIntervalMilliSeconds";
    private int m_MailPollingIntervalMilliSeconds;
    private bool m_UpdatedMailPollingIntervalMilliSeconds = false;
    private const string c_MailPollingIntervalSeconds_Error = "MailPollingIntervalSeconds_Error";
    private int m_MailPollingIntervalSeconds_Error;
    private bool m_UpdatedMailPollingIntervalSeconds_Error = false;
    private const string c_MailPollingIntervalSeconds_Retry = "MailPollingIntervalSeconds_Retry";
    private int m_MailPollingIntervalSeconds_Retry;
    private bool m_UpdatedMailPollingIntervalSeconds_Retry = false;

    /// <summary>
    /// Defaults are 15 for the check interval, 15 for its error variant and 300 seconds, or five
    /// minutes, for the delay time.
    /// </summary>
    private const string c_MailDelayCheckIntervalSeconds = "MailDelayCheckIntervalSeconds";
    private int m_MailDelayCheckIntervalSeconds;
    private bool m_UpdatedMailDelayCheckIntervalSeconds = false;
    private const string c_MailDelayCheckIntervalMinutes_Error = "MailDelayCheckIntervalMinutes_Error";
    private int m_MailDelayCheckIntervalMinutes_Error;
    private bool m_UpdatedMailDelayCheckIntervalMinutes_Error = false;
    private const string c_MailDelayTimeSeconds = "MailDelayTimeSeconds";
    private int m_MailDelayTimeSeconds;
    private bool m_UpdatedMailDelayTimeSeconds = false;

    /// <summary>
    /// Defaults to true. It is the only Use flag in this class whose fallback is on; every other
    /// Use flag falls back to false.
    /// </summary>
    private const string c_UseMailLog = "UseMailLog";
    private bool m_UseMailLog;
    private bool m_UpdatedUseMailLog = false;
    /// <summary>
    /// Mail thread pool defaults are start 2, increment 1, maximum 10, queue meter 0 and interval
    /// 1000 milliseconds. Nothing here requires start to stay below maximum.
    /// </summary>
    private const string c_MailStartThreadCount = "MailStartThreadCount";
    private int m_MailStartThreadCount;
    private bool m_UpdatedMailStartThreadCount = false;
    private const string c_MailIncrementThreadCount = "MailIncrementThreadCount";
    private int m_MailIncrementThreadCount;
    private bool m_UpdatedMailIncrementThreadCount = false;
    private const string c_MailMaximumThreadCount = "MailMaximumThreadCount";
    private int m_MailMaximumThreadCount;
    private bool m_UpdatedMailMaximumThreadCount = false;
    private const string c_MailQueueMeter = "MailQueueMeter";
    private int m_MailQueueMeter;
    private bool m_UpdatedMailQueueMeter = false;
    private const string c_MailThreadIntervalMilliseconds = "MailThreadIntervalMilliseconds";
    private int m_MailThreadIntervalMilliseconds;
    private bool m_UpdatedMailThreadIntervalMilliseconds = false;

    /// <summary>
    /// Defaults to false, so statistics stay off unless the file turns them on.
    /// </summary>
    private const string c_UseStatistics = "UseStatistics";
    private bool m_UseStatistics;
    private bool m_UpdatedUseStatistics = false;
    /// <summary>
    /// Statistics polling defaults are 1000 milliseconds normally, 300 seconds (five minutes) after
    /// an error and 30 seconds for a retry. Mail and webhook use 60 seconds for both of the last
    /// two.
    /// </summary>
    private const string c_StatisticsPollingIntervalMilliSeconds = "StatisticsPollingIntervalMilliSeconds";
    private int m_StatisticsPollingIntervalMilliSeconds;
    private bool m_UpdatedStatisticsPollingIntervalMilliSeconds = false;
    private const string c_StatisticsPollingIntervalSeconds_Error = "StatisticsPollingIntervalSeconds_Error";
    private int m_StatisticsPollingIntervalSeconds_Error;
    private bool m_UpdatedStatisticsPollingIntervalSeconds_Error = false;
    private const string c_StatisticsPollingIntervalSeconds_Retry = "StatisticsPollingIntervalSeconds_Retry";
    private int m_StatisticsPollingIntervalSeconds_Retry;
    private bool m_UpdatedStatisticsPollingIntervalSeconds_Retry = false;

    /// <summary>
    /// Same layout as the mail delay check. Here the delay time falls back to 600 seconds, or ten
    /// minutes, instead of 300.
    /// </summary>
    private const string c_StatisticsDelayCheckIntervalSeconds = "StatisticsDelayCheckIntervalSeconds";
    private int m_StatisticsDelayCheckIntervalSeconds;
    private bool m_UpdatedStatisticsDelayCheckIntervalSeconds = false;
    private const string c_StatisticsDelayCheckIntervalMinutes_Error = "StatisticsDelayCheckIntervalMinutes_Error";
    private int m_StatisticsDelayCheckIntervalMinutes_Error;
    private bool m_UpdatedStatisticsDelayCheckIntervalMinutes_Error = false;
    private const string c_StatisticsDelayTimeSeconds = "StatisticsDelayTimeSeconds";
    private int m_StatisticsDelayTimeSeconds;
    private bool m_UpdatedStatisticsDelayTimeSeconds = false;

    /// <summary>
    /// The statistics pool starts with 1 thread by default, where mail and webhook start with 2.
    /// Increment is 1, maximum 10, queue meter 0 and interval 1000 milliseconds.
    /// </summary>
    private const string c_StatisticsStartThreadCount = "StatisticsStartThreadCount";
    private int m_StatisticsStartThreadCount;
    private bool m_UpdatedStatisticsStartThreadCount = false;
    private const string c_StatisticsIncrementThreadCount = "StatisticsIncrementThreadCount";
    private int m_StatisticsIncrementThreadCount;
    private bool m_UpdatedStatisticsIncrementThreadCount = false;
    private const string c_StatisticsMaximumThreadCount = "StatisticsMaximumThreadCount";
    private int m_StatisticsMaximumThreadCount;
    private bool m_UpdatedStatisticsMaximumThreadCount = false;
    private const string c_StatisticsQueueMeter = "StatisticsQueueMeter";
    private int m_StatisticsQueueMeter;
    private bool m_UpdatedStatisticsQueueMeter = false;
    private const string c_StatisticsThreadIntervalMilliseconds = "StatisticsThreadIntervalMilliseconds";
    private int m_StatisticsThreadIntervalMilliseconds;
    private bool m_UpdatedStatisticsThreadIntervalMilliseconds = false;

    /// <summary>
    /// Defaults to false. Turning it on or off leaves the heart beat and clean settings below with
    /// their own values and flags.
    /// </summary>
    private const string c_UseDBMonitor = "UseDBMonitor";
    private bool m_UseDBMonitor;
    private bool m_UpdatedUseDBMonitor = false;

    /// <summary>
    /// The heart beat interval defaults to 5 minutes both normally and after an error.
    /// </summary>
    private const string c_DBMonitorHeartBeatIntervalMinutes = "DBMonitorHeartBeatIntervalMinutes";
    private int m_DBMonitorHeartBeatIntervalMinutes;
    private bool m_UpdatedDBMonitorHeartBeatIntervalMinutes = false;
    private const string c_DBMonitorHeartBeatIntervalMinutes_Error = "DBMonitorHeartBeatIntervalMinutes_Error";
    private int m_DBMonitorHeartBeatIntervalMinutes_Error;
    private bool m_UpdatedDBMonitorHeartBeatIntervalMinutes_Error = false;

    /// <summary>
    /// Heart beat pool defaults are start 2, increment 2, maximum 20 and queue meter 0. Its
    /// interval is counted in seconds (default 5), not in milliseconds as for the mail pool.
    /// </summary>
    private const string c_DBMonitorHeartBeatStartThreadCount = "DBMonitorHeartBeatStartThreadCount";
    private int m_DBMonitorHeartBeatStartThreadCount;
    private bool m_UpdatedDBMonitorHeartBeatStartThreadCount = false;
    private const string c_DBMonitorHeartBeatIncrementThreadCount = "DBMonitorHeartBeatIncrementThreadCount";
    private int m_DBMonitorHeartBeatIncrementThreadCount;
    private bool m_UpdatedDBMonitorHeartBeatIncrementThreadCount = false;
    private const string c_DBMonitorHeartBeatMaximumThreadCount = "DBMonitorHeartBeatMaximumThreadCount";
    private int m_DBMonitorHeartBeatMaximumThreadCount;
    private bool m_UpdatedDBMonitorHeartBeatMaximumThreadCount = false;
    private const string c_DBMonitorHeartBeatQueueMeter = "DBMonitorHeartBeatQueueMeter";
    private int m_DBMonitorHeartBeatQueueMeter;
    private bool m_UpdatedDBMonitorHeartBeatQueueMeter = false;
    private const string c_DBMonitorHeartBeatThreadIntervalSeconds = "DBMonitorHeartBeatThreadIntervalSeconds";
    private int m_DBMonitorHeartBeatThreadIntervalSeconds;
    private bool m_UpdatedDBMonitorHeartBeatThreadIntervalSeconds = false;

    /// <summary>
    /// Default 1440 minutes, which is 24 hours. After an error the interval falls back to 60
    /// minutes, and each clean command gets a 60 second timeout by default.
    /// </summary>
    private const string c_DBMonitorDBCleanIntervalMinutes = "DBMonitorDBCleanIntervalMinutes";
    private int m_DBMonitorDBCleanIntervalMinutes;
    private bool m_UpdatedDBMonitorDBCleanIntervalMinutes = false;
    private const string c_DBMonitorDBCleanIntervalMinutes_Error = "DBMonitorDBCleanIntervalMinutes_Error";
    private int m_DBMonitorDBCleanIntervalMinutes_Error;
    private bool m_UpdatedDBMonitorDBCleanIntervalMinutes_Error = false;
    private const string c_DBMonitorDBCleanCommandTimeoutSeconds = "DBMonitorDBCleanCommandTimeoutSeconds";
    private int m_DBMonitorDBCleanCommandTimeoutSeconds;
    private bool m_UpdatedDBMonitorDBCleanCommandTimeoutSeconds = false;

    /// <summary>
    /// Defaults to false. The phone settings after it keep their values whether or not the feature
    /// is on.
    /// </summary>
    private const string c_UsePhoneCall = "UsePhoneCall";
    private bool m_UsePhoneCall;
    private bool m_UpdatedUsePhoneCall = false;

    /// <summary>
    /// Default 900 seconds, which is 15 minutes.
    /// </summary>
    private const string c_PhoneMasterRefreshIntervalSeconds = "PhoneMasterRefreshIntervalSeconds";
    private int m_PhoneMasterRefreshIntervalSeconds;
    private bool m_UpdatedPhoneMasterRefreshIntervalSeconds = false;

    /// <summary>
    /// Default 60 seconds for the monitor interval. The status check below defaults to 10 seconds.
    /// </summary>
    private const string c_PhoneMonitorIntervalSeconds = "PhoneMonitorIntervalSeconds";
    private int m_PhoneMonitorIntervalSeconds;
    private bool m_UpdatedPhoneMonitorIntervalSeconds = false;

    private const string c_PhoneStatusCheckIntervalSeconds = "PhoneStatusCheckIntervalSeconds";
    private int m_PhoneStatusCheckIntervalSeconds;
    private bool m_UpdatedPhoneStatusCheckIntervalSeconds = false;

    /// <summary>
    /// Phone delay defaults are 300 seconds between checks, 120 seconds of delay time and 300
    /// seconds for the instance variant.
    /// </summary>
    private const string c_PhoneDelayIntervalSeconds = "PhoneDelayIntervalSeconds";
    private int m_PhoneDelayIntervalSeconds;
    private bool m_UpdatedPhoneDelayIntervalSeconds = false;

    private const string c_PhoneDelayTimeSeconds = "PhoneDelayTimeSeconds";
    private int m_PhoneDelayTimeSeconds;
    private bool m_UpdatedPhoneDelayTimeSeconds = false;
    private const string c_PhoneDelayTimeSeconds_Instance = "PhoneDelayTimeSeconds_Instance";
    private int m_PhoneDelayTimeSeconds_Instance;
    private bool m_UpdatedPhoneDelayTimeSeconds_Instance = false;

    /// <summary>
    /// Phone workers have only a count, a maximum and an interval, with defaults 2, 10 and 500
    /// milliseconds. Unlike the other pools, this group has no increment key and no queue meter
    /// key.
    /// </summary>
    private const string c_PhoneWorkerThreadCount = "PhoneWorkerThreadCount";
    private int m_PhoneWorkerThreadCount;
    private bool m_UpdatedPhoneWorkerThreadCount = false;
    private const string c_PhoneWorkerThreadMaximumCount = "PhoneWorkerThreadMaximumCount";
    private int m_PhoneWorkerThreadMaximumCount;
    private bool m_UpdatedPhoneWorkerThreadMaximumCount = false;
    private const string c_PhoneWorkerThreadIntervalMilliseconds = "PhoneWorkerThreadIntervalMilliseconds";
    private int m_PhoneWorkerThreadIntervalMilliseconds;
    private bool m_UpdatedPhoneWorkerThreadIntervalMilliseconds = false;

    /// <summary>
    /// Defaults to false. It only switches the monitor; its intervals and pool settings are stored
    /// whatever this value is.
    /// </summary>
    private const string c_UseTransportMonitor = "UseTransportMonitor";
    private bool m_UseTransportMonitor;
    private bool m_UpdatedUseTransportMonitor = false;

    /// <summary>
    /// Transport monitor intervals default to 5 minutes, both normally and after an error.
    /// </summary>
    private const string c_TransportMonitorIntervalMinutes = "TransportMonitorIntervalMinutes";
    private int m_TransportMonitorIntervalMinutes;
    private bool m_UpdatedTransportMonitorIntervalMinutes = false;
    private const string c_TransportMonitorIntervalMinutes_Error = "TransportMonitorIntervalMinutes_Error";
    private int m_TransportMonitorIntervalMinutes_Error;
    private bool m_UpdatedTransportMonitorIntervalMinutes_Error = false;

    /// <summary>
    /// Defaults mirror the heart beat pool: start 2, increment 2, maximum 20, queue meter 0 and
    /// interval 5 seconds.
    /// </summary>
    private const string c_TransportMonitorStartThreadCount = "TransportMonitorStartThreadCount";
    private int m_TransportMonitorStartThreadCount;
    private bool m_UpdatedTransportMonitorStartThreadCount = false;
    private const string c_TransportMonitorIncrementThreadCount = "TransportMonitorIncrementThreadCount";
    private int m_TransportMonitorIncrementThreadCount;
    private bool m_UpdatedTransportMonitorIncrementThreadCount = false;
    private const string c_TransportMonitorMaximumThreadCount = "TransportMonitorMaximumThreadCount";
    private int m_TransportMonitorMaximumThreadCount;
    private bool m_UpdatedTransportMonitorMaximumThreadCount = false;
    private const string c_TransportMonitorQueueMeter = "TransportMonitorQueueMeter";
    private int m_TransportMonitorQueueMeter;
    private bool m_UpdatedTransportMonitorQueueMeter = false;
    private const string c_TransportMonitorThreadIntervalSeconds = "TransportMonitorThreadIntervalSeconds";
    private int m_TransportMonitorThreadIntervalSeconds;
    private bool m_UpdatedTransportMonitorThreadIntervalSeconds = false;

    /// <summary>
    /// Defaults to false, separate from UseTransportMonitor, so removal and monitoring are switched
    /// independently.
    /// </summary>
    private const string c_UseTransportRemove = "UseTransportRemove";
    private bool m_UseTransportRemove;
    private bool m_UpdatedUseTransportRemove = false;

    /// <summary>
    /// Remove intervals default to 5 minutes normally and 5 after an error. The owner error case
    /// below defaults to 60 minutes, a key no other group has.
    /// </summary>
    private const string c_TransportRemoveIntervalMinutes = "TransportRemoveIntervalMinutes";
    private int m_TransportRemoveIntervalMinutes;
    private bool m_UpdatedTransportRemoveIntervalMinutes = false;
    private const string c_TransportRemoveIntervalMinutes_Error = "TransportRemoveIntervalMinutes_Error";
    private int m_TransportRemoveIntervalMinutes_Error;
    private bool m_UpdatedTransportRemoveIntervalMinutes_Error = false;
    private const string c_TransportRemoveIntervalMinutes_Error_Owner = "TransportRemoveIntervalMinutes_Error_Owner";
    private int m_TransportRemoveIntervalMinutes_Error_Owner;
    private bool m_UpdatedTransportRemoveIntervalMinutes_Error_Owner = false;

    /// <summary>
    /// A smaller pool than the monitor: start 1, increment 1, maximum 5, queue meter 0 and interval
    /// 5 seconds.
    /// </summary>
    private const string c_TransportRemoveStartThreadCount = "TransportRemoveStartThreadCount";
    private int m_TransportRemoveStartThreadCount;
    private bool m_UpdatedTransportRemoveStartThreadCount = false;
    private const string c_TransportRemoveIncrementThreadCount = "TransportRemoveIncrementThreadCount";
    private int m_TransportRemoveIncrementThreadCount;
    private bool m_UpdatedTransportRemoveIncrementThreadCount = false;
    private const string c_TransportRemoveMaximumThreadCount = "TransportRemoveMaximumThreadCount";
    private int m_TransportRemoveMaximumThreadCount;
    private bool m_UpdatedTransportRemoveMaximumThreadCount = false;
    private const string c_TransportRemoveQueueMeter = "TransportRemoveQueueMeter";
    private int m_TransportRemoveQueueMeter;
    private bool m_UpdatedTransportRemoveQueueMeter = false;
    private const string c_TransportRemoveThreadIntervalSeconds = "TransportRemoveThreadIntervalSeconds";
    private int m_TransportRemoveThreadIntervalSeconds;
    private bool m_UpdatedTransportRemoveThreadIntervalSeconds = false;
    /// <summary>
    /// Default 60000 milliseconds, which is 60 seconds.
    /// </summary>
    private const string c_TransportRemoveS3HttpTimeoutMilliseconds = "TransportRemoveS3HttpTimeoutMilliseconds";
    private int m_TransportRemoveS3HttpTimeoutMilliseconds;
    private bool m_UpdatedTransportRemoveS3HttpTimeoutMilliseconds = false;

    /// <summary>
    /// Command output is off by default, and the path falls back to an empty string. Nothing here
    /// checks that a path is set when the flag is on.
    /// </summary>
    private const string c_UseTroubleCommand = "UseTroubleCommand";
    private bool m_UseTroubleCommand;
    private bool m_UpdatedUseTroubleCommand = false;
    private const string c_TroubleCommandPath = "TroubleCommandPath";
    private string m_TroubleCommandPath;
    private bool m_UpdatedTroubleCommandPath = false;

    /// <summary>
    /// Trouble mail keeps its own full set of server settings, parallel to the SMTP group, with the
    /// same defaults. These are an empty host, port 25, type 100, empty credentials and a 240000
    /// millisecond timeout.
    /// </summary>
    private const string c_UseTroubleMail = "UseTroubleMail";
    private bool m_UseTroubleMail;
    private bool m_UpdatedUseTroubleMail = false;
    private const string c_TroubleMailFQDN = "TroubleMailFQDN";
    private string m_TroubleMailFQDN;
    private bool m_UpdatedTroubleMailFQDN = false;
    private const string c_TroubleMailPort = "TroubleMailPort";
    private int m_TroubleMailPort;
    private bool m_UpdatedTroubleMailPort = false;
    private const string c_TroubleMailTypeNumber = "TroubleMailTypeNumber";
    private int m_TroubleMailTypeNumber;
    private bool m_UpdatedTroubleMailTypeNumber = false;
    /// <summary>
    /// Works like SMTPUserName. It is the input to the CryptoP2 object that decodes and encodes the
    /// trouble mail password.
    /// </summary>
    private const string c_TroubleMailUserName = "TroubleMailUserName";
    private string m_TroubleMailUserName;
    private bool m_UpdatedTroubleMailUserName = false;
    private const string c_TroubleMailUserPassword = "TroubleMailUserPassword";
    private string m_TroubleMailUserPassword;
    private bool m_UpdatedTroubleMailUserPassword = false;
    private const string c_TroubleMailTimeoutMilliseconds = "TroubleMailTimeoutMilliseconds";
    private int m_TroubleMailTimeoutMilliseconds;
    private bool m_UpdatedTroubleMailTimeoutMilliseconds = false;

    /// <summary>
    /// The sender is a single string. The three recipient lists below are arrays taken from the
    /// key's Params, so one key can carry several addresses.
    /// </summary>
    private const string c_TroubleMailFrom = "TroubleMailFrom";
    private string m_TroubleMailFrom;
    private bool m_UpdatedTroubleMailFrom = false;
    private const string c_TroubleMailTos = "TroubleMailTos";
    /// <summary>
    /// Unlike the other values, these are read with no default passed in. A missing key yields
    /// whatever Params gives for it.
    /// </summary>
    private string[] m_TroubleMailTos;
    private bool m_UpdatedTroubleMailTos = false;
    private const string c_TroubleMailCCs = "TroubleMailCCs";
    private string[] m_TroubleMailCCs;
    private bool m_UpdatedTroubleMailCCs = false;
    private const string c_TroubleMailBCCs = "TroubleMailBCCs";
    private string[] m_TroubleMailBCCs;
    private bool m_UpdatedTroubleMailBCCs = false;

    /// <summary>
    /// Webhook defaults match the mail group. Polling is 1000 milliseconds, error and retry waits
    /// are 60 seconds, the delay checks are 15 and 15, and the delay time is 300 seconds.
    /// </summary>
    private const string c_WebHookPollingIntervalMilliSeconds = "WebHookPollingIntervalMilliSeconds";
    private int m_WebHookPollingIntervalMilliSeconds;
    private bool m_UpdatedWebHookPollingIntervalMilliSeconds = false;
    private const string c_WebHookPollingIntervalSeconds_Error = "WebHookPollingIntervalSeconds_Error";
    private int m_WebHookPollingIntervalSeconds_Error;
    private bool m_UpdatedWebHookPollingIntervalSeconds_Error = false;
    private const string c_WebHookPollingIntervalSeconds_Retry = "WebHookPollingIntervalSeconds_Retry";
    private int m_WebHookPollingIntervalSeconds_Retry;
    private bool m_UpdatedWebHookPollingIntervalSeconds_Retry = false;

    private const string c_WebHookDelayCheckIntervalSeconds = "WebHookDelayCheckIntervalSeconds";
    private int m_WebHookDelayCheckIntervalSeconds;
    private bool m_UpdatedWebHookDelayCheckIntervalSeconds = false;
    private const string c_WebHookDelayCheckIntervalMinutes_Error = "WebHookDelayCheckIntervalMinutes_Error";
    private int m_WebHookDelayCheckIntervalMinutes_Error;
    private bool m_UpdatedWebHookDelayCheckIntervalMinutes_Error = false;
    private const string c_WebHookDelayTimeSeconds = "WebHookDelayTimeSeconds";
    private int m_WebHookDelayTimeSeconds;
    private bool m_UpdatedWebHookDelayTimeSeconds = false;

    /// <summary>
    /// Webhook pool defaults are start 2, increment 1, maximum 10, queue meter 0 and interval 1000
    /// milliseconds.
    /// </summary>
    private const string c_WebHookStartThreadCount = "WebHookStartThreadCount";
    private int m_WebHookStartThreadCount;
    private bool m_UpdatedWebHookStartThreadCount = false;
    private const string c_WebHookIncrementThreadCount = "WebHookIncrementThreadCount";
    private int m_WebHookIncrementThreadCount;
    private bool m_UpdatedWebHookIncrementThreadCount = false;
    private const string c_WebHookMaximumThreadCount = "WebHookMaximumThreadCount";
    private int m_WebHookMaximumThreadCount;
    private bool m_UpdatedWebHookMaximumThreadCount = false;
    private const string c_WebHookQueueMeter = "WebHookQueueMeter";
    private int m_WebHookQueueMeter;
    private bool m_UpdatedWebHookQueueMeter = false;
    private const string c_WebHookThreadIntervalMilliseconds = "WebHookThreadIntervalMilliseconds";
    private int m_WebHookThreadIntervalMilliseconds;
    private bool m_UpdatedWebHookThreadIntervalMilliseconds = false;
    /// <summary>
    /// Default 60000 milliseconds, or 60 seconds. It is handled with the webhook settings in load,
    /// save and clear.
    /// </summary>
    private const string c_SlackTimeoutMilliseconds = "SlackTimeoutMilliseconds";
    private int m_SlackTimeoutMilliseconds;
    private bool m_UpdatedSlackTimeoutMilliseconds = false;

    /// <summary>
    /// Lazily creates the one shared instance. The outer null test skips building a WaitMutex on
    /// every read once the instance exists.
    /// </summary>
    public static INIConditionSRV INIInstance {
      get {
        if (s_INIConditionSRV == null) {
          // The WaitMutex is named after this class, created with MutexRangeCode.Process, and
          // wraps only the creation step. The using block disposes it when the block ends,
          // including when the constructor throws.
          using (WaitMutex tWaitMutex = new WaitMutex("lorrevia.com.UCS.Common.INIConditionSRV", WaitMutex.MutexRangeCode.Process)) {
            // Tested again inside the block. A caller that passed the outer test while another
            // caller was creating the object finds it set here and does not run doLoad a second
            // time. If the constructor throws, the field stays null and the next read tries again.
            if (s_INIConditionSRV == null) s_INIConditionSRV = new INIConditionSRV();
          }
        }
        // Returned outside the block, so reads after the first creation never touch the mutex.
        return s_INIConditionSRV;
      }
    }

    /// <summary>
    /// Exposes the live INIFile. Values set directly on it bypass the typed fields and flags. They
    /// reach disk only when something calls its Save, and they do not appear in the properties
    /// until Reload. A reference kept across Reload still points to the old object, because doLoad
    /// builds a new one.
    /// </summary>
    public INIFile INIFile {
      get { return m_INIFile; }
    }
    /// <summary>
    /// Every scalar setter follows this shape. It compares with the current value, and only on a
    /// difference stores the new value and raises the flag. Assigning the value already held leaves
    /// the flag alone, so Save does not rewrite that key. Example: with the current value 10,
    /// setting 10 changes nothing; setting 15 stores 15 and turns the flag true.
    /// </summary>
    public int ServiceStartWaitSeconds_Boot {
      get { return m_ServiceStartWaitSeconds_Boot; }
      set {
        if (m_ServiceStartWaitSeconds_Boot != value) {
          m_ServiceStartWaitSeconds_Boot = value;
          m_UpdatedServiceStartWaitSeconds_Boot = true;
        }
      }
    }
    /// <summary>
    /// Only doClearUpdate lowers a flag. Setting a value back to its loaded number after changing
    /// it therefore keeps the flag true, and Save writes that same number again.
    /// </summary>
    public int ServiceStartWaitSeconds_Quick {
      get { return m_ServiceStartWaitSeconds_Quick; }
      set {
        if (m_ServiceStartWaitSeconds_Quick != value) {
          m_ServiceStartWaitSeconds_Quick = value;
          m_UpdatedServiceStartWaitSeconds_Quick = true;
        }
      }
    }
    public int OwnerRefreshIntervalSeconds {
      get { return m_OwnerRefreshIntervalSeconds; }
      set {
        if (m_OwnerRefreshIntervalSeconds != value) {
          m_OwnerRefreshIntervalSeconds = value;
          m_UpdatedOwnerRefreshIntervalSeconds = true;
        }
      }
    }
    public int RemoveThreadIntervalSeconds {
      get { return m_RemoveThreadIntervalSeconds; }
      set {
        if (m_RemoveThreadIntervalSeconds != value) {
          m_RemoveThreadIntervalSeconds = value;
          m_UpdatedRemoveThreadIntervalSeconds = true;
        }
      }
    }

    public int BridgeFileIntervalHours {
      get { return m_BridgeFileIntervalHours; }
      set {
        if (m_BridgeFileIntervalHours != value) {
          m_BridgeFileIntervalHours = value;
          m_UpdatedBridgeFileIntervalHours = true;
        }
      }
    }
    public int BridgeLogFileKeepLimitDays {
      get { return m_BridgeLogFileKeepLimitDays; }
      set {
        if (m_BridgeLogFileKeepLimitDays != value) {
          m_BridgeLogFileKeepLimitDays = value;
          m_UpdatedBridgeLogFileKeepLimitDays = true;
        }
      }
    }
    public int BridgeTempFileKeepLimitDays {
      get { return m_BridgeTempFileKeepLimitDays; }
      set {
        if (m_BridgeTempFileKeepLimitDays != value) {
          m_BridgeTempFileKeepLimitDays = value;
          m_UpdatedBridgeTempFileKeepLimitDays = true;
        }
      }
    }
    public int BridgeAccessLogFileKeepLimitDays {
      get { return m_BridgeAccessLogFileKeepLimitDays; }
      set {
        if (m_BridgeAccessLogFileKeepLimitDays != value) {
          m_BridgeAccessLogFileKeepLimitDays = value;
          m_UpdatedBridgeAccessLogFileKeepLimitDays = true;
        }
      }
    }

    public int MonitorFileIntervalMinutes {
      get { return m_MonitorFileIntervalMinutes; }
      set {
        if (m_MonitorFileIntervalMinutes != value) {
          m_MonitorFileIntervalMinutes = value;
          m_UpdatedMonitorFileIntervalMinutes = true;
        }
      }
    }
    public int StatisticsRemoveMonitorFileIntervalMinutes {
      get { return m_StatisticsRemoveMonitorFileIntervalMinutes; }
      set {
        if (m_StatisticsRemoveMonitorFileIntervalMinutes != value) {
          m_StatisticsRemoveMonitorFileIntervalMinutes = value;
          m_UpdatedStatisticsRemoveMonitorFileIntervalMinutes = true;
        }
      }
    }
    public int MonitorFileKeepLimitHours {
      get { return m_MonitorFileKeepLimitHours; }
      set {
        if (m_MonitorFileKeepLimitHours != value) {
          m_MonitorFileKeepLimitHours = value;
          m_UpdatedMonitorFileKeepLimitHours = true;
        }
      }
    }
    public int ExceptionMonitorFileKeepLimitHours {
      get { return m_ExceptionMonitorFileKeepLimitHours; }
      set {
        if (m_ExceptionMonitorFileKeepLimitHours != value) {
          m_ExceptionMonitorFileKeepLimitHours = value;
          m_UpdatedExceptionMonitorFileKeepLimitHours = true;
        }
      }
    }
    public int StatisticsRemoveFileKeepLimitHours {
      get { return m_StatisticsRemoveFileKeepLimitHours; }
      set {
        if (m_StatisticsRemoveFileKeepLimitHours != value) {
          m_StatisticsRemoveFileKeepLimitHours = value;
          m_UpdatedStatisticsRemoveFileKeepLimitHours = true;
        }
      }
    }

    /// <summary>
    /// Counted in hours. As with the other integer properties, the setter accepts any integer,
    /// including zero and negative numbers.
    /// </summary>
    public int MaximumKeepLimitHours {
      get { return m_MaximumKeepLimitHours; }
      set {
        if (m_MaximumKeepLimitHours != value) {
          m_MaximumKeepLimitHours = value;
          m_UpdatedMaximumKeepLimitHours = true;
        }
      }
    }

    /// <summary>
    /// Bool setters use the same change check. Toggling true and then back to false before Save
    /// still leaves the flag set, so Save writes false.
    /// </summary>
    public bool UseSMTP {
      get { return m_UseSMTP; }
      set {
        if (m_UseSMTP != value) {
          m_UseSMTP = value;
          m_UpdatedUseSMTP = true;
        }
      }
    }
    /// <summary>
    /// String setters compare with the != operator, which compares text for C# strings. An equal
    /// string coming from elsewhere therefore does not flag a change. Null and an empty string
    /// count as different values.
    /// </summary>
    public string SMTPFQDN {
      get { return m_SMTPFQDN; }
      set {
        if (m_SMTPFQDN != value) {
          m_SMTPFQDN = value;
          m_UpdatedSMTPFQDN = true;
        }
      }
    }
    public int SMTPPort {
      get { return m_SMTPPort; }
      set {
        if (m_SMTPPort != value) {
          m_SMTPPort = value;
          m_UpdatedSMTPPort = true;
        }
      }
    }
    public int SMTPTypeNumber {
      get { return m_SMTPTypeNumber; }
      set {
        if (m_SMTPTypeNumber != value) {
          m_SMTPTypeNumber = value;
          m_UpdatedSMTPTypeNumber = true;
        }
      }
    }
    /// <summary>
    /// A view over SMTPTypeNumber with no field of its own. The getter casts the stored integer to
    /// the enum without checking that it names a defined member. The setter goes through the
    /// SMTPTypeNumber setter, so that setter's change check and flag apply.
    /// </summary>
    public SendMail.SendTypeCode SMTPSendType {
      get { return (SendMail.SendTypeCode)(SMTPTypeNumber); }
      set { SMTPTypeNumber = (int)(value); }
    }
    /// <summary>
    /// Changing the user name also flags the password, because Save encodes the password with a
    /// CryptoP2 built from the user name and doLoad decodes it the same way. Without this flag, the
    /// file would keep the password encoded under the old name, and the next load would decode it
    /// with the new name.
    /// </summary>
    public string SMTPUserName {
      get { return m_SMTPUserName; }
      set {
        if (m_SMTPUserName != value) {
          m_SMTPUserName = value;
          m_UpdatedSMTPUserName = true;
          m_UpdatedSMTPUserPassword = true;
        }
      }
    }
    /// <summary>
    /// Setting only the password flags only the password, since the user name it is encoded with
    /// has not changed. Save reads its Length, so it must not be null when a flagged Save runs.
    /// </summary>
    public string SMTPUserPassword {
      get { return m_SMTPUserPassword; }
      set {
        if (m_SMTPUserPassword != value) {
          m_SMTPUserPassword = value;
          m_UpdatedSMTPUserPassword = true;
        }
      }
    }
    public int SMTPTimeoutMilliseconds {
      get { return m_SMTPTimeoutMilliseconds; }
      set {
        if (m_SMTPTimeoutMilliseconds != value) {
          m_SMTPTimeoutMilliseconds = value;
          m_UpdatedSMTPTimeoutMilliseconds = true;
        }
      }
    }

    /// <summary>
    /// Counted in milliseconds, while the error and retry properties after it are counted in
    /// seconds. Each name's unit is the one doLoad and Save assume.
    /// </summary>
    public int MailPollingIntervalMilliSeconds {
      get { return m_MailPollingIntervalMilliSeconds; }
      set {
        if (m_MailPollingIntervalMilliSeconds != value) {
          m_MailPollingIntervalMilliSeconds = value;
          m_UpdatedMailPollingIntervalMilliSeconds = true;
        }
      }
    }
    public int MailPollingIntervalSeconds_Error {
      get { return m_MailPollingIntervalSeconds_Error; }
      set {
        if (m_MailPollingIntervalSeconds_Error != value) {
          m_MailPollingIntervalSeconds_Error = value;
          m_UpdatedMailPollingIntervalSeconds_Error = true;
        }
      }
    }
    public int MailPollingIntervalSeconds_Retry {
      get { return m_MailPollingIntervalSeconds_Retry; }
      set {
        if (m_MailPollingIntervalSeconds_Retry != value) {
          m_MailPollingIntervalSeconds_Retry = value;
          m_UpdatedMailPollingIntervalSeconds_Retry = true;
        }
      }
    }

    public int MailDelayCheckIntervalSeconds {
      get { return m_MailDelayCheckIntervalSeconds; }
      set {
        if (m_MailDelayCheckIntervalSeconds != value) {
          m_MailDelayCheckIntervalSeconds = value;
          m_UpdatedMailDelayCheckIntervalSeconds = true;
        }
      }
    }
    public int MailDelayCheckIntervalMinutes_Error {
      get { return m_MailDelayCheckIntervalMinutes_Error; }
      set {
        if (m_MailDelayCheckIntervalMinutes_Error != value) {
          m_MailDelayCheckIntervalMinutes_Error = value;
          m_UpdatedMailDelayCheckIntervalMinutes_Error = true;
        }
      }
    }
    public int MailDelayTimeSeconds {
      get { return m_MailDelayTimeSeconds; }
      set {
        if (m_MailDelayTimeSeconds != value) {
          m_MailDelayTimeSeconds = value;
          m_UpdatedMailDelayTimeSeconds = true;
        }
      }
    }

    public bool UseMailLog {
      get { return m_UseMailLog; }
      set {
        if (m_UseMailLog != value) {
          m_UseMailLog = value;
          m_UpdatedUseMailLog = true;
        }
      }
    }
    /// <summary>
    /// Pool settings, here and in the other groups, are stored and flagged one at a time. No setter
    /// compares start, increment and maximum with one another.
    /// </summary>
    public int MailStartThreadCount {
      get { return m_MailStartThreadCount; }
      set {
        if (m_MailStartThreadCount != value) {
          m_MailStartThreadCount = value;
          m_UpdatedMailStartThreadCount = true;
        }
      }
    }
    public int MailIncrementThreadCount {
      get { return m_MailIncrementThreadCount; }
      set {
        if (m_MailIncrementThreadCount != value) {
          m_MailIncrementThreadCount = value;
          m_UpdatedMailIncrementThreadCount = true;
        }
      }
    }
    public int MailMaximumThreadCount {
      get { return m_MailMaximumThreadCount; }
      set {
        if (m_MailMaximumThreadCount != value) {
          m_MailMaximumThreadCount = value;
          m_UpdatedMailMaximumThreadCount = true;
        }
      }
    }
    public int MailQueueMeter {
      get { return m_MailQueueMeter; }
      set {
        if (m_MailQueueMeter != value) {
          m_MailQueueMeter = value;
          m_UpdatedMailQueueMeter = true;
        }
      }
    }
    public int MailThreadIntervalMilliseconds {
      get { return m_MailThreadIntervalMilliseconds; }
      set {
        if (m_MailThreadIntervalMilliseconds != value) {
          m_MailThreadIntervalMilliseconds = value;
          m_UpdatedMailThreadIntervalMilliseconds = true;
        }
      }
    }

    public bool UseStatistics {
      get { return m_UseStatistics; }
      set {
        if (m_UseStatistics != value) {
          m_UseStatistics = value;
          m_UpdatedUseStatistics = true;
        }
      }
    }
    public int StatisticsPollingIntervalMilliSeconds {
      get { return m_StatisticsPollingIntervalMilliSeconds; }
      set {
        if (m_StatisticsPollingIntervalMilliSeconds != value) {
          m_StatisticsPollingIntervalMilliSeconds = value;
          m_UpdatedStatisticsPollingIntervalMilliSeconds = true;
        }
      }
    }
    public int StatisticsPollingIntervalSeconds_Error {
      get { return m_StatisticsPollingIntervalSeconds_Error; }
      set {
        if (m_StatisticsPollingIntervalSeconds_Error != value) {
          m_StatisticsPollingIntervalSeconds_Error = value;
          m_UpdatedStatisticsPollingIntervalSeconds_Error = true;
        }
      }
    }
    public int StatisticsPollingIntervalSeconds_Retry {
      get { return m_StatisticsPollingIntervalSeconds_Retry; }
      set {
        if (m_StatisticsPollingIntervalSeconds_Retry != value) {
          m_StatisticsPollingIntervalSeconds_Retry = value;
          m_UpdatedStatisticsPollingIntervalSeconds_Retry = true;
        }
      }
    }

    public int StatisticsDelayCheckIntervalSeconds {
      get { return m_StatisticsDelayCheckIntervalSeconds; }
      set {
        if (m_StatisticsDelayCheckIntervalSeconds != value) {
          m_StatisticsDelayCheckIntervalSeconds = value;
          m_UpdatedStatisticsDelayCheckIntervalSeconds = true;
        }
      }
    }
    public int StatisticsDelayCheckIntervalMinutes_Error {
      get { return m_StatisticsDelayCheckIntervalMinutes_Error; }
      set {
        if (m_StatisticsDelayCheckIntervalMinutes_Error != value) {
          m_StatisticsDelayCheckIntervalMinutes_Error = value;
          m_UpdatedStatisticsDelayCheckIntervalMinutes_Error = true;
        }
      }
    }
    public int StatisticsDelayTimeSeconds {
      get { return m_StatisticsDelayTimeSeconds; }
      set {
        if (m_StatisticsDelayTimeSeconds != value) {
          m_StatisticsDelayTimeSeconds = value;
          m_UpdatedStatisticsDelayTimeSeconds = true;
        }
      }
    }

    public int StatisticsStartThreadCount {
      get { return m_StatisticsStartThreadCount; }
      set {
        if (m_StatisticsStartThreadCount != value) {
          m_StatisticsStartThreadCount = value;
          m_UpdatedStatisticsStartThreadCount = true;
        }
      }
    }
    public int StatisticsIncrementThreadCount {
      get { return m_StatisticsIncrementThreadCount; }
      set {
        if (m_StatisticsIncrementThreadCount != value) {
          m_StatisticsIncrementThreadCount = value;
          m_UpdatedStatisticsIncrementThreadCount = true;
        }
      }
    }
    public int StatisticsMaximumThreadCount {
      get { return m_StatisticsMaximumThreadCount; }
      set {
        if (m_StatisticsMaximumThreadCount != value) {
          m_StatisticsMaximumThreadCount = value;
          m_UpdatedStatisticsMaximumThreadCount = true;
        }
      }
    }
    public int StatisticsQueueMeter {
      get { return m_StatisticsQueueMeter; }
      set {
        if (m_StatisticsQueueMeter != value) {
          m_StatisticsQueueMeter = value;
          m_UpdatedStatisticsQueueMeter = true;
        }
      }
    }
    public int StatisticsThreadIntervalMilliseconds {
      get { return m_StatisticsThreadIntervalMilliseconds; }
      set {
        if (m_StatisticsThreadIntervalMilliseconds != value) {
          m_StatisticsThreadIntervalMilliseconds = value;
          m_UpdatedStatisticsThreadIntervalMilliseconds = true;
        }
      }
    }

    /// <summary>
    /// Changes only this switch. The heart beat and clean properties below keep their own values
    /// and flags.
    /// </summary>
    public bool UseDBMonitor {
      get { return m_UseDBMonitor; }
      set {
        if (m_UseDBMonitor != value) {
          m_UseDBMonitor = value;
          m_UpdatedUseDBMonitor = true;
        }
      }
    }

    public int DBMonitorHeartBeatIntervalMinutes {
      get { return m_DBMonitorHeartBeatIntervalMinutes; }
      set {
        if (m_DBMonitorHeartBeatIntervalMinutes != value) {
          m_DBMonitorHeartBeatIntervalMinutes = value;
          m_UpdatedDBMonitorHeartBeatIntervalMinutes = true;
        }
      }
    }
    public int DBMonitorHeartBeatIntervalMinutes_Error {
      get { return m_DBMonitorHeartBeatIntervalMinutes_Error; }
      set {
        if (m_DBMonitorHeartBeatIntervalMinutes_Error != value) {
          m_DBMonitorHeartBeatIntervalMinutes_Error = value;
          m_UpdatedDBMonitorHeartBeatIntervalMinutes_Error = true;
        }
      }
    }

    public int DBMonitorHeartBeatStartThreadCount {
      get { return m_DBMonitorHeartBeatStartThreadCount; }
      set {
        if (m_DBMonitorHeartBeatStartThreadCount != value) {
          m_DBMonitorHeartBeatStartThreadCount = value;
          m_UpdatedDBMonitorHeartBeatStartThreadCount = true;
        }
      }
    }
    public int DBMonitorHeartBeatIncrementThreadCount {
      get { return m_DBMonitorHeartBeatIncrementThreadCount; }
      set {
        if (m_DBMonitorHeartBeatIncrementThreadCount != value) {
          m_DBMonitorHeartBeatIncrementThreadCount = value;
          m_UpdatedDBMonitorHeartBeatIncrementThreadCount = true;
        }
      }
    }
    public int DBMonitorHeartBeatMaximumThreadCount {
      get { return m_DBMonitorHeartBeatMaximumThreadCount; }
      set {
        if (m_DBMonitorHeartBeatMaximumThreadCount != value) {
          m_DBMonitorHeartBeatMaximumThreadCount = value;
          m_UpdatedDBMonitorHeartBeatMaximumThreadCount = true;
        }
      }
    }
    public int DBMonitorHeartBeatQueueMeter {
      get { return m_DBMonitorHeartBeatQueueMeter; }
      set {
        if (m_DBMonitorHeartBeatQueueMeter != value) {
          m_DBMonitorHeartBeatQueueMeter = value;
          m_UpdatedDBMonitorHeartBeatQueueMeter = true;
        }
      }
    }
    public int DBMonitorHeartBeatThreadIntervalSeconds {
      get { return m_DBMonitorHeartBeatThreadIntervalSeconds; }
      set {
        if (m_DBMonitorHeartBeatThreadIntervalSeconds != value) {
          m_DBMonitorHeartBeatThreadIntervalSeconds = value;
          m_UpdatedDBMonitorHeartBeatThreadIntervalSeconds = true;
        }
      }
    }

    public int DBMonitorDBCleanIntervalMinutes {
      get { return m_DBMonitorDBCleanIntervalMinutes; }
      set {
        if (m_DBMonitorDBCleanIntervalMinutes != value) {
          m_DBMonitorDBCleanIntervalMinutes = value;
          m_UpdatedDBMonitorDBCleanIntervalMinutes = true;
        }
      }
    }
    public int DBMonitorDBCleanIntervalMinutes_Error {
      get { return m_DBMonitorDBCleanIntervalMinutes_Error; }
      set {
        if (m_DBMonitorDBCleanIntervalMinutes_Error != value) {
          m_DBMonitorDBCleanIntervalMinutes_Error = value;
          m_UpdatedDBMonitorDBCleanIntervalMinutes_Error = true;
        }
      }
    }
    public int DBMonitorDBCleanCommandTimeoutSeconds {
      get { return m_DBMonitorDBCleanCommandTimeoutSeconds; }
      set {
        if (m_DBMonitorDBCleanCommandTimeoutSeconds != value) {
          m_DBMonitorDBCleanCommandTimeoutSeconds = value;
          m_UpdatedDBMonitorDBCleanCommandTimeoutSeconds = true;
        }
      }
    }

    public bool UsePhoneCall {
      get { return m_UsePhoneCall; }
      set {
        if (m_UsePhoneCall != value) {
          m_UsePhoneCall = value;
          m_UpdatedUsePhoneCall = true;
        }
      }
    }

    public int PhoneMasterRefreshIntervalSeconds {
      get { return m_PhoneMasterRefreshIntervalSeconds; }
      set {
        if (m_PhoneMasterRefreshIntervalSeconds != value) {
          m_PhoneMasterRefreshIntervalSeconds = value;
          m_UpdatedPhoneMasterRefreshIntervalSeconds = true;
        }
      }
    }
    public int PhoneMonitorIntervalSeconds {
      get { return m_PhoneMonitorIntervalSeconds; }
      set {
        if (m_PhoneMonitorIntervalSeconds != value) {
          m_PhoneMonitorIntervalSeconds = value;
          m_UpdatedPhoneMonitorIntervalSeconds = true;
        }
      }
    }

    public int PhoneStatusCheckIntervalSeconds {
      get { return m_PhoneStatusCheckIntervalSeconds; }
      set {
        if (m_PhoneStatusCheckIntervalSeconds != value) {
          m_PhoneStatusCheckIntervalSeconds = value;
          m_UpdatedPhoneStatusCheckIntervalSeconds = true;
        }
      }
    }

    public int PhoneDelayIntervalSeconds {
      get { return m_PhoneDelayIntervalSeconds; }
      set {
        if (m_PhoneDelayIntervalSeconds != value) {
          m_PhoneDelayIntervalSeconds = value;
          m_UpdatedPhoneDelayIntervalSeconds = true;
        }
      }
    }

    public int PhoneDelayTimeSeconds {
      get { return m_PhoneDelayTimeSeconds; }
      set {
        if (m_PhoneDelayTimeSeconds != value) {
          m_PhoneDelayTimeSeconds = value;
          m_UpdatedPhoneDelayTimeSeconds = true;
        }
      }
    }
    public int PhoneDelayTimeSeconds_Instance {
      get { return m_PhoneDelayTimeSeconds_Instance; }
      set {
        if (m_PhoneDelayTimeSeconds_Instance != value) {
          m_PhoneDelayTimeSeconds_Instance = value;
          m_UpdatedPhoneDelayTimeSeconds_Instance = true;
        }
      }
    }
    public int PhoneWorkerThreadCount {
      get { return m_PhoneWorkerThreadCount; }
      set {
        if (m_PhoneWorkerThreadCount != value) {
          m_PhoneWorkerThreadCount = value;
          m_UpdatedPhoneWorkerThreadCount = true;
        }
      }
    }
    public int PhoneWorkerThreadMaximumCount {
      get { return m_PhoneWorkerThreadMaximumCount; }
      set {
        if (m_PhoneWorkerThreadMaximumCount != value) {
          m_PhoneWorkerThreadMaximumCount = value;
          m_UpdatedPhoneWorkerThreadMaximumCount = true;
        }
      }
    }
    public int PhoneWorkerThreadIntervalMilliseconds {
      get { return m_PhoneWorkerThreadIntervalMilliseconds; }
      set {
        if (m_PhoneWorkerThreadIntervalMilliseconds != value) {
          m_PhoneWorkerThreadIntervalMilliseconds = value;
          m_UpdatedPhoneWorkerThreadIntervalMilliseconds = true;
        }
      }
    }

    public bool UseTransportMonitor {
      get { return m_UseTransportMonitor; }
      set {
        if (m_UseTransportMonitor != value) {
          m_UseTransportMonitor = value;
          m_UpdatedUseTransportMonitor = true;
        }
      }
    }

    public int TransportMonitorIntervalMinutes {
      get { return m_TransportMonitorIntervalMinutes; }
      set {
        if (m_TransportMonitorIntervalMinutes != value) {
          m_TransportMonitorIntervalMinutes = value;
          m_UpdatedTransportMonitorIntervalMinutes = true;
        }
      }
    }
    public int TransportMonitorIntervalMinutes_Error {
      get { return m_TransportMonitorIntervalMinutes_Error; }
      set {
        if (m_TransportMonitorIntervalMinutes_Error != value) {
          m_TransportMonitorIntervalMinutes_Error = value;
          m_UpdatedTransportMonitorIntervalMinutes_Error = true;
        }
      }
    }

    public int TransportMonitorStartThreadCount {
      get { return m_TransportMonitorStartThreadCount; }
      set {
        if (m_TransportMonitorStartThreadCount != value) {
          m_TransportMonitorStartThreadCount = value;
          m_UpdatedTransportMonitorStartThreadCount = true;
        }
      }
    }
    public int TransportMonitorIncrementThreadCount {
      get { return m_TransportMonitorIncrementThreadCount; }
      set {
        if (m_TransportMonitorIncrementThreadCount != value) {
          m_TransportMonitorIncrementThreadCount = value;
          m_UpdatedTransportMonitorIncrementThreadCount = true;
        }
      }
    }
    public int TransportMonitorMaximumThreadCount {
      get { return m_TransportMonitorMaximumThreadCount; }
      set {
        if (m_TransportMonitorMaximumThreadCount != value) {
          m_TransportMonitorMaximumThreadCount = value;
          m_UpdatedTransportMonitorMaximumThreadCount = true;
        }
      }
    }
    public int TransportMonitorQueueMeter {
      get { return m_TransportMonitorQueueMeter; }
      set {
        if (m_TransportMonitorQueueMeter != value) {
          m_TransportMonitorQueueMeter = value;
          m_UpdatedTransportMonitorQueueMeter = true;
        }
      }
    }
    public int TransportMonitorThreadIntervalSeconds {
      get { return m_TransportMonitorThreadIntervalSeconds; }
      set {
        if (m_TransportMonitorThreadIntervalSeconds != value) {
          m_TransportMonitorThreadIntervalSeconds = value;
          m_UpdatedTransportMonitorThreadIntervalSeconds = true;
        }
      }
    }

    public bool UseTransportRemove {
      get { return m_UseTransportRemove; }
      set {
        if (m_UseTransportRemove != value) {
          m_UseTransportRemove = value;
          m_UpdatedUseTransportRemove = true;
        }
      }
    }

    public int TransportRemoveIntervalMinutes {
      get { return m_TransportRemoveIntervalMinutes; }
      set {
        if (m_TransportRemoveIntervalMinutes != value) {
          m_TransportRemoveIntervalMinutes = value;
          m_UpdatedTransportRemoveIntervalMinutes = true;
        }
      }
    }
    public int TransportRemoveIntervalMinutes_Error {
      get { return m_TransportRemoveIntervalMinutes_Error; }
      set {
        if (m_TransportRemoveIntervalMinutes_Error != value) {
          m_TransportRemoveIntervalMinutes_Error = value;
          m_UpdatedTransportRemoveIntervalMinutes_Error = true;
        }
      }
    }
    public int TransportRemoveIntervalMinutes_Error_Owner {
      get { return m_TransportRemoveIntervalMinutes_Error_Owner; }
      set {
        if (m_TransportRemoveIntervalMinutes_Error_Owner != value) {
          m_TransportRemoveIntervalMinutes_Error_Owner = value;
          m_UpdatedTransportRemoveIntervalMinutes_Error_Owner = true;
        }
      }
    }

    public int TransportRemoveStartThreadCount {
      get { return m_TransportRemoveStartThreadCount; }
      set {
        if (m_TransportRemoveStartThreadCount != value) {
          m_TransportRemoveStartThreadCount = value;
          m_UpdatedTransportRemoveStartThreadCount = true;
        }
      }
    }
    public int TransportRemoveIncrementThreadCount {
      get { return m_TransportRemoveIncrementThreadCount; }
      set {
        if (m_TransportRemoveIncrementThreadCount != value) {
          m_TransportRemoveIncrementThreadCount = value;
          m_UpdatedTransportRemoveIncrementThreadCount = true;
        }
      }
    }
    public int TransportRemoveMaximumThreadCount {
      get { return m_TransportRemoveMaximumThreadCount; }
      set {
        if (m_TransportRemoveMaximumThreadCount != value) {
          m_TransportRemoveMaximumThreadCount = value;
          m_UpdatedTransportRemoveMaximumThreadCount = true;
        }
      }
    }
    public int TransportRemoveQueueMeter {
      get { return m_TransportRemoveQueueMeter; }
      set {
        if (m_TransportRemoveQueueMeter != value) {
          m_TransportRemoveQueueMeter = value;
          m_UpdatedTransportRemoveQueueMeter = true;
        }
      }
    }
    public int TransportRemoveThreadIntervalSeconds {
      get { return m_TransportRemoveThreadIntervalSeconds; }
      set {
        if (m_TransportRemoveThreadIntervalSeconds != value) {
          m_TransportRemoveThreadIntervalSeconds = value;
          m_UpdatedTransportRemoveThreadIntervalSeconds = true;
        }
      }
    }
    public int TransportRemoveS3HttpTimeoutMilliseconds {
      get { return m_TransportRemoveS3HttpTimeoutMilliseconds; }
      set {
        if (m_TransportRemoveS3HttpTimeoutMilliseconds != value) {
          m_TransportRemoveS3HttpTimeoutMilliseconds = value;
          m_UpdatedTransportRemoveS3HttpTimeoutMilliseconds = true;
        }
      }
    }

    public bool UseTroubleCommand {
      get { return m_UseTroubleCommand; }
      set {
        if (m_UseTroubleCommand != value) {
          m_UseTroubleCommand = value;
          m_UpdatedUseTroubleCommand = true;
        }
      }
    }
    /// <summary>
    /// Changing the path flags only this key. UseTroubleCommand is separate, so setting a path does
    /// not switch command output on.
    /// </summary>
    public string TroubleCommandPath {
      get { return m_TroubleCommandPath; }
      set {
        if (m_TroubleCommandPath != value) {
          m_TroubleCommandPath = value;
          m_UpdatedTroubleCommandPath = true;
        }
      }
    }

    public bool UseTroubleMail {
      get { return m_UseTroubleMail; }
      set {
        if (m_UseTroubleMail != value) {
          m_UseTroubleMail = value;
          m_UpdatedUseTroubleMail = true;
        }
      }
    }
    /// <summary>
    /// Separate from SMTPFQDN; changing one never flags the other.
    /// </summary>
    public string TroubleMailFQDN {
      get { return m_TroubleMailFQDN; }
      set {
        if (m_TroubleMailFQDN != value) {
          m_TroubleMailFQDN = value;
          m_UpdatedTroubleMailFQDN = true;
        }
      }
    }
    public int TroubleMailPort {
      get { return m_TroubleMailPort; }
      set {
        if (m_TroubleMailPort != value) {
          m_TroubleMailPort = value;
          m_UpdatedTroubleMailPort = true;
        }
      }
    }
    public int TroubleMailTypeNumber {
      get { return m_TroubleMailTypeNumber; }
      set {
        if (m_TroubleMailTypeNumber != value) {
          m_TroubleMailTypeNumber = value;
          m_UpdatedTroubleMailTypeNumber = true;
        }
      }
    }
    /// <summary>
    /// Same unchecked cast view as SMTPSendType, here over TroubleMailTypeNumber.
    /// </summary>
    public SendMail.SendTypeCode TroubleMailSendType {
      get { return (SendMail.SendTypeCode)(TroubleMailTypeNumber); }
      set { TroubleMailTypeNumber = (int)(value); }
    }
    /// <summary>
    /// Same pairing as SMTPUserName. A new trouble mail user name also flags the trouble mail
    /// password, so Save encodes the password again with a CryptoP2 built from the new name.
    /// </summary>
    public string TroubleMailUserName {
      get { return m_TroubleMailUserName; }
      set {
        if (m_TroubleMailUserName != value) {
          m_TroubleMailUserName = value;
          m_UpdatedTroubleMailUserName = true;
          m_UpdatedTroubleMailUserPassword = true;
        }
      }
    }
    /// <summary>
    /// Flags only itself. Save reads its Length, so it must be non-null when a flagged Save runs.
    /// </summary>
    public string TroubleMailUserPassword {
      get { return m_TroubleMailUserPassword; }
      set {
        if (m_TroubleMailUserPassword != value) {
          m_TroubleMailUserPassword = value;
          m_UpdatedTroubleMailUserPassword = true;
        }
      }
    }
    public int TroubleMailTimeoutMilliseconds {
      get { return m_TroubleMailTimeoutMilliseconds; }
      set {
        if (m_TroubleMailTimeoutMilliseconds != value) {
          m_TroubleMailTimeoutMilliseconds = value;
          m_UpdatedTroubleMailTimeoutMilliseconds = true;
        }
      }
    }

    /// <summary>
    /// A single sender string, flagged through the usual change check, unlike the recipient arrays
    /// below.
    /// </summary>
    public string TroubleMailFrom {
      get { return m_TroubleMailFrom; }
      set {
        if (m_TroubleMailFrom != value) {
          m_TroubleMailFrom = value;
          m_UpdatedTroubleMailFrom = true;
        }
      }
    }
    /// <summary>
    /// Array setters skip the change check, so any assignment flags the key, even of the same
    /// array. Changing elements of the array returned by the getter does not go through the setter.
    /// Such edits are not flagged, and Save skips them unless the property is assigned again.
    /// </summary>
    public string[] TroubleMailTos {
      get { return m_TroubleMailTos; }
      set {
        m_TroubleMailTos = value;
        m_UpdatedTroubleMailTos = true;
      }
    }
    /// <summary>
    /// Same unconditional flagging as TroubleMailTos; BCCs below behave the same way.
    /// </summary>
    public string[] TroubleMailCCs {
      get { return m_TroubleMailCCs; }
      set {
        m_TroubleMailCCs = value;
        m_UpdatedTroubleMailCCs = true;
      }
    }
    public string[] TroubleMailBCCs {
      get { return m_TroubleMailBCCs; }
      set {
        m_TroubleMailBCCs = value;
        m_UpdatedTroubleMailBCCs = true;
      }
    }

    public int WebHookPollingIntervalMilliSeconds {
      get { return m_WebHookPollingIntervalMilliSeconds; }
      set {
        if (m_WebHookPollingIntervalMilliSeconds != value) {
          m_WebHookPollingIntervalMilliSeconds = value;
          m_UpdatedWebHookPollingIntervalMilliSeconds = true;
        }
      }
    }
    public int WebHookPollingIntervalSeconds_Error {
      get { return m_WebHookPollingIntervalSeconds_Error; }
      set {
        if (m_WebHookPollingIntervalSeconds_Error != value) {
          m_WebHookPollingIntervalSeconds_Error = value;
          m_UpdatedWebHookPollingIntervalSeconds_Error = true;
        }
      }
    }
    public int WebHookPollingIntervalSeconds_Retry {
      get { return m_WebHookPollingIntervalSeconds_Retry; }
      set {
        if (m_WebHookPollingIntervalSeconds_Retry != value) {
          m_WebHookPollingIntervalSeconds_Retry = value;
          m_UpdatedWebHookPollingIntervalSeconds_Retry = true;
        }
      }
    }

    public int WebHookDelayCheckIntervalSeconds {
      get { return m_WebHookDelayCheckIntervalSeconds; }
      set {
        if (m_WebHookDelayCheckIntervalSeconds != value) {
          m_WebHookDelayCheckIntervalSeconds = value;
          m_UpdatedWebHookDelayCheckIntervalSeconds = true;
        }
      }
    }
    public int WebHookDelayCheckIntervalMinutes_Error {
      get { return m_WebHookDelayCheckIntervalMinutes_Error; }
      set {
        if (m_WebHookDelayCheckIntervalMinutes_Error != value) {
          m_WebHookDelayCheckIntervalMinutes_Error = value;
          m_UpdatedWebHookDelayCheckIntervalMinutes_Error = true;
        }
      }
    }
    public int WebHookDelayTimeSeconds {
      get { return m_WebHookDelayTimeSeconds; }
      set {
        if (m_WebHookDelayTimeSeconds != value) {
          m_WebHookDelayTimeSeconds = value;
          m_UpdatedWebHookDelayTimeSeconds = true;
        }
      }
    }

    public int WebHookStartThreadCount {
      get { return m_WebHookStartThreadCount; }
      set {
        if (m_WebHookStartThreadCount != value) {
          m_WebHookStartThreadCount = value;
          m_UpdatedWebHookStartThreadCount = true;
        }
      }
    }
    public int WebHookIncrementThreadCount {
      get { return m_WebHookIncrementThreadCount; }
      set {
        if (m_WebHookIncrementThreadCount != value) {
          m_WebHookIncrementThreadCount = value;
          m_UpdatedWebHookIncrementThreadCount = true;
        }
      }
    }
    public int WebHookMaximumThreadCount {
      get { return m_WebHookMaximumThreadCount; }
      set {
        if (m_WebHookMaximumThreadCount != value) {
          m_WebHookMaximumThreadCount = value;
          m_UpdatedWebHookMaximumThreadCount = true;
        }
      }
    }
    public int WebHookQueueMeter {
      get { return m_WebHookQueueMeter; }
      set {
        if (m_WebHookQueueMeter != value) {
          m_WebHookQueueMeter = value;
          m_UpdatedWebHookQueueMeter = true;
        }
      }
    }
    public int WebHookThreadIntervalMilliseconds {
      get { return m_WebHookThreadIntervalMilliseconds; }
      set {
        if (m_WebHookThreadIntervalMilliseconds != value) {
          m_WebHookThreadIntervalMilliseconds = value;
          m_UpdatedWebHookThreadIntervalMilliseconds = true;
        }
      }
    }
    public int SlackTimeoutMilliseconds {
      get { return m_SlackTimeoutMilliseconds; }
      set {
        if (m_SlackTimeoutMilliseconds != value) {
          m_SlackTimeoutMilliseconds = value;
          m_UpdatedSlackTimeoutMilliseconds = true;
        }
      }
    }
    /* 
    公開パラメータここまで
    */

    private INIConditionSRV() {
      // Loads at once, so the object INIInstance returns already holds file values or defaults and
      // has no pending changes.
      doLoad();
    }
    /// <summary>
    /// Rereads the file into this same shared object. Values set but not yet saved are overwritten
    /// and their flags lowered, so they are lost; call Save first to keep them.
    /// </summary>
    public void Reload() {
      doLoad();
    }

    /// <summary>
    /// Reads each key in groups, using the fallback given in each call, and ends with
    /// doClearUpdate. Fields are assigned directly rather than through the setters, so loading
    /// itself never raises a flag.
    /// </summary>
    private void doLoad() {
      // Built fresh on each call, so a reload reads the file as it is now and the previous INIFile
      // object is replaced.
      m_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false);

      /* サービス開始時の待機秒数 中断の場合は、起動時に実行されるワザ起動のため、待機しない方が望ましい */
      m_ServiceStartWaitSeconds_Boot = m_INIFile[c_ServiceStartWaitSeconds_Boot].GetIntSingleValue(10);
      m_ServiceStartWaitSeconds_Quick = m_INIFile[c_ServiceStartWaitSeconds_Quick].GetIntSingleValue( 0);
      /* オーナ情報新規取得 間隔秒数 時々数百から数千行のデータになっていることが確認されています */
      m_OwnerRefreshIntervalSeconds = m_INIFile[c_OwnerRefreshIntervalSeconds].GetIntSingleValue(300);
      /* リムーブファイル削除作業 実行間隔 秒数 */
      m_RemoveThreadIntervalSeconds = m_INIFile[c_RemoveThreadIntervalSeconds].GetIntSingleValue(60);

      /* ブリッジフォルダ ファイル削除作業 間隔時間(時間単位) */
      m_BridgeFileIntervalHours = m_INIFile[c_BridgeFileIntervalHours].GetIntSingleValue(24);
      /* ブリッジフォルダ log配下の ファイル保存期間(日数) */
      m_BridgeLogFileKeepLimitDays = m_INIFile[c_BridgeLogFileKeepLimitDays].GetIntSingleValue(5);
      /* 一時ファイル temp配下の ファイル保存期間(日数) */
      m_BridgeTempFileKeepLimitDays = m_INIFile[c_BridgeTempFileKeepLimitDays].GetIntSingleValue(2);
      /* ブリッジ HTTPアクセスログファイル 保存期間(日)  */
      m_BridgeAccessLogFileKeepLimitDays = m_INIFile[c_BridgeAccessLogFileKeepLimitDays].GetIntSingleValue(90);

      /* 共通ファイル 間隔時間(分単位) */
      m_MonitorFileIntervalMinutes = m_INIFile[c_MonitorFileIntervalMinutes].GetIntSingleValue(60);
      /* 共通ファイル データ保存期間(時間)  */
      m_MonitorFileKeepLimitHours = m_INIFile[c_MonitorFileKeepLimitHours].GetIntSingleValue(6);
      /* 共通ファイル データ保存期間(時間)  */
      m_ExceptionMonitorFileKeepLimitHours = m_INIFile[c_ExceptionMonitorFileKeepLimitHours].GetIntSingleValue(240);
      /* 共通ファイル 監視FQDN対象から外れた監視モニタファイルを削除する 間隔時間(分単位) */
      m_StatisticsRemoveMonitorFileIntervalMinutes = m_INIFile[c_StatisticsRemoveMonitorFileIntervalMinutes].GetIntSingleValue(30);
      /* 共通ファイル データ保存期間(時間)  */
      m_StatisticsRemoveFileKeepLimitHours = m_INIFile[c_StatisticsRemoveFileKeepLimitHours].GetIntSingleValue(48);

      /* オブジェクトに最大値 保持できるデータ保存期間(時間) 無期限相当にせずに設定できる最大期間 (10000時間 かつ 500件 は 1分毎のデータで 約3ヶ月分) */
      m_MaximumKeepLimitHours = m_INIFile[c_MaximumKeepLimitHours].GetIntSingleValue(10000);

      /* SMTP */
      m_SMTPFQDN = m_INIFile[c_SMTPFQDN].GetStringSingleValue(string.Empty);
      // The number passed to GetIntSingleValue is the fallback for this key. The matching
      // SetIntSingleValue call in Save writes the key back.
      m_SMTPPort = m_INIFile[c_SMTPPort].GetIntSingleValue(25);                      /* ex.) 25 ・・・ 例外 : 465 = SMTPS, 587 = SMTP+STARTTLS */
      m_SMTPTypeNumber = m_INIFile[c_SMTPTypeNumber].GetIntSingleValue(100);
      // The user name must be read before the password, because the decode step just below builds
      // its CryptoP2 from it.
      m_SMTPUserName = m_INIFile[c_SMTPUserName].GetStringSingleValue(string.Empty);
      m_SMTPUserPassword = m_INIFile[c_SMTPUserPassword].GetStringSingleValue(string.Empty);
      // An empty stored password skips CryptoP2 and stays empty, so Decode only ever sees
      // non-empty text. Example: with a user name present and the password key empty, the
      // in-memory password is empty, and a flagged Save writes an empty string back rather than
      // encoding it.
      if (m_SMTPUserPassword.Length > 0) {
        // A new CryptoP2 is built on each load from the user name just read. Nothing from an
        // earlier load is reused.
        CryptoP2 tCryptoP2 = new CryptoP2(m_SMTPUserName);
        m_SMTPUserPassword = tCryptoP2.Decode(m_SMTPUserPassword);
      }
      m_SMTPTimeoutMilliseconds = m_INIFile[c_SMTPTimeoutMilliseconds].GetIntSingleValue(240000); /* 240000 : 240秒, 899900 : 意図せず 接続がloop 15分待つためタイムアウト調整 ※15分間処理中(SEND中)に出来得る限り        */

      /* 個別-SMTP ON:SMTPを使用する 共通SMTP情報の換わりに、アカウント情報を直接使用する */
      m_UseSMTP = m_INIFile[c_UseSMTP].GetBoolSingleValue(false);

      /* 送信ポーリング 送信作業 待機時間 (ミリ秒) */
      m_MailPollingIntervalMilliSeconds = m_INIFile[c_MailPollingIntervalMilliSeconds].GetIntSingleValue(1000);
      /* 送信ポーリング 送信失敗後の 再送作業 開始までの待機時間 (秒) */
      m_MailPollingIntervalSeconds_Error = m_INIFile[c_MailPollingIntervalSeconds_Error].GetIntSingleValue(60);
      /* 送信ポーリング 送信リトライ送信後の 再送作業 開始までの待機時間 (秒) */
      m_MailPollingIntervalSeconds_Retry = m_INIFile[c_MailPollingIntervalSeconds_Retry].GetIntSingleValue(60);

      /* 送信検証ポーリング 間隔時間 (秒) */
      m_MailDelayCheckIntervalSeconds = m_INIFile[c_MailDelayCheckIntervalSeconds].GetIntSingleValue(15);
      /* 送信検証ポーリング 間隔時間 送信失敗後の再送検証作業(秒) */
      m_MailDelayCheckIntervalMinutes_Error = m_INIFile[c_MailDelayCheckIntervalMinutes_Error].GetIntSingleValue(15);
      /* 送信検証ポーリング 但し書き (秒) 責務を超えない処理時間は この時間単位で消化を打ち切る */
      m_MailDelayTimeSeconds = m_INIFile[c_MailDelayTimeSeconds].GetIntSingleValue(300);

      /* 個別-MAIL 顧客向けメール送信ログ配置管理 ON:使用する OFF:送信履歴を保存せず、ブリッジだけ で何度でも送信する動きだけのモードにする  */
      m_UseMailLog = m_INIFile[c_UseMailLog].GetBoolSingleValue(true);
      // Queue meter falls back to 0 in each pool group that has one. The phone group has no such
      // key.
      m_MailStartThreadCount = m_INIFile[c_MailStartThreadCount].GetIntSingleValue(2);
      m_MailIncrementThreadCount = m_INIFile[c_MailIncrementThreadCount].GetIntSingleValue(1);
      m_MailMaximumThreadCount = m_INIFile[c_MailMaximumThreadCount].GetIntSingleValue(10);
      m_MailQueueMeter = m_INIFile[c_MailQueueMeter].GetIntSingleValue(0);
      m_MailThreadIntervalMilliseconds = m_INIFile[c_MailThreadIntervalMilliseconds].GetIntSingleValue(1000);

      /* 個別-STATISTICS */
      /* 個別-STATISTICS ON:統計情報管理を使用する */
      m_UseStatistics = m_INIFile[c_UseStatistics].GetBoolSingleValue(false);

      /* 統計情報ポーリング 送信作業 待機時間 (ミリ秒) */
      m_StatisticsPollingIntervalMilliSeconds = m_INIFile[c_StatisticsPollingIntervalMilliSeconds].GetIntSingleValue(1000);
      /* 統計情報ポーリング 送信失敗後の 再送作業 開始までの待機時間 (秒) */
      m_StatisticsPollingIntervalSeconds_Error = m_INIFile[c_StatisticsPollingIntervalSeconds_Error].GetIntSingleValue(300);
      /* 統計情報ポーリング 送信リトライ送信後の 再送作業 開始までの待機時間 (秒) */
      m_StatisticsPollingIntervalSeconds_Retry = m_INIFile[c_StatisticsPollingIntervalSeconds_Retry].GetIntSingleValue(30);

      /* 送信検証ポーリング 間隔時間 (秒) */
      m_StatisticsDelayCheckIntervalSeconds = m_INIFile[c_StatisticsDelayCheckIntervalSeconds].GetIntSingleValue(15);
      /* 送信検証ポーリング 間隔時間 送信失敗後の再送検証作業(秒) */
      m_StatisticsDelayCheckIntervalMinutes_Error = m_INIFile[c_StatisticsDelayCheckIntervalMinutes_Error].GetIntSingleValue(15);
      /* 送信検証ポーリング 但し書き (秒) 責務を超えない処理時間は この時間単位で消化を打ち切る */
      m_StatisticsDelayTimeSeconds = m_INIFile[c_StatisticsDelayTimeSeconds].GetIntSingleValue(600);

      m_StatisticsStartThreadCount = m_INIFile[c_StatisticsStartThreadCount].GetIntSingleValue(1);
      m_StatisticsIncrementThreadCount = m_INIFile[c_StatisticsIncrementThreadCount].GetIntSingleValue(1);
      m_StatisticsMaximumThreadCount = m_INIFile[c_StatisticsMaximumThreadCount].GetIntSingleValue(10);
      m_StatisticsQueueMeter = m_INIFile[c_StatisticsQueueMeter].GetIntSingleValue(0);
      m_StatisticsThreadIntervalMilliseconds = m_INIFile[c_StatisticsThreadIntervalMilliseconds].GetIntSingleValue(1000);

      /* 個別-ワザDB */
      /* 個別-ワザDB ON:ワザDB管理機能を使用する */
      m_UseDBMonitor = m_INIFile[c_UseDBMonitor].GetBoolSingleValue(false);

      m_DBMonitorHeartBeatIntervalMinutes = m_INIFile[c_DBMonitorHeartBeatIntervalMinutes].GetIntSingleValue(5);
      m_DBMonitorHeartBeatIntervalMinutes_Error = m_INIFile[c_DBMonitorHeartBeatIntervalMinutes_Error].GetIntSingleValue(5);

      m_DBMonitorHeartBeatStartThreadCount = m_INIFile[c_DBMonitorHeartBeatStartThreadCount].GetIntSingleValue(2);
      m_DBMonitorHeartBeatIncrementThreadCount = m_INIFile[c_DBMonitorHeartBeatIncrementThreadCount].GetIntSingleValue(2);
      m_DBMonitorHeartBeatMaximumThreadCount = m_INIFile[c_DBMonitorHeartBeatMaximumThreadCount].GetIntSingleValue(20);
      m_DBMonitorHeartBeatQueueMeter = m_INIFile[c_DBMonitorHeartBeatQueueMeter].GetIntSingleValue(0);
      m_DBMonitorHeartBeatThreadIntervalSeconds = m_INIFile[c_DBMonitorHeartBeatThreadIntervalSeconds].GetIntSingleValue(5);

      m_DBMonitorDBCleanIntervalMinutes = m_INIFile[c_DBMonitorDBCleanIntervalMinutes].GetIntSingleValue(1440);
      m_DBMonitorDBCleanIntervalMinutes_Error = m_INIFile[c_DBMonitorDBCleanIntervalMinutes_Error].GetIntSingleValue(60);
      m_DBMonitorDBCleanCommandTimeoutSeconds = m_INIFile[c_DBMonitorDBCleanCommandTimeoutSeconds].GetIntSingleValue(60);


      /* 個別-携帯通知 */
      /* 個別-携帯通知 ON:携帯通知機能を使用する [対象機能] 電話発信 　*/
      m_UsePhoneCall = m_INIFile[c_UsePhoneCall].GetBoolSingleValue(false);

      m_PhoneMasterRefreshIntervalSeconds = m_INIFile[c_PhoneMasterRefreshIntervalSeconds].GetIntSingleValue(900);

      m_PhoneMonitorIntervalSeconds = m_INIFile[c_PhoneMonitorIntervalSeconds].GetIntSingleValue(60);

      m_PhoneStatusCheckIntervalSeconds = m_INIFile[c_PhoneStatusCheckIntervalSeconds].GetIntSingleValue(10);

      m_PhoneDelayIntervalSeconds = m_INIFile[c_PhoneDelayIntervalSeconds].GetIntSingleValue(300);
      m_PhoneDelayTimeSeconds = m_INIFile[c_PhoneDelayTimeSeconds].GetIntSingleValue(120);
      m_PhoneDelayTimeSeconds_Instance = m_INIFile[c_PhoneDelayTimeSeconds_Instance].GetIntSingleValue(300);

      m_PhoneWorkerThreadCount = m_INIFile[c_PhoneWorkerThreadCount].GetIntSingleValue(2);
      m_PhoneWorkerThreadMaximumCount = m_INIFile[c_PhoneWorkerThreadMaximumCount].GetIntSingleValue(10);
      m_PhoneWorkerThreadIntervalMilliseconds = m_INIFile[c_PhoneWorkerThreadIntervalMilliseconds].GetIntSingleValue(500);


      /* 個別-TRANSPORT */
      /* 個別-TRANSPORT ON:転送情報を検証する */
      m_UseTransportMonitor = m_INIFile[c_UseTransportMonitor].GetBoolSingleValue(false);

      /* 仲介物監視作業 更新間隔時間(分単位) */
      m_TransportMonitorIntervalMinutes = m_INIFile[c_TransportMonitorIntervalMinutes].GetIntSingleValue(5);
      /* 仲介物監視作業 更新失敗後の更新間隔時間(分単位) */
      m_TransportMonitorIntervalMinutes_Error = m_INIFile[c_TransportMonitorIntervalMinutes_Error].GetIntSingleValue(5);

      m_TransportMonitorStartThreadCount = m_INIFile[c_TransportMonitorStartThreadCount].GetIntSingleValue(2);
      m_TransportMonitorIncrementThreadCount = m_INIFile[c_TransportMonitorIncrementThreadCount].GetIntSingleValue(2);
      m_TransportMonitorMaximumThreadCount = m_INIFile[c_TransportMonitorMaximumThreadCount].GetIntSingleValue(20);
      m_TransportMonitorQueueMeter = m_INIFile[c_TransportMonitorQueueMeter].GetIntSingleValue(0);
      m_TransportMonitorThreadIntervalSeconds = m_INIFile[c_TransportMonitorThreadIntervalSeconds].GetIntSingleValue(5);

      /* 個別-TRANSPORT 回収取込済のデータを削除する */
      m_UseTransportRemove = m_INIFile[c_UseTransportRemove].GetBoolSingleValue(false);

      /* リムーブ作業 間隔時間(分単位) */
      m_TransportRemoveIntervalMinutes = m_INIFile[c_TransportRemoveIntervalMinutes].GetIntSingleValue(5);
      /* リムーブ作業 更新失敗後の更新間隔時間(分単位) */
      m_TransportRemoveIntervalMinutes_Error = m_INIFile[c_TransportRemoveIntervalMinutes_Error].GetIntSingleValue(5);
      // Read right after the plain error interval, with a fallback of 60 instead of 5.
      m_TransportRemoveIntervalMinutes_Error_Owner = m_INIFile[c_TransportRemoveIntervalMinutes_Error_Owner].GetIntSingleValue(60);

      m_TransportRemoveStartThreadCount = m_INIFile[c_TransportRemoveStartThreadCount].GetIntSingleValue(1);
      m_TransportRemoveIncrementThreadCount = m_INIFile[c_TransportRemoveIncrementThreadCount].GetIntSingleValue(1);
      m_TransportRemoveMaximumThreadCount = m_INIFile[c_TransportRemoveMaximumThreadCount].GetIntSingleValue(5);
      m_TransportRemoveQueueMeter = m_INIFile[c_TransportRemoveQueueMeter].GetIntSingleValue(0);
      m_TransportRemoveThreadIntervalSeconds = m_INIFile[c_TransportRemoveThreadIntervalSeconds].GetIntSingleValue(5);
      m_TransportRemoveS3HttpTimeoutMilliseconds = m_INIFile[c_TransportRemoveS3HttpTimeoutMilliseconds].GetIntSingleValue(60000); /* 60000 : 60秒 */


      /* TROUBLE */
      /* TROUBLE コマンド出力 ON:問題発生時 柔軟に対応する為の問題情報出力を行う */
      m_UseTroubleCommand = m_INIFile[c_UseTroubleCommand].GetBoolSingleValue(false);
      m_TroubleCommandPath = m_INIFile[c_TroubleCommandPath].GetStringSingleValue(string.Empty);

      /* TROUBLE メール出力 ON:問題発生時 リスナに対して 問題情報出力を行う */
      m_UseTroubleMail = m_INIFile[c_UseTroubleMail].GetBoolSingleValue(false);
      // Read separately from the SMTP group, so trouble mail can point at a different server from
      // SMTP or be left empty.
      m_TroubleMailFQDN = m_INIFile[c_TroubleMailFQDN].GetStringSingleValue(string.Empty);
      m_TroubleMailPort = m_INIFile[c_TroubleMailPort].GetIntSingleValue(25);        /* ex.) 25 ・・・ 例外 : 465 = SMTPS, 587 = SMTP+STARTTLS */
      m_TroubleMailTypeNumber = m_INIFile[c_TroubleMailTypeNumber].GetIntSingleValue(100);
      m_TroubleMailUserName = m_INIFile[c_TroubleMailUserName].GetStringSingleValue(string.Empty);
      m_TroubleMailUserPassword = m_INIFile[c_TroubleMailUserPassword].GetStringSingleValue(string.Empty);
      // Same decode step as for SMTP. It uses a CryptoP2 built from the trouble mail user name
      // read two lines above, and an empty value skips decoding.
      if (m_TroubleMailUserPassword.Length > 0) {
        CryptoP2 tCryptoP2 = new CryptoP2(m_TroubleMailUserName);
        m_TroubleMailUserPassword = tCryptoP2.Decode(m_TroubleMailUserPassword);
      }
      m_TroubleMailTimeoutMilliseconds = m_INIFile[c_TroubleMailTimeoutMilliseconds].GetIntSingleValue(240000);  /* 240000 : 240秒, 899900 : 意図せず 接続がloop 15分待つためタイムアウト調整 ※15分間処理中(SEND中)に出来得る限り        */
      m_TroubleMailFrom = m_INIFile[c_TroubleMailFrom].GetStringSingleValue(string.Empty);          /* ex.) info@ */
      // Params gives the key's whole value list as an array. Save assigns a flagged array back the
      // same way.
      m_TroubleMailTos = m_INIFile[c_TroubleMailTos].Params;          /* ex.) dev@ */
      m_TroubleMailCCs = m_INIFile[c_TroubleMailCCs].Params;          /* ex.) test@ */
      m_TroubleMailBCCs = m_INIFile[c_TroubleMailBCCs].Params;          /* ex.) admin@  */


      /* 個別-WEBHOOK */
      m_WebHookPollingIntervalMilliSeconds = m_INIFile[c_WebHookPollingIntervalMilliSeconds].GetIntSingleValue(1000);
      m_WebHookPollingIntervalSeconds_Error = m_INIFile[c_WebHookPollingIntervalSeconds_Error].GetIntSingleValue(60);
      m_WebHookPollingIntervalSeconds_Retry = m_INIFile[c_WebHookPollingIntervalSeconds_Retry].GetIntSingleValue(60);

      m_WebHookDelayCheckIntervalSeconds = m_INIFile[c_WebHookDelayCheckIntervalSeconds].GetIntSingleValue(15);
      m_WebHookDelayCheckIntervalMinutes_Error = m_INIFile[c_WebHookDelayCheckIntervalMinutes_Error].GetIntSingleValue(15);
      m_WebHookDelayTimeSeconds = m_INIFile[c_WebHookDelayTimeSeconds].GetIntSingleValue(300);

      m_WebHookStartThreadCount = m_INIFile[c_WebHookStartThreadCount].GetIntSingleValue(2);
      m_WebHookIncrementThreadCount = m_INIFile[c_WebHookIncrementThreadCount].GetIntSingleValue(1);
      m_WebHookMaximumThreadCount = m_INIFile[c_WebHookMaximumThreadCount].GetIntSingleValue(10);
      m_WebHookQueueMeter = m_INIFile[c_WebHookQueueMeter].GetIntSingleValue(0);
      m_WebHookThreadIntervalMilliseconds = m_INIFile[c_WebHookThreadIntervalMilliseconds].GetIntSingleValue(1000);
      // Last read before the flags are cleared. A new setting needs a read here, a write in Save
      // and a reset in doClearUpdate.
      m_SlackTimeoutMilliseconds = m_INIFile[c_SlackTimeoutMilliseconds].GetIntSingleValue(60000); /* 60000 : 60秒 */

      /* 
      ロード完了後の後始末 INIに記載して欲しい方はここまで 
       */
      doClearUpdate();
    }

    /// <summary>
    /// Lowers each Updated flag. It runs at the end of doLoad and after the persist step in Save. A
    /// new setting's flag must be added here too; otherwise it stays true after a save and every
    /// later Save writes that key again.
    /// </summary>
    private void doClearUpdate() {
      m_UpdatedServiceStartWaitSeconds_Boot = false;
      m_UpdatedServiceStartWaitSeconds_Quick = false;
      m_UpdatedOwnerRefreshIntervalSeconds = false;
      m_UpdatedRemoveThreadIntervalSeconds = false;

      m_UpdatedBridgeFileIntervalHours = false;
      m_UpdatedBridgeLogFileKeepLimitDays = false;
      m_UpdatedBridgeTempFileKeepLimitDays = false;
      m_UpdatedBridgeAccessLogFileKeepLimitDays = false;

      m_UpdatedMonitorFileIntervalMinutes = false;
      m_UpdatedMonitorFileKeepLimitHours = false;
      m_UpdatedExceptionMonitorFileKeepLimitHours = false;
      m_UpdatedStatisticsRemoveMonitorFileIntervalMinutes = false;
      m_UpdatedStatisticsRemoveFileKeepLimitHours = false;
      m_UpdatedMaximumKeepLimitHours = false;

      m_UpdatedUseSMTP = false;
      m_UpdatedSMTPFQDN = false;
      m_UpdatedSMTPPort = false;
      m_UpdatedSMTPTypeNumber = false;
      m_UpdatedSMTPUserName = false;
      m_UpdatedSMTPUserPassword = false;
      m_UpdatedSMTPTimeoutMilliseconds = false;

      m_UpdatedMailPollingIntervalMilliSeconds = false;
      m_UpdatedMailPollingIntervalSeconds_Error = false;
      m_UpdatedMailPollingIntervalSeconds_Retry = false;

      m_UpdatedMailDelayCheckIntervalSeconds = false;
      m_UpdatedMailDelayCheckIntervalMinutes_Error = false;
      m_UpdatedMailDelayTimeSeconds = false;

      m_UpdatedUseMailLog = false;
      m_UpdatedMailStartThreadCount = false;
      m_UpdatedMailIncrementThreadCount = false;
      m_UpdatedMailMaximumThreadCount = false;
      m_UpdatedMailQueueMeter = false;
      m_UpdatedMailThreadIntervalMilliseconds = false;

      m_UpdatedUseStatistics = false;
      m_UpdatedStatisticsPollingIntervalMilliSeconds = false;
      m_UpdatedStatisticsPollingIntervalSeconds_Error = false;
      m_UpdatedStatisticsPollingIntervalSeconds_Retry = false;

      m_UpdatedStatisticsDelayCheckIntervalSeconds = false;
      m_UpdatedStatisticsDelayCheckIntervalMinutes_Error = false;
      m_UpdatedStatisticsDelayTimeSeconds = false;

      m_UpdatedStatisticsStartThreadCount = false;
      m_UpdatedStatisticsIncrementThreadCount = false;
      m_UpdatedStatisticsMaximumThreadCount = false;
      m_UpdatedStatisticsQueueMeter = false;
      m_UpdatedStatisticsThreadIntervalMilliseconds = false;

      m_UpdatedUseDBMonitor = false;

      m_UpdatedDBMonitorHeartBeatIntervalMinutes = false;
      m_UpdatedDBMonitorHeartBeatIntervalMinutes_Error = false;

      m_UpdatedDBMonitorHeartBeatStartThreadCount = false;
      m_UpdatedDBMonitorHeartBeatIncrementThreadCount = false;
      m_UpdatedDBMonitorHeartBeatMaximumThreadCount = false;
      m_UpdatedDBMonitorHeartBeatQueueMeter = false;
      m_UpdatedDBMonitorHeartBeatThreadIntervalSeconds = false;

      m_UpdatedDBMonitorDBCleanIntervalMinutes = false;
      m_UpdatedDBMonitorDBCleanIntervalMinutes_Error = false;
      m_UpdatedDBMonitorDBCleanCommandTimeoutSeconds = false;

      m_UpdatedUsePhoneCall = false;

      m_UpdatedPhoneMasterRefreshIntervalSeconds = false;

      m_UpdatedPhoneMonitorIntervalSeconds = false;

      m_UpdatedPhoneStatusCheckIntervalSeconds = false;

      m_UpdatedPhoneDelayIntervalSeconds = false;
      m_UpdatedPhoneDelayTimeSeconds = false;
      m_UpdatedPhoneDelayTimeSeconds_Instance = false;

      m_UpdatedPhoneWorkerThreadCount = false;
      m_UpdatedPhoneWorkerThreadMaximumCount = false;
      m_UpdatedPhoneWorkerThreadIntervalMilliseconds = false;

      m_UpdatedUseTransportMonitor = false;

      m_UpdatedTransportMonitorIntervalMinutes = false;
      m_UpdatedTransportMonitorIntervalMinutes_Error = false;

      m_UpdatedTransportMonitorStartThreadCount = false;
      m_UpdatedTransportMonitorIncrementThreadCount = false;
      m_UpdatedTransportMonitorMaximumThreadCount = false;
      m_UpdatedTransportMonitorQueueMeter = false;
      m_UpdatedTransportMonitorThreadIntervalSeconds = false;

      m_UpdatedUseTransportRemove = false;

      m_UpdatedTransportRemoveIntervalMinutes = false;
      m_UpdatedTransportRemoveIntervalMinutes_Error = false;
      m_UpdatedTransportRemoveIntervalMinutes_Error_Owner = false;

      m_UpdatedTransportRemoveStartThreadCount = false;
      m_UpdatedTransportRemoveIncrementThreadCount = false;
      m_UpdatedTransportRemoveMaximumThreadCount = false;
      m_UpdatedTransportRemoveQueueMeter = false;
      m_UpdatedTransportRemoveThreadIntervalSeconds = false;
      m_UpdatedTransportRemoveS3HttpTimeoutMilliseconds = false;

      m_UpdatedUseTroubleCommand = false;
      m_UpdatedTroubleCommandPath = false;

      m_UpdatedUseTroubleMail = false;
      m_UpdatedTroubleMailFQDN = false;
      m_UpdatedTroubleMailPort = false;
      m_UpdatedTroubleMailTypeNumber = false;
      m_UpdatedTroubleMailUserName = false;
      m_UpdatedTroubleMailUserPassword = false;
      m_UpdatedTroubleMailTimeoutMilliseconds = false;

      m_UpdatedTroubleMailFrom = false;
      m_UpdatedTroubleMailTos = false;
      m_UpdatedTroubleMailCCs = false;
      m_UpdatedTroubleMailBCCs = false;

      m_UpdatedWebHookPollingIntervalMilliSeconds = false;
      m_UpdatedWebHookPollingIntervalSeconds_Error = false;
      m_UpdatedWebHookPollingIntervalSeconds_Retry = false;

      m_UpdatedWebHookDelayCheckIntervalSeconds = false;
      m_UpdatedWebHookDelayCheckIntervalMinutes_Error = false;
      m_UpdatedWebHookDelayTimeSeconds = false;

      m_UpdatedWebHookStartThreadCount = false;
      m_UpdatedWebHookIncrementThreadCount = false;
      m_UpdatedWebHookMaximumThreadCount = false;
      m_UpdatedWebHookQueueMeter = false;
      m_UpdatedWebHookThreadIntervalMilliseconds = false;
      m_UpdatedSlackTimeoutMilliseconds = false;

    }
    /// <summary>
    /// Writes only keys whose flag is set, using the Set call that matches the type, then persists
    /// the INIFile and clears the flags. Keys that are not flagged keep whatever the INIFile object
    /// holds. That is what was loaded, unless something changed it through the INIFile property.
    /// </summary>
    public void Save() {
      /* サービス開始時の待機秒数 中断の場合は、起動時に実行されるワザ起動のため、待機しない方が望ましい */
      if (m_UpdatedServiceStartWaitSeconds_Boot == true) m_INIFile[c_ServiceStartWaitSeconds_Boot].SetIntSingleValue(m_ServiceStartWaitSeconds_Boot);
      if (m_UpdatedServiceStartWaitSeconds_Quick == true) m_INIFile[c_ServiceStartWaitSeconds_Quick].SetIntSingleValue(m_ServiceStartWaitSeconds_Quick);
      /* オーナ情報新規取得 間隔秒数 時々数百から数千行のデータになっていることが確認されています */
      if (m_UpdatedOwnerRefreshIntervalSeconds == true) m_INIFile[c_OwnerRefreshIntervalSeconds].SetIntSingleValue(m_OwnerRefreshIntervalSeconds);
      /* リムーブファイル削除作業 実行間隔 秒数 */
      if (m_UpdatedRemoveThreadIntervalSeconds == true) m_INIFile[c_RemoveThreadIntervalSeconds].SetIntSingleValue(m_RemoveThreadIntervalSeconds);

      /* ブリッジフォルダ ファイル削除作業 間隔時間(時間単位) */
      if (m_UpdatedBridgeFileIntervalHours == true) m_INIFile[c_BridgeFileIntervalHours].SetIntSingleValue(m_BridgeFileIntervalHours);
      /* ブリッジフォルダ log配下の ファイル保存期間(日数) */
      if (m_UpdatedBridgeLogFileKeepLimitDays == true) m_INIFile[c_BridgeLogFileKeepLimitDays].SetIntSingleValue(m_BridgeLogFileKeepLimitDays);
      /* 一時ファイル temp配下の ファイル保存期間(日数) */
      if (m_UpdatedBridgeTempFileKeepLimitDays == true) m_INIFile[c_BridgeTempFileKeepLimitDays].SetIntSingleValue(m_BridgeTempFileKeepLimitDays);
      /* ブリッジ HTTPアクセスログファイル 保存期間(日)  */
      if (m_UpdatedBridgeAccessLogFileKeepLimitDays == true) m_INIFile[c_BridgeAccessLogFileKeepLimitDays].SetIntSingleValue(m_BridgeAccessLogFileKeepLimitDays);

      /* 共通ファイル 間隔時間(分単位) */
      if (m_UpdatedMonitorFileIntervalMinutes == true) m_INIFile[c_MonitorFileIntervalMinutes].SetIntSingleValue(m_MonitorFileIntervalMinutes);
      /* 共通ファイル データ保存期間(時間)  */
      if (m_UpdatedMonitorFileKeepLimitHours == true) m_INIFile[c_MonitorFileKeepLimitHours].SetIntSingleValue(m_MonitorFileKeepLimitHours);
      /* 共通ファイル データ保存期間(時間)  */
      if (m_UpdatedExceptionMonitorFileKeepLimitHours == true) m_INIFile[c_ExceptionMonitorFileKeepLimitHours].SetIntSingleValue(m_ExceptionMonitorFileKeepLimitHours);
      /* 共通ファイル 監視FQDN対象から外れた監視モニタファイルを削除する 間隔時間(分単位) */
      if (m_UpdatedStatisticsRemoveMonitorFileIntervalMinutes == true) m_INIFile[c_StatisticsRemoveMonitorFileIntervalMinutes].SetIntSingleValue(m_StatisticsRemoveMonitorFileIntervalMinutes);
      /* 共通ファイル データ保存期間(時間)  */
      if (m_UpdatedStatisticsRemoveFileKeepLimitHours == true) m_INIFile[c_StatisticsRemoveFileKeepLimitHours].SetIntSingleValue(m_StatisticsRemoveFileKeepLimitHours);

      /* オブジェクトに最大値 保持できるデータ保存期間(時間) 無期限相当にせずに設定できる最大期間 (10000時間 かつ 500件 は 1分毎のデータで 約3ヶ月分) */
      if (m_UpdatedMaximumKeepLimitHours == true) m_INIFile[c_MaximumKeepLimitHours].SetIntSingleValue(m_MaximumKeepLimitHours);

      /* SMTP */
      if (m_UpdatedUseSMTP == true) m_INIFile[c_UseSMTP].SetBoolSingleValue(m_UseSMTP);
      // Strings go through SetStringSingleValue. The order of writes within Save does not matter,
      // because every write goes into the in-memory INIFile before the single persist call at the
      // end.
      if (m_UpdatedSMTPFQDN == true) m_INIFile[c_SMTPFQDN].SetStringSingleValue(m_SMTPFQDN);
      if (m_UpdatedSMTPPort == true) m_INIFile[c_SMTPPort].SetIntSingleValue(m_SMTPPort);                      /* ex.) 25 ・・・ 例外 : 465 = SMTPS, 587 = SMTP+STARTTLS */
      if (m_UpdatedSMTPTypeNumber == true) m_INIFile[c_SMTPTypeNumber].SetIntSingleValue(m_SMTPTypeNumber);
      if (m_UpdatedSMTPUserName == true) m_INIFile[c_SMTPUserName].SetStringSingleValue(m_SMTPUserName);
      // Runs whenever the password flag is set, which includes any change of user name. An empty
      // password is written as an empty string. Any other password is encoded with a CryptoP2
      // built from the current user name, the way doLoad decodes it.
      if (m_UpdatedSMTPUserPassword == true) {
        if (m_SMTPUserPassword.Length == 0) m_INIFile[c_SMTPUserPassword].SetStringSingleValue(string.Empty);
        else {
          // Built from the user name held now. If the name was changed too, the password is
          // encoded under the new name, which the next load will use to decode it.
          CryptoP2 tCryptoP2 = new CryptoP2(m_SMTPUserName);
          m_INIFile[c_SMTPUserPassword].SetStringSingleValue(tCryptoP2.Encode(m_SMTPUserPassword));
        }
      }
      if (m_UpdatedSMTPTimeoutMilliseconds == true) m_INIFile[c_SMTPTimeoutMilliseconds].SetIntSingleValue(m_SMTPTimeoutMilliseconds); /* 240000 : 240秒, 899900 : 意図せず 接続がloop 15分待つためタイムアウト調整 ※15分間処理中(SEND中)に出来得る限り        */

      /* 送信ポーリング 送信作業 待機時間 (ミリ秒) */
      if (m_UpdatedMailPollingIntervalMilliSeconds == true) m_INIFile[c_MailPollingIntervalMilliSeconds].SetIntSingleValue(m_MailPollingIntervalMilliSeconds);
      /* 送信ポーリング 送信失敗後の 再送作業 開始までの待機時間 (秒) */
      if (m_UpdatedMailPollingIntervalSeconds_Error == true) m_INIFile[c_MailPollingIntervalSeconds_Error].SetIntSingleValue(m_MailPollingIntervalSeconds_Error);
      /* 送信ポーリング 送信リトライ送信後の 再送作業 開始までの待機時間 (秒) */
      if (m_UpdatedMailPollingIntervalSeconds_Retry == true) m_INIFile[c_MailPollingIntervalSeconds_Retry].SetIntSingleValue(m_MailPollingIntervalSeconds_Retry);

      /* 送信検証ポーリング 間隔時間 (秒) */
      if (m_UpdatedMailDelayCheckIntervalSeconds == true) m_INIFile[c_MailDelayCheckIntervalSeconds].SetIntSingleValue(m_MailDelayCheckIntervalSeconds);
      /* 送信検証ポーリング 間隔時間 送信失敗後の再送検証作業(秒) */
      if (m_UpdatedMailDelayCheckIntervalMinutes_Error == true) m_INIFile[c_MailDelayCheckIntervalMinutes_Error].SetIntSingleValue(m_MailDelayCheckIntervalMinutes_Error);
      /* 送信検証ポーリング 但し書き (秒) 責務を超えない処理時間は この時間単位で消化を打ち切る */
      if (m_UpdatedMailDelayTimeSeconds == true) m_INIFile[c_MailDelayTimeSeconds].SetIntSingleValue(m_MailDelayTimeSeconds);

      /* 個別-MAIL 顧客向けメール送信ログ配置管理 ON:使用する OFF:送信履歴を保存せず、ブリッジだけ で何度でも送信する動きだけのモードにする  */
      if (m_UpdatedUseMailLog == true) m_INIFile[c_UseMailLog].SetBoolSingleValue(m_UseMailLog);
      if (m_UpdatedMailStartThreadCount == true) m_INIFile[c_MailStartThreadCount].SetIntSingleValue(m_MailStartThreadCount);
      if (m_UpdatedMailIncrementThreadCount == true) m_INIFile[c_MailIncrementThreadCount].SetIntSingleValue(m_MailIncrementThreadCount);
      if (m_UpdatedMailMaximumThreadCount == true) m_INIFile[c_MailMaximumThreadCount].SetIntSingleValue(m_MailMaximumThreadCount);
      if (m_UpdatedMailQueueMeter == true) m_INIFile[c_MailQueueMeter].SetIntSingleValue(m_MailQueueMeter);
      if (m_UpdatedMailThreadIntervalMilliseconds == true) m_INIFile[c_MailThreadIntervalMilliseconds].SetIntSingleValue(m_MailThreadIntervalMilliseconds);

      /* 個別-STATISTICS 統計情報管理を使用する */
      if (m_UpdatedUseStatistics == true) m_INIFile[c_UseStatistics].SetBoolSingleValue(m_UseStatistics);

      /* 統計情報ポーリング 送信作業 待機時間 (ミリ秒) */
      if (m_UpdatedStatisticsPollingIntervalMilliSeconds == true) m_INIFile[c_StatisticsPollingIntervalMilliSeconds].SetIntSingleValue(m_StatisticsPollingIntervalMilliSeconds);
      /* 統計情報ポーリング 送信失敗後の 再送作業 開始までの待機時間 (秒) */
      if (m_UpdatedStatisticsPollingIntervalSeconds_Error == true) m_INIFile[c_StatisticsPollingIntervalSeconds_Error].SetIntSingleValue(m_StatisticsPollingIntervalSeconds_Error);
      /* 統計情報ポーリング 送信リトライ送信後の 再送作業 開始までの待機時間 (秒) */
      if (m_UpdatedStatisticsPollingIntervalSeconds_Retry == true) m_INIFile[c_StatisticsPollingIntervalSeconds_Retry].SetIntSingleValue(m_StatisticsPollingIntervalSeconds_Retry);

      /* 送信検証ポーリング 間隔時間 (秒) */
      if (m_UpdatedStatisticsDelayCheckIntervalSeconds == true) m_INIFile[c_StatisticsDelayCheckIntervalSeconds].SetIntSingleValue(m_StatisticsDelayCheckIntervalSeconds);
      /* 送信検証ポーリング 間隔時間 送信失敗後の再送検証作業(秒) */
      if (m_UpdatedStatisticsDelayCheckIntervalMinutes_Error == true) m_INIFile[c_StatisticsDelayCheckIntervalMinutes_Error].SetIntSingleValue(m_StatisticsDelayCheckIntervalMinutes_Error);
      /* 送信検証ポーリング 但し書き (秒) 責務を超えない処理時間は この時間単位で消化を打ち切る */
      if (m_UpdatedStatisticsDelayTimeSeconds == true) m_INIFile[c_StatisticsDelayTimeSeconds].SetIntSingleValue(m_StatisticsDelayTimeSeconds);

      if (m_UpdatedStatisticsStartThreadCount == true) m_INIFile[c_StatisticsStartThreadCount].SetIntSingleValue(m_StatisticsStartThreadCount);
      if (m_UpdatedStatisticsIncrementThreadCount == true) m_INIFile[c_StatisticsIncrementThreadCount].SetIntSingleValue(m_StatisticsIncrementThreadCount);
      if (m_UpdatedStatisticsMaximumThreadCount == true) m_INIFile[c_StatisticsMaximumThreadCount].SetIntSingleValue(m_StatisticsMaximumThreadCount);
      if (m_UpdatedStatisticsQueueMeter == true) m_INIFile[c_StatisticsQueueMeter].SetIntSingleValue(m_StatisticsQueueMeter);
      if (m_UpdatedStatisticsThreadIntervalMilliseconds == true) m_INIFile[c_StatisticsThreadIntervalMilliseconds].SetIntSingleValue(m_StatisticsThreadIntervalMilliseconds);

      /* 個別-ワザDB ON:ワザDB管理機能を使用する */
      if (m_UpdatedUseDBMonitor == true) m_INIFile[c_UseDBMonitor].SetBoolSingleValue(m_UseDBMonitor);

      if (m_UpdatedDBMonitorHeartBeatIntervalMinutes == true) m_INIFile[c_DBMonitorHeartBeatIntervalMinutes].SetIntSingleValue(m_DBMonitorHeartBeatIntervalMinutes);
      if (m_UpdatedDBMonitorHeartBeatIntervalMinutes_Error == true) m_INIFile[c_DBMonitorHeartBeatIntervalMinutes_Error].SetIntSingleValue(m_DBMonitorHeartBeatIntervalMinutes_Error);

      if (m_UpdatedDBMonitorHeartBeatStartThreadCount == true) m_INIFile[c_DBMonitorHeartBeatStartThreadCount].SetIntSingleValue(m_DBMonitorHeartBeatStartThreadCount);
      if (m_UpdatedDBMonitorHeartBeatIncrementThreadCount == true) m_INIFile[c_DBMonitorHeartBeatIncrementThreadCount].SetIntSingleValue(m_DBMonitorHeartBeatIncrementThreadCount);
      if (m_UpdatedDBMonitorHeartBeatMaximumThreadCount == true) m_INIFile[c_DBMonitorHeartBeatMaximumThreadCount].SetIntSingleValue(m_DBMonitorHeartBeatMaximumThreadCount);
      if (m_UpdatedDBMonitorHeartBeatQueueMeter == true) m_INIFile[c_DBMonitorHeartBeatQueueMeter].SetIntSingleValue(m_DBMonitorHeartBeatQueueMeter);
      if (m_UpdatedDBMonitorHeartBeatThreadIntervalSeconds == true) m_INIFile[c_DBMonitorHeartBeatThreadIntervalSeconds].SetIntSingleValue(m_DBMonitorHeartBeatThreadIntervalSeconds);

      if (m_UpdatedDBMonitorDBCleanIntervalMinutes == true) m_INIFile[c_DBMonitorDBCleanIntervalMinutes].SetIntSingleValue(m_DBMonitorDBCleanIntervalMinutes);
      if (m_UpdatedDBMonitorDBCleanIntervalMinutes_Error == true) m_INIFile[c_DBMonitorDBCleanIntervalMinutes_Error].SetIntSingleValue(m_DBMonitorDBCleanIntervalMinutes_Error);
      if (m_UpdatedDBMonitorDBCleanCommandTimeoutSeconds == true) m_INIFile[c_DBMonitorDBCleanCommandTimeoutSeconds].SetIntSingleValue(m_DBMonitorDBCleanCommandTimeoutSeconds);

      /* 個別-携帯通知 ON:携帯通知機能を使用する [対象機能] 電話発信 　*/
      if (m_UpdatedUsePhoneCall == true) m_INIFile[c_UsePhoneCall].SetBoolSingleValue(m_UsePhoneCall);

      if (m_UpdatedPhoneMasterRefreshIntervalSeconds == true) m_INIFile[c_PhoneMasterRefreshIntervalSeconds].SetIntSingleValue(m_PhoneMasterRefreshIntervalSeconds);

      if (m_UpdatedPhoneMonitorIntervalSeconds == true) m_INIFile[c_PhoneMonitorIntervalSeconds].SetIntSingleValue(m_PhoneMonitorIntervalSeconds);

      if (m_UpdatedPhoneStatusCheckIntervalSeconds == true) m_INIFile[c_PhoneStatusCheckIntervalSeconds].SetIntSingleValue(m_PhoneStatusCheckIntervalSeconds);

      if (m_UpdatedPhoneDelayIntervalSeconds == true) m_INIFile[c_PhoneDelayIntervalSeconds].SetIntSingleValue(m_PhoneDelayIntervalSeconds);
      if (m_UpdatedPhoneDelayTimeSeconds == true) m_INIFile[c_PhoneDelayTimeSeconds].SetIntSingleValue(m_PhoneDelayTimeSeconds);
      if (m_UpdatedPhoneDelayTimeSeconds_Instance == true) m_INIFile[c_PhoneDelayTimeSeconds_Instance].SetIntSingleValue(m_PhoneDelayTimeSeconds_Instance);

      if (m_UpdatedPhoneWorkerThreadCount == true) m_INIFile[c_PhoneWorkerThreadCount].SetIntSingleValue(m_PhoneWorkerThreadCount);
      if (m_UpdatedPhoneWorkerThreadMaximumCount == true) m_INIFile[c_PhoneWorkerThreadMaximumCount].SetIntSingleValue(m_PhoneWorkerThreadMaximumCount);
      if (m_UpdatedPhoneWorkerThreadIntervalMilliseconds == true) m_INIFile[c_PhoneWorkerThreadIntervalMilliseconds].SetIntSingleValue(m_PhoneWorkerThreadIntervalMilliseconds);

      /* 個別-TRANSPORT ON:転送情報を検証する */
      if (m_UpdatedUseTransportMonitor == true) m_INIFile[c_UseTransportMonitor].SetBoolSingleValue(m_UseTransportMonitor);

      /* 仲介物監視作業 更新間隔時間(分単位) */
      if (m_UpdatedTransportMonitorIntervalMinutes == true) m_INIFile[c_TransportMonitorIntervalMinutes].SetIntSingleValue(m_TransportMonitorIntervalMinutes);
      /* 仲介物監視作業 更新失敗後の更新間隔時間(分単位) */
      if (m_UpdatedTransportMonitorIntervalMinutes_Error == true) m_INIFile[c_TransportMonitorIntervalMinutes_Error].SetIntSingleValue(m_TransportMonitorIntervalMinutes_Error);

      if (m_UpdatedTransportMonitorStartThreadCount == true) m_INIFile[c_TransportMonitorStartThreadCount].SetIntSingleValue(m_TransportMonitorStartThreadCount);
      if (m_UpdatedTransportMonitorIncrementThreadCount == true) m_INIFile[c_TransportMonitorIncrementThreadCount].SetIntSingleValue(m_TransportMonitorIncrementThreadCount);
      if (m_UpdatedTransportMonitorMaximumThreadCount == true) m_INIFile[c_TransportMonitorMaximumThreadCount].SetIntSingleValue(m_TransportMonitorMaximumThreadCount);
      if (m_UpdatedTransportMonitorQueueMeter == true) m_INIFile[c_TransportMonitorQueueMeter].SetIntSingleValue(m_TransportMonitorQueueMeter);
      if (m_UpdatedTransportMonitorThreadIntervalSeconds == true) m_INIFile[c_TransportMonitorThreadIntervalSeconds].SetIntSingleValue(m_TransportMonitorThreadIntervalSeconds);

      /* 個別-TRANSPORT 回収取込済のデータを削除する */
      if (m_UpdatedUseTransportRemove == true) m_INIFile[c_UseTransportRemove].SetBoolSingleValue(m_UseTransportRemove);

      /* リムーブ作業 間隔時間(分単位) */
      if (m_UpdatedTransportRemoveIntervalMinutes == true) m_INIFile[c_TransportRemoveIntervalMinutes].SetIntSingleValue(m_TransportRemoveIntervalMinutes);
      /* リムーブ作業 更新失敗後の更新間隔時間(分単位) */
      if (m_UpdatedTransportRemoveIntervalMinutes_Error == true) m_INIFile[c_TransportRemoveIntervalMinutes_Error].SetIntSingleValue(m_TransportRemoveIntervalMinutes_Error);
      if (m_UpdatedTransportRemoveIntervalMinutes_Error_Owner == true) m_INIFile[c_TransportRemoveIntervalMinutes_Error_Owner].SetIntSingleValue(m_TransportRemoveIntervalMinutes_Error_Owner);

      if (m_UpdatedTransportRemoveStartThreadCount == true) m_INIFile[c_TransportRemoveStartThreadCount].SetIntSingleValue(m_TransportRemoveStartThreadCount);
      if (m_UpdatedTransportRemoveIncrementThreadCount == true) m_INIFile[c_TransportRemoveIncrementThreadCount].SetIntSingleValue(m_TransportRemoveIncrementThreadCount);
      if (m_UpdatedTransportRemoveMaximumThreadCount == true) m_INIFile[c_TransportRemoveMaximumThreadCount].SetIntSingleValue(m_TransportRemoveMaximumThreadCount);
      if (m_UpdatedTransportRemoveQueueMeter == true) m_INIFile[c_TransportRemoveQueueMeter].SetIntSingleValue(m_TransportRemoveQueueMeter);
      if (m_UpdatedTransportRemoveThreadIntervalSeconds == true) m_INIFile[c_TransportRemoveThreadIntervalSeconds].SetIntSingleValue(m_TransportRemoveThreadIntervalSeconds);
      if (m_UpdatedTransportRemoveS3HttpTimeoutMilliseconds == true) m_INIFile[c_TransportRemoveS3HttpTimeoutMilliseconds].SetIntSingleValue(m_TransportRemoveS3HttpTimeoutMilliseconds); /* 60000 : 60秒 */

      /* TROUBLE コマンド出力 ON:問題発生時 柔軟に対応する為の問題情報出力を行う */
      if (m_UpdatedUseTroubleCommand == true) m_INIFile[c_UseTroubleCommand].SetBoolSingleValue(m_UseTroubleCommand);
      if (m_UpdatedTroubleCommandPath == true) m_INIFile[c_TroubleCommandPath].SetStringSingleValue(m_TroubleCommandPath);

      /* TROUBLE メール出力 ON:問題発生時 リスナに対して 問題情報出力を行う */
      if (m_UpdatedUseTroubleMail == true) m_INIFile[c_UseTroubleMail].SetBoolSingleValue(m_UseTroubleMail);
      if (m_UpdatedTroubleMailFQDN == true) m_INIFile[c_TroubleMailFQDN].SetStringSingleValue(m_TroubleMailFQDN);
      if (m_UpdatedTroubleMailPort == true) m_INIFile[c_TroubleMailPort].SetIntSingleValue(m_TroubleMailPort);                      /* ex.) 25 ・・・ 例外 : 465 = SMTPS, 587 = SMTP+STARTTLS */
      if (m_UpdatedTroubleMailTypeNumber == true) m_INIFile[c_TroubleMailTypeNumber].SetIntSingleValue(m_TroubleMailTypeNumber);
      if (m_UpdatedTroubleMailUserName == true) m_INIFile[c_TroubleMailUserName].SetStringSingleValue(m_TroubleMailUserName);
      // Same branch as for the SMTP password. It uses a CryptoP2 built from the trouble mail user
      // name, and an empty password is written as an empty string.
      if (m_UpdatedTroubleMailUserPassword == true) {
        if (m_TroubleMailUserPassword.Length == 0) m_INIFile[c_TroubleMailUserPassword].SetStringSingleValue(string.Empty);
        else {
          CryptoP2 tCryptoP2 = new CryptoP2(m_TroubleMailUserName);
          m_INIFile[c_TroubleMailUserPassword].SetStringSingleValue(tCryptoP2.Encode(m_TroubleMailUserPassword));
        }
      }
      if (m_UpdatedTroubleMailTimeoutMilliseconds == true) m_INIFile[c_TroubleMailTimeoutMilliseconds].SetIntSingleValue(m_TroubleMailTimeoutMilliseconds);  /* 240000 : 240秒, 899900 : 意図せず 接続がloop 15分待つためタイムアウト調整 ※15分間処理中(SEND中)に出来得る限り        */

      if (m_UpdatedTroubleMailFrom == true) m_INIFile[c_TroubleMailFrom].SetStringSingleValue(m_TroubleMailFrom);          /* ex.) info@ */
      // The whole array replaces the key's Params, so removing an address means assigning an array
      // without it.
      if (m_UpdatedTroubleMailTos == true) m_INIFile[c_TroubleMailTos].Params = m_TroubleMailTos;          /* ex.) dev@ */
      if (m_UpdatedTroubleMailCCs == true) m_INIFile[c_TroubleMailCCs].Params = m_TroubleMailCCs;          /* ex.) test@ */
      if (m_UpdatedTroubleMailBCCs == true) m_INIFile[c_TroubleMailBCCs].Params = m_TroubleMailBCCs;          /* ex.) admin@  */

      if (m_UpdatedWebHookPollingIntervalMilliSeconds == true) m_INIFile[c_WebHookPollingIntervalMilliSeconds].SetIntSingleValue(m_WebHookPollingIntervalMilliSeconds);
      if (m_UpdatedWebHookPollingIntervalSeconds_Error == true) m_INIFile[c_WebHookPollingIntervalSeconds_Error].SetIntSingleValue(m_WebHookPollingIntervalSeconds_Error);
      if (m_UpdatedWebHookPollingIntervalSeconds_Retry == true) m_INIFile[c_WebHookPollingIntervalSeconds_Retry].SetIntSingleValue(m_WebHookPollingIntervalSeconds_Retry);

      if (m_UpdatedWebHookDelayCheckIntervalSeconds == true) m_INIFile[c_WebHookDelayCheckIntervalSeconds].SetIntSingleValue(m_WebHookDelayCheckIntervalSeconds);
      if (m_UpdatedWebHookDelayCheckIntervalMinutes_Error == true) m_INIFile[c_WebHookDelayCheckIntervalMinutes_Error].SetIntSingleValue(m_WebHookDelayCheckIntervalMinutes_Error);
      if (m_UpdatedWebHookDelayTimeSeconds == true) m_INIFile[c_WebHookDelayTimeSeconds].SetIntSingleValue(m_WebHookDelayTimeSeconds);

      if (m_UpdatedWebHookStartThreadCount == true) m_INIFile[c_WebHookStartThreadCount].SetIntSingleValue(m_WebHookStartThreadCount);
      if (m_UpdatedWebHookIncrementThreadCount == true) m_INIFile[c_WebHookIncrementThreadCount].SetIntSingleValue(m_WebHookIncrementThreadCount);
      if (m_UpdatedWebHookMaximumThreadCount == true) m_INIFile[c_WebHookMaximumThreadCount].SetIntSingleValue(m_WebHookMaximumThreadCount);
      if (m_UpdatedWebHookQueueMeter == true) m_INIFile[c_WebHookQueueMeter].SetIntSingleValue(m_WebHookQueueMeter);
      if (m_UpdatedWebHookThreadIntervalMilliseconds == true) m_INIFile[c_WebHookThreadIntervalMilliseconds].SetIntSingleValue(m_WebHookThreadIntervalMilliseconds);
      if (m_UpdatedSlackTimeoutMilliseconds == true) m_INIFile[c_SlackTimeoutMilliseconds].SetIntSingleValue(m_SlackTimeoutMilliseconds); /* 60000 : 60秒 */

      // A single persist step for all the writes above, passed UCSEnvironments.SystemCD. Until it
      // runs, the changes exist only in the INIFile object.
      m_INIFile.Save(UCSEnvironments.SystemCD);
      // Flags are cleared only after the persist call returns. If it throws, the flags stay set
      // and the next Save writes the same keys again.
      doClearUpdate();
    }
  }
}
