/*
 * Reads and writes the process-watch settings in UCSProcessWatch.ini. INIProcessName turns one CSV
 * line of the ProcessNames key into typed fields and back, and fills in defaults for trailing
 * items that are absent. INIProcessWatch is fully static: its static constructor opens the file
 * and calls Reload, which parses every ProcessNames line and the monitor interval. Refresh reloads
 * only when the file's Refresh reports true. Save always rewrites the whole ProcessNames list from
 * the current array, but writes the interval only when its setter recorded a change.
 */
using System.Collections.Generic;
using System.Linq;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Watch
{
    public class INIProcessName
    {
        private const int c_ItemMinCount = 1;
        private const int c_ItemMaxCount = 6;

        private const int c_ProcessName_Index = 0;
        public string ProcessName { get; set; }

        private const int c_Enable_Index = 1;
        public bool Enable { get; set; }

        private const int c_DisplayProcessName_Index = 2;
        public string DisplayProcessName { get; set; }

        private const int c_UseCommandLineRegularExpression_Index = 3;
        public bool UseCommandLineRegularExpression { get; set; }

        private const int c_CommandLineRegularExpression_Index = 4;
        public string CommandLineRegularExpression { get; set; }

        private const int c_CommandLineIgnoreCase_Index = 5;
        public bool CommandLineIgnoreCase { get; set; }

        public string CSVString
        {
            get
            {
                // Always emits all six items, so a line written here is read back through the
                // explicit-item branches of the setter rather than through the defaults.
                CSV tCSV = new CSV(c_ItemMaxCount);
                tCSV[c_ProcessName_Index] = ProcessName;
                tCSV[c_Enable_Index] = Enable.ToString();
                // Only the display name is Base64-encoded as UTF-8, and the setter decodes it; the
                // regular expression and the flags are stored as plain text.
                tCSV[c_DisplayProcessName_Index] = ConvertMethod.String2Base64_UTF8(DisplayProcessName);
                tCSV[c_UseCommandLineRegularExpression_Index] = UseCommandLineRegularExpression.ToString();
                tCSV[c_CommandLineRegularExpression_Index] = CommandLineRegularExpression;
                tCSV[c_CommandLineIgnoreCase_Index] = CommandLineIgnoreCase.ToString();
                return tCSV.Plain;
            }
            set
            {
                // Accepts one to six items. Later items are optional, and each missing one gets a
                // default. Example: "notepad.exe" alone gives Enable true, DisplayProcessName
                // "notepad.exe", no command-line matching, an empty expression and
                // CommandLineIgnoreCase true. "notepad.exe,False" changes only Enable.
                CSV tCSV = new CSV(value, CSV.StringStyle.Plain);
                if (tCSV.Items.Length < c_ItemMinCount)
                {
                    // The error messages read INIProcessWatch.INIFile, which runs
                    // INIProcessWatch's static constructor first if it has not run yet.
                    throw new UserException(INIProcessWatch.INIFile.INIFileName + " ProcessNames Param Error : CSV Item Count");
                }
                if (tCSV.Items.Length > c_ItemMaxCount)
                {
                    throw new UserException(INIProcessWatch.INIFile.INIFileName + " ProcessNames Param Error : CSV Item Count");
                }

                ProcessName = tCSV[c_ProcessName_Index];
                if (ProcessName.Length == 0)
                {
                    throw new UserException(INIProcessWatch.INIFile.INIFileName + " ProcessNames Param Error : ProcessName is null");
                }

                if (tCSV.Items.Length > c_Enable_Index)
                {
                    // An empty Enable item counts as true, the same as an absent one; any other
                    // text must parse as a bool or the line is rejected.
                    if (tCSV[c_Enable_Index].Length == 0)
                    {
                        Enable = true;
                    }
                    else
                    {
                        bool tResult;
                        if (!bool.TryParse(tCSV[c_Enable_Index], out tResult))
                        {
                            throw new UserException(INIProcessWatch.INIFile.INIFileName + " ProcessNames Param Error : Enable is Invalid");
                        }
                        Enable = tResult;
                    }
                }
                else
                {
                    Enable = true;
                }

                if (tCSV.Items.Length > c_DisplayProcessName_Index)
                {
                    // When the item exists it is always decoded, so the ProcessName fallback
                    // applies only to lines of one or two items.
                    DisplayProcessName = ConvertMethod.Base64_UTF82String(tCSV[c_DisplayProcessName_Index]);
                }
                else
                {
                    DisplayProcessName = ProcessName;
                }

                if (tCSV.Items.Length > c_UseCommandLineRegularExpression_Index)
                {
                    bool tResult;
                    // Unlike Enable, an empty item here fails bool.TryParse and throws.
                    if (!bool.TryParse(tCSV[c_UseCommandLineRegularExpression_Index], out tResult))
                    {
                        throw new UserException(INIProcessWatch.INIFile.INIFileName + " ProcessNames Param Error : UseCommandLineRegularExpression is Invalid");
                    }
                    UseCommandLineRegularExpression = tResult;
                }
                else
                {
                    UseCommandLineRegularExpression = false;
                }

                if (tCSV.Items.Length > c_CommandLineRegularExpression_Index)
                {
                    CommandLineRegularExpression = tCSV[c_CommandLineRegularExpression_Index];
                }
                else
                {
                    CommandLineRegularExpression = string.Empty;
                }

                if (tCSV.Items.Length > c_CommandLineIgnoreCase_Index)
                {
                    bool tResult;
                    if (!bool.TryParse(tCSV[c_CommandLineIgnoreCase_Index], out tResult))
                    {
                        throw new UserException(INIProcessWatch.INIFile.INIFileName + " ProcessNames Param Error : CommandLineIgnoreCase is Invalid");
                    }
                    CommandLineIgnoreCase = tResult;
                }
                else
                {
                    CommandLineIgnoreCase = true;
                }
            }
        }

        public INIProcessName(string inCSVString) { CSVString = inCSVString; }

        /// <summary>
        /// These defaults match what the CSV setter assigns to absent items, except that
        /// ProcessName and DisplayProcessName start empty.
        /// </summary>
        public INIProcessName()
        {
            ProcessName = string.Empty;
            Enable = true;
            DisplayProcessName = string.Empty;
            UseCommandLineRegularExpression = false;
            CommandLineRegularExpression = string.Empty;
            CommandLineIgnoreCase = true;
        }
    }

    public class INIProcessWatch
    {
        public const string c_FileName = "UCSProcessWatch.ini";

        /// <summary>
        /// Shared by every caller through static members. It is assigned in the static constructor
        /// before Reload, so the parse error messages can read its file name.
        /// </summary>
        private static INIFile s_INIFile;
        public static INIFile INIFile { get { return s_INIFile; } }

        private const string c_ProcessNames = "ProcessNames";
        private static INIProcessName[] s_INIProcessNames;
        public static INIProcessName[] INIProcessNames
        {
            get { return s_INIProcessNames; }
            set { s_INIProcessNames = value; }
        }

        private const string c_ProcessMonitorIntervalSeconds = "ProcessMonitorIntervalSeconds";
        private static int s_ProcessMonitorIntervalSeconds;
        public static int ProcessMonitorIntervalSeconds
        {
            get { return s_ProcessMonitorIntervalSeconds; }
            set
            {
                if (s_ProcessMonitorIntervalSeconds != value)
                {
                    s_ProcessMonitorIntervalSeconds = value;
                    s_UpdatedProcessMonitorIntervalSeconds = true;
                }
            }
        }
        private static bool s_UpdatedProcessMonitorIntervalSeconds;

        static INIProcessWatch()
        {
            s_INIFile = new INIFile(lorrevia.com.UCS.Common.INISystem.INIFileFolderPath, c_FileName, false);
            Reload();
        }

        public static void Reload()
        {
            // Parses into a local list and replaces the array only after every line succeeds. A
            // malformed line therefore throws UserException and leaves the previous array in
            // place; thrown from the static constructor, the error surfaces as a
            // TypeInitializationException.
            List<INIProcessName> tINIProcessNames = new List<INIProcessName>();
            foreach (string tCSVString in s_INIFile[c_ProcessNames].Params)
            {
                tINIProcessNames.Add(new INIProcessName(tCSVString));
            }
            s_INIProcessNames = tINIProcessNames.ToArray();

            // Read into the field rather than through the setter, with 1800 as the default, so
            // reloading does not count as a change.
            s_ProcessMonitorIntervalSeconds = s_INIFile[c_ProcessMonitorIntervalSeconds].GetIntSingleValue(1800);

            doClearUpdate();
        }

        private static void doClearUpdate()
        {
            s_UpdatedProcessMonitorIntervalSeconds = false;
        }

        public static void Refresh()
        {
            // Reloads only when the file's Refresh returns true; otherwise the in-memory values,
            // including unsaved edits, stay as they are.
            if (s_INIFile.Refresh())
            {
                Reload();
            }
        }

        public static void Save()
        {
            List<string> tParams = new List<string>();

            // Process names carry no update flags, so every Save replaces the stored list with one
            // CSVString per current entry, in array order.
            s_INIFile[c_ProcessNames].ParamList.Clear();
            foreach (INIProcessName tINIProcessName in s_INIProcessNames)
            {
                tParams.Add(tINIProcessName.CSVString);
            }
            s_INIFile[c_ProcessNames].ParamList = tParams;

            if (s_UpdatedProcessMonitorIntervalSeconds)
            {
                s_INIFile[c_ProcessMonitorIntervalSeconds].SetIntSingleValue(s_ProcessMonitorIntervalSeconds);
            }

            // The file is saved before the flag is cleared; if Save throws, the interval stays
            // marked as changed for the next attempt.
            s_INIFile.Save(UCS.Common.UCSEnvironments.SystemCD);
            doClearUpdate();
        }
    }
}
