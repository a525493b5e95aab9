/*
 * Holds the Bridge environment settings kept in BRGEnvironments.ini, with a key name, a value
 * field and a change flag for each setting. Construction first fills most fields with built-in
 * defaults. It then overlays values read from the INI file, passing each current value as the
 * fallback. When the file is absent, it rebuilds it under a named mutex, seeding a subset of
 * settings from the machine registry and saving. Property setters raise a setting's flag only when
 * the new value differs, and Save copies just the flagged settings into the INIFile entries,
 * writes the file and clears the flags.
 */
using System;
using System.Text;
using System.IO;


namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// INIファイル格納のプロファイルデータ定義の管理に関する機能を提供します。
    /// </summary>
    public class INIEnvironments
    {
        /// <summary>ファイル名</summary>
        public const string c_FileName = "BRGEnvironments.ini";
        #region プロファイル定義

        /// <summary>
        /// Polling interval handed to WaitMutex while the constructor builds a missing file; it is
        /// also the built-in default of DefaultMutexSleepIntervalMilliSeconds, so changing it moves
        /// both.
        /// </summary>
        private const int c_MutexSleepIntervalMilliSeconds = 100;
        /// <summary>
        /// Folder holding the INI file; Save creates it before writing, so a missing folder does
        /// not stop the first save.
        /// </summary>
        private string m_FolderPath;
        /// <summary>
        /// Parsed INI file; indexing it with one of the key constants yields the entry whose single
        /// value or Params array is read by doLoadINIFile and written by Save.
        /// </summary>
        private INIFile m_INIFile;

        /// <summary>
        /// Each setting below is a triple: the key name used in the INI file (and, for some
        /// settings, as the registry value name), the current value, and a flag that the setter
        /// raises on a real change and Save consults to decide what to write.
        /// </summary>
        private const string c_LogFolderPath = "LogFolderPath";
        private string m_LogFolderPath;
        private bool m_UpdatedLogFolderPath;

        private const string c_AccessLogFolderPath = "AccessLogFolderPath";
        private string m_AccessLogFolderPath;
        private bool m_UpdatedAccessLogFolderPath;

        private const string c_TempFolderPath = "TempFolderPath";
        private string m_TempFolderPath;
        private bool m_UpdatedTempFolderPath;

        private const string c_LogWriteLevel = "LogWriteLevel";
        /// <summary>
        /// Kept as the enum in memory but stored and read as its integer value in both the INI file
        /// and the registry.
        /// </summary>
        private BRGEnvironments.LogWriteLevelCode m_LogWriteLevel;
        private bool m_UpdatedLogWriteLevel;

        private const string c_ComputerNameType = "ComputerNameType";
        /// <summary>
        /// Used by the ComputerName getter whenever no explicit name is stored, so it matters even
        /// when ComputerName is never set.
        /// </summary>
        private BRGEnvironments.ComputerNameTypeCode m_ComputerNameType;
        private bool m_UpdatedComputerNameType;

        private const string c_ComputerName = "ComputerName";
        /// <summary>
        /// Empty means no explicit name: the ComputerName getter then derives one from
        /// ComputerNameType.
        /// </summary>
        private string m_ComputerName;
        private bool m_UpdatedComputerName;

        private const string c_DefaultServiceSleepIntervalMilliSeconds = "DefaultServiceSleepIntervalMilliSeconds";
        private int m_DefaultServiceSleepIntervalMilliSeconds;
        private bool m_UpdatedDefaultServiceSleepIntervalMilliSeconds;

        private const string c_DefaultServiceStartWaitSeconds = "DefaultServiceStartWaitSeconds";
        private int m_DefaultServiceStartWaitSeconds;
        private bool m_UpdatedDefaultServiceStartWaitSeconds;

        private const string c_DefaultServiceAliveIntervalMinutes = "DefaultServiceAliveIntervalMinutes";
        private int m_DefaultServiceAliveIntervalMinutes;
        private bool m_UpdatedDefaultServiceAliveIntervalMinutes;

        private string c_GetNTServiceMaximumRetryCount = "GetNTServiceMaximumRetryCount";
        private int m_GetNTServiceMaximumRetryCount;
        private bool m_UpdatedGetNTServiceMaximumRetryCount;

        private const string c_GetNTServiceRetryIntervalMilliseconds = "GetNTServiceRetryIntervalMilliseconds";
        private int m_GetNTServiceRetryIntervalMilliseconds;
        private bool m_UpdatedGetNTServiceRetryIntervalMilliseconds;

        private const string c_DefaultMutexSleepIntervalMilliSeconds = "DefaultMutexSleepIntervalMilliSeconds";
        private int m_DefaultMutexSleepIntervalMilliSeconds;
        private bool m_UpdatedDefaultMutexSleepIntervalMilliSeconds;

        private const string c_UTCDateTimeEffectTime = "UTCDateTimeEffectTime";
        private string m_UTCDateTimeEffectTime;
        private bool m_UpdatedUTCDateTimeEffectTime;

        private const string c_UTCDateTimeTimeZoneMinutes = "UTCDateTimeTimeZoneMinutes";
        /// <summary>
        /// Signed offset from UTC in minutes; by default it is computed from the local zone when
        /// the instance is built, and a value saved in the file replaces it on later loads.
        /// </summary>
        private int m_UTCDateTimeTimeZoneMinutes;
        private bool m_UpdatedUTCDateTimeTimeZoneMinutes;

        private const string c_AcceptUnconfirmedRemoteCertificate = "AcceptUnconfirmedRemoteCertificate";
        private bool m_AcceptUnconfirmedRemoteCertificate;
        private bool m_UpdatedAcceptUnconfirmedRemoteCertificate;

        private const string c_SystemUpTimeErrorRetryNumber = "SystemUpTimeErrorRetryNumber";
        private int m_SystemUpTimeErrorRetryNumber;
        private bool m_UpdatedSystemUpTimeErrorRetryNumber;

        private const string c_SystemUpTimeErrorIntervalMilliseconds = "SystemUpTimeErrorIntervalMilliseconds";
        private int m_SystemUpTimeErrorIntervalMilliseconds;
        private bool m_UpdatedSystemUpTimeErrorIntervalMilliseconds;

        private const string c_INIHttpFQDNs = "INIHttpFQDNs";
        /// <summary>
        /// Entries read from the file are each passed through IPEnvironments.GetIPAddr4Access
        /// before being kept here; entries assigned through the property are stored as given.
        /// </summary>
        private string[] m_INIHttpFQDNs;
        private bool m_UpdatedINIHttpFQDNs;

        private const string c_INIHttpPort = "INIHttpPort";
        private int m_INIHttpPort;
        private bool m_UpdatedINIHttpPort;

        private const string c_INIHttpSiteName = "INIHttpSiteName";
        private string m_INIHttpSiteName;
        private bool m_UpdatedINIHttpSiteName;

        private const string c_INIHttpTimeoutMilliseconds_Ping = "INIHttpTimeoutMilliseconds_Ping";
        private int m_INIHttpTimeoutMilliseconds_Ping;
        private bool m_UpdatedINIHttpTimeoutMilliseconds_Ping;

        private const string c_INIHttpTimeoutMilliseconds_Http = "INIHttpTimeoutMilliseconds_Http";
        private int m_INIHttpTimeoutMilliseconds_Http;
        private bool m_UpdatedINIHttpTimeoutMilliseconds_Http;

        private const string c_INIHttpRetryCount = "INIHttpRetryCount";
        private int m_INIHttpRetryCount;
        private bool m_UpdatedINIHttpRetryCount;

        private const string c_INIHttpRetryIntervalMilliseconds = "INIHttpRetryIntervalMilliseconds";
        private int m_INIHttpRetryIntervalMilliseconds;
        private bool m_UpdatedINIHttpRetryIntervalMilliseconds;

        private const string c_EMailAddrErrorChars = "EMailAddrErrorChars";
        /// <summary>
        /// Each character of this string is one character listed for e-mail addresses; it is read
        /// and saved as a single string value.
        /// </summary>
        private string m_EMailAddrErrorChars;
        private bool m_UpdatedEMailAddrErrorChars;

        private const string c_EMailAddrMaxLength = "EMailAddrMaxLength";
        private int m_EMailAddrMaxLength;
        private bool m_UpdatedEMailAddrMaxLength;

        private const string c_SystemOwnerCDs = "SystemOwnerCDs";
        /// <summary>
        /// Starts as a fresh copy from DefaultSystemOwnerCDs and is replaced only by a non-empty
        /// Params list from the file or by the property setter.
        /// </summary>
        private string[] m_SystemOwnerCDs;
        private bool m_UpdatedSystemOwnerCDs;

        private const string c_ExceptIPAddrs = "ExceptIPAddrs";
        private string[] m_ExceptIPAddrs;
        private bool m_UpdatedExceptIPAddrs;

        private const string c_ExceptIPClassD = "ExceptIPClassD";
        /// <summary>
        /// Together with ExceptIPClassE, defaults to true and is stored as a boolean single value.
        /// </summary>
        private bool m_ExceptIPClassD;
        private bool m_UpdatedExceptIPClassD;

        private const string c_ExceptIPClassE = "ExceptIPClassE";
        private bool m_ExceptIPClassE;
        private bool m_UpdatedExceptIPClassE;

        #endregion




        /// <summary>
        /// インスタンスを初期化します
        /// </summary>
        /// <param name="inFolderPath">BRGEnvironments.iniファイルを格納しているフォルダのフルパス</param>
        public INIEnvironments(string inFolderPath)
        {
            // Kept for Save, which creates this folder before writing the file.
            m_FolderPath = inFolderPath;

            // Defaults must be set first, because doLoadINIFile and doLoadRegistry pass the
            // current field values as fallbacks. Anything the file or registry does not supply
            // then keeps its default.
            doLoadDefault();

            //ファイルオブジェクトを生成します。
            m_INIFile = new INIFile(inFolderPath, c_FileName, false, false);

            // Fast path: when the file already exists, it is read without taking the mutex.
            if (m_INIFile.INIAttribute.Exists)
            {
                // Reads every stored key over the defaults just loaded and leaves no change flags
                // raised.
                doLoadINIFile();
            }
            else
            {
                // ファイルを排他して一から作り直します
                using (new WaitMutex(this.GetType().FullName, c_MutexSleepIntervalMilliSeconds))
                {
                    // Inside the mutex the file object is rebuilt and existence checked again.
                    // Another holder of the same mutex name may have created the file between the
                    // first check and acquiring the lock; without this second check the file would
                    // be seeded and saved twice.
                    m_INIFile = new INIFile(inFolderPath, c_FileName, false, false);

                    if (m_INIFile.INIAttribute.Exists)
                    {
                        // The file appeared while this instance waited, so it is loaded like the
                        // fast path instead of being rebuilt.
                        doLoadINIFile();
                    }
                    else
                    {
                        // Registry values are used only when the file is first created. Because
                        // doLoadRegistry assigns through the properties, only registry values that
                        // differ from the defaults raise flags.
                        doLoadRegistry();

                        // Saves while still holding the mutex, so constructors waiting on it find
                        // the file at their second check and load it instead of building it again.
                        Save();
                       
                    }
                }
            }
        }


        /// <summary>
        /// デフォルト値の読み込み
        /// </summary>
        private void doLoadDefault()
        {
            // The three folder paths default to subfolders of BRGEnvironments.RootFolderPath as it
            // stands when this instance is constructed.
            m_LogFolderPath = Path.Combine(BRGEnvironments.RootFolderPath, "Log");
            m_AccessLogFolderPath = Path.Combine(BRGEnvironments.RootFolderPath, "AccessLog");
            m_TempFolderPath = Path.Combine(BRGEnvironments.RootFolderPath, "Temp");

            m_LogWriteLevel = BRGEnvironments.LogWriteLevelCode.Middle;

            m_ComputerNameType = BRGEnvironments.ComputerNameTypeCode.DSNFullNameWithoutDomain;
            // Empty rather than null, so the ComputerName getter can test Length without a null
            // check.
            m_ComputerName = string.Empty;

            m_DefaultServiceSleepIntervalMilliSeconds = 500;
            m_DefaultServiceStartWaitSeconds = 30;
            m_DefaultServiceAliveIntervalMinutes = 15;

            m_SystemUpTimeErrorRetryNumber = 5;
            m_SystemUpTimeErrorIntervalMilliseconds = 500;

            // Same constant the constructor uses for its WaitMutex polling.
            m_DefaultMutexSleepIntervalMilliSeconds = c_MutexSleepIntervalMilliSeconds;

            m_UTCDateTimeEffectTime = string.Empty;
            DateTime now = DateTime.Now;
            // Local offset sampled once: now minus its UTC equivalent. For example, local 04:00
            // against UTC 09:00 is -5 h, so TotalMinutes is -300 and the field becomes -300. A
            // daylight-saving change after construction is not reflected.
            TimeSpan nowOffset = now - now.ToUniversalTime();
            m_UTCDateTimeTimeZoneMinutes = (int)nowOffset.TotalMinutes;

            m_AcceptUnconfirmedRemoteCertificate = false;

            // Defaults point the INI HTTP settings at the loopback address on port 80, with 5000
            // ms for ping and 30000 ms for HTTP.
            m_INIHttpFQDNs = new string[] { "127.0.0.1" };
            m_INIHttpPort = 80;
            m_INIHttpSiteName = "INIFile";
            m_INIHttpTimeoutMilliseconds_Ping = 5 * 1000;
            m_INIHttpTimeoutMilliseconds_Http = 30 * 1000;
            m_INIHttpRetryCount = 3;
            m_INIHttpRetryIntervalMilliseconds = 500;

            // Also the default of a new file (it was set only when a file was read, so left null).
            m_EMailAddrErrorChars = "; \"'<>[]/\\";
            m_EMailAddrMaxLength = 256;

            // DefaultSystemOwnerCDs builds a new array on each read, so this instance gets its own
            // array.
            m_SystemOwnerCDs = DefaultSystemOwnerCDs;

            m_ExceptIPAddrs = new string[] { "0.0.0.0,8", "127.0.0.0,8", "169.254.0.0,16" };
            m_ExceptIPClassD = true;
            m_ExceptIPClassE = true;

        }

        /// <summary>
        /// iniファイルを読み込みます
        /// </summary>
        private void doLoadINIFile()
        {
            // Each key is read with the field's current value as fallback, so keys absent from the
            // file leave the doLoadDefault values in place.
            m_LogFolderPath = m_INIFile[c_LogFolderPath].GetStringSingleValue(m_LogFolderPath);

            m_AccessLogFolderPath = m_INIFile[c_AccessLogFolderPath].GetStringSingleValue(m_AccessLogFolderPath);

            m_TempFolderPath = m_INIFile[c_TempFolderPath].GetStringSingleValue(m_TempFolderPath);

            // The stored integer is cast straight to the enum; a C# cast does not check that the
            // number is a defined member.
            m_LogWriteLevel = (BRGEnvironments.LogWriteLevelCode)m_INIFile[c_LogWriteLevel].GetIntSingleValue((int)m_LogWriteLevel);

            m_ComputerNameType = (BRGEnvironments.ComputerNameTypeCode)m_INIFile[c_ComputerNameType].GetIntSingleValue((int)m_ComputerNameType);

            m_ComputerName = m_INIFile[c_ComputerName].GetStringSingleValue(m_ComputerName);

            m_DefaultServiceSleepIntervalMilliSeconds = m_INIFile[c_DefaultServiceSleepIntervalMilliSeconds].GetIntSingleValue(m_DefaultServiceSleepIntervalMilliSeconds);

            m_DefaultServiceStartWaitSeconds = m_INIFile[c_DefaultServiceStartWaitSeconds].GetIntSingleValue(m_DefaultServiceStartWaitSeconds);

            m_DefaultServiceAliveIntervalMinutes = m_INIFile[c_DefaultServiceAliveIntervalMinutes].GetIntSingleValue(m_DefaultServiceAliveIntervalMinutes);

            // These two settings take literal fallbacks, 3 and 500, instead of a field value,
            // since doLoadDefault does not assign them.
            m_GetNTServiceMaximumRetryCount = m_INIFile[c_GetNTServiceMaximumRetryCount].GetIntSingleValue(3);

            m_GetNTServiceRetryIntervalMilliseconds = m_INIFile[c_GetNTServiceRetryIntervalMilliseconds].GetIntSingleValue(500);

            m_SystemUpTimeErrorRetryNumber = m_INIFile[c_SystemUpTimeErrorRetryNumber].GetIntSingleValue(m_SystemUpTimeErrorRetryNumber);

            m_SystemUpTimeErrorIntervalMilliseconds = m_INIFile[c_SystemUpTimeErrorIntervalMilliseconds].GetIntSingleValue(m_SystemUpTimeErrorIntervalMilliseconds);

            m_DefaultMutexSleepIntervalMilliSeconds = m_INIFile[c_DefaultMutexSleepIntervalMilliSeconds].GetIntSingleValue(m_DefaultMutexSleepIntervalMilliSeconds);

            m_UTCDateTimeEffectTime = m_INIFile[c_UTCDateTimeEffectTime].GetStringSingleValue(m_UTCDateTimeEffectTime);

            m_UTCDateTimeTimeZoneMinutes = m_INIFile[c_UTCDateTimeTimeZoneMinutes].GetIntSingleValue(m_UTCDateTimeTimeZoneMinutes);

            m_AcceptUnconfirmedRemoteCertificate = m_INIFile[c_AcceptUnconfirmedRemoteCertificate].GetBoolSingleValue(m_AcceptUnconfirmedRemoteCertificate);

            // An empty Params list keeps the default FQDN array. Otherwise a new array of the same
            // length is filled by passing each listed entry through
            // IPEnvironments.GetIPAddr4Access, in order.
            if (m_INIFile[c_INIHttpFQDNs].Params.Length != 0)
            {
                m_INIHttpFQDNs = new string[m_INIFile[c_INIHttpFQDNs].Params.Length];
                for (int i = 0; i < m_INIFile[c_INIHttpFQDNs].Params.Length; i++)
                    m_INIHttpFQDNs[i] = IPEnvironments.GetIPAddr4Access(m_INIFile[c_INIHttpFQDNs].Params[i]);
            }

            m_INIHttpPort = m_INIFile[c_INIHttpPort].GetIntSingleValue(m_INIHttpPort);

            m_INIHttpSiteName = m_INIFile[c_INIHttpSiteName].GetStringSingleValue(m_INIHttpSiteName);

            m_INIHttpTimeoutMilliseconds_Ping = m_INIFile[c_INIHttpTimeoutMilliseconds_Ping].GetIntSingleValue(m_INIHttpTimeoutMilliseconds_Ping);

            m_INIHttpTimeoutMilliseconds_Http = m_INIFile[c_INIHttpTimeoutMilliseconds_Http].GetIntSingleValue(m_INIHttpTimeoutMilliseconds_Http);

            m_INIHttpRetryCount = m_INIFile[c_INIHttpRetryCount].GetIntSingleValue(m_INIHttpRetryCount);

            m_INIHttpRetryIntervalMilliseconds = m_INIFile[c_INIHttpRetryIntervalMilliseconds].GetIntSingleValue(m_INIHttpRetryIntervalMilliseconds);

            m_EMailAddrErrorChars = m_INIFile[c_EMailAddrErrorChars].GetStringSingleValue(m_EMailAddrErrorChars);

            m_EMailAddrMaxLength = m_INIFile[c_EMailAddrMaxLength].GetIntSingleValue(m_EMailAddrMaxLength);

            // For SystemOwnerCDs and ExceptIPAddrs, the Params array is taken as returned when
            // non-empty; an empty list keeps the defaults.
            if (m_INIFile[c_SystemOwnerCDs].Params.Length != 0)
                m_SystemOwnerCDs = m_INIFile[c_SystemOwnerCDs].Params;

            if (m_INIFile[c_ExceptIPAddrs].Params.Length != 0)
                m_ExceptIPAddrs = m_INIFile[c_ExceptIPAddrs].Params;

            m_ExceptIPClassD = m_INIFile[c_ExceptIPClassD].GetBoolSingleValue(m_ExceptIPClassD);

            m_ExceptIPClassE = m_INIFile[c_ExceptIPClassE].GetBoolSingleValue(m_ExceptIPClassE);

            // Direct field assignments above raise no flags, and ClearUpdate resets the flags it
            // lists, so a freshly loaded instance has nothing pending from this load.
            ClearUpdate();
        }


        /// <summary>
        /// レジストリの読み込み
        /// </summary>
        private void doLoadRegistry()
        {
            // Opened with RegTypeCode.Machine and BridgeSystemCD, and disposed when the block
            // ends. Only the settings assigned inside this block come from the registry; all
            // others keep their doLoadDefault values.
            using (RegReader reg = new RegReader(RegBase.RegTypeCode.Machine, BRGEnvironments.BridgeSystemCD))
            {
                // Unlike doLoadINIFile, values go through the properties. Each registry value
                // differing from its default raises that setting's flag and is written by the Save
                // that follows in the constructor; values equal to the default stay unflagged.
                this.LogWriteLevel = (BRGEnvironments.LogWriteLevelCode)reg.GetInt(c_LogWriteLevel, (int)m_LogWriteLevel);

                this.ComputerNameType = (BRGEnvironments.ComputerNameTypeCode)reg.GetInt(c_ComputerNameType, (int)m_ComputerNameType);

                // The fallback is the empty default, so only a non-empty registry name differs, is
                // flagged and gets stored.
                this.ComputerName = reg.GetString(c_ComputerName, m_ComputerName);

                this.DefaultServiceSleepIntervalMilliSeconds = reg.GetInt(c_DefaultServiceSleepIntervalMilliSeconds, m_DefaultServiceSleepIntervalMilliSeconds);

                this.DefaultServiceStartWaitSeconds = reg.GetInt(c_DefaultServiceStartWaitSeconds, m_DefaultServiceStartWaitSeconds);

                this.DefaultServiceAliveIntervalMinutes = reg.GetInt(c_DefaultServiceAliveIntervalMinutes, m_DefaultServiceAliveIntervalMinutes);

                this.DefaultMutexSleepIntervalMilliSeconds = reg.GetInt(c_DefaultMutexSleepIntervalMilliSeconds, m_DefaultMutexSleepIntervalMilliSeconds);

                this.UTCDateTimeEffectTime = reg.GetString(c_UTCDateTimeEffectTime, m_UTCDateTimeEffectTime);

                this.AcceptUnconfirmedRemoteCertificate = reg.GetBool(c_AcceptUnconfirmedRemoteCertificate, m_AcceptUnconfirmedRemoteCertificate);
            }
        }

        #region プロパティ


        /// <summary>
        /// システムのログフォルダの物理パス
        /// </summary>
        public string LogFolderPath
        {
            // Setters in this region share one pattern: assigning an equal value does nothing, so
            // reassigning the current value never marks a setting for Save. Strings compare with
            // !=, which is ordinal and case-sensitive, so a change of letter case alone counts as
            // a change.
            set
            {
                if (m_LogFolderPath != value)
                {
                    m_LogFolderPath = value;
                    m_UpdatedLogFolderPath = true;
                }
            }
            get { return m_LogFolderPath; }
        }


        /// <summary>
        /// システムのアクセスログフォルダの物理パス
        /// </summary>
        public string AccessLogFolderPath
        {
            set
            {
                if (m_AccessLogFolderPath != value)
                {
                    m_AccessLogFolderPath = value;
                    m_UpdatedAccessLogFolderPath = true;
                }
            }
            get { return m_AccessLogFolderPath; }
        }


        /// <summary>
        /// システムのテンポラリフォルダの物理パス
        /// </summary>
        public string TempFolderPath
        {
            set
            {
                if (m_TempFolderPath != value)
                {
                    m_TempFolderPath = value;
                    m_UpdatedTempFolderPath = true;
                }
            }
            get { return m_TempFolderPath; }
        }


        /// <summary>
        /// ログ書き込みレベル
        /// </summary>
        public BRGEnvironments.LogWriteLevelCode LogWriteLevel
        {
            set
            {
                // Enum values compare by their underlying number, so assigning an undefined number
                // cast to the enum still counts as a change.
                if (m_LogWriteLevel!=value)
                {
                    m_LogWriteLevel = value;
                    m_UpdatedLogWriteLevel = true;
                }
            }
            get { return m_LogWriteLevel; }
        }


        /// <summary>
        /// コンピュータ名をシステムで指定する場合の方法。
        /// </summary>
        public BRGEnvironments.ComputerNameTypeCode ComputerNameType
        {
            // Changing this also changes what ComputerName returns whenever no explicit name is
            // stored.
            set
            {
                if (m_ComputerNameType != value)
                {
                    m_ComputerNameType = value;
                    m_UpdatedComputerNameType = true;
                }
            }
            get { return m_ComputerNameType; }
        }

        /// <summary>
        /// コンピュータ名。
        /// </summary>
        public string ComputerName
        {
            set
            {
                if (m_ComputerName != value)
                {
                    m_ComputerName = value;
                    m_UpdatedComputerName = true;
                }
            }
            // An empty stored name is resolved on every read through
            // BRGEnvironments.GetComputerName with the current ComputerNameType. The setter
            // compares with the stored field, not with this result, so assigning the resolved name
            // stores it explicitly and raises the flag.
            get 
            {
                // 保存されている名前が長さ0文字の場合は
                // 指定の方法で取得したコンピュータ名を返す
                if (m_ComputerName.Length == 0)
                    return BRGEnvironments.GetComputerName(m_ComputerNameType);
                else
                    return m_ComputerName; 
            }
        }


        /// <summary>
        /// 共通で使うスリープ時間（サービスのスリープで使います）
        /// </summary>
        public int DefaultServiceSleepIntervalMilliSeconds
        {
            set
            {
                if (m_DefaultServiceSleepIntervalMilliSeconds != value)
                {
                    m_DefaultServiceSleepIntervalMilliSeconds = value;
                    m_UpdatedDefaultServiceSleepIntervalMilliSeconds = true;
                }
            }
            get
            { 
                return m_DefaultServiceSleepIntervalMilliSeconds; 
            }
        }

        /// <summary>
        /// サービス起動待ちの秒数
        /// </summary>
        public int DefaultServiceStartWaitSeconds
        {
            set
            {
                if (m_DefaultServiceStartWaitSeconds != value)
                {
                    m_DefaultServiceStartWaitSeconds = value;
                    m_UpdatedDefaultServiceStartWaitSeconds = true;
                }
            }
            get { return m_DefaultServiceStartWaitSeconds; }
        }

        /// <summary>
        /// 共通で使うサービス生存確認時間
        /// </summary>
        public int DefaultServiceAliveIntervalMinutes
        {
            set
            {
                if (m_DefaultServiceAliveIntervalMinutes != value)
                {
                    m_DefaultServiceAliveIntervalMinutes = value;
                    m_UpdatedDefaultServiceAliveIntervalMinutes = true;
                }
            }
            get { return m_DefaultServiceAliveIntervalMinutes; }
        }

        /// <summary>
        /// GetNTServiceを呼び出した時の最大リトライ回数
        /// </summary>
        public int GetNTServiceMaximumRetryCount
        {
            set
            {
                if (m_GetNTServiceMaximumRetryCount != value)
                {
                    m_GetNTServiceMaximumRetryCount = value;
                    m_UpdatedGetNTServiceMaximumRetryCount = true;
                }
            }
            get { return m_GetNTServiceMaximumRetryCount; }

        }

        /// <summary>
        /// GetNTServiceを呼び出した時のリトライ間隔
        /// </summary>
        public int GetNTServiceRetryIntervalMilliseconds
        {
            set
            {
                if (m_GetNTServiceRetryIntervalMilliseconds != value)
                {
                    m_GetNTServiceRetryIntervalMilliseconds = value;
                    m_UpdatedGetNTServiceRetryIntervalMilliseconds = true;
                }
            }
            get { return m_GetNTServiceRetryIntervalMilliseconds; }

        }


        /// <summary>
        /// FileControlのWaitMutexを呼び出した時のリトライ間隔
        /// </summary>
        public int DefaultMutexSleepIntervalMilliSeconds
        {
            set
            {
                // This setting is only stored; the constructor's own mutex wait uses the constant,
                // not this value.
                if (m_DefaultMutexSleepIntervalMilliSeconds != value)
                {
                    m_DefaultMutexSleepIntervalMilliSeconds = value;
                    m_UpdatedDefaultMutexSleepIntervalMilliSeconds = true;
                }
            }
            get { return m_DefaultMutexSleepIntervalMilliSeconds; }
        }


        /// <summary>
        /// 将来日時
        /// </summary>
        public string UTCDateTimeEffectTime
        {
            set
            {
                if (m_UTCDateTimeEffectTime != value)
                {
                    m_UTCDateTimeEffectTime = value;
                    m_UpdatedUTCDateTimeEffectTime = true;
                }
            }
            get { return m_UTCDateTimeEffectTime; }
        }

        /// <summary>
        /// 協定世界時からオフセットされた（分）を取得、設定します。
        /// 日本時間はプラス９hour
        /// </summary>
        public int UTCDateTimeTimeZoneMinutes
        {
            // After a Save that writes it, later constructions read this value from the file
            // instead of computing the local offset.
            set
            {
                if (m_UTCDateTimeTimeZoneMinutes != value)
                {
                    m_UTCDateTimeTimeZoneMinutes = value;
                    m_UpdatedUTCDateTimeTimeZoneMinutes = true;
                }
            }
            get { return m_UTCDateTimeTimeZoneMinutes; }
        }

        /// <summary>
        /// 信頼されていないセキュリティ・チャネルを使用して通信する場合にリモートサーバーの証明書を受け入れる場合は
        /// Trueを設定します。
        /// False by default: a UCS server whose certificate cannot be verified needs True here.
        /// </summary>
        public bool AcceptUnconfirmedRemoteCertificate
        {
            // The registry supplies this value only when the file is first created; afterwards
            // only the file and this setter change it.
            set
            {
                if (m_AcceptUnconfirmedRemoteCertificate != value)
                {
                    m_AcceptUnconfirmedRemoteCertificate = value;
                    m_UpdatedAcceptUnconfirmedRemoteCertificate = true;
                }
            }
            get { return m_AcceptUnconfirmedRemoteCertificate; }
        }



        /// <summary>
        /// システム稼働時間の取得失敗時のリトライ回数
        /// </summary>
        public int SystemUpTimeErrorRetryNumber
        {
            set
            {
                if (m_SystemUpTimeErrorRetryNumber != value)
                {
                    m_SystemUpTimeErrorRetryNumber = value;
                    m_UpdatedSystemUpTimeErrorRetryNumber = true;
                }
            }
            get { return m_SystemUpTimeErrorRetryNumber; }
        }
        /// <summary>
        /// システム稼働時間の取得失敗時の再取得時の再取得時間（ミリ秒）
        /// </summary>
        public int SystemUpTimeErrorIntervalMilliseconds
        {
            // Saved when its flag is raised.
            set
            {
                if (m_SystemUpTimeErrorIntervalMilliseconds != value)
                {
                    m_SystemUpTimeErrorIntervalMilliseconds = value;
                    m_UpdatedSystemUpTimeErrorIntervalMilliseconds = true;
                }
            }
            get { return m_SystemUpTimeErrorIntervalMilliseconds; }
        }

        /// <summary>
        /// HTTPサーバのFQDN
        /// </summary>
        public string[] INIHttpFQDNs
        {
            set
            {
                // Arrays go through CheckMethod.CompareStrings rather than !=, which for arrays
                // compares references only. This call passes an extra true that the SystemOwnerCDs
                // and ExceptIPAddrs setters do not.
                if (!CheckMethod.CompareStrings(m_INIHttpFQDNs, value, true))
                {
                    // The caller's array reference is stored; later edits to its elements raise no
                    // flag, so Save does not know about them.
                    m_INIHttpFQDNs = value;
                    m_UpdatedINIHttpFQDNs = true;
                }
            }
            // Returns the stored array itself, so element edits made through it change this
            // setting without raising its flag.
            get { return m_INIHttpFQDNs; }
        }
        /// <summary>
        /// INIファイルのHTTPサーバのポート
        /// </summary>
        public int INIHttpPort
        {
            // Stored as an integer single value; no range check is made here.
            set
            {
                if (m_INIHttpPort != value)
                {
                    m_INIHttpPort = value;
                    m_UpdatedINIHttpPort = true;
                }
            }
            get { return m_INIHttpPort; }
        }
        /// <summary>
        /// INIファイルのHTTPサーバのサイト名
        /// </summary>
        public string INIHttpSiteName
        {
            set
            {
                if (m_INIHttpSiteName != value)
                {
                    m_INIHttpSiteName = value;
                    m_UpdatedINIHttpSiteName = true;
                }
            }
            get { return m_INIHttpSiteName; }
        }
        /// <summary>
        /// INIファイルのHTTPサーバのPingタイムアウト（ミリ秒）
        /// </summary>
        public int INIHttpTimeoutMilliseconds_Ping
        {
            set
            {
                if (m_INIHttpTimeoutMilliseconds_Ping != value)
                {
                    m_INIHttpTimeoutMilliseconds_Ping = value;
                    m_UpdatedINIHttpTimeoutMilliseconds_Ping = true;
                }
            }
            get { return m_INIHttpTimeoutMilliseconds_Ping; }
        }
        /// <summary>
        /// INIファイルのHTTPサーバのHTTPタイムアウト（ミリ秒）
        /// </summary>
        public int INIHttpTimeoutMilliseconds_Http
        {
            set
            {
                if (m_INIHttpTimeoutMilliseconds_Http != value)
                {
                    m_INIHttpTimeoutMilliseconds_Http = value;
                    m_UpdatedINIHttpTimeoutMilliseconds_Http = true;
                }
            }
            get { return m_INIHttpTimeoutMilliseconds_Http; }
        }
        /// <summary>
        /// HTTP通信のリトライ回数
        /// </summary>
        public int INIHttpRetryCount
        {
            set
            {
                if (m_INIHttpRetryCount != value)
                {
                    m_INIHttpRetryCount = value;
                    m_UpdatedINIHttpRetryCount = true;
                }
            }
            get { return m_INIHttpRetryCount; }
        }
        /// <summary>
        /// HTTP通信のリトライ間隔（ミリ秒）
        /// </summary>
        public int INIHttpRetryIntervalMilliseconds
        {
            set
            {
                if (m_INIHttpRetryIntervalMilliseconds != value)
                {
                    m_INIHttpRetryIntervalMilliseconds = value;
                    m_UpdatedINIHttpRetryIntervalMilliseconds = true;
                }
            }
            get { return m_INIHttpRetryIntervalMilliseconds; }
        }

        /// <summary>
        /// メールアドレスでエラーとなる文字を並べた文字列です
        /// </summary>
        public string EMailAddrErrorChars
        {
            // Compared and saved as one whole string, so reordering the characters counts as a
            // change.
            set
            {
                if (m_EMailAddrErrorChars != value)
                {
                    m_EMailAddrErrorChars = value;
                    m_UpdatedEMailAddrErrorChars = true;
                }
            }
            get { return m_EMailAddrErrorChars; }
        }
        /// <summary>
        /// メールアドレスの最大長
        /// </summary>
        public int EMailAddrMaxLength
        {
            // Stored as an integer single value; no range check is made here.
            set
            {
                if (m_EMailAddrMaxLength != value)
                {
                    m_EMailAddrMaxLength = value;
                    m_UpdatedEMailAddrMaxLength = true;
                }
            }
            get { return m_EMailAddrMaxLength; }
        }

        
        /// <summary>
        /// システムオーナーコードの配列
        /// </summary>
        public string[] SystemOwnerCDs
        {
            set
            {
                // Same array comparison as INIHttpFQDNs, but without the extra argument.
                if (!CheckMethod.CompareStrings(m_SystemOwnerCDs, value))
                {
                    m_SystemOwnerCDs = value;
                    m_UpdatedSystemOwnerCDs = true;
                }
            }
            get { return m_SystemOwnerCDs; }
        }

        /// <summary>
        /// デフォルトのシステムオーナーコードの配列
        /// </summary>
        public static string[] DefaultSystemOwnerCDs
        {
            // Each read returns a new two-element array, so changing one result affects neither
            // another read nor the default held by an instance.
            get { return new string[] { BRGEnvironments.BridgeSystemCD, BRGEnvironments.UCSSystemCD }; }
        }
        /// <summary>
        /// IPアドレスフィルタ機能で除外するIPアドレスを指定します。
        /// 除外の対象IPアドレスをカンマ区切りで「IPアドレス,ネットワークプレフィックス長」の形式で指定します。
        /// Path.PathSeparatorで区切る事もできます。
        /// 標準は0.0.0.0,8、127.0.0.0,8、169.254.0.0,16
        /// </summary>
        public string[] ExceptIPAddrs
        {
            set
            {
                // Entries are kept as plain strings; nothing here parses the address or prefix
                // length or checks the format.
                if (!CheckMethod.CompareStrings(m_ExceptIPAddrs, value))
                {
                    m_ExceptIPAddrs = value;
                    m_UpdatedExceptIPAddrs = true;
                }
            }
            get { return m_ExceptIPAddrs; }
        }
        /// <summary>
        /// IPアドレスフィルタ機能で、IPv4のクラスDのIPアドレスを除外するかどうかを設定します
        /// True:クラスD(224.0.0.0/4)のIPアドレスを除外
        /// False：クラスDのパス制御をしない。もし、指定されたIPマスクが対象になっていなければ、
        ///        5:Forbiddenになってしまうので注意
        /// </summary>
        public bool ExceptIPClassD
        {
            set
            {
                // The setter only records the choice; it is stored as a boolean single value when
                // flagged.
                if (m_ExceptIPClassD != value)
                {
                    m_ExceptIPClassD = value;
                    m_UpdatedExceptIPClassD = true;
                }
            }
            get { return m_ExceptIPClassD; }
        }
        /// <summary>
        /// IPアドレスフィルタ機能で、IPv4のクラスEの除外するかどうかを設定します。
        /// True:クラスE(240.0.0.0/4)のIPアドレスを除外
        /// False：クラスEのパス制御をしない。もし、指定されたIPマスクが対象になっていなければ、
        ///        5:Forbiddenになってしまうので注意
        /// </summary>
        public bool ExceptIPClassE
        {
            set
            {
                // Same pattern as ExceptIPClassD.
                if (m_ExceptIPClassE != value)
                {
                    m_ExceptIPClassE = value;
                    m_UpdatedExceptIPClassE = true;
                }
            }
            get { return m_ExceptIPClassE; }
        }


        #endregion

        /// <summary>
        /// プロパティの更新クリア
        /// </summary>
        private void ClearUpdate()
        {
            // Runs after doLoadINIFile and at the end of Save, so each Save writes only settings
            // changed since the previous load or save.
            m_UpdatedLogFolderPath = false;
            m_UpdatedAccessLogFolderPath = false;
            m_UpdatedTempFolderPath = false;
            m_UpdatedLogWriteLevel = false;
            m_UpdatedComputerNameType = false;
            m_UpdatedComputerName = false;
            m_UpdatedDefaultServiceSleepIntervalMilliSeconds = false;
            m_UpdatedDefaultServiceStartWaitSeconds = false;
            m_UpdatedDefaultServiceAliveIntervalMinutes = false;
            m_UpdatedGetNTServiceMaximumRetryCount = false;
            m_UpdatedGetNTServiceRetryIntervalMilliseconds = false;
            m_UpdatedSystemUpTimeErrorRetryNumber = false;

            m_UpdatedDefaultMutexSleepIntervalMilliSeconds = false;

            m_UpdatedUTCDateTimeEffectTime = false;
            m_UpdatedUTCDateTimeTimeZoneMinutes = false;

            m_UpdatedAcceptUnconfirmedRemoteCertificate = false;

            m_UpdatedINIHttpFQDNs = false;
            m_UpdatedINIHttpPort = false;
            m_UpdatedINIHttpSiteName = false;
            m_UpdatedINIHttpTimeoutMilliseconds_Ping = false;
            m_UpdatedINIHttpTimeoutMilliseconds_Http = false;
            m_UpdatedINIHttpRetryCount = false;
            m_UpdatedINIHttpRetryIntervalMilliseconds = false;

            m_UpdatedEMailAddrErrorChars = false;
            m_UpdatedEMailAddrMaxLength = false;

            m_UpdatedSystemOwnerCDs = false;

            m_UpdatedExceptIPAddrs = false;
            m_UpdatedExceptIPClassD = false;
            m_UpdatedExceptIPClassE = false;

        }

        /// <summary>
        /// 更新内容を反映します。（レジストリ情報とORA接続先情報は除く）
        /// </summary>
        public void Save()
        {
            // Each flagged setting is copied into its INI entry; unflagged entries keep whatever
            // m_INIFile already held.
            if (m_UpdatedLogFolderPath) m_INIFile[c_LogFolderPath].SetStringSingleValue(m_LogFolderPath);
            if (m_UpdatedAccessLogFolderPath) m_INIFile[c_AccessLogFolderPath].SetStringSingleValue(m_AccessLogFolderPath);
            if (m_UpdatedTempFolderPath) m_INIFile[c_TempFolderPath].SetStringSingleValue(m_TempFolderPath);
            if (m_UpdatedLogWriteLevel) m_INIFile[c_LogWriteLevel].SetIntSingleValue((int)m_LogWriteLevel);
            if (m_UpdatedComputerNameType) m_INIFile[c_ComputerNameType].SetIntSingleValue((int)m_ComputerNameType);
            if (m_UpdatedComputerName) m_INIFile[c_ComputerName].SetStringSingleValue(m_ComputerName);
            if (m_UpdatedDefaultServiceSleepIntervalMilliSeconds) m_INIFile[c_DefaultServiceSleepIntervalMilliSeconds].SetIntSingleValue(m_DefaultServiceSleepIntervalMilliSeconds);
            if (m_UpdatedDefaultServiceStartWaitSeconds) m_INIFile[c_DefaultServiceStartWaitSeconds].SetIntSingleValue(m_DefaultServiceStartWaitSeconds);
            if (m_UpdatedDefaultServiceAliveIntervalMinutes) m_INIFile[c_DefaultServiceAliveIntervalMinutes].SetIntSingleValue(m_DefaultServiceAliveIntervalMinutes);
            if (m_UpdatedGetNTServiceMaximumRetryCount) m_INIFile[c_GetNTServiceMaximumRetryCount].SetIntSingleValue(m_GetNTServiceMaximumRetryCount);
            if (m_UpdatedGetNTServiceRetryIntervalMilliseconds) m_INIFile[c_GetNTServiceRetryIntervalMilliseconds].SetIntSingleValue(m_GetNTServiceRetryIntervalMilliseconds);
            if (m_UpdatedSystemUpTimeErrorRetryNumber) m_INIFile[c_SystemUpTimeErrorRetryNumber].SetIntSingleValue(m_SystemUpTimeErrorRetryNumber);
            if (m_UpdatedSystemUpTimeErrorIntervalMilliseconds) m_INIFile[c_SystemUpTimeErrorIntervalMilliseconds].SetIntSingleValue(m_SystemUpTimeErrorIntervalMilliseconds);

            if (m_UpdatedDefaultMutexSleepIntervalMilliSeconds) m_INIFile[c_DefaultMutexSleepIntervalMilliSeconds].SetIntSingleValue(m_DefaultMutexSleepIntervalMilliSeconds);

            if (m_UpdatedUTCDateTimeEffectTime) m_INIFile[c_UTCDateTimeEffectTime].SetStringSingleValue(m_UTCDateTimeEffectTime);
            if (m_UpdatedUTCDateTimeTimeZoneMinutes) m_INIFile[c_UTCDateTimeTimeZoneMinutes].SetIntSingleValue(m_UTCDateTimeTimeZoneMinutes);

            if (m_UpdatedAcceptUnconfirmedRemoteCertificate) m_INIFile[c_AcceptUnconfirmedRemoteCertificate].SetBoolSingleValue(m_AcceptUnconfirmedRemoteCertificate);
            
            // Array settings replace the entry's whole Params list rather than setting a single
            // value.
            if (m_UpdatedINIHttpFQDNs) m_INIFile[c_INIHttpFQDNs].Params = m_INIHttpFQDNs;
            if (m_UpdatedINIHttpPort) m_INIFile[c_INIHttpPort].SetIntSingleValue(m_INIHttpPort);
            if (m_UpdatedINIHttpSiteName) m_INIFile[c_INIHttpSiteName].SetStringSingleValue(m_INIHttpSiteName);
            if (m_UpdatedINIHttpTimeoutMilliseconds_Ping) m_INIFile[c_INIHttpTimeoutMilliseconds_Ping].SetIntSingleValue(m_INIHttpTimeoutMilliseconds_Ping);
            if (m_UpdatedINIHttpTimeoutMilliseconds_Http) m_INIFile[c_INIHttpTimeoutMilliseconds_Http].SetIntSingleValue(m_INIHttpTimeoutMilliseconds_Http);
            if (m_UpdatedINIHttpRetryCount) m_INIFile[c_INIHttpRetryCount].SetIntSingleValue(m_INIHttpRetryCount);
            if (m_UpdatedINIHttpRetryIntervalMilliseconds) m_INIFile[c_INIHttpRetryIntervalMilliseconds].SetIntSingleValue(m_INIHttpRetryIntervalMilliseconds);

            if (m_UpdatedEMailAddrErrorChars) m_INIFile[c_EMailAddrErrorChars].SetStringSingleValue(m_EMailAddrErrorChars);
            if (m_UpdatedEMailAddrMaxLength) m_INIFile[c_EMailAddrMaxLength].SetIntSingleValue(m_EMailAddrMaxLength);

            if (m_UpdatedSystemOwnerCDs) m_INIFile[c_SystemOwnerCDs].Params = m_SystemOwnerCDs;

            // These three read through their properties, whose getters return the same fields.
            if (m_UpdatedExceptIPAddrs) m_INIFile[c_ExceptIPAddrs].Params = ExceptIPAddrs;
            if (m_UpdatedExceptIPClassD) m_INIFile[c_ExceptIPClassD].SetBoolSingleValue(ExceptIPClassD);
            if (m_UpdatedExceptIPClassE) m_INIFile[c_ExceptIPClassE].SetBoolSingleValue(ExceptIPClassE);


            // Creates the folder first, because it may not exist yet when the constructor builds
            // the file for the first time.
            FileControl.CreateFolder(m_FolderPath);

            // Hands all collected entries to INIFile.Save together with BridgeSystemCD.
            m_INIFile.Save(BRGEnvironments.BridgeSystemCD);

            // Flags are cleared only after both calls return; if either throws, the flags stay
            // raised and a later Save writes the same changes again.
            ClearUpdate();
        }
    }
}
