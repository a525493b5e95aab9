/*
 * Holds one watch task's settings and converts them to and from a fixed eight-item CSV record. The
 * CSVString setter parses and validates the record, throwing UserException with a message naming
 * the first bad item. It then derives two values: for DLL tasks of the CPU, disk busy, disk space,
 * memory and performance-monitor types the interval comes from that watch's own settings, and a
 * maximum runtime below the interval is raised to one and a half times the interval. The getter
 * writes the same layout back, with item 3 holding either the module path or the DLL type number.
 * One constructor fills defaults for a new task; the other loads everything from a CSV string
 * through the setter.
 */
using System;
using System.IO;
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Monitor;

namespace lorrevia.com.UCS.Watch
{
    /// <summary>
    /// UCSWatch.exeの起動情報
    /// </summary>
    public class INIWatchTask
    {
        /// <summary>
        /// Owning collection, set only by the constructors and exposed read-only through Parent.
        /// </summary>
        INIWatchTasks m_Parent;     // 親クラス
        string m_TaskCD;            // 監視タスクコード
        string m_TaskName;          // 監視タスク名
        /// <summary>
        /// EXE tasks use m_ModulePath and other module types use m_WatchDLLType; both are stored in
        /// item 3 of the CSV record.
        /// </summary>
        ModuleTypeCode m_ModuleType;// 監視モジュールタイプ
        string m_ModulePath;        // 監視モジュールパス
        WatchDLLTypeCode m_WatchDLLType;// 監視DLLタイプ
        int m_IntervalSeconds;      // 監視間隔秒数
        bool m_UseReturnCodeCheck;  // リターンコードチェック要求
        /// <summary>
        /// Return codes that count as success; on load it is filled only when m_UseReturnCodeCheck
        /// is true, and otherwise left empty.
        /// </summary>
        List<int> m_NormalCodeList; // リターンコードチェック正常値
        int m_MaximumRuntimeSeconds; // 最大処理時間秒数(これを超過したら強制終了する）

        #region List enum

        /// <summary>
        /// The CSV stores the number, not the name, in item 2.
        /// </summary>
        public enum ModuleTypeCode
        {
            EXE = 10,
            DLL = 20,
        }

        /// <summary>
        /// Stored as a number in item 3 of DLL task records. Each short alias below shares its
        /// number with a long name, so casting to int gives the same CSV text whichever name the
        /// code uses, but ToString on such a value may return either name.
        /// </summary>
        public enum WatchDLLTypeCode
        {
            UCSPingWatch = 10,
            UCSHttpWatch = 11,
            UCSTCPPortWatch = 12,
            UCSServiceWatch = 20,
            UCSProcessWatch = 21,
            UCSDiskSpaceWatch = 30,
            UCSDiskBusyWatch = 31,
            UCSCPUBusyWatch = 40,
            UCSMemoryWatch = 50,
            UCSNetworkBusyWatch = 60,
            UCSTextLogWatch = 70,
            UCSSQLServerWatch = 80,

            UCSPerformanceMonitorWatch = 90,

            // Names the watch service (017 UCSWatchSRVBase, WorkerInstance) uses for the same types
            Ping = UCSPingWatch,
            Http = UCSHttpWatch,
            TCPPort = UCSTCPPortWatch,
            Service = UCSServiceWatch,
            Process = UCSProcessWatch,
            DiskSpace = UCSDiskSpaceWatch,
            Disk = UCSDiskBusyWatch,
            CPU = UCSCPUBusyWatch,
            Memory = UCSMemoryWatch,
            Network = UCSNetworkBusyWatch,
            TextLog = UCSTextLogWatch,
            SQLServer = UCSSQLServerWatch,
            PerformanceMonitor = UCSPerformanceMonitorWatch,
        }
        #endregion

        #region get set


        /// <summary>
        /// 親
        /// </summary>
        public INIWatchTasks Parent
        {
            get
            {
                return m_Parent;
            }
        }

        /// <summary>
        /// 監視タスクコード
        /// </summary>
        public string TaskCD
        {
            get
            {
                return m_TaskCD;
            }
            set
            {
                m_TaskCD = value;
            }
        }

