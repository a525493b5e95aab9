/*
 * Keeps the monitor settings from an INI file in memory as one process-wide instance, with a
 * change flag for each setting so that saving rewrites only the keys that were altered.
 * INIInstance builds the object once, under a mutex. The constructor opens the file and doLoad
 * reads every key, falling back to a default for each, then clears all flags. Setters raise a flag
 * only when the value really changes. Save writes the flagged keys, saves the file and clears the
 * flags. Refresh reloads only when the file reports a change, while Reload always reopens it, and
 * either one drops unsaved edits. OSVersion is built once from the pattern and then cached.
 */
namespace lorrevia.com.UCS.Monitor
{
    using System.Collections.Generic;
    using lorrevia.com.Bridge.Common;
    using lorrevia.com.UCS.Common;

    /// <summary>
    /// WatcherServiceDタスクのTaskDataで利用するINIファイルのデータ項目をまとめます。
    /// </summary>
    public class INIMonitorData
    {
        /// <summary>
        /// INIMonitorData インスタンスを格納します。
        /// </summary>
        private static INIMonitorData s_INIMonitorData = null;

        /// <summary>
        /// INIファイル名を格納します
        /// </summary>
        public const string c_FileName = "UCSMonitorData.ini";

        /// <summary>
        /// INIファイルを格納します
        /// </summary>
        private INIFile m_INIFile = null;

        /// <summary>
        /// OSVersionPatternのキー名
        /// </summary>
        private const string c_OSVersionPattern = "OSVersionPattern";

        /// <summary>
        /// OSVersionPatternを格納します。
        /// </summary>
        private string m_OSVersionPattern = null;

        /// <summary>
        /// OSVersionPatternが更新されたかどうかを示します（Saveメソッド内のINIの更新で使います）
        /// </summary>
        private bool m_UpdatedOSVersionPattern = false;

        /// <summary>
        /// OSVersionを格納します。
        /// </summary>
        private string m_OSVersion = null;

        /// <summary>
        /// 監視イベントログのUTF-8換算で最大バイト数（もし監視イベントログのサイズが大きい場合は頭から最大バイト数分をイベントログに記録して、残りは省略し記録します）
        /// </summary>
        private const string c_MaximumByteLengthInUTF8_EventLog = "MaximumByteLengthInUTF8_EventLog";

        /// <summary>
        /// MaximumByteLengthInUTF8_EventLogを格納します。
        /// </summary>
        private int m_MaximumByteLengthInUTF8_EventLog;

        /// <summary>
        /// MaximumByteLengthInUTF8_EventLogが更新されたかどうかを示します（Saveメソッド内のINIの更新で使います）
        /// </summary>
        private bool m_UpdatedMaximumByteLengthInUTF8_EventLog = false;

        /// <summary>
        /// 省略を表すメッセージ（多くの場合は末尾に…や。を出現させる等で使います）
        /// </summary>
        private const string c_OverflowString_EventLog = "OverflowString_EventLog";

        /// <summary>
        /// OverflowString_EventLogを格納します。
        /// </summary>
        private string m_OverflowString_EventLog;

        /// <summary>
        /// OverflowString_EventLogが更新されたかどうかを示します（Saveメソッド内のINIの更新で使います）
        /// </summary>
        private bool m_UpdatedOverflowString_EventLog = false;

        /// <summary>
        /// 監視テキストログのUTF-8換算で最大バイト数（もし監視テキストログのサイズが大きい場合は頭から最大バイト数分を記録して、残りは省略し記録します）
        /// </summary>
        private const string c_MaximumByteLengthInUTF8_TextLog = "MaximumByteLengthInUTF8_TextLog";

        /// <summary>
        /// MaximumByteLengthInUTF8_TextLogを格納します。
        /// </summary>
        private int m_MaximumByteLengthInUTF8_TextLog;

        /// <summary>
        /// MaximumByteLengthInUTF8_TextLogが更新されたかどうかを示します（Saveメソッド内のINIの更新で使います）
        /// </summary>
        private bool m_UpdatedMaximumByteLengthInUTF8_TextLog = false;

