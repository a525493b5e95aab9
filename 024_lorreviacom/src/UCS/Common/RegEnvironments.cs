using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// Folder paths of UCS set in the registry (HKLM\Software\Bridge\UCS); an absent value is
    /// an empty string, and INISystem then takes its own default.
    /// </summary>
    public class RegEnvironments
    {
        private const string c_UCSRootFolderPath = "UCSRootFolderPath";
        private const string c_INIFileFolderPath = "INIFileFolderPath";
        private const string c_PoolFolderPath = "PoolFolderPath";
        private const string c_MailFolderPath = "MailFolderPath";
        private const string c_StatisticsFolderPath = "StatisticsFolderPath";

        private static string s_UCSRootFolderPath = string.Empty;
        private static string s_INIFileFolderPath = string.Empty;
        private static string s_PoolFolderPath = string.Empty;
        private static string s_MailFolderPath = string.Empty;
        private static string s_StatisticsFolderPath = string.Empty;

        /// <summary>
        /// UCS root folder
        /// </summary>
        public static string UCSRootFolderPath { get { return s_UCSRootFolderPath; } }
        /// <summary>
        /// Folder of the UCS INI files
        /// </summary>
        public static string INIFileFolderPath { get { return s_INIFileFolderPath; } }
        /// <summary>
        /// Folder of the monitor files
        /// </summary>
        public static string PoolFolderPath { get { return s_PoolFolderPath; } }
        /// <summary>
        /// Folder of the mail files
        /// </summary>
        public static string MailFolderPath { get { return s_MailFolderPath; } }
        /// <summary>
        /// Folder of the statistics files
        /// </summary>
        public static string StatisticsFolderPath { get { return s_StatisticsFolderPath; } }

        /// <summary>
        /// Reads the values again from the registry.
        /// </summary>
        public static void Refresh()
        {
            using (RegReader l_RegReader = new RegReader(RegBase.RegTypeCode.Machine, UCSEnvironments.SystemCD))
            {
                s_UCSRootFolderPath = l_RegReader.GetString(c_UCSRootFolderPath, string.Empty);
                s_INIFileFolderPath = l_RegReader.GetString(c_INIFileFolderPath, string.Empty);
                s_PoolFolderPath = l_RegReader.GetString(c_PoolFolderPath, string.Empty);
                s_MailFolderPath = l_RegReader.GetString(c_MailFolderPath, string.Empty);
                s_StatisticsFolderPath = l_RegReader.GetString(c_StatisticsFolderPath, string.Empty);
            }
        }
    }
}
