/*
 * Holds the performance monitor settings from UCSPerformanceMonitorWatch.ini in
 * INISystem.INIFileFolderPath and writes changed ones back. Reload opens the file, and doLoad
 * copies each key into a field. Each editable setting has an updated flag that its setter raises,
 * and Save writes only the flagged keys, saves the INIFile and clears all flags. Refresh reloads
 * only when INIFile.Refresh reports true. Any reload overwrites every field and clears the flags,
 * so edits not yet saved are lost. GetInstance hands out one shared object per process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.UCS.Customize
{
    /// <summary>パフォーマンスモニター監視用定義ファイルクラス</summary>
    public class INIPerformanceMonitorWatch
    {
        /// <summary>
        /// Shared object created on the first GetInstance call.
        /// </summary>
        private static INIPerformanceMonitorWatch s_INIPerformanceMonitorWatch = null;

        /// <summary>ファイルパス</summary>
        public const string c_FileName = "UCSPerformanceMonitorWatch.ini";

        /// <summary>環境情報ファイル[読取専用]</summary>
        private INIFile m_INIFile;

        /// <summary>監視カウンター情報[フィールド]</summary>
        private const string c_WatchCounterInfos = "WatchCounterInfos";
        /// <summary>
        /// Each value field is paired with an updated flag. Save writes a key only when its flag is
        /// true, and doClearUpdate resets every flag.
        /// </summary>
        private WatchCounterInfo[] m_WatchCounterInfos;
        private bool m_UpdatedWatchCounterInfos = false;

        /// <summary>最大監視カウンター数[フィールド]</summary>
        private const string c_MaximumWatchCounterInfo = "MaximumWatchCounterInfo";
        private int m_MaximumWatchCounterInfo;
        private bool m_UpdatedMaximumWatchCounterInfo = false;

        /// <summary>パフォーマンスモニター取得間隔[フィールド]</summary>
        private const string c_WatchIntervalSeconds = "WatchIntervalSeconds";
        private int m_WatchIntervalSeconds;
        private bool m_UpdatedWatchIntervalSeconds = false;

        /// <summary>集計・出力間隔[フィールド]</summary>
        private const string c_WriteMonitorIntervalSeconds = "WriteMonitorIntervalSeconds";
        private int m_WriteMonitorIntervalSeconds;
        private bool m_UpdatedWriteMonitorIntervalSeconds = false;

        /// <summary>短い 集計・出力間隔[フィールド]</summary>
        private const string c_WriteMonitorIntervalSeconds_Short = "WriteMonitorIntervalSeconds_Short";
        private int m_WriteMonitorIntervalSeconds_Short;
        private bool m_UpdatedWriteMonitorIntervalSeconds_Short = false;

        /// <summary>短い 集計・出力回数[フィールド]</summary>
        private const string c_WriteMonitorShortIntervalOutputNumber = "WriteMonitorShortIntervalOutputNumber";
        private int m_WriteMonitorShortIntervalOutputNumber;
        private bool m_UpdatedWriteMonitorShortIntervalOutputNumber = false;

        /// <summary>取得対象外とするパフォーマンスカウンタータイプ[フィールド]</summary>
        private const string c_SkipPerformanceCounterTypes = "SkipPerformanceCounterTypes";

        /// <summary>最大インスタンス数 / スレッド[フィールド]</summary>
        private const string c_MaximumInstanceCountPerThread = "MaximumInstanceCountPerThread";
        private int m_MaximumInstanceCountPerThread;
        private bool m_UpdatedMaximumInstanceCountPerThread = false;

        /// <summary>最大スレッド数[フィールド]</summary>
        private const string c_MaximumThreadCount = "MaximumThreadCount";
        private int m_MaximumThreadCount;
        private bool m_UpdatedMaximumThreadCount;

        /// <summary>ファイルインスタンス取得</summary>
        public static INIPerformanceMonitorWatch GetInstance()
        {
            // Double-checked: only the first caller creates the object inside the WaitMutex, and
            // later calls return that same object. The public constructor can still make separate
            // objects that are not shared.
            if (s_INIPerformanceMonitorWatch == null)
            {
                using (WaitMutex vWaitMutex = new WaitMutex("lorrevia.com.UCS.Customize.INIPerformanceMonitor", WaitMutex.MutexRangeCode.Process))
                {
                    if (s_INIPerformanceMonitorWatch == null)
                    {
                        s_INIPerformanceMonitorWatch = new INIPerformanceMonitorWatch();
                    }
                }
            }

            return s_INIPerformanceMonitorWatch;
        }

        /// <summary>取得したINIファイル読取専用プロパティ</summary>
        public INIFile INIFile
        {
            get
            {
                return this.m_INIFile;
            }
        }

        /// <summary>監視カウンター情報取得・設定プロパティ</summary>
        public WatchCounterInfo[] WatchCounterInfos
        {
            get
            {
                return this.m_WatchCounterInfos;
            }

            // Unlike the other setters, this one raises its flag on every assignment, even when
            // the same array is set again.
            set
            {
                this.m_WatchCounterInfos = value;
                this.m_UpdatedWatchCounterInfos = true;
            }
        }

        /// <summary>最大監視カウンター数取得・設定プロパティ</summary>
        public int MaximumWatchCounterInfo
        {
            get
            {
                return this.m_MaximumWatchCounterInfo;
            }

            set
            {
                // The flag is raised only when the value actually changes, so setting the current
                // value leaves the key out of the next Save. The other numeric setters below work
                // the same way.
                if (this.m_MaximumWatchCounterInfo != value)
                {
                    this.m_MaximumWatchCounterInfo = value;
                    this.m_UpdatedMaximumWatchCounterInfo = true;
                }
            }
        }

        /// <summary>パフォーマンスモニター取得間隔[単位秒]プロパティ</summary>
        public int WatchIntervalSeconds
        {
            get
            {
                return this.m_WatchIntervalSeconds;
            }

            set
            {
                if (this.m_WatchIntervalSeconds != value)
                {
                    this.m_WatchIntervalSeconds = value;
                    this.m_UpdatedWatchIntervalSeconds = true;
                }
            }
        }

        /// <summary>集計・出力間隔[単位秒]プロパティ</summary>
        public int WriteMonitorIntervalSeconds
        {
            get
            {
                return this.m_WriteMonitorIntervalSeconds;
            }

            set
            {
                if (this.m_WriteMonitorIntervalSeconds != value)
                {
                    this.m_WriteMonitorIntervalSeconds = value;
                    this.m_UpdatedWriteMonitorIntervalSeconds = true;
                }
            }
        }

        /// <summary>短い集計・出力間隔[単位秒]プロパティ</summary>
        public int WriteMonitorIntervalSeconds_Short
        {
            get
            {
                return this.m_WriteMonitorIntervalSeconds_Short;
            }

            set
            {
                if (this.m_WriteMonitorIntervalSeconds_Short != value)
                {
                    this.m_WriteMonitorIntervalSeconds_Short = value;
                    this.m_UpdatedWriteMonitorIntervalSeconds_Short = true;
                }
            }
        }

        /// <summary>短い集計・出力回数プロパティ</summary>
        public int WriteMonitorShortIntervalOutputNumber
        {
            get
            {
                return this.m_WriteMonitorShortIntervalOutputNumber;
            }
            set
            {
                if (this.m_WriteMonitorShortIntervalOutputNumber != value)
                {
                    this.m_WriteMonitorShortIntervalOutputNumber = value;
                    this.m_UpdatedWriteMonitorShortIntervalOutputNumber = true;
                }
            }
        }

        /// <summary>取得対象外とするパフォーマンスカウンタータイプ[読取専用フィールド]</summary>
        public PerformanceCounterType[] SkipPerformanceCounterTypes
        {
            // Set only by doLoad. It has no updated flag, and Save never writes this key back.
            get;
            private set;
        }

        /// <summary>取得対象外とするパフォーマンスカウンタータイプチェック</summary>
        public bool CheckSkipPerformanceCounterType(PerformanceCounterType inPerformanceCounterType)
        {
            // Linear search of the loaded list. An empty list skips no type.
            foreach (PerformanceCounterType vPerformanceCounterType in this.SkipPerformanceCounterTypes)
            {
                if (vPerformanceCounterType == inPerformanceCounterType)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>最大インスタンス数 / スレッド[プロパティ]</summary>
        public int MaximumInstanceCountPerThread
        {
            get
            {
                return this.m_MaximumInstanceCountPerThread;
            }

            set
            {
                if (this.m_MaximumInstanceCountPerThread != value)
                {
                    this.m_MaximumInstanceCountPerThread = value;
                    this.m_UpdatedMaximumInstanceCountPerThread = true;
                }
            }
        }

        /// <summary>最大スレッド数[プロパティ]</summary>
        public int MaximumThreadCount
        {
            get
            {
                return this.m_MaximumThreadCount;
            }

            set
            {
                if (this.m_MaximumThreadCount != value)
                {
                    this.m_MaximumThreadCount = value;
                    this.m_UpdatedMaximumThreadCount = true;
                }
            }
        }

        /// <summary>コンストラクタです。ファイルを読み込みます。</summary>
        public INIPerformanceMonitorWatch()
        {
            // Loads the file at once, so a new object is ready to read.
            this.Reload();
        }

        /// <summary>パフォーマンスモニター監視用定義ファイルを最新情報に更新する</summary>
        public void Reload()
        {
            // Replaces the INIFile with a freshly read one, then doLoad overwrites every field and
            // clears the flags.
            this.m_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
            this.doLoad();

        }
        private void doLoad()
        {
            List<WatchCounterInfo> vWatchCounterInfos = new List<WatchCounterInfo>();
            // One WatchCounterInfo per parameter of the WatchCounterInfos key. A parameter whose
            // boolean or number items fail to parse makes that constructor throw, which stops the
            // load here.
            foreach (string vParam in this.m_INIFile[c_WatchCounterInfos].Params)
            {
                vWatchCounterInfos.Add(new WatchCounterInfo(vParam));
            }

            this.m_WatchCounterInfos = vWatchCounterInfos.ToArray();
            // Each GetIntSingleValue call passes a default: 300 counters, 60 s watch interval, 900
            // s write interval, 300 s short write interval and 5 short outputs; below, 5 instances
            // per thread and 50 threads.
            this.m_MaximumWatchCounterInfo = this.m_INIFile[c_MaximumWatchCounterInfo].GetIntSingleValue(300);
            this.m_WatchIntervalSeconds = this.m_INIFile[c_WatchIntervalSeconds].GetIntSingleValue(60);
            this.m_WriteMonitorIntervalSeconds = this.m_INIFile[c_WriteMonitorIntervalSeconds].GetIntSingleValue(900);
            this.m_WriteMonitorIntervalSeconds_Short = this.m_INIFile[c_WriteMonitorIntervalSeconds_Short].GetIntSingleValue(300);
            this.m_WriteMonitorShortIntervalOutputNumber = this.m_INIFile[c_WriteMonitorShortIntervalOutputNumber].GetIntSingleValue(5);

            // doCheckCounter in CustomInstance reads this list through GetInstance when it filters
            // counters.
            this.SkipPerformanceCounterTypes = this.doGetSkipPerformanceCounterTypes();
            this.m_MaximumInstanceCountPerThread = this.m_INIFile[c_MaximumInstanceCountPerThread].GetIntSingleValue(5);
            this.m_MaximumThreadCount = this.m_INIFile[c_MaximumThreadCount].GetIntSingleValue(50);

            // Clearing the flags last means a freshly loaded object reports no changes, so an
            // immediate Save rewrites none of these keys.
            this.doClearUpdate();
        }

        private PerformanceCounterType[] doGetSkipPerformanceCounterTypes()
        {
            List<PerformanceCounterType> vSkipPerformanceCounterTypes = new List<PerformanceCounterType>();
            // The default text names four base counter types. Names match ignoring case, and
            // unknown names are dropped without error: "rawbase,Foo" yields only RawBase.
            // Enum.TryParse also accepts numeric text.
            CSV vCSV = new CSV(this.m_INIFile[c_SkipPerformanceCounterTypes].GetStringSingleValue("AverageBase,CounterMultiBase,RawBase,SampleBase"), CSV.StringStyle.Plain);
            foreach (string vTypeString in vCSV.Items)
            {
                PerformanceCounterType vType;
                if (Enum.TryParse(vTypeString, true, out vType))
                {
                    vSkipPerformanceCounterTypes.Add(vType);
                }
            }

            return vSkipPerformanceCounterTypes.ToArray();
        }

        /// <summary>更新状態をリセットします。</summary>
        private void doClearUpdate()
        {
            this.m_UpdatedWatchCounterInfos = false;
            m_UpdatedMaximumWatchCounterInfo = false;
            m_UpdatedWatchIntervalSeconds = false;
            m_UpdatedWriteMonitorIntervalSeconds = false;
            m_UpdatedWriteMonitorIntervalSeconds_Short = false;
            m_UpdatedWriteMonitorShortIntervalOutputNumber = false;
            m_UpdatedMaximumInstanceCountPerThread = false;
            m_UpdatedMaximumThreadCount = false;
        }

        /// <summary>ファイルが更新されていれば最新情報に更新します。</summary>
        public void Refresh()
        {
            // When INIFile.Refresh returns true, unsaved edits in this object are overwritten by
            // the reload.
            if (this.m_INIFile.Refresh())
            {
                this.doLoad();
            }
        }

        /// <summary>上書き保存します。</summary>
        public void Save()
        {
            if (this.m_UpdatedWatchCounterInfos)
            {
                // The whole list is replaced: existing parameters are cleared, then each current
                // entry is added back as its EncodeString, in array order.
                this.m_INIFile[c_WatchCounterInfos].ParamList.Clear();
                foreach(WatchCounterInfo vWatchCounterInfo in this.m_WatchCounterInfos)
                {
                    this.m_INIFile[c_WatchCounterInfos].ParamList.Add(vWatchCounterInfo.EncodeString);
                }
            }

            if (this.m_UpdatedMaximumWatchCounterInfo)
            {
                this.m_INIFile[c_MaximumWatchCounterInfo].SetIntSingleValue(this.m_MaximumWatchCounterInfo);
            }
            if (this.m_UpdatedWatchIntervalSeconds)
            {
                this.m_INIFile[c_WatchIntervalSeconds].SetIntSingleValue(this.m_WatchIntervalSeconds);
            }
            if (this.m_UpdatedWriteMonitorIntervalSeconds)
            {
                this.m_INIFile[c_WriteMonitorIntervalSeconds].SetIntSingleValue(this.m_WriteMonitorIntervalSeconds);
            }
            if (this.m_UpdatedWriteMonitorIntervalSeconds_Short)
            {
                this.m_INIFile[c_WriteMonitorIntervalSeconds_Short].SetIntSingleValue(this.m_WriteMonitorIntervalSeconds_Short);
            }
            if (this.m_UpdatedWriteMonitorShortIntervalOutputNumber)
            {
                this.m_INIFile[c_WriteMonitorShortIntervalOutputNumber].SetIntSingleValue(this.m_WriteMonitorShortIntervalOutputNumber);
            }

            if (this.m_UpdatedMaximumInstanceCountPerThread)
            {
                this.m_INIFile[c_MaximumInstanceCountPerThread].SetIntSingleValue(this.m_MaximumInstanceCountPerThread);
            }
            if (this.m_UpdatedMaximumThreadCount)
            {
                this.m_INIFile[c_MaximumThreadCount].SetIntSingleValue(this.m_MaximumThreadCount);
            }

            // Saved with UCSEnvironments.SystemCD even when no flag is set. The flags are cleared
            // only after this call returns, so a save that throws leaves them raised.
            this.m_INIFile.Save(UCSEnvironments.SystemCD);
            this.doClearUpdate();
        }
    }
}
