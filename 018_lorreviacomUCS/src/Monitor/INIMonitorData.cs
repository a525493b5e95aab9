/*
 * Keeps one shared instance holding the monitor settings from UCSMonitorData.ini: an OS version
 * pattern, UTF-8 byte limits and overflow strings for event logs, text logs and mail subject and
 * body, and save retry values. INIInstance creates the instance under a WaitMutex, and the private
 * constructor loads every key into fields. Setters raise a per-field flag only on a real change.
 * Save copies flagged fields into the INIFile, saves it with UCSEnvironments.SystemCD and clears
 * the flags. Refresh reloads everything when m_INIFile.Refresh() returns true, and OSVersion fills
 * in the pattern once and caches the result.
 */
#region Using
using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
#endregion
namespace lorrevia.com.UCS.Monitor
{
    /// <summary>
    /// iniファイル管理
    /// </summary>
    public class INIMonitorData
    {

        #region "変数（非公開）"

        /// <summary>唯一のインスタンス</summary>
        static INIMonitorData s_INIMonitorData;

        #region 参照、更新

        /// <summary>ファイル名</summary>
        public const string c_FileName = "UCSMonitorData.ini";

        /// <summary>iniファイル</summary>
        INIFile m_INIFile;
        #endregion

        #region OSバージョン取得パターン

        /// <summary>OSバージョン取得パターン</summary>
        private const string c_OSVersionPattern = "OSVersionPattern";
        /// <summary>OSバージョン取得パターン</summary>
        private string m_OSVersionPattern;
        /// <summary>OSVersionPattern を変更した事を表す</summary>
        bool m_UpdatedOSVersionPattern;
        /// <summary>OSバージョン</summary>
        private string m_OSVersion;
        #endregion

        /// <summary>イベントログ「文字列の最大長(UTF8バイト)」</summary>
        private const string c_MaximumByteLengthInUTF8_EventLog = "MaximumByteLengthInUTF8_EventLog";
        /// <summary>イベントログ「文字列の最大長(UTF8バイト)」</summary>
        private int m_MaximumByteLengthInUTF8_EventLog;
        /// <summary>MaximumByteLengthInUTF8_EventLog を変更した事を表す</summary>
        bool m_UpdatedMaximumByteLengthInUTF8_EventLog;

        /// <summary>イベントログ「省略文字列」</summary>
        private const string c_OverflowString_EventLog = "OverflowString_EventLog";
        /// <summary>イベントログ「省略文字列」</summary>
        private string m_OverflowString_EventLog;
        /// <summary>OverflowString_EventLog を変更した事を表す</summary>
        bool m_UpdatedOverflowString_EventLog;

        /// <summary>テキストログ「文字列の最大長(UTF8バイト)」</summary>
        private const string c_MaximumByteLengthInUTF8_TextLog = "MaximumByteLengthInUTF8_TextLog";
        /// <summary>テキストログ「文字列の最大長(UTF8バイト)」</summary>
        private int m_MaximumByteLengthInUTF8_TextLog;
        /// <summary>MaximumByteLengthInUTF8_TextLog を変更した事を表す</summary>
        bool m_UpdatedMaximumByteLengthInUTF8_TextLog;

        /// <summary>テキストログ「省略文字列」</summary>
        private const string c_OverflowString_TextLog = "OverflowString_TextLog";
        /// <summary>テキストログ「省略文字列」</summary>
        private string m_OverflowString_TextLog;
        /// <summary>OverflowString_TextLog を変更した事を表す</summary>
        bool m_UpdatedOverflowString_TextLog;

        /// <summary>メール[件名]「文字列の最大長(UTF8バイト)」</summary>
        private const string c_MaximumByteLengthInUTF8_Message_Subject = "MaximumByteLengthInUTF8_Message_Subject";
        /// <summary>メール[件名]「文字列の最大長(UTF8バイト)」</summary>
        private int m_MaximumByteLengthInUTF8_Message_Subject;
        /// <summary>MaximumByteLengthInUTF8_Message_Subject を変更した事を表す</summary>
        bool m_UpdatedMaximumByteLengthInUTF8_Message_Subject;
        /// <summary>メール[件名]「省略文字列」</summary>
        private const string c_OverflowString_Message_Subject = "OverflowString_Message_Subject";
        /// <summary>メール[件名]「省略文字列」</summary>
        private string m_OverflowString_Message_Subject;
        /// <summary>OverflowString_Message_Subject を変更した事を表す</summary>
        bool m_UpdatedOverflowString_Message_Subject;
        /// <summary>メール[本文]「文字列の最大長(UTF8バイト)」</summary>
        private const string c_MaximumByteLengthInUTF8_Message_Body = "MaximumByteLengthInUTF8_Message_Body";
        /// <summary>メール[本文]「文字列の最大長(UTF8バイト)」</summary>
        private int m_MaximumByteLengthInUTF8_Message_Body;
        /// <summary>MaximumByteLengthInUTF8_Message_Body を変更した事を表す</summary>
        bool m_UpdatedMaximumByteLengthInUTF8_Message_Body;
        /// <summary>メール[本文]「省略文字列」</summary>
        private const string c_OverflowString_Message_Body = "OverflowString_Message_Body";
        /// <summary>メール[本文]「省略文字列」</summary>
        private string m_OverflowString_Message_Body;
        /// <summary>OverflowString_Message_Body を変更した事を表す</summary>
        bool m_UpdatedOverflowString_Message_Body;