        /// <summary>
        /// 省略を表すメッセージ（多くの場合は末尾に…や。を出現させる等で使います）
        /// </summary>
        private const string c_OverflowString_TextLog = "OverflowString_TextLog";

        /// <summary>
        /// OverflowString_TextLogを格納します。
        /// </summary>
        private string m_OverflowString_TextLog;

        /// <summary>
        /// OverflowString_TextLogが更新されたかどうかを示します（Saveメソッド内のINIの更新で使います）
        /// </summary>
        private bool m_UpdatedOverflowString_TextLog = false;

        /// <summary>
        /// 監視通知メッセージの件名のUTF-8換算で最大バイト数（もし監視通知メッセージの件名のサイズが大きい場合は頭から最大バイト数分をイベントログに記録して、残りは省略し記録します）
        /// </summary>
        private const string c_MaximumByteLengthInUTF8_Message_Subject = "MaximumByteLengthInUTF8_Message_Subject";

        /// <summary>
        /// MaximumByteLengthInUTF8_Message_Subjectを格納します。
        /// </summary>
        private int m_MaximumByteLengthInUTF8_Message_Subject;

        /// <summary>
        /// MaximumByteLengthInUTF8_Message_Subjectが更新されたかどうかを示します（Saveメソッド内のINIの更新で使います）
        /// </summary>
        private bool m_UpdatedMaximumByteLengthInUTF8_Message_Subject = false;

        /// <summary>
        /// 省略を表すメッセージ（多くの場合は末尾に…や。を出現させる等で使います）
        /// </summary>
        private const string c_OverflowString_Message_Subject = "OverflowString_Message_Subject";

        /// <summary>
        /// OverflowString_Message_Subjectを格納します。
        /// </summary>
        private string m_OverflowString_Message_Subject;

        /// <summary>
        /// OverflowString_Message_Subjectが更新されたかどうかを示します（Saveメソッド内のINIの更新で使います）
        /// </summary>
        private bool m_UpdatedOverflowString_Message_Subject = false;

        /// <summary>
        /// 監視通知メッセージの本文のUTF-8換算で最大バイト数（もし監視通知メッセージの本文のサイズが大きい場合は頭から最大バイト数分をイベントログに記録して、残りは省略し記録します）
        /// </summary>
        private const string c_MaximumByteLengthInUTF8_Message_Body = "MaximumByteLengthInUTF8_Message_Body";

        /// <summary>
        /// MaximumByteLengthInUTF8_Message_Bodyを格納します。
        /// </summary>
        private int m_MaximumByteLengthInUTF8_Message_Body;

        /// <summary>
        /// MaximumByteLengthInUTF8_Message_Bodyが更新されたかどうかを示します（Saveメソッド内のINIの更新で使います）
        /// </summary>
        private bool m_UpdatedMaximumByteLengthInUTF8_Message_Body = false;

        /// <summary>
        /// 省略を表すメッセージ（多くの場合は末尾に…や。を出現させる等で使います）
        /// </summary>
        private const string c_OverflowString_Message_Body = "OverflowString_Message_Body";

        /// <summary>
        /// OverflowString_Message_Bodyを格納します。
        /// </summary>
        private string m_OverflowString_Message_Body;

        /// <summary>
        /// OverflowString_Message_Bodyが更新されたかどうかを示します（Saveメソッド内のINIの更新で使います）
        /// </summary>
        private bool m_UpdatedOverflowString_Message_Body = false;

        /// <summary>
        /// 保存リトライ回数を格納します。
        /// </summary>
        private const string c_SaveRetryCount = "SaveRetryCount";

        /// <summary>
        /// SaveRetryCountを格納します。
        /// </summary>
        private int m_SaveRetryCount;

        /// <summary>
        /// SaveRetryCountが更新されたかどうかを示します（Saveメソッド内のINIの更新で使います）
        /// </summary>
        private bool m_UpdatedSaveRetryCount = false;

