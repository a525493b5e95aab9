/*
 * Keeps one process-wide cached copy of UCSAPIConfig.ini, holding Mode403 and its refresh
 * interval. GetInstance creates that copy on first use. Once the interval has passed, GetInstance
 * asks the file whether it changed and reloads the values only if it did. Setters mark changed
 * values, and Save writes just those keys before persisting.
 */
using System;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    public class INIUCSAPIConfig
    {
        public INIFile INIFile { get; private set; }
        private static INIUCSAPIConfig s_INIUCSAPIConfig;
        /// <summary>
        /// Earliest moment at which GetInstance checks the file again. It is computed from the
        /// cached instance's own Mode403RefreshIntervalMilliseconds, so a reloaded interval takes
        /// effect from the following check.
        /// </summary>
        private static UTCDateTime s_NextTime;
        private const string c_INIUCSAPIConfigMutexString = "lorrevia.com.UCS.Common.INIUCSAPIConfig.GetInstance";


        private const string c_FileName = "UCSAPIConfig.ini";

        private const string c_Mode403 = "Mode403";
        private bool m_UpdateMode403;
        private bool m_Mode403;
        public bool Mode403
        {
            set
            {
                if (m_Mode403 != value)
                {
                    m_UpdateMode403 = true;
                    m_Mode403 = value;
                }
            }
            get
            {
                return m_Mode403;
            }
        }

        private const string c_Mode403RefreshIntervalMilliseconds = "Mode403RefreshIntervalMilliseconds";
        private bool m_UpdateMode403RefreshIntervalMilliseconds;
        private int m_Mode403RefreshIntervalMilliseconds;
        public int Mode403RefreshIntervalMilliseconds
        {
            get
            {
                return m_Mode403RefreshIntervalMilliseconds;
            }
            set
            {
                if (m_Mode403RefreshIntervalMilliseconds != value)
                {
                    m_UpdateMode403RefreshIntervalMilliseconds = true;
                    m_Mode403RefreshIntervalMilliseconds = value;
                }
            }
        }

        public UTCDateTime LastRefreshTime { get; private set; }

        // インスタンス取得.
        // ＊実行直前時間が(前回保持時間+更新間隔)を超えていたら、INIファイル再ロードする。
        public static INIUCSAPIConfig GetInstance()
        {
            // インスタンスが保持されていない
            if (s_INIUCSAPIConfig == null)
            {
                // Repeating the null test after taking the named WaitMutex keeps two callers that
                // both saw null from building two instances.
                using (new WaitMutex(c_INIUCSAPIConfigMutexString, WaitMutex.MutexRangeCode.Process))
                {
                    if (s_INIUCSAPIConfig == null)
                    {
                        var wData = new INIUCSAPIConfig();
                        // The deadline is set before the instance is published, so the cached
                        // instance always has one. With the 5000 ms fallback, an instance created
                        // at time T is next checked only after T plus 5 seconds.
                        doSetNextTime(wData);
                        s_INIUCSAPIConfig = wData;
                    }
                }
            }
            // インスタンスが保持されている場合、更新時間を超えていたら再ロード
            else if (doCheckRefreshTime())
            {
                using (new WaitMutex(c_INIUCSAPIConfigMutexString, WaitMutex.MutexRangeCode.Process))
                {
                    // Rechecked under the mutex, so only one of several callers past the deadline
                    // runs Refresh.
                    if (doCheckRefreshTime())
                    {
                        s_INIUCSAPIConfig.Refresh();
                        // The deadline moves forward even when Refresh returns false, so an
                        // unchanged file is checked at most once per interval.
                        doSetNextTime(s_INIUCSAPIConfig);
                    }
                }
            }
            return s_INIUCSAPIConfig;
        }

        private static bool doCheckRefreshTime()
        {
            // The comparison is strict: at exactly s_NextTime no refresh happens yet.
            if (UTCDateTime.NowDateTime.DateTime > s_NextTime.DateTime)
            {
                return true;
            }
            return false;
        }

        private static void doSetNextTime(INIUCSAPIConfig inINIUCSAPIConfig)
        {
            var wNext = UTCDateTime.NowDateTime.DateTime.AddMilliseconds(
                inINIUCSAPIConfig.Mode403RefreshIntervalMilliseconds
                );
            s_NextTime = new UTCDateTime(wNext);
        }



        public INIUCSAPIConfig()
        {
            INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            doLoad();
        }

        private void doLoad()
        {
            this.Mode403 = INIFile[c_Mode403].GetBoolSingleValue(false);

            // These assignments go through the setters, which raise dirty flags, so doClean must
            // follow.
            this.Mode403RefreshIntervalMilliseconds = INIFile[c_Mode403RefreshIntervalMilliseconds].GetIntSingleValue(5 * 1000);

            doClean();

            // Records only actual loads, not checks that found the file unchanged.
            this.LastRefreshTime = UTCDateTime.NowDateTime;
        }

        private void doClean()
        {
            m_UpdateMode403 = false;
            m_UpdateMode403RefreshIntervalMilliseconds = false;
        }

        /// <summary>
        /// Returns true only when INIFile.Refresh reports a change and the values were reloaded. A
        /// reload overwrites any unsaved setter changes.
        /// </summary>
        public bool Refresh()
        {
            // iniファイルが更新されていなかったら止める
            if (!INIFile.Refresh())
            {
                return false;
            }
            // iniファイル再ロード
            doLoad();
            return true;
        }


        /// <summary>
        /// Writes only the flagged keys, persists with UCSEnvironments.SystemCD, then clears the
        /// flags.
        /// </summary>
        public void Save()
        {
            if (m_UpdateMode403) INIFile[c_Mode403].SetBoolSingleValue(this.Mode403);
            if (m_UpdateMode403RefreshIntervalMilliseconds) INIFile[c_Mode403RefreshIntervalMilliseconds].SetIntSingleValue(this.Mode403RefreshIntervalMilliseconds);
            INIFile.Save(UCSEnvironments.SystemCD);
            doClean();
        }
    }
}
