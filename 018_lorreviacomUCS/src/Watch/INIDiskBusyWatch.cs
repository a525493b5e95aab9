/*
 * Keeps the physical-disk busy-watch settings as static values backed by one INI file. Each value
 * has a key constant, a field and an updated flag. The static constructor opens the file and runs
 * Load, which reads each key with a fallback and clears the flags. Setters flag changed values,
 * and the disk-name list is flagged on any assignment. Save pushes only flagged keys into the
 * INIFile, saves it with UCSEnvironments.SystemCD, then clears the flags. Refresh reloads
 * everything when the INIFile reports true.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Watch
{
    public class INIDiskBusyWatch
    {
        /// <summary>
        /// This is the file name only; INISystem.INIFileFolderPath supplies the folder in the
        /// static constructor.
        /// </summary>
        public const string c_FileName = "UCSDiskBusyWatch.ini";
        private static INIFile s_INIFile = null;

        /// <summary>
        /// Gives direct access to the shared INIFile; edits made through it do not set any updated
        /// flag here.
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
                // An equal value leaves the flag unset, so Save leaves the Automatic key as it is.
                if (s_Automatic != value)
                {
                    s_Automatic = value;
                    s_UpdatedAutomatic = true;
                }
            }
        }

        private const string c_PhysicalDiskNames = "PhysicalDiskNames";
        private static string[] s_PhysicalDiskNames;
        private static bool s_UpdatedPhysicalDiskNames;
        public static string[] PhysicalDiskNames
        {
            get
            {
                return s_PhysicalDiskNames;
            }
            set
            {
                // Flagged on every assignment, without comparing arrays, so even reassigning the
                // same array makes Save rewrite PhysicalDiskNames.
                s_PhysicalDiskNames = value;
                s_UpdatedPhysicalDiskNames = true;
            }
        }

        private const string c_AverageInstanceName = "AverageInstanceName";
        private static string s_AverageInstanceName;
        private static bool s_UpdatedAverageInstanceName;
        public static string AverageInstanceName
        {
            get
            {
                return s_AverageInstanceName;
            }
            set
            {
                // String != compares content, so assigning an equal string built elsewhere does
                // not flag the key.
                if (s_AverageInstanceName != value)
                {
                    s_AverageInstanceName = value;
                    s_UpdatedAverageInstanceName = true;
                }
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
        /// Runs once, before the first use of any static member, so every property returns loaded
        /// values.
        /// </summary>
        static INIDiskBusyWatch()
        {
            s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false);

            Load();
        }

        private static void Load()
        {
            // The fallbacks for absent keys are Automatic true, instance name "_Total",
            // WatchIntervalSeconds 60, write intervals 900 and 300, and output number 5.
            s_Automatic = s_INIFile[c_Automatic].GetBoolSingleValue(true);
            // The names come straight from the key's Params, with no fallback value.
            s_PhysicalDiskNames = s_INIFile[c_PhysicalDiskNames].Params;
            s_AverageInstanceName = s_INIFile[c_AverageInstanceName].GetStringSingleValue("_Total");
            s_WatchIntervalSeconds = s_INIFile[c_WatchIntervalSeconds].GetIntSingleValue(60);
            s_WriteMonitorIntervalSeconds = s_INIFile[c_WriteMonitorIntervalSeconds].GetIntSingleValue(900);
            s_WriteMonitorIntervalSeconds_Short = s_INIFile[c_WriteMonitorIntervalSeconds_Short].GetIntSingleValue(300);
            s_WriteMonitorShortIntervalOutputNumber = s_INIFile[c_WriteMonitorShortIntervalOutputNumber].GetIntSingleValue(5);

            // After the reads, no field counts as changed, so an immediate Save writes no key.
            ClearUpdate();
        }

        /// <summary>
        /// Load runs only when INIFile.Refresh returns true; it replaces every field and clears the
        /// flags, discarding unsaved setter changes.
        /// </summary>
        public static void Refresh()
        {
            if (s_INIFile.Refresh())
            {
                Load();
            }
        }

        /// <summary>
        /// Resets all seven flags; Load and Save both call it, so only changes made afterwards are
        /// pending.
        /// </summary>
        private static void ClearUpdate()
        {
            s_UpdatedAutomatic = false;
            s_UpdatedPhysicalDiskNames = false;
            s_UpdatedAverageInstanceName = false;
            s_UpdatedWatchIntervalSeconds = false;
            s_UpdatedWriteMonitorIntervalSeconds = false;
            s_UpdatedWriteMonitorIntervalSeconds_Short = false;
            s_UpdatedWriteMonitorShortIntervalOutputNumber = false;
        }

        public static void Save()
        {
            // Only flagged keys are copied, so keys never set through the properties keep the
            // INIFile's current text.
            if (s_UpdatedAutomatic)
            {
                // Written through SingleValue as bool.ToString(), which yields "True" or "False",
                // rather than through SetBoolSingleValue.
                s_INIFile[c_Automatic].SingleValue = s_Automatic.ToString();
            }
            if (s_UpdatedPhysicalDiskNames)
            {
                s_INIFile[c_PhysicalDiskNames].Params = s_PhysicalDiskNames;
            }
            if (s_UpdatedAverageInstanceName)
            {
                // Stored as text through SingleValue; ToString on a string returns that same
                // string.
                s_INIFile[c_AverageInstanceName].SingleValue = s_AverageInstanceName.ToString();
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

            // The save follows the copies so that it includes them.
            s_INIFile.Save(UCSEnvironments.SystemCD);

            // This is reached only if the save call returns, so a throwing save leaves the changes
            // flagged.
            ClearUpdate();
        }
    }
}
