using System;
using System.IO;
using Microsoft.Win32;

namespace lorrevia.com.Tests
{
    /// <summary>
    /// Points the Bridge root folder at a temporary folder through the registry value
    /// BRGEnvironments reads (HKLM\Software\Bridge\CommonValues RootFolderPath; Mono keeps the
    /// registry in files). The root is read once per process, so tests take their paths from
    /// BRGEnvironments, never from this folder.
    /// </summary>
    internal static class BridgeRoot
    {
        private static readonly object s_Lock = new object();
        private static string s_FolderPath;

        public static void Ensure()
        {
            lock (s_Lock)
            {
                if (s_FolderPath != null) return;

                string l_FolderPath = Path.Combine(Path.GetTempPath(), "lorrevia-tests-" + Guid.NewGuid().ToString("N"));
                // Created beforehand: BRGEnvironments sets folder ACLs only on a root it creates.
                Directory.CreateDirectory(l_FolderPath);
                using (RegistryKey l_Key = Registry.LocalMachine.CreateSubKey(@"Software\Bridge\CommonValues"))
                {
                    l_Key.SetValue("RootFolderPath", l_FolderPath);
                }
                // A page of two records keeps the paged log test short.
                string l_INIFolderPath = Path.Combine(l_FolderPath, "INIFile", "BRIDGECOMMON");
                Directory.CreateDirectory(l_INIFolderPath);
                File.WriteAllText(Path.Combine(l_INIFolderPath, "BRGLogSetting.ini"), "[PageRecordCount]\n2\n");
                s_FolderPath = l_FolderPath;
            }
        }

        /// <summary>A new empty folder under the system temp folder.</summary>
        public static string NewTempFolder()
        {
            string l_FolderPath = Path.Combine(Path.GetTempPath(), "lorrevia-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(l_FolderPath);
            return l_FolderPath;
        }
    }
}
