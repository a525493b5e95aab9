// Stand-in for System.Management.ManagementObjectSearcher, ObjectQuery and ManagementObjectCollection
// (WMI), which Mono does not implement. It answers the two queries the callers send:
//   SELECT ... FROM Win32_Service WHERE Name = '<service name>'   (from the service definitions)
//   SELECT ... FROM Win32_Process WHERE ProcessId = <pid>         (from /proc)
using System;
using System.Collections;
using System.Collections.Generic;
using System.Management;
using System.Text.RegularExpressions;

namespace WindowsServices
{
    /// <summary>
    /// A WQL query text.
    /// </summary>
    public class ObjectQuery
    {
        public string QueryString { get; set; }
    }

    /// <summary>
    /// Runs a WQL query of the form "SELECT &lt;properties|*&gt; FROM &lt;class&gt; WHERE &lt;key&gt; = &lt;value&gt;".
    /// </summary>
    public class ManagementObjectSearcher : IDisposable
    {
        private static readonly Regex s_Query = new Regex(
            @"^\s*SELECT\s+(?<properties>.+?)\s+FROM\s+(?<class>\w+)\s+WHERE\s+(?<key>\w+)\s*=\s*(?:'(?<text>(?:[^'\\]|\\.)*)'|(?<number>\d+))\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        public ManagementObjectSearcher()
        {
            Query = new ObjectQuery();
        }

        public ManagementObjectSearcher(string inQueryString) : this()
        {
            Query.QueryString = inQueryString;
        }

        public ObjectQuery Query { get; private set; }

        public void Dispose()
        {
        }

        /// <summary>
        /// The matching objects with the selected properties. An unknown class throws InvalidClass; another
        /// form of query, key or property throws InvalidQuery.
        /// </summary>
        public ManagementObjectCollection Get()
        {
            Match l_Match = s_Query.Match(Query.QueryString ?? string.Empty);
            if (!l_Match.Success) throw new ManagementException(ManagementStatus.InvalidQuery);
            string l_Class = l_Match.Groups["class"].Value;
            string l_Key = l_Match.Groups["key"].Value;
            string l_Value = l_Match.Groups["text"].Success ? Regex.Replace(l_Match.Groups["text"].Value, @"\\(.)", "$1") : l_Match.Groups["number"].Value;

            Dictionary<string, object> l_Properties;
            string l_ClassKey;
            if (string.Equals(l_Class, "Win32_Service", StringComparison.OrdinalIgnoreCase))
            {
                l_ClassKey = "Name";
                l_Properties = getService(l_Value);
            }
            else if (string.Equals(l_Class, "Win32_Process", StringComparison.OrdinalIgnoreCase))
            {
                l_ClassKey = "ProcessId";
                l_Properties = getProcess(l_Value);
            }
            else
            {
                throw new ManagementException(ManagementStatus.InvalidClass);
            }
            if (!string.Equals(l_Key, l_ClassKey, StringComparison.OrdinalIgnoreCase)) throw new ManagementException(ManagementStatus.InvalidQuery);

            List<ManagementObject> l_Objects = new List<ManagementObject>();
            if (l_Properties != null) l_Objects.Add(new ManagementObject(select(l_Properties, l_Match.Groups["properties"].Value)));
            return new ManagementObjectCollection(l_Objects);
        }

        /// <summary>
        /// Win32_Service of a defined service, looked up by its service name (not its display name).
        /// </summary>
        private static Dictionary<string, object> getService(string inName)
        {
            ServiceDefinition l_Definition = ServiceDefinition.Find(inName);
            if (l_Definition == null || !string.Equals(l_Definition.ServiceName, inName, StringComparison.OrdinalIgnoreCase)) return null;

            Dictionary<string, object> l_Properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            l_Properties["Name"] = l_Definition.ServiceName;
            l_Properties["StartMode"] = l_Definition.StartMode;
            l_Properties["StartName"] = l_Definition.StartName;
            l_Properties["PathName"] = l_Definition.Program;
            l_Properties["DelayedAutoStart"] = l_Definition.DelayedAutoStart;
            return l_Properties;
        }

        /// <summary>
        /// Win32_Process of a running process (ids as UInt32, as WMI gives them).
        /// </summary>
        private static Dictionary<string, object> getProcess(string inProcessId)
        {
            int l_PID;
            if (!int.TryParse(inProcessId, out l_PID) || !LinuxProcess.Exists(l_PID)) return null;

            Dictionary<string, object> l_Properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            l_Properties["ProcessId"] = (uint)l_PID;
            l_Properties["ParentProcessId"] = (uint)LinuxProcess.GetParentProcessId(l_PID);
            l_Properties["CommandLine"] = LinuxProcess.GetCommandLine(l_PID);
            return l_Properties;
        }

        /// <summary>
        /// Keeps the selected properties ("*" keeps all); a property the class lacks is an invalid query.
        /// </summary>
        private static Dictionary<string, object> select(Dictionary<string, object> inProperties, string inSelectList)
        {
            if (inSelectList.Trim() == "*") return inProperties;

            Dictionary<string, object> l_Selected = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (string l_Name in inSelectList.Split(','))
            {
                string l_TrimmedName = l_Name.Trim();
                if (!inProperties.ContainsKey(l_TrimmedName)) throw new ManagementException(ManagementStatus.InvalidQuery);
                l_Selected[l_TrimmedName] = inProperties[l_TrimmedName];
            }
            return l_Selected;
        }
    }

    /// <summary>
    /// The objects a query found.
    /// </summary>
    public class ManagementObjectCollection : IEnumerable<ManagementObject>, IDisposable
    {
        private readonly List<ManagementObject> m_Objects;

        internal ManagementObjectCollection(List<ManagementObject> inObjects)
        {
            m_Objects = inObjects;
        }

        public IEnumerator<ManagementObject> GetEnumerator()
        {
            return m_Objects.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_Objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }
}
