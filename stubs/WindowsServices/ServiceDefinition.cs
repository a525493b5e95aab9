// Stand-in for the Windows service manager's service database (the service keys it keeps in the
// registry): on Linux each service is one definition file in a folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace WindowsServices
{
    /// <summary>
    /// One service as the stand-in knows it, read from "&lt;ServiceName&gt;.ini" in FolderPath.
    /// The file holds "Key=Value" lines; blank lines and lines starting with '#', ';' or '[' are skipped.
    /// Keys: DisplayName (default: the service name), Program (the service exe, run under mono-service),
    /// DependsOn (service names, comma separated), StartMode (Auto, Manual or Disabled; default Manual),
    /// StartName (logon account; default LocalSystem), DelayedAutoStart (true/false; default false).
    /// </summary>
    internal class ServiceDefinition
    {
        private const string c_FolderVariable = "LORREVIA_SERVICES";
        private const string c_DefaultFolderPath = "/etc/lorrevia/services";
        private const string c_RunFolderVariable = "LORREVIA_SERVICES_RUN";
        private const string c_DefaultRunFolderName = "lorrevia-services";
        private const string c_Extension = ".ini";

        /// <summary>
        /// Folder of the definition files: $LORREVIA_SERVICES, else /etc/lorrevia/services.
        /// </summary>
        public static string FolderPath
        {
            get
            {
                string l_Path = Environment.GetEnvironmentVariable(c_FolderVariable);
                if (string.IsNullOrEmpty(l_Path)) return c_DefaultFolderPath;
                return l_Path;
            }
        }

        /// <summary>
        /// Folder of the mono-service lock files and the stand-in's state files:
        /// $LORREVIA_SERVICES_RUN, else /tmp/lorrevia-services (mono-service keeps its own locks in /tmp too).
        /// </summary>
        public static string RunFolderPath
        {
            get
            {
                string l_Path = Environment.GetEnvironmentVariable(c_RunFolderVariable);
                if (string.IsNullOrEmpty(l_Path)) return Path.Combine(Path.GetTempPath(), c_DefaultRunFolderName);
                return l_Path;
            }
        }

        /// <summary>
        /// Every defined service, ordered by service name; none when the folder does not exist.
        /// </summary>
        public static ServiceDefinition[] GetDefinitions()
        {
            List<ServiceDefinition> l_Definitions = new List<ServiceDefinition>();
            if (!Directory.Exists(FolderPath)) return l_Definitions.ToArray();

            string[] l_FilePaths = Directory.GetFiles(FolderPath, "*" + c_Extension);
            Array.Sort(l_FilePaths, StringComparer.OrdinalIgnoreCase);
            foreach (string l_FilePath in l_FilePaths)
            {
                l_Definitions.Add(new ServiceDefinition(l_FilePath));
            }
            return l_Definitions.ToArray();
        }

        /// <summary>
        /// Finds a service by its service name, else by its display name, ignoring case as the
        /// Windows service manager does. Null when neither matches.
        /// </summary>
        public static ServiceDefinition Find(string inName)
        {
            ServiceDefinition[] l_Definitions = GetDefinitions();
            foreach (ServiceDefinition l_Definition in l_Definitions)
            {
                if (string.Equals(l_Definition.ServiceName, inName, StringComparison.OrdinalIgnoreCase)) return l_Definition;
            }
            foreach (ServiceDefinition l_Definition in l_Definitions)
            {
                if (string.Equals(l_Definition.DisplayName, inName, StringComparison.OrdinalIgnoreCase)) return l_Definition;
            }
            return null;
        }

        private ServiceDefinition(string inFilePath)
        {
            Dictionary<string, string> l_Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string l_RawLine in File.ReadAllLines(inFilePath))
            {
                string l_Line = l_RawLine.Trim();
                if (l_Line.Length == 0 || l_Line.StartsWith("#") || l_Line.StartsWith(";") || l_Line.StartsWith("[")) continue;
                int l_Index = l_Line.IndexOf('=');
                if (l_Index <= 0) continue;
                l_Values[l_Line.Substring(0, l_Index).Trim()] = l_Line.Substring(l_Index + 1).Trim();
            }

            ServiceName = Path.GetFileNameWithoutExtension(inFilePath);
            DisplayName = getValue(l_Values, "DisplayName", ServiceName);
            Program = getValue(l_Values, "Program", string.Empty);
            DependsOn = getValue(l_Values, "DependsOn", string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < DependsOn.Length; i++)
            {
                DependsOn[i] = DependsOn[i].Trim();
            }
            StartMode = getValue(l_Values, "StartMode", "Manual");
            StartName = getValue(l_Values, "StartName", "LocalSystem");
            bool l_DelayedAutoStart;
            DelayedAutoStart = bool.TryParse(getValue(l_Values, "DelayedAutoStart", "false"), out l_DelayedAutoStart) && l_DelayedAutoStart;
        }

        private static string getValue(Dictionary<string, string> inValues, string inKey, string inDefault)
        {
            string l_Value;
            if (inValues.TryGetValue(inKey, out l_Value) && l_Value.Length != 0) return l_Value;
            return inDefault;
        }

        public string ServiceName { get; private set; }
        public string DisplayName { get; private set; }
        public string Program { get; private set; }
        public string[] DependsOn { get; private set; }
        public string StartMode { get; private set; }
        public string StartName { get; private set; }
        public bool DelayedAutoStart { get; private set; }

        /// <summary>
        /// Lock file mono-service writes while the service runs (its process id inside).
        /// </summary>
        public string LockFilePath
        {
            get { return Path.Combine(RunFolderPath, ServiceName + ".lock"); }
        }

        /// <summary>
        /// Last control the stand-in sent ("StartPending &lt;pid&gt;", or StopPending, PausePending or ContinuePending
        /// with the time it was sent in ticks):
        /// what the process itself cannot tell.
        /// </summary>
        public string StateFilePath
        {
            get { return Path.Combine(RunFolderPath, ServiceName + ".state"); }
        }

        /// <summary>
        /// True when this service names inServiceName among its dependencies.
        /// </summary>
        public bool DependsOnService(string inServiceName)
        {
            foreach (string l_Name in DependsOn)
            {
                if (string.Equals(l_Name, inServiceName, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }
    }
}