        /// <summary>
        /// 保存リトライ間隔(ms)を格納します。
        /// </summary>
        private const string c_SaveRetryIntervalMilliseconds = "SaveRetryIntervalMilliseconds";

        /// <summary>
        /// SaveRetryIntervalMillisecondsを格納します。
        /// </summary>
        private int m_SaveRetryIntervalMilliseconds;

        /// <summary>
        /// SaveRetryIntervalMillisecondsが更新されたかどうかを示します（Saveメソッド内のINIの更新で使います）
        /// </summary>
        private bool m_UpdatedSaveRetryIntervalMilliseconds = false;

        /// <summary>
        /// UCSMonitorData.iniを参照するためのシングルトンインスタンスを取得します。
        /// </summary>
        public static INIMonitorData INIInstance
        {
            get
            {
                // The first check skips taking the mutex on every call once the instance exists.
                if (s_INIMonitorData == null)
                {
                    // The mutex is named by the type's full name, so every caller that reaches
                    // here waits on the same mutex.
                    using (var waitMutex = new WaitMutex(typeof(INIMonitorData).FullName, WaitMutex.MutexRangeCode.Process))
                    {
                        // This is checked again inside the mutex because another caller may have
                        // created the instance while this one waited, and a second construction
                        // would load the file twice and replace the shared object.
                        if (s_INIMonitorData == null)
                            s_INIMonitorData = new INIMonitorData();
                    }
                }
                // The constructor is private and this is the only place shown that calls it, so
                // every caller shares this one object and its unsaved edits.
                return s_INIMonitorData;
            }
        }

        /// <summary>
        /// Load済みのINIFileを取得します。
        /// </summary>
        public INIFile INIFile
        {
            // Reload swaps in a new INIFile, so a reference taken from here earlier keeps pointing
            // at the old file object.
            get { return m_INIFile; }
        }

        /// <summary>
        /// OSVersionPatternを取得設定。
        /// </summary>
        public string OSVersionPattern
        {
            get { return m_OSVersionPattern; }
            set
            {
                // Assigning the value that is already held leaves the flag false, so Save does not
                // rewrite that key; for example, setting "%pss% (%vb%)" over the loaded default
                // changes nothing.
                if (m_OSVersionPattern != value)
                {
                    m_UpdatedOSVersionPattern = true;
                    m_OSVersionPattern = value;
                }
            }
        }

        /// <summary>
        /// OSVersionを取得。パターンはOSVersionPatternを使います。Save（）は影響しません。
        /// </summary>
        public string OSVersion
        {
            get
            {
                // The cached string is never reset, not by Save, Reload, Refresh or a new
                // OSVersionPattern, so the first result is kept for the life of the process.
                if (m_OSVersion == null)
                {
                    WindowsOSVersion osVersion = new WindowsOSVersion();
                    // Each placeholder in the pattern maps to one part of the OS version; the
                    // default pattern "%pss% (%vb%)" gives the product name with the short CSD
                    // version, followed by the version and build in parentheses.
                    Dictionary<string, string> keyValuePairs = new Dictionary<string, string>();
                    keyValuePairs.Add("%p%", osVersion.ProductName);
                    keyValuePairs.Add("%s%", osVersion.CSDVersion);
                    keyValuePairs.Add("%ss%", osVersion.CSDVersion_Short);
                    keyValuePairs.Add("%v%", osVersion.CurrentVersion);
                    keyValuePairs.Add("%b%", osVersion.CurrentBuild);
                    keyValuePairs.Add("%ps%", osVersion.ProductName_CSDVersdion);
                    keyValuePairs.Add("%pss%", osVersion.ProductName_CSDVersdion_Short);
                    keyValuePairs.Add("%vb%", osVersion.Version_Build);
                    // The pattern is read through INIInstance, which is this same shared object,
                    // so a pattern set but not yet saved is already used here.
                    m_OSVersion = ConvertMethod.StringReplace(INIInstance.OSVersionPattern, keyValuePairs, true);
                }
                return m_OSVersion;
            }
        }