        /// <summary>
        /// 監視タスク名
        /// </summary>
        public string TaskName
        {
            get
            {
                return m_TaskName;
            }
            set
            {
                m_TaskName = value;
            }
        }

        /// <summary>
        /// 監視モジュールタイプ
        /// </summary>
        public ModuleTypeCode ModuleType
        {
            get
            {
                return m_ModuleType;
            }
            set
            {
                m_ModuleType = value;
            }
        }

        /// <summary>
        /// 監視モジュールパス
        /// </summary>
        public string ModulePath
        {
            get
            {
                return m_ModulePath;
            }
            set
            {
                m_ModulePath = value;
            }
        }

        /// <summary>
        /// 監視DLLタイプ
        /// </summary>
        public WatchDLLTypeCode WatchDLLType
        {
            get
            {
                return m_WatchDLLType;
            }
            set
            {
                m_WatchDLLType = value;
            }
        }

        /// <summary>
        /// 監視間隔秒数
        /// </summary>
        public int IntervalSeconds
        {
            get
            {
                return m_IntervalSeconds;
            }
            set
            {
                m_IntervalSeconds = value;
            }
        }

        /// <summary>
        /// リターンコードチェック要求
        /// </summary>
        public bool UseReturnCodeCheck
        {
            get
            {
                return m_UseReturnCodeCheck;
            }
            set
            {
                m_UseReturnCodeCheck = value;
            }
        }

        /// <summary>
        /// リターンコードチェック正常値
        /// </summary>
        public List<int> NormalCodeList
        {
            get
            {
                return m_NormalCodeList;
            }
            set
            {
                m_NormalCodeList = value;
            }
        }

        /// <summary>
        /// 最大処理時間秒数(これを超過したら強制終了する）
        /// </summary>
        public int MaximumRuntimeSeconds
        {
            get
            {
                return m_MaximumRuntimeSeconds;
            }
            set
            {
                m_MaximumRuntimeSeconds = value;
            }
        }

