/*
 * Holds three service timing settings read from BRGStoreSRV.ini into static fields. A property
 * setter that changes a value raises that value's updated flag. Save writes only the flagged keys,
 * saves the file and then clears the flags. The static constructor loads the file on first use and
 * saves it at once when it does not exist yet.
 */
namespace lorrevia.com.Bridge.Common
{
    public class INIStoreSRV
    {
        private const string c_FileName = "BRGStoreSRV.ini";
        private static INIFile s_INIFile;
        public static INIFile INIFile { get { return s_INIFile; } }

        static INIStoreSRV()
        {
            Reload();
            if (!s_INIFile.INIAttribute.Exists) Save();
        }
        public static void Reload()
        {
            // A new INIFile object replaces the old one, and every value is then read again from
            // it.
            s_INIFile = new INIFile(new BRGEnvironments(BRGEnvironments.BridgeSystemCD).INIFileFolderPath, c_FileName, false, false);
            doLoad();
        }
        /// <summary>
        /// Reloads the values only when s_INIFile.Refresh returns true, so an unchanged file keeps
        /// the current fields.
        /// </summary>
        public static void Refresh() { if (!s_INIFile.Refresh()) return; doLoad(); }
        private const string c_ServiceStartWaitSeconds = "ServiceStartWaitSeconds";
        private static int s_ServiceStartWaitSeconds;
        private static bool s_UpdatedServiceStartWaitSeconds;
        private const string c_MemoStoreRemoveIntervalSeconds = "MemoStoreRemoveIntervalSeconds";
        private static int s_MemoStoreRemoveIntervalSeconds;
        private static bool s_UpdatedMemoStoreRemoveIntervalSeconds;

        private const string c_ConsoleMessageRemoveIntervalDays = "ConsoleMessageRemoveIntervalDays";
        private static int s_ConsoleMessageRemoveIntervalDays;
        private static bool s_UpdatedConsoleMessageRemoveIntervalDays;

        private static void doLoad()
        {
            // Fixed arguments are 30 seconds for the start wait, 60 seconds for the memo store
            // removal interval and 100 days for console messages.
            s_ServiceStartWaitSeconds = s_INIFile[c_ServiceStartWaitSeconds].GetIntSingleValue(30);
            s_MemoStoreRemoveIntervalSeconds = s_INIFile[c_MemoStoreRemoveIntervalSeconds].GetIntSingleValue(60);
            s_ConsoleMessageRemoveIntervalDays = s_INIFile[c_ConsoleMessageRemoveIntervalDays].GetIntSingleValue(100);
        }
        /// <summary>
        /// Flags are cleared only after s_INIFile.Save returns, so if it throws they stay set and
        /// the next Save sets the same keys again.
        /// </summary>
        public static void Save()
        {
            if (s_UpdatedServiceStartWaitSeconds) s_INIFile[c_ServiceStartWaitSeconds].SetIntSingleValue(s_ServiceStartWaitSeconds);
            if (s_UpdatedMemoStoreRemoveIntervalSeconds) s_INIFile[c_MemoStoreRemoveIntervalSeconds].SetIntSingleValue(s_MemoStoreRemoveIntervalSeconds);
            if (s_UpdatedConsoleMessageRemoveIntervalDays) s_INIFile[c_ConsoleMessageRemoveIntervalDays].SetIntSingleValue(s_ConsoleMessageRemoveIntervalDays);

            s_INIFile.Save(BRGEnvironments.BridgeSystemCD);
            s_UpdatedServiceStartWaitSeconds = false;
            s_UpdatedMemoStoreRemoveIntervalSeconds = false;
            s_UpdatedConsoleMessageRemoveIntervalDays = false;
        }
        public static int ServiceStartWaitSeconds { get { return s_ServiceStartWaitSeconds; } set { if (s_ServiceStartWaitSeconds != value) { s_ServiceStartWaitSeconds = value; s_UpdatedServiceStartWaitSeconds = true; } } }
        public static int MemoStoreRemoveIntervalSeconds { get { return s_MemoStoreRemoveIntervalSeconds; } set { if (s_MemoStoreRemoveIntervalSeconds != value) { s_MemoStoreRemoveIntervalSeconds = value; s_UpdatedMemoStoreRemoveIntervalSeconds = true; } } }
        public static int ConsoleMessageRemoveIntervalDays { get { return s_ConsoleMessageRemoveIntervalDays; } set { if (s_ConsoleMessageRemoveIntervalDays != value) { s_ConsoleMessageRemoveIntervalDays = value; s_UpdatedConsoleMessageRemoveIntervalDays = true; } } }
    }
}