        /// <summary>リトライ回数</summary>
        private const string c_SaveRetryCount = "SaveRetryCount";
        /// <summary>リトライ回数</summary>
        private int m_SaveRetryCount;
        /// <summary>SaveRetryCount を変更した事を表す</summary>
        bool m_UpdatedSaveRetryCount;

        /// <summary>リトライ中のスリープ時間（ミリ秒）</summary>
        private const string c_SaveRetryIntervalMilliseconds = "SaveRetryIntervalMilliseconds";
        /// <summary>リトライ中のスリープ時間（ミリ秒）</summary>
        private int m_SaveRetryIntervalMilliseconds;
        /// <summary>SaveRetryIntervalMilliseconds を変更した事を表す</summary>
        bool m_UpdatedSaveRetryIntervalMilliseconds;


        #endregion

        #region プロパティ（公開）

        /// <summary>
        /// INIMonitorDataの唯一のインスタンス（get）
        /// </summary>
        public static INIMonitorData INIInstance
        {
            get
            {
                // First check without the mutex, so calls made after creation return at once
                // without waiting.
                if (s_INIMonitorData == null)
                {
                    // The named WaitMutex with MutexRangeCode.Process is held for the using block,
                    // and creation happens only inside it.
                    using (new WaitMutex("lorrevia.com.UCS.Monitor.INIMonitorData", WaitMutex.MutexRangeCode.Process))
                    {
                        // Checked again inside the block because another caller may have created
                        // the instance while this one waited. A second construction would load the
                        // file again and replace the shared object.
                        if (s_INIMonitorData == null)
                        {
                            // The private constructor opens the file and runs doLoad before the
                            // field is assigned.
                            s_INIMonitorData = new INIMonitorData();
                        }
                    }
                }

                return s_INIMonitorData;
            }
        }
        /// <summary>iniファイルを取得する(read only)</summary>
        public INIFile INIFile
        {
            // The same INIFile object that doLoad, Refresh and Save use.
            get { return m_INIFile; }
        }

        #region OSバージョン取得パターン

        /// <summary>
        /// OSバージョン取得パターンを参照、設定する
        /// </summary>
        public string OSVersionPattern
        {
            get { return m_OSVersionPattern; }
            set
            {
                // != on strings compares contents, so assigning an equal string raises no flag.
                // Assigning null over a loaded string counts as a change.
                if (m_OSVersionPattern != value)
                {
                    m_UpdatedOSVersionPattern = true;
                    m_OSVersionPattern = value;
                }
            }
        }

