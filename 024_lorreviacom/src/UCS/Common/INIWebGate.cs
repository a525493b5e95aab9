/*
 * Keeps two web gate settings as static values read from an INI file in the bridge INI folder:
 * PrimaryIntervalMinutes and the UseDirectAnotherAccess flag. Each setter writes through at once.
 * It flags the key, calls Save and then Reload, so the file and memory agree after every
 * assignment. Refresh re-reads the values only when the INIFile reports true.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    public class INIWebGate
    {
        private const string c_FileName                 = "UCSWebGate.ini";

        private static INIFile s_INIFile;

        public static INIFile INIFile
        {
            get { return s_INIFile; }
        }

        private const string c_PrimaryIntervalMinutes = "PrimaryIntervalMinutes";

        private static int  s_PrimaryIntervalMinutes;
        private static bool s_UpdatedPrimaryIntervalMinutes;

        public static int PrimaryIntervalMinutes
        {
            get { return s_PrimaryIntervalMinutes; }

            set
            {
                // The new value is not compared with the old one, so even an unchanged assignment
                // saves and reloads the file.
                s_PrimaryIntervalMinutes = value;
                s_UpdatedPrimaryIntervalMinutes = true;
                Save();
                Reload();
            }
        }

        private const string c_UseDirectAnotherAccess = "UseDirectAnotherAccess";
        private static bool s_UseDirectAnotherAccess;
        private static bool s_UpdatedUseDirectAnotherAccess;

        public static bool UseDirectAnotherAccess
        {
            get { return s_UseDirectAnotherAccess; }

            set
            {
                s_UseDirectAnotherAccess = value;
                s_UpdatedUseDirectAnotherAccess = true;
                Save();
                Reload();
            }
        }

        static INIWebGate()
        {
            Reload();
        }

        public static void Reload()
        {
            s_INIFile = new INIFile(UCSEnvironments.BRGEnvironments.INIFileFolderPath, c_FileName, false, false);

            doLoad();
        }

        private static void doLoad()
        {
            // A missing key gives a default of 10 minutes and true respectively.
            s_PrimaryIntervalMinutes    = s_INIFile[c_PrimaryIntervalMinutes].GetIntSingleValue(10);
            s_UseDirectAnotherAccess    = s_INIFile[c_UseDirectAnotherAccess].GetBoolSingleValue(true);

            // The values now match the file, so pending flags are cleared.
            doClear();
        }

        private static void doClear()
        {
            s_UpdatedPrimaryIntervalMinutes = false;
            s_UpdatedUseDirectAnotherAccess = false;
        }

        /// <summary>
        /// Skips reloading when the INIFile's Refresh returns false; otherwise doLoad replaces the
        /// values and clears the flags.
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
        /// Writes only the flagged keys, saves the file, then clears both flags.
        /// </summary>
        public static void Save()
        {
            if (s_UpdatedPrimaryIntervalMinutes == true)        s_INIFile[c_PrimaryIntervalMinutes].SetIntSingleValue(s_PrimaryIntervalMinutes);
            if (s_UpdatedUseDirectAnotherAccess == true)        s_INIFile[c_UseDirectAnotherAccess].SetBoolSingleValue(s_UseDirectAnotherAccess);

            s_INIFile.Save(UCSEnvironments.SystemCD);

            doClear();
        }
    }

}
