/*
 * Holds the drive-space watch settings as static values tied to one INI file. Each value has a key
 * constant, a field and an updated flag. The static constructor opens the file and calls Load,
 * which reads each key with a fallback and clears the flags. Setters flag changed values, and the
 * drive list is flagged on any assignment. Save writes just the flagged keys into the INIFile,
 * saves it with UCSEnvironments.SystemCD and clears the flags. Refresh reloads all fields when
 * INIFile.Refresh returns true.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Watch
{
    public class INIDiskSpaceWatch
    {
        /// <summary>
        /// This is the file name only; the folder is INISystem.INIFileFolderPath.
        /// </summary>
        public const string c_FileName = "UCSDiskSpaceWatch.ini";
        private static INIFile s_INIFile = null;

        /// <summary>
        /// Exposes the shared INIFile; direct edits through it bypass the updated flags.
        /// </summary>
        public static INIFile INIFile
        {
            get
            {
                return s_INIFile;
            }
        }

        private const string c_Automatic = "Automatic";
        private static bool s_Automatic;
        private static bool s_UpdatedAutomatic;
        public static bool Automatic
        {
            get
            {
                return s_Automatic;
            }
            set
            {
                // Setting the value it already has raises no flag, so Save leaves the key
                // untouched.
                if (s_Automatic != value)
                {
                    s_Automatic = value;
                    s_UpdatedAutomatic = true;
                }
            }
        }

        private const string c_DriveNames = "DriveNames";
        private static string[] s_DriveNames;
        /// <summary>
        /// The flag for DriveNames; the setter raises it on every assignment.
        /// </summary>
        private static bool s_UpdatedDriveNamess;
        public static string[] DriveNames
        {
            get
            {
                return s_DriveNames;
            }
            set
            {
                // The new array is not compared with the old one, so any assignment marks the
                // drive list for the next Save.
                s_DriveNames = value;
                s_UpdatedDriveNamess = true;
            }
        }

        private const string c_WatchIntervalSeconds = "WatchIntervalSeconds";
        private static int s_WatchIntervalSeconds;
        private static bool s_UpdatedWatchIntervalSeconds;
        public static int WatchIntervalSeconds
        {
            get
            {
                return s_WatchIntervalSeconds;
            }
            set
            {
                if (s_WatchIntervalSeconds != value)
                {
                    s_WatchIntervalSeconds = value;
                    s_UpdatedWatchIntervalSeconds = true;
                }
            }
        }
        private const string c_WriteMonitorIntervalSeconds = "WriteMonitorIntervalSeconds";
        private static int s_WriteMonitorIntervalSeconds;
        private static bool s_UpdatedWriteMonitorIntervalSeconds;
        public static int WriteMonitorIntervalSeconds
        {
            get
            {
                return s_WriteMonitorIntervalSeconds;
            }
            set
            {
                if (s_WriteMonitorIntervalSeconds != value)
                {
                    s_WriteMonitorIntervalSeconds = value;
                    s_UpdatedWriteMonitorIntervalSeconds = true;
                }
            }
        }
        private const string c_WriteMonitorIntervalSeconds_Short = "WriteMonitorIntervalSeconds_Short";
        private static int s_WriteMonitorIntervalSeconds_Short;
        private static bool s_UpdatedWriteMonitorIntervalSeconds_Short;
        public static int WriteMonitorIntervalSeconds_Short
        {
            get
            {
                return s_WriteMonitorIntervalSeconds_Short;
            }
            set
            {
                if (s_WriteMonitorIntervalSeconds_Short != value)
                {
                    s_WriteMonitorIntervalSeconds_Short = value;
                    s_UpdatedWriteMonitorIntervalSeconds_Short = true;
                }
            }
        }

        private const string c_WriteMonitorShortIntervalOutputNumber = "WriteMonitorShortIntervalOutputNumber";
        private static int s_WriteMonitorShortIntervalOutputNumber;
        private static bool s_UpdatedWriteMonitorShortIntervalOutputNumber;
        public static int WriteMonitorShortIntervalOutputNumber
        {
            get
            {
                return s_WriteMonitorShortIntervalOutputNumber;
            }
            set
            {
                if (s_WriteMonitorShortIntervalOutputNumber != value)
                {
                    s_WriteMonitorShortIntervalOutputNumber = value;
                    s_UpdatedWriteMonitorShortIntervalOutputNumber = true;
                }
            }
        }

        /// <summary>
        /// Runs once, on first use of any static member, so values are loaded before they are read.
        /// </summary>
        static INIDiskSpaceWatch()
        {
            s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false);

            Load();
        }

        private static void Load()
        {
            // Absent keys give Automatic true, WatchIntervalSeconds 300 and
            // WriteMonitorIntervalSeconds 1800.
            s_Automatic = s_INIFile[c_Automatic].GetBoolSingleValue(true);
            // The drive names are the key's Params as they stand, with no fallback.
            s_DriveNames = s_INIFile[c_DriveNames].Params;
            s_WatchIntervalSeconds = s_INIFile[c_WatchIntervalSeconds].GetIntSingleValue(300);
            s_WriteMonitorIntervalSeconds = s_INIFile[c_WriteMonitorIntervalSeconds].GetIntSingleValue(1800);
            // Both write intervals fall back to 1800, so they are equal unless the file sets them
            // apart; the output number falls back to 0.
            s_WriteMonitorIntervalSeconds_Short = s_INIFile[c_WriteMonitorIntervalSeconds_Short].GetIntSingleValue(1800);
            s_WriteMonitorShortIntervalOutputNumber = s_INIFile[c_WriteMonitorShortIntervalOutputNumber].GetIntSingleValue(0);

            // With all flags cleared, an immediate Save writes no key.
            ClearUpdate();
        }

        /// <summary>
        /// Reloads only when INIFile.Refresh returns true; Load replaces the fields and clears the
        /// flags, so unsaved changes are lost.
        /// </summary>
        public static void Refresh()
        {
            if (s_INIFile.Refresh())
            {
                Load();
            }
        }

        /// <summary>
        /// Resets all six flags after Load and after Save.
        /// </summary>
        private static void ClearUpdate()
        {
            s_UpdatedAutomatic = false;
            s_UpdatedDriveNamess = false;
            s_UpdatedWatchIntervalSeconds = false;
            s_UpdatedWriteMonitorIntervalSeconds = false;
            s_UpdatedWriteMonitorIntervalSeconds_Short = false;
            s_UpdatedWriteMonitorShortIntervalOutputNumber = false;
        }

        public static void Save()
        {
            // Keys whose flags are unset keep whatever the INIFile object holds.
            if (s_UpdatedAutomatic)
            {
                s_INIFile[c_Automatic].SetBoolSingleValue(s_Automatic);
            }
            if (s_UpdatedDriveNamess)
            {
                s_INIFile[c_DriveNames].Params = s_DriveNames;
            }
            if (s_UpdatedWatchIntervalSeconds)
            {
                s_INIFile[c_WatchIntervalSeconds].SetIntSingleValue(s_WatchIntervalSeconds);
            }
            if (s_UpdatedWriteMonitorIntervalSeconds)
            {
                s_INIFile[c_WriteMonitorIntervalSeconds].SetIntSingleValue(s_WriteMonitorIntervalSeconds);
            }
            if (s_UpdatedWriteMonitorIntervalSeconds_Short)
            {
                s_INIFile[c_WriteMonitorIntervalSeconds_Short].SetIntSingleValue(s_WriteMonitorIntervalSeconds_Short);
            }
            if (s_UpdatedWriteMonitorShortIntervalOutputNumber)
            {
                s_INIFile[c_WriteMonitorShortIntervalOutputNumber].SetIntSingleValue(s_WriteMonitorShortIntervalOutputNumber);
            }

            // This comes after the flagged copies, so the saved file includes them.
            s_INIFile.Save(UCSEnvironments.SystemCD);

            // Reached only if the save call returns; on an exception the flags stay set.
            ClearUpdate();
        }
    }
}