        /// <summary>
        /// OSバージョンを参照(read only)
        /// </summary>
        public string OSVersion
        {
            get
            {
                // Built once and cached. Nothing else assigns m_OSVersion, so later changes to
                // OSVersionPattern, or a Refresh, leave this value as it was.
                if (this.m_OSVersion == null)
                {
                    WindowsOSVersion cWindowsOSVersion = new WindowsOSVersion();
                    // Maps each placeholder token to a WindowsOSVersion property. The trailing %
                    // in each token keeps shorter ones from matching inside longer ones; for
                    // example, %p% does not occur in %pss%.
                    Dictionary<string, string> cDictionaryStringReplace = new Dictionary<string, string>();
                    cDictionaryStringReplace.Add("%p%", cWindowsOSVersion.ProductName);                   // Optiongは(32ビット又は64ビット)が付く
                    cDictionaryStringReplace.Add("%s%", cWindowsOSVersion.CSDVersion);                    // Optiongは(Service Pack 1)のような文字列になる
                    cDictionaryStringReplace.Add("%ss%", cWindowsOSVersion.CSDVersion_Short);             // Optiongは(SP1)
                    cDictionaryStringReplace.Add("%v%", cWindowsOSVersion.CurrentVersion);                // Optiongは6.1
                    cDictionaryStringReplace.Add("%b%", cWindowsOSVersion.CurrentBuild);                 // バージョン1.2以上は9601のような文字、それ以下は整数
                    cDictionaryStringReplace.Add("%ps%", cWindowsOSVersion.ProductName_CSDVersdion);      // ProductName + CSDVersdion  (32ビット又は64ビット)
                    cDictionaryStringReplace.Add("%pss%", cWindowsOSVersion.ProductName_CSDVersdion_Short); // ProductName + CSDVersdion_Short
                    cDictionaryStringReplace.Add("%vb%", cWindowsOSVersion.Version_Build);               // Version+Build  6.1.9601
                    // Fills the tokens into the singleton's OSVersionPattern. With the pattern
                    // doLoad passes, "%pss% (%vb%)", %pss% becomes ProductName_CSDVersdion_Short
                    // and %vb% becomes Version_Build, giving the short product text followed by
                    // version and build in parentheses.
                    this.m_OSVersion = ConvertMethod.StringReplace(INIInstance.OSVersionPattern, cDictionaryStringReplace, true);
                }

                return this.m_OSVersion;
            }
        }

        #endregion

        /// <summary>
        /// イベントログ「文字列の最大長(UTF8バイト)」を参照、設定する
        /// </summary>
        public int MaximumByteLengthInUTF8_EventLog
        {
            get { return m_MaximumByteLengthInUTF8_EventLog; }
            set
            {
                // Example: loaded 8000. Setting 4000 stores it and raises the flag, and setting
                // 8000 again keeps the flag raised until Save or doLoad clears it.
                if (m_MaximumByteLengthInUTF8_EventLog != value)
                {
                    m_UpdatedMaximumByteLengthInUTF8_EventLog = true;
                    m_MaximumByteLengthInUTF8_EventLog = value;
                }
            }
        }


        /// <summary>
        /// イベントログ「省略文字列」を参照、設定する
        /// </summary>
        public string OverflowString_EventLog
        {
            get { return m_OverflowString_EventLog; }
            set
            {
                // Compared by string contents, so assigning another "…" string leaves the flag
                // down.
                if (m_OverflowString_EventLog != value)
                {
                    m_UpdatedOverflowString_EventLog = true;
                    m_OverflowString_EventLog = value;
                }
            }
        }

        /// <summary>
        /// テキストログ「文字列の最大長(UTF8バイト)」を参照、設定する
        /// </summary>
        public int MaximumByteLengthInUTF8_TextLog
        {
            get { return m_MaximumByteLengthInUTF8_TextLog; }
            set
            {
                // Same int guard as the event log limit, and doLoad also passes 8000 here.
                if (m_MaximumByteLengthInUTF8_TextLog != value)
                {
                    m_UpdatedMaximumByteLengthInUTF8_TextLog = true;
                    m_MaximumByteLengthInUTF8_TextLog = value;
                }
            }
        }


        /// <summary>
        /// テキストログ「省略文字列」を参照、設定する
        /// </summary>
        public string OverflowString_TextLog
        {
            get { return m_OverflowString_TextLog; }
            set
            {
                // Only a string with different contents marks the text log overflow string for
                // saving.
                if (m_OverflowString_TextLog != value)
                {
                    m_UpdatedOverflowString_TextLog = true;
                    m_OverflowString_TextLog = value;
                }
            }
        }

        #region メール[件名]「文字列の最大長(UTF8バイト)」

        /// <summary>
        /// メール[件名]「文字列の最大長(UTF8バイト)」を参照、設定する
        /// </summary>
        public int MaximumByteLengthInUTF8_Message_Subject
        {
            get { return m_MaximumByteLengthInUTF8_Message_Subject; }
            set
            {
                // doLoad passes 512 for the subject limit, far below the 8000 used for the body
                // and the logs.
                if (m_MaximumByteLengthInUTF8_Message_Subject != value)
                {
                    m_UpdatedMaximumByteLengthInUTF8_Message_Subject = true;
                    m_MaximumByteLengthInUTF8_Message_Subject = value;
                }
            }
        }

        /// <summary>
        /// メール[件名]「省略文字列」を参照、設定する
        /// </summary>
        public string OverflowString_Message_Subject
        {
            get { return m_OverflowString_Message_Subject; }
            set
            {
                // A changed subject overflow string raises only its own flag.
                if (m_OverflowString_Message_Subject != value)
                {
                    m_UpdatedOverflowString_Message_Subject = true;
                    m_OverflowString_Message_Subject = value;
                }
            }
        }
        #endregion