        /// <summary>
        /// 情報のCSV出力文字列
        /// </summary>
        public string CSVString
        {
            get
            {
                // Item indexes 0 to 7 come from the c_*_Index constants; the setter rejects a
                // record with any other item count.
                const int c_ItemCount = 8;

                CSV aCSV = new CSV(c_ItemCount);
                aCSV[c_TaskCD_Index] = m_TaskCD;
                aCSV[c_TaskName_Index] = m_TaskName;
                // Written as the enum's number, for example "10" for EXE and "20" for DLL.
                aCSV[c_ModuleType_Index] = ((int)m_ModuleType).ToString();
                // Module path and DLL type share index 3, so only the one that applies to the
                // module type is written.
                if (m_ModuleType == ModuleTypeCode.EXE)
                {
                    aCSV[c_ModulePath_Index] = m_ModulePath;
                }
                else
                {
                    aCSV[c_WatchDLLType_Index] = ((int)m_WatchDLLType).ToString();
                }
                aCSV[c_IntervalSeconds_Index] = m_IntervalSeconds.ToString();
                // bool.ToString gives "True" or "False", which bool.TryParse in the setter reads
                // back.
                aCSV[c_UseReturnCodeCheck_Index] = m_UseReturnCodeCheck.ToString();
                // The normal codes form a CSV of their own whose Plain text becomes one item of
                // the outer record; they are written even when return-code checking is off, and
                // the setter then ignores them.
                CSV normalCSV = new CSV(m_NormalCodeList.Count);
                for (int aIndex = 0; aIndex < m_NormalCodeList.Count; ++aIndex)
                {
                    normalCSV[aIndex] = m_NormalCodeList[aIndex].ToString();
                }
                aCSV[c_NormalCodeList_Index] = normalCSV.Plain;
                aCSV[c_MaximumRuntimeSeconds_Index] = m_MaximumRuntimeSeconds.ToString();
                return aCSV.Plain;
            }

            set
            {
                const int c_ItemCount = 8;

                CSV aCSV;
                try
                {
                    // A parse failure reported as UserException is replaced by a generic format
                    // message; any other exception is rethrown unchanged.
                    aCSV = new CSV(value, CSV.StringStyle.Plain);
                }
                catch (UserException)
                {
                    throw new UserException("WatchTask Error --- CSV Format");
                }
                catch
                {
                    throw;
                }
                // Exactly eight items are accepted, so a record with seven or nine items is
                // rejected before any field is read.
                if (aCSV.Items.Length != c_ItemCount)
                {
                    throw new UserException("WatchTask Error --- Invalid CSV Item Count");
                }
                // Fields are assigned as they are read, so a throw partway through leaves the
                // fields read before the failing item already overwritten.
                m_TaskCD = aCSV[c_TaskCD_Index];
                if (m_TaskCD.Length == 0)
                {
                    throw new UserException("WatchTask Error --- Invalid TaskCD");
                }
                m_TaskName = aCSV[c_TaskName_Index];
                if (m_TaskName.Length == 0)
                {
                    throw new UserException("WatchTask Error --- Invalid TaskName");
                }
                // int.Parse throws FormatException, not UserException, on non-numeric text. Any
                // number is accepted as a module type, and every value other than EXE takes the
                // DLL branch.
                m_ModuleType = (ModuleTypeCode)int.Parse(aCSV[c_ModuleType_Index]);
                if (m_ModuleType == ModuleTypeCode.EXE)
                {
                    m_ModulePath = aCSV[c_ModulePath_Index];
                    if (m_ModulePath.Length == 0)
                    {
                        throw new UserException("WatchTask Error --- Invalid ModulePath");
                    }
                    // For EXE tasks the path must name an existing file when the record is loaded;
                    // a relative path is resolved against the process's current directory.
                    FileInfo aFileInfo = new FileInfo(m_ModulePath);
                    if (!aFileInfo.Exists)
                    {
                        throw new UserException("WatchTask Error --- ModulePath Not Found");
                    }
                    // EXE tasks carry UCSPingWatch in the DLL type field, the same value the
                    // new-task constructor gives.
                    m_WatchDLLType = WatchDLLTypeCode.UCSPingWatch;
                }
                else
                {
                    // Same int.Parse behaviour as the module type: the number is not checked
                    // against the defined WatchDLLTypeCode values. The module path is cleared for
                    // these tasks.
                    m_WatchDLLType = (WatchDLLTypeCode)int.Parse(aCSV[c_WatchDLLType_Index]);
                    m_ModulePath = string.Empty;
                }
                // The interval must parse even when it is replaced below for some DLL types.
                if (!int.TryParse(aCSV[c_IntervalSeconds_Index], out m_IntervalSeconds))
                {
                    throw new UserException("WatchTask Error --- Invalid IntervalSeconds Charactor");
                }
                if (!bool.TryParse(aCSV[c_UseReturnCodeCheck_Index], out m_UseReturnCodeCheck))
                {
                    throw new UserException("WatchTask Error --- Invalid UseReturnCodeCheck Charactor");
                }
                // Rebuilt on each load; when return-code checking is off, the list stays empty
                // whatever item 6 holds.
                m_NormalCodeList = new List<int>();
                if (m_UseReturnCodeCheck)
                {
                    CSV normalCSV;
                    try
                    {
                        normalCSV = new CSV(aCSV[c_NormalCodeList_Index], CSV.StringStyle.Plain);
                    }
                    catch (UserException)
                    {
                        throw new UserException("WatchTask Error --- Invalid NormalCodes CSV Format");
                    }
                    catch
                    {
                        throw;
                    }
                    // With checking on, at least one normal code is required and every item must
                    // parse as int; for example, items "0" and "1" give [0, 1], while an item "x"
                    // throws with x in the message.
                    if (normalCSV.Items.Length == 0)
                    {
                        throw new UserException("WatchTask Error --- Invalid NormalCodesCSV Item Count");
                    }
                    foreach (string aString in normalCSV.Items)
                    {
                        int aInt;
                        if (!int.TryParse(aString, out aInt))
                        {
                            throw new UserException("WatchTask Error --- Invalid NormalCode Charactor " + aString);
                        }
                        m_NormalCodeList.Add(aInt);
                    }
                }
                if (!int.TryParse(aCSV[c_MaximumRuntimeSeconds_Index], out m_MaximumRuntimeSeconds))
                {
                    throw new UserException("WatchTask Error --- Invalid MaximumRuntimeSeconds Charactor");
                }

                // Only an exact DLL module type gets the override. For these five watch types the
                // record's interval is discarded in favour of that watch's own setting; other DLL
                // types keep the record's value.
                if (m_ModuleType == ModuleTypeCode.DLL)
                {
                    if (m_WatchDLLType == WatchDLLTypeCode.UCSCPUBusyWatch)
                    {
                        m_IntervalSeconds = INICPUBusyWatch.WatchIntervalSeconds;
                    }
                    else if (m_WatchDLLType == WatchDLLTypeCode.UCSDiskBusyWatch)
                    {
                        m_IntervalSeconds = INIDiskBusyWatch.WatchIntervalSeconds;
                    }
                    else if (m_WatchDLLType == WatchDLLTypeCode.UCSDiskSpaceWatch)
                    {
                        m_IntervalSeconds = INIDiskSpaceWatch.WatchIntervalSeconds;
                    }
                    else if (m_WatchDLLType == WatchDLLTypeCode.UCSMemoryWatch)
                    {
                        m_IntervalSeconds = INIMemoryWatch.WatchIntervalSeconds;

                        #region Customize

                    }
                    else if (m_WatchDLLType == WatchDLLTypeCode.UCSPerformanceMonitorWatch)
                    {
                        // This type reads the interval from an instance obtained through
                        // GetInstance, while the other four read a static property.
                        Customize.INIPerformanceMonitorWatch aINIInstanceMonitorEachWatch = Customize.INIPerformanceMonitorWatch.GetInstance();
                        m_IntervalSeconds = aINIInstanceMonitorEachWatch.WatchIntervalSeconds;

                        #endregion
                    }
                }
                // Runs after the interval override, so it compares against the final interval.
                // Integer arithmetic: interval 300 with maximum 150 gives 4500 / 10 = 450, and
                // interval 7 gives 105 / 10 = 10. A maximum equal to the interval is kept.
                if (m_MaximumRuntimeSeconds < m_IntervalSeconds)
                {
                    m_MaximumRuntimeSeconds = (m_IntervalSeconds * 15) / 10;
                }
            }
        }

