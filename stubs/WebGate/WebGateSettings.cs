// Stand-in for WebGate's own data (its owners, nodes, users, endpoint and condition definitions):
// here one settings file of "Key=Value" lines, read again for every request.
using System;
using System.Collections.Generic;
using System.IO;
using lorrevia.com.Bridge.Common;

namespace WebGate
{
    /// <summary>
    /// The stand-in's settings file. Blank lines and lines starting with '#' or ';' are skipped; keys
    /// that may repeat take comma separated fields (a field that holds commas is quoted, CSV style):
    /// Listen=host:port, StoreFolder=path (default: "store" beside the settings file), DefineNumber=n (default 1),
    /// Owner=OwnerCD,OwnerID,WebServicePassword[,universal],
    /// Node=OwnerID,NodeID[,PrimaryInstanceID[,NodeCD[,Member[=Value]...]]] (the INIDownload members of its download),
    /// User=UserCD,Password, Endpoint=OwnerID,EndpointTypeNumber,WatchLocationTypeNumber,NodeID,ForDisplay,ForUse[,UseHTTPUserAgent],
    /// ErrorCondition=OwnerID,NodeID,Kind,Text (Kind: EventLog, TextLog, CPUBusy, Custom, DiskBusy, DiskSpace,
    /// PhysicalMemory, VirtualMemory), ErrorExcept=OwnerID,NodeID,Kind,Text (Kind: EventLog, TextLog),
    /// MORelay=Keyword,OwnerID,OwnerCD,NodeID.
    /// </summary>
    internal class WebGateSettings
    {
        private readonly Dictionary<string, string> m_Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<string[]>> m_Lists = new Dictionary<string, List<string[]>>(StringComparer.OrdinalIgnoreCase);

        public WebGateSettings(string inFilePath)
        {
            FilePath = Path.GetFullPath(inFilePath);
            foreach (string l_Line in File.ReadAllLines(FilePath))
            {
                string l_Text = l_Line.Trim();
                if (l_Text.Length == 0 || l_Text.StartsWith("#") || l_Text.StartsWith(";")) continue;
                int l_Equal = l_Text.IndexOf('=');
                if (l_Equal < 0) continue;
                string l_Key = l_Text.Substring(0, l_Equal).Trim();
                string l_Value = l_Text.Substring(l_Equal + 1).Trim();
                m_Values[l_Key] = l_Value;
                if (!m_Lists.ContainsKey(l_Key)) m_Lists[l_Key] = new List<string[]>();
                m_Lists[l_Key].Add(new CSV(l_Value).Items);
            }
        }

        public string FilePath { get; private set; }

        public string Listen
        {
            get { return doGetValue("Listen", "127.0.0.1:8080"); }
        }

        public string StoreFolder
        {
            get { return doGetValue("StoreFolder", Path.Combine(Path.GetDirectoryName(FilePath), "store")); }
        }

        public int DefineNumber
        {
            get { return int.Parse(doGetValue("DefineNumber", "1")); }
        }

        /// <summary>
        /// Lines of a repeatable key, each split at its commas ("Text" fields joined back by GetText).
        /// </summary>
        public List<string[]> GetLines(string inKey)
        {
            List<string[]> l_Lines;
            if (m_Lists.TryGetValue(inKey, out l_Lines)) return l_Lines;
            return new List<string[]>();
        }

        /// <summary>
        /// The fields from inIndex on, joined back with commas (a text that holds commas itself).
        /// </summary>
        public static string GetText(string[] inFields, int inIndex)
        {
            if (inFields.Length <= inIndex) return string.Empty;
            return string.Join(",", inFields, inIndex, inFields.Length - inIndex);
        }

        /// <summary>
        /// The Owner line of an owner code or owner ID; null when none.
        /// </summary>
        public string[] FindOwner(string inOwnerCD, string inOwnerID)
        {
            foreach (string[] l_Owner in GetLines("Owner"))
            {
                if (l_Owner.Length < 3) continue;
                if (inOwnerCD != null && string.Equals(l_Owner[0], inOwnerCD, StringComparison.OrdinalIgnoreCase)) return l_Owner;
                if (inOwnerID != null && l_Owner[1] == inOwnerID) return l_Owner;
            }
            return null;
        }

        /// <summary>
        /// The Node line of a node of an owner; null when none.
        /// </summary>
        public string[] FindNode(string inOwnerID, string inNodeID)
        {
            foreach (string[] l_Node in GetLines("Node"))
            {
                if (l_Node.Length >= 2 && l_Node[0] == inOwnerID && l_Node[1] == inNodeID) return l_Node;
            }
            return null;
        }

        private string doGetValue(string inKey, string inDefault)
        {
            string l_Value;
            if (m_Values.TryGetValue(inKey, out l_Value) && l_Value.Length > 0) return l_Value;
            return inDefault;
        }
    }
}
