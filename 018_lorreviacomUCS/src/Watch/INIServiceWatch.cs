using System.Collections.Generic;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// Static settings of the service watch (UCSServiceWatch.ini): the names of the watched services,
    /// one a line under ServiceNames, and how often an unchanged status is written again. Laid out
    /// like INIProcessWatch.
    /// </summary>
    public class INIServiceWatch
    {
        public const string c_FileName = "UCSServiceWatch.ini";

        private static INIFile s_INIFile;
        public static INIFile INIFile { get { return s_INIFile; } }

        private const string c_ServiceNames = "ServiceNames";
        private static string[] s_ServiceNames;
        public static string[] ServiceNames
        {
            get { return s_ServiceNames; }
            set { s_ServiceNames = value; }
        }

        private const string c_ServiceMonitorIntervalSeconds = "ServiceMonitorIntervalSeconds";
        private static int s_ServiceMonitorIntervalSeconds;
        public static int ServiceMonitorIntervalSeconds
        {
            get { return s_ServiceMonitorIntervalSeconds; }
        }

        static INIServiceWatch()
        {
            s_INIFile = new INIFile(lorrevia.com.UCS.Common.INISystem.INIFileFolderPath, c_FileName, false);
            Reload();
        }

        public static void Reload()
        {
            s_ServiceNames = s_INIFile[c_ServiceNames].Params;
            s_ServiceMonitorIntervalSeconds = s_INIFile[c_ServiceMonitorIntervalSeconds].GetIntSingleValue(1800);
        }

        /// <summary>
        /// Reloads only when the file changed on disk.
        /// </summary>
        public static void Refresh()
        {
            if (s_INIFile.Refresh())
            {
                Reload();
            }
        }

        /// <summary>
        /// The service list is always rewritten in full.
        /// </summary>
        public static void Save()
        {
            s_INIFile[c_ServiceNames].ParamList = new List<string>(s_ServiceNames);
            s_INIFile.Save(UCS.Common.UCSEnvironments.SystemCD);
        }

        /// <summary>
        /// サービス名が一覧にあるか (大文字小文字を区別しない)
        /// </summary>
        public static bool FindServiceName(string inServiceName)
        {
            foreach (string localServiceName in s_ServiceNames)
            {
                if (string.Compare(localServiceName, inServiceName, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