        #endregion


        /// <summary>
        /// 新規作成用
        /// 
        /// 設定可能範囲のパラメータをデフォルト値にする
        /// それ以外は固定値。
        /// </summary>
        public INIWatchTask(INIWatchTasks inINIWatchTasks)
        {
            // Defaults are a 300-second interval, a 150-second maximum runtime and 0 as the only
            // success code; because 150 is below 300, a record written from these defaults and
            // loaded again gets a maximum of 450.
            m_Parent = inINIWatchTasks;
            m_TaskCD = string.Empty;
            m_ModuleType = ModuleTypeCode.EXE;
            m_ModulePath = string.Empty;
            m_WatchDLLType = WatchDLLTypeCode.UCSPingWatch;
            m_IntervalSeconds = 300;
            m_UseReturnCodeCheck = true;
            m_NormalCodeList = new List<int>();
            m_NormalCodeList.Add(0);
            m_MaximumRuntimeSeconds = 150;
        }

        public INIWatchTask(INIWatchTasks inINIWatchTasks, string inCSVString)
        {
            m_Parent = inINIWatchTasks;
            // Validation and the derived interval and runtime all come from the setter, so this
            // constructor throws whatever the setter throws.
            this.CSVString = inCSVString;
        }

        #region const

        const int c_BSTRXItemCount = 8;
        /// <summary>
        /// ModulePath and WatchDLLType share index 3; the module type in index 2 decides which of
        /// the two the item holds.
        /// </summary>
        const int c_TaskCD_Index = 0;
        const int c_TaskName_Index = 1;
        const int c_ModuleType_Index = 2;
        const int c_ModulePath_Index = 3;
        const int c_WatchDLLType_Index = 3;
        const int c_IntervalSeconds_Index = 4;
        const int c_UseReturnCodeCheck_Index = 5;
        const int c_NormalCodeList_Index = 6;
        const int c_MaximumRuntimeSeconds_Index = 7;

        #endregion
    }
}
