using System;
using System.Collections.Generic;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// UCSDefineUp.ini: the error conditions and exceptions the centre defined for this node and
    /// its owner (one encoded row per line, keys ErrorConditions_&lt;Node|Owner&gt;_&lt;type&gt; and
    /// ErrorExcepts_&lt;Node|Owner&gt;_&lt;type&gt;, in the order the centre sorted them), and the number
    /// of the last settings upload. A missing file or key gives empty lists.
    /// </summary>
    public class INIDefineUp
    {
        /// <summary>
        /// File name, in INISystem.INIFileFolderPath
        /// </summary>
        public const string c_FileName = "UCSDefineUp.ini";

        private const string c_INIFileUploadNumber = "INIFileUploadNumber";

        private static TBLErrorCondition_CPUBusy[] s_TBLErrorConditions_Node_CPUBusy;
        /// <summary>
        /// CPUBusy conditions of the node
        /// </summary>
        public static TBLErrorCondition_CPUBusy[] TBLErrorConditions_Node_CPUBusy { get { return s_TBLErrorConditions_Node_CPUBusy; } }
        private static TBLErrorCondition_Custom[] s_TBLErrorConditions_Node_Custom;
        /// <summary>
        /// Custom conditions of the node
        /// </summary>
        public static TBLErrorCondition_Custom[] TBLErrorConditions_Node_Custom { get { return s_TBLErrorConditions_Node_Custom; } }
        private static TBLErrorCondition_DiskBusy[] s_TBLErrorConditions_Node_DiskBusy;
        /// <summary>
        /// DiskBusy conditions of the node
        /// </summary>
        public static TBLErrorCondition_DiskBusy[] TBLErrorConditions_Node_DiskBusy { get { return s_TBLErrorConditions_Node_DiskBusy; } }
        private static TBLErrorCondition_DiskSpace[] s_TBLErrorConditions_Node_DiskSpace;
        /// <summary>
        /// DiskSpace conditions of the node
        /// </summary>
        public static TBLErrorCondition_DiskSpace[] TBLErrorConditions_Node_DiskSpace { get { return s_TBLErrorConditions_Node_DiskSpace; } }
        private static TBLErrorCondition_EventLog[] s_TBLErrorConditions_Node_EventLog;
        /// <summary>
        /// EventLog conditions of the node
        /// </summary>
        public static TBLErrorCondition_EventLog[] TBLErrorConditions_Node_EventLog { get { return s_TBLErrorConditions_Node_EventLog; } }
        private static TBLErrorCondition_PhysicalMemory[] s_TBLErrorConditions_Node_PhysicalMemory;
        /// <summary>
        /// PhysicalMemory conditions of the node
        /// </summary>
        public static TBLErrorCondition_PhysicalMemory[] TBLErrorConditions_Node_PhysicalMemory { get { return s_TBLErrorConditions_Node_PhysicalMemory; } }
        private static TBLErrorCondition_VirtualMemory[] s_TBLErrorConditions_Node_VirtualMemory;
        /// <summary>
        /// VirtualMemory conditions of the node
        /// </summary>
        public static TBLErrorCondition_VirtualMemory[] TBLErrorConditions_Node_VirtualMemory { get { return s_TBLErrorConditions_Node_VirtualMemory; } }
        private static TBLErrorExcept_EventLog[] s_TBLErrorExcepts_Node_EventLog;
        /// <summary>
        /// EventLog exceptions of the node
        /// </summary>
        public static TBLErrorExcept_EventLog[] TBLErrorExcepts_Node_EventLog { get { return s_TBLErrorExcepts_Node_EventLog; } }
        private static TBLErrorCondition_CPUBusy[] s_TBLErrorConditions_Owner_CPUBusy;
        /// <summary>
        /// CPUBusy conditions of the owner
        /// </summary>
        public static TBLErrorCondition_CPUBusy[] TBLErrorConditions_Owner_CPUBusy { get { return s_TBLErrorConditions_Owner_CPUBusy; } }
        private static TBLErrorCondition_Custom[] s_TBLErrorConditions_Owner_Custom;
        /// <summary>
        /// Custom conditions of the owner
        /// </summary>
        public static TBLErrorCondition_Custom[] TBLErrorConditions_Owner_Custom { get { return s_TBLErrorConditions_Owner_Custom; } }
        private static TBLErrorCondition_DiskBusy[] s_TBLErrorConditions_Owner_DiskBusy;
        /// <summary>
        /// DiskBusy conditions of the owner
        /// </summary>
        public static TBLErrorCondition_DiskBusy[] TBLErrorConditions_Owner_DiskBusy { get { return s_TBLErrorConditions_Owner_DiskBusy; } }
        private static TBLErrorCondition_DiskSpace[] s_TBLErrorConditions_Owner_DiskSpace;
        /// <summary>
        /// DiskSpace conditions of the owner
        /// </summary>
        public static TBLErrorCondition_DiskSpace[] TBLErrorConditions_Owner_DiskSpace { get { return s_TBLErrorConditions_Owner_DiskSpace; } }
        private static TBLErrorCondition_EventLog[] s_TBLErrorConditions_Owner_EventLog;
        /// <summary>
        /// EventLog conditions of the owner
        /// </summary>
        public static TBLErrorCondition_EventLog[] TBLErrorConditions_Owner_EventLog { get { return s_TBLErrorConditions_Owner_EventLog; } }
        private static TBLErrorCondition_PhysicalMemory[] s_TBLErrorConditions_Owner_PhysicalMemory;
        /// <summary>
        /// PhysicalMemory conditions of the owner
        /// </summary>
        public static TBLErrorCondition_PhysicalMemory[] TBLErrorConditions_Owner_PhysicalMemory { get { return s_TBLErrorConditions_Owner_PhysicalMemory; } }
        private static TBLErrorCondition_VirtualMemory[] s_TBLErrorConditions_Owner_VirtualMemory;
        /// <summary>
        /// VirtualMemory conditions of the owner
        /// </summary>
        public static TBLErrorCondition_VirtualMemory[] TBLErrorConditions_Owner_VirtualMemory { get { return s_TBLErrorConditions_Owner_VirtualMemory; } }
        private static TBLErrorExcept_EventLog[] s_TBLErrorExcepts_Owner_EventLog;
        /// <summary>
        /// EventLog exceptions of the owner
        /// </summary>
        public static TBLErrorExcept_EventLog[] TBLErrorExcepts_Owner_EventLog { get { return s_TBLErrorExcepts_Owner_EventLog; } }
        private static TBLErrorCondition_TextLog[] s_TBLErrorConditions_Node_TextLog;
        /// <summary>
        /// TextLog conditions of the node (the text log watch, WatchCacheBase)
        /// </summary>
        public static TBLErrorCondition_TextLog[] TBLErrorConditions_Node_TextLog { get { return s_TBLErrorConditions_Node_TextLog; } }
        private static TBLErrorCondition_TextLog[] s_TBLErrorConditions_Owner_TextLog;
        /// <summary>
        /// TextLog conditions of the owner
        /// </summary>
        public static TBLErrorCondition_TextLog[] TBLErrorConditions_Owner_TextLog { get { return s_TBLErrorConditions_Owner_TextLog; } }
        private static TBLErrorExcept_TextLog[] s_TBLErrorExcepts_Node_TextLog;
        /// <summary>
        /// TextLog exceptions of the node
        /// </summary>
        public static TBLErrorExcept_TextLog[] TBLErrorExcepts_Node_TextLog { get { return s_TBLErrorExcepts_Node_TextLog; } }
        private static TBLErrorExcept_TextLog[] s_TBLErrorExcepts_Owner_TextLog;
        /// <summary>
        /// TextLog exceptions of the owner
        /// </summary>
        public static TBLErrorExcept_TextLog[] TBLErrorExcepts_Owner_TextLog { get { return s_TBLErrorExcepts_Owner_TextLog; } }

        static INIDefineUp()
        {
            Reload();
        }

        /// <summary>
        /// Reads UCSDefineUp.ini again.
        /// </summary>
        public static void Reload()
        {
            INIFile l_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            s_TBLErrorConditions_Node_CPUBusy = doGetList(l_INIFile, "ErrorConditions_Node_CPUBusy", l_EncodeString => new TBLErrorCondition_CPUBusy(l_EncodeString)).ToArray();
            s_TBLErrorConditions_Node_Custom = doGetList(l_INIFile, "ErrorConditions_Node_Custom", l_EncodeString => new TBLErrorCondition_Custom(l_EncodeString)).ToArray();
            s_TBLErrorConditions_Node_DiskBusy = doGetList(l_INIFile, "ErrorConditions_Node_DiskBusy", l_EncodeString => new TBLErrorCondition_DiskBusy(l_EncodeString)).ToArray();
            s_TBLErrorConditions_Node_DiskSpace = doGetList(l_INIFile, "ErrorConditions_Node_DiskSpace", l_EncodeString => new TBLErrorCondition_DiskSpace(l_EncodeString)).ToArray();
            s_TBLErrorConditions_Node_EventLog = doGetList(l_INIFile, "ErrorConditions_Node_EventLog", l_EncodeString => new TBLErrorCondition_EventLog(l_EncodeString)).ToArray();
            s_TBLErrorConditions_Node_PhysicalMemory = doGetList(l_INIFile, "ErrorConditions_Node_PhysicalMemory", l_EncodeString => new TBLErrorCondition_PhysicalMemory(l_EncodeString)).ToArray();
            s_TBLErrorConditions_Node_VirtualMemory = doGetList(l_INIFile, "ErrorConditions_Node_VirtualMemory", l_EncodeString => new TBLErrorCondition_VirtualMemory(l_EncodeString)).ToArray();
            s_TBLErrorExcepts_Node_EventLog = doGetList(l_INIFile, "ErrorExcepts_Node_EventLog", l_EncodeString => new TBLErrorExcept_EventLog(l_EncodeString)).ToArray();
            s_TBLErrorConditions_Owner_CPUBusy = doGetList(l_INIFile, "ErrorConditions_Owner_CPUBusy", l_EncodeString => new TBLErrorCondition_CPUBusy(l_EncodeString)).ToArray();
            s_TBLErrorConditions_Owner_Custom = doGetList(l_INIFile, "ErrorConditions_Owner_Custom", l_EncodeString => new TBLErrorCondition_Custom(l_EncodeString)).ToArray();
            s_TBLErrorConditions_Owner_DiskBusy = doGetList(l_INIFile, "ErrorConditions_Owner_DiskBusy", l_EncodeString => new TBLErrorCondition_DiskBusy(l_EncodeString)).ToArray();
            s_TBLErrorConditions_Owner_DiskSpace = doGetList(l_INIFile, "ErrorConditions_Owner_DiskSpace", l_EncodeString => new TBLErrorCondition_DiskSpace(l_EncodeString)).ToArray();
            s_TBLErrorConditions_Owner_EventLog = doGetList(l_INIFile, "ErrorConditions_Owner_EventLog", l_EncodeString => new TBLErrorCondition_EventLog(l_EncodeString)).ToArray();
            s_TBLErrorConditions_Owner_PhysicalMemory = doGetList(l_INIFile, "ErrorConditions_Owner_PhysicalMemory", l_EncodeString => new TBLErrorCondition_PhysicalMemory(l_EncodeString)).ToArray();
            s_TBLErrorConditions_Owner_VirtualMemory = doGetList(l_INIFile, "ErrorConditions_Owner_VirtualMemory", l_EncodeString => new TBLErrorCondition_VirtualMemory(l_EncodeString)).ToArray();
            s_TBLErrorExcepts_Owner_EventLog = doGetList(l_INIFile, "ErrorExcepts_Owner_EventLog", l_EncodeString => new TBLErrorExcept_EventLog(l_EncodeString)).ToArray();
            s_TBLErrorConditions_Node_TextLog = doGetList(l_INIFile, "ErrorConditions_Node_TextLog", l_EncodeString => new TBLErrorCondition_TextLog(l_EncodeString)).ToArray();
            s_TBLErrorConditions_Owner_TextLog = doGetList(l_INIFile, "ErrorConditions_Owner_TextLog", l_EncodeString => new TBLErrorCondition_TextLog(l_EncodeString)).ToArray();
            s_TBLErrorExcepts_Node_TextLog = doGetList(l_INIFile, "ErrorExcepts_Node_TextLog", l_EncodeString => new TBLErrorExcept_TextLog(l_EncodeString)).ToArray();
            s_TBLErrorExcepts_Owner_TextLog = doGetList(l_INIFile, "ErrorExcepts_Owner_TextLog", l_EncodeString => new TBLErrorExcept_TextLog(l_EncodeString)).ToArray();
        }

        private static List<T> doGetList<T>(INIFile inINIFile, string inKeyword, Func<string, T> inCreate)
        {
            List<T> l_List = new List<T>();
            foreach (string l_EncodeString in inINIFile[inKeyword].Params)
            {
                l_List.Add(inCreate(l_EncodeString));
            }
            return l_List;
        }

        /// <summary>
        /// Keeps the number the centre gave the last upload of the settings files.
        /// </summary>
        public static void Save_INIFileUploadNumber(int inINIFileUploadNumber)
        {
            INIFile l_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            l_INIFile[c_INIFileUploadNumber].SetIntSingleValue(inINIFileUploadNumber);
            l_INIFile.Save(UCSEnvironments.SystemCD);
        }
    }
}