        #region メール[本文]「文字列の最大長(UTF8バイト)」

        /// <summary>
        /// メール[本文]「文字列の最大長(UTF8バイト)」を参照、設定する
        /// </summary>
        public int MaximumByteLengthInUTF8_Message_Body
        {
            get { return m_MaximumByteLengthInUTF8_Message_Body; }
            set
            {
                // Loaded with 8000, and a change is written by Save under
                // MaximumByteLengthInUTF8_Message_Body.
                if (m_MaximumByteLengthInUTF8_Message_Body != value)
                {
                    m_UpdatedMaximumByteLengthInUTF8_Message_Body = true;
                    m_MaximumByteLengthInUTF8_Message_Body = value;
                }
            }
        }

        /// <summary>
        /// メール[本文]「省略文字列」を参照、設定する
        /// </summary>
        public string OverflowString_Message_Body
        {
            get { return m_OverflowString_Message_Body; }
            set
            {
                // Same content comparison as the other overflow strings.
                if (m_OverflowString_Message_Body != value)
                {
                    m_UpdatedOverflowString_Message_Body = true;
                    m_OverflowString_Message_Body = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// リトライ回数を参照、設定する
        /// </summary>
        public int SaveRetryCount
        {
            get { return m_SaveRetryCount; }
            set
            {
                // Count of save retries, loaded with 5.
                if (m_SaveRetryCount != value)
                {
                    m_UpdatedSaveRetryCount = true;
                    m_SaveRetryCount = value;
                }
            }
        }


        /// <summary>
        /// リトライ中のスリープ時間（ミリ秒）を参照、設定する
        /// </summary>
        public int SaveRetryIntervalMilliseconds
        {
            get { return m_SaveRetryIntervalMilliseconds; }
            set
            {
                // Milliseconds, loaded with 100, unlike the 500 used for the leading service's
                // save sleep.
                if (m_SaveRetryIntervalMilliseconds != value)
                {
                    m_UpdatedSaveRetryIntervalMilliseconds = true;
                    m_SaveRetryIntervalMilliseconds = value;
                }
            }
        }

        #endregion

        #region 関数（専用）

        /// <summary>
        /// 設定情報を初期化する。
        /// </summary>
        private INIMonitorData()
        {
            // Opens UCSMonitorData.ini in INISystem.INIFileFolderPath. doLoad must come after this
            // line because it reads through m_INIFile.
            m_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            doLoad();
        }

        /// <summary>
        /// ロードを行う
        /// </summary>
        private void doLoad()
        {
            // Fields are assigned directly, so loading raises no flag. The literal passed for each
            // key is in the call, "%pss% (%vb%)" for the pattern.
            this.m_OSVersionPattern = m_INIFile[c_OSVersionPattern].GetStringSingleValue("%pss% (%vb%)");
            this.m_MaximumByteLengthInUTF8_EventLog = m_INIFile[c_MaximumByteLengthInUTF8_EventLog].GetIntSingleValue(8000);
            this.m_OverflowString_EventLog = m_INIFile[c_OverflowString_EventLog].GetStringSingleValue("…");
            this.m_MaximumByteLengthInUTF8_TextLog = m_INIFile[c_MaximumByteLengthInUTF8_TextLog].GetIntSingleValue(8000);
            this.m_OverflowString_TextLog = m_INIFile[c_OverflowString_TextLog].GetStringSingleValue("…");
            this.m_MaximumByteLengthInUTF8_Message_Subject = m_INIFile[c_MaximumByteLengthInUTF8_Message_Subject].GetIntSingleValue(512);
            this.m_OverflowString_Message_Subject = m_INIFile[c_OverflowString_Message_Subject].GetStringSingleValue("…");
            this.m_MaximumByteLengthInUTF8_Message_Body = m_INIFile[c_MaximumByteLengthInUTF8_Message_Body].GetIntSingleValue(8000);
            this.m_OverflowString_Message_Body = m_INIFile[c_OverflowString_Message_Body].GetStringSingleValue("…");
            this.m_SaveRetryCount = m_INIFile[c_SaveRetryCount].GetIntSingleValue(5);
            this.m_SaveRetryIntervalMilliseconds = m_INIFile[c_SaveRetryIntervalMilliseconds].GetIntSingleValue(100);
            // When reached from Refresh, this drops any flags set before the reload, matching
            // fields that now hold the file's values.
            doClearUpdate();
        }

        /// <summary>
        /// 更新情報を初期化する。
        /// </summary>
        private void doClearUpdate()
        {
            // Lowers all 11 flags. Used by doLoad and at the end of Save.
            m_UpdatedOSVersionPattern = false;
            m_UpdatedMaximumByteLengthInUTF8_EventLog = false;
            m_UpdatedOverflowString_EventLog = false;
            m_UpdatedMaximumByteLengthInUTF8_TextLog = false;
            m_UpdatedOverflowString_TextLog = false;
            m_UpdatedMaximumByteLengthInUTF8_Message_Subject = false;
            m_UpdatedOverflowString_Message_Subject = false;
            m_UpdatedMaximumByteLengthInUTF8_Message_Body = false;
            m_UpdatedOverflowString_Message_Body = false;
            m_UpdatedSaveRetryCount = false;
            m_UpdatedSaveRetryIntervalMilliseconds = false;
        }

        #endregion

        #region CallMethod
        #region 関数（公開専用）

        /// <summary>
        /// 再読込処理
        /// </summary>
        public void Reload()
        {
        }

        /// <summary>
        /// 最新化処理
        /// </summary>
        public void Refresh()
        {
            // Reloads only when m_INIFile.Refresh() returns true. On false, the fields and any
            // pending flags are left as they are.
            if (!m_INIFile.Refresh())
            {
                return;
            }
            // doLoad overwrites every field from the file and clears every flag, so values set but
            // not yet saved are dropped. Call Save first to keep them.
            doLoad();
        }

        /// <summary>
        /// 再保存処理
        /// </summary>
        public void Save()
        {
            // Copies only flagged fields into the INIFile, strings with SetStringSingleValue and
            // ints with SetIntSingleValue.
            if (m_UpdatedOSVersionPattern)
            {
                m_INIFile[c_OSVersionPattern].SetStringSingleValue(m_OSVersionPattern);
            }
            if (m_UpdatedMaximumByteLengthInUTF8_EventLog)
            {
                m_INIFile[c_MaximumByteLengthInUTF8_EventLog].SetIntSingleValue(m_MaximumByteLengthInUTF8_EventLog);
            }

            if (m_UpdatedOverflowString_EventLog)
            {
                m_INIFile[c_OverflowString_EventLog].SetStringSingleValue(m_OverflowString_EventLog);
            }
            if (m_UpdatedMaximumByteLengthInUTF8_TextLog)
            {
                m_INIFile[c_MaximumByteLengthInUTF8_TextLog].SetIntSingleValue(m_MaximumByteLengthInUTF8_TextLog);
            }

            if (m_UpdatedOverflowString_TextLog)
            {
                m_INIFile[c_OverflowString_TextLog].SetStringSingleValue(m_OverflowString_TextLog);
            }
            if (m_UpdatedMaximumByteLengthInUTF8_Message_Subject)
            {
                m_INIFile[c_MaximumByteLengthInUTF8_Message_Subject].SetIntSingleValue(m_MaximumByteLengthInUTF8_Message_Subject);
            }
            if (m_UpdatedOverflowString_Message_Subject)
            {
                m_INIFile[c_OverflowString_Message_Subject].SetStringSingleValue(m_OverflowString_Message_Subject);
            }
            if (m_UpdatedMaximumByteLengthInUTF8_Message_Body)
            {
                m_INIFile[c_MaximumByteLengthInUTF8_Message_Body].SetIntSingleValue(m_MaximumByteLengthInUTF8_Message_Body);
            }
            if (m_UpdatedOverflowString_Message_Body)
            {
                m_INIFile[c_OverflowString_Message_Body].SetStringSingleValue(m_OverflowString_Message_Body);
            }
            if (m_UpdatedSaveRetryCount)
            {
                m_INIFile[c_SaveRetryCount].SetIntSingleValue(m_SaveRetryCount);
            }
            if (m_UpdatedSaveRetryIntervalMilliseconds)
            {
                m_INIFile[c_SaveRetryIntervalMilliseconds].SetIntSingleValue(m_SaveRetryIntervalMilliseconds);
            }
            // One file save after all flagged values are set, passing UCSEnvironments.SystemCD. It
            // runs even when no flag was raised.
            m_INIFile.Save(UCSEnvironments.SystemCD);
            // Cleared after the save returns, so an exception from the save leaves the flags set
            // for the next attempt.
            doClearUpdate();
        }

        #endregion
        #endregion
    }
}
