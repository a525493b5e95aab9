/*
 * Reads, writes and encodes monitor records, each one a line in a UTF-8 file. A record is held as
 * an indexed BSTRX item list and stored as its Base64Extension string. New records are built from
 * agent and instance settings. Loaded records come from a decoded line, and the type code in field
 * 0 picks the concrete subclass. EncodeString writes the shared base fields first and then calls
 * SetItem so the subclass fills its own fields. Writers build per-owner file paths and hold a
 * named WaitMutex while the file is open.
 */
using System;
using System.IO;
using System.Text;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;
using TextReader = lorrevia.com.Bridge.Common.TextReader;
using TextWriter = lorrevia.com.Bridge.Common.TextWriter;
using Version = lorrevia.com.UCS.Common.Version;

namespace lorrevia.com.UCS.Monitor
{
    public abstract class MNTBase
    {
        public const string c_RecVersion010000 = "010000";
        public const string c_RecVersion010100 = "010100";
        public const string c_RecVersion010200 = "010200";

        /// <summary>
        /// New records take this value in the building constructor. It picks the 16-field base
        /// layout that EncodeString writes and the BSTRX constructor reads back.
        /// </summary>
        public static string CurrentRecVersion { get { return c_RecVersion010200; } }

        public const string c_FileExtension = ".ucsmonitor";

        public const string c_Statistics_FolderName_Removed = "Removed";

        /// <summary>
        /// Owner code and file name are upper-cased, so two callers that differ only in letter case
        /// wait on the same named mutex. The statistics name below is not upper-cased.
        /// </summary>
        public static string GetMutexNameMonitorFile(string inOwnerCD, string inFileName) { return "lorrevia.com.UTC.Common.MNTBase.MonitorFile." + inOwnerCD.ToUpper() + "." + inFileName.ToUpper(); }
        public static string GetMutexNameStatisticsFile(string inFileName) { return "lorrevia.com.UTC.Common.MNTBase.Statistics." + inFileName; }