        /// <summary>
        /// 監視イベントログのUTF-8換算で最大バイト数（もし監視イベントログのサイズが大きい場合は頭から最大バイト数分をイベントログに記録して、残りは省略し記録します）を取得設定。
        /// </summary>
        public int MaximumByteLengthInUTF8_EventLog
        {
            get { return m_MaximumByteLengthInUTF8_EventLog; }
            set
            {
                // Like every setter in this class, this only changes memory; nothing reaches the
                // file until Save runs.
                if (m_MaximumByteLengthInUTF8_EventLog != value)
                {
                    m_UpdatedMaximumByteLengthInUTF8_EventLog = true;
                    m_MaximumByteLengthInUTF8_EventLog = value;
                }
            }
        }

        /// <summary>
        /// 省略を表すメッセージ（多くの場合は末尾に…や。を出現させる等で使います）を取得設定。
        /// </summary>
        public string OverflowString_EventLog
        {
            get { return m_OverflowString_EventLog; }
            set
            {
                if (m_OverflowString_EventLog != value)
                {
                    m_UpdatedOverflowString_EventLog = true;
                    m_OverflowString_EventLog = value;
                }
            }
        }

        /// <summary>
        /// 監視テキストログのUTF-8換算で最大バイト数（もし監視テキストログのサイズが大きい場合は頭から最大バイト数分を記録して、残りは省略し記録します）を取得設定。
        /// </summary>
        public int MaximumByteLengthInUTF8_TextLog
        {
            get { return m_MaximumByteLengthInUTF8_TextLog; }
            set
            {
                if (m_MaximumByteLengthInUTF8_TextLog != value)
                {
                    m_UpdatedMaximumByteLengthInUTF8_TextLog = true;
                    m_MaximumByteLengthInUTF8_TextLog = value;
                }
            }
        }

        /// <summary>
        /// 省略を表すメッセージ（多くの場合は末尾に…や。を出現させる等で使います）を取得設定。
        /// </summary>
        public string OverflowString_TextLog
        {
            get { return m_OverflowString_TextLog; }
            set
            {
                if (m_OverflowString_TextLog != value)
                {
                    m_UpdatedOverflowString_TextLog = true;
                    m_OverflowString_TextLog = value;
                }
            }
        }

        /// <summary>
        /// 監視通知メッセージの件名のUTF-8換算で最大バイト数（もし監視通知メッセージの件名のサイズが大きい場合は頭から最大バイト数分をイベントログに記録して、残りは省略し記録します）を取得設定。
        /// </summary>
        public int MaximumByteLengthInUTF8_Message_Subject
        {
            get { return m_MaximumByteLengthInUTF8_Message_Subject; }
            set
            {
                if (m_MaximumByteLengthInUTF8_Message_Subject != value)
                {
                    m_UpdatedMaximumByteLengthInUTF8_Message_Subject = true;
                    m_MaximumByteLengthInUTF8_Message_Subject = value;
                }
            }
        }

        /// <summary>
        /// 省略を表すメッセージ（多くの場合は末尾に…や。を出現させる等で使います）を取得設定。
        /// </summary>
        public string OverflowString_Message_Subject
        {
            get { return m_OverflowString_Message_Subject; }
            set
            {
                if (m_OverflowString_Message_Subject != value)
                {
                    m_UpdatedOverflowString_Message_Subject = true;
                    m_OverflowString_Message_Subject = value;
                }
            }
        }

        /// <summary>
        /// 監視通知メッセージの本文のUTF-8換算で最大バイト数（もし監視通知メッセージの本文のサイズが大きい場合は頭から最大バイト数分をイベントログに記録して、残りは省略し記録します）を取得設定。
        /// </summary>
        public int MaximumByteLengthInUTF8_Message_Body
        {
            get { return m_MaximumByteLengthInUTF8_Message_Body; }
            set
            {
                if (m_MaximumByteLengthInUTF8_Message_Body != value)
                {
                    m_UpdatedMaximumByteLengthInUTF8_Message_Body = true;
                    m_MaximumByteLengthInUTF8_Message_Body = value;
                }
            }
        }

