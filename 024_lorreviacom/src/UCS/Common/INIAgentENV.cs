/*
 * Holds the node's agent settings from UCSAgentENV.ini in static fields shared by the whole
 * process. The static constructor runs Reload once, so the first use of any member reads the file;
 * each key that is missing takes a default, and some defaults depend on values read before them.
 * The setters change only memory. Save writes every value back in the current layout and
 * recomputes AgentNotInstall, and a later Reload replaces anything not yet saved.
 */
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// UCSAgentENV.ini: who this node is (owner, node, password of the web service, WebGate,
    /// node type and the watch functions allowed). Written by INIDownload.SaveINIAgentENV from
    /// the file handed out by the centre, read by every UCS program.
    /// </summary>
    /// <remarks>
    /// INIInstanceENV reads IsMultiInstanceNode while loading, so this class must not touch
    /// INIInstanceENV while loading.
    /// </remarks>
    public class INIAgentENV
    {
        /// <summary>
        /// File name, in INISystem.INIFileFolderPath
        /// </summary>
        public const string c_FileName = "UCSAgentENV.ini";

        /// <summary>
        /// Version of the file layout written by Save; "010001" is the older layout still read.
        /// </summary>
        public const string c_CurrentFileVersion = "010800";

        /// <summary>
        /// These key names are what the file stores, so renaming one makes existing files read it
        /// as a missing key, which then gets Reload's default.
        /// </summary>
        private const string c_FileVersion = "FileVersion";
        private const string c_CloudID = "CloudID";
        private const string c_CloudCD = "CloudCD";
        private const string c_OwnerID = "OwnerID";
        private const string c_OwnerCD = "OwnerCD";
        private const string c_NodeID = "NodeID";
        private const string c_AgentNodeType = "AgentNodeType";
        private const string c_AgentSalesNodeType = "AgentSalesNodeType";
        /// <summary>
        /// Stored encrypted (CryptoP2 keyed by the file name), never as plain text
        /// </summary>
        private const string c_WebServicePassword = "WebServicePassword";
        private const string c_UseIntelligence = "UseIntelligence";
        private const string c_UsePing = "UsePing";
        private const string c_UseHttp = "UseHttp";
        private const string c_UseTCPPort = "UseTCPPort";
        private const string c_UseCustomWatch = "UseCustomWatch";
        private const string c_IsUniversalOwner = "IsUniversalOwner";
        private const string c_IsMultiInstanceNode = "IsMultiInstanceNode";
        private const string c_WebGate = "WebGate";

        /// <summary>
        /// One copy per process. Reload and Save fill these fields, and the public properties give
        /// direct access to them.
        /// </summary>
        private static bool s_AgentNotInstall;
        private static string s_FileVersion;
        private static string s_CloudID;
        private static string s_CloudCD;
        private static string s_OwnerID;
        private static string s_OwnerCD;
        private static string s_NodeID;
        private static AgentNodeTypeCode s_AgentNodeType;
        private static AgentSalesNodeTypeCode s_AgentSalesNodeType;
        private static string s_WebServicePassword;
        private static bool s_UseIntelligence;
        private static bool s_UsePing;
        private static bool s_UseHttp;
        private static bool s_UseTCPPort;
        private static bool s_UseCustomWatch;
        private static bool s_IsUniversalOwner;
        private static bool s_IsMultiInstanceNode;
        private static INIAgentENV_WebGate s_WebGate;

        /// <summary>
        /// True while no agent settings are there (no file or no owner)
        /// </summary>
        public static bool AgentNotInstall { get { return s_AgentNotInstall; } }
        /// <summary>
        /// Layout version of the file as read ("" when there is no file)
        /// </summary>
        public static string FileVersion { get { return s_FileVersion; } }
        /// <summary>
        /// A set value stays in memory until Save writes it, and a Reload before that overwrites it
        /// with the file's value.
        /// </summary>
        public static string CloudID { get { return s_CloudID; } set { s_CloudID = value; } }
        public static string CloudCD { get { return s_CloudCD; } set { s_CloudCD = value; } }
        public static string OwnerID { get { return s_OwnerID; } set { s_OwnerID = value; } }
        public static string OwnerCD { get { return s_OwnerCD; } set { s_OwnerCD = value; } }
        public static string NodeID { get { return s_NodeID; } set { s_NodeID = value; } }
        public static AgentNodeTypeCode AgentNodeType { get { return s_AgentNodeType; } set { s_AgentNodeType = value; } }
        public static AgentSalesNodeTypeCode AgentSalesNodeType { get { return s_AgentSalesNodeType; } set { s_AgentSalesNodeType = value; } }
        public static string WebServicePassword { get { return s_WebServicePassword; } set { s_WebServicePassword = value; } }
        public static bool UseIntelligence { get { return s_UseIntelligence; } set { s_UseIntelligence = value; } }
        public static bool UsePing { get { return s_UsePing; } set { s_UsePing = value; } }
        public static bool UseHttp { get { return s_UseHttp; } set { s_UseHttp = value; } }
        public static bool UseTCPPort { get { return s_UseTCPPort; } set { s_UseTCPPort = value; } }
        public static bool UseCustomWatch { get { return s_UseCustomWatch; } set { s_UseCustomWatch = value; } }
        public static bool IsUniversalOwner { get { return s_IsUniversalOwner; } set { s_IsUniversalOwner = value; } }
        public static bool IsMultiInstanceNode { get { return s_IsMultiInstanceNode; } set { s_IsMultiInstanceNode = value; } }
        /// <summary>
        /// WebGate the agent talks to (FQDN and port)
        /// </summary>
        public static INIAgentENV_WebGate WebGate { get { return s_WebGate; } set { s_WebGate = value; } }

        /// <summary>
        /// True when the owner of this node is the UCS system owner
        /// </summary>
        public static bool IsUCSOwner { get { return CheckMethod.IsUCSOwner(s_OwnerCD); } }

        /// <summary>
        /// This runs once, on the first use of the type. If Reload throws here, the runtime reports
        /// the type as failed to initialize on later uses too, not only on this one.
        /// </summary>
        static INIAgentENV()
        {
            Reload();
        }

        /// <summary>
        /// Reads UCSAgentENV.ini again; a missing file or key gives empty values.
        /// </summary>
        public static void Reload()
        {
            INIFile l_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            s_FileVersion = l_INIFile[c_FileVersion].GetStringSingleValue(string.Empty);
            s_CloudID = l_INIFile[c_CloudID].GetStringSingleValue(string.Empty);
            s_CloudCD = l_INIFile[c_CloudCD].GetStringSingleValue(string.Empty);
            s_OwnerID = l_INIFile[c_OwnerID].GetStringSingleValue(string.Empty);
            s_OwnerCD = l_INIFile[c_OwnerCD].GetStringSingleValue(string.Empty);
            s_NodeID = l_INIFile[c_NodeID].GetStringSingleValue(string.Empty);
            // A missing key reads as Windows (100). The number is cast with no range check, so a
            // value not in AgentNodeTypeCode stays as that raw number.
            s_AgentNodeType = (AgentNodeTypeCode)l_INIFile[c_AgentNodeType].GetIntSingleValue((int)AgentNodeTypeCode.Windows);
            // This must come after the node type is read, because the default depends on it. For
            // example, AgentNodeType=140 with no AgentSalesNodeType key gives WindowsOnAmazon
            // (130).
            s_AgentSalesNodeType = (AgentSalesNodeTypeCode)l_INIFile[c_AgentSalesNodeType].GetIntSingleValue((int)GetDefaultAgentSalesNodeType(s_AgentNodeType));
            // This overload passes c_FileName as the key for the stored form of the password, and
            // Save passes the same string. If the two differ, the saved value no longer reads
            // back.
            s_WebServicePassword = l_INIFile[c_WebServicePassword].GetStringSingleValue(c_FileName, string.Empty);
            s_UseIntelligence = l_INIFile[c_UseIntelligence].GetBoolSingleValue(false);
            s_UsePing = l_INIFile[c_UsePing].GetBoolSingleValue(false);
            s_UseHttp = l_INIFile[c_UseHttp].GetBoolSingleValue(false);
            s_UseTCPPort = l_INIFile[c_UseTCPPort].GetBoolSingleValue(false);
            s_UseCustomWatch = l_INIFile[c_UseCustomWatch].GetBoolSingleValue(false);
            s_IsUniversalOwner = l_INIFile[c_IsUniversalOwner].GetBoolSingleValue(false);
            s_IsMultiInstanceNode = l_INIFile[c_IsMultiInstanceNode].GetBoolSingleValue(false);
            string l_WebGate = l_INIFile[c_WebGate].GetStringSingleValue(string.Empty);
            // An empty value builds a gate with an empty host and port 0 instead of parsing.
            // Because of this, WebGate is never null after Reload.
            if (l_WebGate.Length == 0)
            {
                s_WebGate = new INIAgentENV_WebGate(string.Empty, 0);
            }
            else
            {
                s_WebGate = new INIAgentENV_WebGate(l_WebGate);
            }
            // Whether the agent counts as installed depends only on OwnerID. A file with NodeID
            // and other keys set but an empty OwnerID still reports not installed.
            s_AgentNotInstall = (s_OwnerID.Length == 0);
        }

        /// <summary>
        /// Writes every value to UCSAgentENV.ini in the current layout version.
        /// </summary>
        public static void Save()
        {
            INIFile l_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            // The in-memory version is raised before writing, so a file read in the older "010001"
            // layout is written back as "010800".
            s_FileVersion = c_CurrentFileVersion;
            l_INIFile[c_FileVersion].SetStringSingleValue(s_FileVersion);
            l_INIFile[c_CloudID].SetStringSingleValue(s_CloudID);
            l_INIFile[c_CloudCD].SetStringSingleValue(s_CloudCD);
            l_INIFile[c_OwnerID].SetStringSingleValue(s_OwnerID);
            l_INIFile[c_OwnerCD].SetStringSingleValue(s_OwnerCD);
            l_INIFile[c_NodeID].SetStringSingleValue(s_NodeID);
            l_INIFile[c_AgentNodeType].SetIntSingleValue((int)s_AgentNodeType);
            l_INIFile[c_AgentSalesNodeType].SetIntSingleValue((int)s_AgentSalesNodeType);
            l_INIFile[c_WebServicePassword].SetStringSingleValue(c_FileName, s_WebServicePassword);
            l_INIFile[c_UseIntelligence].SetBoolSingleValue(s_UseIntelligence);
            l_INIFile[c_UsePing].SetBoolSingleValue(s_UsePing);
            l_INIFile[c_UseHttp].SetBoolSingleValue(s_UseHttp);
            l_INIFile[c_UseTCPPort].SetBoolSingleValue(s_UseTCPPort);
            l_INIFile[c_UseCustomWatch].SetBoolSingleValue(s_UseCustomWatch);
            l_INIFile[c_IsUniversalOwner].SetBoolSingleValue(s_IsUniversalOwner);
            l_INIFile[c_IsMultiInstanceNode].SetBoolSingleValue(s_IsMultiInstanceNode);
            // CSVString is read from the current WebGate object, so WebGate must hold an object
            // when Save runs. Reload always sets one.
            l_INIFile[c_WebGate].SetStringSingleValue(s_WebGate.CSVString);
            l_INIFile.Save(UCSEnvironments.SystemCD);
            // Recomputed here so that an OwnerID set through its property and then saved changes
            // AgentNotInstall. Setting OwnerID without saving leaves AgentNotInstall unchanged.
            s_AgentNotInstall = (s_OwnerID.Length == 0);
        }

        /// <summary>
        /// Sales node type of a node type, for settings that carry none.
        /// </summary>
        public static AgentSalesNodeTypeCode GetDefaultAgentSalesNodeType(AgentNodeTypeCode inAgentNodeType)
        {
            // Example: AWSEC2 (140) and WindowsAmazon (130) both map to WindowsOnAmazon (130), and
            // AzureVM (120) maps to WindowsOnAzureVM (120). Windows, the Azure SQL intelligence
            // agent (300) and any unlisted number fall to Windows, so Linux is never returned.
            switch (inAgentNodeType)
            {
                case AgentNodeTypeCode.WindowsAmazon:
                case AgentNodeTypeCode.AWSEC2:
                    return AgentSalesNodeTypeCode.WindowsOnAmazon;
                case AgentNodeTypeCode.Azure:
                    return AgentSalesNodeTypeCode.WindowsOnAzureRole;
                case AgentNodeTypeCode.AzureVM:
                    return AgentSalesNodeTypeCode.WindowsOnAzureVM;
                default:
                    return AgentSalesNodeTypeCode.Windows;
            }
        }
    }
}
