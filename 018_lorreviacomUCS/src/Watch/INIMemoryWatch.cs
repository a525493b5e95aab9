/*
 * Keeps the memory-watch settings as static values loaded from one INI file. Each property setter
 * sets a per-key flag only when the value actually changes. Save writes just the flagged keys and
 * then saves the file, while Load reads every key and clears all flags. Reload builds a new
 * INIFile object and loads from it. Refresh loads again only when the existing object reports a
 * change, which also discards any values set but not yet saved.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Watch
{
    public class INIMemoryWatch
    {
        #region 定数

        /// <summary>ファイル名定義。</summary>
        public const string c_FileName = "UCSMemoryWatch.ini";

        #endregion

        #region INIFile

        /// <summary>INIFile。</summary>
        private static Bridge.Common.INIFile s_INIFile;

        /// <summary>INIFile。</summary>
        public static Bridge.Common.INIFile INIFile
        {
            get { return s_INIFile; }
        }

        #endregion

        #region プロパティ

        #region WatchPhysical

        /// <summary>定数定義。</summary>
        private const string c_WatchPhysical = "WatchPhysical";

        /// <summary>WatchPhysical。</summary>
        private static bool s_WatchPhysical;

        /// <summary>更新フラグ。</summary>
        private static bool s_UpdatedWatchPhysical;

        /// <summary>WatchPhysical。</summary>
        public static bool WatchPhysical
        {
            set
            {
                // A flag is raised only on a real change: setting true when the value is already
                // true leaves the flag clear, and Save does not touch that key. The other five
                // setters follow the same rule.
                if (s_WatchPhysical != value)
                {
                    s_WatchPhysical = value;
                    s_UpdatedWatchPhysical = true;

                }
            }

            get
            {
                return s_WatchPhysical;
            }
        }

        #endregion

        #region WatchVirtual

        /// <summary>定数定義。</summary>
        private const string c_WatchVirtual = "WatchVirtual";

        /// <summary>WatchVirtual。</summary>
        private static bool s_WatchVirtual;

        /// <summary>更新フラグ。</summary>
        private static bool s_UpdatedWatchVirtual;

        /// <summary>WatchVirtual。</summary>
        public static bool WatchVirtual
        {
            set
            {
                if (s_WatchVirtual != value)
                {
                    s_WatchVirtual = value;
                    s_UpdatedWatchVirtual = true;

                }
            }

            get
            {
                return s_WatchVirtual;
            }
        }

        #endregion
        #region WatchIntervalSeconds

        /// <summary>定数定義。</summary>
        private const string c_WatchIntervalSeconds = "WatchIntervalSeconds";

        /// <summary>WatchIntervalSeconds。</summary>
        private static int s_WatchIntervalSeconds;

        /// <summary>更新フラグ。</summary>
        private static bool s_UpdatedWatchIntervalSeconds;

        /// <summary>WatchIntervalSeconds。</summary>
        public static int WatchIntervalSeconds
        {
            set
            {
                // Example: if the file gave 60 and 60 is set again, nothing is flagged; setting
                // 120 flags the key, so Save writes 120.
                if (s_WatchIntervalSeconds != value)
                {
                    s_WatchIntervalSeconds = value;
                    s_UpdatedWatchIntervalSeconds = true;
                }
            }

            get
            {
                return s_WatchIntervalSeconds;
            }
        }

        #endregion

        #region WriteMonitorIntervalSeconds

        /// <summary>定数定義。</summary>
        private const string c_WriteMonitorIntervalSeconds = "WriteMonitorIntervalSeconds";

        /// <summary>WriteMonitorIntervalSeconds。</summary>
        private static int s_WriteMonitorIntervalSeconds;

        /// <summary>更新フラグ。</summary>
        private static bool s_UpdatedWriteMonitorIntervalSeconds;

        /// <summary>WriteMonitorIntervalSeconds。</summary>
        public static int WriteMonitorIntervalSeconds
        {
            set
            {
                if (s_WriteMonitorIntervalSeconds != value)
                {
                    s_WriteMonitorIntervalSeconds = value;
                    s_UpdatedWriteMonitorIntervalSeconds = true;

                }
            }

            get
            {
                return s_WriteMonitorIntervalSeconds;
            }
        }

        #endregion

        #region WriteMonitorIntervalSeconds_Short

        /// <summary>定数定義。</summary>
        private const string c_WriteMonitorIntervalSeconds_Short = "WriteMonitorIntervalSeconds_Short";

        /// <summary>WriteMonitorIntervalSeconds_Short。</summary>
        private static int s_WriteMonitorIntervalSeconds_Short;

        /// <summary>更新フラグ。</summary>
        private static bool s_UpdatedWriteMonitorIntervalSeconds_Short;

        /// <summary>WriteMonitorIntervalSeconds_Short。</summary>
        public static int WriteMonitorIntervalSeconds_Short
        {
            set
            {
                if (s_WriteMonitorIntervalSeconds_Short != value)
                {
                    s_WriteMonitorIntervalSeconds_Short = value;
                    s_UpdatedWriteMonitorIntervalSeconds_Short = true;
                }
            }

            get
            {
                return s_WriteMonitorIntervalSeconds_Short;
            }
        }

        #endregion

        #region WriteMonitorShortIntervalOutputNumber

        /// <summary>定数定義。</summary>
        private const string c_WriteMonitorShortIntervalOutputNumber = "WriteMonitorShortIntervalOutputNumber";

        /// <summary>WriteMonitorShortIntervalOutputNumber。</summary>
        private static int s_WriteMonitorShortIntervalOutputNumber;

        /// <summary>更新フラグ。</summary>
        private static bool s_UpdatedWriteMonitorShortIntervalOutputNumber;

        /// <summary>WriteMonitorShortIntervalOutputNumber。</summary>
        public static int WriteMonitorShortIntervalOutputNumber
        {
            set
            {
                if (s_WriteMonitorShortIntervalOutputNumber != value)
                {
                    s_WriteMonitorShortIntervalOutputNumber = value;
                    s_UpdatedWriteMonitorShortIntervalOutputNumber = true;

                }
            }

            get
            {
                return s_WriteMonitorShortIntervalOutputNumber;
            }
        }

        #endregion

        #endregion

        #region 初期化処理

        //初期化処理		
        static INIMemoryWatch()
        {
            //初期読み込み
            Reload();

        }
        #endregion

        /// <summary>
        /// Reload works unconditionally, unlike Refresh. It is also what the static constructor
        /// uses for the first read.
        /// </summary>
        public static void Reload()
        {
            // A new INIFile replaces the old one, so edits made to the previous object and not yet
            // saved are dropped.
            s_INIFile = new Bridge.Common.INIFile(Common.INISystem.INIFileFolderPath, c_FileName, false, false);

            Load();
        }

        #region 読み込み

        /// <summary>
        /// INIファイル読み出し
        /// </summary>
        private static void Load()
        {
            // Each key is read through the section accessor with a literal passed alongside (true,
            // true, 60, 900, 300, 5).
            s_WatchPhysical = s_INIFile[c_WatchPhysical].GetBoolSingleValue(true);
            s_WatchVirtual = s_INIFile[c_WatchVirtual].GetBoolSingleValue(true);
            s_WatchIntervalSeconds = s_INIFile[c_WatchIntervalSeconds].GetIntSingleValue(60);
            s_WriteMonitorIntervalSeconds = s_INIFile[c_WriteMonitorIntervalSeconds].GetIntSingleValue(900);
            s_WriteMonitorIntervalSeconds_Short = s_INIFile[c_WriteMonitorIntervalSeconds_Short].GetIntSingleValue(300);
            s_WriteMonitorShortIntervalOutputNumber= s_INIFile[c_WriteMonitorShortIntervalOutputNumber].GetIntSingleValue(5);

            // After a load the in-memory values equal the file, so no key counts as changed.
            ClearUpdate();
        }

        /// <summary>
        /// 更新フラグクリア用
        /// </summary>
        private static void ClearUpdate()
        {
            s_UpdatedWatchPhysical = false;
            s_UpdatedWatchVirtual = false;
            s_UpdatedWatchIntervalSeconds = false;
            s_UpdatedWriteMonitorIntervalSeconds = false;
            s_UpdatedWriteMonitorIntervalSeconds_Short = false;
            s_UpdatedWriteMonitorShortIntervalOutputNumber = false;
        }

        #endregion

        #region INIファイル更新

        /// <summary>
        /// INI再読込
        /// </summary>
        public static void Refresh()
        {
            // Load runs only when the INIFile's Refresh returns true. A reload overwrites every
            // static value and clears the flags, losing unsaved changes.
            if (s_INIFile.Refresh() == true)
                Load();
        }

        #endregion

        #region INIファイル保存

        public static void Save()
        {
            // Only flagged keys are copied into the INIFile, so unchanged keys keep their existing
            // text in the file.
            if (s_UpdatedWatchPhysical)
                s_INIFile[c_WatchPhysical].SingleValue = s_WatchPhysical.ToString();

            if (s_UpdatedWatchVirtual)
                s_INIFile[c_WatchVirtual].SingleValue = s_WatchVirtual.ToString();

            if (s_UpdatedWatchIntervalSeconds)
                s_INIFile[c_WatchIntervalSeconds].SetIntSingleValue(s_WatchIntervalSeconds);

            if (s_UpdatedWriteMonitorIntervalSeconds)
                s_INIFile[c_WriteMonitorIntervalSeconds].SetIntSingleValue(s_WriteMonitorIntervalSeconds);
            if (s_UpdatedWriteMonitorIntervalSeconds_Short)
                s_INIFile[c_WriteMonitorIntervalSeconds_Short].SetIntSingleValue(s_WriteMonitorIntervalSeconds_Short);

            if (s_UpdatedWriteMonitorShortIntervalOutputNumber)
                s_INIFile[c_WriteMonitorShortIntervalOutputNumber].SetIntSingleValue(s_WriteMonitorShortIntervalOutputNumber);


            // The file is saved even when no flag is set.
            s_INIFile.Save(Common.UCSEnvironments.SystemCD);

            // Flags are cleared after the save, so the next Save writes only keys changed after
            // this point.
            ClearUpdate();
        }

        #endregion

    }
}
