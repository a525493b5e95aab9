/*
 * Holds the CPU busy-watch settings as static values read from one INI file. Each setting has a
 * key-name constant, a typed field and an updated flag. The static constructor opens the file from
 * INISystem.INIFileFolderPath and runs Load, which reads every key with a fallback and then clears
 * all flags. Setters raise a flag only when the value changes, except the name list, which is
 * flagged on any assignment. Save copies just the flagged keys into the INIFile object, saves it
 * with UCSEnvironments.SystemCD and clears the flags.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Watch
{
    public class INICPUBusyWatch
    {
        /// <summary>
        /// This is the file name only; the folder comes from INISystem.INIFileFolderPath when the
        /// static constructor builds the INIFile.
        /// </summary>
        public const string c_FileName = "UCSCPUBusyWatch.ini";
        private static INIFile s_INIFile = null;

        /// <summary>
        /// Exposes the shared INIFile object itself, so a caller can change keys directly; such
        /// changes skip the updated flags, and the typed fields only see them after the next Load.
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
        /// <summary>
        /// Set by the setter when Automatic changes; Save writes the Automatic key only while this
        /// is true.
        /// </summary>
        private static bool s_UpdatedAutomatic;
        public static bool Automatic
        {
            get
            {
                return s_Automatic;
            }
            set
            {
                // Assigning the current value leaves the flag false. With Automatic already true
                // from the fallback, setting true again makes Save write nothing, so a missing key
                // stays missing.
                if (s_Automatic != value)
                {
                    s_Automatic = value;
                    s_UpdatedAutomatic = true;
                }
            }
        }

        private const string c_Average = "Average";
        private static bool s_Average;
        private static bool s_UpdatedAverage;
        public static bool Average
        {
            get
            {
                return s_Average;
            }
            set
            {
                if (s_Average != value)
                {
                    s_Average = value;
                    s_UpdatedAverage = true;
                }
            }
        }

        private const string c_CPUNames = "CPUNames";
        private static string[] s_CPUNames;
        private static bool s_UpdatedCPUNames;
        public static string[] CPUNames
        {
            get
            {
                return s_CPUNames;
            }
            // There is no comparison here: any assignment, even of the same array reference, flags
            // the names for writing on the next Save.
            set
            {
                s_CPUNames = value;
                s_UpdatedCPUNames = true;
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
                if (s_AverageInstanceName != value)
                {
                    s_AverageInstanceName = value;
                    s_UpdatedAverageInstanceName = true;
                }
            }
        }
        /// <summary>
        /// Returns the constant key name "Average", not the AverageInstanceName value, so it is the
        /// same whether "_Total" or any other instance name is configured.
        /// </summary>
        public static string AverageInstanceName4MonitorData
        {
            get
            {
                return c_Average;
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
        /// Runs once, on first use of any static member, so the file has been read before any
        /// property returns a value.
        /// </summary>
        static INICPUBusyWatch()
        {
            s_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false);

            Load();
        }

        private static void Load()
        {
            // Each read passes the value used when the key is absent: Automatic true, Average
            // false, instance name "_Total", WatchIntervalSeconds 60, write intervals 900 and 300,
            // output number 5.
            s_Automatic = s_INIFile[c_Automatic].GetBoolSingleValue(true);
            s_Average = s_INIFile[c_Average].GetBoolSingleValue(false);
            // Takes the key's whole Params array with no fallback; what a missing key yields is up
            // to INIFile.
            s_CPUNames = s_INIFile[c_CPUNames].Params;
            s_AverageInstanceName = s_INIFile[c_AverageInstanceName].GetStringSingleValue("_Total");
            s_WatchIntervalSeconds = s_INIFile[c_WatchIntervalSeconds].GetIntSingleValue(60);
            s_WriteMonitorIntervalSeconds = s_INIFile[c_WriteMonitorIntervalSeconds].GetIntSingleValue(900);
            s_WriteMonitorIntervalSeconds_Short = s_INIFile[c_WriteMonitorIntervalSeconds_Short].GetIntSingleValue(300);
            s_WriteMonitorShortIntervalOutputNumber = s_INIFile[c_WriteMonitorShortIntervalOutputNumber].GetIntSingleValue(5);

            // Clearing after the reads marks every field as matching the file, so a Save straight
            // after loading writes no key.
            ClearUpdate();
        }

        /// <summary>
        /// Resets every updated flag. Load and Save both call it, so only setter changes made
        /// afterwards count as pending.
        /// </summary>
        private static void ClearUpdate()
        {
            s_UpdatedAutomatic = false;
            s_UpdatedAverage = false;
            s_UpdatedCPUNames = false;
            s_UpdatedAverageInstanceName = false;
            s_UpdatedWatchIntervalSeconds = false;
            s_UpdatedWriteMonitorIntervalSeconds = false;
            s_UpdatedWriteMonitorIntervalSeconds_Short = false;
            s_UpdatedWriteMonitorShortIntervalOutputNumber = false;
        }

        /// <summary>
        /// Reloads only when INIFile.Refresh returns true. Load then overwrites every field and
        /// clears the flags, so values set but not yet saved are replaced by the file's.
        /// </summary>
        public static void Refresh()
        {
            if (s_INIFile.Refresh())
            {
                Load();
            }
        }

        /// <summary>
        /// Each key is written only if its flag is set, so unchanged keys keep whatever the INIFile
        /// object already holds.
        /// </summary>
        public static void Save()
        {
            if (s_UpdatedAutomatic)
            {
                s_INIFile[c_Automatic].SetBoolSingleValue(s_Automatic);
            }
            if (s_UpdatedAverage)
            {
                s_INIFile[c_Average].SetBoolSingleValue(s_Average);
            }
            if (s_UpdatedCPUNames)
            {
                s_INIFile[c_CPUNames].Params = s_CPUNames;
            }
            if (s_UpdatedAverageInstanceName)
            {
                s_INIFile[c_AverageInstanceName].SetStringSingleValue(s_AverageInstanceName);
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

            // Runs after the flagged keys are copied in; saving before the copy would persist the
            // earlier values.
            s_INIFile.Save(UCSEnvironments.SystemCD);

            // Flags clear only after the save call returns, so if it throws, the changes stay
            // pending for another Save.
            ClearUpdate();
        }
    }
}