        /// <summary>
        /// Returns true only when the name matches "UTC", exactly fourteen digits, an underscore,
        /// 32 hex digits and the monitor extension. The digits after the prefix must also parse as
        /// a UTCDateTime. outFileStamp is null when the pattern fails; otherwise it holds whatever
        /// TryParse produced.
        /// </summary>
        public static bool IsMonitorFile(FileInfo inFileInfo, out UTCDateTime outFileStamp)
        {
            outFileStamp = null;
            if (CheckMethod.RegularExpression(inFileInfo.Name, "^UTC[0-9]{14,14}_[0-9A-F]{32,32}\\" + c_FileExtension + "$", true) == false) return false;
            if (UTCDateTime.TryParse(inFileInfo.Name.Substring(3, c_BaseItemCount_010100), false, out outFileStamp) == false) return false;
            return true;
        }
        /// <summary>
        /// Each line of the file is decoded as one record, so the returned array follows the line
        /// order of the file. Field 0 holds the numeric type code that picks the subclass
        /// constructor, and that constructor reads the rest of the fields. An empty file gives an
        /// empty array.
        /// </summary>
        public static MNTBase[] GetUCSMonitorFile(string inFilePath)
        {
            System.Collections.Generic.List<MNTBase> tMNTBaseList = new System.Collections.Generic.List<MNTBase>();
            using (TextReader tTextReader = new TextReader(inFilePath, Encoding.UTF8))
            {
                while (tTextReader.Read() == true)
                {
                    BSTRX tBSTRX = new BSTRX(tTextReader.Line, BSTRX.StringStyle.Base64Extension);
                    // int.Parse throws on a non-numeric field. A number that matches no branch
                    // below falls through to the UserException, which names the file path.
                    MonitorRecTypeCode tMonitorRecTypeCode = (MonitorRecTypeCode)int.Parse(tBSTRX[0]);
                    if (tMonitorRecTypeCode == MonitorRecTypeCode.Ping) tMNTBaseList.Add(new MNTPing(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.Http) tMNTBaseList.Add(new MNTHttp(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.AzureInstance) tMNTBaseList.Add(new MNTAzureInstance(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.VMWatch_Azure) tMNTBaseList.Add(new MNTVMWatch_Azure(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.VMWatch_Amazon) tMNTBaseList.Add(new MNTVMWatch_Amazon(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.EventLog) tMNTBaseList.Add(new MNTEventLog(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.NTService) tMNTBaseList.Add(new MNTService(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.Process) tMNTBaseList.Add(new MNTProcess(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.DiskSpace) tMNTBaseList.Add(new MNTDiskSpace(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.DiskBusy) tMNTBaseList.Add(new MNTDiskBusy(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.CPUBusy) tMNTBaseList.Add(new MNTCPUBusy(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.PhysicalMemory) tMNTBaseList.Add(new MNTPhysicalMemory(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.VirtualMemory) tMNTBaseList.Add(new MNTVirtualMemory(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.Network) tMNTBaseList.Add(new MNTNetwork(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.TextLog) tMNTBaseList.Add(new MNTTextLog(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.DBSpace) tMNTBaseList.Add(new MNTDBSpace(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.DBQuery) tMNTBaseList.Add(new MNTDBQuery(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.ErrorMessage) tMNTBaseList.Add(new MNTErrorMessage(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.WarningMessage) tMNTBaseList.Add(new MNTWarningMessage(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.InformationMessage) tMNTBaseList.Add(new MNTInformationMessage(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.Dummy) tMNTBaseList.Add(new MNTDummy(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.Operation) tMNTBaseList.Add(new MNTOperation(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.Custom0) tMNTBaseList.Add(new MNTCustom0(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.Custom1) tMNTBaseList.Add(new MNTCustom1(tBSTRX));
                    else if (tMonitorRecTypeCode == MonitorRecTypeCode.TCPPort) tMNTBaseList.Add(new MNTTCPPort(tBSTRX));
                    else throw new UserException("Invalid MonitorRecType : " + inFilePath);
                }
            }
            return tMNTBaseList.ToArray();
        }
        /// <summary>
        /// Each call writes a new file under StatisticsFolderPath/&lt;owner code&gt;, named by a
        /// fresh GUID plus the monitor extension, so calls do not append to each other's files.
        /// Reading EncodeString runs SetItem on every record, and each record becomes one line.
        /// </summary>
        public static void WriteStatisticsFile(string inOwnerCD, MNTBase[] inMNTBases)
        {
            string sFileName = GUID.GetGUID() + c_FileExtension;
            string sPath = Path.Combine(INISystem.StatisticsFolderPath, inOwnerCD);
            if (Directory.Exists(sPath) == false) Directory.CreateDirectory(sPath);
            string sStatisticsFilePath = Path.Combine(sPath, sFileName);
            // The mutex is keyed on the generated file name alone, so it only excludes others
            // working on this exact file. FileShare.None with FileMode.Create also keeps other
            // handles out while the file is written.
            using (new WaitMutex(GetMutexNameStatisticsFile(sFileName)))
            {
                using (TextWriter tTextWriter = new TextWriter(sStatisticsFilePath, FileShare.None, FileMode.Create, Encoding.UTF8))
                {
                    foreach (MNTBase tMNTBase in inMNTBases) tTextWriter.Write(tMNTBase.EncodeString);
                }
            }
        }
        /// <summary>
        /// The GUID segment passed here is a constant, so within one owner's queue folder the file
        /// name changes only with the timestamp. Every write in the same timestamp appends to the
        /// same file.
        /// </summary>
        public static void WriteMonitorFile(string inOwnerCD, string[] inWriteDatas) { doWriteMonitorFile(inOwnerCD, inWriteDatas, "00000000000000000000000000000000"); }
        /// <summary>
        /// Appends all lines to the queue file whose name carries the current UTC timestamp, under
        /// PoolFolderPath/&lt;owner code&gt;/&lt;queue folder name&gt;. The loop repeats when the
        /// timestamp rolls over while waiting for the mutex. It also repeats after a failed write,
        /// up to SaveRetryCount times, and then rethrows the last exception.
        /// </summary>
        private static void doWriteMonitorFile(string inOwnerCD, string[] inWriteDatas, string inGUID)
        {
            string sQueueFolderPath = Path.Combine(INISystem.PoolFolderPath, inOwnerCD, UCSEnvironments.PoolQueueFolderName);
            if (Directory.Exists(sQueueFolderPath) == false) Directory.CreateDirectory(sQueueFolderPath);
            // The retry count is kept across loop passes and never reset. A timestamp rollover
            // does not use up a retry, but every caught exception does.
            int nRetry = 0;
            while (true)
            {
                UTCDateTime tUTCDateTime = UTCDateTime.NowDateTime;
                string sFileName = "UTC" + tUTCDateTime.SaveDateTime + "_" + inGUID + c_FileExtension;
                using (new WaitMutex(GetMutexNameMonitorFile(inOwnerCD, sFileName)))
                {
                    // Waiting for the mutex can take long enough for the saved timestamp to
                    // change. The loop then starts again and builds a fresh name, so the lines
                    // never land in a file whose name carries a time that has already passed.
                    if (tUTCDateTime.SaveDateTime != UTCDateTime.NowDateTime.SaveDateTime) continue;
                    try
                    {
                        // FileMode.Append with FileShare.Read lets readers open the file while
                        // this writer holds it, while other writers are kept out.
                        using (TextWriter tTextWriter = new TextWriter(Path.Combine(sQueueFolderPath, sFileName), FileShare.Read, FileMode.Append, Encoding.UTF8))
                        {
                            foreach (string s in inWriteDatas) tTextWriter.Write(s);
                        }
                        break;
                    }
                    catch (Exception)
                    {
                        if (nRetry < INIMonitorData.INIInstance.SaveRetryCount)
                        {
                            nRetry++;
                            // The sleep happens inside the using block, so the mutex is still held
                            // while it waits. The continue that follows builds a new name from the
                            // time at that point, so the retry may target a different file.
                            System.Threading.Thread.Sleep(INIMonitorData.INIInstance.SaveRetryIntervalMilliseconds);
                            continue;
                        }
                        throw;
                    }
                }
            }
        }




        /// <summary>
        /// Item counts for each record version match the indexes the encoder and the BSTRX
        /// constructor use. Version 010000 uses indexes 0 to 11 (12 items), 010100 uses 0 to 13
        /// (14), and 010200 uses 0 to 15 (16).
        /// </summary>
        public static int NewestVersionBaseItemCount { get { return c_BaseItemCount_010200; } }
        private const int c_BaseItemCount_010000 = 12;
        private const int c_BaseItemCount_010100 = 14;
        private const int c_BaseItemCount_010200 = 16;

        public enum WatcherVersionGroupCode : int
        {
            v011900_Less = 100,
            v011900 = 200
        }




        private MonitorRecTypeCode m_MonitorRecType;
        public MonitorRecTypeCode MonitorRecType { get { return m_MonitorRecType; } }
        private string m_OSVersion;
        public string OSVersion { get { return m_OSVersion; } }
        private WatcherTypeCode m_WatcherType;
        public WatcherTypeCode WatcherType { get { return m_WatcherType; } }
        /// <summary>
        /// True only for the six watcher types listed. Any other watcher type gives false.
        /// </summary>
        public bool CreatedByCentralUnit
        {
            get
            {
                if (this.WatcherType == WatcherTypeCode.UCSIntelligence) return true;
                if (this.WatcherType == WatcherTypeCode.UCSDBMonitor) return true;
                if (this.WatcherType == WatcherTypeCode.UCSDBCleaner) return true;
                if (this.WatcherType == WatcherTypeCode.UCSWebHookWorker) return true;
                if (this.WatcherType == WatcherTypeCode.UCSPhoneMonitor) return true;
                if (this.WatcherType == WatcherTypeCode.UCSTransportMonitor) return true;
                return false;
            }
        }
        private string m_WatcherVersion;
        public string WatcherVersion { get { return m_WatcherVersion; } }
        /// <summary>
        /// string.Compare here is case-sensitive and culture-aware, and for six-digit version
        /// strings it orders them digit by digit. For example, "011800" gives v011900_Less and
        /// "012000" gives v011900. A null WatcherVersion sorts below any string, so it also falls
        /// in the Less group.
        /// </summary>
        public WatcherVersionGroupCode WatcherVersionGroup
        {
            get
            {
                if (string.Compare(this.WatcherVersion, "011900", false) < 0) return WatcherVersionGroupCode.v011900_Less;
                return WatcherVersionGroupCode.v011900;
            }
        }
        private string m_RecVersion;
        public string RecVersion { get { return m_RecVersion; } }
        private string m_RecID;
        public string RecID { get { return m_RecID; } }
        private UTCDateTime m_CreateTime;
        public UTCDateTime CreateTime { get { return m_CreateTime; } private set { m_CreateTime = value; } }
        private string m_HostName;
        public string HostName { get { return m_HostName; } }
        public void SetHostName(string inHostName) { m_HostName = inHostName; }
        private string m_OwnerID;
        public string OwnerID { get { return m_OwnerID; } }
        private string m_OwnerCD;
        public string OwnerCD { get { return m_OwnerCD; } }
        private string m_NodeID;
        public string NodeID { get { return m_NodeID; } }
        /// <summary>
        /// Builds an encoded copy of this record for another owner and node. It sets a new RecID
        /// and the given owner ID and code, encodes, then restores every saved field. The node ID
        /// is only replaced when the record already has one. The instance ID is only re-derived, as
        /// the hex MD5 of new owner ID, new node ID and old instance ID, when both were non-empty.
        /// Owner-level records therefore keep their empty node fields.
        /// </summary>
        public string GetGrowData(string inOwnerID, string inOwnerCD, string inNodeID)
        {
            string tRecID = m_RecID;
            string tOwnerID = m_OwnerID;
            string tOwnerCD = m_OwnerCD;
            string tNodeID = m_NodeID;
            string tNodeInstanceID = m_NodeInstanceID;
            m_RecID = GUID.GetGUID();
            m_OwnerID = inOwnerID;
            m_OwnerCD = inOwnerCD;
            if (string.IsNullOrEmpty(m_NodeID) == false)
            {
                m_NodeID = inNodeID;
                if (string.IsNullOrEmpty(m_NodeInstanceID) == false)
                {
                    byte[] b = ConvertMethod.GetMD5_UTF8(m_OwnerID + m_NodeID + m_NodeInstanceID);
                    m_NodeInstanceID = ConvertMethod.Byte2HexString(b);
                }
            }
            // EncodeString reads the fields as they stand at this point, so the swapped values
            // must stay in place until after this line. The restore below puts the originals back
            // on the object. The shared BSTRX keeps the swapped encoding until the next encode.
            string sReturn = this.EncodeString;
            m_RecID = tRecID;
            m_OwnerID = tOwnerID;
            m_OwnerCD = tOwnerCD;
            m_NodeID = tNodeID;
            m_NodeInstanceID = tNodeInstanceID;
            return sReturn;
        }
        /// <summary>
        /// An empty NodeID marks a record that belongs to the owner rather than to a node. The
        /// building constructor sets NodeID to empty when an owner ID other than the agent's own is
        /// given without a node ID.
        /// </summary>
        public bool OwnerLinkMonitorRec { get { if (m_NodeID.Length == 0) return true; return false; } }
        private string m_NodeInstanceID;
        public string NodeInstanceID { get { return m_NodeInstanceID; } set { m_NodeInstanceID = value; } }
        private string m_NodeInstanceName;
        public string NodeInstanceName { get { return m_NodeInstanceName; } set { m_NodeInstanceName = value; } }
        private AdditionalInfoTypeCode m_AdditionalInfoType;
        public AdditionalInfoTypeCode AdditionalInfoType { get { return m_AdditionalInfoType; } set { m_AdditionalInfoType = value; } }
        private string m_AzureRoleName;
        public string AzureRoleName { get { return m_AzureRoleName; } set { m_AzureRoleName = value; } }
        private string m_AzureDeploymentID;
        public string AzureDeploymentID { get { return m_AzureDeploymentID; } set { m_AzureDeploymentID = value; } }
        private string m_AzureInstanceName;
        public string AzureInstanceName { get { return m_AzureInstanceName; } set { m_AzureInstanceName = value; } }
        private string m_AmazonInstanceID;
        public string AmazonInstanceID { get { return m_AmazonInstanceID; } set { m_AmazonInstanceID = value; } }
        private UTCDateTime m_OccurredTime;
        public UTCDateTime OccurredTime { get { return m_OccurredTime; } protected set { m_OccurredTime = value; } }
        /// <summary>
        /// WatchStartTime and AppendMonitor throw NotSupportedException unless a subclass overrides
        /// them, so callers must only use them on subclasses that do.
        /// </summary>
        public virtual UTCDateTime WatchStartTime { get { throw new NotSupportedException(); } protected set { throw new NotSupportedException(); } }
        private BSTRX m_BSTRX;
        internal BSTRX BSTRX { get { return m_BSTRX; } }
        public virtual void AppendMonitor(MNTBase inMNTBase) { throw new NotSupportedException(); }
        /// <summary>
        /// Picks the number of leading base fields from the record's own version, not the current
        /// one. A loaded 010100 record reports 14 even though new records use 16. Any version
        /// string other than the two checked counts as 010000 (12).
        /// </summary>
        public int BaseItemCount
        {
            get
            {
                if (m_RecVersion == c_RecVersion010200) return c_BaseItemCount_010200;
                else if (m_RecVersion == c_RecVersion010100) return c_BaseItemCount_010100;
                else return c_BaseItemCount_010000;
            }
        }
        public MNTBase(MonitorRecTypeCode inMonitorRecType, WatcherTypeCode inWatcherType, int inItemCount, string inOwnerID, string inOwnerCD, string inNodeID, UTCDateTime inOccurredTime)
            : this(false, inMonitorRecType, inWatcherType, inItemCount, inOwnerID, inOwnerCD, inNodeID, inOccurredTime)
        {
        }
        /// <summary>
        /// inItemCount sets the size of the BSTRX that EncodeString later fills from index 0. A
        /// null owner ID or code means the agent's own. A null node ID gives the agent's node only
        /// when the owner is the agent's, and otherwise an empty (owner-level) node. A null
        /// occurred time means now. CreateTime starts at InitialDateTime until CommitData or
        /// SaveUCSMonitorFiles sets it.
        /// </summary>
        public MNTBase(bool inIgnoreNodeInstanceError, MonitorRecTypeCode inMonitorRecType, WatcherTypeCode inWatcherType, int inItemCount, string inOwnerID, string inOwnerCD, string inNodeID, UTCDateTime inOccurredTime)
        {
            m_BSTRX = new BSTRX(inItemCount);
            m_MonitorRecType = inMonitorRecType;
            m_OSVersion = INIMonitorData.INIInstance.OSVersion;
            m_WatcherType = inWatcherType;
            m_WatcherVersion = Version.VersionFixString;
            m_RecVersion = MNTBase.CurrentRecVersion;
            m_RecID = GUID.GetGUID();
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_HostName = BRGEnvironments.ComputerName;
            if (inOwnerID == null) m_OwnerID = INIAgentENV.OwnerID; else m_OwnerID = inOwnerID;
            if (inOwnerCD == null) m_OwnerCD = INIAgentENV.OwnerCD; else m_OwnerCD = inOwnerCD;
            if (inNodeID == null)
            {
                if (m_OwnerID == INIAgentENV.OwnerID) m_NodeID = INIAgentENV.NodeID; else m_NodeID = string.Empty;
            }
            else m_NodeID = inNodeID;
            if (inOccurredTime == null) m_OccurredTime = UTCDateTime.NowDateTime; else m_OccurredTime = inOccurredTime;
            m_NodeInstanceID = string.Empty;
            m_NodeInstanceName = string.Empty;
            m_AdditionalInfoType = AdditionalInfoTypeCode.None;
            m_AzureRoleName = string.Empty;
            m_AzureDeploymentID = string.Empty;
            m_AzureInstanceName = string.Empty;
            m_AmazonInstanceID = string.Empty;
            // Instance details are only filled in for a multi-instance node, and only when the
            // record belongs to this agent's owner and node. All other records keep the empty
            // defaults set above.
            if (INIAgentENV.IsMultiInstanceNode == false) return;
            if (m_OwnerID != INIAgentENV.OwnerID) return;
            if (m_NodeID != INIAgentENV.NodeID) return;
            if (INIInstanceENV.NodeInstanceID.Length == 0)
            {
                // The ignore flag only excuses an empty instance ID. An empty instance name still
                // throws below.
                if (inIgnoreNodeInstanceError == true) return;
                throw new UserException("NodeInstanceID is Empty!");
            }
            m_NodeInstanceID = INIInstanceENV.NodeInstanceID;
            if (INIInstanceENV.NodeInstanceName.Length == 0) throw new UserException("NodeInstanceName is Empty!");
            m_NodeInstanceName = INIInstanceENV.NodeInstanceName;
            // Only Azure and WindowsAmazon node types fill extra fields. The branch that is not
            // taken leaves the other cloud's fields empty, so AdditionalInfoType always agrees
            // with which fields EncodeString writes.
            if (INIAgentENV.AgentNodeType == AgentNodeTypeCode.Azure)
            {
                m_AdditionalInfoType = AdditionalInfoTypeCode.Azure;
                m_AzureRoleName = INIInstanceENV.AzureRoleName;
                m_AzureDeploymentID = INIInstanceENV.AzureDeploymentID;
                m_AzureInstanceName = INIInstanceENV.AzureInstanceName;
                m_AmazonInstanceID = string.Empty;
                return;
            }
            else if (INIAgentENV.AgentNodeType == AgentNodeTypeCode.WindowsAmazon)
            {
                m_AdditionalInfoType = AdditionalInfoTypeCode.Amazon;
                m_AzureRoleName = string.Empty;
                m_AzureDeploymentID = string.Empty;
                m_AzureInstanceName = string.Empty;
                m_AmazonInstanceID = INIInstanceENV.AmazonInstanceID;
                return;
            }
            m_AdditionalInfoType = AdditionalInfoTypeCode.None;
            m_AzureRoleName = string.Empty;
            m_AzureDeploymentID = string.Empty;
            m_AzureInstanceName = string.Empty;
            m_AmazonInstanceID = string.Empty;
        }
        /// <summary>
        /// Mirrors EncodeString. Fields 0 to 10 are fixed, and the rest depend on the stored
        /// RecVersion. Version 010200 reads instance ID and name, the extra-info type, a nested
        /// plain BSTRX and the occurred time at 15. Version 010100 reads instance ID and name and
        /// the occurred time at 13. Any other version reads the occurred time at 11. Fields not
        /// present in the stored version are set empty.
        /// </summary>
        internal MNTBase(BSTRX inBSTRX)
        {
            m_BSTRX = inBSTRX;
            m_MonitorRecType = (MonitorRecTypeCode)int.Parse(m_BSTRX[0]);
            m_OSVersion = m_BSTRX[1];
            m_WatcherType = (WatcherTypeCode)int.Parse(m_BSTRX[2]);
            m_WatcherVersion = m_BSTRX[3];
            m_RecVersion = m_BSTRX[4];
            m_RecID = m_BSTRX[5];
            m_CreateTime = UTCDateTime.Parse(m_BSTRX[6]);
            m_HostName = m_BSTRX[7];
            m_OwnerID = m_BSTRX[8];
            m_OwnerCD = m_BSTRX[9];
            m_NodeID = m_BSTRX[10];
            if (m_RecVersion == c_RecVersion010200)
            {
                m_NodeInstanceID = m_BSTRX[11];
                m_NodeInstanceName = m_BSTRX[12];
                m_AdditionalInfoType = (AdditionalInfoTypeCode)int.Parse(m_BSTRX[13]);
                if (m_AdditionalInfoType == AdditionalInfoTypeCode.Azure)
                {
                    // Field 14 is itself a plain-style BSTRX. Azure packs role name, deployment ID
                    // and instance name into three items, and Amazon packs only the instance ID
                    // into one.
                    BSTRX tBSTRX = new BSTRX(m_BSTRX[14], BSTRX.StringStyle.Plain);
                    m_AzureRoleName = tBSTRX[0];
                    m_AzureDeploymentID = tBSTRX[1];
                    m_AzureInstanceName = tBSTRX[2];
                    m_AmazonInstanceID = string.Empty;
                }
                else if (m_AdditionalInfoType == AdditionalInfoTypeCode.Amazon)
                {
                    BSTRX tBSTRX = new BSTRX(m_BSTRX[14], BSTRX.StringStyle.Plain);
                    m_AzureRoleName = string.Empty;
                    m_AzureDeploymentID = string.Empty;
                    m_AzureInstanceName = string.Empty;
                    m_AmazonInstanceID = tBSTRX[0];
                }
                else
                {
                    m_AzureRoleName = string.Empty;
                    m_AzureDeploymentID = string.Empty;
                    m_AzureInstanceName = string.Empty;
                    m_AmazonInstanceID = string.Empty;
                }
                m_OccurredTime = UTCDateTime.Parse(m_BSTRX[15]);
            }
            else if (m_RecVersion == c_RecVersion010100)
            {
                m_NodeInstanceID = m_BSTRX[11];
                m_NodeInstanceName = m_BSTRX[12];
                m_AzureRoleName = string.Empty;
                m_AzureDeploymentID = string.Empty;
                m_AzureInstanceName = string.Empty;
                m_AmazonInstanceID = string.Empty;
                m_OccurredTime = UTCDateTime.Parse(m_BSTRX[13]);
            }
            else
            {
                m_NodeInstanceID = string.Empty;
                m_NodeInstanceName = string.Empty;
                m_AzureRoleName = string.Empty;
                m_AzureDeploymentID = string.Empty;
                m_AzureInstanceName = string.Empty;
                m_AmazonInstanceID = string.Empty;
                m_OccurredTime = UTCDateTime.Parse(m_BSTRX[11]);
            }
            // A record saved before a CreateTime was set still holds InitialDateTime. In that case
            // the occurred time stands in, so later code never sees the initial value.
            if (m_CreateTime.DateTime == UTCDateTime.InitialDateTime.DateTime) m_CreateTime = m_OccurredTime;
        }
        /// <summary>
        /// Stamps every record with the current time, encodes it and writes all of them to one
        /// queue file in a single call. Unlike SaveUCSMonitorFile this does not call CommitData, so
        /// no record's OwnerCD is checked. Every record is queued under the inOwnerCD argument, not
        /// its own owner code.
        /// </summary>
        public static void SaveUCSMonitorFiles(string inOwnerCD, MNTBase[] inMNTBases)
        {
            string[] sDatas = new string[inMNTBases.Length];
            for (int i = 0; i < inMNTBases.Length; i++)
            {
                inMNTBases[i].CreateTime = UTCDateTime.NowDateTime;
                sDatas[i] = inMNTBases[i].EncodeString;
            }
            MNTBase.WriteMonitorFile(inOwnerCD, sDatas);
        }
        /// <summary>
        /// CommitData runs first so the empty-OwnerCD check and the CreateTime stamp happen before
        /// encoding. Overrides of CommitData therefore also run before the record is written under
        /// its own owner code.
        /// </summary>
        public virtual void SaveUCSMonitorFile()
        {
            this.CommitData();
            string[] t = new string[1];
            t[0] = this.EncodeString;
            MNTBase.WriteMonitorFile(m_OwnerCD, t);
        }
        public virtual void CommitData()
        {
            if (m_OwnerCD.Length == 0) throw new UserException("OwnerCD is Empty!");
            m_CreateTime = UTCDateTime.NowDateTime;
        }
        /// <summary>
        /// The getter writes into the record's single BSTRX each time it is read, so reading it
        /// changes internal state. Base fields go at indexes 0 to 10 and version-specific fields
        /// after them, in the same layout the BSTRX constructor reads. SetItem then adds the
        /// subclass fields before the whole list becomes Base64Extension text.
        /// </summary>
        public string EncodeString
        {
            get
            {
                m_BSTRX[0] = ((int)m_MonitorRecType).ToString();
                m_BSTRX[1] = m_OSVersion;
                m_BSTRX[2] = ((int)m_WatcherType).ToString();
                m_BSTRX[3] = m_WatcherVersion;
                m_BSTRX[4] = m_RecVersion;
                m_BSTRX[5] = m_RecID;
                m_BSTRX[6] = m_CreateTime.SaveDateTimeWithMillisec;
                m_BSTRX[7] = m_HostName;
                m_BSTRX[8] = m_OwnerID;
                m_BSTRX[9] = m_OwnerCD;
                m_BSTRX[10] = m_NodeID;
                if (m_RecVersion == c_RecVersion010200)
                {
                    m_BSTRX[11] = m_NodeInstanceID;
                    m_BSTRX[12] = m_NodeInstanceName;
                    m_BSTRX[13] = ((int)m_AdditionalInfoType).ToString();
                    // The extra-info type decides what goes into field 14: a three-item or
                    // one-item plain BSTRX, or an empty string for any other type. This matches
                    // the branches in the reading constructor.
                    if (m_AdditionalInfoType == AdditionalInfoTypeCode.Azure)
                    {
                        BSTRX tBSTRX = new BSTRX(3);
                        tBSTRX[0] = m_AzureRoleName;
                        tBSTRX[1] = m_AzureDeploymentID;
                        tBSTRX[2] = m_AzureInstanceName;
                        m_BSTRX[14] = tBSTRX.Plain;
                    }
                    else if (m_AdditionalInfoType == AdditionalInfoTypeCode.Amazon)
                    {
                        BSTRX tBSTRX = new BSTRX(1);
                        tBSTRX[0] = m_AmazonInstanceID;
                        m_BSTRX[14] = tBSTRX.Plain;
                    }
                    else m_BSTRX[14] = string.Empty;
                    m_BSTRX[15] = m_OccurredTime.SaveDateTimeWithMillisec;
                }
                else if (m_RecVersion == c_RecVersion010100)
                {
                    m_BSTRX[11] = m_NodeInstanceID;
                    m_BSTRX[12] = m_NodeInstanceName;
                    m_BSTRX[13] = m_OccurredTime.SaveDateTimeWithMillisec;
                }
                else m_BSTRX[11] = m_OccurredTime.SaveDateTimeWithMillisec;
                // SetItem runs after the base fields are written, so a subclass writing at the
                // indexes used above would overwrite base fields in the output.
                this.SetItem();
                return m_BSTRX.Base64Extension;
            }
        }
        public abstract void SetItem();

        public virtual void ShrinkData() { }
        /// <summary>
        /// Builds the base placeholder table, then applies the subclass's AlterStrings on top. A
        /// subclass key that matches a base key, such as %Status%, replaces the base value instead
        /// of causing a duplicate-key error. Subject and body are substituted with the same table,
        /// and the message code is copied unchanged into the new object.
        /// </summary>
        public virtual MessageConstantObject ReplaceMessage(MessageConstantObject inMessageConstant, string inNodeCD, string inStatus)
        {
            System.Collections.Generic.Dictionary<string, string> tAlterStringDictionary = doGetReplaceDictionary(inMessageConstant, inNodeCD, inStatus);
            foreach (AlterString tAlterString in GetAlterStrings())
            {
                if (tAlterStringDictionary.ContainsKey(tAlterString.Key)) tAlterStringDictionary[tAlterString.Key] = tAlterString.Value;
                else tAlterStringDictionary.Add(tAlterString.Key, tAlterString.Value);
            }
            string tSubject = ConvertMethod.StringReplace(inMessageConstant.Subject, tAlterStringDictionary, true);
            string tBody = ConvertMethod.StringReplace(inMessageConstant.Body, tAlterStringDictionary, true);
            return new MessageConstantObject(inMessageConstant.MessageCD, tSubject, tBody);
        }
        private System.Collections.Generic.Dictionary<string, string> doGetReplaceDictionary(MessageConstantObject inMessageConstant, string inNodeCD, string inStatus)
        {
            // %OwnerCD%等の置換のもととなるDictionaryを返します。
            System.Collections.Generic.Dictionary<string, string> tAlterStringDictionary = new System.Collections.Generic.Dictionary<string, string>() { { "%OwnerCD%", OwnerCD } };
            string tNodeCD;
            // A node with an instance name is shown as node and instance joined by a colon. For
            // example, "WEB01" with instance "inst1" gives "WEB01:inst1", and an empty instance
            // name leaves "WEB01".
            if (NodeInstanceName.Length == 0) tNodeCD = inNodeCD; else tNodeCD = inNodeCD + ":" + NodeInstanceName;
            tAlterStringDictionary.Add("%NodeCD%", tNodeCD);
            // 見た目は全く同じだが、%GenerateTime%はメッセージを作成した日時、%OccurredTime%はメッセージのもとである監視ログが発生した日時を
            // 表す...はずだが、昔、時刻同期を取らずにデータベース同期をすると結果ミスマッチが起こる、アラートの時系列確保のためOccurredTime
            // で登録していて、現在においても使い分けられていないので実装上はLocalDateTime表記で同じです。
            tAlterStringDictionary.Add("%GenerateTime%", OccurredTime.ToDisplayLocalDateTime());
            tAlterStringDictionary.Add("%OccurredTime%", OccurredTime.ToDisplayLocalDateTime());
            tAlterStringDictionary.Add("%HostName%", HostName);
            tAlterStringDictionary.Add("%MessageCD%", inMessageConstant.MessageCD);
            tAlterStringDictionary.Add("%Status%", inStatus);
            return tAlterStringDictionary;
        }
        public abstract AlterString[] GetAlterStrings();
        public abstract string MessageCD_A { get; }
        public abstract string MessageCD_B { get; }
        public abstract string MessageCD_C { get; }
        public abstract string MessageCD_D { get; }
        /// <summary>
        /// Only the OS version and the four cloud fields pass through CleanupString here.
        /// Subclasses that override this can add their own fields.
        /// </summary>
        public virtual void CleanupData()
        {
            m_OSVersion = ConvertMethod.CleanupString(m_OSVersion);
            m_AzureRoleName = ConvertMethod.CleanupString(m_AzureRoleName);
            m_AzureDeploymentID = ConvertMethod.CleanupString(m_AzureDeploymentID);
            m_AzureInstanceName = ConvertMethod.CleanupString(m_AzureInstanceName);
            m_AmazonInstanceID = ConvertMethod.CleanupString(m_AmazonInstanceID);
        }
    }
    /// <summary>
    /// Adds a watcher status that starts as Unknown in both constructors. The base encoder does not
    /// write it, so any persisting of the status is left to the subclass's SetItem.
    /// </summary>
    public abstract class MNTBase_WithStatus : MNTBase
    {
        public WatcherStatusCode WatcherStatus { get; internal set; }
        /// <summary>
        /// The getter is true only for Good, so Unknown reads as false. Setting false stores Error
        /// rather than Unknown, which means that once this setter is used the status can no longer
        /// return to Unknown through it.
        /// </summary>
        public bool WatcherStatusIsGood { get { if (this.WatcherStatus == WatcherStatusCode.Good) return true; return false; } set { if (value == true) this.WatcherStatus = WatcherStatusCode.Good; else this.WatcherStatus = WatcherStatusCode.Error; } }
        public MNTBase_WithStatus(MonitorRecTypeCode inMonitorRecType, WatcherTypeCode inWatcherType, int inItemCount, string inOwnerID, string inOwnerCD, string inNodeID, UTCDateTime inOccurredTime) : base(inMonitorRecType, inWatcherType, inItemCount, inOwnerID, inOwnerCD, inNodeID, inOccurredTime) { WatcherStatus = WatcherStatusCode.Unknown; }
        internal MNTBase_WithStatus(BSTRX inBSTRX) : base(inBSTRX) { this.WatcherStatus = WatcherStatusCode.Unknown; }
    }
}