        /// <summary>
        /// 省略を表すメッセージ（多くの場合は末尾に…や。を出現させる等で使います）を取得設定。
        /// </summary>
        public string OverflowString_Message_Body
        {
            get { return m_OverflowString_Message_Body; }
            set
            {
                if (m_OverflowString_Message_Body != value)
                {
                    m_UpdatedOverflowString_Message_Body = true;
                    m_OverflowString_Message_Body = value;
                }
            }
        }

        /// <summary>
        /// 保存リトライ回数を取得設定。
        /// </summary>
        public int SaveRetryCount
        {
            get { return m_SaveRetryCount; }
            set
            {
                // The retry count and the interval below are only stored and saved by this class;
                // no retry logic here reads them.
                if (m_SaveRetryCount != value)
                {
                    m_UpdatedSaveRetryCount = true;
                    m_SaveRetryCount = value;
                }
            }
        }

        /// <summary>
        /// 保存リトライ間隔(ms)を取得設定。
        /// </summary>
        public int SaveRetryIntervalMilliseconds
        {
            get { return m_SaveRetryIntervalMilliseconds; }
            set
            {
                if (m_SaveRetryIntervalMilliseconds != value)
                {
                    m_UpdatedSaveRetryIntervalMilliseconds = true;
                    m_SaveRetryIntervalMilliseconds = value;
                }
            }
        }

        /// <summary>
        ///  UCSMonitorData.ini ファイルから監視に必要なデータを読み込みます。
        /// </summary>
        private INIMonitorData()
        {
            // The file object must exist before doLoad, because doLoad reads every key through
            // m_INIFile.
            m_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            doLoad();
        }

        /// <summary>
        /// INIファイルから読み込みます。
        /// </summary>
        private void doLoad()
        {
            // Each key is read with the value passed in as its fallback; the defaults are 8000
            // bytes for the event log, the text log and the message body, 512 bytes for the
            // subject, the ellipsis as every overflow string, 5 retries and 100 ms between them.
            m_OSVersionPattern = m_INIFile[c_OSVersionPattern].GetStringSingleValue("%pss% (%vb%)");
            m_MaximumByteLengthInUTF8_EventLog = m_INIFile[c_MaximumByteLengthInUTF8_EventLog].GetIntSingleValue(8000);
            m_OverflowString_EventLog = m_INIFile[c_OverflowString_EventLog].GetStringSingleValue(@"…");
            m_MaximumByteLengthInUTF8_TextLog = m_INIFile[c_MaximumByteLengthInUTF8_TextLog].GetIntSingleValue(8000);
            m_OverflowString_TextLog = m_INIFile[c_OverflowString_TextLog].GetStringSingleValue(@"…");
            m_MaximumByteLengthInUTF8_Message_Subject = m_INIFile[c_MaximumByteLengthInUTF8_Message_Subject].GetIntSingleValue(512);
            m_OverflowString_Message_Subject = m_INIFile[c_OverflowString_Message_Subject].GetStringSingleValue("…");
            m_MaximumByteLengthInUTF8_Message_Body = m_INIFile[c_MaximumByteLengthInUTF8_Message_Body].GetIntSingleValue(8000);
            m_OverflowString_Message_Body = m_INIFile[c_OverflowString_Message_Body].GetStringSingleValue("…");
            // Values are assigned to the fields directly, not through the properties, so loading
            // does not set the change flags.
            m_SaveRetryCount = m_INIFile[c_SaveRetryCount].GetIntSingleValue(5);
            m_SaveRetryIntervalMilliseconds = m_INIFile[c_SaveRetryIntervalMilliseconds].GetIntSingleValue(100);
            // Clearing the flags here is what makes Refresh and Reload throw away unsaved edits;
            // without it, a flag left from an earlier setter would make Save write back the value
            // that was just loaded.
            doClearUpdate();
        }

