/*
 * Holds the system-wide folder settings and a list of service runtime DLL version strings as
 * static state loaded from one INI file. The static constructor runs Reload, which opens the file
 * and has doLoad read every value. Missing keys fall back to a registry value, then to a path
 * built under the root folder. Property setters change only the in-memory value and raise a
 * per-value updated flag, and Save writes just the flagged values. Folder getters create their
 * folder lazily, on the first read after each load or change.
 */
using System.IO;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    public class INISystem
    {
        /// <summary>
        /// This file is opened from the bridge INI folder, never from INIFileFolderPath. Changing
        /// that setting therefore moves files opened through it, such as the mail settings, but not
        /// this one.
        /// </summary>
        public const string c_FileName = "UCSSystem.ini";

        /// <summary>
        /// A new INIFile replaces this one on every Reload. Save and Refresh act on whichever
        /// instance is current.
        /// </summary>
        private static INIFile s_INIFile;

        public static INIFile INIFile
        {
            get { return s_INIFile; }
        }

        /// <summary>
        /// Each c_ key constant names the INI entry that its matching field is read from in doLoad
        /// and written to in Save.
        /// </summary>
        private const string c_UCSRootFolderPath     = "UCSRootFolderPath";
        
        private static string s_UCSRootFolderPath;
        /// <summary>
        /// Set by the setter and cleared by doClearUpdate, so Save writes this key only after an
        /// explicit change.
        /// </summary>
        private static bool   s_UpdatedUCSRootFolderPath;

        public static string UCSRootFolderPath
        {
            get { return s_UCSRootFolderPath; }

            // Unlike the other paths, setting the root takes effect at once and is not compared
            // with the old value. The folder is created, then Save writes this value along with
            // any other pending changes. Reload then re-reads the file, so paths whose keys are
            // absent from it are rebuilt under the new root.
            set
            {
                s_UCSRootFolderPath = value;
                FileControl.CreateFolder(s_UCSRootFolderPath);
                s_UpdatedUCSRootFolderPath = true;
                Save();
                Reload();
            }
        }

        /// <summary>
        /// Checks the stored path without creating it, unlike the folder getters, which call
        /// CreateFolder.
        /// </summary>
        public static bool CheckExistsUCSRootFolder()
        {
            return Directory.Exists(s_UCSRootFolderPath);
        }

        private const string c_INIFileFolderPath = "INIFileFolderPath";

        private static string s_INIFileFolderPath;
        /// <summary>
        /// False after each load and after each change of path. The getter uses it to call
        /// CreateFolder once until the path changes again.
        /// </summary>
        private static bool s_CheckExitsINIFileFolder;
        private static bool s_UpdatedINIFileFolderPath;

        public static string INIFileFolderPath
        {
            get
            {
                // Lazy creation: the folder is made on the first read, not when the path is loaded
                // or assigned.
                if (s_CheckExitsINIFileFolder == false)
                {
                    FileControl.CreateFolder(s_INIFileFolderPath);
                    s_CheckExitsINIFileFolder = true;
                }

                return s_INIFileFolderPath;
            }

            set
            {
                // The comparison ignores case, so changing only letter case, for example C:\Data
                // to c:\data, is ignored and leaves nothing to save.
                if (s_INIFileFolderPath.ToLower() != value.ToLower())
                {
                    s_INIFileFolderPath = value;
                    s_CheckExitsINIFileFolder   = false;
                    s_UpdatedINIFileFolderPath  = true;
                }
            }
        }

        private const string c_PoolFolderPath = "PoolFolderPath";

        private static string s_PoolFolderPath;
        private static bool s_CheckExitsPoolFolder;
        private static bool s_UpdatedPoolFolderPath;

        public static string PoolFolderPath
        {
            get
            {
                if (s_CheckExitsPoolFolder == false)
                {
                    FileControl.CreateFolder(s_PoolFolderPath);
                    s_CheckExitsPoolFolder = true;
                }

                return s_PoolFolderPath;
            }

            set
            {
                // The comparison goes through the getter, so the current pool folder is created
                // before it runs. Otherwise this follows the same case-insensitive rule as
                // INIFileFolderPath; the mail, web hook, statistics and counter setters below work
                // the same way.
                if (PoolFolderPath.ToLower() != value.ToLower())
                {
                    s_PoolFolderPath = value;
                    s_CheckExitsPoolFolder  = false;
                    s_UpdatedPoolFolderPath = true;
                }
            }
        }

        private const string c_MailFolderPath = "MailFolderPath";

        private static string s_MailFolderPath;
        private static bool s_CheckExitsMailFolder;
        private static bool s_UpdatedMailFolderPath;

        public static string MailFolderPath
        {
            get
            {
                if (s_CheckExitsMailFolder == false)
                {
                    FileControl.CreateFolder(s_MailFolderPath);
                    s_CheckExitsMailFolder = true;
                }

                return s_MailFolderPath;
            }

            set
            {
                if (MailFolderPath.ToLower() != value.ToLower())
                {
                    s_MailFolderPath = value;
                    s_CheckExitsMailFolder  = false;
                    s_UpdatedMailFolderPath = true;
                }
            }
        }

        private const string c_WebHookFolderPath = "WebHookFolderPath";

        private static string s_WebHookFolderPath;
        private static bool s_CheckExitsWebHookFolder;
        private static bool s_UpdatedWebHookFolderPath;

        public static string WebHookFolderPath
        {
            get
            {
                if (s_CheckExitsWebHookFolder == false)
                {
                    FileControl.CreateFolder(s_WebHookFolderPath);
                    s_CheckExitsWebHookFolder = true;
                }

                return s_WebHookFolderPath;
            }

            set
            {
                if (WebHookFolderPath.ToLower() != value.ToLower())
                {
                    s_WebHookFolderPath = value;
                    s_CheckExitsWebHookFolder  = false;
                    s_UpdatedWebHookFolderPath = true;
                }
            }
        }

        private const string c_StatisticsFolderPath = "StatisticsFolderPath";

        private static string s_StatisticsFolderPath;
        private static bool s_CheckExitsStatisticsFolder;
        private static bool s_UpdatedStatisticsFolderPath;

        public static string StatisticsFolderPath
        {
            get
            {
                if (s_CheckExitsStatisticsFolder == false)
                {
                    FileControl.CreateFolder(s_StatisticsFolderPath);
                    s_CheckExitsStatisticsFolder = true;
                }

                return s_StatisticsFolderPath;
            }

            set
            {
                if (StatisticsFolderPath.ToLower() != value.ToLower())
                {
                    s_StatisticsFolderPath = value;
                    s_CheckExitsStatisticsFolder  = false;
                    s_UpdatedStatisticsFolderPath = true;
                }
            }
        }

        private const string c_CounterFolderPath      = "CounterFolderPath";

        private static string s_CounterFolderPath;
        private static bool s_CheckExitsCounterFolder;
        private static bool s_UpdatedCounterFolderPath;

        public static string CounterFolderPath
        {
            get
            {
                if (s_CheckExitsCounterFolder == false)
                {
                    FileControl.CreateFolder(s_CounterFolderPath);
                    s_CheckExitsCounterFolder = true;
                }

                return s_CounterFolderPath;
            }

            set
            {
                if (CounterFolderPath.ToLower() != value.ToLower())
                {
                    s_CounterFolderPath = value;
                    s_CheckExitsCounterFolder  = false;
                    s_UpdatedCounterFolderPath = true;
                }
            }
        }

        private const string c_ServiceRuntimeDLLVersions = "ServiceRuntimeDLLVersions";

        /// <summary>
        /// Built in doLoad from the INI entries merged with the built-in defaults, so the list is
        /// never shorter than the defaults.
        /// </summary>
        private static string[] s_ServiceRuntimeDLLVersions;
        private static bool s_UpdatedServiceRuntimeDLLVersions;

        public static string[] ServiceRuntimeDLLVersions
        {
            get { return s_ServiceRuntimeDLLVersions; }

            set
            {
                // The list is marked for saving only when CheckMethod.CompareStrings reports a
                // difference, so assigning an equal list leaves the flag unset.
                if (CheckMethod.CompareStrings(s_ServiceRuntimeDLLVersions, value) == false)
                {
                    s_ServiceRuntimeDLLVersions = value;
                    s_UpdatedServiceRuntimeDLLVersions = true;
                }
            }
        }

        /// <summary>
        /// Runs before the first use of any member, so the file has been read before any property
        /// returns a value.
        /// </summary>
        static INISystem()
        {
            Reload();
        }

        public static void Reload()
        {
            // The fresh INIFile means values come from the file as it now stands on disk.
            s_INIFile = new INIFile(UCSEnvironments.BRGEnvironments.INIFileFolderPath, c_FileName, false, false);

            doLoad();
        }

        private static void doLoad()
        {
            // Registry values are refreshed first because the GetDefault helpers fall back to them
            // when a key is missing.
            RegEnvironments.Refresh();

            // The root must be read first, because every later default other than a registry
            // override is built from s_UCSRootFolderPath.
            s_UCSRootFolderPath = s_INIFile[c_UCSRootFolderPath].GetStringSingleValue(GetDefaultRootFolderPath());
            s_INIFileFolderPath = s_INIFile[c_INIFileFolderPath].GetStringSingleValue(GetDefaultINIFileFolderPath());
            // Resetting each CheckExits flag makes the next getter call create the folder for the
            // newly loaded path.
            s_CheckExitsINIFileFolder = false;
            s_PoolFolderPath    = s_INIFile[c_PoolFolderPath].GetStringSingleValue(GetDefaultPoolFolderPath());
            s_CheckExitsPoolFolder = false;
            s_MailFolderPath    = s_INIFile[c_MailFolderPath].GetStringSingleValue(GetDefaultMailFolderPath());
            s_CheckExitsMailFolder  = false;
            s_WebHookFolderPath = s_INIFile[c_WebHookFolderPath].GetStringSingleValue(GetDefaultWebHookFolderPath());
            s_CheckExitsWebHookFolder  = false;
            s_StatisticsFolderPath = s_INIFile[c_StatisticsFolderPath].GetStringSingleValue(GetDefaultStatisticsFolderPath());
            s_CheckExitsStatisticsFolder = false;
            s_CounterFolderPath = s_INIFile[c_CounterFolderPath].GetStringSingleValue(GetDefaultCounterFolderPath());
            s_CheckExitsCounterFolder = false;
            // Params holds all values of the key as an array. The merge keeps them and appends any
            // built-in version that is not already listed.
            s_ServiceRuntimeDLLVersions = doMergeServiceRuntimeDLLVersions(s_INIFile[c_ServiceRuntimeDLLVersions].Params);

            // Loading overwrites any unsaved edits, so the updated flags are cleared to match what
            // was read.
            doClearUpdate();
        }

        private static string[] doMergeServiceRuntimeDLLVersions(string[] inServiceRuntimeDLLVersions)
        {
            // Appended in the order written here, which is not sorted.
            var lDefaultServiceRuntimeDLLVersions = new string[]
            {
                "2.3.0.0",
                "2.2.0.0",
                "2.1.0.0",
                "2.0.0.0",
                "1.8.0.0",
                "1.7.0.0",
                "1.0.0.0",
                "2.4.0.0",
                "2.5.0.0",
                "2.6.0.0",
                "2.7.0.0",
                "2.8.0.0",
                "2.9.0.0",
                "3.0.0.0",
                "3.1.0.0",
                "3.2.0.0",
                "3.3.0.0",
                "3.4.0.0",
                "3.5.0.0",
                "3.6.0.0",
                "3.7.0.0",
                "3.8.0.0",
                "3.9.0.0",
            };

            var lMargedServiceRuntimeDLLVersions = new System.Collections.Generic.List<string>(inServiceRuntimeDLLVersions);

            foreach (var lDefaultServiceRuntimeDLLVersion in lDefaultServiceRuntimeDLLVersions)
            {
                if (doFindServiceRuntimeDLLVersions(inServiceRuntimeDLLVersions, lDefaultServiceRuntimeDLLVersion) == false)
                {
                    lMargedServiceRuntimeDLLVersions.Add(lDefaultServiceRuntimeDLLVersion);
                }
            }

            return lMargedServiceRuntimeDLLVersions.ToArray();
        }

        /// <summary>
        /// Linear search that returns true on the first exact match; an empty array returns false.
        /// </summary>
        private static bool doFindServiceRuntimeDLLVersions(string[] inServiceRuntimeDLLVersions, string inDefaultServiceRuntimeDLLVersion)
        {
            foreach (var lServiceRuntimeDLLVersion in inServiceRuntimeDLLVersions)
            {
                if (lServiceRuntimeDLLVersion == inDefaultServiceRuntimeDLLVersion)
                {
                    return true;
                }
            }

            return false;
        }

        private static void doClearUpdate()
        {
            s_UpdatedUCSRootFolderPath      = false;
            s_UpdatedINIFileFolderPath      = false;
            s_UpdatedPoolFolderPath         = false;
            s_UpdatedMailFolderPath         = false;
            s_UpdatedWebHookFolderPath      = false;
            s_UpdatedStatisticsFolderPath   = false;
            s_UpdatedCounterFolderPath      = false;
            s_UpdatedServiceRuntimeDLLVersions = false;
        }

        /// <summary>
        /// A non-empty registry value wins; otherwise a fixed folder on drive C is used.
        /// </summary>
        private static string GetDefaultRootFolderPath()
        {
            if (RegEnvironments.UCSRootFolderPath.Length != 0)
            {
                return RegEnvironments.UCSRootFolderPath;
            }
            else
            {
                return @"C:\AppBridgeMonitor";
            }
        }

        /// <summary>
        /// Tries three sources in turn. First the registry value, then an INIFile subfolder of the
        /// root if it already exists, and last the bridge INI folder. The subfolder is only
        /// checked, never created, here.
        /// </summary>
        private static string GetDefaultINIFileFolderPath()
        {
            if (RegEnvironments.INIFileFolderPath.Length != 0)
            {
                return RegEnvironments.INIFileFolderPath;
            }
            else
            {
                var lUCSINIFileFolderInfo = new DirectoryInfo(Path.Combine(s_UCSRootFolderPath, @"INIFile"));

                if (lUCSINIFileFolderInfo.Exists == true)
                {
                    return lUCSINIFileFolderInfo.FullName;
                }
                else
                {
                    return UCSEnvironments.BRGEnvironments.INIFileFolderPath;
                }
            }
        }

        private static string GetDefaultPoolFolderPath()
        {
            if (RegEnvironments.PoolFolderPath.Length != 0)
            {
                return RegEnvironments.PoolFolderPath;
            }
            else
            {
                return Path.Combine(s_UCSRootFolderPath, UCSEnvironments.PoolFolderName);
            }
        }

        private static string GetDefaultMailFolderPath()
        {
            if (RegEnvironments.MailFolderPath.Length != 0)
            {
                return RegEnvironments.MailFolderPath;
            }
            else
            {
                return Path.Combine(s_UCSRootFolderPath, UCSEnvironments.MailFolderName);
            }
        }

        /// <summary>
        /// The web hook and counter folders have no registry override and always default to a
        /// folder under the root.
        /// </summary>
        private static string GetDefaultWebHookFolderPath()
        {
            return Path.Combine(s_UCSRootFolderPath, UCSEnvironments.WebHookFolderName);
        }

        private static string GetDefaultStatisticsFolderPath()
        {
            if (RegEnvironments.StatisticsFolderPath.Length != 0)
            {
                return RegEnvironments.StatisticsFolderPath;
            }
            else
            {
                return Path.Combine(s_UCSRootFolderPath, UCSEnvironments.StatisticsFolderName);
            }
        }

        private static string GetDefaultCounterFolderPath()
        {
            return Path.Combine(s_UCSRootFolderPath, UCSEnvironments.CounterFolderName);
        }

        /// <summary>
        /// Re-reads values only when the INIFile's own Refresh returns true. When it does, doLoad
        /// overwrites unsaved edits and clears their flags.
        /// </summary>
        public static void Refresh()
        {
            if (s_INIFile.Refresh() == false)
            {
                return;
            }

            doLoad();
        }

        /// <summary>
        /// Writes only the keys whose updated flag is set, saves the whole file under
        /// UCSEnvironments.SystemCD, and clears every flag. A default computed in doLoad for a
        /// missing key is not written back unless that value was assigned.
        /// </summary>
        public static void Save()
        {
            if (s_UpdatedUCSRootFolderPath == true)       s_INIFile[c_UCSRootFolderPath].SingleValue      = s_UCSRootFolderPath;
            if (s_UpdatedINIFileFolderPath == true)       s_INIFile[c_INIFileFolderPath].SingleValue      = s_INIFileFolderPath;
            if (s_UpdatedPoolFolderPath == true)          s_INIFile[c_PoolFolderPath].SingleValue         = s_PoolFolderPath;
            if (s_UpdatedMailFolderPath == true)          s_INIFile[c_MailFolderPath].SingleValue         = s_MailFolderPath;
            if (s_UpdatedWebHookFolderPath == true)       s_INIFile[c_WebHookFolderPath].SingleValue      = s_WebHookFolderPath;
            if (s_UpdatedStatisticsFolderPath == true)    s_INIFile[c_StatisticsFolderPath].SingleValue   = s_StatisticsFolderPath;
            if (s_UpdatedCounterFolderPath == true)       s_INIFile[c_CounterFolderPath].SingleValue      = s_CounterFolderPath;
            if (s_UpdatedServiceRuntimeDLLVersions == true) s_INIFile[c_ServiceRuntimeDLLVersions].Params = s_ServiceRuntimeDLLVersions;

            s_INIFile.Save(UCSEnvironments.SystemCD);

            doClearUpdate();
        }
    }
}
