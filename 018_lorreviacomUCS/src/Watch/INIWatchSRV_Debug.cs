/*
 * Provides one lazily created instance holding debug settings for the watch service. The instance
 * refreshes itself from its INI file once its refresh time has passed. Each load reads the refresh
 * interval and the event-log-filter logging switch, then sets the next refresh time to now plus
 * that interval. Setters raise per-key flags on change, Save writes only flagged keys, and a load
 * clears the flags.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Watch.Native;

namespace lorrevia.com.UCS.Watch
{
    public class INIWatchSRV_Debug
    {
        #region スタティックメンバ

        private static INIWatchSRV_Debug s_INIInstance;

        #endregion

        #region Static Method

        public static INIWatchSRV_Debug INIInstance
        {
            get
            {
                if (INIWatchSRV_Debug.s_INIInstance == null)
                {
                    INIWatchSRV_Debug.s_INIInstance = new INIWatchSRV_Debug();
                }
                else if (s_INIInstance.InRefreshTime == true)
                {
                    // The time check is repeated inside the lock so that of several threads
                    // arriving together, only the first calls Refresh; the others see the advanced
                    // refresh time and skip it.
                    lock (s_INIInstance)
                    {
                        if (s_INIInstance.InRefreshTime == true)
                        {
                            INIWatchSRV_Debug.s_INIInstance.Refresh();
                        }
                    }
                }

                return s_INIInstance;
            }
        }

        #endregion

        #region メンバ変数

        /// <summary>ファイル名定義。</summary>
        public const string c_FileName = "UCSWatchSRV_Debug.ini";

        /// <summary>INIファイル。</summary>
        private INIFile m_INIFile;
        /// <summary>EventLogFilterのログ出力を有効にする設定のキー。</summary>
        private const string c_EnableEventLogFilterLog = "EnableEventLogFilterLog";
        /// <summary>EventLogFilterのログ出力を有効にする設定。</summary>
        private bool m_EnableEventLogFilterLog;
        /// <summary>更新フラグ。</summary>
        private bool m_UpdatedEnableEventLogFilterLog;

        #endregion

        #region ファイルメンバ変数

        private const string c_RefreshIntervalSeconds = "RefreshIntervalSeconds";

        private int m_RefreshIntervalSeconds;

        private bool m_UpdatedRefreshIntervalSeconds;

        #endregion

        #region プロパティ

        public int RefreshIntervalSeconds
        {
            get
            {
                return this.m_RefreshIntervalSeconds;
            }

            set
            {
                if (this.m_RefreshIntervalSeconds != value)
                {
                    this.m_RefreshIntervalSeconds = value;
                    this.m_UpdatedRefreshIntervalSeconds = true;
                }
            }
        }

        /// <summary>EventLogFilterのログ出力を有効にする設定。</summary>
        public bool EnableEventLogFilterLog
        {
            get
            {
                return this.m_EnableEventLogFilterLog;
            }

            set
            {
                if (this.m_EnableEventLogFilterLog != value)
                {
                    this.m_EnableEventLogFilterLog = value;
                    this.m_UpdatedEnableEventLogFilterLog = true;
                }
            }
        }

        #endregion

        public INIWatchSRV_Debug()
        {
            this.m_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);

            this.doLoad();
        }

        #region 処理

        /// <summary>次、リフレッシュする時間。</summary>
        public UTCDateTime NextRefreshTime { get; private set; }
        /// <summary>リフレッシュ時間を過ぎているかどうかの状態。</summary>
        public bool InRefreshTime
        {
            get
            {
                // The refresh time counts as reached at the exact scheduled moment as well as
                // after it.
                if (this.NextRefreshTime.DateTime > UTCDateTime.NowDateTime.DateTime)
                    return false;

                return true;
            }
        }

        private void doLoad()
        {
            this.m_RefreshIntervalSeconds = this.m_INIFile[c_RefreshIntervalSeconds].GetIntSingleValue(30);
            this.m_EnableEventLogFilterLog = this.m_INIFile[c_EnableEventLogFilterLog].GetBoolSingleValue(false);

            // Example: with the interval read as 30 and a load at time t, InRefreshTime becomes
            // true from t + 30 seconds.
            this.NextRefreshTime = new UTCDateTime(UTCDateTime.NowDateTime.DateTime.AddSeconds(this.RefreshIntervalSeconds));

            this.doClearUpdate();
        }

        /// <summary>INI再読込。</summary>
        /// <returns>リフレッシュの結果。<c>false</c>なら更新時に再読込失敗。</returns>
        public bool Refresh()
        {
            // When the INIFile's Refresh returns false, doLoad is skipped, so NextRefreshTime is
            // not advanced. Each later INIInstance access then calls Refresh again until it
            // returns true.
            if (this.m_INIFile.Refresh() == false)
                return false;

            this.doLoad();
            return true;
        }

        /// <summary>更新フラグクリア用。</summary>
        private void doClearUpdate()
        {
            this.m_UpdatedRefreshIntervalSeconds = false;
            this.m_UpdatedEnableEventLogFilterLog = false;
        }

        public void Save()
        {
            // Only keys changed through their setters since the last load or save are written, but
            // the file is saved on every call.
            if (this.m_UpdatedRefreshIntervalSeconds)
                this.m_INIFile[c_RefreshIntervalSeconds].SetIntSingleValue(this.m_RefreshIntervalSeconds);

            if (this.m_UpdatedEnableEventLogFilterLog)
                this.m_INIFile[c_EnableEventLogFilterLog].SetBoolSingleValue(this.m_EnableEventLogFilterLog);

            this.m_INIFile.Save(UCSEnvironments.SystemCD);

            this.doClearUpdate();
        }

        #endregion
    }
}