        /// <summary>
        /// 更新された値をクリアするメソッドです。このメソッドはSaveメソッドコールやLoadメソッドコール後に実行されます。
        /// </summary>
        private void doClearUpdate()
        {
            // Every setting has a flag here, and a new setting needs its own flag here, a read in
            // doLoad and a write in Save, or it would never be saved or would stay flagged.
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

        /// <summary>
        /// Opens the file again and reloads whether or not it has changed, discarding any edits not
        /// yet saved.
        /// </summary>
        public void Reload()
        {
            // Because the file object is replaced, anything previously obtained through the
            // INIFile property goes stale.
            m_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            doLoad();
        }

        /// <summary>
        /// INIファイルの更新チェックをして、更新があれば内容を再ロードします。
        /// </summary>
        public void Refresh()
        {
            // When the file reports no change, the values in memory, including unsaved edits, are
            // kept as they are.
            if (!m_INIFile.Refresh())
                return;
            // After a change is detected, every field is read again, which overwrites unsaved
            // edits and clears their flags.
            doLoad();
        }

        /// <summary>
        /// INIファイルのパラメータを保存します。
        /// </summary>
        public void Save()
        {
            // Only flagged keys are written into the file object, so unflagged keys keep whatever
            // the file object already holds.
            if (m_UpdatedOSVersionPattern)
                m_INIFile[c_OSVersionPattern].SetStringSingleValue(m_OSVersionPattern);
            if (m_UpdatedMaximumByteLengthInUTF8_EventLog)
                m_INIFile[c_MaximumByteLengthInUTF8_EventLog].SetIntSingleValue(m_MaximumByteLengthInUTF8_EventLog);
            if (m_UpdatedOverflowString_EventLog)
                m_INIFile[c_OverflowString_EventLog].SetStringSingleValue(m_OverflowString_EventLog);
            if (m_UpdatedMaximumByteLengthInUTF8_TextLog)
                m_INIFile[c_MaximumByteLengthInUTF8_TextLog].SetIntSingleValue(m_MaximumByteLengthInUTF8_TextLog);
            if (m_UpdatedOverflowString_TextLog)
                m_INIFile[c_OverflowString_TextLog].SetStringSingleValue(m_OverflowString_TextLog);
            if (m_UpdatedMaximumByteLengthInUTF8_Message_Subject)
                m_INIFile[c_MaximumByteLengthInUTF8_Message_Subject].SetIntSingleValue(m_MaximumByteLengthInUTF8_Message_Subject);
            if (m_UpdatedOverflowString_Message_Subject)
                m_INIFile[c_OverflowString_Message_Subject].SetStringSingleValue(m_OverflowString_Message_Subject);
            if (m_UpdatedMaximumByteLengthInUTF8_Message_Body)
                m_INIFile[c_MaximumByteLengthInUTF8_Message_Body].SetIntSingleValue(m_MaximumByteLengthInUTF8_Message_Body);
            if (m_UpdatedOverflowString_Message_Body)
                m_INIFile[c_OverflowString_Message_Body].SetStringSingleValue(m_OverflowString_Message_Body);
            if (m_UpdatedSaveRetryCount)
                m_INIFile[c_SaveRetryCount].SetIntSingleValue(m_SaveRetryCount);
            if (m_UpdatedSaveRetryIntervalMilliseconds)
                m_INIFile[c_SaveRetryIntervalMilliseconds].SetIntSingleValue(m_SaveRetryIntervalMilliseconds);
            // The file is written with the system code; if this throws, the flags below are not
            // cleared and the next Save writes the same keys again.
            m_INIFile.Save(UCSEnvironments.SystemCD);
            // The flags are cleared only after a successful save, so a later Save with no new
            // edits rewrites nothing.
            doClearUpdate();
        }
    }
}
